/*
 * Exposes a UPOS signature capture device as a WS-POS service. Each operation resolves a session
 * by ConsumerID, runs its device access in a delegate on that session's worker thread, and turns a
 * device-library PosControlException into a typed UposException fault through the Convert table.
 * OpenSession, OpenDevice, CloseDevice and CloseSession make up the session lifecycle, and
 * DisposeDevice freezes events and waits out running handlers before Close. Device events go
 * either to the client's callback channel, on a joined thread that retries network timeouts, or
 * into the session for PollForUPOSEvent, held there until SetEventResponse answers or a timeout
 * passes.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.ServiceModel;
using TorteRo.Common;
using SignatureCaptureContract = UnifiedPOS.SignatureCapture;
using SignatureCaptureEvents = UnifiedPOS.SignatureCaptureEvents;

namespace TorteRo.SignatureCapture
{
    /// <summary>
    /// This is the WS-POS signature capture endpoint. Each consumer session owns one device and one
    /// worker thread. Events reach the client through a callback channel when an endpoint address
    /// is given at OpenSession, and otherwise through PollForUPOSEvent and SetEventResponse.
    /// </summary>
    public class SignatureCaptureServiceProviderBehaviorCore : ServiceProviderBehavior, SignatureCaptureContract.V1_4.SignatureCapture, IDisposable
    {
        /// <summary>
        /// Read only by GetDeviceControlDescription. That method returns it after a session check
        /// without consulting the device, so it is available even before OpenDevice and after
        /// CloseDevice.
        /// </summary>
        private string _deviceControlDescription;
        /// <summary>
        /// Returned unchanged by GetDeviceControlVersion for every session. By contrast,
        /// GetDeviceServiceVersion builds a new UposVersion from the opened device's
        /// ServiceObjectVersion on each call.
        /// </summary>
        private SignatureCaptureContract.V1_4.UposVersion _deviceControlVersion;
        /// <summary>
        /// Served by GetWSPOSVersion, the only operation here that takes no ConsumerID. It
        /// therefore answers without a session, without a device, and without any logging.
        /// </summary>
        private SignatureCaptureContract.V1_4.UposVersion _wsposVersion;

        /// <summary>
        /// The parameterless constructor is private, so instances are created only with the
        /// description, versions and timeout period.
        /// </summary>
        private SignatureCaptureServiceProviderBehaviorCore()
        {
        }

        /// <summary>
        /// The description and versions are fixed for the provider's lifetime and are returned
        /// without consulting the device. The timeout-check period is handed to the base class.
        /// </summary>
        public SignatureCaptureServiceProviderBehaviorCore(string deviceControlDescription, SignatureCaptureContract.V1_4.UposVersion deviceControlVersion, SignatureCaptureContract.V1_4.UposVersion wsposVersion, int providerSessionTimeoutCheckPeriod)
            : base(providerSessionTimeoutCheckPeriod)
        {
            // None of the three values is checked. A null description or version is stored as it
            // is and later handed to clients as null.
            _deviceControlDescription = deviceControlDescription;
            _deviceControlVersion = deviceControlVersion;
            _wsposVersion = wsposVersion;
        }

        #region SignatureCapture default logic

        #region Properties

        /// <summary>
        /// Reads the device's DataCount. This method has the shape that every device-facing
        /// operation below repeats: look up the session, build a TargetMethod delegate that writes
        /// into a captured local, run it with ExecuteOnWorkerThread, and return the local. Two
        /// catch blocks follow, one that translates library errors into UPOS faults and one that
        /// logs everything else and rethrows it.
        /// </summary>
        public virtual Int32 GetDataCount(string ConsumerID)
        {
            try
            {
                // Zero is only the starting value of the captured local. If the device read fails,
                // the exception leaves the method before the return, so a client never receives
                // this zero in place of an error.
                Int32 value = 0;
                // The session is resolved on the calling thread, outside the delegate. A lookup
                // failure therefore happens before the worker thread is involved and goes straight
                // to the catch blocks below.
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    value = ConcretizationDevice(sessionContext.Device).DataCount;
                };
                // Every device access runs through the session's worker thread. A failure inside
                // the delegate must come back out of ExecuteOnWorkerThread for the catch blocks
                // below to map it.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
                // Reading value here depends on ExecuteOnWorkerThread not returning before the
                // delegate has finished. Otherwise the zero set above could be returned in place
                // of the device's count.
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                // Logging comes first, so the library exception is recorded with its own error
                // code and stack even if the translation that follows throws.
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                // The library error code is mapped to the contract enum, and ErrorCodeExtended and
                // the message are carried into a typed UPOS fault so the client sees the original
                // error.
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                // The typed FaultException lets a WCF client catch FaultException of UposException
                // and read ErrorCode and ErrorCodeExtended from the detail. The library's message
                // becomes the fault reason text.
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                // Other exceptions, including faults already thrown by ConcretizationDevice, are
                // logged and rethrown unchanged.
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads DataEventEnabled from the device. A data handler can set this back to true when
        /// the client's DataContainedEvent response, or the polling-mode flag, asks for it, so a
        /// later read here may show that change.
        /// </summary>
        public virtual Boolean GetDataEventEnabled(string ConsumerID)
        {
            try
            {
                // The false start value is never returned on failure, because any exception skips
                // the return below.
                Boolean value = false;
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    value = ConcretizationDevice(sessionContext.Device).DataEventEnabled;
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                // Worked example: a PosControlException with ErrorCode.Disabled is looked up in
                // Convert and yields the contract's ErrorCode.Disabled. The client then receives a
                // fault whose detail has ErrorCode Disabled and the original ErrorCodeExtended. An
                // exception thrown by this lookup leaves the catch block itself, so the general
                // catch below does not log it.
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Writes DataEventEnabled on the worker thread. The callback-mode handler re-enables data
        /// events only in the DataContainedEvent form, so with plain DataEvent delivery the client
        /// decides itself when to call this again.
        /// </summary>
        public virtual void SetDataEventEnabled(string ConsumerID, Boolean DataEventEnabled)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    // Only the device holds this setting. The service keeps no copy of it, so
                    // GetDataEventEnabled asks the device again on every call.
                    ConcretizationDevice(sessionContext.Device).DataEventEnabled = DataEventEnabled;
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                // If the device rejects the new value with a PosControlException, Convert maps its
                // error code. For example, Illegal becomes the contract's Illegal, and the client
                // sees a fault carrying that code.
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads AutoDisable from the device on every call. No value is cached in the session.
        /// </summary>
        public virtual Boolean GetAutoDisable(string ConsumerID)
        {
            try
            {
                Boolean value = false;
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    value = ConcretizationDevice(sessionContext.Device).AutoDisable;
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                // The Closed code reported here by the library and the Closed fault that
                // ConcretizationDevice raises when no device exists reach the client with the same
                // ErrorCode. The client therefore sees one code for both cases.
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Sets AutoDisable on the device. Like every setter here, it returns nothing and reports a
        /// rejected value only as a fault.
        /// </summary>
        public virtual void SetAutoDisable(string ConsumerID, Boolean AutoDisable)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    ConcretizationDevice(sessionContext.Device).AutoDisable = AutoDisable;
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                // Example: if the device answers ErrorCode.NotClaimed, the fault detail reads
                // NotClaimed, and ErrorCodeExtended is whatever extra value the device put in the
                // exception.
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Capability reads still need an opened device. With no device, ConcretizationDevice
        /// throws a Closed fault rather than this method returning false.
        /// </summary>
        public virtual Boolean GetCapDisplay(string ConsumerID)
        {
            try
            {
                Boolean value = false;
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    value = ConcretizationDevice(sessionContext.Device).CapDisplay;
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reports whether RealTimeDataEnabled is supported. SetRealTimeDataEnabled does not check
        /// this value first, so any refusal comes from the device as a PosControlException.
        /// </summary>
        public virtual Boolean GetCapRealTimeData(string ConsumerID)
        {
            try
            {
                Boolean value = false;
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    value = ConcretizationDevice(sessionContext.Device).CapRealTimeData;
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Same shape as the other Boolean capability getters: a false start value that the
        /// device's value replaces on the worker thread.
        /// </summary>
        public virtual Boolean GetCapUserTerminated(string ConsumerID)
        {
            try
            {
                Boolean value = false;
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    value = ConcretizationDevice(sessionContext.Device).CapUserTerminated;
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns MaximumX as the device gives it. GetPointArray copies coordinates without
        /// scaling or clipping, so both values are in the device's own coordinate units.
        /// </summary>
        public virtual Int32 GetMaximumX(string ConsumerID)
        {
            try
            {
                Int32 value = 0;
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    value = ConcretizationDevice(sessionContext.Device).MaximumX;
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The Y-axis counterpart of GetMaximumX, read the same way on the worker thread.
        /// </summary>
        public virtual Int32 GetMaximumY(string ConsumerID)
        {
            try
            {
                Int32 value = 0;
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    value = ConcretizationDevice(sessionContext.Device).MaximumY;
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Copies the device's point array into the contract's PointList, with one contract Point
        /// per device point and the order kept.
        /// </summary>
        public virtual SignatureCaptureContract.V1_4.PointList GetPointArray(string ConsumerID)
        {
            try
            {
                // The list is filled inside the delegate and returned afterwards.
                // ExecuteOnWorkerThread must therefore complete the delegate before it returns.
                SignatureCaptureContract.V1_4.PointList result = new SignatureCaptureContract.V1_4.PointList();
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    // PointArray is read once into a local, so every point in the result comes
                    // from a single property read on the device.
                    System.Drawing.Point[] devicePoints = ConcretizationDevice(sessionContext.Device).PointArray;
                    // This throws if the device returns a null PointArray. An empty array yields
                    // an empty list.
                    foreach (var item in devicePoints)
                    {
                        // Example: a device point at (120, 45) becomes a contract Point with X 120
                        // and Y 45. A point beyond MaximumX or MaximumY is copied as it is.
                        SignatureCaptureContract.V1_4.Point pointType = new SignatureCaptureContract.V1_4.Point();
                        pointType.X = item.X;
                        pointType.Y = item.Y;
                        result.Add(pointType);
                    }
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
                return result;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns the raw signature bytes as the device supplies them. This method neither copies
        /// nor converts the array.
        /// </summary>
        public virtual System.Byte[] GetRawData(string ConsumerID)
        {
            try
            {
                // Unlike the Boolean and integer getters, the start value here is null, and a null
                // from the device also reaches the client as null.
                System.Byte[] value = null;
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    value = ConcretizationDevice(sessionContext.Device).RawData;
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads RealTimeDataEnabled from the device. Nothing is cached in the service.
        /// </summary>
        public virtual Boolean GetRealTimeDataEnabled(string ConsumerID)
        {
            try
            {
                Boolean value = false;
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    value = ConcretizationDevice(sessionContext.Device).RealTimeDataEnabled;
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Sets RealTimeDataEnabled on the device. The event handlers in this class forward
        /// whatever data events the device raises, whatever this setting is.
        /// </summary>
        public virtual void SetRealTimeDataEnabled(string ConsumerID, Boolean RealTimeDataEnabled)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    ConcretizationDevice(sessionContext.Device).RealTimeDataEnabled = RealTimeDataEnabled;
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads CapPowerReporting and maps the library enum to the contract enum through Convert.
        /// </summary>
        public virtual SignatureCaptureContract.V1_4.PowerReporting GetCapPowerReporting(string ConsumerID)
        {
            try
            {
                // None is only a placeholder. The delegate either replaces it with the mapped
                // device value or throws.
                SignatureCaptureContract.V1_4.PowerReporting value = SignatureCaptureContract.V1_4.PowerReporting.None;
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    // The device enum is mapped to the contract enum through Convert. A value not
                    // in the table throws.
                    value = (SignatureCaptureContract.V1_4.PowerReporting)Convert[ConcretizationDevice(sessionContext.Device).CapPowerReporting];
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                // Example: if reading CapPowerReporting fails with ErrorCode.NoHardware, the
                // client gets a fault whose detail says NoHardware, and the placeholder None is
                // never returned.
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Starts a capture with the named form. FormName goes to the device unchecked, so a name
        /// the device rejects surfaces as a PosControlException and is mapped to a fault below.
        /// </summary>
        public virtual void BeginCapture(string ConsumerID, string FormName)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    ConcretizationDevice(sessionContext.Device).BeginCapture(FormName);
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Ends the capture on the device. This call returns nothing; the points and raw data are
        /// read separately through GetPointArray and GetRawData.
        /// </summary>
        public virtual void EndCapture(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    ConcretizationDevice(sessionContext.Device).EndCapture();
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Clears buffered input on the device. This call does not signal SetEventResponseCalled,
        /// so a polling-mode data handler that is already waiting for a response keeps waiting.
        /// </summary>
        public virtual void ClearInput(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    ConcretizationDevice(sessionContext.Device).ClearInput();
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Lets the client call ClearInputProperties directly. The data handlers call the same
        /// device method when a DataContainedEvent response sets CallClearInputProperties.
        /// </summary>
        public virtual void ClearInputProperties(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    ConcretizationDevice(sessionContext.Device).ClearInputProperties();
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Runs a health check at the requested level. The resulting text is not returned here; the
        /// client reads it afterwards through GetCheckHealthText.
        /// </summary>
        public virtual void CheckHealth(string ConsumerID, SignatureCaptureContract.V1_4.HealthCheckLevel Level)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    // The contract level is mapped to the library's HealthCheckLevel before the
                    // call.
                    ConcretizationDevice(sessionContext.Device).CheckHealth((Microsoft.PointOfService.HealthCheckLevel)Convert[Level]);
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                // Example: if CheckHealth at the Interactive level fails with ErrorCode.Illegal,
                // the client receives an Illegal fault, and ErrorCodeExtended carries any extra
                // code the device supplied.
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Claims the device, passing the client's timeout unchanged. GetEncryptedClaimedConsumerID
        /// later finds the claiming session by reading Claimed on each session's device.
        /// </summary>
        public virtual void Claim(string ConsumerID, Int32 Timeout)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    ConcretizationDevice(sessionContext.Device).Claim(Timeout);
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Sends a DirectIO command. The object argument travels as ARTS binary on the wire and as
        /// a string on the device, so it is converted on the way in and again on the way out.
        /// </summary>
        public virtual SignatureCaptureContract.V1_4.DirectIOData DirectIO(string ConsumerID, Int32 Command, Int32 Data, object Obj)
        {
            try
            {
                // The new DirectIOData is replaced by the device's result inside the delegate. It
                // matters only if the delegate never assigns res.
                var res = new Microsoft.PointOfService.DirectIOData();
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    // The cast requires Obj to be a string or null. The ARTS binary form is
                    // converted to the device's string form, using the session's legacy and
                    // code-page settings.
                    var str = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)Obj);
                    // Command and Data go to the device as plain integers; only the object
                    // argument is converted.
                    res = ConcretizationDevice(sessionContext.Device).DirectIO(Command, Data, str);
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);

                // The DirectIO result object is converted back to ARTS binary outside the worker
                // thread, after the device call has finished.
                return new SignatureCaptureContract.V1_4.DirectIOData
                {
                    Data = res.Data
                    , Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)res.Object)
                };
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Releases the claim. The delegate runs the whole freeze, wait, release and restore
        /// sequence on the worker thread, so no other delegate for this session runs on that thread
        /// in the middle of it.
        /// </summary>
        public virtual void Release(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    // The FreezeEvents value is saved, and events are frozen, so that no handler
                    // is running on the device when Release runs. It is restored afterwards,
                    // because FreezeEvents belongs to the client's settings, not to the claim.
                    bool freezeEventsSave = ConcretizationDevice(sessionContext.Device).FreezeEvents;
                    ConcretizationDevice(sessionContext.Device).FreezeEvents = true;
                    // This must follow the freeze. A handler already in progress could otherwise
                    // be blocked waiting for a client response while the claim is dropped.
                    base.WaitForEventHandlerReturned(sessionContext);
                    // The try/finally restores FreezeEvents even when Release or the file cleanup
                    // throws, so a failed release does not leave the client's events frozen.
                    try
                    {
                        ConcretizationDevice(sessionContext.Device).Release();
                        // Temporary files created for firmware operations are removed once the claim
                        // is released.
                        base.DeleteAsyncTemporaryFiles(sessionContext);
                    }
                    finally
                    {
                        ConcretizationDevice(sessionContext.Device).FreezeEvents = freezeEventsSave;
                    }
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Only the Name of each statistic entry is used for a reset; any Value sent with it is
        /// ignored.
        /// </summary>
        public virtual void ResetStatistics(string ConsumerID, SignatureCaptureContract.V1_4.StatisticList StatisticsBuffer)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    Microsoft.PointOfService.SignatureCapture device = ConcretizationDevice(sessionContext.Device);
                    List<string> buffer = new List<string>();
                    // A null StatisticsBuffer makes this foreach throw NullReferenceException
                    // inside the delegate. That exception reaches the client through the general
                    // catch, without UPOS mapping.
                    foreach (SignatureCaptureContract.V1_4.Statistic st in StatisticsBuffer)
                    {
                        buffer.Add(st.Name);
                    }
                    // An empty list resets everything. A single name may be a category selector,
                    // where "" means all statistics, "M_" manufacturer statistics and "U_" UPOS
                    // statistics, or else one statistic by name. Two or more names are passed
                    // through as a list.
                    switch (buffer.Count)
                    {
                        case 0:
                            device.ResetStatistics();
                            break;
                        case 1:
                            string name = buffer[0];
                            switch (name)
                            {
                                case "":
                                    device.ResetStatistics(Microsoft.PointOfService.StatisticCategories.All);
                                    break;
                                case "M_":
                                    device.ResetStatistics(Microsoft.PointOfService.StatisticCategories.Manufacturer);
                                    break;
                                case "U_":
                                    device.ResetStatistics(Microsoft.PointOfService.StatisticCategories.Upos);
                                    break;
                                default:
                                    device.ResetStatistic(name);
                                    break;
                            }
                            break;
                        default:
                            // With two or more entries, a category selector such as "M_" is passed
                            // to the device as an ordinary name and is not turned into a category.
                            device.ResetStatistics(buffer.ToArray());
                            break;
                    }
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Retrieves statistics as the device's string result, using the same name dispatch as
        /// ResetStatistics.
        /// </summary>
        public virtual string RetrieveStatistics(string ConsumerID, SignatureCaptureContract.V1_4.StatisticList StatisticsBuffer)
        {
            try
            {
                // res starts as null and is replaced by the device's string. A device that returns
                // null gives the client null.
                string res = null;
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    Microsoft.PointOfService.SignatureCapture device = ConcretizationDevice(sessionContext.Device);
                    List<string> buffer = new List<string>();
                    foreach (SignatureCaptureContract.V1_4.Statistic st in StatisticsBuffer)
                    {
                        buffer.Add(st.Name);
                    }
                    // The dispatch is the same as in ResetStatistics: empty means all, a single
                    // entry may be "", "M_" or "U_" to select a category, and several entries name
                    // individual statistics.
                    switch (buffer.Count)
                    {
                        case 0:
                            res = device.RetrieveStatistics();
                            break;
                        case 1:
                            string name = buffer[0];
                            switch (name)
                            {
                                case "":
                                    res = device.RetrieveStatistics(Microsoft.PointOfService.StatisticCategories.All);
                                    break;
                                case "M_":
                                    res = device.RetrieveStatistics(Microsoft.PointOfService.StatisticCategories.Manufacturer);
                                    break;
                                case "U_":
                                    res = device.RetrieveStatistics(Microsoft.PointOfService.StatisticCategories.Upos);
                                    break;
                                default:
                                    res = device.RetrieveStatistic(name);
                                    break;
                            }
                            break;
                        default:
                            // Example: names A and B go to the device as a two-element array, and
                            // the one string the device returns is passed back unchanged.
                            res = device.RetrieveStatistics(buffer.ToArray());
                            break;
                    }
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);

                return res;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Updates statistics with values supplied by the client. Unlike Reset and Retrieve, both
        /// the Name and the Value of each entry are used.
        /// </summary>
        public virtual void UpdateStatistics(string ConsumerID, SignatureCaptureContract.V1_4.StatisticList StatisticsBuffer)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    Microsoft.PointOfService.SignatureCapture device = ConcretizationDevice(sessionContext.Device);
                    List<Microsoft.PointOfService.Statistic> buffer = new List<Microsoft.PointOfService.Statistic>();
                    foreach (SignatureCaptureContract.V1_4.Statistic stType in StatisticsBuffer)
                    {
                        // Each contract entry becomes a library Statistic built from its name and
                        // value. Duplicate names are not checked here and are passed on as they
                        // are.
                        buffer.Add(new Microsoft.PointOfService.Statistic(stType.Name, stType.Value));
                    }
                    // Unlike Reset and Retrieve, an empty list is passed as an empty array. A
                    // single entry whose name is a category selector applies its value to that
                    // whole category.
                    switch (buffer.Count)
                    {
                        case 0:
                            device.UpdateStatistics(buffer.ToArray());
                            break;
                        case 1:
                            Microsoft.PointOfService.Statistic st = buffer[0];
                            switch (st.Name)
                            {
                                case "":
                                    // Example: a single entry named "" with value 0 applies 0
                                    // across all statistics, while the same entry named "U_"
                                    // applies only to the UPOS statistics.
                                    device.UpdateStatistics(Microsoft.PointOfService.StatisticCategories.All, st.Value);
                                    break;
                                case "M_":
                                    device.UpdateStatistics(Microsoft.PointOfService.StatisticCategories.Manufacturer, st.Value);
                                    break;
                                case "U_":
                                    device.UpdateStatistics(Microsoft.PointOfService.StatisticCategories.Upos, st.Value);
                                    break;
                                default:
                                    device.UpdateStatistic(st.Name, st.Value);
                                    break;
                            }
                            break;
                        default:
                            // With two or more entries, each named statistic is updated with its
                            // own value in one device call.
                            device.UpdateStatistics(buffer.ToArray());
                            break;
                    }
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual SignatureCaptureContract.V1_4.CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName)
        {
            try
            {
                // Unknown is the fallback if the helper never runs the callback. Otherwise the
                // mapped device result replaces it.
                SignatureCaptureContract.V1_4.CompareFirmwareResult result = SignatureCaptureContract.V1_4.CompareFirmwareResult.Unknown;
                // The firmware URI is first fetched into a temporary file, and the device reads
                // that file. Its name is recorded so the file is deleted when the device closes.
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName, true, delegate(string tempFileName)
                {
                    // The session is looked up inside the callback, so an unknown ConsumerID is
                    // detected only after the helper has produced the temporary file.
                    ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                    WorkerThreadHolder.TargetMethod targetMethod = delegate
                    {
                        // The file is registered for deletion before the device call, so it is
                        // cleaned up even if the call throws.
                        sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                        // Example: a library result of Newer is looked up in Convert and returned
                        // as the contract's Newer.
                        result = (SignatureCaptureContract.V1_4.CompareFirmwareResult)Convert[ConcretizationDevice(sessionContext.Device).CompareFirmwareVersion(tempFileName)];
                    };
                    sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
                });
                // result is read only after the helper has returned, so it carries the device's
                // answer only if the callback ran before then.
                return result;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual void UpdateFirmware(string ConsumerID, string FirmwareFileName)
        {
            try
            {
                // The second argument differs from CompareFirmwareVersion, false here against true
                // there. What it selects depends on UriToTempFileHelper.
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName, false, delegate(string tempFileName)
                {
                    // As in CompareFirmwareVersion, the session lookup happens inside the
                    // callback, after the temporary file already exists.
                    ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                    WorkerThreadHolder.TargetMethod targetMethod = delegate
                    {
                        sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                        // The update runs synchronously on the worker thread, and the client's
                        // call returns only once the device has finished or thrown.
                        ConcretizationDevice(sessionContext.Device).UpdateFirmware(tempFileName);
                    };
                    sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
                });
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        #endregion Methods

        #region Common properties

        /// <summary>
        /// Tells the client whether CompareFirmwareVersion is supported. That method does not check
        /// this capability before fetching the file.
        /// </summary>
        public virtual Boolean GetCapCompareFirmwareVersion(string ConsumerID)
        {
            try
            {
                Boolean value = false;
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    value = ConcretizationDevice(sessionContext.Device).CapCompareFirmwareVersion;
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// RetrieveStatistics and ResetStatistics do not check this capability themselves; any
        /// refusal comes from the device.
        /// </summary>
        public virtual Boolean GetCapStatisticsReporting(string ConsumerID)
        {
            try
            {
                Boolean value = false;
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    value = ConcretizationDevice(sessionContext.Device).CapStatisticsReporting;
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// UpdateStatistics does not consult this capability, so a device without it reports the
        /// refusal as a PosControlException that becomes a fault.
        /// </summary>
        public virtual Boolean GetCapUpdateStatistics(string ConsumerID)
        {
            try
            {
                Boolean value = false;
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    value = ConcretizationDevice(sessionContext.Device).CapUpdateStatistics;
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// UpdateFirmware fetches the file before the device has any chance to refuse, whatever
        /// this capability reports.
        /// </summary>
        public virtual Boolean GetCapUpdateFirmware(string ConsumerID)
        {
            try
            {
                Boolean value = false;
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    value = ConcretizationDevice(sessionContext.Device).CapUpdateFirmware;
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns the text left by the most recent CheckHealth on the device, exactly as the
        /// device reports it.
        /// </summary>
        public virtual string GetCheckHealthText(string ConsumerID)
        {
            try
            {
                string value = null;
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    value = ConcretizationDevice(sessionContext.Device).CheckHealthText;
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads Claimed for this session's device only. GetEncryptedClaimedConsumerID performs the
        /// same read across all sessions.
        /// </summary>
        public virtual Boolean GetClaimed(string ConsumerID)
        {
            try
            {
                Boolean value = false;
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    value = ConcretizationDevice(sessionContext.Device).Claimed;
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads DeviceEnabled. When no device is open, this throws a Closed fault instead of
        /// answering false.
        /// </summary>
        public virtual Boolean GetDeviceEnabled(string ConsumerID)
        {
            try
            {
                Boolean value = false;
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    value = ConcretizationDevice(sessionContext.Device).DeviceEnabled;
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Enables or disables the device. The device applies the value, and the service does not
        /// record it.
        /// </summary>
        public virtual void SetDeviceEnabled(string ConsumerID, Boolean DeviceEnabled)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    ConcretizationDevice(sessionContext.Device).DeviceEnabled = DeviceEnabled;
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's FreezeEvents. Release and DisposeDevice both set it to true
        /// internally, and only Release puts the previous value back.
        /// </summary>
        public virtual Boolean GetFreezeEvents(string ConsumerID)
        {
            try
            {
                Boolean value = false;
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    value = ConcretizationDevice(sessionContext.Device).FreezeEvents;
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Sets FreezeEvents on the device. While events are frozen, the handlers in this class are
        /// not invoked for pending events, so a poll in progress waits until the freeze lifts or
        /// its timeout ends.
        /// </summary>
        public virtual void SetFreezeEvents(string ConsumerID, Boolean FreezeEvents)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    ConcretizationDevice(sessionContext.Device).FreezeEvents = FreezeEvents;
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads PowerNotify and maps it to the contract enum through Convert.
        /// </summary>
        public virtual SignatureCaptureContract.V1_4.PowerNotification GetPowerNotify(string ConsumerID)
        {
            try
            {
                // Disabled is only the placeholder that the mapped device value replaces.
                SignatureCaptureContract.V1_4.PowerNotification value = SignatureCaptureContract.V1_4.PowerNotification.Disabled;
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    value = (SignatureCaptureContract.V1_4.PowerNotification)Convert[ConcretizationDevice(sessionContext.Device).PowerNotify];
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Here Convert is used in the opposite direction, with the contract enum as the key and
        /// the library enum as the value. For example, contract Enabled becomes library
        /// PowerNotification.Enabled before the device sees it.
        /// </summary>
        public virtual void SetPowerNotify(string ConsumerID, SignatureCaptureContract.V1_4.PowerNotification PowerNotify)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    ConcretizationDevice(sessionContext.Device).PowerNotify = (Microsoft.PointOfService.PowerNotification)Convert[PowerNotify];
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads PowerState and maps it to the contract enum. Each of the five library states
        /// listed in Convert maps to the contract state of the same name.
        /// </summary>
        public virtual SignatureCaptureContract.V1_4.PowerState GetPowerState(string ConsumerID)
        {
            try
            {
                SignatureCaptureContract.V1_4.PowerState value = SignatureCaptureContract.V1_4.PowerState.Unknown;
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    value = (SignatureCaptureContract.V1_4.PowerState)Convert[ConcretizationDevice(sessionContext.Device).PowerState];
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads the control state. With no device open, this does not return the Closed
        /// placeholder, because ConcretizationDevice throws a Closed fault first.
        /// </summary>
        public virtual SignatureCaptureContract.V1_4.ControlState GetState(string ConsumerID)
        {
            try
            {
                SignatureCaptureContract.V1_4.ControlState value = SignatureCaptureContract.V1_4.ControlState.Closed;
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    value = (SignatureCaptureContract.V1_4.ControlState)Convert[ConcretizationDevice(sessionContext.Device).State];
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Unlike the device getters, this method has no catch block, so a failure in the session
        /// lookup propagates without being logged here.
        /// </summary>
        public virtual string GetDeviceControlDescription(string ConsumerID)
        {
            // The session is looked up only to validate ConsumerID. The value returned comes from
            // construction, not from the device.
            base.GetSessionContext(ConsumerID);
            return _deviceControlDescription;
        }

        /// <summary>
        /// Works before OpenDevice and after CloseDevice, because it never touches
        /// sessionContext.Device.
        /// </summary>
        public virtual SignatureCaptureContract.V1_4.UposVersion GetDeviceControlVersion(string ConsumerID)
        {
            // This only validates the session. The version is the one passed to the constructor.
            base.GetSessionContext(ConsumerID);
            return _deviceControlVersion;
        }

        /// <summary>
        /// Unlike GetDeviceControlDescription, this value comes from the opened device's
        /// ServiceObjectDescription.
        /// </summary>
        public virtual string GetDeviceServiceDescription(string ConsumerID)
        {
            try
            {
                string value = null;
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    value = ConcretizationDevice(sessionContext.Device).ServiceObjectDescription;
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual SignatureCaptureContract.V1_4.UposVersion GetDeviceServiceVersion(string ConsumerID)
        {
            try
            {
                // The default is used if the delegate does not run. Revision is not part of
                // UposVersion, so it is dropped.
                System.Version value = new Version(0, 0, 0);
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    value = ConcretizationDevice(sessionContext.Device).ServiceObjectVersion;
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
                var result = new SignatureCaptureContract.V1_4.UposVersion
                {
                    Build = value.Build,
                    Major = value.Major,
                    Minor = value.Minor,
                };
                return result;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns the DeviceDescription reported by the opened service object.
        /// </summary>
        public virtual string GetPhysicalDeviceDescription(string ConsumerID)
        {
            try
            {
                string value = null;
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    value = ConcretizationDevice(sessionContext.Device).DeviceDescription;
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns the opened device's own DeviceName property. It is not read from the
        /// sessionContext.DeviceName that OpenDeviceCore used to find the device.
        /// </summary>
        public virtual string GetPhysicalDeviceName(string ConsumerID)
        {
            try
            {
                string value = null;
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    value = ConcretizationDevice(sessionContext.Device).DeviceName;
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Chooses which device properties accompany each data event. Type.GetProperty matches
        /// names case-sensitively, and a name given twice is stored twice.
        /// </summary>
        public void SetEventRequestProperties(string ConsumerID, SignatureCaptureContract.V1_4.PropertyNameList list)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                // A null list turns off the property-carrying form of data events, and plain
                // DataEvent is sent again.
                if (list == null)
                {
                    // This branch never touches the device, so it works even when no device has
                    // been opened.
                    sessionContext.EventRequestProperties = null;
                }
                else
                {
                    WorkerThreadHolder.TargetMethod targetMethod = delegate
                    {
                        // With no device open, ConcretizationDevice throws a Closed fault here,
                        // before the list is replaced, so the earlier setting stays in force.
                        System.Type type = ConcretizationDevice(sessionContext.Device).GetType();

                        // From this point the previous list is gone, so a later unknown name
                        // leaves null rather than the old list.
                        sessionContext.EventRequestProperties = new List<string>();
                        // Names are checked through reflection against the device's runtime type.
                        // An unknown name clears the whole list and fails with ArgumentException,
                        // so a partial list is never kept.
                        foreach (string item in list)
                        {
                            PropertyInfo x = type.GetProperty(item);
                            if (x == null)
                            {
                                sessionContext.EventRequestProperties = null;
                                // As an ArgumentException, this bypasses the UPOS fault mapping
                                // and is rethrown unchanged by the general catch.
                                throw new System.ArgumentException("Device does not have the specified property:" + item);
                            }
                            sessionContext.EventRequestProperties.Add(item);
                        }
                    };
                    sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
                }
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[e.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        #endregion Common properties

        #endregion SignatureCapture default logic

        #region Provider logic

        /// <summary>
        /// Finds the session whose device is claimed and returns its ID in encrypted form. Sessions
        /// are probed one at a time on their own worker threads. Failures on individual sessions
        /// are swallowed, so one session that cannot be read does not stop the scan.
        /// </summary>
        public virtual string GetEncryptedClaimedConsumerID()
        {
            try
            {
                // The session IDs are captured once. Sessions that close during the scan surface
                // as KeyNotFoundException and are skipped.
                var allSessionIDs = GetAllSessionIDs();
                string claimedConsumerID = null;
                // Holds the IDs whose worker-thread call threw InvalidOperationException. They are
                // skipped on every later pass.
                var failedIDs = new HashSet<string>();
                bool restart;
                // Trace with IDs A, B and C, where B throws InvalidOperationException: pass 1
                // checks A, fails on B and restarts; pass 2 checks A again, skips B and checks C.
                // Each restart adds one ID to failedIDs, so the loop makes at most one more pass
                // than there are such IDs.
                do
                {
                    restart = false;
                    foreach (string id in allSessionIDs)
                    {
                        if (failedIDs.Contains(id)) continue;
                        try
                        {
                            // Once a claimed session has been found, the rest are not probed. If
                            // several devices report Claimed, the first one in GetAllSessionIDs
                            // order wins.
                            if (claimedConsumerID != null)
                            {
                                break;
                            }

                            // The ID is copied into a local so the delegate captures this
                            // iteration's value.
                            var id0 = id;

                            var sessionContext = GetSessionContext(id0);

                            WorkerThreadHolder.TargetMethod targetMethod = delegate
                            {
                                if (ConcretizationDevice(sessionContext.Device).Claimed)
                                {
                                    claimedConsumerID = id0;
                                }
                            };
                            // A session with no open device makes ConcretizationDevice throw a
                            // Closed fault. The FaultException catch swallows it, so such a
                            // session simply counts as unclaimed.
                            sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
                        }
                        catch (KeyNotFoundException) { }
                        catch (System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>) { }
                        catch (InvalidOperationException) { failedIDs.Add(id); restart = true; break; }
                        catch (Microsoft.PointOfService.PosControlException) { }
                    }
                } while (restart);
                if (claimedConsumerID != null)
                {
                    // Only the encrypted form of the ID leaves the service. Null means no open
                    // session currently holds the claim.
                    return EncryptConsumerID(claimedConsumerID);
                }
                else
                {
                    return null;
                }
            }
            catch (Microsoft.PointOfService.PosControlException pe)
            {
                // This outer catch sees only exceptions raised outside the per-session try, such
                // as one from GetAllSessionIDs or EncryptConsumerID, because PosControlExceptions
                // from individual sessions are swallowed inside the loop.
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[pe.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, pe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// This table maps both ways between the device library enums and the service contract
        /// enums, keyed by the boxed enum. Each lookup is one-directional by key type. A value
        /// missing from the table throws KeyNotFoundException, which reaches the client as a plain
        /// exception rather than a UPOS fault.
        /// </summary>
        protected static Dictionary<Enum, Enum> Convert = new Dictionary<Enum, Enum>() {
            {Microsoft.PointOfService.PowerReporting.Advanced, SignatureCaptureContract.V1_4.PowerReporting.Advanced},
            {Microsoft.PointOfService.PowerReporting.None, SignatureCaptureContract.V1_4.PowerReporting.None},
            {Microsoft.PointOfService.PowerReporting.Standard, SignatureCaptureContract.V1_4.PowerReporting.Standard},
            {SignatureCaptureContract.V1_4.PowerReporting.Advanced, Microsoft.PointOfService.PowerReporting.Advanced},
            {SignatureCaptureContract.V1_4.PowerReporting.None, Microsoft.PointOfService.PowerReporting.None},
            {SignatureCaptureContract.V1_4.PowerReporting.Standard, Microsoft.PointOfService.PowerReporting.Standard},
            {Microsoft.PointOfService.PowerNotification.Disabled, SignatureCaptureContract.V1_4.PowerNotification.Disabled},
            {Microsoft.PointOfService.PowerNotification.Enabled, SignatureCaptureContract.V1_4.PowerNotification.Enabled},
            {SignatureCaptureContract.V1_4.PowerNotification.Disabled, Microsoft.PointOfService.PowerNotification.Disabled},
            {SignatureCaptureContract.V1_4.PowerNotification.Enabled, Microsoft.PointOfService.PowerNotification.Enabled},
            {Microsoft.PointOfService.PowerState.Off, SignatureCaptureContract.V1_4.PowerState.Off},
            {Microsoft.PointOfService.PowerState.Offline, SignatureCaptureContract.V1_4.PowerState.Offline},
            {Microsoft.PointOfService.PowerState.OffOffline, SignatureCaptureContract.V1_4.PowerState.OffOffline},
            {Microsoft.PointOfService.PowerState.Online, SignatureCaptureContract.V1_4.PowerState.Online},
            {Microsoft.PointOfService.PowerState.Unknown, SignatureCaptureContract.V1_4.PowerState.Unknown},
            {SignatureCaptureContract.V1_4.PowerState.Off, Microsoft.PointOfService.PowerState.Off},
            {SignatureCaptureContract.V1_4.PowerState.Offline, Microsoft.PointOfService.PowerState.Offline},
            {SignatureCaptureContract.V1_4.PowerState.OffOffline, Microsoft.PointOfService.PowerState.OffOffline},
            {SignatureCaptureContract.V1_4.PowerState.Online, Microsoft.PointOfService.PowerState.Online},
            {SignatureCaptureContract.V1_4.PowerState.Unknown, Microsoft.PointOfService.PowerState.Unknown},
            {Microsoft.PointOfService.ControlState.Busy, SignatureCaptureContract.V1_4.ControlState.Busy},
            {Microsoft.PointOfService.ControlState.Closed, SignatureCaptureContract.V1_4.ControlState.Closed},
            {Microsoft.PointOfService.ControlState.Error, SignatureCaptureContract.V1_4.ControlState.Error},
            {Microsoft.PointOfService.ControlState.Idle, SignatureCaptureContract.V1_4.ControlState.Idle},
            {SignatureCaptureContract.V1_4.ControlState.Busy, Microsoft.PointOfService.ControlState.Busy},
            {SignatureCaptureContract.V1_4.ControlState.Closed, Microsoft.PointOfService.ControlState.Closed},
            {SignatureCaptureContract.V1_4.ControlState.Error, Microsoft.PointOfService.ControlState.Error},
            {SignatureCaptureContract.V1_4.ControlState.Idle, Microsoft.PointOfService.ControlState.Idle},
            {Microsoft.PointOfService.HealthCheckLevel.External, SignatureCaptureContract.V1_4.HealthCheckLevel.External},
            {Microsoft.PointOfService.HealthCheckLevel.Interactive, SignatureCaptureContract.V1_4.HealthCheckLevel.Interactive},
            {Microsoft.PointOfService.HealthCheckLevel.Internal, SignatureCaptureContract.V1_4.HealthCheckLevel.Internal},
            {SignatureCaptureContract.V1_4.HealthCheckLevel.External, Microsoft.PointOfService.HealthCheckLevel.External},
            {SignatureCaptureContract.V1_4.HealthCheckLevel.Interactive, Microsoft.PointOfService.HealthCheckLevel.Interactive},
            {SignatureCaptureContract.V1_4.HealthCheckLevel.Internal, Microsoft.PointOfService.HealthCheckLevel.Internal},
            {Microsoft.PointOfService.CompareFirmwareResult.Different, SignatureCaptureContract.V1_4.CompareFirmwareResult.Different},
            {Microsoft.PointOfService.CompareFirmwareResult.Newer, SignatureCaptureContract.V1_4.CompareFirmwareResult.Newer},
            {Microsoft.PointOfService.CompareFirmwareResult.Older, SignatureCaptureContract.V1_4.CompareFirmwareResult.Older},
            {Microsoft.PointOfService.CompareFirmwareResult.Same, SignatureCaptureContract.V1_4.CompareFirmwareResult.Same},
            {Microsoft.PointOfService.CompareFirmwareResult.Unknown, SignatureCaptureContract.V1_4.CompareFirmwareResult.Unknown},
            {SignatureCaptureContract.V1_4.CompareFirmwareResult.Different, Microsoft.PointOfService.CompareFirmwareResult.Different},
            {SignatureCaptureContract.V1_4.CompareFirmwareResult.Newer, Microsoft.PointOfService.CompareFirmwareResult.Newer},
            {SignatureCaptureContract.V1_4.CompareFirmwareResult.Older, Microsoft.PointOfService.CompareFirmwareResult.Older},
            {SignatureCaptureContract.V1_4.CompareFirmwareResult.Same, Microsoft.PointOfService.CompareFirmwareResult.Same},
            {SignatureCaptureContract.V1_4.CompareFirmwareResult.Unknown, Microsoft.PointOfService.CompareFirmwareResult.Unknown},
            {Microsoft.PointOfService.ErrorCode.Busy, SignatureCaptureContract.V1_4.ErrorCode.Busy},
            {Microsoft.PointOfService.ErrorCode.Claimed, SignatureCaptureContract.V1_4.ErrorCode.Claimed},
            {Microsoft.PointOfService.ErrorCode.Closed, SignatureCaptureContract.V1_4.ErrorCode.Closed},
            {Microsoft.PointOfService.ErrorCode.Deprecated, SignatureCaptureContract.V1_4.ErrorCode.Deprecated},
            {Microsoft.PointOfService.ErrorCode.Disabled, SignatureCaptureContract.V1_4.ErrorCode.Disabled},
            {Microsoft.PointOfService.ErrorCode.Exists, SignatureCaptureContract.V1_4.ErrorCode.Exists},
            {Microsoft.PointOfService.ErrorCode.Extended, SignatureCaptureContract.V1_4.ErrorCode.Extended},
            {Microsoft.PointOfService.ErrorCode.Failure, SignatureCaptureContract.V1_4.ErrorCode.Failure},
            {Microsoft.PointOfService.ErrorCode.Illegal, SignatureCaptureContract.V1_4.ErrorCode.Illegal},
            {Microsoft.PointOfService.ErrorCode.NoExist, SignatureCaptureContract.V1_4.ErrorCode.NoExist},
            {Microsoft.PointOfService.ErrorCode.NoHardware, SignatureCaptureContract.V1_4.ErrorCode.NoHardware},
            {Microsoft.PointOfService.ErrorCode.NoService, SignatureCaptureContract.V1_4.ErrorCode.NoService},
            {Microsoft.PointOfService.ErrorCode.NotClaimed, SignatureCaptureContract.V1_4.ErrorCode.NotClaimed},
            {Microsoft.PointOfService.ErrorCode.Offline, SignatureCaptureContract.V1_4.ErrorCode.Offline},
            {Microsoft.PointOfService.ErrorCode.Timeout, SignatureCaptureContract.V1_4.ErrorCode.Timeout},
            {SignatureCaptureContract.V1_4.ErrorCode.Busy,  Microsoft.PointOfService.ErrorCode.Busy},
            {SignatureCaptureContract.V1_4.ErrorCode.Claimed,  Microsoft.PointOfService.ErrorCode.Claimed},
            {SignatureCaptureContract.V1_4.ErrorCode.Closed,  Microsoft.PointOfService.ErrorCode.Closed},
            {SignatureCaptureContract.V1_4.ErrorCode.Deprecated,  Microsoft.PointOfService.ErrorCode.Deprecated},
            {SignatureCaptureContract.V1_4.ErrorCode.Disabled,  Microsoft.PointOfService.ErrorCode.Disabled},
            {SignatureCaptureContract.V1_4.ErrorCode.Exists,  Microsoft.PointOfService.ErrorCode.Exists},
            {SignatureCaptureContract.V1_4.ErrorCode.Extended,  Microsoft.PointOfService.ErrorCode.Extended},
            {SignatureCaptureContract.V1_4.ErrorCode.Failure,  Microsoft.PointOfService.ErrorCode.Failure},
            {SignatureCaptureContract.V1_4.ErrorCode.Illegal,  Microsoft.PointOfService.ErrorCode.Illegal},
            {SignatureCaptureContract.V1_4.ErrorCode.NoExist,  Microsoft.PointOfService.ErrorCode.NoExist},
            {SignatureCaptureContract.V1_4.ErrorCode.NoHardware,  Microsoft.PointOfService.ErrorCode.NoHardware},
            {SignatureCaptureContract.V1_4.ErrorCode.NoService,  Microsoft.PointOfService.ErrorCode.NoService},
            {SignatureCaptureContract.V1_4.ErrorCode.NotClaimed,  Microsoft.PointOfService.ErrorCode.NotClaimed},
            {SignatureCaptureContract.V1_4.ErrorCode.Offline,  Microsoft.PointOfService.ErrorCode.Offline},
            {SignatureCaptureContract.V1_4.ErrorCode.Timeout,  Microsoft.PointOfService.ErrorCode.Timeout},
        };

        /// <summary>
        /// Event-contract enums need their own table because they are distinct types from the
        /// service-contract ones. The trailing service ErrorResponse entries serve SetEventResponse
        /// in polling mode, where the client answers with the service contract's enum.
        /// </summary>
        protected static Dictionary<Enum, Enum> EventConvert = new Dictionary<Enum, Enum>() {
            {Microsoft.PointOfService.ErrorCode.Busy, SignatureCaptureEvents.V1_4.ErrorCode.Busy},
            {Microsoft.PointOfService.ErrorCode.Claimed, SignatureCaptureEvents.V1_4.ErrorCode.Claimed},
            {Microsoft.PointOfService.ErrorCode.Closed, SignatureCaptureEvents.V1_4.ErrorCode.Closed},
            {Microsoft.PointOfService.ErrorCode.Deprecated, SignatureCaptureEvents.V1_4.ErrorCode.Deprecated},
            {Microsoft.PointOfService.ErrorCode.Disabled, SignatureCaptureEvents.V1_4.ErrorCode.Disabled},
            {Microsoft.PointOfService.ErrorCode.Exists, SignatureCaptureEvents.V1_4.ErrorCode.Exists},
            {Microsoft.PointOfService.ErrorCode.Extended, SignatureCaptureEvents.V1_4.ErrorCode.Extended},
            {Microsoft.PointOfService.ErrorCode.Failure, SignatureCaptureEvents.V1_4.ErrorCode.Failure},
            {Microsoft.PointOfService.ErrorCode.Illegal, SignatureCaptureEvents.V1_4.ErrorCode.Illegal},
            {Microsoft.PointOfService.ErrorCode.NoExist, SignatureCaptureEvents.V1_4.ErrorCode.NoExist},
            {Microsoft.PointOfService.ErrorCode.NoHardware, SignatureCaptureEvents.V1_4.ErrorCode.NoHardware},
            {Microsoft.PointOfService.ErrorCode.NoService, SignatureCaptureEvents.V1_4.ErrorCode.NoService},
            {Microsoft.PointOfService.ErrorCode.NotClaimed, SignatureCaptureEvents.V1_4.ErrorCode.NotClaimed},
            {Microsoft.PointOfService.ErrorCode.Offline, SignatureCaptureEvents.V1_4.ErrorCode.Offline},
            {Microsoft.PointOfService.ErrorCode.Timeout, SignatureCaptureEvents.V1_4.ErrorCode.Timeout},
            {SignatureCaptureEvents.V1_4.ErrorCode.Busy,  Microsoft.PointOfService.ErrorCode.Busy},
            {SignatureCaptureEvents.V1_4.ErrorCode.Claimed,  Microsoft.PointOfService.ErrorCode.Claimed},
            {SignatureCaptureEvents.V1_4.ErrorCode.Closed,  Microsoft.PointOfService.ErrorCode.Closed},
            {SignatureCaptureEvents.V1_4.ErrorCode.Deprecated,  Microsoft.PointOfService.ErrorCode.Deprecated},
            {SignatureCaptureEvents.V1_4.ErrorCode.Disabled,  Microsoft.PointOfService.ErrorCode.Disabled},
            {SignatureCaptureEvents.V1_4.ErrorCode.Exists,  Microsoft.PointOfService.ErrorCode.Exists},
            {SignatureCaptureEvents.V1_4.ErrorCode.Extended,  Microsoft.PointOfService.ErrorCode.Extended},
            {SignatureCaptureEvents.V1_4.ErrorCode.Failure,  Microsoft.PointOfService.ErrorCode.Failure},
            {SignatureCaptureEvents.V1_4.ErrorCode.Illegal,  Microsoft.PointOfService.ErrorCode.Illegal},
            {SignatureCaptureEvents.V1_4.ErrorCode.NoExist,  Microsoft.PointOfService.ErrorCode.NoExist},
            {SignatureCaptureEvents.V1_4.ErrorCode.NoHardware,  Microsoft.PointOfService.ErrorCode.NoHardware},
            {SignatureCaptureEvents.V1_4.ErrorCode.NoService,  Microsoft.PointOfService.ErrorCode.NoService},
            {SignatureCaptureEvents.V1_4.ErrorCode.NotClaimed,  Microsoft.PointOfService.ErrorCode.NotClaimed},
            {SignatureCaptureEvents.V1_4.ErrorCode.Offline,  Microsoft.PointOfService.ErrorCode.Offline},
            {SignatureCaptureEvents.V1_4.ErrorCode.Timeout,  Microsoft.PointOfService.ErrorCode.Timeout},
            {Microsoft.PointOfService.ErrorLocus.Input, SignatureCaptureEvents.V1_4.ErrorLocus.Input},
            {Microsoft.PointOfService.ErrorLocus.InputData, SignatureCaptureEvents.V1_4.ErrorLocus.InputData},
            {Microsoft.PointOfService.ErrorLocus.Output, SignatureCaptureEvents.V1_4.ErrorLocus.Output},
            {SignatureCaptureEvents.V1_4.ErrorLocus.Input, Microsoft.PointOfService.ErrorLocus.Input},
            {SignatureCaptureEvents.V1_4.ErrorLocus.InputData, Microsoft.PointOfService.ErrorLocus.InputData},
            {SignatureCaptureEvents.V1_4.ErrorLocus.Output, Microsoft.PointOfService.ErrorLocus.Output},
            {Microsoft.PointOfService.ErrorResponse.Clear, SignatureCaptureEvents.V1_4.ErrorResponse.Clear},
            {Microsoft.PointOfService.ErrorResponse.ContinueInput, SignatureCaptureEvents.V1_4.ErrorResponse.ContinueInput},
            {Microsoft.PointOfService.ErrorResponse.Retry, SignatureCaptureEvents.V1_4.ErrorResponse.Retry},
            {SignatureCaptureEvents.V1_4.ErrorResponse.Clear, Microsoft.PointOfService.ErrorResponse.Clear},
            {SignatureCaptureEvents.V1_4.ErrorResponse.ContinueInput, Microsoft.PointOfService.ErrorResponse.ContinueInput},
            {SignatureCaptureEvents.V1_4.ErrorResponse.Retry, Microsoft.PointOfService.ErrorResponse.Retry},
            {SignatureCaptureContract.V1_4.ErrorResponse.Clear, Microsoft.PointOfService.ErrorResponse.Clear},
            {SignatureCaptureContract.V1_4.ErrorResponse.ContinueInput, Microsoft.PointOfService.ErrorResponse.ContinueInput},
            {SignatureCaptureContract.V1_4.ErrorResponse.Retry, Microsoft.PointOfService.ErrorResponse.Retry},
        };

        /// <summary>
        /// Creates and registers a session without opening a device; OpenDevice must follow before
        /// device operations can succeed. The choice between callback mode and polling mode is made
        /// here and is fixed for the session's lifetime.
        /// </summary>
        public virtual void OpenSession(string ConsumerID, string EndpointAddress)
        {
            try
            {
                // Stays null in polling mode. Every event handler, as well as PollForUPOSEvent and
                // SetEventResponse, branches on whether the session's ConsumerEventPort is null.
                SignatureCaptureEvents.V1_4.SignatureCaptureEvent consumerEventPort = null;
                // A null endpoint selects polling mode. The session then has no callback channel,
                // and events are delivered only through PollForUPOSEvent and SetEventResponse.
                if (EndpointAddress != null)
                {
                    // The channel binding comes from the client endpoint configuration named
                    // "SignatureCaptureEventPort". The address is supplied per session by the
                    // consumer.
                    var cf = new System.ServiceModel.ChannelFactory<SignatureCaptureEvents.V1_4.SignatureCaptureEvent>("SignatureCaptureEventPort", new EndpointAddress(EndpointAddress));
                    {
                        // The channel is not opened explicitly here. A WCF channel opens itself on
                        // its first call, so an unreachable endpoint shows up only when the first
                        // event is sent, where it counts as a retried network failure.
                        consumerEventPort = cf.CreateChannel();
                    }
                }

                // The callback channel, or null in polling mode, is handed to the new context
                // here. The context is not yet registered, so no other call can see it.
                var sessionContext = base.CreateSessionContext(ConsumerID, consumerEventPort);

                // The data handler is attached here even though CloseSessionResources passes null
                // in that slot when detaching.
                sessionContext.ServiceDirectIOEvent += new EventHandler<Microsoft.PointOfService.DirectIOEventArgs>(SessionContext_ServiceDirectIOEvent);
                sessionContext.ServiceDataEvent += new EventHandler<Microsoft.PointOfService.DataEventArgs>(SessionContext_ServiceDataEvent);
                // Each handler receives the session context as sender and casts it to
                // ISessionContext, so these events must be raised with the context as the sender.
                sessionContext.ServiceErrorEvent += new EventHandler<Microsoft.PointOfService.DeviceErrorEventArgs>(SessionContext_ServiceErrorEvent);
                sessionContext.ServiceOutputCompleteEvent += new EventHandler<Microsoft.PointOfService.OutputCompleteEventArgs>(SessionContext_ServiceOutputCompleteEvent);
                sessionContext.ServiceStatusUpdateEvent += new EventHandler<Microsoft.PointOfService.StatusUpdateEventArgs>(SessionContext_ServiceStatusUpdateEvent);

                // Per-device settings are taken from the ConfigDeviceBehavior on the endpoint that
                // received this call, so each hosted endpoint can drive a different device.
                foreach (var endpoint in OperationContext.Current.Host.Description.Endpoints)
                {
                    // If no endpoint matches, or the matching one has no ConfigDeviceBehavior, the
                    // context keeps whatever device name and timeouts CreateSessionContext gave
                    // it.
                    if (endpoint.Address.Equals(OperationContext.Current.Channel.LocalAddress))
                    {
                        var configDeviceBehavior = endpoint.Behaviors.Find<ConfigDeviceBehavior>();
                        if (configDeviceBehavior != null)
                        {
                            sessionContext.DeviceName = configDeviceBehavior.deviceName;
                            // ProviderSessionTimeout is copied as configured, without the
                            // seconds-to-milliseconds step that is applied to the two event
                            // timeouts below.
                            sessionContext.ProviderSessionTimeout = configDeviceBehavior.providerSessionTimeout;
                            // Configured timeouts are in seconds and are converted to
                            // milliseconds. Zero or a negative value passes through unchanged, so
                            // a value such as -1 keeps its meaning for the waits. For example, 30
                            // becomes 30000.
                            sessionContext.EventPollingTimeout = configDeviceBehavior.eventPollingTimeout > 0 ? configDeviceBehavior.eventPollingTimeout * 1000 : configDeviceBehavior.eventPollingTimeout;
                            // EventResponseTimeout limits how long a polling-mode handler holds
                            // the device event thread while it waits for SetEventResponse.
                            // EventPollingTimeout limits each PollForUPOSEvent wait.
                            sessionContext.EventResponseTimeout = configDeviceBehavior.eventResponseTimeout > 0 ? configDeviceBehavior.eventResponseTimeout * 1000 : configDeviceBehavior.eventResponseTimeout;
                            // CodePageConversion is later passed to every ARTS binary conversion
                            // for DirectIO data, in both directions.
                            sessionContext.CodePageConversion = configDeviceBehavior.codePageConversion;
                        }
                    }
                }

                // The session becomes visible to other calls only after the handlers and settings
                // are in place. A failure above therefore leaves no session registered.
                base.AddSession(ConsumerID, sessionContext);
            }
            catch (Microsoft.PointOfService.PosControlException oe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), oe);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[oe.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = oe.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, oe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Opens the device configured for this session. OpenDeviceCore finds it by the DeviceName
        /// that OpenSession copied from the endpoint's configuration.
        /// </summary>
        public virtual void OpenDevice(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    // The device is opened on the session's worker thread. Every later device call
                    // also runs on that thread, so the device is always touched from one thread.
                    OpenDeviceCore(sessionContext);
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
            }
            catch (Microsoft.PointOfService.PosControlException oe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), oe);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[oe.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = oe.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, oe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Closes the device but keeps the session, so OpenDevice can be called again with the same
        /// ConsumerID.
        /// </summary>
        public virtual void CloseDevice(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                WorkerThreadHolder.TargetMethod targetMethod = delegate
                {
                    DisposeDevice(sessionContext);
                };
                sessionContext.DeviceThread.ExecuteOnWorkerThread(targetMethod);
            }
            catch (Microsoft.PointOfService.PosControlException oe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), oe);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[oe.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = oe.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, oe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// If the session's device is still open, CloseSessionResources closes it here, so
        /// CloseDevice need not be called first.
        /// </summary>
        public virtual void CloseSession(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                // Resources are released before the session is removed, so a failure while closing
                // the device leaves the session registered and the call can be retried.
                CloseSessionResources(sessionContext);
                base.RemoveSessionContext(ConsumerID);
            }
            catch (Microsoft.PointOfService.PosControlException oe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), oe);
                SignatureCaptureContract.V1_4.ErrorCode value = (SignatureCaptureContract.V1_4.ErrorCode)Convert[oe.ErrorCode];
                SignatureCaptureContract.V1_4.UposException unifiedPosException = new SignatureCaptureContract.V1_4.UposException();
                unifiedPosException.ErrorCode = value;
                unifiedPosException.ErrorCodeExtended = oe.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(unifiedPosException, oe.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual SignatureCaptureContract.V1_4.UposVersion GetWSPOSVersion()
        {
            return _wsposVersion;
        }

        #endregion

        #region Core Event
        /// <summary>
        /// Delivers a device data event to the client, as DataEvent or DataContainedEvent depending
        /// on EventRequestProperties. When the contained form is used, it also applies the client's
        /// clear and re-enable answer to the device.
        /// </summary>
        protected override void SessionContext_ServiceDataEvent(object sender, Microsoft.PointOfService.DataEventArgs e)
        {
            try
            {
                // The result of this cast is not checked. A sender that is not an ISessionContext
                // makes the next line throw, and the general catch logs it.
                ISessionContext sessionContext = sender as ISessionContext;
                // This flag marks a handler in progress so that WaitForEventHandlerReturned, used
                // in Release and DisposeDevice, can wait for it. The finally block always clears
                // it.
                sessionContext.UPOSEventHandlingOnGoing = true;

                if (sessionContext.ConsumerEventPort != null)
                {
                    // The callback runs on a fresh thread that is joined at once, so the device
                    // event thread still blocks until the client replies. The retry loop below can
                    // therefore keep it blocked through repeated network timeouts.
                    Thread thread = new Thread(delegate ()
                    {
                        // The channel is fetched once per event, and the same channel object
                        // serves every retry of that event.
                        SignatureCaptureEvents.V1_4.SignatureCaptureEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool failedDataEvent;
                        do
                        {
                            failedDataEvent = false;
                            try
                            {
                                // EventRequestProperties is read on every attempt, so a
                                // SetEventRequestProperties call that lands between retries
                                // changes the form of the retried event.
                                if (sessionContext.EventRequestProperties != null)
                                {
                                    Microsoft.PointOfService.SignatureCapture device = ConcretizationDevice(sessionContext.Device);
                                    // The requested properties are read on this callback thread,
                                    // not on the session's worker thread.
                                    System.Type type = device.GetType();

                                    SignatureCaptureEvents.V1_4.ParameterList prop = new SignatureCaptureEvents.V1_4.ParameterList();
                                    foreach (string str in sessionContext.EventRequestProperties)
                                    {
                                        // Each requested property is read through reflection at
                                        // event time, so the values reflect the device state when
                                        // the event fired.
                                        object obj = type.GetProperty(str).GetValue(device, null);
                                        prop.Add(str, obj);
                                    }
                                    // Source is the device object's ToString value. The call
                                    // blocks until the client returns its DataContainedEventData.
                                    SignatureCaptureEvents.V1_4.DataContainedEventData res = consumerEventPort.DataContainedEvent(
                                        sessionContext.ConsumerID
                                        , sessionContext.Device.ToString()
                                        , e.EventId
                                        , e.TimeStamp
                                        , e.Status
                                        , prop
                                    );
                                    // The client's reply is applied on the callback thread,
                                    // directly against the device. This happens only in the
                                    // DataContainedEvent form, when event properties were
                                    // requested.
                                    if (res.CallClearInputProperties == true)
                                    {
                                        device.ClearInputProperties();
                                    }
                                    if (res.SetDataEventEnabled == true)
                                    {
                                        device.DataEventEnabled = true;
                                    }
                                }
                                else
                                {
                                    consumerEventPort.DataEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.Status);
                                }
                            }
                            catch (Exception exception)
                            {
                                // Only timeouts and an unreachable endpoint are retried. Any other
                                // failure from the client, or a fault, ends delivery for this
                                // event without retrying.
                                if (exception is System.TimeoutException || exception is System.ServiceModel.EndpointNotFoundException)
                                {
                                    failedDataEvent = true;
                                    // Retrying stops once the session is closed. Without this
                                    // check, an unreachable client would keep the device thread
                                    // looping forever.
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    else
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                    }
                                }
                                else
                                {
                                    // Any other exception ends the loop without being logged or
                                    // rethrown, and the device event thread carries on as if
                                    // delivery had completed.
                                    break;
                                }
                            }
                        } while (failedDataEvent);
                    });
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    // This is the polling mode. The args are published for PollForUPOSEvent, and
                    // then the device event thread is held until the client answers through
                    // SetEventResponse or EventResponseTimeout elapses, in milliseconds as set in
                    // OpenSession.
                    sessionContext.DeviceEventArgs = e;
                    // DeviceEventArgs must be stored before the signal, because the woken poll
                    // reads it straight away.
                    sessionContext.DeviceEventHappened.Signal();
                    // If no response arrives in time, the device is left as it is. Input
                    // properties are not cleared and data events are not re-enabled.
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        // The client's clear and re-enable flags are honoured only when event
                        // properties were requested, which matches the DataContainedEvent form of
                        // the event.
                        if (sessionContext.EventRequestProperties != null)
                        {
                            if (sessionContext.CallClearInputProperties == true)
                            {
                                // These device calls run on the device event thread that is still
                                // inside this handler, not on the worker thread.
                                ConcretizationDevice(sessionContext.Device).ClearInputProperties();
                            }
                            if (sessionContext.SetDataEventEnabled == true)
                            {
                                ConcretizationDevice(sessionContext.Device).DataEventEnabled = true;
                            }
                        }
                    }
                }
            }
            catch (ObjectDisposedException oe)
            {
                // Both catch blocks only log, so no exception from the body is passed back to the
                // device's event dispatch.
                LogWriteLineException(MethodBase.GetCurrentMethod(), oe);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
            }
            finally
            {
                // The context is fetched again here because the copy in the try block is out of
                // scope. If the sender is not an ISessionContext, this line throws from the
                // finally block.
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// Round-trips a DirectIO event. The device's Data and Object go to the client, and the
        /// client's answer is written back into the same args object the device passed in.
        /// </summary>
        protected override void SessionContext_ServiceDirectIOEvent(object sender, Microsoft.PointOfService.DirectIOEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;

                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread thread = new Thread(delegate ()
                    {
                        SignatureCaptureEvents.V1_4.SignatureCaptureEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool failedDirectIOEvent;
                        do
                        {
                            failedDirectIOEvent = false;
                            try
                            {
                                // The callback receives the DirectIO object converted to ARTS
                                // binary. The client's reply is converted back and written into
                                // the args, which is how the reply reaches the device.
                                string str = (string)e.Object;
                                // If e.Object is not a string, the cast above throws
                                // InvalidCastException. That exception type is not retried, so no
                                // callback is made for this event.
                                var artsBinary = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, str);
                                SignatureCaptureEvents.V1_4.DirectIOData res = consumerEventPort.DirectIOEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.EventNumber, e.Data, artsBinary);
                                e.Data = res.Data;
                                e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)res.Obj);
                            }
                            catch (Exception exception)
                            {
                                if (exception is System.TimeoutException || exception is System.ServiceModel.EndpointNotFoundException)
                                {
                                    failedDirectIOEvent = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    else
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        } while (failedDirectIOEvent);
                    });
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    // The args object itself is published, not a copy, so the reply written below
                    // lands in the object the device holds.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // On timeout, the args keep the device's own Data and Object.
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        // A response given for a DirectIO event is stored as DirectIOData. If it
                        // is not, res is null, the following line throws, and the outer catch logs
                        // it.
                        SignatureCaptureContract.V1_4.DirectIOData res = sessionContext.DeviceEventResponse as SignatureCaptureContract.V1_4.DirectIOData;
                        e.Data = res.Data;
                        e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)res.Obj);
                    }
                }
            }
            catch (ObjectDisposedException oe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), oe);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
            }
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// Asks the client how to respond to a device error and writes the answer into
        /// e.ErrorResponse, the field the device reads once the handler returns.
        /// </summary>
        protected override void SessionContext_ServiceErrorEvent(object sender, Microsoft.PointOfService.DeviceErrorEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;

                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread thread = new Thread(delegate ()
                    {
                        // Example: a library ErrorCode.Timeout goes out as the events contract's
                        // Timeout, and a reply of Retry comes back through EventConvert as library
                        // ErrorResponse.Retry.
                        SignatureCaptureEvents.V1_4.SignatureCaptureEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool failedErrorEvent;
                        do
                        {
                            failedErrorEvent = false;
                            try
                            {
                                // The device enums are mapped to the event contract's enums
                                // through EventConvert, which is a separate table from Convert
                                // because the events contract has its own enum types.
                                SignatureCaptureEvents.V1_4.ErrorResponse res = consumerEventPort.ErrorEvent(sessionContext.ConsumerID
                                    , sessionContext.Device.ToString()
                                    , e.EventId
                                    , e.TimeStamp
                                    , (SignatureCaptureEvents.V1_4.ErrorCode)EventConvert[e.ErrorCode]
                                    , e.ErrorCodeExtended
                                    , (SignatureCaptureEvents.V1_4.ErrorLocus)EventConvert[e.ErrorLocus]
                                    , (SignatureCaptureEvents.V1_4.ErrorResponse)EventConvert[e.ErrorResponse]);
                                // The reply overrides the device's proposed ErrorResponse. An
                                // ErrorResponse value missing from EventConvert throws and is
                                // logged, and the device's own value stands.
                                e.ErrorResponse = (Microsoft.PointOfService.ErrorResponse)EventConvert[res];
                            }
                            catch (Exception exception)
                            {
                                if (exception is System.TimeoutException || exception is System.ServiceModel.EndpointNotFoundException)
                                {
                                    failedErrorEvent = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        // If the client is unreachable and the session has closed,
                                        // the error is answered with Clear rather than left at the
                                        // device's suggestion.
                                        e.ErrorResponse = Microsoft.PointOfService.ErrorResponse.Clear;
                                        break;
                                    }
                                    else
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                    }
                                }
                                else
                                {
                                    // A fault returned by the client also lands here. In that case
                                    // e.ErrorResponse keeps the device's proposal, unlike the
                                    // closed-session path above, which forces Clear.
                                    break;
                                }
                            }
                        } while (failedErrorEvent);
                    });
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    // The polled ErrorEvent shows the device's proposed ErrorResponse, and the
                    // client answers through SetEventResponse.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        // This cast throws if the stored response is not an ErrorResponse. The
                        // outer catch logs the exception, and e.ErrorResponse keeps whatever value
                        // it already had.
                        SignatureCaptureContract.V1_4.ErrorResponse res = (SignatureCaptureContract.V1_4.ErrorResponse)sessionContext.DeviceEventResponse;
                        e.ErrorResponse = (Microsoft.PointOfService.ErrorResponse)EventConvert[res];
                    }
                    else
                    {
                        // When the client stays silent past EventResponseTimeout, the error is
                        // answered with Clear so the device does not retry indefinitely.
                        e.ErrorResponse = Microsoft.PointOfService.ErrorResponse.Clear;
                    }
                }
            }
            catch (ObjectDisposedException oe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), oe);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
            }
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// In callback mode this makes no client call. In polling mode it publishes the args and
        /// waits, like the other handlers.
        /// </summary>
        protected override void SessionContext_ServiceOutputCompleteEvent(object sender, Microsoft.PointOfService.OutputCompleteEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;

                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread thread = new Thread(delegate ()
                    {
                        // This Device does not provide OutputCompleteEvent.
                        SignatureCaptureEvents.V1_4.SignatureCaptureEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        // The loop body does nothing, so the loop runs exactly once. The thread
                        // keeps the same shape as the other event handlers.
                        bool failedOutputCompleteEvent = false;
                        do
                        {
                            try
                            {
                            }
                            catch (Exception exception)
                            {
                                if (exception is System.TimeoutException || exception is System.ServiceModel.EndpointNotFoundException)
                                {
                                    failedOutputCompleteEvent = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    else
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        } while (failedOutputCompleteEvent);
                    });
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // The result of the wait is ignored. The wait only holds the event thread
                    // until the client acknowledges or the timeout passes.
                    sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
                }
            }
            catch (ObjectDisposedException oe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), oe);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
            }
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// Forwards a status change. The client's reply, whether by callback or by
        /// SetEventResponse, carries nothing back to the device.
        /// </summary>
        protected override void SessionContext_ServiceStatusUpdateEvent(object sender, Microsoft.PointOfService.StatusUpdateEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;

                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread thread = new Thread(delegate ()
                    {
                        SignatureCaptureEvents.V1_4.SignatureCaptureEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool failedStatusUpdateEvent;
                        do
                        {
                            failedStatusUpdateEvent = false;
                            try
                            {
                                // Status goes out as the device's raw integer; no table maps it.
                                consumerEventPort.StatusUpdateEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.Status);
                            }
                            catch (Exception exception)
                            {
                                if (exception is System.TimeoutException || exception is System.ServiceModel.EndpointNotFoundException)
                                {
                                    failedStatusUpdateEvent = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    else
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        } while (failedStatusUpdateEvent);
                    });
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // As with output-complete, the wait only gives the client a chance to
                    // acknowledge before the next event. Status updates carry no reply.
                    sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
                }
            }
            catch (ObjectDisposedException oe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), oe);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
            }
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }
        #endregion

        #region Method & Codes

        /// <summary>
        /// Long-polls for the next device event in polling mode. It waits up to EventPollingTimeout
        /// for a handler to publish args, then converts them to the contract's event union. It
        /// returns null on timeout or when a newer poll displaces it.
        /// </summary>
        public virtual SignatureCaptureContract.V1_4.SignatureCaptureEvent PollForUPOSEvent(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                if (sessionContext.ConsumerEventPort != null)
                {
                    // Polling is allowed only when the session was opened without a callback
                    // endpoint. In callback mode the event handlers never signal
                    // DeviceEventHappened, so a poll would only time out.
                    throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(new SignatureCaptureContract.V1_4.UposException
                    {
                        ErrorCode = SignatureCaptureContract.V1_4.ErrorCode.Illegal
                    }, "bi-direction mode.", new System.ServiceModel.FaultCode("Server"));
                }

                // The lock only serialises the check of IsPollingNow. A second poll that finds one
                // already running signals OtherPollForUPOSEventCalled so the earlier poll returns,
                // then waits up to EventPollingTimeout for it to end before starting its own wait.
                lock (sessionContext)
                {
                    // Trace: poll P1 is waiting when P2 arrives and finds IsPollingNow true. P2
                    // signals OtherPollForUPOSEventCalled and blocks. P1 wakes with index 1 and
                    // returns null, and its finally clears the flag and signals
                    // PreviousPollForUPOSEventEnded, which frees P2.
                    if (sessionContext.IsPollingNow)
                    {
                        sessionContext.OtherPollForUPOSEventCalled.Signal();
                        // P2 holds the session lock for the whole of this wait, so a third poll
                        // blocks on the lock until P2 leaves it.
                        sessionContext.PreviousPollForUPOSEventEnded.Wait(sessionContext.EventPollingTimeout);
                    }
                }

                // This is set outside the lock, so a poll arriving right after the displaced one
                // has finished still sees a clear flag and does not wait.
                sessionContext.IsPollingNow = true;

                // Both handles belong to this session, so polls on different sessions never affect
                // each other.
                IEventWait[] waitHandles = new IEventWait[2] { sessionContext.DeviceEventHappened, sessionContext.OtherPollForUPOSEventCalled };
                // Index 0 means a device event arrived and index 1 means a newer poll displaced
                // this one. Any other value, such as a timeout, makes the call return null. The
                // array order matters, because the finally block signals
                // PreviousPollForUPOSEventEnded when the result is 1.
                int waitResult = sessionContext.DeviceEventHappened.WaitForAny(waitHandles, sessionContext.EventPollingTimeout);
                try
                {
                    // A null return leaves the handler's published args in place, and that handler
                    // keeps waiting for SetEventResponse until its own timeout.
                    if (waitResult != 0)
                    {
                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "PollForUPOSEvent aborted by timeout or other PollForUPOSEvent call.");
                        return null;
                    }
                    // DeviceEventArgs holds the last event published by a device event handler.
                    // The concrete args type decides which member of the returned event union is
                    // filled.
                    if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DirectIOEventArgs)
                    {
                        // The Obj sent to the client is converted to ARTS binary. The client's
                        // DirectIOData comes back through SetEventResponse to the waiting handler.
                        Microsoft.PointOfService.DirectIOEventArgs directIOEventArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DirectIOEventArgs;
                        SignatureCaptureContract.V1_4.SignatureCaptureEvent signatureCaptureEvent = new SignatureCaptureContract.V1_4.SignatureCaptureEvent();
                        signatureCaptureEvent.DirectIOEvent = new SignatureCaptureContract.V1_4.DirectIOEvent
                        {
                            Source = sessionContext.Device.ToString(),
                            EventID = directIOEventArgs.EventId,
                            TimeStamp = directIOEventArgs.TimeStamp,
                            EventNumber = directIOEventArgs.EventNumber,
                            Data = directIOEventArgs.Data,
                            Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)directIOEventArgs.Object)
                        };
                        return signatureCaptureEvent;
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DataEventArgs)
                    {
                        Microsoft.PointOfService.DataEventArgs dataEventArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DataEventArgs;
                        SignatureCaptureContract.V1_4.SignatureCaptureEvent signatureCaptureEvent = new SignatureCaptureContract.V1_4.SignatureCaptureEvent();
                        // The form chosen follows EventRequestProperties at poll time, which is
                        // the same test the data handler uses to decide whether to honour the
                        // response flags.
                        if (sessionContext.EventRequestProperties == null)
                        {
                            signatureCaptureEvent.DataEvent = new SignatureCaptureContract.V1_4.DataEvent
                            {
                                Source = sessionContext.Device.ToString(),
                                EventID = dataEventArgs.EventId,
                                TimeStamp = dataEventArgs.TimeStamp,
                                Status = dataEventArgs.Status,
                            };
                        }
                        else
                        {
                            // The values are read when the poll runs, on the polling thread, while
                            // the device event thread is blocked waiting for the response.
                            Microsoft.PointOfService.SignatureCapture device = ConcretizationDevice(sessionContext.Device);
                            System.Type type = device.GetType();

                            SignatureCaptureContract.V1_4.ParameterList prop = new SignatureCaptureContract.V1_4.ParameterList();
                            foreach (string str in sessionContext.EventRequestProperties)
                            {
                                // Reflection is used here without a null check, because
                                // SetEventRequestProperties accepts only names that GetProperty
                                // resolved on the device type.
                                object obj = type.GetProperty(str).GetValue(device, null);
                                prop.Add(str, obj);
                            }
                            signatureCaptureEvent.DataContainedEvent = new SignatureCaptureContract.V1_4.DataContainedEvent
                            {
                                Source = sessionContext.Device.ToString(),
                                EventID = dataEventArgs.EventId,
                                TimeStamp = dataEventArgs.TimeStamp,
                                Status = dataEventArgs.Status,
                                Parameters = prop
                            };
                        }
                        return signatureCaptureEvent;
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DeviceErrorEventArgs)
                    {
                        Microsoft.PointOfService.DeviceErrorEventArgs deviceErrorEventArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DeviceErrorEventArgs;
                        SignatureCaptureContract.V1_4.SignatureCaptureEvent signatureCaptureEvent = new SignatureCaptureContract.V1_4.SignatureCaptureEvent();
                        signatureCaptureEvent.ErrorEvent = new SignatureCaptureContract.V1_4.ErrorEvent
                        {
                            Source = sessionContext.Device.ToString(),
                            EventID = deviceErrorEventArgs.EventId,
                            TimeStamp = deviceErrorEventArgs.TimeStamp,
                            ErrorCode = (SignatureCaptureContract.V1_4.ErrorCode)EventConvert[deviceErrorEventArgs.ErrorCode],
                            ErrorCodeExtended = deviceErrorEventArgs.ErrorCodeExtended,
                            ErrorLocus = (SignatureCaptureContract.V1_4.ErrorLocus)EventConvert[deviceErrorEventArgs.ErrorLocus],
                            ErrorResponse = (SignatureCaptureContract.V1_4.ErrorResponse)EventConvert[deviceErrorEventArgs.ErrorResponse],
                        };
                        return signatureCaptureEvent;
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.OutputCompleteEventArgs)
                    {
                        // This Device does not provide OutputCompleteEvent.
                        Microsoft.PointOfService.OutputCompleteEventArgs outputCompleteEventArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.OutputCompleteEventArgs;
                        SignatureCaptureContract.V1_4.SignatureCaptureEvent signatureCaptureEvent = new SignatureCaptureContract.V1_4.SignatureCaptureEvent();

                        // The returned event has no member set, because this device raises no
                        // output-complete event.
                        return signatureCaptureEvent;
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.StatusUpdateEventArgs)
                    {
                        // StatusUpdate args map directly, and Status is passed through as its
                        // integer value.
                        Microsoft.PointOfService.StatusUpdateEventArgs statusUpdateEventArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.StatusUpdateEventArgs;
                        SignatureCaptureContract.V1_4.SignatureCaptureEvent signatureCaptureEvent = new SignatureCaptureContract.V1_4.SignatureCaptureEvent();
                        signatureCaptureEvent.StatusUpdateEvent = new SignatureCaptureContract.V1_4.StatusUpdateEvent
                        {
                            Source = sessionContext.Device.ToString(),
                            EventID = statusUpdateEventArgs.EventId,
                            TimeStamp = statusUpdateEventArgs.TimeStamp,
                            Status = statusUpdateEventArgs.Status
                        };
                        return signatureCaptureEvent;
                    }
                    else
                    {
                        // This is reached only if DeviceEventArgs is null or of an args type not
                        // listed above. The client receives a Failure fault.
                        throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(new SignatureCaptureContract.V1_4.UposException
                        {
                            ErrorCode = SignatureCaptureContract.V1_4.ErrorCode.Failure
                        }, "Invalid Device Event type.", new System.ServiceModel.FaultCode("Server"));
                    }
                }
                finally
                {
                    // The flag is cleared on every exit, including returns and thrown faults. If
                    // it stayed set, the next poll would signal and then wait for a poll that no
                    // longer exists.
                    sessionContext.IsPollingNow = false;
                    // A poll displaced by another call signals completion, because the displacing
                    // call is blocked on PreviousPollForUPOSEventEnded. So does one that a newer call
                    // signalled after it had already woken; Wait(0) also clears that signal.
                    if (waitResult == 1 || sessionContext.OtherPollForUPOSEventCalled.Wait(0))
                    {
                        sessionContext.PreviousPollForUPOSEventEnded.Signal();
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions, including the faults built above, are logged and rethrown as they
                // are; there is no PosControlException branch here.
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Checks the client's answer against the event currently published. Only when it matches
        /// does it store what the waiting handler needs and release that handler.
        /// </summary>
        public virtual void SetEventResponse(string ConsumerID, SignatureCaptureContract.V1_4.SignatureCaptureEventResponse Response)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                // Responses are accepted only in polling mode. A callback client answers through
                // the return value of the callback instead.
                if (sessionContext.ConsumerEventPort != null)
                {
                    throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(new SignatureCaptureContract.V1_4.UposException
                    {
                        ErrorCode = SignatureCaptureContract.V1_4.ErrorCode.Illegal
                    }, "bi-direction mode.", new System.ServiceModel.FaultCode("Server"));
                }
                // The members are checked in a fixed order, so if a response sets several of them,
                // only the first non-null one in this order is used.
                if (Response.DirectIOEventResponse != null)
                {
                    // The type check gives Illegal when the kind of response does not match the
                    // published event, for example a DirectIO response while a data event is
                    // pending.
                    Microsoft.PointOfService.DirectIOEventArgs directIOEventArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DirectIOEventArgs;
                    if (directIOEventArgs == null)
                    {
                        throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(new SignatureCaptureContract.V1_4.UposException
                        {
                            ErrorCode = SignatureCaptureContract.V1_4.ErrorCode.Illegal
                        }, "Invalid Operation.", new System.ServiceModel.FaultCode("Server"));
                    }
                    // The response must name the event currently published. A late answer to an
                    // earlier event is rejected rather than applied to the current one.
                    if (Response.DirectIOEventResponse.EventID != directIOEventArgs.EventId)
                    {
                        throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(new SignatureCaptureContract.V1_4.UposException
                        {
                            ErrorCode = SignatureCaptureContract.V1_4.ErrorCode.Illegal
                        }, "Invalid EventID.", new System.ServiceModel.FaultCode("Server"));
                    }
                    // DirectIO and error responses are stored for the waiting handler to read.
                    // Data and status responses only release the wait.
                    sessionContext.DeviceEventResponse = Response.DirectIOEventResponse.DirectIOData;
                }
                else if (Response.DataEventResponse != null)
                {
                    Microsoft.PointOfService.DataEventArgs dataEventArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DataEventArgs;
                    if (dataEventArgs == null)
                    {
                        throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(new SignatureCaptureContract.V1_4.UposException
                        {
                            ErrorCode = SignatureCaptureContract.V1_4.ErrorCode.Illegal
                        }, "Invalid Operation.", new System.ServiceModel.FaultCode("Server"));
                    }
                    if (Response.DataEventResponse.EventID != dataEventArgs.EventId)
                    {
                        throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(new SignatureCaptureContract.V1_4.UposException
                        {
                            ErrorCode = SignatureCaptureContract.V1_4.ErrorCode.Illegal
                        }, "Invalid EventID.", new System.ServiceModel.FaultCode("Server"));
                    }
                }
                else if (Response.DataContainedEventResponse != null)
                {
                    Microsoft.PointOfService.DataEventArgs dataEventArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DataEventArgs;
                    if (dataEventArgs == null)
                    {
                        throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(new SignatureCaptureContract.V1_4.UposException
                        {
                            ErrorCode = SignatureCaptureContract.V1_4.ErrorCode.Illegal
                        }, "Invalid Operation.", new System.ServiceModel.FaultCode("Server"));
                    }
                    if (Response.DataContainedEventResponse.EventID != dataEventArgs.EventId)
                    {
                        throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(new SignatureCaptureContract.V1_4.UposException
                        {
                            ErrorCode = SignatureCaptureContract.V1_4.ErrorCode.Illegal
                        }, "Invalid EventID.", new System.ServiceModel.FaultCode("Server"));
                    }
                    // The clear and re-enable flags are read by the data event handler after its
                    // wait succeeds.
                    sessionContext.CallClearInputProperties = Response.DataContainedEventResponse.CallClearInputProperties;
                    sessionContext.SetDataEventEnabled = Response.DataContainedEventResponse.SetDataEventEnabled;
                }
                else if (Response.ErrorEventResponse != null)
                {
                    Microsoft.PointOfService.DeviceErrorEventArgs deviceErrorEventArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DeviceErrorEventArgs;
                    if (deviceErrorEventArgs == null)
                    {
                        throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(new SignatureCaptureContract.V1_4.UposException
                        {
                            ErrorCode = SignatureCaptureContract.V1_4.ErrorCode.Illegal
                        }, "Invalid Operation.", new System.ServiceModel.FaultCode("Server"));
                    }
                    if (Response.ErrorEventResponse.EventID != deviceErrorEventArgs.EventId)
                    {
                        throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(new SignatureCaptureContract.V1_4.UposException
                        {
                            ErrorCode = SignatureCaptureContract.V1_4.ErrorCode.Illegal
                        }, "Invalid EventID.", new System.ServiceModel.FaultCode("Server"));
                    }
                    // Stored as the service contract's ErrorResponse. The error handler converts
                    // it with EventConvert after its wait succeeds.
                    sessionContext.DeviceEventResponse = Response.ErrorEventResponse.ErrorResponse;
                }
                else if (Response.StatusUpdateEventResponse != null)
                {
                    Microsoft.PointOfService.StatusUpdateEventArgs statusUpdateEventArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.StatusUpdateEventArgs;
                    if (statusUpdateEventArgs == null)
                    {
                        throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(new SignatureCaptureContract.V1_4.UposException
                        {
                            ErrorCode = SignatureCaptureContract.V1_4.ErrorCode.Illegal
                        }, "Invalid Operation.", new System.ServiceModel.FaultCode("Server"));
                    }
                    if (Response.StatusUpdateEventResponse.EventID != statusUpdateEventArgs.EventId)
                    {
                        throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(new SignatureCaptureContract.V1_4.UposException
                        {
                            ErrorCode = SignatureCaptureContract.V1_4.ErrorCode.Illegal
                        }, "Invalid EventID.", new System.ServiceModel.FaultCode("Server"));
                    }
                }
                else
                {
                    // A response with no member set is rejected with Illegal.
                    throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(new SignatureCaptureContract.V1_4.UposException
                    {
                        ErrorCode = SignatureCaptureContract.V1_4.ErrorCode.Illegal
                    }, "Invalid EventResponse argument.", new System.ServiceModel.FaultCode("Server"));
                }
                // The waiting device event handler is released only after the response has been
                // validated and stored. Every rejected response throws before this line, so the
                // handler keeps waiting until its timeout.
                sessionContext.SetEventResponseCalled.Signal();
            }
            catch (Exception e)
            {
                // Nothing here calls the device, so there is no PosControlException branch. Every
                // exception, including the Illegal faults above, is logged and rethrown unchanged.
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Only calls the base Dispose; nothing specific to this class is released here.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
        }

        #endregion

        #region Common Core methods

        /// <summary>
        /// When throwWhenExistId is true, an ID already in use is rejected, as when a session is
        /// opened. When it is false, the ID must name an open session, as for every other call.
        /// Both cases give an Illegal fault.
        /// </summary>
        protected override void ValidateSessionID(string consumerID, bool throwWhenExistId)
        {
            // Check type of argument
            if (!IsValidSessionID(consumerID))
            {
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(new SignatureCaptureContract.V1_4.UposException
                {
                    ErrorCode = SignatureCaptureContract.V1_4.ErrorCode.Illegal
                }, "Invalid sessionID.", new System.ServiceModel.FaultCode("Server"));
            }

            // Check ID already exists
            if (throwWhenExistId)
            {
                // A second OpenSession with an ID that is still open fails here, so one ConsumerID
                // holds at most one session at a time.
                if (IsExistSession(consumerID))
                {
                    throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(new SignatureCaptureContract.V1_4.UposException
                    {
                        ErrorCode = SignatureCaptureContract.V1_4.ErrorCode.Illegal
                    }, "Duplicated sessionID.", new System.ServiceModel.FaultCode("Server"));
                }
            }
            else
            {
                // Every call after OpenSession needs an ID that is open. A closed or unknown ID
                // gets Illegal, not Closed.
                if (!IsExistSession(consumerID))
                {
                    throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(new SignatureCaptureContract.V1_4.UposException
                    {
                        ErrorCode = SignatureCaptureContract.V1_4.ErrorCode.Illegal
                    }, "Not Active sessionID.", new System.ServiceModel.FaultCode("Server"));
                }
            }
        }

        /// <summary>
        /// Closes the device if one is open, then hands the context to CloseSessionBase together
        /// with the handlers that OpenSession attached.
        /// </summary>
        protected override void CloseSessionResources(ISessionContext sessionContext)
        {
            // The device is closed before the session handlers are detached, so no event arrives
            // for a context that is being torn down.
            DisposeDevice(sessionContext);
            base.CloseSessionBase(sessionContext, null
                , new EventHandler<Microsoft.PointOfService.DirectIOEventArgs>(SessionContext_ServiceDirectIOEvent)
                , new EventHandler<Microsoft.PointOfService.DeviceErrorEventArgs>(SessionContext_ServiceErrorEvent)
                , new EventHandler<Microsoft.PointOfService.OutputCompleteEventArgs>(SessionContext_ServiceOutputCompleteEvent)
                , new EventHandler<Microsoft.PointOfService.StatusUpdateEventArgs>(SessionContext_ServiceStatusUpdateEvent));
        }

        /// <summary>
        /// When called from CloseDevice, this runs on the worker thread. When called from
        /// CloseSessionResources, it runs on whatever thread called CloseSession.
        /// </summary>
        protected virtual void DisposeDevice(ISessionContext sessionContext)
        {
            // With no device, or a device already closed, nothing is done. This lets CloseDevice
            // and CloseSession both run DisposeDevice in either order.
            if (sessionContext.Device == null)
            {
            }
            else
            {
                Microsoft.PointOfService.SignatureCapture device = ConcretizationDevice(sessionContext.Device);
                // A device that the library already reports as Closed is not closed again, and in
                // that case Device stays set on the context.
                if (device.State == Microsoft.PointOfService.ControlState.Closed)
                {
                }
                else
                {
                    // Events are frozen, and running handlers are waited out, before Close. This
                    // keeps a handler blocked on a client response from touching a device that is
                    // closing.
                    device.FreezeEvents = true;
                    base.WaitForEventHandlerReturned(sessionContext);

                    // If Close throws, the handlers stay attached and Device stays set, so the
                    // session still refers to the device.
                    device.Close();
                    // The handlers are detached only after Close, which is safe because events
                    // were frozen earlier.
                    device.DirectIOEvent -= new Microsoft.PointOfService.DirectIOEventHandler(sessionContext.DeviceDirectIOEventHandler);
                    device.ErrorEvent -= new Microsoft.PointOfService.DeviceErrorEventHandler(sessionContext.DeviceErrorEventHandler);
                    device.StatusUpdateEvent -= new Microsoft.PointOfService.StatusUpdateEventHandler(sessionContext.DeviceStatusUpdateEventHandler);
                    device.DataEvent -= new Microsoft.PointOfService.DataEventHandler(sessionContext.DeviceDataEventHandler);

                    // Clearing Device makes every later call on this session fail in
                    // ConcretizationDevice with a Closed fault, rather than reaching a closed
                    // device.
                    sessionContext.Device = null;

                    // Temporary files are removed only on the path that actually closed a device.
                    base.DeleteAsyncTemporaryFiles(sessionContext);
                }
            }
        }

        /// <summary>
        /// Creates the device named by the session's configured device name, opens it and hands its
        /// events to the session; DisposeDevice detaches the same four handlers.
        /// </summary>
        protected virtual void OpenDeviceCore(ISessionContext sessionContext)
        {
            // PosExplorer enumerates the installed service objects, and GetDevice picks the
            // SignatureCapture entry with the configured logical name.
            Microsoft.PointOfService.PosExplorer posExplorer = new Microsoft.PointOfService.PosExplorer();
            Microsoft.PointOfService.DeviceInfo deviceInfo = posExplorer.GetDevice(Microsoft.PointOfService.DeviceType.SignatureCapture, sessionContext.DeviceName);
            // Device is set before Open, so if Open throws, the context already holds the unopened
            // instance.
            sessionContext.Device = posExplorer.CreateInstance(deviceInfo);
            Microsoft.PointOfService.SignatureCapture device = ConcretizationDevice(sessionContext.Device);
            // The event handlers are attached only after Open succeeds.
            device.Open();
            device.DirectIOEvent += new Microsoft.PointOfService.DirectIOEventHandler(sessionContext.DeviceDirectIOEventHandler);
            device.ErrorEvent += new Microsoft.PointOfService.DeviceErrorEventHandler(sessionContext.DeviceErrorEventHandler);
            device.StatusUpdateEvent += new Microsoft.PointOfService.StatusUpdateEventHandler(sessionContext.DeviceStatusUpdateEventHandler);
            device.DataEvent += new Microsoft.PointOfService.DataEventHandler(sessionContext.DeviceDataEventHandler);
        }

        /// <summary>
        /// Every device access in this class goes through this method, which turns a missing device
        /// into a Closed fault.
        /// </summary>
        protected virtual Microsoft.PointOfService.SignatureCapture ConcretizationDevice(Microsoft.PointOfService.PosDevice device)
        {
            // A null device means the device was never opened or was already closed. This becomes
            // a Closed UPOS fault instead of a NullReferenceException.
            if (device == null)
            {
                throw new System.ServiceModel.FaultException<SignatureCaptureContract.V1_4.UposException>(new SignatureCaptureContract.V1_4.UposException
                {
                    ErrorCode = SignatureCaptureContract.V1_4.ErrorCode.Closed
                }, "Closed", new System.ServiceModel.FaultCode("Server"));
            }
            // This uses "as", so a device of another type yields null and the caller fails on
            // first use.
            return device as Microsoft.PointOfService.SignatureCapture;
        }

        /// <summary>
        /// A callback channel of the wrong type yields null, and the event thread then fails on
        /// first use.
        /// </summary>
        protected virtual SignatureCaptureEvents.V1_4.SignatureCaptureEvent ConcretizationConsumerEventPort(object deviceEvent)
        {
            return deviceEvent as SignatureCaptureEvents.V1_4.SignatureCaptureEvent;
        }
        #endregion

    }
}
