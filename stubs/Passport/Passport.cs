// Stand-in for the maker's sign-in and licence service. There is no licence server: the account is
// never signed in and never activated, and its windows are plain dialogs that say so.
using System.Collections.Generic;
using System.Windows.Forms;

namespace Zenvitor.CommUtilities.Passport
{
    public class Passport
    {
        public static Passport Instance { get; } = new Passport();

        /// <summary>
        /// A licence server's stand-in always refuses.
        /// </summary>
        public bool IsActived
        {
            get { return false; }
        }

        public bool IsLogged
        {
            get { return false; }
        }

        public void Display()
        {
            MessageBox.Show("Not signed in. There is no sign-in server.", "Account");
        }

        public void DisplayMessageCenter(IWin32Window owner)
        {
            MessageBox.Show(owner, "No messages.", "Messages");
        }

        /// <summary>
        /// Lists the trial limits and features in a plain dialog.
        /// </summary>
        public void DisplayPassportTrialReminder(List<string> trialLimits, List<string> features,
            enumPassportTrialWindowAppearance appearance, bool flag1, bool flag2)
        {
            var lines = new List<string>(trialLimits);
            lines.AddRange(features);
            MessageBox.Show(string.Join("\n", lines), "Trial");
        }
    }
}
