/*
 * Start subscribes the static handler to DBG.OnLog only on its first call. Only Error messages
 * reach LogError. IsRunning reports whether Start has run; End does not reset it.
 */
namespace LANROREX
{
	public class SystemLogger
	{
		private static SystemLogger sInstance;

		public static void Start()
		{
			if (SystemLogger.sInstance == null)
			{
				SystemLogger.sInstance = new LANROREX.SystemLogger();
				LANROREX.DBG.OnLog += new SystemLogEventHandler(HandleSystemLog);
			}
		}

		public static void End()
		{
		}

		public static bool IsRunning()
		{
			return (SystemLogger.sInstance != null);
		}

		private static void HandleSystemLog(SystemLogLevel level, string category, string message)
		{
			if (level == SystemLogLevel.Error)
			{
				if (SystemLogger.sInstance != null)
					sInstance.LogError(category, message);
			}
		}

		private void LogError(string category, string message)
		{
		}
	}
}
