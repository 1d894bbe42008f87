namespace Logger.Example
{
	/// <summary>
	/// Times each command-line argument as a lap and writes it through the three channels.
	/// </summary>
	public class Program
	{
		public static void Main(string[] args)
		{
			StopwatchHelper watch = new StopwatchHelper();
			watch.Start();

			if (args.Length == 0)
			{
				ErrorLogger.Write("A message is needed: give one or more arguments.");
			}

			foreach (string message in args)
			{
				watch.CreateLap(message);
				TraceLogger.Write(message);
				watch.setLapName(message);
				watch.Lap.Stop();
				PerformanceLogger.Write(message + " took " + watch.Lap.ElapsedMilliseconds + " ms");
			}

			watch.Stop();
			PerformanceLogger.Write("Started " + watch.StartTime.ToString("HH:mm:ss.fff") + ", stopped " + watch.StopTime.ToString("HH:mm:ss.fff"));
		}
	}
}
