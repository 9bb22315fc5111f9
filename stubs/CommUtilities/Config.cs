// Stand-in for the maker's shared library settings: only the path of its log file.
using System;
using System.IO;

namespace Zenvitor.CommUtilities
{
    public static class Config
    {
        /// <summary>
        /// Where the shared library would keep its own log.
        /// </summary>
        public static string CommUtilitiesLogFile
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Zenvitor", "CommUtilities.log"); }
        }
    }
}
