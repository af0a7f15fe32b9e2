// Stand-in for the sensor library LibreHardwareMonitorLib: one CPU, its core temperatures read
// from the file named by CPU_CORE_TEMPS at each Update().
using System;
using System.IO;
using System.Linq;

namespace LibreHardwareMonitor.Hardware;

public enum SensorType { Temperature }

public class Sensor
{
    public SensorType SensorType;
    public string Name;
    public float? Value;
}

public class Hardware
{
    public Sensor[] Sensors;
    public void Update()
    {
        var file = Environment.GetEnvironmentVariable("CPU_CORE_TEMPS");
        Sensors = (File.Exists(file) ? File.ReadAllText(file) : "").Split().Where(t => t != "")
            .Select((t, i) => new Sensor { Name = "CPU Core #" + (i + 1), Value = float.Parse(t) }).ToArray();
    }
}

public class Computer
{
    public bool IsCpuEnabled;
    public Hardware[] Hardware = { new() };
    public void Open() { }
}
