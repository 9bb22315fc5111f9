/*
 * Reads the horizontal and vertical scale once, from the DPI of a Graphics made for a 1x1 bitmap
 * divided by 96, and multiplies sizes and points by it.
 */
using System.Drawing;

namespace Zenvitor.WatermarkRemover
{
    /// <summary>
    /// Scales sizes given for 96 DPI to the screen's DPI.
    /// </summary>
    public static class DpiHelper
    {
        private static readonly SizeF scale = GetScale();

        public static Size GetScaledSize(int width, int height)
        {
            return new Size(GetScaledValue(width, ScaleXY.X), GetScaledValue(height, ScaleXY.Y));
        }

        public static SizeF GetScaledSizeF(int width, int height)
        {
            return new SizeF(width * scale.Width, height * scale.Height);
        }

        public static Point GetScaledPoint(int x, int y)
        {
            return new Point(GetScaledValue(x, ScaleXY.X), GetScaledValue(y, ScaleXY.Y));
        }

        public static int GetScaledValue(int value, ScaleXY direction)
        {
            // The cast truncates: a value of 10 at a scale of 1.25 gives 12, not 13.
            return (int)(value * (direction == ScaleXY.X ? scale.Width : scale.Height));
        }

        private static SizeF GetScale()
        {
            using (var bitmap = new Bitmap(1, 1))
            using (var g = Graphics.FromImage(bitmap))
            {
                return new SizeF(g.DpiX / 96F, g.DpiY / 96F);
            }
        }
    }
}
