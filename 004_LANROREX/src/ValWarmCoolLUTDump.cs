/*
 * Stores a queue of warm/cool LUT rows, each a color-temperature step with red, green and blue
 * gains. The rows come either from a text table or from the built-in D65 defaults. LoadSelf
 * appends one row per line that holds at least four numbers. ToArrayOfFloats flattens the rows
 * into four floats each and drains the queue as it goes. Clear empties the queue and sets __empty
 * again. SaveSelf asserts and returns false.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using QDCMTYPES;
using FILE_PATH = System.String;


namespace LANROREX {

   /// <summary>
   /// One LUT row. In CreateDefaultForD65, colorTemp runs from -20 to +20 in unit steps, with 0 as
   /// the all-ones row.
   /// </summary>
   public struct WarmCoolLUTentry {

      #region [General Public Members]

      public float colorTemp;

      public float red;
      public float green;
      public float blue;

      #endregion [Public Members...]

      public WarmCoolLUTentry(float ct, float r, float g, float b) { colorTemp = ct; red = r; green = g; blue = b; }

   } //-- struct WarmCoolLUTentry...
   
   public class ValWarmCoolLUTDump : IPersistable {

      /// <summary>
      /// Public and shared: CreateDefaultForD65 fills it directly and ToArrayOfFloats consumes it,
      /// so anyone holding this queue sees it shrink.
      /// </summary>
      public Queue<WarmCoolLUTentry> _LUTWritesSequence = new Queue<WarmCoolLUTentry>();

      #region [IPersistable Interface]

      public virtual bool LoadSelf(string pathFile) {

         /*
          * You don't want to overwrite an existing Value!
          */
         DBG.Assert(__empty, "ValWarmCoolLUTDump::LoadSelf(): Unexpected! \n\n\n" +
            "This ValWarmCoolLUTDump is not empty!" +
            "\n\n\n");

         // A null result is reported to the user and returns false, leaving __empty set and the
         // queue unchanged.
         var sLUT = LANROREX.Helpers.Action_GetFileContent(pathFile, true);

         if (null == sLUT) {
            LANROREX.Helpers.Action_NotifyUser("ERROR: Can't read file " + pathFile + ". " + 
               "\nMake sure the LUT table is generated.");
            return false;
         }

         // RemoveEmptyEntries drops blank lines. Parsed rows are appended to whatever the queue
         // already holds.
         var lines = sLUT.Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

         foreach (var line in lines) {

            // Commas, colons and spaces all separate fields, so "-3, 1.0, 0.94742, 0.865914"
            // becomes four words. Lines with fewer than four words are skipped, and words beyond
            // the fourth are ignored.
            string[] words = line.Split(new[] { ',', ':', ' ', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

            if (4 > words.Length) { continue; }

            var item_sLUT = new WarmCoolLUTentry();

            // InvariantCulture fixes '.' as the decimal separator on every machine locale. A
            // non-numeric field throws and stops the load partway, after earlier rows were already
            // enqueued and with __empty still set.
            item_sLUT.colorTemp = Convert.ToSingle(words[0], CultureInfo.InvariantCulture);

            item_sLUT.red = Convert.ToSingle(words[1], CultureInfo.InvariantCulture);
            item_sLUT.green = Convert.ToSingle(words[2], CultureInfo.InvariantCulture);
            item_sLUT.blue = Convert.ToSingle(words[3], CultureInfo.InvariantCulture);

            _LUTWritesSequence.Enqueue(item_sLUT);
         }

         // __empty turns false even when no line qualified, for example a file holding only short
         // lines.
         __empty = false;

         return true;
      }

      public virtual bool SaveSelf(string pathFile) {

         DBG.Assert(false);

         return false;

      } //-- SaveSelf()...

      #endregion [IPersistable Interface...]

      bool __empty = true; //-- The value may be used, on a stateless fashion, like a buffer. That's why the name...

      public ValWarmCoolLUTDump() {

      } //-- ctor()...

      public virtual uint GetEntriesCount() { return (uint)(_LUTWritesSequence.Count); }

      /// <summary>
      /// Clear runs first, so the result is a copy of other and __empty is left set. If other is
      /// this dump's own queue, Clear empties it before the loop and nothing is copied.
      /// </summary>
      public virtual void CopyEntries(Queue<WarmCoolLUTentry> other) {

         Clear();

         foreach (var entry in other) {

            _LUTWritesSequence.Enqueue(entry);
         }

      }

      /// <summary>
      /// The cast unboxes, so any value type other than WarmCoolLUTentry throws
      /// InvalidCastException. __empty is not changed.
      /// </summary>
      public virtual void Write(ValueType entry) {

         _LUTWritesSequence.Enqueue((WarmCoolLUTentry)entry);
      }
      
      public virtual void Clear() {

         _LUTWritesSequence.Clear();

         __empty = true;
      }

      /// <summary>
      /// count &lt;&lt; 2 is count × 4. For example, the 41 default rows give 164 floats, ordered
      /// colorTemp, red, green, blue for each row.
      /// </summary>
      public float[] ToArrayOfFloats() {
         /*
          * One "WarmCoolLUTentry" will give you 4 floats (color temperature & LUT red, green & blue)
          */
         var count = (int)(this.GetEntriesCount());

         var arrayOfFloats = new float[(count << 2)];

         // count drops to zero while i moves forward by four per row. Each pass dequeues, so the
         // queue is empty afterwards and a second call returns a zero-length array.
         for (var i = 0; 0 < count; --count) {
            
            var valueType = _LUTWritesSequence.Dequeue();

            arrayOfFloats[i++] = valueType.colorTemp;

            arrayOfFloats[i++] = valueType.red;
            arrayOfFloats[i++] = valueType.green;
            arrayOfFloats[i++] = valueType.blue;
         }

         return arrayOfFloats;

      } //-- ToArrayOfFloats()...

      /// <summary>
      /// Builds 41 rows, from -20 up to +20, straight into the queue without going through
      /// LoadSelf, so the returned dump still has __empty set.
      /// </summary>
      public static ValWarmCoolLUTDump CreateDefaultForD65() {

         var defaultWarmCoolLUT = new ValWarmCoolLUTDump();

         var lut = defaultWarmCoolLUT._LUTWritesSequence;

         // On the negative rows red stays at 1.0 while green and blue fall as the step grows. For
         // example, at -20 green is 0.58764 and blue is 0.086477.
         var nf20k = new WarmCoolLUTentry(-20.000f, 1.0000f, 0.58764f, 0.086477f);
         lut.Enqueue(nf20k);

         var nf19k = new WarmCoolLUTentry(-19.000f, 1.0000f, 0.61451f, 0.135085f);
         lut.Enqueue(nf19k);

         var nf18k = new WarmCoolLUTentry(-18.000f, 1.0000f, 0.632548f, 0.168525f);
         lut.Enqueue(nf18k);

         var nf17k = new WarmCoolLUTentry(-17.000f, 1.0000f, 0.659127f, 0.219248f);
         lut.Enqueue(nf17k);

         var nf16k = new WarmCoolLUTentry(-16.000f, 1.0000f, 0.676701f, 0.253737f);
         lut.Enqueue(nf16k);

         var nf15k = new WarmCoolLUTentry(-15.000f, 1.0000f, 0.703161f, 0.306755f);
         lut.Enqueue(nf15k);

         var nf14k = new WarmCoolLUTentry(-14.000f, 1.0000f, 0.720435f, 0.342391f);
         lut.Enqueue(nf14k);

         var nf13k = new WarmCoolLUTentry(-13.000f, 1.0000f, 0.746234f, 0.396654f);
         lut.Enqueue(nf13k);

         var nf12k = new WarmCoolLUTentry(-12.000f, 1.0000f, 0.763187f, 0.433086f);
         lut.Enqueue(nf12k);

         var nf11k = new WarmCoolLUTentry(-11.000f, 1.0000f, 0.788415f, 0.488475f);
         lut.Enqueue(nf11k);

         var nf10k = new WarmCoolLUTentry(-10.000f, 1.0000f, 0.804909f, 0.525369f);
         lut.Enqueue(nf10k);

         var nf9k = new WarmCoolLUTentry(-9.00000f, 1.0000f, 0.829622f, 0.58154f);
         lut.Enqueue(nf9k);

         var nf8k = new WarmCoolLUTentry(-8.00000f, 1.0000f, 0.845894f, 0.619256f);
         lut.Enqueue(nf8k);

         var nf7k = new WarmCoolLUTentry(-7.00000f, 1.0000f, 0.869979f, 0.676149f);
         lut.Enqueue(nf7k);

         var nf6k = new WarmCoolLUTentry(-6.00000f, 1.0000f, 0.885817f, 0.714091f);
         lut.Enqueue(nf6k);

         var nf5k = new WarmCoolLUTentry(-5.00000f, 1.0000f, 0.909162f, 0.770913f);
         lut.Enqueue(nf5k);

         var nf4k = new WarmCoolLUTentry(-4.00000f, 1.0000f, 0.924656f, 0.808988f);
         lut.Enqueue(nf4k);

         var nf3k = new WarmCoolLUTentry(-3.00000f, 1.0000f, 0.947420f, 0.865914f);
         lut.Enqueue(nf3k);

         var nf2k = new WarmCoolLUTentry(-2.00000f, 1.0000f, 0.962575f, 0.904135f);
         lut.Enqueue(nf2k);

         var nf1k = new WarmCoolLUTentry(-1.00000f, 1.0000f, 0.984902f, 0.961406f);
         lut.Enqueue(nf1k);


         //------------------- The following is D65 (by definition):

         var pf0k = new WarmCoolLUTentry(+0.00000f, 1.0000f, 1.00000f, 1.000000f);
         lut.Enqueue(pf0k);

         // On the positive rows blue stays at 1.0 while red falls faster than green. For example,
         // row +20 ends at red 0.525018 and green 0.692508.
         var rf1k = new WarmCoolLUTentry(+1.00000f, 0.946953f, 0.966940f, 1.00000f);
         lut.Enqueue(rf1k);

         var rf2k = new WarmCoolLUTentry(+2.00000f, 0.914257f, 0.946507f, 1.00000f);
         lut.Enqueue(rf2k);

         var rf3k = new WarmCoolLUTentry(+3.00000f, 0.869458f, 0.918428f, 1.00000f);
         lut.Enqueue(rf3k);


         var rf4k = new WarmCoolLUTentry(+4.00000f, 0.841930f, 0.901061f, 1.00000f);
         lut.Enqueue(rf4k);

         var rf5k = new WarmCoolLUTentry(+5.00000f, 0.804024f, 0.876974f, 1.00000f);
         lut.Enqueue(rf5k);

         var rf6k = new WarmCoolLUTentry(+6.00000f, 0.780659f, 0.861983f, 1.00000f);
         lut.Enqueue(rf6k);

         var rf7k = new WarmCoolLUTentry(+7.00000f, 0.748181f, 0.841082f, 1.00000f);
         lut.Enqueue(rf7k);

         var rf8k = new WarmCoolLUTentry(+8.00000f, 0.727926f, 0.828059f, 1.00000f);
         lut.Enqueue(rf8k);

         var rf9k = new WarmCoolLUTentry(+9.00000f, 0.699913f, 0.809830f, 1.00000f);
         lut.Enqueue(rf9k);

         var rf10k = new WarmCoolLUTentry(+10.00000f, 0.682625f, 0.798382f, 1.00000f);
         lut.Enqueue(rf10k);

         var rf11k = new WarmCoolLUTentry(+11.00000f, 0.65830f, 0.782423f, 1.00000f);
         lut.Enqueue(rf11k);

         var rf12k = new WarmCoolLUTentry(+12.00000f, 0.643029f, 0.772264f, 1.00000f);
         lut.Enqueue(rf12k);

         var rf13k = new WarmCoolLUTentry(+13.00000f, 0.621525f, 0.757958f, 1.00000f);
         lut.Enqueue(rf13k);

         var rf14k = new WarmCoolLUTentry(+14.00000f, 0.608195f, 0.749037f, 1.00000f);
         lut.Enqueue(rf14k);

         var rf15k = new WarmCoolLUTentry(+15.00000f, 0.589176f, 0.736248f, 1.00000f);
         lut.Enqueue(rf15k);

         var rf16k = new WarmCoolLUTentry(+16.00000f, 0.577149f, 0.728163f, 1.00000f);
         lut.Enqueue(rf16k);

         var rf17k = new WarmCoolLUTentry(+17.00000f, 0.560372f, 0.716735f, 1.00000f);
         lut.Enqueue(rf17k);

         var rf18k = new WarmCoolLUTentry(+18.00000f, 0.549686f, 0.709439f, 1.00000f);
         lut.Enqueue(rf18k);

         var rf19k = new WarmCoolLUTentry(+19.00000f, 0.534643f, 0.699123f, 1.00000f);
         lut.Enqueue(rf19k);

         var rf20k = new WarmCoolLUTentry(+20.00000f, 0.525018f, 0.692508f, 1.00000f);
         lut.Enqueue(rf20k);

         // ToArrayOfFloats emits rows in queue order, so the output runs from -20 up to +20 in the
         // order enqueued here.
         return defaultWarmCoolLUT;

      } //-- CreateDefaultForD65()...

   } //-- class ValWarmCoolLUTDump...

} //-- namespace QDCM...
