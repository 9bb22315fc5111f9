/*
 * Draws a thin playback bar showing the played portion, plus a highlighted selection span bounded
 * by two round grippers the user can drag. Positions are stored as fractions from 0 to 1 of a
 * track that runs between a margin of hMargin on each side. Drawing and hit testing convert these
 * fractions to pixels from the current Width on every call. A left click away from the grippers
 * reports a seek fraction through ProcessScroll. Dragging a gripper moves the selection start or
 * end through clamping setters that repaint and raise SelectionChanged.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Zenvitor.WatermarkRemover.Controls
{
    /// <summary>
    /// 播放滚动条
    /// </summary>
    public class PlayerProgressBar : UserControl
    {
        /// <summary>
        /// 滚动条左右两端可用于画选框的滑块的正中背景颜色。
        /// </summary>
        private static readonly Brush gripperBrush = new SolidBrush(Color.White);

        /// <summary>
        /// 进度条处理区域画刷
        /// </summary>
        private static readonly Brush progressBackBrush = new SolidBrush(Color.FromArgb(137, 137, 137));

        /// <summary>
        /// 进度条前景画刷
        /// </summary>
        private static readonly Brush progressForeBrush = new SolidBrush(Color.FromArgb(0, 156, 255));

        /// <summary>
        /// 画选框的颜色
        /// </summary>
        private static readonly Brush selectedBrush = new SolidBrush(Color.FromArgb(34, 242, 255));

        /// <summary>
        /// 播放进度变更事件
        /// </summary>
        /// <param name="scrollValue"></param>
        public delegate void ProcessScrollEventHandler(double scrollValue);

        /// <summary>
        /// 两端可用于选择画选框的滑块与画选框位置变更事件
        /// </summary>
        /// <param name="isStart"></param>
        public delegate void SelectionChangedEventHandler(bool isStart);

        private System.ComponentModel.IContainer components = null;

        //边距
        private readonly float hMargin = DpiHelper.GetScaledValue(6, ScaleXY.X);

        //滑块的正中显示区域大小
        private readonly SizeF gripperSize = DpiHelper.GetScaledSizeF(10, 10);

        /// <summary>
        /// 当前播放位置占比
        /// </summary>
        private double curPosition;

        /// <summary>
        /// 最小有效选区范围占比。
        /// </summary>
        private double minSelectedPercent;

        /// <summary>
        /// 选区开始位置占比。
        /// </summary>
        private double selectionStartPercent;

        /// <summary>
        /// 选区结束位置占比。
        /// </summary>
        private double selectionEndPercent;


        /// <summary>
        /// 开始滑块拖动。
        /// </summary>
        private bool mouseDownLeftGripper = false;

        /// <summary>
        /// 鼠标在开始拖拉滑块上。
        /// </summary>
        private bool mouseOnLeftGripper = false;

        /// <summary>
        /// 结束滑块拖动。
        /// </summary>
        private bool mouseDownRightGripper = false;

        /// <summary>
        /// 鼠标在结束拖拉滑块上。
        /// </summary>
        private bool mouseOnRightGripper = false;

        /// <summary>
        /// 最小有效选区范围占比。
        /// </summary>
        public double MinSelectedPercent
        {
            get { return minSelectedPercent; }
            set
            {
                // Values outside 0..1 are ignored, not clamped.
                if (Math.Min(1, Math.Max(0, value)) == value)
                {
                    minSelectedPercent = value;

                    // Raising the minimum pushes the end out first, then pulls the start back if
                    // the end hit 1. With start 0.95 and a new minimum of 0.1, the end becomes
                    // min(1, 1.05) = 1; then, since 0.95 > 1 - 0.1, the start moves to 0.9.
                    if (SelectionEndPercent < SelectionStartPercent + minSelectedPercent)
                    {
                        SelectionEndPercent = SelectionStartPercent + minSelectedPercent;
                    }
                    if (SelectionStartPercent > SelectionEndPercent - minSelectedPercent)
                    {
                        SelectionStartPercent = SelectionEndPercent - minSelectedPercent;
                    }
                }
            }
        }
        /// <summary>
        /// 选区开始位置占比。
        /// </summary>
        public double SelectionStartPercent
        {
            get { return selectionStartPercent; }
            private set
            {
                // Start is clamped to the range [0, end minus minimum width]. For example, with
                // end 0.6 and minimum 0.1, asking for 0.7 stores 0.5. Repaint and
                // SelectionChanged(true) happen only when the stored value changes.
                double v = Math.Max(0, Math.Min(value, SelectionEndPercent - minSelectedPercent));
                if (selectionStartPercent != v)
                {
                    selectionStartPercent = v;
                    Invalidate();
                    SelectionChanged(true);
                }
            }
        }
        /// <summary>
        /// 选区结束位置占比。
        /// </summary>
        public double SelectionEndPercent
        {
            get { return selectionEndPercent; }
            private set
            {
                // End is clamped to the range [start + min width, 1].
                double v = Math.Min(1, Math.Max(value, SelectionStartPercent + minSelectedPercent));
                if (selectionEndPercent != v)
                {
                    selectionEndPercent = v;
                    Invalidate();
                    // SelectionChanged(false) marks the end as the side that moved.
                    SelectionChanged(false);
                }
            }
        }

        /// <summary>
        /// 鼠标在开始拖拉滑块上，并设置鼠标样式。
        /// </summary>
        private bool MouseOnLeftGripper
        {
            get { return mouseOnLeftGripper; }
            set
            {
                if (mouseOnLeftGripper != value)
                {
                    mouseOnLeftGripper = value;
                    // Leaving the start gripper sets the Hand cursor, but leaving the end gripper
                    // sets Default. Both can change in one mouse move, and the later assignment
                    // wins.
                    Cursor = mouseOnLeftGripper ? Cursors.SizeWE : Cursors.Hand;
                }
            }
        }

        /// <summary>
        /// 鼠标在结束拖拉滑块上，并设置鼠标样式。
        /// </summary>
        private bool MouseOnRightGripper
        {
            get { return mouseOnRightGripper; }
            set
            {
                if (mouseOnRightGripper != value)
                {
                    mouseOnRightGripper = value;
                    Cursor = mouseOnRightGripper ? Cursors.SizeWE : Cursors.Default;
                }
            }
        }

        /// <summary>
        /// 设置选区开始与结束位置占比。
        /// </summary>
        public void SetSelectionPercent(double startPercent, double endPercent)
        {
            // Unlike the private setters, this writes the fields directly. The start is only
            // checked against 0..1, not against the end, and an out-of-range value leaves the old
            // one in place. The end is then clamped against the new start, and
            // SelectionChanged(false) is raised even when nothing changed.
            if (startPercent >= 0 && startPercent <= 1)
            {
                selectionStartPercent = startPercent;
            }
            if (endPercent >= 0 && endPercent <= 1)
            {
                selectionEndPercent = Math.Min(1, Math.Max(endPercent, SelectionStartPercent + minSelectedPercent));
            }
            Invalidate();
            SelectionChanged(false);
        }


        public event ProcessScrollEventHandler ProcessScroll = (c) => { };
        public event SelectionChangedEventHandler SelectionChanged = (c) => { };


        public PlayerProgressBar()
        {
            InitializeComponent();

            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();

            // The minimum size fits two gripper circles side by side at their full height.
            MinimumSize = new SizeF(gripperSize.Width * 2, gripperSize.Height).ToSize();
        }


        public void SetPlayingProgress(double posPercent)
        {
            // The value is not clamped. DrawProgress fills nothing for 0 or below and scales
            // anything else by the track width.
            curPosition = posPercent;
            Invalidate();
        }


        /// <summary>
        /// 鼠标在滑块上按下时设置相关的标志以便拖动滑块。
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (e.Button == MouseButtons.Left)
            {
                // The start gripper takes priority when the two overlap, as happens when the
                // selection is narrower than a gripper.
                mouseDownLeftGripper = MouseOnLeftGripper;
                mouseDownRightGripper = !mouseDownLeftGripper && MouseOnRightGripper;

                if (!mouseDownLeftGripper && !mouseDownRightGripper)
                {
                    RectangleF operRect = GetProgressOperRect();

                    // The click X becomes a fraction of the track. For example, X 256 on a
                    // 500-wide control with margins of 6 gives (256 - 6) / 488 ≈ 0.512. Clicks in
                    // the margins give values below 0 or above 1, which are passed on unchanged.
                    ProcessScroll((e.X - operRect.Left) / operRect.Width);
                }
            }
        }

        /// <summary>
        /// 鼠标抬起结束滑块拖动。
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            // Releasing any button ends a gripper drag.
            mouseDownLeftGripper = mouseDownRightGripper = false;
        }

        /// <summary>
        /// 鼠标移动使滑块被拖动。
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (mouseDownLeftGripper)
            {
                // The pointer fraction is capped so the start stays at least 3 * hMargin / Width
                // before the end; with Width 500 and hMargin 6 that gap is 0.036. The setter then
                // also applies the 0 floor and the minimum selection width.
                SelectionStartPercent = Math.Min((e.X - hMargin) / (Width - hMargin * 2), SelectionEndPercent - 3 * (hMargin / Width));
            }
            else if (mouseDownRightGripper)
            {
                SelectionEndPercent = Math.Min(1, Math.Max((e.X - hMargin) / (Width - hMargin * 2), SelectionStartPercent + 3 * (hMargin / Width)));
            }
            else if (MouseButtons == MouseButtons.None)
            {
                // Gripper hover is tracked only while no button is held, so the cursor stays put
                // during a seek or a drag.
                MouseOnLeftGripper = GetLeftGripperRect().Contains(e.Location);
                MouseOnRightGripper = !MouseOnLeftGripper && GetRightGripperRect().Contains(e.Location);
            }
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            DrawProgress(e.Graphics);

            DrawSelected(e.Graphics);
        }

        private void DrawProgress(Graphics graphics)
        {
            // The container restores the anti-aliasing set in OnPaint after the bar is drawn with
            // default smoothing, so the grippers that DrawSelected draws next are still
            // anti-aliased.
            var gc = graphics.BeginContainer();
            try
            {
                graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;

                var progressShowRect = GetProgressShowRect();
                graphics.FillRectangle(progressBackBrush, progressShowRect);
                if (curPosition > 0)
                {
                    float pos = (float)(curPosition * progressShowRect.Width);
                    graphics.FillRectangle(progressForeBrush, progressShowRect.Left, progressShowRect.Top, pos, progressShowRect.Height);
                }
            }
            finally
            {
                graphics.EndContainer(gc);
            }
        }

        /// <summary>
        /// 绘制选区 和 左右两端可用于拖拉选区大小的滑块。
        /// </summary>
        private void DrawSelected(Graphics graphics)
        {
            // A zero or negative span draws neither the highlight nor the grippers.
            if (SelectionEndPercent <= SelectionStartPercent)
            {
                return;
            }

            var progressShowRect = GetProgressShowRect();
            float selLeft = (float)(progressShowRect.Left + progressShowRect.Width * SelectionStartPercent);
            float selWidth = (float)(progressShowRect.Width * (SelectionEndPercent - SelectionStartPercent));
            graphics.FillRectangle(selectedBrush, selLeft, progressShowRect.Top, selWidth, progressShowRect.Height);

            graphics.FillEllipse(gripperBrush, GetLeftGripperRect());
            graphics.FillEllipse(gripperBrush, GetRightGripperRect());
        }

        /// <summary>
        /// 获取左端用于拖动开始位置的滑块区域。
        /// </summary>
        private RectangleF GetLeftGripperRect()
        {
            // Gripper centres sit at the start and end fractions of the track, centred vertically.
            // Subtracting half the gripper width puts the middle of the circle on that point.
            return new RectangleF((float)(hMargin + (Width - hMargin * 2) * SelectionStartPercent - gripperSize.Width / 2),
                (Height - gripperSize.Height) / 2,
                gripperSize.Width,
                gripperSize.Height);
        }
        /// <summary>
        /// 获取右端用于拖动结束位置的滑块区域。
        /// </summary>
        private RectangleF GetRightGripperRect()
        {
            return new RectangleF((float)(hMargin + (Width - hMargin * 2) * SelectionEndPercent - gripperSize.Width / 2),
                (Height - gripperSize.Height) / 2,
                gripperSize.Width,
                gripperSize.Height);
        }
        /// <summary>
        /// 获取进度显示区域。
        /// </summary>
        private RectangleF GetProgressShowRect()
        {
            // The visible bar is 2 scaled pixels thick and centred vertically. GetProgressOperRect
            // below uses the taller gripper height instead, for click positions.
            float hProgress = DpiHelper.GetScaledValue(2, ScaleXY.X);
            return new RectangleF(hMargin, (Height - hProgress) / 2, Width - hMargin * 2, hProgress);
        }

        private RectangleF GetProgressOperRect()
        {
            return new RectangleF(hMargin, (Height - gripperSize.Height) / 2, Width - hMargin * 2, gripperSize.Height);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(120F, 120F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.Transparent;
            this.Margin = new Padding(4, 4, 4, 4);
            this.Name = "PlayerProgressBar";
            this.Size = new Size(500, 80);
            this.ResumeLayout(false);
        }
    }
}
