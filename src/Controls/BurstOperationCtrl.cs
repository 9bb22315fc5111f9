using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zenvitor.WatermarkRemover.WXFFMPEG;

namespace Zenvitor.WatermarkRemover.Controls
{
    /// <summary>
    /// The time sections of one video, each with its begin and end time, an add-section button, an
    /// add-box button and the preview check button. Sections are named by their ID.
    /// </summary>
    public class BurstOperationCtrl : UserControl
    {
        private static readonly Color SelectedColor = Color.FromArgb(210, 228, 250);
        private Panel pnlTools;
        private Button btnAddSection;
        private Button btnAddBox;
        private FlowLayoutPanel pnlSections;
        private Panel pnlPreview;
        private CheckButton chkPreview;
        private Label lblPreview;
        private Panel selectedRow;
        private long duration;
        private int nextId;

        public BurstOperationCtrl()
        {
            InitializeComponent();
            selectedRow = AddRow(0, 0);
            selectedRow.BackColor = SelectedColor;
            DefaultSectionID = ((Section)selectedRow.Tag).ID;
        }

        public event EventHandler SelectorClick = delegate { };
        public event EventHandler PreviewCheckedChanged = delegate { };

        /// <summary>
        /// (sender, old section ID, new section ID), raised before the new section's times.
        /// </summary>
        public event Action<BurstOperationCtrl, int, int> SelectedSectionChanging = delegate { };

        /// <summary>
        /// (sender, section ID, begin ms, end ms).
        /// </summary>
        public event Action<BurstOperationCtrl, int, long, long> SelectedSectionTimeChanged = delegate { };
        public event Action<BurstOperationCtrl, Section> AddFileSectionData = delegate { };

        /// <summary>
        /// (sender, section ID).
        /// </summary>
        public event Action<BurstOperationCtrl, int> DeleteFileSectionData = delegate { };

        public string VideoFile { get; set; }

        /// <summary>
        /// The ID of the first section.
        /// </summary>
        public int DefaultSectionID { get; }

        /// <summary>
        /// Milliseconds; the range of every time. The first section is made to span all of it.
        /// </summary>
        public long Duration
        {
            get { return duration; }
            set
            {
                duration = Math.Max(0, value);
                var row = FindRow(DefaultSectionID);
                if (row != null)
                {
                    ((Section)row.Tag).StartTime = 0;
                    ((Section)row.Tag).EndTime = duration;
                    ShowTimes(row);
                }
            }
        }

        public bool PreviewChecked
        {
            get { return chkPreview.IsChecked; }
            set { chkPreview.IsChecked = value; }
        }

        /// <summary>
        /// Shows the section's begin time; raises SelectedSectionTimeChanged when it changed.
        /// </summary>
        public void SetBeginTimeValue(int sectionId, long ms)
        {
            SetTime(FindRow(sectionId), true, ms);
        }

        /// <summary>
        /// Shows the section's end time; raises SelectedSectionTimeChanged when it changed.
        /// </summary>
        public void SetEndTimeValue(int sectionId, long ms)
        {
            SetTime(FindRow(sectionId), false, ms);
        }

        /// <summary>
        /// The first section was made before the caller subscribed; it is announced here, once the
        /// control is in place.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            OnLanguageChanged();
            LanguageHelper.LanguageChanged += OnLanguageChanged;
            var row = FindRow(DefaultSectionID);
            if (row != null)
            {
                AddFileSectionData(this, Copy(row));
            }
        }

        protected override void Dispose(bool disposing)
        {
            LanguageHelper.LanguageChanged -= OnLanguageChanged;
            base.Dispose(disposing);
        }

        private void OnLanguageChanged()
        {
            btnAddSection.Text = LangEx.Get("AddSection");
            btnAddBox.Text = LangEx.Get("AddBox");
            lblPreview.Text = LangEx.Get("Preview");
        }

        private Panel FindRow(int sectionId)
        {
            return pnlSections.Controls.Cast<Panel>().FirstOrDefault(r => ((Section)r.Tag).ID == sectionId);
        }

