/*
 * Logs performance messages under the logger name "PerformanceLogger"; each Write starts a new
 * thread that calls PerformWrite, so the caller returns without waiting on log4net.
 */
namespace Logger
{
	/// <summary>
	/// Summary description for PerformanceLogger.
	/// </summary>
	public class PerformanceLogger
	{
		private static Log4NetWrapper _log;

		static PerformanceLogger()
		{
			// Gets the wrapper cached for this name.
			_log = Log4NetWrapper.CreateInstance("PerformanceLogger");
		}

		public static void Write(string message)
		{
			System.Threading.ThreadStart threadDelegate = new System.Threading.ThreadStart(delegate()
			{
				PerformWrite(message);
			});
			System.Threading.Thread newThread = new System.Threading.Thread(threadDelegate);
			newThread.Start();
		}


		private static void PerformWrite(string message)
		{
			_log.Write(message);
		}


	}
}
