namespace Zenvitor.WatermarkRemover
{
    public static class App
    {
        /// <summary>
        /// Shown in the window and message titles.
        /// </summary>
        public static string Name
        {
            get { return "Watermark Remover"; }
        }

        /// <summary>
        /// The key under which the program keeps its values.
        /// </summary>
        public static string CommonName
        {
            get { return "WatermarkRemover"; }
        }

        /// <summary>
        /// Edition flag; this edition has the message button.
        /// </summary>
        public static bool IsVelreDex
        {
            get { return false; }
        }

        /// <summary>
        /// Most selection boxes on one picture.
        /// </summary>
        public const int MaxSelectorNum = 5;
    }
}
