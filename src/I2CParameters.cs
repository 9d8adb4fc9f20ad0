/*
 * Settings holder passed to the I2C operations; the constructor sets defaults, and
 * BasicI2CAlgo.Init overrides ClockSpeed, DutId, both timeouts and IoVoltage through an object
 * initializer.
 */
using System;
using AlgoI2CPhy;

namespace AlgoI2C
{

    [Serializable]
	public class I2CParameters
	{
		/// <summary>
		/// SecondarySlaveAddress, ConfigurableAddressOffset, UniqueId and UniqueIdAddress are not
		/// assigned here, so they start at 0 or null.
		/// </summary>
		public I2CParameters()
		{
			IsDebug = false;
			SizeInPages = 0x00;
			PageSize = 32;
			PageProgDelay = 10000;
			PageReadDelay = 0;
			IoVoltage =  I2CVoltage._3_3;
			BusyTimeoutMs = 500;
			InitTimeoutMs = 3000;
			ClockSpeed = I2CClock.FourHundredKilohertz;    // Max 400 KHz
			AddressCount = 1;
			SlaveAddress = 0xA0;
			DevAddressBitsInSlaveAddress = 0;
			SlaveAddressOffset = 0x00;
			MfgId = 0x00;
			ChipId = new byte[]{0xDE};
			NumUserPages = 0;
			DutId = 0;
            Cnt = 0;
			JobProcess = 0;
		}

        public bool IsDebug { get; set; }

        public long SizeInPages { get; set; }
        public long PageSize { get; set; }
        public uint PageProgDelay { get; set; }
        public uint PageReadDelay { get; set; }
        /// <summary>
        /// Held as long here, while BasicI2CAlgo keeps BusyTimeoutMs as uint and widens it when
        /// copying.
        /// </summary>
        public long BusyTimeoutMs { get; set; }
        public long InitTimeoutMs { get; set; }
        public I2CClock ClockSpeed { get; set; }             // Max 400 KHz
        public I2CVoltage IoVoltage { get; set; }
        public byte MfgId { get; set; }
        public byte AddressCount { get; set; }
        public byte SlaveAddress { get; set; }
        public byte SecondarySlaveAddress { get; set; }
        public byte SlaveAddressOffset { get; set; }
        public byte ConfigurableAddressOffset { get; set; }
        public byte DevAddressBitsInSlaveAddress { get; set; }
        

        /// <summary>
        /// The constructor creates a new one-byte array for each instance, so two parameter objects
        /// share a ChipId array only if a caller assigns the same one.
        /// </summary>
        public byte[] ChipId { get; set; }
		public long NumUserPages { get; set; }
		public int DutId { get; set; }
        public uint Cnt { get; set; }
        public int JobProcess { get; set; }
        public byte[] UniqueId { get; set; }
        public uint UniqueIdAddress { get; set; }


    }
}
