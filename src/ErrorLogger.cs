/*
 * Logs error messages under the logger name "ErrorLogger", running each Write on its own new
 * thread so the caller never waits on log4net.
 */
namespace Logger
{
	/// <summary>
	/// Summary description for ErrorLogger.
	/// </summary>
	public class ErrorLogger
	{
		private static Log4NetWrapper _log;

		static ErrorLogger()
		{
			_log = Log4NetWrapper.CreateInstance("ErrorLogger");
		}

		public static void Write(string message)
		{
			System.Threading.ThreadStart threadDelegate = new System.Threading.ThreadStart(delegate()
			{
				ThreadProc(message);
			});
			System.Threading.Thread newThread = new System.Threading.Thread(threadDelegate);
			// Write returns once the thread starts; nothing joins it.
			newThread.Start();
		}

		private static void ThreadProc(string message)
		{
			_log.Write(message);
		}


	}
}
