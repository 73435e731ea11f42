/*
 * Pairs a Param with a single value. Only the slot matching the chosen constructor is set, and the
 * others keep 0 or null.
 */
using System;

namespace LANROREX
{
    public class ParamValue
    {
        private Param __param;
        private float __valueFLOAT;
        private Int32 __valueINT;
        private string __valueSTRING;

        /// <summary>
        /// The value's kind is not compared with the param's declared type.
        /// </summary>
        public ParamValue(Param param, string value)
        {
            __param = param;
            __valueSTRING = value;
        }

        public ParamValue(Param param, float value)
        {
            __param = param;
            __valueFLOAT = value;
        }

        public ParamValue(Param param, int value)
        {
            __param = param;
            __valueINT = value;
        }

        /// <summary>
        /// Leaves every value slot at its default: 0, 0f and null.
        /// </summary>
        public ParamValue(Param param)
        {
            __param = param;
        }

        public Param GetParam()
        {
            return __param;
        }

        public float GetValueFLOAT()
        {
            return __valueFLOAT;
        }

        public Int32 GetValueINT()
        {
            return __valueINT;
        }

        public string GetValueSTRING()
        {
            return __valueSTRING;
        }
    }
}
