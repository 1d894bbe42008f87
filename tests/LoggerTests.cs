/*
 * Checks the logging library against the log4net MemoryAppender found in the library assembly's
 * repository: Memory locates the appender, WaitFor polls it for an exact message, and AssertInfo
 * checks the logger name and Info level. The facts cover channel output, wrapper caching and level
 * filtering, the stopwatch's wall-clock times, and lap lookup by name.
 */
using System;
using log4net.Appender;
using log4net.Core;
using Xunit;

namespace Logger.Tests
{
	/// <summary>
	/// The library's jobs, with log4net configured from App.config as a calling program configures it.
	/// One class, so the tests that share the MemoryAppender run one at a time.
	/// </summary>
	public class LoggerTests
	{
		private static MemoryAppender Memory()
		{
			// Runs Log4NetWrapper's static constructor first, so any setup it does has happened
			// before the appenders are read.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Log4NetWrapper).TypeHandle);
			MemoryAppender memory = null;
			foreach (IAppender appender in log4net.LogManager.GetRepository(typeof(Log4NetWrapper).Assembly).GetAppenders())
			{
				// Keeps the last MemoryAppender seen; null is returned if the repository has none.
				memory = appender as MemoryAppender ?? memory;
			}
			return memory;
		}

		/// <summary>
		/// Waits up to five seconds for the message to reach the MemoryAppender; null if it never does.
		/// </summary>
		private static LoggingEvent WaitFor(string message)
		{
			MemoryAppender memory = Memory();
			// Polling until the deadline allows for messages that reach the appender only after
			// the logging call returns.
			DateTime deadline = DateTime.Now.AddSeconds(5);
			do
			{
				foreach (LoggingEvent logged in memory.GetEvents())
				{
					// string.Equals(object) is true only for a string with the same characters, so
					// other message objects never match.
					if (message.Equals(logged.MessageObject))
					{
						return logged;
					}
				}
				System.Threading.Thread.Sleep(20);
			} while (DateTime.Now < deadline);
			return null;
		}

		private static void AssertInfo(string loggerName, string message)
		{
			LoggingEvent logged = WaitFor(message);
			Assert.NotNull(logged);
			Assert.Equal(loggerName, logged.LoggerName);
			Assert.Equal(Level.Info, logged.Level);
		}

		[Fact]
		public void ChannelsLogAtInfoOnTheirClassName()
		{
			// A fresh GUID keeps these messages from matching events left in the shared appender
			// by other tests.
			string id = Guid.NewGuid().ToString();
			ErrorLogger.Write("error " + id);
			TraceLogger.Write("trace " + id);
			PerformanceLogger.Write("performance " + id);

			AssertInfo("ErrorLogger", "error " + id);
			AssertInfo("TraceLogger", "trace " + id);
			AssertInfo("PerformanceLogger", "performance " + id);
		}

		[Fact]
		public void WrapperIsCachedByNameAndDropsBelowTheConfiguredLevel()
		{
			Log4NetWrapper wrapper = Log4NetWrapper.CreateInstance("WrapperChannel");
			Assert.Same(wrapper, Log4NetWrapper.CreateInstance("WrapperChannel"));

			string id = Guid.NewGuid().ToString();
			// Relies on WarnChannel's configured level being above Info, the level AssertInfo
			// expects Write to use.
			Log4NetWrapper.CreateInstance("WarnChannel").Write("dropped " + id);
			wrapper.Write("kept " + id);

			// Write logs on the calling thread, so the dropped message would be there already.
			AssertInfo("WrapperChannel", "kept " + id);
			Assert.DoesNotContain(Memory().GetEvents(), logged => ("dropped " + id).Equals(logged.MessageObject));
		}

		[Fact]
		public void StopwatchKeepsWallClockTimes()
		{
			StopwatchHelper watch = new StopwatchHelper();
			DateTime beforeStart = DateTime.Now;
			watch.Start();
			DateTime afterStart = DateTime.Now;
			System.Threading.Thread.Sleep(20);
			watch.Stop();
			DateTime afterStop = DateTime.Now;

			// StartTime is read inside Start, so it must fall between the readings taken just
			// before and after.
			Assert.InRange(watch.StartTime, beforeStart, afterStart);
			Assert.InRange(watch.StopTime, afterStart, afterStop);
			Assert.True(watch.Elapsed >= TimeSpan.FromMilliseconds(20));

			watch.Reset();
			// After Reset, start and stop are the same fresh time and Elapsed is zero.
			Assert.True(watch.StartTime >= afterStop);
			Assert.Equal(watch.StartTime, watch.StopTime);
			Assert.Equal(TimeSpan.Zero, watch.Elapsed);
		}

		[Fact]
		public void LapsAreCreatedAndFoundByName()
		{
			StopwatchHelper watch = new StopwatchHelper();
			watch.CreateLap("one");
			// setLapName picks which lap Lap returns; a newly created lap is already running.
			watch.setLapName("one");
			Assert.True(watch.Lap.IsRunning);

			// An unknown name yields null rather than an exception.
			watch.setLapName("unknown");
			Assert.Null(watch.Lap);

			StopwatchHelper stored = new StopwatchHelper();
			watch.setLapName("stored");
			// Assigning Lap stores the stopwatch under the name last set.
			watch.Lap = stored;
			Assert.Same(stored, watch.Lap);

			Assert.Throws<ArgumentException>(() => watch.CreateLap("one"));

			// ClearLaps forgets every name, so "one" can be created again without the
			// ArgumentException above.
			watch.ClearLaps();
			watch.setLapName("one");
			Assert.Null(watch.Lap);
			watch.CreateLap("one");
			Assert.True(watch.Lap.IsRunning);
		}
	}
}
