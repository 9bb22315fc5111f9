using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.WatermarkRemover.Controls
{
    /// <summary>
    /// The strip of video thumbnails, with pnlBtn at its left for the caller's buttons. The strip
    /// scrolls when the thumbnails do not fit.
    /// </summary>
    public class VideoListCtrl : UserControl
    {
        public Panel pnlBtn;
        private FlowLayoutPanel pnlList;

        /// <summary>
        /// Each file with its thumbnail, in the order added.
        /// </summary>
        public List<KeyValuePair<string, VideoCtrl>> videoList = new List<KeyValuePair<string, VideoCtrl>>();

        public VideoListCtrl()
        {
            InitializeComponent();
        }

        public bool IsImgBtnShow { get; set; }

        /// <summary>
        /// The number of thumbnails; kept up to date by the list itself.
        /// </summary>
        public int VideoListCount { get; set; }

        public bool VideoListCountChanged { get; set; }

        public void AddVideoCtrl(string filePath, VideoCtrl videoCtrl)
        {
            videoList.Add(new KeyValuePair<string, VideoCtrl>(filePath, videoCtrl));
            pnlList.Controls.Add(videoCtrl);
            pnlList.ScrollControlIntoView(videoCtrl);
            VideoListCount = videoList.Count;
        }

        /// <summary>
        /// Removes the file's thumbnail and returns the file to show next: the next one in order,
        /// else the previous one; null when none is left.
        /// </summary>
        public string RemoveVideoCtrl(string filePath)
        {
            var index = videoList.FindIndex(v => v.Key == filePath);
            if (index < 0)
            {
                return null;
            }
            var videoCtrl = videoList[index].Value;
            videoList.RemoveAt(index);
            pnlList.Controls.Remove(videoCtrl);
            videoCtrl.Dispose();
            VideoListCount = videoList.Count;
            if (videoList.Count == 0)
            {
                return null;
            }
            return videoList[index < videoList.Count ? index : index - 1].Key;
        }

        public void VideoListClear()
        {
            foreach (var video in videoList)
            {
                pnlList.Controls.Remove(video.Value);
                video.Value.Dispose();
            }
            videoList.Clear();
            VideoListCount = 0;
        }

        private void InitializeComponent()
        {
            this.pnlBtn = new Panel();
            this.pnlList = new FlowLayoutPanel();
            this.SuspendLayout();
            this.pnlBtn.Dock = DockStyle.Left;
            this.pnlBtn.Name = "pnlBtn";
            this.pnlBtn.Size = new Size(80, 88);
            this.pnlList.AutoScroll = true;
            this.pnlList.Dock = DockStyle.Fill;
            this.pnlList.FlowDirection = FlowDirection.LeftToRight;
            this.pnlList.WrapContents = false;
            this.pnlList.Name = "pnlList";
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlList);
            this.Controls.Add(this.pnlBtn);
            this.Name = "VideoListCtrl";
            this.Size = new Size(864, 88);
            this.ResumeLayout(false);
        }
    }
}
