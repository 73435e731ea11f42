using System;
using System.Windows.Forms;

namespace Talvavan.RALDALIN.Tools.Framework
{
    public delegate void IntentHandler(Intent intent);
    public delegate void BooleanHandler(bool data);
    public delegate void ByteArrayHandler(byte[] data);
    public delegate void Int32ArrayHandler(Int32[] data);
    public delegate void NotificationHandler(Notification note);

    /// <summary>
    /// fmt is the logger's shared instance and changes with every write.
    /// </summary>
    public delegate void LogHandler(LogLevel level,string category,string message,LogFormat fmt);

    /// <summary>
    /// General one-argument callback for any data type.
    /// </summary>
    public delegate void GenericHandler<T>(T data);
}
