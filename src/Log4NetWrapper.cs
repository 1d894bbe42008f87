/*
 * Caches log4net logger wrappers by name. log4net is configured from XML once, before the first
 * wrapper exists, and Write logs at Info level.
 */
using System.Collections;

namespace Logger
{
	/// <summary>
	/// Summary description for Log4NetWrapper.
	/// </summary>
	public class Log4NetWrapper
	{
		protected log4net.ILog _log;
		private static readonly string stateLock = "CreateLogInstance";
		private static Hashtable _items;
		

		static Log4NetWrapper()
		{
			_items = new Hashtable();
			log4net.Config.XmlConfigurator.Configure();
		}

		protected Log4NetWrapper() { }

		public static Log4NetWrapper CreateInstance(string loggerName)
		{
			Log4NetWrapper log = (Log4NetWrapper)_items[loggerName];
			
			if (log == null)
			{
				lock (stateLock)
				{
					log = new Log4NetWrapper();
					log._log = log4net.LogManager.GetLogger(loggerName);
					// If another call stored this name first, the new wrapper is still returned
					// but is not cached.
					if (!_items.ContainsKey(loggerName))
					{
						_items.Add(loggerName, log);
					}
				}
			}
			return log;
		}


		public void Write(string message)
		{
			// Nothing is written when Info is disabled.
			if (_log.IsInfoEnabled)
			{
				_log.Info(message);
			}
		}

	}
}