        private static Section Copy(Panel row)
        {
            var section = (Section)row.Tag;
            return new Section { ID = section.ID, StartTime = section.StartTime, EndTime = section.EndTime };
        }

        private static string Format(long ms)
        {
            long hour, minute, second;
            TimeHelper.MillisecondToHourMinSec(ms, out hour, out minute, out second);
            return string.Format("{0:d2}:{1:d2}:{2:d2}.{3:d3}", hour, minute, second, ms % 1000);
        }

        private static void ShowTimes(Panel row)
        {
            row.Controls["txtBegin"].Text = Format(((Section)row.Tag).StartTime);
            row.Controls["txtEnd"].Text = Format(((Section)row.Tag).EndTime);
        }

        /// <summary>
        /// Keeps the time inside 0..Duration with the begin before the end, and shows it.
        /// </summary>
        private void SetTime(Panel row, bool isBegin, long ms)
        {
            if (row == null)
            {
                return;
            }
            var section = (Section)row.Tag;
            var old = isBegin ? section.StartTime : section.EndTime;
            if (isBegin)
            {
                section.StartTime = Math.Max(0, Math.Min(ms, section.EndTime - 1));
            }
            else
            {
                section.EndTime = Math.Min(duration, Math.Max(ms, section.StartTime + 1));
            }
            ShowTimes(row);
            if (old != (isBegin ? section.StartTime : section.EndTime))
            {
                SelectedSectionTimeChanged(this, section.ID, section.StartTime, section.EndTime);
            }
        }

        private void SelectRow(Panel row)
        {
            if (row == selectedRow)
            {
                return;
            }
            var oldId = ((Section)selectedRow.Tag).ID;
            selectedRow.BackColor = Color.Transparent;
            selectedRow = row;
            row.BackColor = SelectedColor;
            var section = (Section)row.Tag;
            SelectedSectionChanging(this, oldId, section.ID);
            SelectedSectionTimeChanged(this, section.ID, section.StartTime, section.EndTime);
        }

        /// <summary>
        /// The last section is kept; a selected section first hands the selection to its neighbour.
        /// </summary>
        private void DeleteRow(Panel row)
        {
            var rows = pnlSections.Controls;
            if (rows.Count <= 1)
            {
                return;
            }
            var index = rows.IndexOf(row);
            var id = ((Section)row.Tag).ID;
            if (row == selectedRow)
            {
                SelectRow((Panel)rows[index + 1 < rows.Count ? index + 1 : index - 1]);
            }
            rows.Remove(row);
            row.Dispose();
            UpdateDeleteButtons();
            DeleteFileSectionData(this, id);
        }

        private void UpdateDeleteButtons()
        {
            foreach (Control row in pnlSections.Controls)
            {
                row.Controls["btnDelete"].Enabled = pnlSections.Controls.Count > 1;
            }
        }

        private void btnAddSection_Click(object sender, EventArgs e)
        {
            var row = AddRow(0, duration);
            AddFileSectionData(this, Copy(row));
            SelectRow(row);
        }

        private void btnAddBox_Click(object sender, EventArgs e)
        {
            SelectorClick(this, e);
        }

        private void chkPreview_IsCheckedChanged(object sender, EventArgs e)
        {
            PreviewCheckedChanged(this, e);
        }

        private void lblPreview_Click(object sender, EventArgs e)
        {
            chkPreview.IsChecked = !chkPreview.IsChecked;
        }

