/*
 * Turns a string into its MD5 digest written in hexadecimal, reusing the one MD5 instance that the
 * constructor creates for every call.
 */
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.UI
{
    public class Hash
    {
        MD5 mMD5 = null;
        public Hash()
        {
            Initialize();
        }

        void Initialize()
        {
            mMD5 = MD5.Create();
        }

        public string Text2MD5(string txt)
        {
            byte[] hash = mMD5.ComputeHash(Encoding.UTF8.GetBytes(txt));
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hash.Length; i++)
            {
                // Each digest byte becomes two uppercase hex digits, so the 16-byte digest always
                // yields 32 characters.
                sb.Append(hash[i].ToString("X2"));
            }

            return sb.ToString();
        }
    }

}
