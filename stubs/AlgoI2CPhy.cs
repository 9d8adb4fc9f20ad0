// Stand-in for the programmer host's SDK: the I2C physical layer of the programmer's FPGA.
using AlbeRo.Logger;

namespace AlgoI2CPhy
{
	public enum I2CClock
	{
		FourHundredKilohertz,
		OneMegahertz
	}

	public enum I2CVoltage
	{
		_3_3,
		_1_8
	}

	public interface IAlgoI2CApi
	{
		I2CClock ClockSpeed { get; set; }
		void VccPowerUp(float voltage);
		void VioPowerUp(float voltage);
		void VccPowerDown();
		void VioPowerDown();
	}

	/// <summary>
	/// Base of an I2C plug-in: the socket's DUT, its pins and the FPGA's I2C interface.
	/// </summary>
	public class I2CFpgaDesign
	{
		protected static readonly FENBENOLogger Logger = FENBENOLogManager.GetCurrentClassLogger();

		public I2CFpgaDesign()
		{
			I2CApi = new I2CFpgaDevice(this);
		}

		public int DutId { get; set; }
		public string[] PinResourceFilter { get; set; }
		public IAlgoI2CApi I2CApi { get; }
	}
}