        /// <summary>
        /// A row for a new section: begin and end fields and a delete button. Focusing a field or
        /// clicking the row selects its section; a field's time is read back on leaving or Enter.
        /// </summary>
        private Panel AddRow(long begin, long end)
        {
            var row = new Panel { Size = new Size(270, 32), Tag = new Section { ID = nextId++, StartTime = begin, EndTime = end } };
            var txtBegin = new TextBox { Name = "txtBegin", Location = new Point(6, 5), Width = 100 };
            var txtEnd = new TextBox { Name = "txtEnd", Location = new Point(126, 5), Width = 100 };
            var btnDelete = new Button { Name = "btnDelete", Location = new Point(236, 4), Size = new Size(26, 24), Text = "×", FlatStyle = FlatStyle.Flat };
            row.Controls.AddRange(new Control[] { txtBegin, new Label { Text = "-", Location = new Point(110, 8), AutoSize = true }, txtEnd, btnDelete });
            foreach (var txt in new[] { txtBegin, txtEnd })
            {
                var isBegin = txt == txtBegin;
                txt.Enter += (s, e) => SelectRow(row);
                txt.Leave += (s, e) => SetTime(row, isBegin, TimeHelper.TimeConvert(txt.Text));
                txt.KeyDown += (s, e) =>
                {
                    if (e.KeyCode == Keys.Enter)
                    {
                        SetTime(row, isBegin, TimeHelper.TimeConvert(txt.Text));
                    }
                };
            }
            row.Click += (s, e) => SelectRow(row);
            btnDelete.Click += (s, e) => DeleteRow(row);
            ShowTimes(row);
            pnlSections.Controls.Add(row);
            UpdateDeleteButtons();
            return row;
        }

        private void InitializeComponent()
        {
            this.pnlTools = new Panel();
            this.btnAddSection = new Button();
            this.btnAddBox = new Button();
            this.pnlSections = new FlowLayoutPanel();
            this.pnlPreview = new Panel();
            this.chkPreview = new CheckButton();
            this.lblPreview = new Label();
            this.SuspendLayout();
            this.btnAddSection.Location = new Point(6, 6);
            this.btnAddSection.Name = "btnAddSection";
            this.btnAddSection.Size = new Size(125, 28);
            this.btnAddSection.Click += new EventHandler(this.btnAddSection_Click);
            this.btnAddBox.Location = new Point(137, 6);
            this.btnAddBox.Name = "btnAddBox";
            this.btnAddBox.Size = new Size(125, 28);
            this.btnAddBox.Click += new EventHandler(this.btnAddBox_Click);
            this.pnlTools.Controls.Add(this.btnAddSection);
            this.pnlTools.Controls.Add(this.btnAddBox);
            this.pnlTools.Dock = DockStyle.Top;
            this.pnlTools.Name = "pnlTools";
            this.pnlTools.Size = new Size(280, 40);
            this.pnlSections.AutoScroll = true;
            this.pnlSections.Dock = DockStyle.Fill;
            this.pnlSections.FlowDirection = FlowDirection.TopDown;
            this.pnlSections.WrapContents = false;
            this.pnlSections.Name = "pnlSections";
            this.chkPreview.ImageSize = new Size(16, 16);
            this.chkPreview.Location = new Point(6, 8);
            this.chkPreview.Name = "chkPreview";
            this.chkPreview.Size = new Size(24, 24);
            this.chkPreview.SetImages(ResMgr.Table.Check, ResMgr.Table.CheckDown);
            this.chkPreview.IsCheckedChanged += new EventHandler(this.chkPreview_IsCheckedChanged);
            this.lblPreview.AutoSize = true;
            this.lblPreview.Location = new Point(34, 12);
            this.lblPreview.Name = "lblPreview";
            this.lblPreview.Click += new EventHandler(this.lblPreview_Click);
            this.pnlPreview.Controls.Add(this.chkPreview);
            this.pnlPreview.Controls.Add(this.lblPreview);
            this.pnlPreview.Dock = DockStyle.Bottom;
            this.pnlPreview.Name = "pnlPreview";
            this.pnlPreview.Size = new Size(280, 40);
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlSections);
            this.Controls.Add(this.pnlTools);
            this.Controls.Add(this.pnlPreview);
            this.Name = "BurstOperationCtrl";
            this.Size = new Size(280, 360);
            this.ResumeLayout(false);
        }
    }
}
