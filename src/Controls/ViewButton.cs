/*
 * Adds a sticky selected state to an image button: a click selects it, and a selected button
 * paints a tinted background and a coloured title. Selected is raised only when the state changes
 * from false to true, so clicking a button that is already selected raises nothing. Clearing the
 * state only repaints.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.WatermarkRemover.Controls
{
    /// <summary>
    /// A button with a title that stays selected once clicked, as one of a group.
    /// </summary>
    public class ViewButton : ImageButton
    {
        private static readonly Brush selectedBrush = new SolidBrush(Color.FromArgb(230, 244, 255));
        private bool isSelected;
        private string title;

        /// <summary>
        /// Setting it to true raises Selected.
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                // Without this guard, every click on an already selected button would raise
                // Selected again.
                if (isSelected != value)
                {
                    isSelected = value;
                    Invalidate();
                    if (isSelected)
                    {
                        Selected();
                    }
                }
            }
        }

        public Image ImageSelected { get; set; }

        /// <summary>
        /// Drawn under the image.
        /// </summary>
        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                Invalidate();
            }
        }

        public event Action Selected = () => { };

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            IsSelected = true;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            // The tint is painted over the base background but below the image and title that
            // OnPaint draws afterwards.
            if (IsSelected)
            {
                e.Graphics.FillRectangle(selectedBrush, ClientRectangle);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!string.IsNullOrEmpty(Title))
            {
                // Starts the title halfway between the image height and the full height: for a
                // height of 80 and an image 32 high, the title gets rows 56 to 80.
                var textTop = (Height + ImageSize.Height) / 2;
                TextRenderer.DrawText(e.Graphics, Title, Font, new Rectangle(0, textTop, Width, Height - textTop),
                    IsSelected ? Color.FromArgb(0, 156, 255) : ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }
    }
}
