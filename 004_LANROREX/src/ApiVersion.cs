/*
 * Holds a three-part version number that compares by value. The operators, Equals and IsEqualTo
 * all reduce to op_Equality, and CompareTo orders versions by major, then minor, then step.
 */
using System;
using INTPTR = System.IntPtr;
using BYTE = System.Byte;
using SHORT = System.Int16;
using USHORT = System.UInt16;
using UINT = System.UInt32;
using DWORD = System.UInt32;
using BOOL = System.Boolean;
using QDCMTYPES;

namespace LANROREX
{
    public class ApiVersion
    {
        public BYTE major;
        public BYTE minor;
        public USHORT step;

        /// <summary>
        /// step is stored as 16 bits, but this constructor takes a byte, so versions built here
        /// have a step of 0–255.
        /// </summary>
        public ApiVersion(BYTE valMajor, BYTE valMinor, BYTE valStep)
        {
            major = valMajor;
            minor = valMinor;
            step = valStep;
        }

        public BOOL op_Equality(ApiVersion other)
        {
            return ((other != null) &&
                (major == other.major) &&
                (minor == other.minor) &&
                (step == other.step));
        }

        public BOOL op_Inequality(ApiVersion other)
        {
            return !op_Equality(other);
        }

        /// <summary>
        /// Versions compare by value: equal major, minor and step.
        /// </summary>
        public static BOOL operator ==(ApiVersion a, ApiVersion b)
        {
            // Two nulls are equal. A null left side against a non-null right side is unequal, and
            // a non-null left side defers to op_Equality, which rejects a null right side.
            return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.op_Equality(b);
        }

        public static BOOL operator !=(ApiVersion a, ApiVersion b)
        {
            return !(a == b);
        }

        public override BOOL Equals(object obj)
        {
            // Any object that is not an ApiVersion becomes null through the cast and so compares
            // unequal.
            return op_Equality(obj as ApiVersion);
        }

        public override int GetHashCode()
        {
            // Puts major in the top byte, minor in the next byte and step in the low 16 bits, so
            // 1.2.3 hashes to 0x01020003.
            return (major << 24) | (minor << 16) | step;
        }

        public BOOL IsEqualTo(ApiVersion other)
        {
            return op_Equality(other);
        }

        /// <summary>
        /// Orders by major, then minor, then step: negative when this version is older than other,
        /// 0 when equal, positive when newer.
        /// </summary>
        public int CompareTo(ApiVersion other)
        {
            // other must not be null, because its fields are read without a check.
            if (major != other.major)
            {
                return major.CompareTo(other.major);
            }
            if (minor != other.minor)
            {
                return minor.CompareTo(other.minor);
            }
            return step.CompareTo(other.step);
        }
    }
}
