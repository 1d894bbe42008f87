/*
 * Logs trace messages under the logger name "TraceLogger", running each Write's log call on its
 * own new thread.
 */
namespace Logger
{
	/// <summary>
	/// Summary description for TraceLogger.
	/// </summary>
	public class TraceLogger
	{
		private static Log4NetWrapper _log;

		static TraceLogger()
		{
			_log = Log4NetWrapper.CreateInstance("TraceLogger");
		}



		public static void Write(string message)
		{
			System.Threading.ThreadStart threadDelegate = new System.Threading.ThreadStart(delegate()
			{
				PerformWrite(message);
			});
			System.Threading.Thread newThread = new System.Threading.Thread(threadDelegate);
			// Write returns as soon as the thread starts.
			newThread.Start();
		}


		private static void PerformWrite(string message)
		{
			_log.Write(message);

		}

	}
}
