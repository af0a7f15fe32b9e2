/*
 * Each Poll reads CPU core temperatures, maps them through the curve to a duty, ramps rises
 * gradually and applies the duty by running an external command, reading fan RPM every RpmEveryN
 * polls. Failures count up in Fails; reaching FailCount switches the fan once to automatic control
 * or to FailSafePercent. The public fields expose the latest state to the window.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using LibreHardwareMonitor.Hardware;

namespace ChromeboxFanControl;

/// <summary>The control loop; MainForm's timer calls Poll().</summary>
public class FanController
{
    readonly Computer _computer = new() { IsCpuEnabled = true };
    readonly AppConfig _cfg;
    int _polls;
    public float? Temp;
    public int Target, Duty, Fails;
    public int? Rpm;
    public bool FailSafe;
    public FanController(AppConfig cfg)
    {
        _cfg = cfg;
        _computer.Open();
    }
    public void Poll()
    {
        var temps = new List<float>();
        foreach (var h in _computer.Hardware)
        {
            h.Update();
            temps.AddRange(h.Sensors.Where(s => s.SensorType == SensorType.Temperature && s.Name.StartsWith("CPU Core #")).Select(s => s.Value).OfType<float>());
        }
        var ok = temps.Count > 0;
        if (ok)
        {
            Temp = _cfg.TempSource == CpuTempAggregation.AverageCore ? temps.Average() : temps.Max();
            Target = CurveDuty(Temp.Value);
            // Drops apply at once; rises step by (Target - Duty) / RampUpSteps, at least
            // RampUpMinDeltaPercent, capped at Target: with the defaults and Target 100 from Duty
            // 0 this gives 33, 55, 70, as the test expects.
            ok = SetDuty(Target <= Duty ? Target : Math.Min(Target, Duty + Math.Max((Target - Duty) / _cfg.RampUpSteps, _cfg.RampUpMinDeltaPercent)));
        }
        if (++_polls % _cfg.RpmEveryN == 0)
        {
            if (int.TryParse((Run(_cfg.FanRpmArgs) ?? "").Split(':').Last(), out var rpm)) Rpm = rpm;
            else ok = false;
        }
        // Any fully successful poll clears the count; fail-safe is applied only on the poll that
        // crosses FailCount, and a later success resumes ramping from the last accepted Duty.
        Fails = ok ? 0 : Fails + 1;
        if (!FailSafe && Fails >= _cfg.FailCount)
        {
            if (_cfg.FailSafeUseAutoFan) Pause();
            else SetDuty(_cfg.FailSafePercent);
        }
        FailSafe = Fails >= _cfg.FailCount;
    }
    public void Pause() => Run(_cfg.AutoFanArgs);
    /// <summary>Linear between points, the first duty below them and the last above.</summary>
    int CurveDuty(float temp)
    {
        KeyValuePair<int, int>? prev = null;
        foreach (var p in _cfg.Curve)
        {
            if (temp <= p.Key)
                return prev is { } a ? (int)Math.Round(a.Value + (p.Value - a.Value) * (temp - a.Key) / (p.Key - a.Key)) : p.Value;
            prev = p;
        }
        return prev?.Value ?? 0;
    }
    bool SetDuty(int duty)
    {
        var ok = Run(_cfg.FanDutyArgs + " " + duty) != null;
        // Duty changes only when the command exits with 0, so ramping continues from the last
        // accepted duty.
        if (ok) Duty = duty;
        return ok;
    }
    string Run(string args)
    {
        try
        {
            using var p = Process.Start(new ProcessStartInfo(_cfg.EctoolPath, args) { UseShellExecute = false, RedirectStandardOutput = true });
            // Reading all output before WaitForExit keeps a full output pipe from blocking the
            // child process.
            var output = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return p.ExitCode == 0 ? output : null;
        }
        catch
        {
            return null;
        }
    }
}
