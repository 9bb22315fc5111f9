/*
 * Holds two sans-serif fonts sized in pixels rather than points, each created once and shared by
 * the controls that set it, as MessageForm does with Font12.
 */
using System.Drawing;

namespace Zenvitor.WatermarkRemover
{
    public static class Fonts
    {
        /// <summary>
        /// 12 px text.
        /// </summary>
        public static Font Font12 { get; } = new Font(FontFamily.GenericSansSerif, 12F, GraphicsUnit.Pixel);

        /// <summary>
        /// 9 px text.
        /// </summary>
        public static Font Font9 { get; } = new Font(FontFamily.GenericSansSerif, 9F, GraphicsUnit.Pixel);
    }
}
