/*
 * Names a parameter and its value kind. Two Params are equal when both the name and the kind
 * match.
 */
using System;

namespace LANROREX
{
    public class Param
    {
        public Param(Param other)
        {
            __name = other.__name;
            __eType = other.__eType;
        }

        public Param(string name, Type eType)
        {
            __name = name;
            __eType = eType;
        }

        public static Boolean operator ==(Param a, Param b)
        {
            return ((a.__name == b.__name) && (a.__eType == b.__eType));
        }

        public static Boolean operator !=(Param a, Param b)
        {
            return !(a == b);
        }

        public string GetName()
        {
            return __name;
        }

        /// <summary>
        /// Through a Param reference this hides object.GetType and returns the kind enum instead of
        /// a System.Type.
        /// </summary>
        public Type GetType()
        {
            return __eType;
        }

        public enum Type
        {
            UNUSED,
            INT,
            FLOAT,
            STRING
        };

        private string __name;
        private Type __eType;
    }
}
