// Stand-in for the maker's update client: there is no update server here, so nothing is asked.
using System.Windows.Forms;
using log4net;

namespace Zenvitor.CommUtilities
{
    public static class Updater
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(Updater));

        /// <summary>
        /// The check at start-up: no update server, so it only logs.
        /// </summary>
        public static void CheckSilent()
        {
            log.Info("No update server; silent update check skipped.");
        }

        /// <summary>
        /// The check from the Help menu: says that no update server is there.
        /// </summary>
        public static void Check()
        {
            log.Info("No update server; update check skipped.");
            MessageBox.Show("No update server is available, so updates cannot be checked.", "Check update");
        }
    }
}
