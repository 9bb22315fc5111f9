using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Zenvitor.WatermarkRemover
{
    public static class ImageHelper
    {
        /// <summary>
        /// The open dialog's filter: "label|patterns".
        /// </summary>
        public static string GetImageFileFilter()
        {
            return LangEx.Get("AllSupportedFiles") + "|*.jpg;*.jpeg;*.png;*.bmp;*.gif;*.tif;*.tiff";
        }

        /// <summary>
        /// A copy of the picture that leaves the file unlocked, or null when it is not a readable
        /// image.
        /// </summary>
        public static Image ReadFromFile(string file)
        {
            try
            {
                using (var stream = File.OpenRead(file))
                using (var image = Image.FromStream(stream))
                {
                    return new Bitmap(image);
                }
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Saves in the format that the extension names; false when it fails.
        /// </summary>
        public static bool TrySaveImageFile(Image image, string file)
        {
            ImageFormat format;
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".jpg":
                case ".jpeg":
                    format = ImageFormat.Jpeg;
                    break;
                case ".bmp":
                    format = ImageFormat.Bmp;
                    break;
                case ".gif":
                    format = ImageFormat.Gif;
                    break;
                case ".tif":
                case ".tiff":
                    format = ImageFormat.Tiff;
                    break;
                default:
                    format = ImageFormat.Png;
                    break;
            }
            try
            {
                image.Save(file, format);
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
