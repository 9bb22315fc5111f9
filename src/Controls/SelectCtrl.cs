/*
 * Lets the user draw, move, resize and delete rectangular boxes over this control with the mouse,
 * up to App.MaxSelectorNum boxes. Each Selector stores its position as fractions of the control
 * size and gets the current pixel size as OwnerSize, from which it derives its actual pixel
 * bounds, so boxes follow resizes. A mouse press picks the gesture: create a new box, press the
 * close button, resize from a gripper, or move. Mouse moves then update that box relative to the
 * press point, and release ends the gesture.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;


namespace Zenvitor.WatermarkRemover.Controls
{
    /// <summary>
    /// 选择控件
    /// </summary>
    public class SelectCtrl : UserControl
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 其他关联控件在本控件标出实际选区
        /// </summary>
        /// <returns></returns>
        public RectangleF[] GetSelectorRects()
        {
            // Bounds are returned as fractions of the control size, not pixels.
            return selectors.Select(s => s.Bounds).ToArray();
        }

        /// <summary>
        /// Replaces the boxes with ones at the given fractions of this control's size.
        /// </summary>
        public void SetSelectorRects(RectangleF[] rects)
        {
            selectors.Clear();
            // An empty array clears all boxes. The given rects are not checked against the box
            // limit or the minimum size.
            selectors.AddRange(rects.Select(r => new Selector { Left = r.Left, Top = r.Top, Width = r.Width, Height = r.Height, OwnerSize = Size }));
            Invalidate();
        }


        /// <summary>
        /// 所有选择框集合
        /// </summary>
        protected List<Selector> selectors = new List<Selector>();

        /// <summary>
        /// 当前鼠标按下向下移动正在创建的选择框
        /// </summary>
        private Selector creatingSelector = null;

        /// <summary>
        /// 鼠标按下时，被按下的选择框
        /// </summary>
        private Selector mouseDownSelector = null;

        /// <summary>
        /// 鼠标按下时的位置
        /// </summary>
        private Point mouseDownPos;

        /// <summary>
        /// 鼠标按下时选择框(若在选择框内按下)的实际位置
        /// </summary>
        private Rectangle mouseDownSelectorActualBounds;

        /// <summary>
        /// 鼠标在一个选择框内按下时：表示鼠标按下后是否在移动(拖动选择框内容即移动选择框)
        /// </summary>
        private bool mouseDownMoving;

        /// <summary>
        /// 鼠标在一个选择框实际区域内按下时：表示鼠标是否按下并拖动选择框边框用于改变选择框大小
        /// </summary>
        private bool mouseDownResizing = false;

        /// <summary>
        /// 鼠标在一个选择框实际区域内按下时：表示鼠标按下拖动选择框边框时用于改变选择框大小的方向
        /// </summary>
        private Selector.ResizeDirection mouseDownResizeDirection;

        public SelectCtrl()
        {
            InitializeComponent();

            #region  setstyle

            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            #endregion
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            foreach (var sel in selectors)
            {
                // Without updating OwnerSize, the actual pixel bounds would still be computed from
                // the old size.
                sel.OwnerSize = this.Size;
            }
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            foreach (var sel in selectors)
            {
                sel.Draw(e.Graphics);
            }
        }


        /// <summary>
        /// Whether the mouse draws and edits boxes; when false the mouse handlers only raise the
        /// mouse events.
        /// </summary>
        protected virtual bool EditsBoxes
        {
            get { return true; }
        }

        /// <summary>
        /// 鼠标按下判断是创建一个新选择框 或 在哪个选择框里按下。
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!EditsBoxes) return;

            // Every later move is measured from this point, so it is stored before the hit test.
            mouseDownPos = e.Location;
            for (int i = selectors.Count - 1; i >= 0; i--)
            {
                if (selectors[i].ActualBounds.Contains(e.Location))
                {
                    mouseDownSelector = selectors[i];
                    break;
                }
            }

            if (mouseDownSelector == null)
            {
                if (selectors.Count < App.MaxSelectorNum)
                {
                    // The new box starts at the press point, given as fractions, with no width or
                    // height. OnMouseMove grows it and OnMouseUp checks its size.
                    creatingSelector = new Selector
                    {
                        Left = (float)mouseDownPos.X / Width,
                        Top = (float)mouseDownPos.Y / Height,
                        OwnerSize = this.Size
                    };
                    selectors.Add(creatingSelector);
                }
                else
                {
                    // At the limit no box is created. The limit message is shown only when
                    // Account.IsActived is false.
                    if (Account.IsActived)
                    {
                        new MessageForm();
                    }
                    else
                    {
                        var form = new MessageForm();
                        form.ShowMessageForm(FindForm(), ResMgr.Table.MsgBox_Info, ResMgr.Table.CloseForm, LangEx.Get("TrialLimits5"), App.Name, Zenvitor.WatermarkRemover.MessageFormButtons.OK);
                    }
                }
            }
            else
            {
                // The box's pixel bounds at press time are kept. Moves and resizes are then
                // computed from this starting rectangle plus the total pointer travel, not
                // accumulated step by step.
                mouseDownSelectorActualBounds = mouseDownSelector.ActualBounds;

                // Pressing the close button neither moves nor resizes the box. The box is removed
                // on release only if the pointer is still over the button, so dragging away
                // cancels the delete.
                if (mouseDownSelector.ButtonRect.Contains(e.Location))  //关闭按钮
                {
                    mouseDownMoving = mouseDownResizing = false;
                    this.Cursor = CustomCursors.SizeCross;
                }
                else if (mouseDownSelector.IsPointInGripper(e.Location))  //拖动边框按钮
                {
                    mouseDownResizing = true;
                    mouseDownResizeDirection = mouseDownSelector.GetResizeDirection(e.Location);
                    mouseDownMoving = false;
                    this.Cursor = GetResizeCursor(mouseDownResizeDirection);
                }
                else
                {
                    mouseDownMoving = true;
                    mouseDownResizing = false;
                    this.Cursor = Cursors.SizeAll;
                }
            }
        }


        /// <summary>
        /// 根据选择框大小 和 鼠标动作 选择鼠标停止时机。
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!EditsBoxes) return;

            if (creatingSelector != null)
            {
                // A click without a drag leaves the new box with zero width and height; any new
                // box that fails SizeValid is dropped.
                if (!creatingSelector.SizeValid)
                {
                    selectors.Remove(creatingSelector);
                }
            }
            else if (mouseDownSelector != null && mouseDownSelector.ButtonRect.Contains(e.Location))
            {
                selectors.Remove(mouseDownSelector);
            }
            // Both references are cleared after every release so the next mouse move falls through
            // to the hover branch.
            mouseDownSelector = creatingSelector = null;
            this.Invalidate();
        }


        /// <summary>
        /// 根据选择框大小进行绘制个效果图像。
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!EditsBoxes) return;

            int horzMove = e.X - mouseDownPos.X, vertMove = e.Y - mouseDownPos.Y;
            if (creatingSelector != null)//绘制已选择框+inc(该选择框是鼠标在画面上创建新选择框的情况下)
            {//判断正在创建的选择框 拉的  宽度及高度   对选择框大小及坐标进行重新设置
                int leftAbs = mouseDownPos.X, topAbs = mouseDownPos.Y;
                if (horzMove >= 0)
                {
                    // Dragging right or down starts at the press point and is clamped to the control's edge.
                    creatingSelector.Left = (float)leftAbs / Width;
                    // For a control 200 wide and a press at X 100, moving to X 250 gives horzMove
                    // 150, capped at 200 - 100 = 100, so Width is 0.5. Moving to X -20 instead
                    // gives Left 0 and Width (100 - 0) / 200 = 0.5.
                    creatingSelector.Width = (float)Math.Max(0, Math.Min(ClientRectangle.Right - leftAbs, horzMove)) / Width;
                }
                else
                {
                    // Dragging left moves the left edge to the pointer, clamped to 0, and the
                    // width reaches from there to the press point.
                    creatingSelector.Left = (float)Math.Max(0, Math.Min(mouseDownPos.X, e.X)) / Width;
                    creatingSelector.Width = (float)(leftAbs - Math.Max(0, e.X)) / Width;
                }

                if (vertMove >= 0)
                {
                    // Vertical growth follows the same rules as horizontal, using Height and
                    // ClientRectangle.Bottom.
                    creatingSelector.Top = (float)topAbs / Height;
                    creatingSelector.Height = (float)Math.Max(0, Math.Min(ClientRectangle.Bottom - topAbs, vertMove)) / Height;
                }
                else
                {
                    creatingSelector.Top = (float)Math.Max(0, Math.Min(mouseDownPos.Y, e.Y)) / Height;
                    creatingSelector.Height = (float)(topAbs - Math.Max(0, e.Y)) / Height;
                }
                Invalidate();
            }
            else if (mouseDownSelector != null)//绘制已有选择框+inc
            {//根据选择框是移动还是重绘选择框大小  对选择框大小进行设置最大最小(总是在控件区域内)
                // The box's current pixel width and height; a move keeps them unchanged.
                int actaulWidthAbs = mouseDownSelector.ActualWidth, actaulHeightAbs = mouseDownSelector.ActualHeight;
                Rectangle selectorAbsBounds = mouseDownSelectorActualBounds;
                Rectangle ctrlAbsBounds = ClientRectangle;

                if (mouseDownMoving)
                {//鼠标按下后在拖动选择框 则选择框左坐标及顶坐标如下设置
                    // Keeps the whole box inside the control. For a 60-pixel-wide box in a
                    // 200-wide control, Left is clamped to 0..140 pixels before being turned into
                    // a fraction.
                    mouseDownSelector.Left = (float)Math.Max(0, Math.Min(ctrlAbsBounds.Right - actaulWidthAbs, selectorAbsBounds.Left + horzMove)) / Width;
                    mouseDownSelector.Top = (float)Math.Max(0, Math.Min(ctrlAbsBounds.Bottom - actaulHeightAbs, selectorAbsBounds.Top + vertMove)) / Height;
                }
                else if (mouseDownResizing)
                {//鼠标按下后在拖动选择框边框进行重新设置选择框大小 则选择框根据拖动边框的方向 从不同方向进行绘选择=大小
                    Size minActualSize = Selector.MinActualSize;//有效选择区域大小
                    switch (mouseDownResizeDirection)
                    {
                        case Selector.ResizeDirection.LeftTop://左上拉伸
                            // The new left stays at least MinActualSize.Width short of the
                            // original right edge. Width must be set after Left because it reads
                            // the ActualLeft just produced, which keeps the right edge fixed. Top
                            // and Height follow the same pattern.
                            mouseDownSelector.Left = (float)Math.Max(0, Math.Min(selectorAbsBounds.Right - minActualSize.Width, selectorAbsBounds.Left + horzMove)) / Width;
                            mouseDownSelector.Width = (float)(selectorAbsBounds.Right - mouseDownSelector.ActualLeft) / Width;
                            mouseDownSelector.Top = (float)Math.Max(0, Math.Min(selectorAbsBounds.Bottom - minActualSize.Height, selectorAbsBounds.Top + vertMove)) / Height;
                            mouseDownSelector.Height = (float)(selectorAbsBounds.Bottom - mouseDownSelector.ActualTop) / Height;
                            break;
                        case Selector.ResizeDirection.RightTop://右上拉伸
                            // Dragging a right edge only changes Width. It is clamped between
                            // MinActualSize.Width and the distance from the original left edge to
                            // the control's right edge.
                            mouseDownSelector.Width = (float)Math.Max(Selector.MinActualSize.Width, Math.Min(ctrlAbsBounds.Right - selectorAbsBounds.Left, selectorAbsBounds.Width + horzMove)) / Width;
                            mouseDownSelector.Top = (float)Math.Max(0, Math.Min(selectorAbsBounds.Bottom - minActualSize.Height, selectorAbsBounds.Top + vertMove)) / Height;
                            mouseDownSelector.Height = (float)(selectorAbsBounds.Bottom - mouseDownSelector.ActualTop) / Height;
                            break;
                        case Selector.ResizeDirection.LeftBottom://左下拉伸
                            mouseDownSelector.Left = (float)Math.Max(0, Math.Min(selectorAbsBounds.Right - minActualSize.Width, selectorAbsBounds.Left + horzMove)) / Width;
                            mouseDownSelector.Width = (float)(selectorAbsBounds.Right - mouseDownSelector.ActualLeft) / Width;
                            mouseDownSelector.Height = (float)Math.Max(Selector.MinActualSize.Height, Math.Min(ctrlAbsBounds.Bottom - selectorAbsBounds.Top, selectorAbsBounds.Height + vertMove)) / Height;
                            break;
                        case Selector.ResizeDirection.RightBottom://右下拉伸
                            mouseDownSelector.Width = (float)Math.Max(Selector.MinActualSize.Width, Math.Min(ctrlAbsBounds.Right - selectorAbsBounds.Left, selectorAbsBounds.Width + horzMove)) / Width;
                            mouseDownSelector.Height = (float)Math.Max(Selector.MinActualSize.Height, Math.Min(ctrlAbsBounds.Bottom - selectorAbsBounds.Top, selectorAbsBounds.Height + vertMove)) / Height;
                            break;
                        // Any other direction, such as All, leaves the box unchanged while
                        // dragging.
                        default:
                            break;
                    }
                }
                Invalidate();
            }
            else
            {//鼠标没有操作选择框而且在已有选择框上，判断鼠标处于 鼠标按下后操作选择框的哪种状态 然后设置鼠标的样式
                // Hover feedback only. The topmost box under the pointer picks a cursor from where
                // the pointer sits in it, and empty space shows the cross cursor used for drawing
                // a new box.
                Selector mouseDownInSelector = null;
                for (int i = selectors.Count - 1; i >= 0; i--)
                {
                    if (selectors[i].ActualBounds.Contains(e.Location))
                    {
                        mouseDownInSelector = selectors[i];
                        break;
                    }
                }

                if (mouseDownInSelector != null)
                {
                    Selector.ResizeDirection rd = mouseDownInSelector.GetResizeDirection(e.Location);
                    this.Cursor = GetResizeCursor(rd);
                }
                else
                {
                    this.Cursor = CustomCursors.SizeCross;
                }
            }
        }

        /// <summary>
        /// 鼠标按下移动 Resize 选择框大小控件修改鼠标样式
        /// </summary>
        private Cursor GetResizeCursor(Selector.ResizeDirection direction)
        {
            switch (direction)
            {
                case Selector.ResizeDirection.LeftTop:
                case Selector.ResizeDirection.RightBottom:
                    return Cursors.SizeNWSE;
                case Selector.ResizeDirection.RightTop:
                case Selector.ResizeDirection.LeftBottom:
                    return Cursors.SizeNESW;
                // All gets the four-way move cursor; any other value falls back to the cross
                // cursor.
                case Selector.ResizeDirection.All:
                    return Cursors.SizeAll;
                default:
                    return CustomCursors.SizeCross;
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
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(120F, 120F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Margin = new Padding(4);
            this.Name = "SelectCtrl";
            this.Size = new Size(188, 188);
            this.ResumeLayout(false);
        }
    }
}
