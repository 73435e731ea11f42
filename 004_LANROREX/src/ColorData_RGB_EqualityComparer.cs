/*
 * Compares RGB colors by exact component equality and treats two nulls as equal.
 */
using System;
using System.Collections.Generic;

namespace LANROREX
{
    public class ColorData_RGB_EqualityComparer : IEqualityComparer<ColorData_RGB>
    {
        public virtual Boolean Equals(ColorData_RGB cdrgb1, ColorData_RGB cdrgb2) 
        {
            if (cdrgb1 == null)
                return (cdrgb2 == null);
            else if (cdrgb2 == null)
                return false;
            else
            {
                return ((cdrgb1.R == cdrgb2.R) && (cdrgb1.G == cdrgb2.G) && (cdrgb1.B == cdrgb2.B)) ? true : false;
            }
        }
 
        /// <summary>
        /// Every color gets the same constant, so equal colors always hash alike. Hashed
        /// collections then compare every entry with Equals.
        /// </summary>
        public virtual int GetHashCode(ColorData_RGB cdrgb1) 
        {
            return 1;
        }
    }                
}
