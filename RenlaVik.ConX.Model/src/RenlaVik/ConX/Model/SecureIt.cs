using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;

namespace RenlaVik.ConX.Model
{
    /// <summary>
    /// Keeps passwords out of the settings in plain text: EncryptString protects the text for the
    /// current user (Windows data protection) and gives it as Base64; DecryptString reads it back.
    /// </summary>
    public static class SecureIt
    {
        private static readonly byte[] Entropy = Encoding.Unicode.GetBytes("RenlaVik.ConX.SecureIt");

        /// <summary>
        /// Null gives an empty string. The result is read-only.
        /// </summary>
        public static SecureString ToSecureString(this string input)
        {
            var secure = new SecureString();
            foreach (var c in input ?? string.Empty)
            {
                secure.AppendChar(c);
            }
            secure.MakeReadOnly();
            return secure;
        }

        public static string ToInsecureString(this SecureString input)
        {
            if (input == null || input.Length == 0)
            {
                return string.Empty;
            }

            var bstr = Marshal.SecureStringToBSTR(input);
            try
            {
                return Marshal.PtrToStringBSTR(bstr);
            }
            finally
            {
                Marshal.ZeroFreeBSTR(bstr);
            }
        }

        public static string EncryptString(this SecureString input)
        {
            var data = Encoding.Unicode.GetBytes(input.ToInsecureString());
            return Convert.ToBase64String(ProtectedData.Protect(data, Entropy, DataProtectionScope.CurrentUser));
        }

        /// <summary>
        /// Text that can't be read back, such as an empty setting or one protected for another
        /// user, gives an empty string.
        /// </summary>
        public static SecureString DecryptString(this string encryptedData)
        {
            try
            {
                var data = ProtectedData.Unprotect(Convert.FromBase64String(encryptedData), Entropy, DataProtectionScope.CurrentUser);
                return Encoding.Unicode.GetString(data).ToSecureString();
            }
            catch (Exception ex) when (ex is ArgumentNullException || ex is FormatException || ex is CryptographicException)
            {
                return new SecureString();
            }
        }
    }
}
