/*
 * Keeps one selection box as fractions of its owner's size and turns them into owner pixels on
 * demand, rounding each edge value separately. Drawing, hit testing and the close button all work
 * from those pixel bounds, so OwnerSize must be set before any Actual member is useful; with an
 * empty OwnerSize every Actual value is 0. Hit testing relies on the four corner squares being
 * built in the same order as the corner values of ResizeDirection. The close button is drawn only
 * when the box reaches the minimum size.
 */
using System;
using System.Drawing;

namespace Zenvitor.WatermarkRemover.Controls
{
    /// <summary>
    /// One selection box. Its place is kept as fractions (0..1) of the owner control's size; the
    /// Actual members give it in the owner's pixels.
    /// </summary>
    public class Selector
    {
        /// <summary>
        /// GetResizeDirection casts a gripper index plus one to this type, so LeftTop through
        /// RightBottom must stay at values 1 to 4 in the order GetGrippers builds the squares.
        /// </summary>
        public enum ResizeDirection
        {
            None,
            LeftTop,
            RightTop,
            LeftBottom,
            RightBottom,
            All
        }

        private static readonly Pen borderPen = new Pen(Color.FromArgb(0, 156, 255), 2);
        private static readonly Brush fillBrush = new SolidBrush(Color.FromArgb(60, 0, 156, 255));
        private static readonly Brush gripperBrush = new SolidBrush(Color.White);
        private static readonly Brush buttonBrush = new SolidBrush(Color.FromArgb(0, 156, 255));

        /// <summary>
        /// The smallest box that is kept, in pixels.
        /// </summary>
        public static Size MinActualSize { get; } = DpiHelper.GetScaledSize(10, 10);

        /// <summary>
        /// Both sizes are scaled once, from 96-DPI values, using the horizontal scale only.
        /// </summary>
        private static readonly int gripperSize = DpiHelper.GetScaledValue(8, ScaleXY.X);
        private static readonly int buttonSize = DpiHelper.GetScaledValue(14, ScaleXY.X);

        public float Left { get; set; }
        public float Top { get; set; }
        public float Width { get; set; }
        public float Height { get; set; }
        public Size OwnerSize { get; set; }

        public RectangleF Bounds
        {
            get { return new RectangleF(Left, Top, Width, Height); }
        }

        public int ActualLeft
        {
            // Math.Round rounds halves to even; for example, Left 0.25 with an owner 640 wide
            // gives 160.
            get { return (int)Math.Round(Left * OwnerSize.Width); }
        }

        public int ActualTop
        {
            get { return (int)Math.Round(Top * OwnerSize.Height); }
        }

        public int ActualWidth
        {
            get { return (int)Math.Round(Width * OwnerSize.Width); }
        }

        public int ActualHeight
        {
            get { return (int)Math.Round(Height * OwnerSize.Height); }
        }

        public Rectangle ActualBounds
        {
            get { return new Rectangle(ActualLeft, ActualTop, ActualWidth, ActualHeight); }
        }

        /// <summary>
        /// The close button, inside the top edge just left of the right-top gripper.
        /// </summary>
        public Rectangle ButtonRect
        {
            // With a right edge at 300 and 96-DPI sizes of 8 and 14, the button spans x 276 to 290
            // and starts 2 pixels below the top.
            get { return new Rectangle(ActualBounds.Right - gripperSize - buttonSize - 2, ActualTop + 2, buttonSize, buttonSize); }
        }

        public bool SizeValid
        {
            get { return ActualWidth >= MinActualSize.Width && ActualHeight >= MinActualSize.Height; }
        }

        public void Draw(Graphics g)
        {
            var bounds = ActualBounds;
            g.FillRectangle(fillBrush, bounds);
            g.DrawRectangle(borderPen, bounds);
            foreach (var gripper in GetGrippers())
            {
                g.FillRectangle(gripperBrush, gripper);
                g.DrawRectangle(borderPen, gripper);
            }
            // A box below MinActualSize gets no close button, so a tiny box shows only its fill,
            // border and grippers.
            if (SizeValid)
            {
                var button = ButtonRect;
                g.FillRectangle(buttonBrush, button);
                // Shrinks the square by 3 pixels on every side so the cross sits inside the
                // button's fill.
                button.Inflate(-3, -3);
                g.DrawLine(Pens.White, button.Left, button.Top, button.Right, button.Bottom);
                g.DrawLine(Pens.White, button.Left, button.Bottom, button.Right, button.Top);
            }
        }

        /// <summary>
        /// True only for the four corner squares, not for the body of the box.
        /// </summary>
        public bool IsPointInGripper(Point p)
        {
            var direction = GetResizeDirection(p);
            return direction != ResizeDirection.None && direction != ResizeDirection.All;
        }

        /// <summary>
        /// A corner gripper gives its direction, the rest of the box All, outside None.
        /// </summary>
        public ResizeDirection GetResizeDirection(Point p)
        {
            var grippers = GetGrippers();
            // Corners are checked before the body; when a small box makes them overlap, the first
            // match in LeftTop, RightTop, LeftBottom, RightBottom order wins.
            for (int i = 0; i < grippers.Length; i++)
            {
                if (grippers[i].Contains(p))
                {
                    return (ResizeDirection)(i + 1);
                }
            }
            // Rectangle.Contains excludes the right and bottom edges, so a point at
            // ActualBounds.Right gives None.
            return ActualBounds.Contains(p) ? ResizeDirection.All : ResizeDirection.None;
        }

        /// <summary>
        /// Corner squares in the order LeftTop, RightTop, LeftBottom, RightBottom.
        /// </summary>
        private Rectangle[] GetGrippers()
        {
            var b = ActualBounds;
            return new[]
            {
                new Rectangle(b.Left, b.Top, gripperSize, gripperSize),
                new Rectangle(b.Right - gripperSize, b.Top, gripperSize, gripperSize),
                new Rectangle(b.Left, b.Bottom - gripperSize, gripperSize, gripperSize),
                new Rectangle(b.Right - gripperSize, b.Bottom - gripperSize, gripperSize, gripperSize)
            };
        }
    }
}
