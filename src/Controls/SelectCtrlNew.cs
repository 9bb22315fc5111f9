using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Zenvitor.WatermarkRemover.Drawing;
using Zenvitor.WatermarkRemover.Images;

namespace Zenvitor.WatermarkRemover.Controls
{
    /// <summary>
    /// The image view's overlay on which the user marks the watermark with boxes (SelectCtrl's),
    /// polygons and brush strokes, in the mode of DrawingOperHelper. Points are kept as fractions
    /// of the overlay's size; every finished box, polygon or stroke is one element for undo/redo.
    /// </summary>
    public class SelectCtrlNew : SelectCtrl
    {
        private static readonly Pen borderPen = new Pen(Color.FromArgb(0, 156, 255), 2);
        private static readonly Brush fillBrush = new SolidBrush(Color.FromArgb(100, 0, 156, 255));

        private readonly List<object> elements = new List<object>();
        private readonly Stack<object> redoItems = new Stack<object>();

        /// <summary>
        /// The polygon being clicked or the stroke being dragged.
        /// </summary>
        private Shape current;
        private Point mousePos;

        public bool CanUndo { get; private set; }
        public bool CanRedo { get; private set; }
        public event Action CanUndodoChanged = () => { };
        public event Action CanRedoChanged = () => { };

        protected override bool EditsBoxes
        {
            get { return DrawingOperHelper.drawingMode == DrawingMode.Rect; }
        }

        /// <summary>
        /// The mask of the given pixel size: marked areas white on black.
        /// </summary>
        public Image Export(Size imageSize)
        {
            var mask = new Bitmap(imageSize.Width, imageSize.Height);
            using (var g = Graphics.FromImage(mask))
            {
                g.Clear(Color.Black);
                foreach (var item in elements)
                {
                    Fill(g, item, imageSize, Brushes.White);
                }
            }
            return mask;
        }

        /// <summary>
        /// Drops an unfinished polygon, else takes the last element back.
        /// </summary>
        public void Undo()
        {
            if (current != null)
            {
                current = null;
            }
            else if (elements.Count > 0)
            {
                var item = elements[elements.Count - 1];
                elements.RemoveAt(elements.Count - 1);
                selectors.Remove(item as Selector);
                redoItems.Push(item);
            }
            UpdateState();
        }

        /// <summary>
        /// Puts back the last element taken back.
        /// </summary>
        public void Redo()
        {
            if (redoItems.Count > 0)
            {
                var item = redoItems.Pop();
                var box = item as Selector;
                if (box != null)
                {
                    box.OwnerSize = Size;
                    selectors.Add(box);
                }
                elements.Add(item);
            }
            UpdateState();
        }

        /// <summary>
        /// Finished boxes, polygons and strokes.
        /// </summary>
        public int GetElementCounts()
        {
            return elements.Count;
        }

        /// <summary>
        /// Polygon: each click adds a point; a click on the first point or a double-click closes
        /// it. Brush: the press starts a stroke of the chosen width.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            var mode = DrawingOperHelper.drawingMode;
            mousePos = e.Location;
            if (mode != DrawingMode.Polygon)
            {
                current = null;
            }
            if (mode == DrawingMode.Rect)
            {
                return;
            }
            if (mode == DrawingMode.Brush)
            {
                current = new Shape { Width = (float)DrawingOperHelper.brushSize / Width };
            }
            else if (current == null)
            {
                current = new Shape();
            }
            else if (e.Clicks > 1 || Distance(e.Location, current.Scaled(Size)[0]) <= Selector.MinActualSize.Width)
            {
                if (current.Points.Count > 2)
                {
                    Add(current);
                }
                current = null;
                UpdateState();
                return;
            }
            current.Points.Add(ToFraction(e.Location));
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (EditsBoxes)
            {
                return;
            }
            Cursor = Cursors.Cross;
            mousePos = e.Location;
            if (current != null)
            {
                if (current.Width > 0)
                {
                    current.Points.Add(ToFraction(e.Location));
                }
                Invalidate();
            }
        }

        /// <summary>
        /// Ends a stroke, or takes the boxes that SelectCtrl created or closed into the elements.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (EditsBoxes)
            {
                elements.RemoveAll(item => item is Selector && !selectors.Contains(item));
                foreach (var box in selectors.Where(s => !elements.Contains(s)).ToArray())
                {
                    Add(box);
                }
            }
            else if (current != null && current.Width > 0)
            {
                Add(current);
                current = null;
            }
            UpdateState();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (var shape in elements.OfType<Shape>())
            {
                Fill(e.Graphics, shape, Size, fillBrush);
                if (shape.Width == 0)
                {
                    e.Graphics.DrawPolygon(borderPen, shape.Scaled(Size));
                }
            }
            if (current != null && current.Width > 0)
            {
                Fill(e.Graphics, current, Size, fillBrush);
            }
            else if (current != null)
            {
                e.Graphics.DrawLines(borderPen, current.Scaled(Size).Concat(new PointF[] { mousePos }).ToArray());
            }
        }

        private void Add(object item)
        {
            elements.Add(item);
            redoItems.Clear();
        }

        private void UpdateState()
        {
            if (CanUndo != elements.Count > 0)
            {
                CanUndo = !CanUndo;
                CanUndodoChanged();
            }
            if (CanRedo != redoItems.Count > 0)
            {
                CanRedo = !CanRedo;
                CanRedoChanged();
            }
            Invalidate();
        }

        private PointF ToFraction(Point p)
        {
            return new PointF(Math.Max(0, Math.Min(1, (float)p.X / Width)), Math.Max(0, Math.Min(1, (float)p.Y / Height)));
        }

        private static double Distance(Point a, PointF b)
        {
            return Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y));
        }

        /// <summary>
        /// Fills a box, a closed polygon or a stroke, scaled from fractions to size.
        /// </summary>
        private static void Fill(Graphics g, object item, SizeF size, Brush brush)
        {
            var box = item as Selector;
            if (box != null)
            {
                g.FillRectangle(brush, box.Left * size.Width, box.Top * size.Height, box.Width * size.Width, box.Height * size.Height);
                return;
            }
            var shape = (Shape)item;
            var points = shape.Scaled(size);
            float w = shape.Width * size.Width;
            if (shape.Width == 0)
            {
                if (points.Length > 2)
                {
                    g.FillPolygon(brush, points, FillMode.Winding);
                }
            }
            else if (points.Length == 1)
            {
                g.FillEllipse(brush, points[0].X - w / 2, points[0].Y - w / 2, w, w);
            }
            else
            {
                using (var pen = new Pen(brush, w) { StartCap = LineCap.Round, EndCap = LineCap.Round, LineJoin = LineJoin.Round })
                {
                    g.DrawLines(pen, points);
                }
            }
        }

        /// <summary>
        /// A polygon (Width 0) or a stroke whose width is a fraction of the overlay's width.
        /// </summary>
        private class Shape
        {
            public readonly List<PointF> Points = new List<PointF>();
            public float Width;

            public PointF[] Scaled(SizeF size)
            {
                return Points.Select(p => new PointF(p.X * size.Width, p.Y * size.Height)).ToArray();
            }
        }
    }
}
