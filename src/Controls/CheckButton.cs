using System;
using System.Drawing;
using System.Windows.Forms;

namespace Zenvitor.WatermarkRemover.Controls
{
    /// <summary>
    /// An image check box: a click toggles IsChecked, and the checked image shows while checked.
    /// </summary>
    public class CheckButton : ImageButton
    {
        private Image imageUnchecked;
        private Image imageChecked;
        private bool isChecked;

        public bool IsChecked
        {
            get { return isChecked; }
            set
            {
                if (isChecked != value)
                {
                    isChecked = value;
                    UpdateImages();
                    IsCheckedChanged(this, EventArgs.Empty);
                }
            }
        }

        public string CheckText { get; set; }

        public event EventHandler IsCheckedChanged = delegate { };

        public void SetImages(Image imgNormal, Image imgChecked)
        {
            imageUnchecked = imgNormal;
            imageChecked = imgChecked;
            UpdateImages();
        }

        protected override void OnClick(EventArgs e)
        {
            IsChecked = !IsChecked;
            base.OnClick(e);
        }

        private void UpdateImages()
        {
            var image = isChecked ? imageChecked : imageUnchecked;
            SetImages(image, image, image);
        }
    }
}
