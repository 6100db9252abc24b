/*
 * Exposes a video capture device's properties as per-consumer service operations. Most accessors
 * look up the caller's session from the consumer ID and hand a small delegate to that session's
 * DeviceThread. The delegate reads or writes one device property, and its result is copied back
 * into a captured local that the method then returns. Enum values that cross between the
 * Microsoft.PointOfService types and the service-contract types go through the class's Convert
 * indexer, in both directions. A PosControlException is logged and rethrown as
 * FaultException<UposException> with a converted error code; any other exception is logged and
 * rethrown unchanged. The device-control description and version come from constructor arguments,
 * not from the device.
 */
using System;
using System.Reflection;
using System.ServiceModel;
using Microsoft.PointOfService;
using UnifiedPOS.VideoCapture.V1_4;
using ErrorCode = UnifiedPOS.VideoCapture.V1_4.ErrorCode;
using PowerReporting = UnifiedPOS.VideoCapture.V1_4.PowerReporting;
using PowerNotification = UnifiedPOS.VideoCapture.V1_4.PowerNotification;
using PowerState = UnifiedPOS.VideoCapture.V1_4.PowerState;
using ControlState = UnifiedPOS.VideoCapture.V1_4.ControlState;
using UposVersion = UnifiedPOS.VideoCapture.V1_4.UposVersion;
using UposException = UnifiedPOS.VideoCapture.V1_4.UposException;
using TorteRo.Common;
namespace TorteRo.VideoCapture
{
    public partial class VideoCaptureServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.VideoCapture.V1_4.VideoCapture, IDisposable
    {
        /// <summary>
        /// Outside code cannot create an instance without the description and version values. An
        /// instance made through this constructor would keep null and default values in the fields
        /// that GetDeviceControlDescription and GetDeviceControlVersion return.
        /// </summary>
        private VideoCaptureServiceProviderBehaviorCore() { }
        /// <summary>
        /// Hands the session timeout check period to the ServiceProviderBehavior base and keeps the
        /// three descriptive values. None of them is checked, so a null description passed here is
        /// later returned as null by GetDeviceControlDescription.
        /// </summary>
        public VideoCaptureServiceProviderBehaviorCore(
            string deviceControlDescription, UposVersion deviceControlVersion, UposVersion wsposVersion, int providerSessionTimeoutCheckPeriod ) : base(providerSessionTimeoutCheckPeriod)
        {
			// These values answer the device-control description and version queries directly, so
			// those two queries never go through the device or its worker thread.
			_deviceControlDescription = deviceControlDescription;
			_deviceControlVersion = deviceControlVersion;
			_wsposVersion = wsposVersion;
		}
		#region VideoCapture プロパティ

        #region method GetDataCount

        /// <summary>
        /// Returns the device's DataCount for the caller's session. The read happens inside a
        /// delegate that the session's DeviceThread runs, and the value stored there is what this
        /// method returns. For example, a device reporting 3 yields 3.
        /// </summary>
        public virtual int GetDataCount(
 string ConsumerID )
        {
            // GetSessionContext sits inside the try. A PosControlException from the lookup is
            // therefore converted like a device failure, and any other exception from it is logged
            // before it is rethrown.
            try
            {
                // The local must be initialised, because the compiler cannot see the assignment
                // inside the anonymous delegate. The delegate captures this local by reference, so
                // the return below reads whatever the delegate wrote. Before that write it holds
                // 0.
                int __returnValue = default(int);
                
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
		        // In this method the device property is reached only through the session's worker
		        // thread holder, which receives the read wrapped as a
		        // WorkerThreadHolder.TargetMethod delegate.
		        sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
		        {
__returnValue = ConcretizationDevice(sessionContext.Device).DataCount;
        }));
                

