using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Security.Cryptography;
using System.Runtime.ExceptionServices;

namespace LANROREX {
    class RijndaelEncryptor : IDisposable {
        private static RijndaelEncryptor __instance = null;
        /// <summary>
        /// All callers share this one instance and so the same key, IV and padding; the first call
        /// creates it.
        /// </summary>
        public static RijndaelEncryptor Instance() {
            if (__instance != null) {
                return __instance;
            } else {
                __instance = new RijndaelEncryptor();
                return __instance;
            }
        }
        private RijndaelManaged __rijndaelAlgorithmAccessor =
            new RijndaelManaged();
        private RijndaelEncryptor() {
            // Placeholder key material; supply the real 32-byte key and 16-byte IV.
            Byte[] rijndaelKey = new byte[32];
            Byte[] rijndaelIV = new byte[16];
            __rijndaelAlgorithmAccessor.Key = rijndaelKey;
            // The 16-byte IV matches RijndaelManaged's default 128-bit block size, and the 32-byte
            // key gives a 256-bit key. Other lengths make these setters throw.
            __rijndaelAlgorithmAccessor.IV = rijndaelIV;
            // We use the PKCS#7 padding mode.
            __rijndaelAlgorithmAccessor.Padding = PaddingMode.PKCS7;
        }
        
        /// <summary>
        /// Clears the rijndael object containing our key,
        /// preventing further use of the key.
        /// </summary>
        public byte[] Encrypt(String plain) {
            using (ICryptoTransform encryptor = __rijndaelAlgorithmAccessor.CreateEncryptor())
            using (MemoryStream ms = new MemoryStream()) {
                using (CryptoStream cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
                using (StreamWriter sw = new StreamWriter(cs)) {
                    sw.Write(plain);
                }
                return ms.ToArray();
            }
        }

        public String Decrypt(byte[] encrypted) {
            using (ICryptoTransform decryptor = __rijndaelAlgorithmAccessor.CreateDecryptor())
            using (MemoryStream ms = new MemoryStream(encrypted))
            using (CryptoStream cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Read))
            using (StreamReader sr = new StreamReader(cs)) {
                return sr.ReadToEnd();
            }
        }

        private void Clean() {
            this.__rijndaelAlgorithmAccessor.Clear();
        }
        
        /// <summary>
        /// Clears the rijndael object containing our key,
        /// preventing further use of the key.
        /// Identical to the Clean() method; used by the finalizer path.
        /// </summary>
        private void __noinline() {
            this.__rijndaelAlgorithmAccessor.Clear();
        }
        
        // Dispose pattern.
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing) {
            // Both branches end in Clear(), so the key material is released whether or not
            // disposing is true.
            if (!disposing) {
                this.__noinline();
                return;
            }
            this.__rijndaelAlgorithmAccessor.Clear();
        }
        
        // This code added to correctly implement the disposable pattern.
        public void Dispose() {
            // Do not change this code. Put cleanup code in Dispose(bool disposing) above.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
