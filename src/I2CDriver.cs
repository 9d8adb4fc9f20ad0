using System.ComponentModel;
using System.Linq.Expressions;

using AlgoI2CPhy;
using AlbeRo.Logger;
using DataIO.Viper.DriverInterface;
using DataIO.Viper.DriverInterface.Driver;
using IBaseDevice = DataIO.Viper.DriverInterface.IBaseDevice;


namespace AlgoI2C
{
    /// <summary>
    /// Process for this job
    /// </summary>
    public enum JobBceProcess
    {
        /// <summary>
        /// This enum has one member, so no blank check or erase step can be chosen for these
        /// devices.
        /// </summary>
        [Description("No BlankCheck or Erase for I2C memory")]
        None = 0,
    }

    /// <summary>
    /// Process for this job
    /// </summary>
    public enum JobProgVerifyProcess
    {
        /// <summary>
        /// The default value 0 runs both programming and verify; VerifyOnly leaves programming out.
        /// </summary>
        [Description("Programming and Verify")]
        ProgrammingVerify = 0,
        [Description("Verify Only")]
        VerifyOnly = 1,
    }

    /// <summary>
    /// Existed Operations in BCE Flow
    /// </summary>
    public enum JobBceProcessErase
    {
        [Description("No BlankCheck or Erase for I2C memeory")]
        None = 0,

        /// <summary>
        /// Erase is the only choice beyond None in this enum.
        /// </summary>
        [Description("Erase only")]
        Erase = 1,
    }

    /// <summary>
    /// Secure process for this job
    /// </summary>
    public enum JobSecureProcess
    {
        [Description("No Secure Verify for this device")]
        None = 0,
    }
}
