/*
 * Runs a whole socket job for DUT 3 after Init and checks the reported steps in order: the clock
 * moves from 400 kHz to 1 MHz at Initialize, and the supplies drop to 0 at power down. It also
 * checks that the captured log names the DUT.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Example;
using Xunit;

namespace AlgoI2C.Tests
{
	public class SocketJobTests
	{
		[Fact]
		public void InitRunListRunsInOrderOnTheDeviceForItsDut()
		{
			var algo = new BasicI2CAlgo { DutId = 3 };
			algo.Init();
			var steps = new List<string>();
			var log = new StringWriter();
			TextWriter console = Console.Out;
			Console.SetOut(log);
			try
			{
				Assert.True(SocketJob.Run(algo, steps.Add));
			}
			finally
			{
				Console.SetOut(console);
			}

			Assert.Equal(new[]
			{
				"ValidateOperations: True",
				"Power Up: clock FourHundredKilohertz, Vcc 3.3, Vio 3.3",
				"Initialize: clock OneMegahertz, Vcc 3.3, Vio 3.3",
				"Program of User (128 slices): clock OneMegahertz, Vcc 3.3, Vio 3.3",
				"Read of User (128 slices): clock OneMegahertz, Vcc 3.3, Vio 3.3",
				"Verify of User (128 slices): clock OneMegahertz, Vcc 3.3, Vio 3.3",
				"Power Down: clock OneMegahertz, Vcc 0, Vio 0",
			}, steps);
			// The log line carries the DUT id set on the algorithm, here 3.
			Assert.Contains("DUT3  ****   I2C Write **** - BeginRange", log.ToString());
		}
	}
}
