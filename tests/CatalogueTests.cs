/*
 * Checks that a new BasicI2CAlgo, before Init, gives the expected driver id and package file name.
 */
using Xunit;

namespace AlgoI2C.Tests
{
	public class CatalogueTests
	{
		[Fact]
		public void NewAlgorithmGivesItsDriverIdAndPackageFileName()
		{
			var algo = new BasicI2CAlgo();

			Assert.Equal(0x7B7F0100000000UL, algo.DriverId);
			Assert.Equal("L31615_V010_DIO_Basic_I2C_SO8.algpkg", algo.GetAlgorithmPackageFileName());
		}
	}
}
