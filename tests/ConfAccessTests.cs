/*
 * Checks that ConfAccess reads a property's access level from its Configurable attribute by
 * property name, and throws for a name with no such property. It also checks that GetVariableName
 * gives the name of the property a lambda reads.
 */
using System;
using DataIO.Viper.DriverInterface.Driver;
using Xunit;

namespace AlgoI2C.Tests
{
	public class ConfAccessTests
	{
		[Fact]
		public void ConfigurationAccessComesFromTheConfigurableAttribute()
		{
			var algo = new BasicI2CAlgo();

			Assert.Equal(ConfigurationAccess.ReadOnly, ConfAccess.GetConfigurationAccess("Name", algo));
			Assert.Equal(ConfigurationAccess.ProgrammerReadOnly, ConfAccess.GetConfigurationAccess("DriverId", algo));
			Assert.Equal(ConfigurationAccess.Programmer, ConfAccess.GetConfigurationAccess("AdapterId", algo));
			Assert.Equal(ConfigurationAccess.Hidden, ConfAccess.GetConfigurationAccess("SimulateDevice", algo));
			Assert.ThrowsAny<Exception>(() => ConfAccess.GetConfigurationAccess("NoSuchProperty", algo));
			Assert.Equal("DriverId", ConfAccess.GetVariableName(() => algo.DriverId));
		}
	}
}
