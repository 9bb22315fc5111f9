/*
 * Shows an image letterboxed on black, with a selection child control laid exactly over the drawn
 * picture, and swaps to a processed preview on request. Whenever the image or the size changes,
 * UpdateSelectCtrlBounds fits the child to the image's aspect ratio, so fractions in the child map
 * straight onto image pixels in GetSelectorRects and GetExportImage. Turning IsPreview on passes
 * the image and the exported selection mask to DelogoLib.DelogoImage and shows the result with the
 * child hidden. Undo and redo availability is mirrored from the child and republished through this
 * control's own events.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using log4net;
using Zenvitor.LibDelogoWrapper;

namespace Zenvitor.WatermarkRemover.Controls
{
    /// <summary>
    /// This control is for producing image process
    /// </summary>
    public class ImageShowCtrl : UserControl
    {
        public delegate void IsPreviewChangedEventHandler(ImageShowCtrl sender);

        private readonly ILog log = LogManager.GetLogger(typeof(ImageShowCtrl));
        private System.ComponentModel.IContainer components = null;
        private SelectCtrlNew selectCtrl;

        private bool operationBegan;
        private Image image;
        private Image previewimage;
        private bool isPreview;

        private bool canRedo;
        private bool canUndo;

        public Image Image
        {
            get { return image; }
            set
            {
                if (image != value)
                {
                    image = value;
                    // Bounds must be recomputed before the repaint because OnPaint draws the image
                    // into the selection child's bounds.
                    UpdateSelectCtrlBounds();
                    this.Invalidate();
                }
            }
        }
        public Image PreviewImage
        {
            get { return previewimage; }
            set
            {
                if (previewimage != value)
                {
                    // Unlike Image, this setter does not repaint; the preview appears through the
                    // repaint that the IsPreview setter issues.
                    previewimage = value;
                }
            }
        }

        public bool IsPreview
        {
            get { return isPreview; }
            set
            {
                if (isPreview != value)
                {
                    isPreview = value;
                    // OnIsPreviewChanged runs before Invalidate, so the preview bitmap already
                    // exists when OnPaint draws it.
                    OnIsPreviewChanged();
                    this.Invalidate();
                }
            }
        }

        #region Events

        public bool CanRedo
        {
            get { return canRedo; }
            set
            {
                if (canRedo != value)
                {
                    canRedo = value;
                    // The event is raised only when the mirrored value actually changes.
                    CanRedoChanged();
                }
            }
        }
        public bool CanUndo
        {
            get { return canUndo; }
            set
            {
                if (canUndo != value)
                {
                    canUndo = value;
                    CanUndoChanged();
                }
            }
        }

        #endregion


        /// <summary>
        /// 获取 图像+选区(图层) 导出效果 图像。
        /// </summary>
        public Image GetExportImage()
        {
            // The export takes the source image's pixel size, not the on-screen size, so the
            // selection mask lines up with the picture pixel for pixel. With no image there is none.
            return Image == null ? null : selectCtrl.Export(Image.Size);
        }

        public void OnRedoClick()
        {
            selectCtrl.Redo();
        }

        public void OnUndoClick()
        {
            selectCtrl.Undo();
        }


        public event Action OperationBegin = () => { };

        /// <summary>
        /// 获取选区的原图片位置坐标
        /// </summary>
        public RectangleF[] GetSelectorRects()
        {
            if (Image != null)
            {
                var rects = selectCtrl.GetSelectorRects();
                if (rects.Length != 0)
                {
                    // Selector rectangles are fractions of the child's size, so multiplying by the
                    // image's width and height gives source pixels. For example, a Left of 0.25 on
                    // a 1920-pixel-wide image becomes 480. With no image or no boxes the method
                    // returns null rather than an empty array.
                    return rects.Select(r => new RectangleF(r.Left * Image.Width, r.Top * Image.Height, r.Width * Image.Width, r.Height * Image.Height)).ToArray();
                }
            }
            return null;
        }

        /// <summary>
        /// 获取选区数目
        /// </summary>
        public int GetElementCounts()
        {
            int num = 0;
            if (Image != null)
            {
                // With no image the count is reported as 0, whatever boxes the child holds.
                num = selectCtrl.GetElementCounts();
            }
            return num;
        }


        public event IsPreviewChangedEventHandler IsPreviewChanged = (c) => { };
        public event Action CanRedoChanged = () => { };
        public event Action CanUndoChanged = () => { };


        public ImageShowCtrl()
        {
            InitializeComponent();

            #region setstyle

            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            #endregion

            // Replaces the gray set in InitializeComponent with white at alpha 1, which is almost
            // fully transparent.
            selectCtrl.BackColor = Color.FromArgb(1, 255, 255, 255);
            selectCtrl.CanUndodoChanged += OnCanUndoChanged;
            selectCtrl.CanRedoChanged += OnCanRedoChanged;
        }

        private void OnCanUndoChanged()
        {
            CanUndo = selectCtrl.CanUndo;
        }

        private void OnCanRedoChanged()
        {
            CanRedo = selectCtrl.CanRedo;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // OperationBegin fires only on the first press inside the child, since nothing in this
            // class clears operationBegan.
            selectCtrl.MouseDown += (s, a) =>
            {
                if (!operationBegan)
                {
                    operationBegan = true;
                    OperationBegin();
                }
            };
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            UpdateSelectCtrlBounds();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The black fill forms the letterbox around the picture, and it is all that shows when
            // neither branch below draws.
            e.Graphics.Clear(Color.Black);
            if (Image != null && !isPreview)
            {
                selectCtrl.Visible = true;
                e.Graphics.DrawImage(Image, selectCtrl.Bounds);
                // Leaving preview releases the preview bitmap on the next paint, so the next
                // preview is computed afresh from the current selection.
                previewimage?.Dispose();
                previewimage = null;
            }
            else if (previewimage != null && isPreview)
            {
                selectCtrl.Visible = false;
                e.Graphics.DrawImage(previewimage, selectCtrl.Bounds);
            }
        }

        /// <summary>
        /// 更新选择框的绘制边界到 Image 实际绘制区域内
        /// </summary>
        private void UpdateSelectCtrlBounds()
        {
            // Zero sizes are checked first so neither ratio below divides by zero; the child is
            // hidden instead.
            if (Image == null || Image.Width == 0 || Image.Height == 0 || ClientSize.Width == 0 || ClientSize.Height == 0)
            {
                selectCtrl.Visible = false;
                return;
            }

            // When the image is relatively wider than the control, it spans the full width and is
            // centred vertically; otherwise it spans the full height and is centred horizontally.
            // For a 1920 by 1080 image in an 800 by 600 control, 1.778 > 1.333, so h = 800 / 1.778
            // = 450 and the bounds are (0, 75, 800, 450).
            double imgRatio = ((double)Image.Width) / Image.Height;
            double ctrlRatio = ((double)ClientSize.Width) / ClientSize.Height;
            if (imgRatio > ctrlRatio)
            {
                var h = (int)(ClientSize.Width / imgRatio);
                selectCtrl.Bounds = new Rectangle(0, (ClientSize.Height - h) / 2, ClientSize.Width, h);
            }
            else
            {
                var w = (int)(ClientSize.Height * imgRatio);
                selectCtrl.Bounds = new Rectangle((ClientSize.Width - w) / 2, 0, w, ClientSize.Height);
            }
            selectCtrl.Visible = true;
        }

        /// <summary>
        /// if isPreview is true
        ///  1.bind PreviewImage = DelogoLib.DelogoImage(Image,GetExportImage())
        ///  2.fresh the preview
        ///
        /// if isPreview is false
        ///  set the selectctrl visible
        /// </summary>
        private void OnIsPreviewChanged()
        {
            // Subscribers are told before the preview is built. While handling the event they see
            // IsPreview already changed but PreviewImage not yet updated.
            IsPreviewChanged(this);

            if (isPreview)
            {
                var previewLogoOperation = GetExportImage();
                // The as Bitmap casts pass null for any image that is not a Bitmap. A non-empty
                // msg is logged, and whatever image the call returned is still shown.
                previewimage = DelogoLib.DelogoImage(Image as Bitmap, previewLogoOperation as Bitmap, out string msg);
                if (!string.IsNullOrEmpty(msg))
                {
                    log.ErrorFormat("Preview error: {0}", msg);
                }
                selectCtrl.Visible = false;
                PreviewImage = previewimage;

                //release
                previewLogoOperation?.Dispose();
            }
            else
            {
                // Leaving preview only shows the child again; the preview bitmap is disposed later
                // in OnPaint.
                selectCtrl.Visible = true;
            }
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
            this.selectCtrl = new SelectCtrlNew();
            this.SuspendLayout();
            this.selectCtrl.BackColor = Color.Gray;
            this.selectCtrl.Location = new Point(0, 0);
            this.selectCtrl.Name = "selectCtrl";
            this.selectCtrl.Size = new Size(120, 84);
            this.selectCtrl.TabIndex = 0;
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.LightGray;
            this.Controls.Add(this.selectCtrl);
            this.DoubleBuffered = true;
            this.Name = "ImageShowCtrl";
            this.ResumeLayout(false);
        }
    }
}
