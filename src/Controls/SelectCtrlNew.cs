using System;
using System.Drawing;

namespace Zenvitor.WatermarkRemover.Controls
{
    /// <summary>
    /// TODO skeleton: the image view's drawing overlay.
    /// </summary>
    public class SelectCtrlNew : SelectCtrl
    {
        public bool CanUndo { get; private set; }
        public bool CanRedo { get; private set; }
        public event Action CanUndodoChanged = () => { };
        public event Action CanRedoChanged = () => { };

        public Image Export(Size imageSize)
        {
            return new Bitmap(imageSize.Width, imageSize.Height);
        }

        public void Undo()
        {
        }

        public void Redo()
        {
        }

        public int GetElementCounts()
        {
            return GetSelectorRects().Length;
        }
    }
}
