/*
 * Holds saturation and value thresholds for six-zone processing: a minimum, maximum and offset for
 * each, plus the trapezoid edge kind on the left and right of each range. Shorter constructors
 * fill fewer fields and leave the rest at their defaults, and Clone copies every field through the
 * full constructor. Each field has a plain getter and setter with no range checks, so nothing
 * keeps the minimum at or below the maximum.
 */
namespace LANROREX
{
    using QDCMTYPES;
    using System.Runtime.CompilerServices;

    public class PA_SIX_ZONE_THRESHOLDS
    {
        private TRAPEZOID_EDGE __satEdgeLeft;
        private TRAPEZOID_EDGE __satEdgeRight;
        /// <summary>
        /// Each threshold is a ushort, so values run from 0 to 65535, although the parameterless
        /// constructor uses only 0 to 255.
        /// </summary>
        private ushort __satMaxThreshold;
        private ushort __satMinThreshold;
        private ushort __satOffsetThreshold;
        private TRAPEZOID_EDGE __valEdgeLeft;
        private TRAPEZOID_EDGE __valEdgeRight;
        private ushort __valMaxThreshold;
        private ushort __valMinThreshold;
        private ushort __valOffsetThreshold;

        public PA_SIX_ZONE_THRESHOLDS(ushort satMin, ushort satMax, ushort satOffset, ushort valMin, ushort valMax, ushort valOffset, TRAPEZOID_EDGE satEdgeLeft, TRAPEZOID_EDGE satEdgeRight, TRAPEZOID_EDGE valEdgeLeft, TRAPEZOID_EDGE valEdgeRight)
        {
            this.__satMinThreshold = satMin;
            this.__satMaxThreshold = satMax;
            this.__valMinThreshold = valMin;
            this.__valMaxThreshold = valMax;
            this.__satOffsetThreshold = satOffset;
            this.__valOffsetThreshold = valOffset;
            this.__satEdgeLeft = satEdgeLeft;
            this.__satEdgeRight = satEdgeRight;
            this.__valEdgeLeft = valEdgeLeft;
            this.__valEdgeRight = valEdgeRight;
        }

        /// <summary>
        /// The edge fields are not set here, so all four keep the default value of TRAPEZOID_EDGE.
        /// </summary>
        public PA_SIX_ZONE_THRESHOLDS(ushort satMin, ushort satMax, ushort satOffset, ushort valMin, ushort valMax, ushort valOffset)
        {
            this.__satMinThreshold = satMin;
            this.__satMaxThreshold = satMax;
            this.__valMinThreshold = valMin;
            this.__valMaxThreshold = valMax;
            this.__satOffsetThreshold = satOffset;
            this.__valOffsetThreshold = valOffset;
        }

        /// <summary>
        /// The offsets stay 0 and the edges keep their enum default.
        /// </summary>
        public PA_SIX_ZONE_THRESHOLDS(ushort satMin, ushort satMax, ushort valMin, ushort valMax)
        {
            this.__satMinThreshold = satMin;
            this.__satMaxThreshold = satMax;
            this.__valMinThreshold = valMin;
            this.__valMaxThreshold = valMax;
        }

        /// <summary>
        /// No saturation maximum is taken, so it stays 0. With satMin 10 the saturation range reads
        /// as min 10, max 0.
        /// </summary>
        public PA_SIX_ZONE_THRESHOLDS(ushort satMin, ushort valMin, ushort valMax)
        {
            this.__satMinThreshold = satMin;
            this.__valMinThreshold = valMin;
            this.__valMaxThreshold = valMax;
        }

        /// <summary>
        /// Sets full ranges of 0 to 0xff (255) for both saturation and value, with offsets at 0 and
        /// edges at their enum default.
        /// </summary>
        public PA_SIX_ZONE_THRESHOLDS()
        {
            this.__satMinThreshold = 0;
            this.__satMaxThreshold = 0xff;
            this.__valMinThreshold = 0;
            this.__valMaxThreshold = 0xff;
        }

        /// <summary>
        /// All ten fields are value types, so the copy shares nothing with this object, and later
        /// setter calls on either one leave the other unchanged. The ushort cast on the first
        /// argument changes nothing.
        /// </summary>
        public PA_SIX_ZONE_THRESHOLDS Clone()
        {
            return new PA_SIX_ZONE_THRESHOLDS((ushort)this.__satMinThreshold, this.__satMaxThreshold, this.__satOffsetThreshold, this.__valMinThreshold, this.__valMaxThreshold, this.__valOffsetThreshold, this.__satEdgeLeft, this.__satEdgeRight, this.__valEdgeLeft, this.__valEdgeRight);
        }

        public TRAPEZOID_EDGE GetSatEdgeLeft()
        {
            return this.__satEdgeLeft;
        }

        public TRAPEZOID_EDGE GetSatEdgeRight()
        {
            return this.__satEdgeRight;
        }

        public ushort GetSatMaxThreshold()
        {
            return this.__satMaxThreshold;
        }

        public ushort GetSatMinThreshold()
        {
            return this.__satMinThreshold;
        }

        public ushort GetSatOffsetThreshold()
        {
            return this.__satOffsetThreshold;
        }

        public TRAPEZOID_EDGE GetValEdgeLeft()
        {
            return this.__valEdgeLeft;
        }

        public TRAPEZOID_EDGE GetValEdgeRight()
        {
            return this.__valEdgeRight;
        }

        public ushort GetValMaxThreshold()
        {
            return this.__valMaxThreshold;
        }

        public ushort GetValMinThreshold()
        {
            return this.__valMinThreshold;
        }

        public ushort GetValOffsetThreshold()
        {
            return this.__valOffsetThreshold;
        }

        public void SetSatEdgeLeft(TRAPEZOID_EDGE edge)
        {
            this.__satEdgeLeft = edge;
        }

        public void SetSatEdgeRight(TRAPEZOID_EDGE edge)
        {
            this.__satEdgeRight = edge;
        }

        /// <summary>
        /// The value is stored as given; a maximum below the current minimum is accepted.
        /// </summary>
        public void SetSatMaxThreshold(ushort thr)
        {
            this.__satMaxThreshold = thr;
        }

        public void SetSatMinThreshold(ushort thr)
        {
            this.__satMinThreshold = thr;
        }

        public void SetSatOffsetThreshold(ushort thr)
        {
            this.__satOffsetThreshold = thr;
        }

        public void SetValEdgeLeft(TRAPEZOID_EDGE edge)
        {
            this.__valEdgeLeft = edge;
        }

        public void SetValEdgeRight(TRAPEZOID_EDGE edge)
        {
            this.__valEdgeRight = edge;
        }

        public void SetValMaxThreshold(ushort thr)
        {
            this.__valMaxThreshold = thr;
        }

        public void SetValMinThreshold(ushort thr)
        {
            this.__valMinThreshold = thr;
        }

        public void SetValOffsetThreshold(ushort thr)
        {
            this.__valOffsetThreshold = thr;
        }
    }
}
