/*
 * Holds one uint that is saved to and loaded from a one-line text file in hexadecimal. Read
 * returns false and leaves its target untouched while __empty is set. LoadSelf, or Copy from a
 * filled dump, clears the flag, and Clear sets it again. LoadSelf asserts the dump is empty before
 * reading.
 */
using System;
using System.IO;
using QDCMTYPES;


namespace LANROREX {
   public class ValUInt32Dump : IPersistable {

      #region [IPersistable Interface]

      public virtual bool LoadSelf(string pathFile) {

         /*
          * You don't want to overwrite an existing Value!
          */
         DBG.Assert(__empty, "ValUInt32Dump::LoadSelf(): Unexpected! \n\n\n" +
            "This ValUInt32Dump is not empty!" +
            "\n\n\n");

         var reader = File.OpenText(pathFile);

         var str = reader.ReadLine();

         var words = str.Split(new[] { ':', ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

         // The first word is parsed as base 16, matching the x8 format that SaveSelf writes. For
         // example, "000000ff: x" loads as 255.
         __valueUINT32 = Convert.ToUInt32(words[0], 16);

         __empty = false;

         reader.Close();

         return true;
      }

      public virtual bool SaveSelf(string pathFile) {

         var writer = File.CreateText(pathFile);

         // x8 writes eight lowercase hex digits with zero padding, so 255 becomes 000000ff and
         // LoadSelf reads it back unchanged.
         writer.WriteLine("{0,0:x8}", __valueUINT32);

         writer.Close();

         return true;

      } //-- SaveSelf()...

      #endregion [IPersistable Interface...]

      bool __empty = true; //-- The value may be used, on a stateless fashion, like a buffer. That's why the name...

      uint __valueUINT32;

      public ValUInt32Dump() {

      } //-- ctor()...

      public void Clear() {

         __empty = true;
      }

      public void Write(uint value) {

         __valueUINT32 = value;
      }

      /// <summary>
      /// The value is written through a raw pointer, so callers need an unsafe context and a valid
      /// uint location.
      /// </summary>
      public unsafe bool Read(uint* value) {

         if (__empty) { return false; }

         *value = __valueUINT32;

         return true;
      }

      public void Copy(ValUInt32Dump other) {

         __empty = true;

         __empty = other.__empty;
         __valueUINT32 = other.__valueUINT32;

      } //-- Copy();...

   } //-- class ValUInt32Dump...

} //-- namespace QDCM...
