/*
 * Power-down step for a driver's PowerDown slot. Run switches off Vcc and then Vio through the I2C
 * API, and the remaining IRun members return fixed flags or null.
 */
using System;
using System.Collections.ObjectModel;
using AlgoI2CPhy;
using DataIO.Viper.DriverInterface.Driver;

namespace AlgoI2C
{
    [Serializable]
	public class I2CPowerDownOperation : IRun
	{
		private readonly IAlgoI2CApi _api;
		private bool _enabled;

		public bool DeviceProgrammingSuccessful { get; set; }

		public I2CPowerDownOperation(IAlgoI2CApi api, I2CParameters parameters)
		{
			_api = api;
			// Enabled starts true here, and only the Enabled setter changes it.
			_enabled = true;
		}

		public void Run()
		{
			_api.VccPowerDown();
		    _api.VioPowerDown();
		}

		public  bool Validate(Collection<DriverValidationError> errors)
		{
            // Always true, so any list passed to ValidateOperations that holds this step makes
            // that call return true.
            return true;
		}

		#region Properties
		public bool Optional
		{
			get
			{
				return false;
			}
		}
		public bool Enabled
		{
			get
			{
				return _enabled;
			}
			set
			{
				_enabled = value;
			}
		}
		public string Name
		{
			get { return "Power Down"; }
		}
		public bool ModifiesDevice
		{
			get { return false; }
		}

        public bool RunSerial
        {
            get { return false; }
        }

        #endregion
        //
		// Test for ParametricTest
		//

        public virtual bool Test(Collection<DriverValidationError> errors)
        {
            return false;
        }

		#region Unused
		public byte[] GetData(byte[] dat)
		{
			return null;
		}
		public byte[] PutData(byte[] dat)
		{
			return null;
		}
		public string Get(string msg)
		{
			return null;
		}
		public string Put(string cmd)
		{
			// Returns null, which HandDownStringCommand ignores.
			return null;
		}
		#endregion
	}
}
