using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Zenvitor.WatermarkRemover
{
    public static class LanguageHelper
    {
        /// <summary>
        /// Raised after the program switched to another language.
        /// </summary>
        public static event Action LanguageChanged = delegate { };

        /// <summary>
        /// Adds one item per language file, English first and then by file name, named by its
        /// LanguageName text, the current one checked.
        /// </summary>
        public static void LoadUILangItems(ToolStripMenuItem languageMenu)
        {
            foreach (var file in Directory.GetFiles(LangEx.LanguageDir, "*.txt").OrderBy(f => Path.GetFileName(f) != "en-US.txt").ThenBy(f => f, StringComparer.Ordinal))
            {
                var language = Path.GetFileNameWithoutExtension(file);
                string name;
                LangEx.Read(language).TryGetValue("LanguageName", out name);
                var item = new ToolStripMenuItem(name ?? language)
                {
                    Tag = language,
                    Checked = language == AppConfig.Language
                };
                item.Click += (s, e) =>
                {
                    foreach (ToolStripMenuItem other in languageMenu.DropDownItems)
                    {
                        other.Checked = other == item;
                    }
                    SwitchLanguage(language);
                };
                languageMenu.DropDownItems.Add(item);
            }
        }

        /// <summary>
        /// Keeps the choice for the next start and tells every window.
        /// </summary>
        public static void SwitchLanguage(string language)
        {
            AppConfig.Language = language;
            LangEx.Load(language);
            LanguageChanged();
        }
    }
}
