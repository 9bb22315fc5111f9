using System;
using System.Windows.Forms;
using Zenvitor.WatermarkRemover.WXFFMPEG;

namespace Zenvitor.WatermarkRemover.Controls
{
    /// <summary>
    /// TODO skeleton: the time sections of one video.
    /// </summary>
    public class BurstOperationCtrl : UserControl
    {
        public string VideoFile { get; set; }
        public long Duration { get; set; }
        public int DefaultSectionID { get; }
        public bool PreviewChecked { get; set; }
        public event EventHandler SelectorClick = delegate { };
        public event EventHandler PreviewCheckedChanged = delegate { };
        public event Action<BurstOperationCtrl, int, int> SelectedSectionChanging = delegate { };
        public event Action<BurstOperationCtrl, int, long, long> SelectedSectionTimeChanged = delegate { };
        public event Action<BurstOperationCtrl, Section> AddFileSectionData = delegate { };
        public event Action<BurstOperationCtrl, int> DeleteFileSectionData = delegate { };

        public void SetBeginTimeValue(int sectionId, long ms)
        {
        }

        public void SetEndTimeValue(int sectionId, long ms)
        {
        }
    }
}
