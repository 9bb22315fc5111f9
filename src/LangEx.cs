using System;
using System.Collections.Generic;
using System.IO;

namespace Zenvitor.WatermarkRemover
{
    /// <summary>
    /// The texts of the current language, read from the "Key=Value" lines of a file in the
    /// Languages folder beside the program.
    /// </summary>
    public static class LangEx
    {
        private static Dictionary<string, string> texts;

        public static string LanguageDir
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Languages"); }
        }

        /// <summary>
        /// A key that the file does not hold comes back as itself.
        /// </summary>
        public static string Get(string key)
        {
            if (texts == null)
            {
                texts = Read(AppConfig.Language);
            }
            string text;
            return texts.TryGetValue(key, out text) ? text : key;
        }

        /// <summary>
        /// Switches to the language file of that name.
        /// </summary>
        public static void Load(string language)
        {
            texts = Read(language);
        }

        public static Dictionary<string, string> Read(string language)
        {
            var dict = new Dictionary<string, string>();
            var file = Path.Combine(LanguageDir, language + ".txt");
            if (File.Exists(file))
            {
                foreach (var line in File.ReadAllLines(file))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0)
                    {
                        dict[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Replace("\\n", "\n");
                    }
                }
            }
            return dict;
        }
    }
}
