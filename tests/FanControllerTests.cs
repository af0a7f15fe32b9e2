/*
 * Each case writes a settings file, round-trips it through LoadMerged and Save, then polls once
 * per '|'-separated group of core temperatures written to a file, comparing the trimmed content of
 * the state file after each poll with the expected words.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace ChromeboxFanControl.Tests;

public class FanControllerTests
{
    [Theory]
    [InlineData("{\"rampUpSteps\":1}", "50 60|80|40", "45 100 0")]
    [InlineData("{\"RampUpSteps\":1,\"TempSource\":\"AverageCore\",\"Curve\":{\"40\":10,\"60\":90}}", "50 60", "70")]
    [InlineData("{}", "80|80|80|40", "33 55 70 0")]
    [InlineData("{\"RampUpSteps\":1,\"FailCount\":2}", "50|||50", "25 25 auto 25")]
    [InlineData("{\"RampUpSteps\":1,\"FailCount\":2,\"FailSafeUseAutoFan\":false}", "50|||50", "25 25 100 25")]
    public void PollsSetTheCurveDutyRampedUpOrFailSafe(string settings, string temps, string duties)
    {
        File.WriteAllText(AppConfig.FilePath = "./settings.json", settings);
        AppConfig.LoadMerged().Save();
        var cfg = AppConfig.LoadMerged();
        cfg.EctoolPath = "../../../../stubs/ectool";
        Environment.SetEnvironmentVariable("CPU_CORE_TEMPS", "temps");
        Environment.SetEnvironmentVariable("ECTOOL_STATE", "state");
        var fan = new FanController(cfg);
        Assert.Equal(duties, string.Join(" ", temps.Split('|').Select(t => { File.WriteAllText("temps", t); fan.Poll(); return File.ReadAllText("state").Trim(); })));
        Assert.False(fan.FailSafe);
    }
}
