using System;
using System.Collections.ObjectModel;
using AlgoI2CPhy;
using DataIO.Viper.DriverInterface.Driver;

namespace AlgoI2C
{
    /// <summary>
    /// Performs device power-up, including:
    /// Apply VCC
    /// Apply VIO
    /// This is generally a one-time operation
    /// </summary>
    [Serializable]
    public class I2CPowerUpOperation : IRun, IOperation
    {
        #region Internals

        private readonly IAlgoI2CApi _api;

        public float VccVoltage { get; set; }


        public float VioVoltage { get; set; }


        #endregion


        /// <summary>
        /// Create memory power-up operation
        /// </summary>
        public I2CPowerUpOperation(IAlgoI2CApi api)
        {
            // Both supplies start at 3.3 V; callers may set either property before Run to change
            // the level.
            VccVoltage = 3.3f;
            VioVoltage = 3.3f;
            
            _api = api;
        }

        /// <summary>
        /// Run applies both supplies on every call and keeps no record of an earlier power-up.
        /// </summary>
        public void Run()
        {
            // VCC is raised before VIO, so the core supply is present before the I/O level is
            // driven.
            _api.VccPowerUp(VccVoltage);
            _api.VioPowerUp(VioVoltage);
        }

        public bool Validate(Collection<DriverValidationError> errors)
        {
            // No checks are made here, so this operation never reports a validation error.
            return true;
        }

        /// <summary>
        /// This operation is NOT optional
        /// </summary>
        public bool Optional
        {
            // Power-up cannot be left out of a job, since the later operations need a powered
            // device.
            get { return false; }
        }

        /// <summary>
        /// Enabled starts true, so power-up runs unless a caller turns it off.
        /// </summary>
        private bool _enabled = true;
        public bool Enabled { get { return _enabled; } set { _enabled = value; } }

        #region Implementation of IOperation

        /// <summary>
        /// The name of the operation.
        /// </summary>
        public string Name
        {
            get { return "Power Up"; }
        }

        /// <summary>
        /// Indicates that this operation can modify memory/device
        /// </summary>
        public bool ModifiesDevice
        {
            get { return true; }
        }

        /// <summary>
        /// Indicates whether this operation should run in serial
        /// </summary>
        public bool RunSerial
        {
            get { return false; }
        }

        #endregion

        #region IDebugOperation Implementation
        /// <summary>
        /// The debug members give no data: Test reports false and the getters return null.
        /// </summary>
        public virtual bool Test(Collection<DriverValidationError> errors)
        {
            return false;
        }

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
            return null;
        }
        #endregion IDebugOperation
    }
}
