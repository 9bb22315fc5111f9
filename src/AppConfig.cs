using System;
using System.IO;
using System.Windows.Forms;
using Zenvitor.CommUtilities;

namespace Zenvitor.WatermarkRemover
{
    /// <summary>
    /// The program's settings, kept in the registry under App.CommonName and read on each access.
    /// </summary>
    public static class AppConfig
    {
        /// <summary>
        /// Raised with the property's name after a setting is written.
        /// </summary>
        public static event Action<string> PropertyChanged = delegate { };

        public static string UserAppDataPath
        {
            get { return Application.UserAppDataPath; }
        }

        public static string OutputDir
        {
            get { return Get(nameof(OutputDir), Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), App.Name)); }
            set { Set(nameof(OutputDir), value); }
        }

        public static bool OutputInSameDir
        {
            get { return bool.Parse(Get(nameof(OutputInSameDir), "True")); }
            set { Set(nameof(OutputInSameDir), value.ToString()); }
        }

        public static bool ConvertOpenFolderOnFinish
        {
            get { return bool.Parse(Get(nameof(ConvertOpenFolderOnFinish), "True")); }
            set { Set(nameof(ConvertOpenFolderOnFinish), value.ToString()); }
        }

        public static int ConvertConcurrent
        {
            get { return int.Parse(Get(nameof(ConvertConcurrent), "1")); }
            set { Set(nameof(ConvertConcurrent), value.ToString()); }
        }

        public static bool AppShowImageTip
        {
            get { return bool.Parse(Get(nameof(AppShowImageTip), "True")); }
            set { Set(nameof(AppShowImageTip), value.ToString()); }
        }

        public static string ImagViewOpenDir
        {
            get { return Get(nameof(ImagViewOpenDir), ""); }
            set { Set(nameof(ImagViewOpenDir), value); }
        }

        public static string VideoViewOpenDir
        {
            get { return Get(nameof(VideoViewOpenDir), ""); }
            set { Set(nameof(VideoViewOpenDir), value); }
        }

        /// <summary>
        /// The language file's name, such as "en-US".
        /// </summary>
        public static string Language
        {
            get { return Get(nameof(Language), "en-US"); }
            set { Set(nameof(Language), value); }
        }

        public static void SaveMainWindowHandle(int hwnd)
        {
            Set("MainWindowHandle", hwnd.ToString());
        }

        private static string Get(string name, string defaultValue)
        {
            return Utils.GetRegistry(App.CommonName, name, defaultValue);
        }

        private static void Set(string name, string value)
        {
            Utils.WriteRegistry(App.CommonName, name, value);
            PropertyChanged(name);
        }
    }
}
