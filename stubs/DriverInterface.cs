// Stand-in for the programmer host's SDK: the driver interface that the host hands its plug-ins.
// It holds only the types and members that src/ and the example host use.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DataIO.Viper.DriverInterface
{
	public interface IBaseDevice
	{
	}
}

namespace DataIO.Viper.DriverInterface.Driver
{
	public enum ConfigurationAccess
	{
		ReadOnly,
		ProgrammerReadOnly,
		Programmer,
		Developer,
		Algorithm,
		Hidden
	}

	public enum ConfigurationPresentation
	{
		CombinedList,
		LumenList
	}

	public enum DriverReleaseStatus
	{
		Official
	}

	public enum DriverFamilyFlag
	{
		EMMCDevicesOfficial
	}

	/// <summary>
	/// Marks a plug-in property that the host shows in its configuration, with who may change it.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class ConfigurableAttribute : Attribute
	{
		public ConfigurableAttribute(ConfigurationAccess access)
		{
			Access = access;
		}

		public ConfigurableAttribute(string name, ConfigurationAccess access, string description)
			: this(access)
		{
		}

		public ConfigurableAttribute(string name, ConfigurationAccess access, string description,
			ConfigurationPresentation presentation)
			: this(access)
		{
		}

		public ConfigurationAccess Access { get; }
	}

	public delegate byte[] SentriXCallback(int dutId, string pluginId, string operation, byte[] input);

	public class DriverValidationError
	{
	}

	public class MemoryRange
	{
	}

	public interface IMultiSlice
	{
	}

	public interface IMemoryRegion
	{
		string Identifier { get; }
		long SizeBytes { get; }
		long SliceSizeBytes { get; }
		IList<IOperation> Operations { get; }
	}

	public interface IOperation
	{
		string Name { get; }
		bool Enabled { get; }
		bool Validate(Collection<DriverValidationError> errors);
	}

	public interface IRun : IOperation
	{
		void Run();
		string Put(string cmd);
	}

	public interface IProduceDataV3 : IOperation
	{
		long SliceSize { get; }
		void BeginRange(IMemoryRegion region, long startSliceIndex);
		void Read(IMultiSlice dataSlice);
		void EndRange(int[] rangeCrcs);
	}

	public interface IConsumeDataV3 : IOperation
	{
		long SliceSize { get; }
		void BeginRange(IMemoryRegion region, long startSliceIndex);
		void BeginWrite(IMultiSlice slice);
		void EndWrite(IMultiSlice slice);
		void EndRange(int[] rangeCrcs);
	}

	public interface IDriverVersioning
	{
	}

	public interface IDriverPerformance
	{
	}

	public interface IDriver
	{
	}

	public interface IDriverV2
	{
	}

	public interface IDriverV3
	{
	}

	public interface IDutFpga
	{
	}

	public interface IDriverCallback
	{
		event SentriXCallback SentrixProcessData;
	}
}
