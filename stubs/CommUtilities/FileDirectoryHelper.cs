// Stand-in for the maker's folder helper: opens the folder with the desktop's opener (xdg-open).
using System.IO;

namespace Zenvitor.CommUtilities
{
    public static class FileDirectoryHelper
    {
        /// <summary>
        /// An empty dir means the folder of fileToSelect.
        /// </summary>
        public static void OpenDirectory(string dir, string fileToSelect)
        {
            FileManager.Open(string.IsNullOrEmpty(dir) ? Path.GetDirectoryName(fileToSelect) : dir);
        }
    }
}
