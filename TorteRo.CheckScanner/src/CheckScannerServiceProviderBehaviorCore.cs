/*
 * Exposes a POS for .NET check-scanner control's properties as UnifiedPOS V1.4 service operations,
 * keyed by a consumer ID. Every operation first looks up that consumer's session context. It then
 * runs the actual property get or set on the session's device thread through
 * ExecuteOnWorkerThread, passing values in and out through captured variables. A
 * PosControlException raised along the way is logged and rethrown as a typed FaultException
 * carrying a UposException, whose error code comes from the Convert lookup. Any other exception is
 * logged and rethrown unchanged, and none of these operations keeps state of its own beyond what
 * the session context and base class hold.
 */
using System;
using System.ServiceModel;

namespace TorteRo.CheckScanner
{
    public partial class CheckScannerServiceProviderBehaviorCore : TorteRo.Common.ServiceProviderBehavior, UnifiedPOS.CheckScanner.V1_4.CheckScanner, IDisposable
    {
        /// <summary>
        /// Description text supplied at construction. None of the property wrappers in this region
        /// reads it, so a different value does not change their results.
        /// </summary>
        private string _deviceControlDescription;
        /// <summary>
        /// Version of the device control, kept as the UnifiedPOS V1_4 version type. It is written
        /// only by the public constructor.
        /// </summary>
        private UnifiedPOS.CheckScanner.V1_4.UposVersion _deviceControlVersion;
        /// <summary>
        /// Second version value given to the constructor, stored apart from the device control
        /// version. Like the other fields it is written once and not read by the property wrappers
        /// below.
        /// </summary>
        private UnifiedPOS.CheckScanner.V1_4.UposVersion _wsposVersion;

        /// <summary>
        /// Private and empty, so code outside the class cannot create an instance without supplying
        /// the description, both versions and the timeout check period.
        /// </summary>
        private CheckScannerServiceProviderBehaviorCore() { }
        /// <summary>
        /// The only public way to build the object. providerSessionTimeoutCheckPeriod goes
        /// unchanged to the base class constructor and is not stored here. The other three
        /// arguments are copied into fields with no validation, so null or default values are kept
        /// exactly as given.
        /// </summary>
        public CheckScannerServiceProviderBehaviorCore(string deviceControlDescription, UnifiedPOS.CheckScanner.V1_4.UposVersion deviceControlVersion, UnifiedPOS.CheckScanner.V1_4.UposVersion wsposVersion, int providerSessionTimeoutCheckPeriod)
            : base(providerSessionTimeoutCheckPeriod)
        {
            this._deviceControlDescription = deviceControlDescription;
            this._deviceControlVersion = deviceControlVersion;
            this._wsposVersion = wsposVersion;
        }

        #region Device common properties

        /// <summary>
        /// Returns the device's DataCount for the consumer's session. Every getter below follows
        /// the same pattern: resolve the session, read one property on the device thread, then
        /// return the value the delegate captured.
        /// </summary>
        public virtual int GetDataCount(string ConsumerID)
        {
            try
            {
                // Starts at 0 and is overwritten inside the delegate. The method returns it right
                // after ExecuteOnWorkerThread, so the result is the device value only if the
                // delegate has run by the time that call returns; otherwise 0 comes back.
                int ret = 0;
                // Resolves the caller's session from ConsumerID. A PosControlException from this
                // lookup gets the same fault mapping as a device error, and any other exception
                // takes the log-and-rethrow path.
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                // The device is touched only inside this delegate, so the property access runs on
                // the session's device thread rather than the service call thread. The closure
                // captures both ret and sessionContext.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    // ConcretizationDevice supplies the object whose DataCount is read. The value
                    // reaches the caller only through the captured ret.
                    ret = ConcretizationDevice(sessionContext.Device).DataCount;
                });

