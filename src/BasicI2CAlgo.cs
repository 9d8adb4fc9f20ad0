/*
 * Defines a configurable I2C device driver whose attributed properties describe the device and
 * whose lists of IRun operations do the device work. The constructor sets identity, version,
 * timing and voltage defaults and computes DriverId from them. Init must run afterwards. It parses
 * the adapter and part-name strings, creates the single User memory region and attaches the init,
 * power-up, power-down, write, read and verify operations. Every one of those operations except
 * power-up shares one I2CParameters instance built from this object's settings. Helper methods
 * validate the four pre/post operation lists, forward string commands to them and build the
 * package file name.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Xml.Serialization;

using AlgoFoundation;
using AlgoI2CPhy;
using DataIO.Viper.DriverBase.Driver;
using DataIO.Viper.DriverInterface.Driver;
using Newtonsoft.Json;
using static AlgoI2CPhy.I2CFpgaDesign;
 
namespace AlgoI2C
{
	/// <summary>
	/// XmlIgnore keeps the runtime-built lists and interface objects out of XML serialization, so
	/// after a configuration is loaded Init must run to rebuild AdapterIds, PartNames, the User
	/// region and its operations.
	/// </summary>
	[Serializable]
	public class BasicI2CAlgo : I2CFpgaDesign, IDriverV3, IDriverV2, IDriver, IDutFpga, IDriverCallback

	{
		private string _name;
		private string _keywords;

		/// <summary>
		/// Converts JobProcessEnum to its integer value and returns true only for 2, 3, 4 or 5; any
		/// other value, including 0 from a null JobProcessEnum, gives false.
		/// </summary>
		public virtual bool IsSecurityProgrammingEnabled()
		{

            int k = Convert.ToInt32(JobProcessEnum);

            if (k == 2 ||
                k == 3 ||
                k == 4 ||
                k == 5)
            {
                return true;
            }
            return false;
        }

		#region Properties The Sentrix board shall complete these

		public event SentriXCallback SentrixProcessData;
		/// <summary>
		/// Copies the event into a local before the null check so a handler removed between check
		/// and call cannot cause a null invocation; with no subscriber it writes a console note and
		/// returns null, and with several the last handler's result is returned.
		/// </summary>
		public byte[] InvokeProvideChipData(int dutId, string pluginId, string operation, byte[] input)
		{
			byte[] res = null;
			var temp = SentrixProcessData;
			if (temp != null)
			{
				res = temp(dutId, pluginId, operation, input);
			}
			else
			{
				System.Console.WriteLine(" ----> No Call Back method found  <------- ");
			}
			return res;
		}

		// driver configuration
		[DataIO.Viper.DriverInterface.Driver.ConfigurableAttribute("Name ",
			DataIO.Viper.DriverInterface.Driver.ConfigurationAccess.ReadOnly, "A name for this support - standard or project specific")]
		public string Name { get { return _name ?? string.Empty; } set { _name = value; } }

		// driver configuration
		[DataIO.Viper.DriverInterface.Driver.ConfigurableAttribute("Key words for this support ",
			DataIO.Viper.DriverInterface.Driver.ConfigurationAccess.ReadOnly, "Add all keyword tags here for easier searching")]
		public string Keywords { get { return _keywords ?? string.Empty; } set { _keywords = value; } }

		// driver configuration
		[DataIO.Viper.DriverInterface.Driver.ConfigurableAttribute("Device Foot Notes",
			DataIO.Viper.DriverInterface.Driver.ConfigurationAccess.ReadOnly, "Support Information")]
		public string FootNotes { get; set; }

		[DataIO.Viper.DriverInterface.Driver.ConfigurableAttribute("Contoso DID ",
			DataIO.Viper.DriverInterface.Driver.ConfigurationAccess.ReadOnly, "Unique Contoso device ID")]
		public uint DeviceId { get; set; }

		/// <summary>
		/// Computed once in the constructor; later changes to DeviceId, Version, AlgoTypeVersion or
		/// AlgoFlavor do not update it.
		/// </summary>
		[DataIO.Viper.DriverInterface.Driver.ConfigurableAttribute("Unique ID for this Algo",
			DataIO.Viper.DriverInterface.Driver.ConfigurationAccess.ProgrammerReadOnly, "ID based on DeviceID and Algo Version ")]
		public ulong DriverId { get; set; }

		
		[DataIO.Viper.DriverInterface.Driver.ConfigurableAttribute("Adapter ID:",
			DataIO.Viper.DriverInterface.Driver.ConfigurationAccess.Programmer, "Initial Adapter ID - Set to zero will enforce the customer to pick an adapter")]
		public uint AdapterId { get; set; }

		/// <summary>
		/// Init parses this into AdapterIds, keeping only tokens of exactly six digits, so the
		/// default "130003" yields one adapter.
		/// </summary>
		[DataIO.Viper.DriverInterface.Driver.ConfigurableAttribute("Adapter List String:",
			DataIO.Viper.DriverInterface.Driver.ConfigurationAccess.ReadOnly, "Create a comma separated string with all the available adapters")]
		public string AdapterListString { get; set; }
		/// <summary>
		/// Null until Init fills it from AdapterListString; PartNames below is filled the same way
		/// from PartNamesString.
		/// </summary>
		[XmlIgnore]
		public List<uint> AdapterIds { get; set; }

		[DataIO.Viper.DriverInterface.Driver.ConfigurableAttribute(
			DataIO.Viper.DriverInterface.Driver.ConfigurationAccess.Programmer)]
		public uint AlgoTypeVersion { get; set; }
		
		[DataIO.Viper.DriverInterface.Driver.ConfigurableAttribute("Version - Minor Algo Version",
			DataIO.Viper.DriverInterface.Driver.ConfigurationAccess.Programmer, "This is the middle version number")]
		public uint Version { get; set; }

		[DataIO.Viper.DriverInterface.Driver.ConfigurableAttribute("Algo Version - Flavor Version",
			DataIO.Viper.DriverInterface.Driver.ConfigurationAccess.Developer, "Use this version for custom configuration of an existing generic support")]
		public uint AlgoFlavor { get; set; }

		[DataIO.Viper.DriverInterface.Driver.ConfigurableAttribute("Algorithm Release Status",
			DataIO.Viper.DriverInterface.Driver.ConfigurationAccess.ProgrammerReadOnly, "Algorithm Release status")]
		public DriverReleaseStatus ReleaseStatus { get; set;}

		[DataIO.Viper.DriverInterface.Driver.ConfigurableAttribute("Algorithm Release Status",
			DataIO.Viper.DriverInterface.Driver.ConfigurationAccess.Programmer, "Algorithm Release Status")]
		public DriverFamilyFlag FamilyFlag { get; set; }


		[DataIO.Viper.DriverInterface.Driver.ConfigurableAttribute("Device Manufacturer:",
			DataIO.Viper.DriverInterface.Driver.ConfigurationAccess.ReadOnly, "Semiconductor Vendor",
			DataIO.Viper.DriverInterface.Driver.ConfigurationPresentation.CombinedList)]
		public DeviceManufacturer Manufacturer { get; set; }

		[DataIO.Viper.DriverInterface.Driver.ConfigurableAttribute(
			DataIO.Viper.DriverInterface.Driver.ConfigurationAccess.ReadOnly)]
		public string DeviceMenuName { get; set; }

		[DataIO.Viper.DriverInterface.Driver.ConfigurableAttribute("Part Names String:",
			DataIO.Viper.DriverInterface.Driver.ConfigurationAccess.ReadOnly, "Create a comma separated string with all the available part names")]
		public string PartNamesString { get; set; }
		[XmlIgnore]
		public List<string> PartNames { get; set; }

		[DataIO.Viper.DriverInterface.Driver.ConfigurableAttribute(
			DataIO.Viper.DriverInterface.Driver.ConfigurationAccess.ReadOnly)]
		public string DevicePackage { get; set; }


		[DataIO.Viper.DriverInterface.Driver.ConfigurableAttribute(
			DataIO.Viper.DriverInterface.Driver.ConfigurationAccess.ReadOnly)]
		public string MemorySize { get; set; }

		[DataIO.Viper.DriverInterface.Driver.ConfigurableAttribute(
			DataIO.Viper.DriverInterface.Driver.ConfigurationAccess.Programmer)]
		public string DriverFeature { get; set; }


		[DataIO.Viper.DriverInterface.Driver.ConfigurableAttribute("Device Chip ID - Byte Array ",
			DataIO.Viper.DriverInterface.Driver.ConfigurationAccess.ReadOnly,
			"Defined by Algo in HEX",
			DataIO.Viper.DriverInterface.Driver.ConfigurationPresentation.LumenList)]
		public byte[] ChipId { get; set; }

		[XmlIgnore]
		public bool IsInitialized { get; set; }

		/// <summary>
		/// Init gives the User region this many 4096-byte pages, so the default 1 means addresses 0
		/// to 4095; the value is not copied into I2CParameters.
		/// </summary>
		[DataIO.Viper.DriverInterface.Driver.ConfigurableAttribute("Number of Pages",
			DataIO.Viper.DriverInterface.Driver.ConfigurationAccess.ReadOnly, "Number of Pages that can be programmed.")]
		public long NumUserPages { get; set; }

		[DataIO.Viper.DriverInterface.Driver.ConfigurableAttribute(
			DataIO.Viper.DriverInterface.Driver.ConfigurationAccess.ReadOnly)]
		public byte AddressCount { get; set; }

		[DataIO.Viper.DriverInterface.Driver.ConfigurableAttribute(
			DataIO.Viper.DriverInterface.Driver.ConfigurationAccess.ReadOnly)]
		public byte DevAddressBitsInSlaveAddress { get; set; }

		// Timeout and Delays
		[DataIO.Viper.DriverInterface.Driver.ConfigurableAttribute(
			DataIO.Viper.DriverInterface.Driver.ConfigurationAccess.Algorithm)]
		public long InitTimeoutMs { get; set; }

		[DataIO.Viper.DriverInterface.Driver.ConfigurableAttribute(
			DataIO.Viper.DriverInterface.Driver.ConfigurationAccess.Algorithm)]
		public uint BusyTimeoutMs { get; set; }

		[DataIO.Viper.DriverInterface.Driver.ConfigurableAttribute(
			DataIO.Viper.DriverInterface.Driver.ConfigurationAccess.ReadOnly)]
		public uint PageProgDelay { get; set; }

		[DataIO.Viper.DriverInterface.Driver.ConfigurableAttribute(
			DataIO.Viper.DriverInterface.Driver.ConfigurationAccess.ReadOnly)]
		public uint PageReadDelay { get; set; }

		[DataIO.Viper.DriverInterface.Driver.ConfigurableAttribute(
			DataIO.Viper.DriverInterface.Driver.ConfigurationAccess.Algorithm)]
		public I2CClock ClockSpeed { get; set; }

		public bool SimulateDevice { get; set; }

		public byte[] RegisterBytes { get; set; }
		public byte[] RegisterMaskValues { get; set; }

		[DataIO.Viper.DriverInterface.Driver.ConfigurableAttribute(
			DataIO.Viper.DriverInterface.Driver.ConfigurationAccess.Algorithm)]
		public I2CVoltage IoVoltage { get; set; }

		#endregion

		#region Build operation list as needed based on the functionality

		//IDriver - Required properties
		[XmlIgnore]
		public IDriverVersioning AlgoVersioning { get; set; }
		[XmlIgnore]
		public IDriverPerformance AlgoPerformance { get; set; }
		[XmlIgnore] 
		public AlgoUseCaseMechanisms AlgoUseCaseMech { get; set; }
		[XmlIgnore]
		public AlgoUseCaseTemplates AlgoUseCaseAttr { get; set; }

		[XmlIgnore]
		public IRun PowerUp { get; set; }
		/// <summary>
		/// Init appends one I2CInitOperation here; nothing in this class adds to the Set2 or Post
		/// lists.
		/// </summary>
		[XmlIgnore]
		public IList<IRun> PreRegionOperations { get; set; }
		[XmlIgnore]
		public IList<IRun> PreRegionOperationsSet2 { get; set; }

		[XmlIgnore]
		public IRun EraseOperation { get; set; }

		[XmlIgnore]
		public IList<IMemoryRegion> MemoryRegions { get; set; }
		[XmlIgnore]
		public IList<MemoryRange> MemoryRanges { get; set; }


		[XmlIgnore]
		public IList<IRun> PostRegionOperations { get; set; }
		[XmlIgnore]
		public IList<IRun> PostRegionOperationsSet2 { get; set; }


		[XmlIgnore]
		public IRun PowerDown { get; set; }
		#endregion

		public Enum JobBceProcessEnum { get; set; }
		public Enum JobSecureProcessEnum { get; set; }

		/// <summary>
		/// Stored as the general Enum type; IsSecurityProgrammingEnabled reads only its integer
		/// value.
		/// </summary>
		[ProcessAttributes("Job Process Selection:", "It will define the job type", typeof(JobProgVerifyProcess))]
		public Enum JobProcessEnum { get; set; }

        public string[] FileNameList { get; set; }
        public MemoryRegionV3 User { get; set; }

        public AlgoHsmCall HsmCall { get; set; }


        /// <summary>
        /// Sets the configurable defaults and creates the empty lists that Init later appends to;
        /// no operations are built here.
        /// </summary>
        public  BasicI2CAlgo()
		{
			FamilyFlag = DriverFamilyFlag.EMMCDevicesOfficial;
            ReleaseStatus = DriverReleaseStatus.Official;
            //
            // Initialize local members for all the ROBOTS - remove the ones you do not need
            //
            PreRegionOperations = new List<IRun>();
			PreRegionOperationsSet2 = new List<IRun>();

			PostRegionOperations = new List<IRun>();
			PostRegionOperationsSet2 = new List<IRun>();

			MemoryRegions = new List<IMemoryRegion>();

			//
			// Configurable Device ID attributes
			//
			Name = "Standard eMMC support";
			Keywords = "I2C"; 
			AlgoFlavor = 0;
			AlgoTypeVersion = 0;
			Version = 1;
			DeviceId = 0x7B7F;
			MemorySize = "64-kbit";
			Manufacturer = new DeviceManufacturer("Contoso","DIO",0x70);
			// Replaces the Keywords value assigned a few lines above, so this string is the one
			// that stays.
			Keywords = "Dummy Algo - Algo Version 3";  
			DeviceMenuName = "Basic I2C";
			DevicePackage = "SO8";
			AdapterListString = "130003";
			NumUserPages = 0x01;
			AddressCount = 0x01;
			ChipId = new byte[1];
			IoVoltage =  I2CVoltage._3_3;



			PartNamesString = "Basic I2C";

			// Must follow the assignments of its four inputs above, since it reads their current
			// values.
			DriverId = CalculateDriverId(DeviceId, Version, AlgoTypeVersion, AlgoFlavor);
			DriverFeature = "Basic 11/11/16 V1.3.0.0 ";


			InitTimeoutMs = 3000L;
			BusyTimeoutMs = 500;
			ClockSpeed = I2CClock.OneMegahertz;
			// Replaces the I2CVoltage._3_3 value set earlier, so new instances start with
			// I2CVoltage._1_8.
			IoVoltage = I2CVoltage._1_8;

            //
            // Initialize Pin resources - base is I2C
            //
			base.PinResourceFilter = new[] { "EX3", "EX4" };

			#region INTERFACE SPECIFIC
			//
			// Set up JobProcessEnum
			//
			JobProcessEnum = JobProgVerifyProcess.ProgrammingVerify;
			JobBceProcessEnum = JobBceProcess.None;
			JobSecureProcessEnum = JobSecureProcess.None;
			#endregion


			// ------------------------ INTERFACE CLASSES ---------------------
			//IDriver - Optional properties
			AlgoVersioning = new AlgoVersioning("i2c_Std");		
			AlgoPerformance = new AlgoPerformance();
			AlgoUseCaseMech = new AlgoUseCaseMechanisms();
			AlgoUseCaseAttr = new AlgoUseCaseTemplates();
            HsmCall = new AlgoHsmCall(this);
            FileNameList = null;
		}

		/// <summary>
		/// Reads AdapterListString, PartNamesString, NumUserPages, ClockSpeed, timeouts, IoVoltage
		/// and DutId at call time, so configuration must be loaded first. Later changes do not
		/// reach operations already built, and each call appends another region and init operation.
		/// </summary>
		public virtual void Init()
		{
            AdapterIds = CreateAdapterListFromAdapterString(AdapterListString);
			PartNames = CreatePartNamesListFromPartNamesString(PartNamesString);
		
			// Region size is NumUserPages × 4096 bytes starting at address 0.
			User = new MemoryRegionV3("User",                     // Identifier
                                    NumUserPages,             // Number of Pages
                                    4096,                     // Page Size
                                    0,                        // Start Address
                                    0xFF,                     // Erase level
                                    4096,                       // HexSegmentSize
                                    false,                    // Check dual start address
                                    0);                       // Dual start address

            MemoryRegions.Add(User);



			//
			// Pre Operations
			//
            I2CParameters parameters = new I2CParameters
            {
                ClockSpeed = ClockSpeed,
                DutId = DutId,
                InitTimeoutMs = InitTimeoutMs,
                BusyTimeoutMs = BusyTimeoutMs,
                IoVoltage = IoVoltage
            };

            // The same parameters instance goes to this operation, PowerDown and the three User
            // operations, so a field changed later affects them all. Fields not set above keep
            // their I2CParameters defaults, such as PageSize 32.
            PreRegionOperations.Add(new  I2CInitOperation( I2CApi,parameters ));

			//
			// Power Up Operation 
			//
			PowerUp = new I2CPowerUpOperation( I2CApi );

			//
			// Power Down Operation 
			//
		    PowerDown = new I2CPowerDownOperation(I2CApi, parameters);

            //
            // User Memory Operations
            //
            User.Operations.Add(new I2CWriteOperation(I2CApi,parameters));
            User.Operations.Add(new I2CReadOperation(I2CApi,parameters));
            User.Operations.Add(new SdVerifyOperation(I2CApi,parameters));
        }

        /// <summary>
        /// Always returns false and adds nothing to errors; ValidateOperations is not called.
        /// </summary>
        public virtual bool Validate(
			ref Collection<DriverValidationError> errors)
		{
            return false;
        }

		//
		// Test for ParametricTest
		//

		public virtual bool Test( ref  Collection< DriverValidationError >  errors)
		{
            return false; 
		}

		//
		// Data Get/Put
		//
		public virtual byte[] GetData(byte[] dat)
		{
			// GetData, PutData, Get and CollectDeviceInfo all throw NotSupportedException.
			throw new NotSupportedException();
		}
		public virtual byte[] PutData(byte[] dat)
		{
			throw new NotSupportedException();
		}
		public virtual string Get(string msg)
		{
			throw new NotSupportedException();
		}
		public virtual string Put(string cmd)
		{
			// Logs the command and returns the same "unknown command" reply HandDownStringCommand
			// gives when nothing recognises a command; the command is not forwarded to any
			// operation.
			Logger.Info("Dut {0}: BasicSdDriver --> Put(string cmd) is called with: '{1}'", DutId, cmd);
			return "unknown command";
		}

		public virtual string CollectDeviceInfo()
		{
			throw new NotSupportedException();

		}


		/// <summary>
		/// DeviceId is written in decimal and the three version numbers are joined with no
		/// separator, so versions 1, 12, 0 and 11, 2, 0 both give "V1120". Every '-', space and '/'
		/// anywhere in the result becomes '_', turning menu name "Basic I2C" into "Basic_I2C".
		/// </summary>
		public string GetAlgorithmPackageFileName()
		{
			return string.Format("L{0}_V{1:d}{2:d}{3:d}_{4}_{5}_{6}.algpkg",
				DeviceId, AlgoTypeVersion, Version, AlgoFlavor, Manufacturer.ManufacturerIdentifier
				, DeviceMenuName, DevicePackage).Replace("-", "_").Replace(" ", "_").Replace("/", "_");
		}

		/// <summary>
		/// Null or empty input gives an empty list. Otherwise the string is split on commas without
		/// trimming, and only tokens of exactly six digit characters are kept, in input order and
		/// with duplicates.
		/// </summary>
		public List<uint> CreateAdapterListFromAdapterString(string adapterListString)
		{
			string[] tokens = new string[0];
			if (!string.IsNullOrEmpty(adapterListString))
			{
				tokens = adapterListString.Split(',');
			}
			var adapterIds = new List<uint>();
			int tokenCount = tokens.Length;
			for (int i = 0; i < tokenCount; i++)
			{
				// For "130003, 130004,12a456" only 130003 survives: " 130004" has seven characters
				// because of its space, and "12a456" holds a letter.
				if (tokens[i].Length == 6 && tokens[i].All(Char.IsDigit))
				{
					adapterIds.Add(Convert.ToUInt32(tokens[i], 10));
				}
			}
			return adapterIds;
		}
		/// <summary>
		/// Every token is kept as is, empty ones included, so "A,,B" gives three entries and null
		/// or empty input gives an empty list.
		/// </summary>
		public List<string> CreatePartNamesListFromPartNamesString(string partNamesString)
		{

			string[] tokens = new string[0];
			if (!string.IsNullOrEmpty(partNamesString))
			{
				tokens = partNamesString.Split(',');
			}

			var partNames = new List<string>();

			int tokenCount = tokens.Length;
			for (int i = 0; i < tokenCount; i++)
			{
				partNames.Add(tokens[i]);
			}

			return partNames;
		}

		/// <summary>
		/// Validates every operation in pre, preSet2, post and postSet2 order, collecting errors in
		/// the shared collection. Returns true if any operation returned true, and all four lists
		/// must be non-null.
		/// </summary>
		public bool ValidateOperations(ref Collection<DriverValidationError> errors
			, IList<IRun> pre, IList<IRun> preSet2
			, IList<IRun> post, IList<IRun> postSet2)
		{
			bool isOptional = false;

			int count = pre.Count;
			for (int i = 0; i < count; i++)
			{
				// No early exit, so operations after one that returns true still add their errors.
				if (pre[i].Validate(errors))
				{
					isOptional = true;
				}
			}
			count = preSet2.Count;
			for (int i = 0; i < count; i++)
			{
				if (preSet2[i].Validate(errors))
				{
					isOptional = true;
				}
			}
			count = post.Count;
			for (int i = 0; i < count; i++)
			{
				if (post[i].Validate(errors))
				{
					isOptional = true;
				}
			}
			count = postSet2.Count;
			for (int i = 0; i < count; i++)
			{
				if (postSet2[i].Validate(errors))
				{
					isOptional = true;
				}
			}
			return isOptional;
		}

		/// <summary>
		/// Offers cmd to each operation in pre, preSet2, post, postSet2 order. The result is
		/// "unknown command" if none answers "ok" or "fail", "ok" if one answers "ok" and none
		/// fails, and "fail" once any fails; other replies, including null, are ignored.
		/// </summary>
		public string HandDownStringCommand(string cmd, IList<IRun> pre, IList<IRun> preSet2
			, IList<IRun> post, IList<IRun> postSet2)
		{
			string retStr = "unknown command";
			int count = pre.Count();
			// Every loop checks retStr, so no operation after a failing one receives the command.
			// For example, replies null, "ok", "fail" give "ok" then "fail", and the fourth
			// operation is skipped.
			for (int i = 0; i < count && retStr != "fail"; i++)
			{
				switch (pre[i].Put(cmd))
				{
					// An "ok" only upgrades "unknown command" and cannot overwrite "fail", because
					// the loops stop at the first failure.
					case "ok": if (retStr == "unknown command") retStr = "ok";
						break;
					case "fail":
						retStr = "fail";
						break;
				}
			}
			count = preSet2.Count();
			for (int i = 0; i < count && retStr != "fail"; i++)
			{
				switch (preSet2[i].Put(cmd))
				{
					case "ok": if (retStr == "unknown command") retStr = "ok";
						break;
					case "fail":
						retStr = "fail";
						break;
				}
			}
			count = post.Count();
			for (int i = 0; i < count && retStr != "fail"; i++)
			{
				switch (post[i].Put(cmd))
				{
					case "ok": if (retStr == "unknown command") retStr = "ok";
						break;
					case "fail":
						retStr = "fail";
						break;
				}
			}
			count = postSet2.Count();
			for (int i = 0; i < count && retStr != "fail"; i++)
			{
				switch (postSet2[i].Put(cmd))
				{
					case "ok": if (retStr == "unknown command") retStr = "ok";
						break;
					case "fail":
						retStr = "fail";
						break;
				}
			}
			return retStr;
		}

		/// <summary>
		/// Packs deviceId from bit 40, version from bit 32, algoTypeVersion from bit 20 and
		/// algoFlavour from bit 8, leaving bits 0 to 7 zero.
		/// </summary>
		public ulong CalculateDriverId(uint deviceId, uint version, uint algoTypeVersion, uint algoFlavour)
		{
			// Fields stay separate only while version < 256, algoTypeVersion < 4096 and
			// algoFlavour < 4096; deviceId bits above 23 are shifted out. For example, deviceId 1,
			// version 1 and zeros give 0x0000010100000000.
			return ((ulong)deviceId << 40) + ((ulong)version << 32) + ((ulong)algoTypeVersion << 20) + ((ulong)algoFlavour << 8);
		}
 
	}
}
