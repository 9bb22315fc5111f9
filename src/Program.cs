/*
 * Sets up log4net to write to a rolling file under the user's application data folder, then runs
 * the Windows Forms message loop on the main window.
 */
using System;
using System.IO;
using System.Windows.Forms;
using log4net.Appender;
using log4net.Config;
using log4net.Layout;

namespace Zenvitor.WatermarkRemover
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            var layout = new PatternLayout("%date [%thread] %-5level %logger - %message%newline");
            layout.ActivateOptions();
            // The log rolls over at 1 MB and two older files are kept beside the current one.
            var appender = new RollingFileAppender
            {
                File = Path.Combine(AppConfig.UserAppDataPath, "log", "WatermarkRemover.log"),
                MaxSizeRollBackups = 2,
                MaximumFileSize = "1MB",
                Layout = layout
            };
            appender.ActivateOptions();
            BasicConfigurator.Configure(appender);

            Application.EnableVisualStyles();
            Application.Run(MainForm.Instance);
        }
    }
}