                // Reached only if neither the lookup nor the worker call threw. The catch blocks
                // below either throw a fault or rethrow, so no path returns a partial result.
                return ret;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                // GetCurrentMethod names the method being logged, here GetDataCount, so log lines
                // from the many identical catch blocks can be told apart.
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                // Builds the UnifiedPOS fault detail that the service contract sends back to the
                // client in place of the POS for .NET exception.
                UnifiedPOS.CheckScanner.V1_4.UposException uposException = new UnifiedPOS.CheckScanner.V1_4.UposException();
                // Convert is indexed by the POS for .NET error code, and its entry is cast to the
                // V1_4 ErrorCode enum. The cast does not check the value, so whatever number the
                // lookup yields is sent as the error code.
                uposException.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                // The extended code is copied over untouched, so device-specific detail survives
                // the mapping.
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                // FaultException of UposException lets WCF send the detail to the client as a
                // typed fault. The original message becomes the fault reason, while the
                // PosControlException itself, with its stack trace, stays on the service side.
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                // Anything other than a PosControlException, including failures from the worker
                // thread call or the session lookup, is only logged here.
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                // The bare throw keeps the original stack trace. Such exceptions reach WCF as they
                // are, not as a UposException fault.
                throw;
            }
        }


        /// <summary>
        /// Reads DataEventEnabled for the consumer's device. False is returned if the delegate
        /// never assigns ret.
        /// </summary>
        public virtual bool GetDataEventEnabled(string ConsumerID)
        {
            try
            {
                bool ret = false;
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    // Same thread hop as GetDataCount: the boolean is read on the device thread
                    // and carried back through the captured local.
                    ret = ConcretizationDevice(sessionContext.Device).DataEventEnabled;
                });

                return ret;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                // Logged under GetDataEventEnabled, then mapped exactly as in GetDataCount.
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException uposException = new UnifiedPOS.CheckScanner.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }


        /// <summary>
        /// Writes DataEventEnabled on the consumer's device. Setters follow the getter pattern but
        /// have nothing to return, so success shows only as a return without a fault.
        /// </summary>
        public virtual void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    // The parameter is captured by the delegate and assigned on the device thread.
                    // A PosControlException from this assignment is what the catch below turns
                    // into a fault.
                    ConcretizationDevice(sessionContext.Device).DataEventEnabled = DataEventEnabled;
                });

            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                // Logged under SetDataEventEnabled, then mapped as in the getters, so a rejected
                // write reaches the client as a UposException fault.
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException uposException = new UnifiedPOS.CheckScanner.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }


        /// <summary>
        /// Reads AutoDisable from the device, using the same lookup, thread hop and error mapping
        /// as the other getters.
        /// </summary>
        public virtual bool GetAutoDisable(string ConsumerID)
        {
            try
            {
                bool ret = false;
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    ret = ConcretizationDevice(sessionContext.Device).AutoDisable;
                });

                return ret;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException uposException = new UnifiedPOS.CheckScanner.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }


        /// <summary>
        /// Writes AutoDisable through the device thread.
        /// </summary>
        public virtual void SetAutoDisable(string ConsumerID, bool AutoDisable)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    // The value is passed through without any check here, so any range or state
                    // checks happen in the device object's setter.
                    ConcretizationDevice(sessionContext.Device).AutoDisable = AutoDisable;
                });

            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException uposException = new UnifiedPOS.CheckScanner.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }


        /// <summary>
        /// Reports whether the device can generate file IDs on its own. Like the other capability
        /// getters, it takes no input besides ConsumerID.
        /// </summary>
        public virtual bool GetCapAutoGenerateFileID(string ConsumerID)
        {
            try
            {
                bool ret = false;
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    // The contract operation spells the name FileID, while the device property is
                    // CapAutoGenerateFileId. This line is the only place the two names are paired.
                    ret = ConcretizationDevice(sessionContext.Device).CapAutoGenerateFileId;
                });

                return ret;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException uposException = new UnifiedPOS.CheckScanner.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }


        /// <summary>
        /// Reports CapAutoGenerateImageTagData, read on the device thread like the other capability
        /// flags.
        /// </summary>
        public virtual bool GetCapAutoGenerateImageTagData(string ConsumerID)
        {
            try
            {
                bool ret = false;
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    ret = ConcretizationDevice(sessionContext.Device).CapAutoGenerateImageTagData;
                });

                return ret;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException uposException = new UnifiedPOS.CheckScanner.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }


        /// <summary>
        /// Reports CapAutoSize from the device. On a mapped error the client gets a fault rather
        /// than a false value.
        /// </summary>
        public virtual bool GetCapAutoSize(string ConsumerID)
        {
            try
            {
                bool ret = false;
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    ret = ConcretizationDevice(sessionContext.Device).CapAutoSize;
                });

                return ret;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException uposException = new UnifiedPOS.CheckScanner.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }


        /// <summary>
        /// Returns CapColor as a plain int, because the contract carries it as int while the device
        /// property is cast from its own type.
        /// </summary>
        public virtual int GetCapColor(string ConsumerID)
        {
            try
            {
                int ret = 0;
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    // The cast to int keeps the underlying number, so the client receives the
                    // device's value unchanged as an integer.
                    ret = (int)ConcretizationDevice(sessionContext.Device).CapColor;
                });

                return ret;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException uposException = new UnifiedPOS.CheckScanner.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }


        /// <summary>
        /// Reports whether concurrent MICR reading is supported.
        /// </summary>
        public virtual bool GetCapConcurrentMICR(string ConsumerID)
        {
            try
            {
                bool ret = false;
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    // The contract name uses MICR, while the device property is CapConcurrentMicr.
                    // The two spellings are paired here.
                    ret = ConcretizationDevice(sessionContext.Device).CapConcurrentMicr;
                });

                return ret;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException uposException = new UnifiedPOS.CheckScanner.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }


        /// <summary>
        /// Reports CapDefineCropArea from the device.
        /// </summary>
        public virtual bool GetCapDefineCropArea(string ConsumerID)
        {
            try
            {
                bool ret = false;
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    ret = ConcretizationDevice(sessionContext.Device).CapDefineCropArea;
                });

                return ret;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException uposException = new UnifiedPOS.CheckScanner.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }


        /// <summary>
        /// Returns CapImageFormat as an int, converted the same way as CapColor.
        /// </summary>
        public virtual int GetCapImageFormat(string ConsumerID)
        {
            try
            {
                int ret = 0;
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    // The device's value is cast to int here, so the client sees its underlying
                    // number.
                    ret = (int)ConcretizationDevice(sessionContext.Device).CapImageFormat;
                });

                return ret;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException uposException = new UnifiedPOS.CheckScanner.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }


        /// <summary>
        /// Reports CapImageTagData from the device thread.
        /// </summary>
        public virtual bool GetCapImageTagData(string ConsumerID)
        {
            try
            {
                bool ret = false;
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    ret = ConcretizationDevice(sessionContext.Device).CapImageTagData;
                });

                return ret;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException uposException = new UnifiedPOS.CheckScanner.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }


        /// <summary>
        /// Reports whether the scanner has a MICR device.
        /// </summary>
        public virtual bool GetCapMICRDevice(string ConsumerID)
        {
            try
            {
                bool ret = false;
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    // The device property is CapMicrDevice, while the contract operation spells it
                    // MICR.
                    ret = ConcretizationDevice(sessionContext.Device).CapMicrDevice;
                });

                return ret;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException uposException = new UnifiedPOS.CheckScanner.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }


        /// <summary>
        /// Reports CapStoreImageFiles from the device.
        /// </summary>
        public virtual bool GetCapStoreImageFiles(string ConsumerID)
        {
            try
            {
                bool ret = false;
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    ret = ConcretizationDevice(sessionContext.Device).CapStoreImageFiles;
                });

                return ret;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException uposException = new UnifiedPOS.CheckScanner.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }



        /// <summary>
        /// Reports CapValidationDevice, read and mapped like the other capability flags.
        /// </summary>
        public virtual bool GetCapValidationDevice(string ConsumerID)
        {
            try
            {
                bool ret = false;
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    ret = ConcretizationDevice(sessionContext.Device).CapValidationDevice;
                });

                return ret;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException uposException = new UnifiedPOS.CheckScanner.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }


        /// <summary>
        /// Returns the current Color setting as an int, using the same cast to int as GetCapColor.
        /// </summary>
        public virtual int GetColor(string ConsumerID)
        {
            try
            {
                int ret = 0;
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    ret = (int)ConcretizationDevice(sessionContext.Device).Color;
                });

                return ret;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException uposException = new UnifiedPOS.CheckScanner.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }


        /// <summary>
        /// Sets Color from an int supplied by the client.
        /// </summary>
        public virtual void SetColor(string ConsumerID, int Color)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    // Casting an int to CheckColors does not check that the number is a defined
                    // member; for example, 7 becomes (CheckColors)7 as is. Whether that value is
                    // accepted is up to the device's Color setter, and a PosControlException it
                    // raises is mapped below.
                    ConcretizationDevice(sessionContext.Device).Color = (Microsoft.PointOfService.CheckColors)Color;
                });

            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException uposException = new UnifiedPOS.CheckScanner.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }


        /// <summary>
        /// Reads the ConcurrentMicr setting, not the capability, which GetCapConcurrentMICR
        /// reports.
        /// </summary>
        public virtual bool GetConcurrentMICR(string ConsumerID)
        {
            try
            {
                bool ret = false;
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    // The device spells it ConcurrentMicr, while the contract spells it
                    // ConcurrentMICR.
                    ret = ConcretizationDevice(sessionContext.Device).ConcurrentMicr;
                });

                return ret;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException uposException = new UnifiedPOS.CheckScanner.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }


        /// <summary>
        /// Writes ConcurrentMicr on the device thread.
        /// </summary>
        public virtual void SetConcurrentMICR(string ConsumerID, bool ConcurrentMICR)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    // The boolean is assigned as given. Any refusal, for example when the
                    // capability is absent, can only come from the device setter as a
                    // PosControlException.
                    ConcretizationDevice(sessionContext.Device).ConcurrentMicr = ConcurrentMICR;
                });

            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException uposException = new UnifiedPOS.CheckScanner.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }


        /// <summary>
        /// Returns CropAreaCount. This is 0 if the delegate does not set ret, the same default as a
        /// device reporting no crop areas, so the two cases look alike to the caller.
        /// </summary>
        public virtual int GetCropAreaCount(string ConsumerID)
        {
            try
            {
                int ret = 0;
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    ret = ConcretizationDevice(sessionContext.Device).CropAreaCount;
                });

                return ret;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException uposException = new UnifiedPOS.CheckScanner.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }


        /// <summary>
        /// Reads DocumentHeight from the device as an int.
        /// </summary>
        public virtual int GetDocumentHeight(string ConsumerID)
        {
            try
            {
                int ret = 0;
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    ret = ConcretizationDevice(sessionContext.Device).DocumentHeight;
                });

                return ret;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException uposException = new UnifiedPOS.CheckScanner.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }


        /// <summary>
        /// Writes DocumentHeight through the device thread.
        /// </summary>
        public virtual void SetDocumentHeight(string ConsumerID, int DocumentHeight)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    // Zero, negative and very large values are passed through without any check
                    // here. Rejection, if any, comes from the device setter and is reported
                    // through the fault mapping below.
                    ConcretizationDevice(sessionContext.Device).DocumentHeight = DocumentHeight;
                });

            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.CheckScanner.V1_4.UposException uposException = new UnifiedPOS.CheckScanner.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        #endregion Device common properties

    }
}
