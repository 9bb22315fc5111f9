// Stand-in for the maker's utility library: folders, values kept under HKEY_CURRENT_USER\Software\<app>,
// and string encryption with AES.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using log4net;
using Microsoft.Win32;

namespace Zenvitor.CommUtilities
{
    public static class Utils
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(Utils));

        /// <summary>
        /// A folder that cannot be made is only logged; callers check that it exists.
        /// </summary>
        public static void CreateDirectory(string dir, string unused)
        {
            try
            {
                Directory.CreateDirectory(dir);
            }
            catch (Exception e)
            {
                log.WarnFormat("Cannot create {0}: {1}", dir, e.Message);
            }
        }

        public static void WriteRegistry(string appName, string valueName, string value)
        {
            using (var key = Registry.CurrentUser.CreateSubKey(@"Software\" + appName))
            {
                key.SetValue(valueName, value ?? "");
            }
        }

        /// <summary>
        /// Returns defaultValue when the key or the value is missing.
        /// </summary>
        public static string GetRegistry(string appName, string valueName, string defaultValue)
        {
            using (var key = Registry.CurrentUser.OpenSubKey(@"Software\" + appName))
            {
                return key?.GetValue(valueName, defaultValue) as string ?? defaultValue;
            }
        }

        /// <summary>
        /// AES with a key derived from the key argument; the random IV leads the Base64 text.
        /// </summary>
        public static string EncryptString(string text, string key)
        {
            using (var aes = CreateAes(key))
            using (var enc = aes.CreateEncryptor())
            {
                var plain = Encoding.UTF8.GetBytes(text);
                var cipher = enc.TransformFinalBlock(plain, 0, plain.Length);
                var all = new byte[aes.IV.Length + cipher.Length];
                aes.IV.CopyTo(all, 0);
                cipher.CopyTo(all, aes.IV.Length);
                return Convert.ToBase64String(all);
            }
        }

        public static string DecryptString(string text, string key)
        {
            var all = Convert.FromBase64String(text);
            using (var aes = CreateAes(key))
            {
                var iv = new byte[aes.BlockSize / 8];
                Array.Copy(all, iv, iv.Length);
                aes.IV = iv;
                using (var dec = aes.CreateDecryptor())
                {
                    return Encoding.UTF8.GetString(dec.TransformFinalBlock(all, iv.Length, all.Length - iv.Length));
                }
            }
        }

        private static Aes CreateAes(string key)
        {
            var aes = Aes.Create();
            using (var derive = new Rfc2898DeriveBytes(key ?? "", Encoding.UTF8.GetBytes("Zenvitor.CommUtilities"), 1000))
            {
                aes.Key = derive.GetBytes(32);
            }
            return aes;
        }
    }
}
