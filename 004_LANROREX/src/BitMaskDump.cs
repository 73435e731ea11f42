/*
 * Keeps one 32-bit mask and an empty flag, and stores the mask in a file as encrypted text.
 * SaveSelf formats the mask as hex with a fixed label and encrypts it with RijndaelEncryptor.
 * LoadSelf decrypts the file, parses the mask back and marks it filled. Read returns the value
 * only while the mask is filled.
 */
using System.IO;
 
using System;
using System.Runtime.InteropServices;
using QDCMTYPES;
 
namespace LANROREX
{
	public class BitMaskDump : IPersistable
	{
		private System.UInt32 __valueBitMask;
 
		[return: MarshalAs (UnmanagedType.U1)]public virtual System.Boolean LoadSelf(System.String pathFile)
		{
			FileStream fs = File.OpenRead(pathFile);
			int len = (int) fs.Length;
			byte[] bytesData = new byte[len];
			int size = fs.Read(bytesData, 0, len);
			fs.Close();
			if (size != len)
				return false;
			//decrypt data before convert to string
			string strData = RijndaelEncryptor.Instance().
				Decrypt(bytesData);
			string[] tokens = strData.Split(new char[]{':', ' '},
				StringSplitOptions.RemoveEmptyEntries);
			__valueBitMask = Convert.ToUInt32(tokens[0], 16);
			__empty = false;
			return true;
		}
		[return: MarshalAs (UnmanagedType.U1)]public virtual System.Boolean SaveSelf(System.String pathFile)
		{
			// Format x8 gives eight lowercase hex digits, so 255 is saved as "000000ff:
			// bitmask_dump_data". LoadSelf splits that on ':' and spaces and parses the first
			// token back to 255.
			string saveBuf = String.Format("{0,0:x8}: bitmask_dump_data", __valueBitMask);
			byte[] bytesData =RijndaelEncryptor.Instance().Encrypt(saveBuf);
			FileStream fs = File.Create(pathFile);
			fs.Write(bytesData, 0, bytesData.GetLength(0));
			fs.Flush();
			fs.Close();
			return true;
		}
 
		public BitMaskDump(System.UInt32 value)
		{
			__valueBitMask =  (value);
			__empty =  (false);
		}
		private System.Boolean __empty = true;
public BitMaskDump()
		{
		}
 
		public void Clear()
		{
			__empty = true;
		}
		/// <summary>
		/// Write leaves the empty flag as it is. After Clear or the parameterless constructor, Read
		/// returns false until LoadSelf, Copy or the value constructor sets the flag.
		/// </summary>
		public void Write(System.UInt32 value)
		{
			__valueBitMask = value;
		}
		[return: MarshalAs (UnmanagedType.U1)]public unsafe System.Boolean Read(System.UInt32* value)
		{
			if (__empty)
			{
				return false;
			}
			*value = __valueBitMask;
			return true;
		}
		public void Copy(BitMaskDump other)
		{
			__empty = true;
			__empty = (other.__empty);
			__valueBitMask = (other.__valueBitMask);
		}
 
 
	};
} //ns LANROREX
