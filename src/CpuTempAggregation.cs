using System.Text.Json;
using System.Text.Json.Serialization;

namespace ChromeboxFanControl
{
    /// <summary>
    /// How per-core CPU temperature readings are combined into a single value.
    /// </summary>
    [JsonConverter(typeof(JsonStringEnumConverter))]
    public enum CpuTempAggregation
    {
        /// <summary>Average across every per-core temperature sensor.</summary>
        AverageCore = 0,

        /// <summary>Max across every per-core temperature sensor — most conservative for cooling.</summary>
        MaxCore = 1,
    }
}
