/*
 * Paints one list thumbnail: the picture is fitted above a strip holding the file name, an
 * optional progress text is laid over a darkened picture, and the name is cut with an ellipsis.
 * Each property setter invalidates the control, so a change shows on the next paint. The close
 * label raises Close rather than Click.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Zenvitor.WatermarkRemover.Controls
{
    /// <summary>
    /// One thumbnail of the video list: the first frame, the file name and the conversion progress.
    /// A click anywhere but on the close button raises Click.
    /// </summary>
    public class VideoCtrl : UserControl
    {
        private Label btnClose;
        private string filePath;
        private Image backImage;
        private string progress;

        public VideoCtrl()
        {
            InitializeComponent();
            // Puts all drawing in OnPaint and makes it double-buffered, so the picture, shade and
            // text are composed before they reach the screen.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
        }

        /// <summary>
        /// Raised by the close button.
        /// </summary>
        public event EventHandler Close = delegate { };

        public string FilePath
        {
            get { return filePath; }
            set { filePath = value; Invalidate(); }
        }

        /// <summary>
        /// The first frame; owned by the caller.
        /// </summary>
        public Image BackImage
        {
            get { return backImage; }
            set { backImage = value; Invalidate(); }
        }

        /// <summary>
        /// Drawn over the thumbnail: a percentage, "√", "!" or nothing.
        /// </summary>
        public string Progress
        {
            get { return progress; }
            set { progress = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The name strip is two pixels taller than the font; the rest of the height is the
            // picture area.
            var nameHeight = Font.Height + 2;
            var area = new Rectangle(0, 0, Width, Height - nameHeight);
            if (backImage != null)
            {
                // Fitted inside the area with its proportions kept.
                var scale = Math.Min((float)area.Width / backImage.Width, (float)area.Height / backImage.Height);
                // For a 100x44 area and a 1920x1080 image, the scale is about 0.0407, giving
                // 78x44, which is then centred at x 11, y 0.
                var size = new Size((int)(backImage.Width * scale), (int)(backImage.Height * scale));
                e.Graphics.DrawImage(backImage, new Rectangle((area.Width - size.Width) / 2, (area.Height - size.Height) / 2, size.Width, size.Height));
            }
            // A null or empty progress leaves the thumbnail without shade or text.
            if (!string.IsNullOrEmpty(progress))
            {
                using (var shade = new SolidBrush(Color.FromArgb(128, Color.Black)))
                {
                    e.Graphics.FillRectangle(shade, area);
                }
                TextRenderer.DrawText(e.Graphics, progress, Font, area, Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            TextRenderer.DrawText(e.Graphics, Path.GetFileName(filePath), Font, new Rectangle(0, area.Bottom, Width, nameHeight), ForeColor,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // The sender is this control, and the empty default handler means Close can be raised
            // without a null check.
            Close(this, e);
        }

        /// <summary>
        /// In the 100-wide control the 18-wide label at x 82 touches the right edge, and its
        /// top-right anchor keeps it there when the control is resized.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnClose = new Label();
            this.SuspendLayout();
            this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnClose.BackColor = Color.FromArgb(200, 200, 200);
            this.btnClose.Location = new Point(82, 0);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(18, 18);
            this.btnClose.Text = "×";
            this.btnClose.TextAlign = ContentAlignment.MiddleCenter;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.FromArgb(225, 226, 230);
            this.Controls.Add(this.btnClose);
            this.Cursor = Cursors.Hand;
            this.Margin = new Padding(4, 3, 4, 3);
            this.Name = "VideoCtrl";
            this.Size = new Size(100, 64);
            this.ResumeLayout(false);
        }
    }
}
