// Stand-in for the maker's shell helper: hands paths and addresses to the desktop's opener (xdg-open).
using System;
using System.Diagnostics;
using log4net;

namespace Zenvitor.CommUtilities
{
    public static class FileManager
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(FileManager));

        public static void OpenLocalUrl(string path)
        {
            Open(path);
        }

        public static void OpenWebUrl(string url)
        {
            Open(url);
        }

        /// <summary>
        /// Logs the target and starts xdg-open on it; a missing opener is only logged.
        /// </summary>
        internal static void Open(string target)
        {
            log.InfoFormat("Opening {0}", target);
            try
            {
                Process.Start(new ProcessStartInfo("xdg-open", "\"" + target + "\"") { UseShellExecute = false })?.Dispose();
            }
            catch (Exception e)
            {
                log.WarnFormat("Cannot open {0}, {1}.", target, e.Message);
            }
        }
    }
}
