// Stand-in for the maker's sign-in library: the layouts of its trial reminder.
namespace Zenvitor.CommUtilities.Passport
{
    public enum enumPassportTrialWindowAppearance
    {
        LoginedHasTrial,
        NotLoggedHasTrial,
        LoginedNotTrial,
        NotLoggedNotTrial
    }
}
