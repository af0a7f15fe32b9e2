/*
 * Exposes each localized UI string as a static property that looks it up by its own name in one
 * ResourceManager, falling back to a built-in English text when the lookup returns null. GetString
 * without a culture argument uses the current thread's UI culture, so the culture Program sets
 * before building MainForm decides the language of every string read here. Nothing is cached in
 * this class; each getter asks the ResourceManager again on every call.
 */
using System.Resources;

namespace ChromeboxFanControl.Properties
{
    /// <summary>
    /// Hand-rolled accessor for the localized string table, exposed under the usual
    /// Resources.X namespace for ergonomic call sites.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The base name must match the embedded resource name, namespace plus file name; if no
        /// neutral table is found under it, GetString throws MissingManifestResourceException
        /// instead of returning null, so the fallbacks below would never be reached.
        /// </summary>
        private static readonly ResourceManager _rm =
            new("ChromeboxFanControl.Properties.Resources", typeof(Resources).Assembly);

        /// <summary>
        /// Every property follows this pattern: the key equals the property name, and the English
        /// text after ?? is used only when neither the culture's table nor its parents (e.g.
        /// zh-Hans, then the neutral table) hold the key.
        /// </summary>
        public static string AppTitle { get { return _rm.GetString("AppTitle") ?? "Chromebox Fan Control"; } }
        public static string TabMonitor { get { return _rm.GetString("TabMonitor") ?? "Monitoring"; } }
        public static string TabCurve { get { return _rm.GetString("TabCurve") ?? "Curve"; } }
        public static string TabAdvanced { get { return _rm.GetString("TabAdvanced") ?? "Advanced"; } }
        /// <summary>
        /// The four status strings are the states the main window can report, including fail-safe
        /// mode.
        /// </summary>
        public static string StatusStarting { get { return _rm.GetString("StatusStarting") ?? "Starting…"; } }
        public static string StatusRunning { get { return _rm.GetString("StatusRunning") ?? "Running"; } }
        public static string StatusPaused { get { return _rm.GetString("StatusPaused") ?? "Paused"; } }
        public static string StatusFailSafe { get { return _rm.GetString("StatusFailSafe") ?? "Fail-safe mode"; } }
        public static string GridColTemp { get { return _rm.GetString("GridColTemp") ?? "Temp (°C)"; } }
        public static string GridColDuty { get { return _rm.GetString("GridColDuty") ?? "Duty 0–100"; } }
        public static string BtnSaveApply { get { return _rm.GetString("BtnSaveApply") ?? "Save & Apply"; } }
        public static string BtnRestoreDefault { get { return _rm.GetString("BtnRestoreDefault") ?? "Restore Default"; } }
        /// <summary>
        /// Labels for the ectool executable and the argument strings used to read RPM, set duty and
        /// hand control back to automatic fan control.
        /// </summary>
        public static string LblEctoolPath { get { return _rm.GetString("LblEctoolPath") ?? "ectool path"; } }
        public static string LblPollInterval { get { return _rm.GetString("LblPollInterval") ?? "Poll interval (ms)"; } }
        public static string LblRpmEvery { get { return _rm.GetString("LblRpmEvery") ?? "Read RPM every N"; } }
        public static string LblFanRpmArgs { get { return _rm.GetString("LblFanRpmArgs") ?? "RPM args"; } }
        public static string LblFanDutyArgs { get { return _rm.GetString("LblFanDutyArgs") ?? "Duty args"; } }
        public static string LblAutoFanArgs { get { return _rm.GetString("LblAutoFanArgs") ?? "Auto fan args"; } }
        public static string LblTempSource { get { return _rm.GetString("LblTempSource") ?? "Temp source"; } }
        /// <summary>
        /// Fail-safe group: the failure count, the fallback duty percent, the autofanctrl option
        /// and the strategy choice share this block of labels.
        /// </summary>
        public static string LblFailCount { get { return _rm.GetString("LblFailCount") ?? "Fail count"; } }
        public static string LblFailPct { get { return _rm.GetString("LblFailPct") ?? "Fail-safe %"; } }
        public static string ChkFailAuto { get { return _rm.GetString("ChkFailAuto") ?? "Use autofanctrl"; } }
        public static string LblFailStrategy { get { return _rm.GetString("LblFailStrategy") ?? "Fail-safe strategy"; } }
        public static string LblChartMin { get { return _rm.GetString("LblChartMin") ?? "Chart minutes"; } }
        public static string LblChartPoints { get { return _rm.GetString("LblChartPoints") ?? "Chart points"; } }
        /// <summary>
        /// Ramp-up labels cover both the number of steps and the smallest percent change worth
        /// stepping through.
        /// </summary>
        public static string LblRampUpSteps { get { return _rm.GetString("LblRampUpSteps") ?? "Ramp-up steps"; } }
        public static string LblRampUpMinDeltaPercent { get { return _rm.GetString("LblRampUpMinDeltaPercent") ?? "Min ramp delta (%)"; } }
        public static string BtnSaveAdvanced { get { return _rm.GetString("BtnSaveAdvanced") ?? "Save Advanced"; } }
        public static string TrayOpen { get { return _rm.GetString("TrayOpen") ?? "Show window"; } }
        public static string TrayPause { get { return _rm.GetString("TrayPause") ?? "Pause"; } }
        public static string TrayResume { get { return _rm.GetString("TrayResume") ?? "Resume"; } }
        public static string TrayAbout { get { return _rm.GetString("TrayAbout") ?? "About"; } }
        public static string TrayExit { get { return _rm.GetString("TrayExit") ?? "Exit"; } }
        /// <summary>
        /// This is the only property whose fallback is an empty string, so without a table entry
        /// the about text is blank.
        /// </summary>
        public static string AboutMessage { get { return _rm.GetString("AboutMessage") ?? ""; } }
        /// <summary>
        /// Validation messages shown when the RPM or auto-fan argument fields are left empty.
        /// </summary>
        public static string ErrRpmArgsEmpty { get { return _rm.GetString("ErrRpmArgsEmpty") ?? "RPM args required."; } }
        public static string ErrAutoFanArgsEmpty { get { return _rm.GetString("ErrAutoFanArgsEmpty") ?? "Auto fan args required."; } }
        public static string MsgSaved { get { return _rm.GetString("MsgSaved") ?? "Saved."; } }
        public static string LabelTemp { get { return _rm.GetString("LabelTemp") ?? "Temp:"; } }
        public static string LabelTargetDuty { get { return _rm.GetString("LabelTargetDuty") ?? "Target duty:"; } }
        public static string LabelRpm { get { return _rm.GetString("LabelRpm") ?? "RPM:"; } }
        /// <summary>
        /// Monitoring chart captions; the curve chart uses its own CurveChartDuty and
        /// CurveChartTemp keys even where the English text matches, so each can be translated
        /// separately.
        /// </summary>
        public static string ChartTemp { get { return _rm.GetString("ChartTemp") ?? "Temperature (°C)"; } }
        public static string ChartTime { get { return _rm.GetString("ChartTime") ?? "Time (s)"; } }
        public static string ChartDuty { get { return _rm.GetString("ChartDuty") ?? "Duty (%)"; } }
        public static string ChartRpm { get { return _rm.GetString("ChartRpm") ?? "RPM"; } }
        public static string LegendCelsius { get { return _rm.GetString("LegendCelsius") ?? "°C"; } }
        public static string LegendDuty { get { return _rm.GetString("LegendDuty") ?? "Duty %"; } }
        public static string CurveChartDuty { get { return _rm.GetString("CurveChartDuty") ?? "Duty (%)"; } }
        public static string CurveChartTemp { get { return _rm.GetString("CurveChartTemp") ?? "Temp (°C)"; } }
        /// <summary>
        /// LangAuto stands for the "auto" setting that Program resolves from the OS culture; the
        /// other three name the cultures Program can choose.
        /// </summary>
        public static string LblLanguage { get { return _rm.GetString("LblLanguage") ?? "Language"; } }
        public static string LangAuto { get { return _rm.GetString("LangAuto") ?? "Auto"; } }
        public static string LangEn { get { return _rm.GetString("LangEn") ?? "English"; } }
        public static string LangZhHans { get { return _rm.GetString("LangZhHans") ?? "Simplified Chinese"; } }
        public static string LangZhHant { get { return _rm.GetString("LangZhHant") ?? "Traditional Chinese"; } }
        /// <summary>
        /// Program applies the UI culture only once, before MainForm exists, so a newly chosen
        /// language shows only after the next launch.
        /// </summary>
        public static string MsgRestartToApplyLanguage { get { return _rm.GetString("MsgRestartToApplyLanguage") ?? "Restart to apply."; } }
    }
}
