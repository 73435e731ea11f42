/*
 * Pairs a name with a boxed value of any type, both public and mutable.
 */
using System;

namespace LANROREX
{
    public struct FuncArgLog
    {
        public FuncArgLog(String _name, Object _value)
        {
            name = _name;
            value = _value;
        }
        public String name;
        public Object value;
    }
}
