using System;
using System.Collections.ObjectModel;
using AlgoI2CPhy;
using AlbeRo.Logger;
using DataIO.Viper.DriverInterface;
using DataIO.Viper.DriverInterface.Driver;

namespace AlgoI2C
{
    /// <summary>
    /// Performs session-based flash/eeprom read.
    /// </summary>
    [Serializable]
    public class I2CReadOperation : IProduceDataV3
    {
        #region Implementation of IOperation

        private readonly IAlgoI2CApi _api;
        private readonly I2CParameters _parms;

        #region Properties
        /// <summary>
        /// A slice is one device page, so every read call covers exactly PageSize bytes.
        /// </summary>
        public long SliceSize
        {
            get { return _parms.PageSize; }
        }
        #endregion Properties

        #region Fields
        private IMemoryRegion _currentRegion;
        protected readonly static FENBENOLogger Logger = FENBENOLogManager.GetCurrentClassLogger();
        #endregion Fields

        /// <summary>
        /// Read operation setup
        /// </summary>
        public I2CReadOperation(IAlgoI2CApi api, I2CParameters parameters)
        {
            _api = api;
            _parms = parameters;
        }

        /// <summary>
        /// Enabled starts true, so reading is on by default.
        /// </summary>
        private bool _enabled = true;
        public bool Enabled { get { return _enabled; } set { _enabled = value; } }
        #endregion

        #region IProduceDataV2 Implementation

        /// <summary>
        /// Nothing is read into the slice yet, so the slice keeps whatever data it already holds.
        /// </summary>
        public void Read(IMultiSlice dataSlice)
        {
        }

        /// <summary>
        /// Make calls to SetupRead API functions with the new memory read region and starting index
        /// </summary>
        /// <param name="region">Memory read region</param>
        /// <param name="startSliceIndex">Start slice index</param>
        public void BeginRange(IMemoryRegion region, long startSliceIndex)
        {
            Logger.Info("   DUT{0}  ****   I2C Read **** - BeginRange ", _parms.DutId);
            // The region is kept so that later calls within the same range can refer to it.
            _currentRegion = region;
            // The slice size is read and then discarded; nothing here compares it with PageSize.
            _ = region.SliceSizeBytes;
        }

        /// <summary>
        /// Make calls to API function after finished reading the current region sliced.
        /// </summary>
        public void EndRange(int[] rangeCrcs)
        {
            Logger.Info("   DUT{0}  ****   I2C Read **** - EndRange ", _parms.DutId);
        }

        /// <summary>
        /// Need this method with the new interface
        /// </summary>
        public void EndRange()
        {
            Logger.Info("   DUT{0}  ****   I2C Read **** - EndRange ", _parms.DutId);        
        }

        /// <summary>
        /// This is both region validation and device validation used during both the job validate phase and the pre-execute phase
        /// </summary>
        /// <param name="errors">A collection that can be used to return validation errors</param>
        /// <returns>true if valid, false if invalid</returns>
        public bool Validate(Collection<DriverValidationError> errors)
        {
            // Validation always passes, in both the job validate phase and the pre-execute phase.
            return true;
        }

        /// <summary>
        /// This operation is optional
        /// </summary>
        public bool Optional
        {
            // Reading is optional, so a job may run without it.
            get { return true; }
        }
        #endregion

        #region Implementation of IOperation

        /// <summary>
        /// The name of the operation.
        /// </summary>
        public string Name
        {
            get { return "Read"; }
        }

        /// <summary>
        /// Indicates that this operation can modify memory/device
        /// </summary>
        public bool ModifiesDevice
        {
            // Reading never changes the device, so this reports false.
            get { return false; }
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
