using Zenvitor.CommUtilities.Passport;
using System.Windows.Forms;

namespace Zenvitor.WatermarkRemover
{
    /// <summary>
    /// The user's account, as the sign-in service reports it.
    /// </summary>
    public static class Account
    {
        public static bool IsActived
        {
            get { return Passport.Instance.IsActived; }
        }

        public static bool IsLogged
        {
            get { return Passport.Instance.IsLogged; }
        }

        public static void Display()
        {
            Passport.Instance.Display();
        }

        public static void DisplayMessageCenter(IWin32Window owner)
        {
            Passport.Instance.DisplayMessageCenter(owner);
        }
    }
}
