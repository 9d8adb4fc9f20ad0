/*
 * Initialization step for a driver's pre-region list. Run switches the I2C API to 400 kHz and then
 * to the clock held in the shared I2CParameters, while the other IRun members return fixed values
 * or null.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading;
using AlgoI2CPhy;
using DataIO.Viper.DriverInterface.Driver;

namespace AlgoI2C
{
    [Serializable]
	public class I2CInitOperation : IRun
	{
		private readonly I2CParameters _parameters;
		private readonly IAlgoI2CApi _api;
		private bool _enabled = true;
		private readonly byte[] _buffer;

		public bool FpgaBit31Issue { get; set; }

		public I2CInitOperation(IAlgoI2CApi api, I2CParameters parameters)
		{
			_parameters = parameters;
			_api = api;
			FpgaBit31Issue = false;


			_buffer = new byte[4096];
		}


		//
		// Run
		//
		public void Run()
		{
			// Sets 400 kHz and waits 1 ms before applying the configured clock, so the final speed
			// is _parameters.ClockSpeed, for example OneMegahertz from BasicI2CAlgo.
			_api.ClockSpeed = I2CClock.FourHundredKilohertz;
			Thread.Sleep(1);
			_api.ClockSpeed = _parameters.ClockSpeed;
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
			get { return "Initialize"; }
		}
		public bool ModifiesDevice
		{
			get { return true; }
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
		/// <summary>
		/// Returns null, which HandDownStringCommand ignores.
		/// </summary>
		public string Put(string cmd)
		{
			return null;
		}
		#endregion
	}
}
