/*
 * Holds the integer and fractional bit counts of a signed number format. The default constructor
 * gives 0 and 0, and the copy constructor copies both counts.
 */
using System;

namespace LANROREX
{
    public class SignedFormat
    {
        public UInt32 integerBits, fractionalBits;

        public SignedFormat(SignedFormat other)
        {
            integerBits = other.integerBits;
            fractionalBits = other.fractionalBits;
        }

        public SignedFormat(UInt32 integerBitsVal, UInt32 fractionalBitsVal)
        {
            integerBits = integerBitsVal;
            fractionalBits = fractionalBitsVal;
        }

        public SignedFormat()
        {
            integerBits = 0;
            fractionalBits = 0;
        }
    }
}
