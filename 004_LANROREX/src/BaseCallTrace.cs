/*
 * Gives call traces shared file persistence. SaveSelf encrypts the ToString text with the shared
 * RijndaelEncryptor instance and writes it to a file. LoadSelf reads the whole file, decrypts it
 * and passes the text to the derived FromString. The other virtual members assert through DBG that
 * a derived class overrides them. op_Inequality is always the negation of op_Equality.
 */
using System;
using System.IO;

namespace LANROREX {
    public abstract class BaseCallTrace : ICallTrace
    {
        public abstract Boolean FromString(string plain);
        public abstract ICallTrace Clone();
        public virtual Boolean LoadSelf(String pathFile) {
            // File.OpenRead throws if the file is missing. Callers such as
            // AccessorOfPersistable.Load check that the file exists first.
            FileStream fs = File.OpenRead(pathFile);
            int size = (int) fs.Length;
            byte[] encrypted = new byte[size];
            // A single Read call may return fewer bytes than requested. When that happens, the
            // method returns false before any decryption.
            int readSize = fs.Read(encrypted, 0, size);
            fs.Close();
            if (readSize != size) {
                return false;
            }
            String plain = RijndaelEncryptor.Instance().Decrypt(encrypted);
            return FromString(plain);
        }
        public virtual Boolean SaveSelf(String pathFile) {
            String plain= ToString();
            byte[] encrypted;
            byte[] dummy = new byte[0];
            // An empty ToString result is written as a zero-byte file and is not passed to
            // Encrypt.
            if (plain.Length != 0) {
                encrypted = RijndaelEncryptor.Instance().Encrypt(plain);
            }
            else
            {
                encrypted = dummy;
            }
            // File.Create replaces any existing file at this path.
            FileStream s = File.Create(pathFile);
            s.Write(encrypted, 0, encrypted.GetLength(0));
            s.Flush();
            s.Close();
            return true;
        }
        public virtual void UploadSelf(IApiDevice device) {
            DBG.Assert(false, "\n\n\n Derived class must override UploadSelf(IApiDevice^ device)! \n\n\n\n");
        }
        public virtual void SaveToTarget(IApiDevice device) {
            DBG.Assert(false, "\n\n\n Derived class must override SaveToTarget(IApiDevice^ device)! \n\n\n\n");
        }
        public virtual uint GetDisplayId() {
            DBG.Assert(false, "\n\n\n Derived class must override GetDisplayId()! \n\n\n\n");
            return 0;
        }
        public virtual Boolean op_Equality(ICallTrace other) {
            DBG.Assert(false, "\n\n\n Derived class must override operator == ! \n\n\n\n");
            return false;
        }
        public virtual Boolean op_Inequality(ICallTrace other) {
            return !op_Equality(other);
        }
    };
};
