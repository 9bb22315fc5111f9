using System.Windows.Forms;

namespace Zenvitor.WatermarkRemover.Controls
{
    /// <summary>
    /// The image list.
    /// </summary>
    public class DataGridViewMain : DataGridView
    {
        public DataGridViewMain()
        {
            DoubleBuffered = true;
        }
    }
}
