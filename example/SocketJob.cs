using System;
using System.Collections.ObjectModel;
using System.Linq;
using AlgoI2C;
using AlgoI2CPhy;
using DataIO.Viper.DriverInterface.Driver;

namespace Example
{
	/// <summary>
	/// Runs the socket's run list that Init built, in the order the host runs it, and reports each
	/// step with the state of the stand-in device.
	/// </summary>
	public static class SocketJob
	{
		/// <summary>
		/// A slice carries its running index within the range and a buffer of one SliceSize.
		/// </summary>
		private record Slice(long Index, byte[] Data) : IMultiSlice;

		public static bool Run(BasicI2CAlgo algo, Action<string> report)
		{
			// The cast works because the I2CFpgaDesign base creates an I2CFpgaDevice as its
			// I2CApi.
			var device = (I2CFpgaDevice)algo.I2CApi;
			Action<string> step = name => report(string.Format("{0}: clock {1}, Vcc {2}, Vio {3}",
				name, device.ClockSpeed, device.Vcc, device.Vio));

			var errors = new Collection<DriverValidationError>();
			// This result is only reported; the job does not stop on it.
			report("ValidateOperations: " + algo.ValidateOperations(ref errors, algo.PreRegionOperations,
				algo.PreRegionOperationsSet2, algo.PostRegionOperations, algo.PostRegionOperationsSet2));
			// Only the operations in the memory regions decide whether the job stops; the run
			// lists are not checked here.
			var invalid = algo.MemoryRegions.SelectMany(r => r.Operations).FirstOrDefault(o => !o.Validate(errors));
			if (invalid != null)
			{
				report(invalid.Name + " does not validate: job stopped");
				return false;
			}

			algo.PowerUp.Run();
			step(algo.PowerUp.Name);
			foreach (IRun operation in algo.PreRegionOperations)
			{
				operation.Run();
				step(operation.Name);
			}
			foreach (IMemoryRegion region in algo.MemoryRegions)
			{
				foreach (IOperation operation in region.Operations.Where(o => o.Enabled))
				{
					long slices = 0;
					if (operation is IProduceDataV3 producer)
					{
						producer.BeginRange(region, 0);
						// The loop rounds up to whole slices, so a 8192-byte region with a 64-byte
						// slice size takes 128 reads.
						for (long at = 0; at < region.SizeBytes; at += producer.SliceSize, slices++)
						{
							producer.Read(new Slice(slices, new byte[producer.SliceSize]));
						}
						// No range CRCs are passed.
						producer.EndRange(new int[0]);
					}
					else if (operation is IConsumeDataV3 consumer)
					{
						consumer.BeginRange(region, 0);
						for (long at = 0; at < region.SizeBytes; at += consumer.SliceSize, slices++)
						{
							// Every slice written is a fresh zero-filled buffer.
							var slice = new Slice(slices, new byte[consumer.SliceSize]);
							consumer.BeginWrite(slice);
							consumer.EndWrite(slice);
						}
						consumer.EndRange(new int[0]);
					}
					// The count reported is the number of slices passed for this operation.
					step(string.Format("{0} of {1} ({2} slices)", operation.Name, region.Identifier, slices));
				}
			}
			foreach (IRun operation in algo.PostRegionOperations)
			{
				operation.Run();
				step(operation.Name);
			}
			algo.PowerDown.Run();
			step(algo.PowerDown.Name);
			return true;
		}
	}
}
