// Stand-in for the hardware: the programmer's FPGA and the supplies of the device in the socket.
// No bus is driven; it keeps the clock speed and supply levels it is given and logs each change.
using AlbeRo.Logger;

namespace AlgoI2CPhy
{
	public class I2CFpgaDevice : IAlgoI2CApi
	{
		private static readonly FENBENOLogger Logger = FENBENOLogManager.GetCurrentClassLogger();
		private readonly I2CFpgaDesign _design;
		private I2CClock _clockSpeed;

		public I2CFpgaDevice(I2CFpgaDesign design)
		{
			_design = design;
		}

		public I2CClock ClockSpeed
		{
			get { return _clockSpeed; }
			set
			{
				_clockSpeed = value;
				Logger.Info("   DUT{0}  FPGA: I2C clock {1}", _design.DutId, value);
			}
		}

		/// <summary>
		/// Supply levels in volts, 0 while powered down.
		/// </summary>
		public float Vcc { get; private set; }
		public float Vio { get; private set; }

		public void VccPowerUp(float voltage)
		{
			Vcc = voltage;
			Logger.Info("   DUT{0}  FPGA: Vcc {1} V", _design.DutId, Vcc);
		}

		public void VioPowerUp(float voltage)
		{
			Vio = voltage;
			Logger.Info("   DUT{0}  FPGA: Vio {1} V", _design.DutId, Vio);
		}

		public void VccPowerDown()
		{
			VccPowerUp(0);
		}

		public void VioPowerDown()
		{
			VioPowerUp(0);
		}
	}
}
