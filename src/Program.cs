/*
 * Starts the WinForms app by reading Language from the merged config, turning an empty or "auto"
 * value into zh-Hant, zh-Hans or en from the OS UI culture, setting that as the thread's UI
 * culture, then running MainForm.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace ChromeboxFanControl
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            ApplicationConfiguration.Initialize();
            // Resolve language BEFORE constructing any form.
            var lang = AppConfig.LoadMerged().Language;
            if (string.IsNullOrEmpty(lang) || lang.Equals("auto", StringComparison.OrdinalIgnoreCase))
            {
                var ci = CultureInfo.CurrentUICulture;
                // Traditional regions are checked first; for example, zh-SG starts with "zh" and
                // becomes zh-Hans, zh-TW becomes zh-Hant, and fr-FR becomes en.
                lang = (ci.Name == "zh-TW" || ci.Name == "zh-HK" || ci.Name == "zh-MO" || ci.Name == "zh-Hant")
                    ? "zh-Hant"
                    : ci.Name.StartsWith("zh", StringComparison.OrdinalIgnoreCase) ? "zh-Hans" : "en";
            }
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(lang);
            Application.Run(new MainForm());
        }
    }
}
