/*
 * Point of a lookup table, made of an enable flag, a start value, an offset and a gain. X and Y
 * are read-only views that share the fields behind StartValue and Offset, so they always match.
 */
using System;

namespace Talvavan.RALDALIN.Tools.Framework.Data
{
    public class ARLutNode
    {
        private UInt32 mX;
        private Double mY;
        
        /// <summary>
        /// The parameterless form gives an enabled node with every value zero.
        /// </summary>
        public ARLutNode():
            this(true,0, 0,0)
        { }

        public ARLutNode(bool enable, UInt32 start, Double offset, Double gain)
        {
            this.Enable = enable;
            this.mX = start;
            this.mY = offset;
            this.Gain = gain;
        }

        public bool Enable
        { get; set; }

        public UInt32 StartValue
        { get { return this.mX; } set { this.mX = value; } }

        public Double Offset
        { get { return mY; } set { mY = value; } }

        public Double Gain
        { get; set; }

        public UInt32 X
        {
            get { return mX; }
        }

        public Double Y
        {
            get { return mY; }
        }
    }

   
}
