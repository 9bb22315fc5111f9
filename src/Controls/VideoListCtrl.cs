using System.Collections.Generic;
using System.Windows.Forms;

namespace Zenvitor.WatermarkRemover.Controls
{
    /// <summary>
    /// TODO skeleton: the strip of video thumbnails.
    /// </summary>
    public class VideoListCtrl : UserControl
    {
        public Panel pnlBtn = new Panel { Dock = DockStyle.Left, Width = 80 };
        public Dictionary<string, VideoCtrl> videoList = new Dictionary<string, VideoCtrl>();

        public VideoListCtrl()
        {
            Controls.Add(pnlBtn);
        }

        public bool IsImgBtnShow { get; set; }
        public int VideoListCount { get; set; }
        public bool VideoListCountChanged { get; set; }

        public void VideoListClear()
        {
            videoList.Clear();
        }

        public void AddVideoCtrl(string filePath, VideoCtrl videoCtrl)
        {
            videoList[filePath] = videoCtrl;
        }

        public string RemoveVideoCtrl(string filePath)
        {
            videoList.Remove(filePath);
            return null;
        }
    }
}
