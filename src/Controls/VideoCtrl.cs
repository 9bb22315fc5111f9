using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.WatermarkRemover.Controls
{
    /// <summary>
    /// TODO skeleton: one thumbnail of the video list.
    /// </summary>
    public class VideoCtrl : UserControl
    {
        public string FilePath { get; set; }
        public Image BackImage { get; set; }
        public string Progress { get; set; }
        public event EventHandler Close = delegate { };
    }
}
