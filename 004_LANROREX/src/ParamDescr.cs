/*
 * Describes a tunable parameter: its Param plus a default and, for numbers, a range. Each typed
 * constructor fills only the fields of its own kind, and the rest keep C# defaults. For example,
 * reading the INT range of a FLOAT descriptor returns 0 and 0.
 */
using System;

namespace LANROREX
{
    public class ParamDescr
    {
        private Param __param;
        private int __minValueINT;
        private int __maxValueINT;
        private float __minValueFLOAT;
        private float __maxValueFLOAT;

        private int __defaultValueINT;
        private float __defaultValueFLOAT;
        private string __defaultValueSTRING;

        /// <summary>
        /// The copy and the original share the same Param instance.
        /// </summary>
        public ParamDescr(ParamDescr other)
        {
            __param = other.__param;
            __minValueINT = other.__minValueINT;
            __maxValueINT = other.__maxValueINT;
            __minValueFLOAT = other.__minValueFLOAT;
            __maxValueFLOAT = other.__maxValueFLOAT;

            __defaultValueINT = other.__defaultValueINT;
            __defaultValueFLOAT = other.__defaultValueFLOAT;
            __defaultValueSTRING = other.__defaultValueSTRING;
        }

        /// <summary>
        /// String parameters have a default but no range.
        /// </summary>
        public ParamDescr(string name, string defaultValue)
        {
            __param = new LANROREX.Param(name, LANROREX.Param.Type.STRING);
            __defaultValueSTRING = defaultValue;
        }

        /// <summary>
        /// Arguments come default first, then min and max, and they are stored as given.
        /// </summary>
        public ParamDescr(string name, float defaultValue, float minValue, float maxValue)
        {
            __param = new LANROREX.Param(name, LANROREX.Param.Type.FLOAT);
            __minValueFLOAT = minValue;
            __maxValueFLOAT = maxValue;
            __defaultValueFLOAT = defaultValue;
        }

        /// <summary>
        /// Takes arguments in the same order as the float form. For example, ("n", 5, 0, 10) stores
        /// default 5 with the range 0..10.
        /// </summary>
        public ParamDescr(string name, int defaultValue, int minValue, int maxValue)
        {
            __param = new LANROREX.Param(name, LANROREX.Param.Type.INT);
            __minValueINT = minValue;
            __maxValueINT = maxValue;
            __defaultValueINT = defaultValue;
        }

        public Param GetParam()
        {
            return __param;
        }

        public int GetMinValueINT()
        {
            return __minValueINT;
        }

        public int GetMaxValueINT()
        {
            return __maxValueINT;
        }

        public float GetMinValueFLOAT()
        {
            return __minValueFLOAT;
        }

        public float GetMaxValueFLOAT()
        {
            return __maxValueFLOAT;
        }

        public int GetDefaultValueINT()
        {
            return __defaultValueINT;
        }

        public float GetDefaultValueFLOAT()
        {
            return __defaultValueFLOAT;
        }

        public string GetDefaultValueSTRING()
        {
            return __defaultValueSTRING;
        }
    }
}
