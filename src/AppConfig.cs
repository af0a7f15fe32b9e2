/*
 * Holds every tunable setting as public fields, loads them from a JSON file under the user's
 * application-data folder and writes them back. MainForm loads one instance and hands the same
 * object to FanController; the test points FilePath elsewhere before loading.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Windows.Forms;

namespace ChromeboxFanControl;

/// <summary>The settings, saved as JSON; a setting missing from the file keeps its default.</summary>
public class AppConfig
{
    public static string FilePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "/ChromeboxFanControl/settings.json";
    /// <summary>
    /// IncludeFields is needed because the settings are fields, not properties; case-insensitive
    /// matching lets a key such as rampUpSteps fill RampUpSteps.
    /// </summary>
    static readonly JsonSerializerOptions Json = new() { IncludeFields = true, PropertyNameCaseInsensitive = true };
    public string Language = "auto", EctoolPath = "ectool", FanRpmArgs = "pwmgetfanrpm", FanDutyArgs = "fanduty", AutoFanArgs = "autofanctrl";
    public int PollIntervalMs = 1000, RpmEveryN = 5, FailCount = 3, FailSafePercent = 100, ChartMinutes = 5, ChartPoints = 300, RampUpSteps = 3, RampUpMinDeltaPercent = 5;
    public bool FailSafeUseAutoFan = true;
    public CpuTempAggregation TempSource = CpuTempAggregation.MaxCore;
    public SortedDictionary<int, int> Curve = new() { [40] = 0, [50] = 25, [60] = 45, [70] = 70, [80] = 100 };
    /// <summary>
    /// Members absent from the file keep their initializer values, but a Curve present in the file
    /// replaces the default curve entirely instead of merging points, as the test's second case (55
    /// °C giving 70) shows.
    /// </summary>
    public static AppConfig LoadMerged() => File.Exists(FilePath) ? JsonSerializer.Deserialize<AppConfig>(File.ReadAllText(FilePath), Json) : new();
    public void Save()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
        File.WriteAllText(FilePath, JsonSerializer.Serialize(this, Json));
    }
}

/// <summary>What the .NET 6+ Windows Forms SDK generates; net48 needs it written.</summary>
static class ApplicationConfiguration
{
    public static void Initialize()
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
    }
}
