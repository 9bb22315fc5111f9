// Stand-in for the maker's UI helpers: run a callback on a control's own thread.
using System.Windows.Forms;

namespace Zenvitor.CommUtilities
{
    public static class ControlExtensions
    {
        /// <summary>
        /// Runs the callback on the control's thread and waits for it.
        /// </summary>
        public static void SafeInvokeCallback(this Control control, MethodInvoker callback)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(callback);
            }
            else
            {
                callback();
            }
        }

        /// <summary>
        /// Posts the callback to the control's thread without waiting; without a window handle it
        /// runs at once.
        /// </summary>
        public static void SafeBeginInvokeCallback(this Control control, MethodInvoker callback)
        {
            if (control.IsHandleCreated)
            {
                control.BeginInvoke(callback);
            }
            else
            {
                callback();
            }
        }
    }
}
