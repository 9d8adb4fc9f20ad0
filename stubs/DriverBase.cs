// Stand-in for the programmer host's SDK: the driver base classes that plug-ins build on.
using System.Collections.Generic;
using DataIO.Viper.DriverInterface.Driver;

namespace DataIO.Viper.DriverBase.Driver
{
	/// <summary>
	/// A memory region of the device and the operations the host runs over its bytes.
	/// </summary>
	public class MemoryRegionV3 : IMemoryRegion
	{
		public MemoryRegionV3(string identifier, long numberOfPages, long pageSize, long startAddress,
			byte eraseLevel, long hexSegmentSize, bool checkDualStartAddress, long dualStartAddress)
		{
			Identifier = identifier;
			SizeBytes = numberOfPages * pageSize;
			SliceSizeBytes = pageSize;
			Operations = new List<IOperation>();
		}

		public string Identifier { get; }
		public long SizeBytes { get; }
		public long SliceSizeBytes { get; }
		public IList<IOperation> Operations { get; }
	}

	public class DeviceManufacturer
	{
		public DeviceManufacturer(string name, string identifier, int code)
		{
			ManufacturerIdentifier = identifier;
		}

		public string ManufacturerIdentifier { get; }
	}
}
