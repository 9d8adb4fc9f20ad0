using System;
using System.Collections.ObjectModel;
using AlgoI2CPhy;
using AlbeRo.Logger;
using DataIO.Viper.DriverInterface.Driver;

namespace AlgoI2C
{
    /// <summary>
    /// Performs session-based I2C verify.
    /// </summary>
    [Serializable]
    public class SdVerifyOperation : IConsumeDataV3
    {
        #region Fields
        private readonly I2CParameters _parms;
        private readonly IAlgoI2CApi _api;
        protected readonly static FENBENOLogger Logger = FENBENOLogManager.GetCurrentClassLogger();
        #endregion Fields

        #region Implementation of IConsumeData
        /// <summary>
        /// Enabled starts true, so verify is on by default.
        /// </summary>
        private bool _enabled = true;
        public bool Enabled { get { return _enabled; } set { _enabled = value; } }
        public string Name
        {
            get { return "Verify"; }
        }

        /// <summary>
        /// Indicates that this operation can modify memory/device
        /// </summary>
        public bool ModifiesDevice
        {
            // Verify only compares data, so it never changes the device.
            get { return false; }
        }

        /// <summary>
        /// A slice is one device page, the same size the read and write operations use.
        /// </summary>
        public long SliceSize
        {
            get { return _parms.PageSize; }
        }
        #endregion Implementation of IConsumeData

        /// <summary>
        /// Create memory Verify operation
        /// </summary>
        /// <param name="api">I2C API to perform the verify operation</param>
        /// <param name="parameters">Parameters relevant to the device and job</param>
        public SdVerifyOperation(IAlgoI2CApi api, I2CParameters parameters)
        {
            _parms = parameters;
            _api = api;
        }

        /// <summary>
        /// The begin and end write hooks are empty, so no bytes are compared with the device yet.
        /// </summary>
        public void BeginWrite(IMultiSlice slice)
        {
        }

        public void EndWrite(IMultiSlice slice)
        {
        }

        public void BeginRange(IMemoryRegion region, long startSliceIndex)
        {
            Logger.Info("   DUT{0}  ****   I2C Verify **** - BeginRange ", _parms.DutId);
            // The slice size is read and then discarded; the region is not kept.
            _ = region.SliceSizeBytes;
        }

        public void EndRange(int[] rangeCrcs)
        {
            // The range CRCs passed in are not compared with anything; the call only logs.
            Logger.Info("   DUT{0}  ****   I2C Verify **** - EndRange ", _parms.DutId);
        }

        /// <summary>
        /// Unlike the read operation, this overload does not log the end of the range.
        /// </summary>
        public void EndRange()
        {
        }

        /// <summary>
        /// This is both region validation and device validation used during both the job validate phase and the pre-execute phase
        /// </summary>
        /// <param name="errors">A collection that can be used to return validation errors</param>
        /// <returns>true if valid, false if invalid</returns>
        public bool Validate(Collection<DriverValidationError> errors)
        {
            // Validation always passes, so a verify job is never rejected at this step.
            return true;
        }

        /// <summary>
        /// This operation is optional
        /// </summary>
        public bool Optional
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
