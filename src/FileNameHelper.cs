using System.IO;

namespace Zenvitor.WatermarkRemover
{
    public static class FileNameHelper
    {
        /// <summary>
        /// The source's name with a suffix, in the source's folder or the output folder, numbered so
        /// that no existing file is overwritten. An empty extension keeps the source's.
        /// </summary>
        public static string GetOutputFilePath(string srcFile, string newExtension)
        {
            var dir = AppConfig.OutputInSameDir ? Path.GetDirectoryName(srcFile) : AppConfig.OutputDir;
            var ext = string.IsNullOrEmpty(newExtension) ? Path.GetExtension(srcFile) : "." + newExtension;
            var name = Path.GetFileNameWithoutExtension(srcFile) + "_removed";
            var path = Path.Combine(dir, name + ext);
            for (int i = 2; File.Exists(path); i++)
            {
                path = Path.Combine(dir, name + "(" + i + ")" + ext);
            }
            return path;
        }
    }
}
