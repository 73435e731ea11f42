/*
 * Shared framework types: log-level flags, service scopes, intent status codes and callback
 * delegate signatures.
 */
namespace Talvavan.RALDALIN.Tools.Framework
{
	using System;

	/// <summary>
	/// Each level is one bit, so levels combine into a mask, e.g. Warning | Error = 0x0C.
	/// </summary>
	[Flags]
	public enum LogLevel
	{
		Debug   = 0x00000001,
		Info    = 0x00000002,
		Warning = 0x00000004,
		Error   = 0x00000008,
	}

	public enum ServiceScope
	{
		Public,
		Internal,
		Debug,
	}

	public enum IntentStatus : int
	{
		Initial     = 0x0000,
		Done        = 0x0001,
		InTransition= 0x0010,
		/// <summary>
		/// 0x0011 holds both the Done (0x0001) and InTransition (0x0010) bits, so a bitwise test
		/// for Done also matches it.
		/// </summary>
		InProcess   = 0x0011,
		Canceled    = 0x0020,
		Error       = 0x0100,
	}

	public delegate void VoidHandler();
	public delegate void IntentHandler(Intent intent);
	public delegate void NotificationHandler(Notification note);
	public delegate void Int32Handler(int data);
	public delegate void StringHandler(string data);
	public delegate void LogHandler(LogLevel level, string category, string message, LogFormat fmt);
}
