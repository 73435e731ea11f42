/*
 * General callback signatures, each taking a single value: a flag, a byte array, an Int32 array,
 * or a value of any type.
 */
using System;
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.Framework
{
    public delegate void BooleanHandler(bool data);
    public delegate void ByteArrayHandler(byte[] data);
    public delegate void Int32ArrayHandler(Int32[] data);

    public delegate void GenericHandler<T>(T data);
}
