// Stand-in for the programmer host's logger: writes each line to standard output.
using System;

namespace AlbeRo.Logger
{
	public class FENBENOLogger
	{
		public void Info(string format, params object[] args)
		{
			Console.WriteLine(format, args);
		}
	}

	public static class FENBENOLogManager
	{
		public static FENBENOLogger GetCurrentClassLogger()
		{
			return new FENBENOLogger();
		}
	}
}
