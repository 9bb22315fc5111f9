/*
 * Tracks how many image watermark removals have been counted and drives the trial reminder. The
 * count is read from the registry once, when the class is first used; CanTryImageDelogo compares
 * it against a limit of 3, SaveImageRemoveWatermarkCount increments and stores it, and WarnTrial
 * shows how many uses remain to users whose account is not activated.
 */
using System.Collections.Generic;
using log4net;
using log4net.Config;
using Zenvitor.CommUtilities;
using Zenvitor.CommUtilities.Passport;
using Zenvitor.WatermarkRemover.Properties;

namespace Zenvitor.WatermarkRemover
{
    internal static class TrialHelper
    {
        private static ILog log = LogManager.GetLogger(typeof(TrialHelper));
        /// <summary>
        /// Loaded once at type initialization; after that it changes only through
        /// SaveImageRemoveWatermarkCount, which updates this field and the registry together.
        /// </summary>
        private static int imageRemoveWatermarkCount = GetImageRemoveWatermarkCount();

        public static bool CanTryImageDelogo
        {
            get
            {
                // True for counts 0, 1 and 2, so three uses are allowed.
                return imageRemoveWatermarkCount < 3;
            }
        }

        /// <summary>
        /// 检测样本计数，提示账号。（只检测图片去水印）
        /// </summary>
        public static void WarnTrial(bool canTry)
        {
            if (Account.IsActived)
            {
                return;
            }

            // Clamped so the remaining figure is never negative: count 1 gives 2 left, count 5
            // gives 0.
            int left = 3 - (imageRemoveWatermarkCount > 3 ? 3 : imageRemoveWatermarkCount);
            // The third message fills its placeholders with the limit 3 and the remaining count.
            List<string> trialLimits = new List<string>() { LangEx.Get("TrialLimits1"), 
                LangEx.Get("TrialLimits2"), 
                LangEx.Get("TrialLimits3").Replace("[#X#]", "3").Replace("[#Y#]", left.ToString()) };

            List<string> feature = new List<string>();

            enumPassportTrialWindowAppearance appearance;
            // The appearance is one of four variants, chosen by whether a try remains and whether
            // the user is logged in.
            if (canTry)
            {
                 appearance = Account.IsLogged ? 
                    enumPassportTrialWindowAppearance.LoginedHasTrial : 
                    enumPassportTrialWindowAppearance.NotLoggedHasTrial;
            }
            else
            {
                appearance = Account.IsLogged ? 
                    enumPassportTrialWindowAppearance.LoginedNotTrial : 
                    enumPassportTrialWindowAppearance.NotLoggedNotTrial;
            }

            Passport.Instance.DisplayPassportTrialReminder(trialLimits, feature, appearance, false, true);
        }

        public static void SaveImageRemoveWatermarkCount()
        {
            try
            {
                // The field is incremented before the write, so if the registry write fails the
                // in-session count still rises and only the error is logged.
                imageRemoveWatermarkCount++;
                Utils.WriteRegistry(App.CommonName, "ImageRemoveWatermark", Utils.EncryptString(imageRemoveWatermarkCount.ToString(), ""));
            }
            catch (System.Exception ex)
            {
                log.ErrorFormat("Error while saving info, {0}.", ex.Message);
            }
        }

        private static int GetImageRemoveWatermarkCount()
        {
            try
            {
                string countStr = Utils.GetRegistry(App.CommonName, "ImageRemoveWatermark", "");
                // An absent value, a failed decryption, non-numeric text or any exception all give
                // 0, and negative stored counts are clamped to 0.
                if (!string.IsNullOrEmpty(countStr))
                {
                    countStr = Utils.DecryptString(countStr.ToString(), "");
                    int count = 0;
                    if (int.TryParse(countStr, out count))
                    {
                        return count < 0 ? 0 : count;
                    }
                }
            }
            catch
            { }

            return 0;
        }
    }
}
