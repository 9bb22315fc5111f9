/*
 * Draws one of three images centred in the control according to the mouse state, or a faded copy
 * of the normal image when the control is disabled. Mouse enter, leave, down and up events flip
 * two private flags. Their setters invalidate only on a real change, so OnPaint always reads the
 * latest state. Callers supply the images, usually through SetImages. The tool tip belongs to the
 * components container created in InitializeComponent and is released with it in Dispose.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace Zenvitor.WatermarkRemover.Controls
{
    /// <summary>
    /// 按钮控件。根据状态绘制正常、鼠标悬停、按下等3中状态图像。
    /// </summary>
    [System.ComponentModel.DefaultEvent(nameof(Click))]
    public class ImageButton : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private ToolTip toolTip;

        /// <summary>
        /// The 24 by 24 default is passed through DpiHelper so the drawn image grows with the
        /// display scaling.
        /// </summary>
        private Size imageSize = DpiHelper.GetScaledSize(24, 24);

        /// <summary>
        /// 图像绘制大小。
        /// </summary>
        [System.ComponentModel.DefaultValue(typeof(Size), "24, 24")]
        public Size ImageSize
        {
            get { return imageSize; }
            set
            {
                if (imageSize != value)
                {
                    imageSize = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 鼠标在控件上。
        /// </summary>
        private bool mouseIsOn;
        private bool MouseIsOn
        {
            get { return mouseIsOn; }
            set
            {
                if (mouseIsOn != value)
                {
                    mouseIsOn = value;
                    Invalidate();
                }
            }
        }
        /// <summary>
        /// 控件上鼠标已按下。
        /// </summary>
        private bool mouseIsDown;
        private bool MouseIsDown
        {
            get { return mouseIsDown; }
            set
            {
                if (mouseIsDown != value)
                {
                    mouseIsDown = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// 正常状态图像。
        /// </summary>
        public Image ImageNormal { get; set; }
        /// <summary>
        /// 鼠标悬停状态图像。
        /// </summary>
        public Image ImageHover { get; set; }
        /// <summary>
        /// 鼠标按下状态图像。
        /// </summary>
        public Image ImageDown { get; set; }

        /// <summary>
        /// 设置显示的图片
        /// </summary>
        public void SetImages(Image imgNormal, Image imgHover, Image imgDown)
        {
            ImageNormal = imgNormal;
            ImageHover = imgHover;
            ImageDown = imgDown;
            // Invalidate is needed because the three image properties are plain auto-properties,
            // and assigning them alone does not repaint.
            Invalidate();
        }

        /// <summary>
        /// 设置按钮的文字提示
        /// </summary>
        public void SetToolTipText(string toolTipText)
        {
            // A null text becomes an empty string before it reaches the tool tip.
            toolTip.SetToolTip(this, string.IsNullOrEmpty(toolTipText) ? "" : toolTipText);
        }


        public ImageButton()
        {
            InitializeComponent();

            // User painting, painting only in WM_PAINT and double buffering together make OnPaint
            // draw the whole control off screen, so swapping state images does not flicker.
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();
        }


        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            MouseIsOn = true;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            MouseIsOn = false;
        }


        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Any mouse button sets the pressed flag, not only the left one.
            MouseIsDown = true;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            MouseIsDown = false;
        }


        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Repaints so the switch between the state images and the disabled rendering shows at
            // once.
            Invalidate();
        }


        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Centres the image at ImageSize whatever the control size. For a 40 by 30 control and
            // a 24 by 24 image this gives (8, 3, 24, 24). A control smaller than the image yields
            // negative offsets, so the image is clipped on all sides.
            var bounds = new Rectangle((this.ClientRectangle.Width - ImageSize.Width) / 2, (this.ClientRectangle.Height - ImageSize.Height) / 2, ImageSize.Width, ImageSize.Height);

            if (Enabled)
            {
                // Pressed wins over hover, and hover over normal. A null image for the chosen
                // state draws nothing rather than falling back to ImageNormal.
                var img = MouseIsDown ? ImageDown : MouseIsOn ? ImageHover : ImageNormal;
                if (img != null)
                {
                    e.Graphics.DrawImage(img, bounds);
                }
            }
            else if (ImageNormal != null)
            {
                // When disabled, only ImageNormal is used, drawn over its whole pixel area with
                // the image attributes from DisableMask.DisabledImgAttr.
                e.Graphics.DrawImage(ImageNormal, bounds, 0, 0, ImageNormal.Width, ImageNormal.Height, GraphicsUnit.Pixel, DisableMask.DisabledImgAttr);
            }

            #region 控件编辑模式下显示控件边界

            // In the designer the dotted outline shows the control's extent even with no image
            // set. Width and height are reduced by one so the right and bottom lines fall inside
            // the client area.
            if (DesignMode)
            {
                using (Pen p = new Pen(Color.Black))
                {
                    p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                    e.Graphics.DrawRectangle(p, this.ClientRectangle.Left, this.ClientRectangle.Top,
                        this.ClientRectangle.Width - 1, this.ClientRectangle.Height - 1);
                }
            }

            #endregion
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
            this.components = new System.ComponentModel.Container();
            this.toolTip = new ToolTip(this.components);
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Name = "ImageButton";
            this.Size = new Size(24, 24);
            this.ResumeLayout(false);
        }
    }
}
