using System.Drawing.Imaging;

namespace Zenvitor.WatermarkRemover
{
    public static class DisableMask
    {
        /// <summary>
        /// Draws an image grey and half transparent, as a disabled button shows it.
        /// </summary>
        public static ImageAttributes DisabledImgAttr { get; } = CreateDisabledImgAttr();

        private static ImageAttributes CreateDisabledImgAttr()
        {
            var attr = new ImageAttributes();
            attr.SetColorMatrix(new ColorMatrix(new[]
            {
                new[] { 0.3F, 0.3F, 0.3F, 0, 0 },
                new[] { 0.59F, 0.59F, 0.59F, 0, 0 },
                new[] { 0.11F, 0.11F, 0.11F, 0, 0 },
                new[] { 0, 0, 0, 0.5F, 0 },
                new[] { 0, 0, 0, 0, 1F }
            }));
            return attr;
        }
    }
}
