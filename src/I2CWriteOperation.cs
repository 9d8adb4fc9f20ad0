using System;
using System.Collections.ObjectModel;
using AlgoI2CPhy;
using DataIO.Viper.DriverInterface;
using DataIO.Viper.DriverInterface.Driver;
using AlbeRo.Logger;

namespace AlgoI2C
{
    /// <summary>
    /// Performs session-based I2C device(flash or EEPROM) program.
    /// </summary>
    [Serializable]
    public class I2CWriteOperation : IConsumeDataV3
    {
        /// <summary>
        /// Enabled starts true, so programming is on by default.
        /// </summary>
        private bool _enabled = true;
        #region Fields
        private readonly I2CParameters _parms;
        private readonly IAlgoI2CApi _api;
        protected readonly static FENBENOLogger Logger = FENBENOLogManager.GetCurrentClassLogger();
        #endregion Fields

        /// <summary>
        /// Create memory program operation
        /// </summary>
        /// <param name="api">I2C API to program flash from</param>
        /// <param name="parameters">Parameters relevant to the program and job</param>
        public I2CWriteOperation(IAlgoI2CApi api, I2CParameters parameters)
        {
            _parms = parameters;
            _api = api;
        }
        
        public long SliceSize
        {
            // Programming goes one page per slice, using PageSize from the job parameters.
            get { return _parms.PageSize; }
        }

        public bool Optional
        {
            get { return true; }

        }

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value;}
        }

        public string Name
        {
            get { return "Program"; }
        }

        /// <summary>
        /// Indicates that this operation can modify memory/device
        /// </summary>
        public bool ModifiesDevice
        {
            // Programming changes the device, so this reports true.
            get { return true; }
        }

        /// <summary>
        /// Indicates whether this operation should run in serial
        /// </summary>
        public bool RunSerial
        {
            get { return false; }
        }

        

        /// <summary>
        /// The write hooks are empty, so no data reaches the device through this operation yet.
        /// </summary>
        public void BeginWrite(IMultiSlice slice)
        {
        }

        public void EndWrite(IMultiSlice slice)
        {
        }

        public void BeginRange(IMemoryRegion region, long startSliceIndex)
        {
            Logger.Info("   DUT{0}  ****   I2C Write **** - BeginRange ", _parms.DutId);
            // The slice size is read and then discarded; the region is not kept.
            _ = region.SliceSizeBytes;
        }

        public void EndRange(int[] rangeCrcs)
        {
            Logger.Info("   DUT{0}  ****   I2C Write **** - EndRange ", _parms.DutId);
        }

        public void EndRange()
        {
        }

        /// <summary>
        /// Validation always passes, like the read and verify operations.
        /// </summary>
        public bool Validate(Collection<DriverValidationError> errors)
        {
            return true;
        }

        #region IDebugOperation Implementation

        /// <summary>
        /// Test reports false and the debug getters return null.
        /// </summary>
        public virtual bool Test(Collection<DriverValidationError> errors)
        {
            return false;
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
