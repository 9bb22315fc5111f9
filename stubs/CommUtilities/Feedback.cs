// Stand-in for the maker's feedback client: there is no feedback server, so the files are copied
// into a feedback folder under the user's application data and the user is told where.
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Zenvitor.CommUtilities
{
    public static class Feedback
    {
        private static readonly List<string> files = new List<string>();

        public static void AddLogFile(string file, bool unused)
        {
            files.Add(file);
        }

        /// <summary>
        /// Copies the added files that exist, then forgets them.
        /// </summary>
        public static void SubmitFeedback()
        {
            var dir = Path.Combine(Application.UserAppDataPath, "feedback");
            Directory.CreateDirectory(dir);
            foreach (var file in files)
            {
                if (File.Exists(file))
                {
                    File.Copy(file, Path.Combine(dir, Path.GetFileName(file)), true);
                }
            }
            files.Clear();
            MessageBox.Show("There is no feedback server. The log files were copied to:\n" + dir, "Feedback");
        }
    }
}
