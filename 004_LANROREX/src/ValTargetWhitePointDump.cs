/*
 * Stores a TargetWhitePoint value with an empty flag and persists it as one text line of five
 * numbers. Read copies the stored value into the caller's object only when the flag says the store
 * is filled. Write copies into the store but leaves the flag alone, so on its own it does not make
 * Read succeed. LoadSelf expects an empty instance, parses the line and marks the store filled,
 * and SaveSelf writes the same layout.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using LANROREX;

namespace LANROREX
{
    public class ValTargetWhitePointDump : IPersistable
    {
        /// <summary>
        /// Created up front so that Write, Copy and LoadSelf can fill it in place.
        /// </summary>
        private TargetWhitePoint __valueTargetWhitePoint = new TargetWhitePoint();
        private bool __empty = true;

        public ValTargetWhitePointDump() { }

        public ValTargetWhitePointDump(TargetWhitePoint targetWhitePoint)
        {
            __valueTargetWhitePoint = targetWhitePoint;
            __empty = false;
        }

        public void Clear()
        {
            // Only the flag is reset, and the stored value stays until it is overwritten.
            __empty = true;
        }

        public void Write(TargetWhitePoint value)
        {
            __valueTargetWhitePoint.Copy(value);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Read(TargetWhitePoint value)
        {
            if (__empty)
            {
                return false;
            }
            value.Copy(__valueTargetWhitePoint);
            return true;
        }

        public void Copy(ValTargetWhitePointDump other)
        {
            __empty = true;
            __empty = other.__empty;
            // The other's value is copied even when that instance is empty.
            __valueTargetWhitePoint.Copy(other.__valueTargetWhitePoint);
            return;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool LoadSelf(String pathFile)
        {
            DBG.Assert(this.__empty, "ValTargetWhitePointDump::LoadSelf(): Unexpected! \n\n\n" +
                "This ValTargetWhitePointDump is not empty!\n\n\n");
            // With RemoveEmptyEntries, values may be split by spaces, colons or both, so "1.5 2.5
            // 3.5 4.5 10" yields five tokens.
            Char[] sep = { ':', ' ', '\r', '\n' };
            System.IO.StreamReader fRead = System.IO.File.OpenText(pathFile);
            // Only the first line is read, and fewer than five tokens makes the indexing below
            // throw.
            String[] subStr = fRead.ReadLine().Split(sep, StringSplitOptions.RemoveEmptyEntries);

            // Convert.ToSingle uses the current culture, so the decimal separator must match the
            // one used when the file was saved.
            __valueTargetWhitePoint.native.X = Convert.ToSingle(subStr[0]);
            __valueTargetWhitePoint.native.Y = Convert.ToSingle(subStr[1]);

            __valueTargetWhitePoint.target.X = Convert.ToSingle(subStr[2]);
            __valueTargetWhitePoint.target.Y = Convert.ToSingle(subStr[3]);

            // Parsed as a base-10 integer, so a value such as "3.0" makes Convert throw.
            __valueTargetWhitePoint.luminanceLoss = Convert.ToInt32(subStr[4], 10);

            __empty = false;
            fRead.Close();
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool SaveSelf(String pathFile)
        {
            System.IO.StreamWriter fWrite = System.IO.File.CreateText(pathFile);

            object[] val = 
            {
                __valueTargetWhitePoint.native.X,
                __valueTargetWhitePoint.native.Y,
                __valueTargetWhitePoint.target.X,
                __valueTargetWhitePoint.target.Y,
                __valueTargetWhitePoint.luminanceLoss
            };

            // Writes four values with six decimals and then the integer, separated by spaces, in
            // the token order LoadSelf reads.
            fWrite.WriteLine("{0,0:F6} {1,0:F6} {2,0:F6} {3,0:F6} {4,0:D}", val);
            fWrite.Close();
            return true;
        }

    }
}
