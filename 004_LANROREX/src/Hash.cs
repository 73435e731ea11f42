/*
 * Turns text into an uppercase hexadecimal MD5 digest through one lazily created shared instance,
 * which keeps a single MD5 provider for every call.
 */
namespace LANROREX
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using System.Text;

    public class Hash
    {
        private MD5CryptoServiceProvider mMD5;
        private static Hash sInstance;

        private Hash()
        {
            this.mMD5 = new MD5CryptoServiceProvider();
        }

        public static Hash GetInstance()
        {
            if (sInstance == null)
            {
                sInstance = new Hash();
            }
            return sInstance;
        }

        public string Text2MD5(string Text)
        {
            // ASCII encoding turns each non-ASCII character into '?', so strings that differ only
            // there hash alike. A null Text throws here.
            byte[] buffer = Encoding.ASCII.GetBytes(Text);
            byte[] inArray = this.mMD5.ComputeHash(buffer);
            // BitConverter writes the 16 digest bytes as "AB-12-..."; removing the dashes leaves
            // 32 uppercase hex characters.
            return BitConverter.ToString(inArray).Replace("-", string.Empty);
        }

    }
}
