using System.Windows.Forms;

namespace Zenvitor.WatermarkRemover
{
    public static class CustomCursors
    {
        /// <summary>
        /// The cursor for drawing a selection.
        /// </summary>
        public static Cursor SizeCross
        {
            get { return Cursors.Cross; }
        }
    }
}