                // Returns the value the delegate has stored by the time ExecuteOnWorkerThread
                // returns.
                return __returnValue;
            }
            catch (PosControlException ex)
            {
                // GetCurrentMethod runs in this catch, which belongs to the outer method, so the
                // log entry names GetDataCount and not the anonymous delegate.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException retEx = new UposException();
                // The PosControlException's ErrorCode is a Microsoft.PointOfService value. The
                // Convert indexer maps it to the contract's ErrorCode, while ErrorCodeExtended is
                // copied across unchanged.
                retEx.ErrorCode = (ErrorCode)VideoCaptureServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                retEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                // The fault carries the converted codes and the original message to the client.
                // The general catch below does not catch it, because one catch block never handles
                // an exception thrown from a sibling catch of the same try.
                throw new FaultException<UposException>(retEx, ex.Message);
            }
            catch (Exception ex)
            {
                // Handles everything that is not a PosControlException. This clause must stay
                // after the specific one, because C# rejects a general catch placed ahead of a
                // more specific one.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                // A bare throw rethrows the same exception with its stack trace intact, so
                // non-device failures reach the service layer unchanged after logging.
                throw;
            }
        }
        #endregion

        #region method GetDataEventEnabled

        /// <summary>
        /// Uses the same path as GetDataCount for the DataEventEnabled flag: session lookup, read
        /// on the worker thread, then copy back. The local is false until the delegate overwrites
        /// it.
        /// </summary>
        public virtual bool GetDataEventEnabled(
 string ConsumerID )
        {
            try
            {
                bool __returnValue = default(bool);
                
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
		        sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
		        {
// Both sides use bool, so no Convert lookup is needed here.
__returnValue = ConcretizationDevice(sessionContext.Device).DataEventEnabled;
        }));
                

                return __returnValue;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException retEx = new UposException();
                retEx.ErrorCode = (ErrorCode)VideoCaptureServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                retEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(retEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        #endregion

        #region method SetDataEventEnabled

        /// <summary>
        /// Writes the flag on the session's worker thread. The parameter is captured by the
        /// delegate and read when the delegate runs. Nothing is returned, so a failure is visible
        /// only as an exception.
        /// </summary>
        public virtual void SetDataEventEnabled(
 string ConsumerID ,  bool DataEventEnabled)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
		        sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
		        {
// No range or state check is made here; the device's own setter decides whether the new value is
// accepted.
ConcretizationDevice(sessionContext.Device).DataEventEnabled = DataEventEnabled;
        }));
                
            }
            catch (PosControlException ex)
            {
                // Failures are handled as in the getters: a PosControlException becomes a fault
                // with a converted code, and anything else is logged and rethrown.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException retEx = new UposException();
                retEx.ErrorCode = (ErrorCode)VideoCaptureServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                retEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(retEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        #endregion

        #region method GetAutoDisable

        /// <summary>
        /// Reads AutoDisable through the same worker-thread path and returns the bool as is.
        /// </summary>
        public virtual bool GetAutoDisable(
 string ConsumerID )
        {
            try
            {
                bool __returnValue = default(bool);
                
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
		        sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
		        {
__returnValue = ConcretizationDevice(sessionContext.Device).AutoDisable;
        }));
                

                return __returnValue;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException retEx = new UposException();
                retEx.ErrorCode = (ErrorCode)VideoCaptureServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                retEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(retEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        #endregion

        #region method SetAutoDisable

        /// <summary>
        /// Passes the caller's boolean straight to the device on the worker thread. The method
        /// returns nothing, so success is shown only by the absence of a fault.
        /// </summary>
        public virtual void SetAutoDisable(
 string ConsumerID ,  bool AutoDisable)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
		        sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
		        {
ConcretizationDevice(sessionContext.Device).AutoDisable = AutoDisable;
        }));
                
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException retEx = new UposException();
                retEx.ErrorCode = (ErrorCode)VideoCaptureServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                retEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(retEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        #endregion

        #region method GetCapPowerReporting

        /// <summary>
        /// Unlike the boolean capabilities, the device returns a Microsoft.PointOfService enum. The
        /// result goes through the Convert indexer before the cast to the contract's
        /// PowerReporting.
        /// </summary>
        public virtual PowerReporting GetCapPowerReporting(
 string ConsumerID )
        {
            try
            {
                // Starts as the enum's zero value; the delegate replaces it with the converted
                // device value.
                PowerReporting __returnValue = default(PowerReporting);
                
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
		        sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
		        {
// The device read and the Convert lookup both run inside the delegate, so the mapping also happens
// on the worker thread.
__returnValue = (PowerReporting)VideoCaptureServiceProviderBehaviorCore.Convert[ConcretizationDevice(sessionContext.Device).CapPowerReporting];
        }));
                

                return __returnValue;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException retEx = new UposException();
                retEx.ErrorCode = (ErrorCode)VideoCaptureServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                retEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(retEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        #endregion

        #region method GetCapStatisticsReporting

        /// <summary>
        /// Boolean capability read on the worker thread and returned without conversion.
        /// </summary>
        public virtual bool GetCapStatisticsReporting(
 string ConsumerID )
        {
            try
            {
                bool __returnValue = default(bool);
                
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
		        sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
		        {
__returnValue = ConcretizationDevice(sessionContext.Device).CapStatisticsReporting;
        }));
                

                return __returnValue;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException retEx = new UposException();
                retEx.ErrorCode = (ErrorCode)VideoCaptureServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                retEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(retEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        #endregion

        #region method GetCapUpdateStatistics

        /// <summary>
        /// Same worker-thread read as GetCapStatisticsReporting, here for CapUpdateStatistics.
        /// </summary>
        public virtual bool GetCapUpdateStatistics(
 string ConsumerID )
        {
            try
            {
                bool __returnValue = default(bool);
                
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
		        sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
		        {
__returnValue = ConcretizationDevice(sessionContext.Device).CapUpdateStatistics;
        }));
                

                return __returnValue;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException retEx = new UposException();
                retEx.ErrorCode = (ErrorCode)VideoCaptureServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                retEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(retEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        #endregion

        #region method GetCheckHealthText

        /// <summary>
        /// Returns the device's CheckHealthText as read on the worker thread. The local starts as
        /// null and is overwritten by the device value, which is passed on unchanged even if it is
        /// null or empty.
        /// </summary>
        public virtual string GetCheckHealthText(
 string ConsumerID )
        {
            try
            {
                string __returnValue = default(string);
                
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
		        sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
		        {
__returnValue = ConcretizationDevice(sessionContext.Device).CheckHealthText;
        }));
                

                return __returnValue;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException retEx = new UposException();
                retEx.ErrorCode = (ErrorCode)VideoCaptureServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                retEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(retEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        #endregion

        #region method GetClaimed

        /// <summary>
        /// Reads the device's Claimed flag for the caller's session; no conversion is applied.
        /// </summary>
        public virtual bool GetClaimed(
 string ConsumerID )
        {
            try
            {
                bool __returnValue = default(bool);
                
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
		        sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
		        {
__returnValue = ConcretizationDevice(sessionContext.Device).Claimed;
        }));
                

                return __returnValue;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException retEx = new UposException();
                retEx.ErrorCode = (ErrorCode)VideoCaptureServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                retEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(retEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        #endregion

        #region method GetDeviceEnabled

        /// <summary>
        /// Reads DeviceEnabled on the worker thread, following the same pattern as the other
        /// boolean getters.
        /// </summary>
        public virtual bool GetDeviceEnabled(
 string ConsumerID )
        {
            try
            {
                bool __returnValue = default(bool);
                
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
		        sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
		        {
__returnValue = ConcretizationDevice(sessionContext.Device).DeviceEnabled;
        }));
                

                return __returnValue;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException retEx = new UposException();
                retEx.ErrorCode = (ErrorCode)VideoCaptureServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                retEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(retEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        #endregion

        #region method SetDeviceEnabled

        /// <summary>
        /// Sets DeviceEnabled through the worker thread. Together with GetDeviceEnabled, this gives
        /// the two halves of the flag that the contract exposes as separate operations.
        /// </summary>
        public virtual void SetDeviceEnabled(
 string ConsumerID ,  bool DeviceEnabled)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
		        sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
		        {
ConcretizationDevice(sessionContext.Device).DeviceEnabled = DeviceEnabled;
        }));
                
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException retEx = new UposException();
                retEx.ErrorCode = (ErrorCode)VideoCaptureServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                retEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(retEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        #endregion

        #region method GetFreezeEvents

        /// <summary>
        /// Reads FreezeEvents on the worker thread and returns it without conversion.
        /// </summary>
        public virtual bool GetFreezeEvents(
 string ConsumerID )
        {
            try
            {
                bool __returnValue = default(bool);
                
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
		        sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
		        {
__returnValue = ConcretizationDevice(sessionContext.Device).FreezeEvents;
        }));
                

                return __returnValue;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException retEx = new UposException();
                retEx.ErrorCode = (ErrorCode)VideoCaptureServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                retEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(retEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        #endregion

        #region method SetFreezeEvents

        /// <summary>
        /// Writes FreezeEvents on the worker thread. The captured parameter is assigned as given,
        /// with no check against the current value.
        /// </summary>
        public virtual void SetFreezeEvents(
 string ConsumerID ,  bool FreezeEvents)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
		        sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
		        {
ConcretizationDevice(sessionContext.Device).FreezeEvents = FreezeEvents;
        }));
                
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException retEx = new UposException();
                retEx.ErrorCode = (ErrorCode)VideoCaptureServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                retEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(retEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        #endregion

        #region method GetPowerNotify

        /// <summary>
        /// The device's PowerNotify is a Microsoft.PointOfService enum, so it goes through Convert
        /// and is cast to the contract's PowerNotification before it is returned.
        /// </summary>
        public virtual PowerNotification GetPowerNotify(
 string ConsumerID )
        {
            try
            {
                PowerNotification __returnValue = default(PowerNotification);
                
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
		        sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
		        {
__returnValue = (PowerNotification)VideoCaptureServiceProviderBehaviorCore.Convert[ConcretizationDevice(sessionContext.Device).PowerNotify];
        }));
                

                return __returnValue;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException retEx = new UposException();
                retEx.ErrorCode = (ErrorCode)VideoCaptureServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                retEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(retEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        #endregion

        #region method SetPowerNotify

        /// <summary>
        /// Runs the reverse of GetPowerNotify: the contract value comes in and must become the
        /// device's enum type before assignment.
        /// </summary>
        public virtual void SetPowerNotify(
 string ConsumerID ,  PowerNotification PowerNotify)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
		        sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
		        {
// The same Convert indexer accepts the contract value here, and its result is cast to
// Microsoft.PointOfService.PowerNotification. The lookup therefore has to hold entries for both
// enum families.
ConcretizationDevice(sessionContext.Device).PowerNotify = (Microsoft.PointOfService.PowerNotification)VideoCaptureServiceProviderBehaviorCore.Convert[PowerNotify];
        }));
                
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException retEx = new UposException();
                retEx.ErrorCode = (ErrorCode)VideoCaptureServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                retEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(retEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        #endregion

        #region method GetPowerState

        /// <summary>
        /// Reads the device's PowerState on the worker thread and converts it to the contract's
        /// PowerState through the Convert indexer.
        /// </summary>
        public virtual PowerState GetPowerState(
 string ConsumerID )
        {
            try
            {
                PowerState __returnValue = default(PowerState);
                
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
		        sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
		        {
__returnValue = (PowerState)VideoCaptureServiceProviderBehaviorCore.Convert[ConcretizationDevice(sessionContext.Device).PowerState];
        }));
                

                return __returnValue;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException retEx = new UposException();
                retEx.ErrorCode = (ErrorCode)VideoCaptureServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                retEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(retEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        #endregion

        #region method GetState

        /// <summary>
        /// The device's State is converted through Convert and cast to the contract's ControlState.
        /// The cast only succeeds if the lookup returns a value of that type.
        /// </summary>
        public virtual ControlState GetState(
 string ConsumerID )
        {
            try
            {
                ControlState __returnValue = default(ControlState);
                
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
		        sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
		        {
__returnValue = (ControlState)VideoCaptureServiceProviderBehaviorCore.Convert[ConcretizationDevice(sessionContext.Device).State];
        }));
                

                return __returnValue;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException retEx = new UposException();
                retEx.ErrorCode = (ErrorCode)VideoCaptureServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                retEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(retEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        #endregion
        /// <summary>
        /// Assigned in the public constructor. GetDeviceControlDescription and
        /// GetDeviceControlVersion return the first two of these fields.
        /// </summary>
        private string _deviceControlDescription;
        private UposVersion _deviceControlVersion;
        private UposVersion _wsposVersion;
        #region method GetCapCompareFirmwareVersion

        /// <summary>
        /// Boolean capability read on the worker thread for the caller's session and returned as
        /// is.
        /// </summary>
        public virtual bool GetCapCompareFirmwareVersion(
 string ConsumerID )
        {
            try
            {
                bool __returnValue = default(bool);
                
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
		        sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
		        {
__returnValue = ConcretizationDevice(sessionContext.Device).CapCompareFirmwareVersion;
        }));
                

                return __returnValue;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException retEx = new UposException();
                retEx.ErrorCode = (ErrorCode)VideoCaptureServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                retEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(retEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        #endregion

        #region method GetCapUpdateFirmware

        /// <summary>
        /// Reads CapUpdateFirmware through the same worker-thread path as the other boolean
        /// capabilities.
        /// </summary>
        public virtual bool GetCapUpdateFirmware(
 string ConsumerID )
        {
            try
            {
                bool __returnValue = default(bool);
                
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
		        sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
		        {
__returnValue = ConcretizationDevice(sessionContext.Device).CapUpdateFirmware;
        }));
                

                return __returnValue;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException retEx = new UposException();
                retEx.ErrorCode = (ErrorCode)VideoCaptureServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                retEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(retEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        #endregion

        #region method GetDeviceControlDescription

        /// <summary>
        /// Answers from the stored field instead of the device, so no worker-thread call is made.
        /// GetSessionContext is still called and its result discarded, so the same session lookup
        /// applies to the caller. It sits outside any try, so whatever it throws reaches the caller
        /// without the logging or fault conversion used elsewhere.
        /// </summary>
        public virtual string GetDeviceControlDescription(
 string ConsumerID )
        {
            GetSessionContext(ConsumerID);
            
            return _deviceControlDescription;
        }
        #endregion

        #region method GetDeviceControlVersion

        /// <summary>
        /// Returns the UposVersion stored at construction, with the same discarded session lookup
        /// and no exception handling as GetDeviceControlDescription.
        /// </summary>
        public virtual UposVersion GetDeviceControlVersion(
 string ConsumerID )
        {
            GetSessionContext(ConsumerID);
            
            return _deviceControlVersion;
        }
        #endregion

        #region method GetDeviceServiceDescription

        /// <summary>
        /// The contract's service description is filled from the device's ServiceObjectDescription
        /// property, read on the worker thread. Unlike the device-control description, this value
        /// comes from the device at call time.
        /// </summary>
        public virtual string GetDeviceServiceDescription(
 string ConsumerID )
        {
            try
            {
                string __returnValue = default(string);
                
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
		        sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
		        {
// The string is passed through unchanged, so a null or empty description from the device reaches
// the caller as is.
__returnValue = ConcretizationDevice(sessionContext.Device).ServiceObjectDescription;
        }));
                

                return __returnValue;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException retEx = new UposException();
                retEx.ErrorCode = (ErrorCode)VideoCaptureServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                retEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(retEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        #endregion

		#endregion
    }
}
