using System;
using System.Drawing;
using System.Windows.Forms;
using Zenvitor.WatermarkRemover.WXFFMPEG;

namespace Zenvitor.WatermarkRemover.Controls
{
    /// <summary>
    /// TODO skeleton: shows and plays one video with its selection boxes.
    /// </summary>
    public class VideoShowCtrl : UserControl
    {
        public VideoShowCtrl(string videoFile)
        {
            VideoFile = videoFile;
        }

        public string VideoFile { get; }
        public int VideoWidth { get; }
        public int VideoHeight { get; }
        public bool IsPreview { get; set; }
        public bool IsConverting { get; set; }
        public bool IsPlaying { get; }
        public bool PlayingVideo { get; }
        public int RelatedSectionID { get; set; }
        public RectangleF[] SelectorRects { get; set; } = new RectangleF[0];
        public long SelectionStartMs { get; }
        public long SelectionEndMs { get; }
        public Func<string, Section[]> GetAllSectionsCallback { get; set; }
        public event Action<VideoShowCtrl> IsVideoPlayingChanged = delegate { };
        public event Action<VideoShowCtrl> IsPreviewChanged = delegate { };
        public event Action<VideoShowCtrl, bool> SelectionProgressChanged = delegate { };

        public void ShowSelectors(bool show)
        {
        }

        public void ShowSelectorTip()
        {
        }

        public void AddDefaultSelector()
        {
        }

        public void SetSelectionTime(long timeBegin, long timeEnd)
        {
        }

        public void StopVideoPlayer()
        {
        }

        public void ClearUp()
        {
        }
    }
}
