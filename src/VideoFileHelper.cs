/*
 * Builds the video file filter string once and caches it in a static field, combining a localized
 * label with a fixed list of video extensions in the label|patterns form used by file dialog
 * filters.
 */
using System.Text;
using Zenvitor.WatermarkRemover.Properties;
using log4net;
using log4net.Config;

namespace Zenvitor.WatermarkRemover
{
    internal static class VideoFileHelper
    {
        private static string videoFileFileter;

        public static string GetVideoFileFilter()
        {
            // Built on the first call only; later calls return the cached text without calling
            // LangEx.Get again.
            if (string.IsNullOrEmpty(videoFileFileter))
            {
                StringBuilder fileterBuilder = new StringBuilder();
                fileterBuilder.Append(LangEx.Get("AllSupportedFiles"));

                //所有支持的文件
                fileterBuilder.Append("|*.mp4;*.mkv;*.flv;*.mov;*.wmv;*.webm;*.3gp;*.rmvb;*.avi;*.asf;*.m4v;*.mpeg;*.mpg;*.ts;*.mts");
                videoFileFileter = fileterBuilder.ToString();
            }

            return videoFileFileter;
        }
    }
}
