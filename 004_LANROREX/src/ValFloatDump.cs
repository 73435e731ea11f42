/*
 * Holds one float that is saved to and loaded from a one-line text file. Read returns false and
 * leaves its target untouched while __empty is set. LoadSelf, or Copy from a filled dump, clears
 * the flag, and Clear sets it again. LoadSelf asserts the dump is empty before reading.
 */
using System;
using System.IO;
using QDCMTYPES;


namespace LANROREX {
   public class ValFloatDump : IPersistable {

      #region [IPersistable Interface]

      public virtual bool LoadSelf(string pathFile) {

         /*
          * You don't want to overwrite an existing Value!
          */
         DBG.Assert(__empty, "ValFloatDump::LoadSelf(): Unexpected! \n\n\n" +
            "This ValFloatDump is not empty!" +
            "\n\n\n");

         var reader = File.OpenText(pathFile);

         var str = reader.ReadLine();

         // Only the first word of the first line is parsed. Colons and spaces split the line, so
         // "0.500 : x" reads as 0.5.
         var words = str.Split(new[] { ':', ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

         __valueFLOAT = (float)Convert.ToDouble(words[0]);

         __empty = false;

         reader.Close();

         return true;
      }

      public virtual bool SaveSelf(string pathFile) {

         var writer = File.CreateText(pathFile);

         // {0,3:f3} pads to a width of 3 and keeps three decimals, so 1.23456 is written as 1.235.
         writer.WriteLine("{0,3:f3}", __valueFLOAT);

         writer.Close();

         return true;

      } //-- SaveSelf()...

      #endregion [IPersistable Interface...]

      bool __empty = true; //-- The value may be used, on a stateless fashion, like a buffer. That's why the name...

      float __valueFLOAT;

      public ValFloatDump() {

      } //-- ctor()...

      public void Clear() {

         __empty = true;
      }

      public void Write(float value) {

         __valueFLOAT = value;
      }

      /// <summary>
      /// The value is written through a raw pointer, so callers need an unsafe context and a valid
      /// float location.
      /// </summary>
      public unsafe bool Read(float* value) {

         if (__empty) { return false; }

         *value = __valueFLOAT;

         return true;
      }

      public void Copy(ValFloatDump other) {

         __empty = true;

         __empty = other.__empty;
         __valueFLOAT = other.__valueFLOAT;

      } //-- Copy();...

   } //-- class ValFloatDump...

} //-- namespace QDCM...
