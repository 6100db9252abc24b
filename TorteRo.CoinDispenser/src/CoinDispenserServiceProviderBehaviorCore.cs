/*
 * Exposes a coin dispenser, opened through the POS for .NET PosExplorer device model, as a WCF
 * service in which most calls carry a consumer ID that selects a session context. Each device call
 * looks up that session, runs the library access on the session's DeviceThread worker, maps enum
 * values between the library and service types through the shared Convert table, and turns a
 * PosControlException into a FaultException<UposException>. OpenSession has to come first and
 * OpenDevice has to run before device access, because a null Device makes ConcretizationDevice
 * fault with Closed. Device events either go to a consumer callback channel or, when no endpoint
 * was given, are handed to PollForUPOSEvent and SetEventResponse through session wait handles.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Runtime.CompilerServices;
using Microsoft.PointOfService;
using UnifiedPOS.CoinDispenser.V1_4;
using TorteRo.Common;
using CoinDispenserStatus = UnifiedPOS.CoinDispenser.V1_4.CoinDispenserStatus;
using CashCountType = UnifiedPOS.CoinDispenser.V1_4.CashCountType;
using CompareFirmwareResult = UnifiedPOS.CoinDispenser.V1_4.CompareFirmwareResult;
using ControlState = UnifiedPOS.CoinDispenser.V1_4.ControlState;
using DirectIOData = UnifiedPOS.CoinDispenser.V1_4.DirectIOData;
using ErrorCode = UnifiedPOS.CoinDispenser.V1_4.ErrorCode;
using HealthCheckLevel = UnifiedPOS.CoinDispenser.V1_4.HealthCheckLevel;
using PowerNotification = UnifiedPOS.CoinDispenser.V1_4.PowerNotification;
using PowerReporting = UnifiedPOS.CoinDispenser.V1_4.PowerReporting;
using PowerState = UnifiedPOS.CoinDispenser.V1_4.PowerState;

namespace TorteRo.CoinDispenser
{
    /// <summary>
    /// Implements the V1_4 coin dispenser contract on top of ServiceProviderBehavior. The base
    /// class keeps the session table and supplies the session helpers used here, such as
    /// GetSessionContext, AddSession and RemoveSessionContext. Every public method is virtual, so a
    /// derived provider can replace a single operation and keep the rest.
    /// </summary>
    public class CoinDispenserServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.CoinDispenser.V1_4.CoinDispenser
    {
        /// <summary>
        /// Returned unchanged by GetDeviceControlDescription. It comes from the constructor, not
        /// from the device.
        /// </summary>
        private string _deviceControlDescription;
        /// <summary>
        /// Returned by GetDeviceControlVersion. Unlike the service version, it is fixed at
        /// construction and never read from the device.
        /// </summary>
        private UposVersion _deviceControlVersion;
        /// <summary>
        /// Returned by GetWSPOSVersion without any session lookup, so it can be read before any
        /// session has been opened.
        /// </summary>
        private UposVersion _wsposVersion;

        /// <summary>
        /// Private and empty, so this constructor cannot be called from outside. Every instance is
        /// built through the public constructor, which sets the three version and description
        /// fields.
        /// </summary>
        private CoinDispenserServiceProviderBehaviorCore()
        {
        }

        /// <summary>
        /// Stores the control description and versions that the getters return without touching the
        /// device. The session timeout check period goes to the base class as-is.
        /// </summary>
        public CoinDispenserServiceProviderBehaviorCore(string deviceControlDescription,
            UposVersion deviceControlVersion, UposVersion wsposVersion, int providerSessionTimeoutCheckPeriod)
            : base(providerSessionTimeoutCheckPeriod)
        {
            _deviceControlDescription = deviceControlDescription;
            _deviceControlVersion = deviceControlVersion;
            _wsposVersion = wsposVersion;
        }

        #region Device common properties

        /// <summary>
        /// Shows the pattern that the property getters below share. The method resolves the
        /// session, reads the library property on the session's worker thread and returns it. A
        /// PosControlException becomes a fault carrying the mapped error code. Any other exception
        /// is logged and rethrown.
        /// </summary>
        public virtual bool GetCapEmptySensor(string ConsumerID)
        {
            try
            {
                // Declared outside the lambda so that the worker-thread delegate can write it and
                // this thread can read it. The pattern relies on ExecuteOnWorkerThread having run
                // the delegate by the time it returns.
                var result = default(System.Boolean);
                // Resolves the caller's session. For an unknown or closed consumer ID it throws
                // before any device access happens, and the two catch blocks below handle what it
                // throws.
                var sessionContext = GetSessionContext(ConsumerID);
                // All access to the library object goes through the session's DeviceThread, so
                // calls from different WCF threads reach the device one at a time on the same
                // worker. ConcretizationDevice throws a Closed fault when OpenDevice has not run
                // yet.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    () => { result = ConcretizationDevice(sessionContext.Device).CapEmptySensor; });

                return result;
            }
            catch (PosControlException e)
            {
                // Logs with the reflected method info, so every wrapper can use the same line
                // unchanged.
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                // Looks up the library error code in Convert to get the service ErrorCode. The
                // lookup needs an entry for e.ErrorCode; the dictionary indexer throws
                // KeyNotFoundException otherwise.
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                // The library message becomes the fault reason. ErrorCodeExtended is passed
                // through unmapped, so vendor-specific extended codes reach the consumer as they
                // are.
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                // A FaultException raised inside, for example the Closed fault from
                // ConcretizationDevice, falls into this block. The fault is logged and rethrown,
                // so it reaches WCF unchanged.
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                // A bare throw keeps the original stack trace, unlike throw e.
                throw;
            }
        }

        /// <summary>
        /// Same pattern as GetCapEmptySensor, but it reads CapJamSensor.
        /// </summary>
        public virtual bool GetCapJamSensor(string ConsumerID)
        {
            try
            {
                var result = default(System.Boolean);
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    () => { result = ConcretizationDevice(sessionContext.Device).CapJamSensor; });

                return result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Same pattern, but it reads CapNearEmptySensor.
        /// </summary>
        public virtual bool GetCapNearEmptySensor(string ConsumerID)
        {
            try
            {
                var result = default(System.Boolean);
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    () => { result = ConcretizationDevice(sessionContext.Device).CapNearEmptySensor; });

                return result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads the dispenser state on the worker thread and converts it to the service enum.
        /// </summary>
        public virtual CoinDispenserStatus GetDispenserStatus(string ConsumerID)
        {
            try
            {
                var result = default(CoinDispenserStatus);
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // Convert maps boxed enums in both directions. For example, the library
                    // CoinDispenserStatus.NearEmpty is looked up and returned as the service
                    // CoinDispenserStatus.NearEmpty, which the cast unboxes.
                    result = (CoinDispenserStatus)Convert[
                        ConcretizationDevice(sessionContext.Device).DispenserStatus];
                });

                return result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        #endregion

        #region Device common methods

        /// <summary>
        /// Reads the library power reporting capability on the worker thread and maps it to the
        /// service PowerReporting through Convert.
        /// </summary>
        public virtual PowerReporting GetCapPowerReporting(string ConsumerID)
        {
            try
            {
                var result = default(PowerReporting);
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // The Convert entries for PowerReporting cover None, Standard and Advanced in
                    // both directions. Any other value would make the lookup throw.
                    result = (PowerReporting)Convert[
                        ConcretizationDevice(sessionContext.Device).CapPowerReporting];
                });

                return result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Same getter pattern. CapStatisticsReporting is a plain bool and needs no conversion.
        /// </summary>
        public virtual bool GetCapStatisticsReporting(string ConsumerID)
        {
            try
            {
                var result = default(System.Boolean);
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                    { result = ConcretizationDevice(sessionContext.Device).CapStatisticsReporting; });

                return result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Same getter pattern, but it reads CapUpdateStatistics.
        /// </summary>
        public virtual bool GetCapUpdateStatistics(string ConsumerID)
        {
            try
            {
                var result = default(System.Boolean);
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                    { result = ConcretizationDevice(sessionContext.Device).CapUpdateStatistics; });

                return result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns the CheckHealthText string that the library holds. That text reflects the latest
        /// CheckHealth call made on this device.
        /// </summary>
        public virtual string GetCheckHealthText(string ConsumerID)
        {
            try
            {
                var result = default(System.String);
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    () => { result = ConcretizationDevice(sessionContext.Device).CheckHealthText; });

                return result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reports whether this session's own device instance is claimed.
        /// GetEncryptedClaimedConsumerID uses the same property to find the claiming session.
        /// </summary>
        public virtual bool GetClaimed(string ConsumerID)
        {
            try
            {
                var result = default(System.Boolean);
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    () => { result = ConcretizationDevice(sessionContext.Device).Claimed; });

                return result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads DeviceEnabled on the worker thread, so the value is read in order with any
        /// SetDeviceEnabled call on the same session.
        /// </summary>
        public virtual bool GetDeviceEnabled(string ConsumerID)
        {
            try
            {
                var result = default(System.Boolean);
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                    { result = ConcretizationDevice(sessionContext.Device).DeviceEnabled; });

                return result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Setters follow the getter pattern without a result. The assignment runs on the worker
        /// thread, and any PosControlException it raises there is translated the same way.
        /// </summary>
        public virtual void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                    { ConcretizationDevice(sessionContext.Device).DeviceEnabled = DeviceEnabled; });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads FreezeEvents from the library device. Release and DisposeDevice change this
        /// property for a short time, so a read made during those calls can see true.
        /// </summary>
        public virtual bool GetFreezeEvents(string ConsumerID)
        {
            try
            {
                var result = default(System.Boolean);
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                    { result = ConcretizationDevice(sessionContext.Device).FreezeEvents; });

                return result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Sets FreezeEvents for this session's device. Release saves and restores this value
        /// around its own temporary freeze.
        /// </summary>
        public virtual void SetFreezeEvents(string ConsumerID, bool FreezeEvents)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                    { ConcretizationDevice(sessionContext.Device).FreezeEvents = FreezeEvents; });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads the library PowerNotification and maps it through Convert. Only Enabled and
        /// Disabled have entries.
        /// </summary>
        public virtual PowerNotification GetPowerNotify(string ConsumerID)
        {
            try
            {
                var result = default(PowerNotification);
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    result = (PowerNotification)Convert[
                        ConcretizationDevice(sessionContext.Device).PowerNotify];
                });

                return result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The service PowerNotification is mapped to the library enum. The explicit cast to
        /// Microsoft.PointOfService.PowerNotification is needed because the Convert table holds
        /// values as System.Enum.
        /// </summary>
        public virtual void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).PowerNotify =
                        (Microsoft.PointOfService.PowerNotification)Convert[PowerNotify];
                });
            }

            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Maps the library PowerState to the service enum. Off, Offline, OffOffline, Online and
        /// Unknown all have entries.
        /// </summary>
        public virtual PowerState GetPowerState(string ConsumerID)
        {
            try
            {
                var result = default(PowerState);
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    result = (PowerState)Convert[
                        ConcretizationDevice(sessionContext.Device).PowerState];
                });

                return result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Maps the library ControlState (Closed, Idle, Busy or Error) to the service ControlState.
        /// </summary>
        public virtual ControlState GetState(string ConsumerID)
        {
            try
            {
                var result = default(ControlState);
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    result = (ControlState)Convert[
                        ConcretizationDevice(sessionContext.Device).State];
                });

                return result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Same getter pattern, but it reads CapCompareFirmwareVersion.
        /// </summary>
        public virtual bool GetCapCompareFirmwareVersion(string ConsumerID)
        {
            try
            {
                var result = default(System.Boolean);
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                    { result = ConcretizationDevice(sessionContext.Device).CapCompareFirmwareVersion; });

                return result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Same getter pattern, but it reads CapUpdateFirmware.
        /// </summary>
        public virtual bool GetCapUpdateFirmware(string ConsumerID)
        {
            try
            {
                var result = default(System.Boolean);
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                    { result = ConcretizationDevice(sessionContext.Device).CapUpdateFirmware; });

                return result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns the value given at construction. The session lookup is kept because it throws
        /// for an unknown or closed consumer ID, so this call fails the same way as device calls
        /// even though it never touches the device.
        /// </summary>
        public virtual string GetDeviceControlDescription(string ConsumerID)
        {
            GetSessionContext(ConsumerID); // Extension for closed resource detect.	
            return _deviceControlDescription;
        }

        /// <summary>
        /// Same shape as GetDeviceControlDescription. It checks the session, then returns the
        /// stored control version.
        /// </summary>
        public virtual UposVersion GetDeviceControlVersion(string ConsumerID)
        {
            GetSessionContext(ConsumerID); // Extension for closed resource detect.
            return _deviceControlVersion;
        }

        /// <summary>
        /// Returns the description that the library device reports for its service object, read on
        /// the worker thread.
        /// </summary>
        public virtual string GetDeviceServiceDescription(string ConsumerID)
        {
            try
            {
                var result = default(System.String);
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    result = ConcretizationDevice(sessionContext.Device).ServiceObjectDescription;
                });

                return result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads the library service object version and repacks it into a UposVersion.
        /// </summary>
        public virtual UposVersion GetDeviceServiceVersion(string ConsumerID)
        {
            try
            {
                // Starts from 0.0.0 instead of null, so the repacking below has a Version to read
                // even before the delegate assigns one.
                var result = new System.Version(0, 0, 0);
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    () => { result = ConcretizationDevice(sessionContext.Device).ServiceObjectVersion; });

                // Only Major, Minor and Build are copied, and Revision is dropped. System.Version
                // reports Build as -1 when the version has only two parts. For example, a version
                // of 1.14 comes out with Major 1, Minor 14 and Build -1.
                return new UposVersion() { Build = result.Build, Major = result.Major, Minor = result.Minor };
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns the library DeviceDescription for the opened device.
        /// </summary>
        public virtual string GetPhysicalDeviceDescription(string ConsumerID)
        {
            try
            {
                var result = default(System.String);
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    () => { result = ConcretizationDevice(sessionContext.Device).DeviceDescription; });

                return result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Returns the library DeviceName. This is read from the opened device, not from the
        /// configured sessionContext.DeviceName.
        /// </summary>
        public virtual string GetPhysicalDeviceName(string ConsumerID)
        {
            try
            {
                var result = default(System.String);
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    () => { result = ConcretizationDevice(sessionContext.Device).DeviceName; });

                return result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Scans every session for one whose device reports Claimed and returns that consumer ID
        /// encrypted, or null when none is claimed. Sessions that throw while being checked are
        /// skipped. An InvalidOperationException marks the ID as failed and starts the scan again.
        /// </summary>
        public virtual string GetEncryptedClaimedConsumerID()
        {
            try
            {
                // Taken once before the loop. Every restart walks this same collection again,
                // skipping the IDs already marked as failed.
                var sessionIDs = GetAllSessionIDs();
                string claimedConsumerID = null;
                // Collects the IDs that raised InvalidOperationException. Each restart adds an ID
                // that was not in the set before, so the number of restarts is bounded by the
                // number of distinct IDs seen.
                var failedIDs = new HashSet<string>();
                bool restart;

                do
                {
                    restart = false;
                    foreach (string id in sessionIDs)
                    {
                        // IDs that failed in an earlier pass are skipped, so a restart cannot fail
                        // on the same ID again.
                        if (failedIDs.Contains(id)) continue;
                        try
                        {
                            // Stops the pass at the first claimed session. The check sits before
                            // the next lookup, so once an ID is found no further device is
                            // queried.
                            if (claimedConsumerID != null)
                                break;
                            var sessionContext = GetSessionContext(id);
                            sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                            {
                                // Read on that session's own worker thread, the same as every
                                // other device access. A session without a device throws the
                                // Closed fault, which is ignored below.
                                if (ConcretizationDevice(sessionContext.Device).Claimed)
                                {
                                    // The captured loop variable is written from the worker-thread
                                    // delegate. In C# 5 and later a foreach variable is fresh on
                                    // each pass, so id holds this pass's value.
                                    claimedConsumerID = id;
                                }
                            });
                        }
                        catch (KeyNotFoundException)
                        {
                        }
                        catch (InvalidOperationException)
                        {
                            // Worked example: IDs A, B and C, where B throws here. B goes into
                            // failedIDs and the pass restarts. The second pass checks A, skips B
                            // and then checks C. If C is claimed, the method returns the encrypted
                            // C.
                            failedIDs.Add(id);
                            restart = true;
                            break;
                        }
                        catch (PosControlException)
                        {
                        }
                        catch (FaultException<UposException>)
                        {
                        }
                    }
                }
                while (restart);

                // Only a claimed ID is encrypted. When no session is claimed, null is returned as
                // is.
                if (claimedConsumerID != null)
                    return EncryptConsumerID(claimedConsumerID);
                return null;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Creates a session for a new consumer ID. A non-null EndpointAddress makes the session
        /// push events to that consumer over a WCF channel. A null address leaves ConsumerEventPort
        /// null, so events must be pulled with PollForUPOSEvent.
        /// </summary>
        public virtual void OpenSession(string ConsumerID, string EndpointAddress)
        {
            try
            {
                UnifiedPOS.CoinDispenserEvents.V1_4.CoinDispenserEvent ConsumerEventPort = null;
                if (EndpointAddress != null)
                {
                    // The channel factory takes its binding from the client endpoint configuration
                    // named CoinDispenserEventPort and its address from the caller. The named
                    // endpoint has to exist in the configuration, or the factory constructor
                    // throws.
                    var WSCFactory = new ChannelFactory<UnifiedPOS.CoinDispenserEvents.V1_4.CoinDispenserEvent>("CoinDispenserEventPort", new EndpointAddress(EndpointAddress));
                    ConsumerEventPort = WSCFactory.CreateChannel();
                }
                // The event port may be null here. That null is what PollForUPOSEvent and
                // SetEventResponse later test to decide between pull mode and push mode.
                var sessionContext = base.CreateSessionContext(ConsumerID, ConsumerEventPort);
                // All five service event handlers are attached to the session, which raises them
                // when the device raises events.
                sessionContext.ServiceDirectIOEvent += SessionContext_ServiceDirectIOEvent;
                sessionContext.ServiceDataEvent += SessionContext_ServiceDataEvent;
                sessionContext.ServiceErrorEvent += SessionContext_ServiceErrorEvent;
                sessionContext.ServiceOutputCompleteEvent += SessionContext_ServiceOutputCompleteEvent;
                sessionContext.ServiceStatusUpdateEvent += SessionContext_ServiceStatusUpdateEvent;
                // Finds the endpoint that received this call by comparing its address with the
                // channel's local address. Only a ConfigDeviceBehavior on that endpoint configures
                // the session. With no match, or with no such behavior, the session keeps its
                // defaults.
                foreach (System.ServiceModel.Description.ServiceEndpoint endpoint in OperationContext.Current.Host.Description.Endpoints)
                {
                    if (endpoint.Address.Equals(OperationContext.Current.Channel.LocalAddress))
                    {
                        var config = endpoint.Behaviors.Find<ConfigDeviceBehavior>();
                        if (config != null)
                        {
                            // DeviceName is the logical name that OpenDevice later passes to
                            // PosExplorer.GetDevice.
                            sessionContext.DeviceName = config.deviceName;
                            sessionContext.ProviderSessionTimeout = config.providerSessionTimeout;
                            // Positive configured values are treated as seconds and turned into
                            // milliseconds. For example, 30 becomes 30000. Zero and negative
                            // values are kept unchanged.
                            sessionContext.EventPollingTimeout = config.eventPollingTimeout > 0
                                ? config.eventPollingTimeout * 1000
                                : config.eventPollingTimeout;
                            // Same conversion for the time that an event handler waits for
                            // SetEventResponse. For example, 5 becomes 5000 milliseconds.
                            sessionContext.EventResponseTimeout = config.eventResponseTimeout > 0
                                ? config.eventResponseTimeout * 1000
                                : config.eventResponseTimeout;
                            sessionContext.CodePageConversion = config.codePageConversion;
                        }
                    }
                }

                // The session is registered only after all setup above has succeeded. An exception
                // earlier leaves no entry for this consumer ID.
                AddSession(ConsumerID, sessionContext);
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Finds the configured coin dispenser by its logical name, creates it, opens it and
        /// attaches the device event forwarders. All of this happens on the session's worker
        /// thread.
        /// </summary>
        public virtual void OpenDevice(string ConsumerID)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var posExplorer = new PosExplorer();
                    // Uses the DeviceName taken from the endpoint configuration in OpenSession. If
                    // no configuration matched, the session's default name is used.
                    var deviceInfo = posExplorer.GetDevice(Microsoft.PointOfService.DeviceType.CoinDispenser, sessionContext.DeviceName);
                    // The device is stored in the session before Open is called, so DisposeDevice
                    // can find the instance and close it later.
                    sessionContext.Device = posExplorer.CreateInstance(deviceInfo);
                    ConcretizationDevice(sessionContext.Device).Open();
                    // Only DirectIOEvent and StatusUpdateEvent are attached to the library device
                    // here. DisposeDevice detaches exactly these two handlers.
                    ConcretizationDevice(sessionContext.Device).DirectIOEvent += sessionContext.DeviceDirectIOEventHandler;
                    ConcretizationDevice(sessionContext.Device).StatusUpdateEvent += sessionContext.DeviceStatusUpdateEventHandler;
                });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Closes the device but keeps the session, so OpenDevice can be called again on the same
        /// consumer ID. DisposeDevice returns at once when no device is open.
        /// </summary>
        public virtual void CloseDevice(string ConsumerID)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => { DisposeDevice(sessionContext); });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Frees the device and the event wiring before the session is removed, so no event can
        /// reach the session after it leaves the table.
        /// </summary>
        public virtual void CloseSession(string ConsumerID)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                // Unlike CloseDevice, this calls DisposeDevice directly on the calling thread
                // through CloseSessionResources, not through ExecuteOnWorkerThread.
                CloseSessionResources(sessionContext);

                RemoveSessionContext(ConsumerID);
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Converts each service cash count into a library CashCount and passes the whole list to
        /// the device in one call.
        /// </summary>
        public virtual void AdjustCashCounts(string ConsumerID, CashCountList CashCounts)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var cashCounts = new System.Collections.Generic.List<Microsoft.PointOfService.CashCount>();
                    // The cast treats CashCountList as a List<CashCount>. If it is not one, the
                    // cast throws InvalidCastException, which is logged and rethrown by the
                    // general catch.
                    foreach (UnifiedPOS.CoinDispenser.V1_4.CashCount element in ((System.Collections.Generic.List<UnifiedPOS.CoinDispenser.V1_4.CashCount>)CashCounts))
                    {
                        // Only the Type needs mapping. For example, a service entry {Coin, 100, 5}
                        // becomes library CashCount(Coin, 100, 5), with the nominal value and
                        // count copied unchanged.
                        cashCounts.Add(new Microsoft.PointOfService.CashCount(
                            (Microsoft.PointOfService.CashCountType)Convert[element.Type],
                            element.NominalValue,
                            element.Count));
                    }

                    ConcretizationDevice(sessionContext.Device).AdjustCashCounts(cashCounts);
                });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Passes the amount straight to the library device on the worker thread. Amount checks and
        /// the dispensing itself are left to the device.
        /// </summary>
        public virtual void DispenseChange(string ConsumerID, int Amount)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                    { ConcretizationDevice(sessionContext.Device).DispenseChange(Amount); });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Reads the device's cash counts and rebuilds them as the service CashCounts type. The
        /// Discrepancy flag is copied as it is.
        /// </summary>
        public virtual UnifiedPOS.CoinDispenser.V1_4.CashCounts ReadCashCounts(string ConsumerID)
        {
            try
            {
                var result = default(UnifiedPOS.CoinDispenser.V1_4.CashCounts);
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var cashCounts = ConcretizationDevice(sessionContext.Device).ReadCashCounts();
                    // The counts list is created empty up front, so a device that reports no
                    // counts still returns a non-null Counts.
                    result = new UnifiedPOS.CoinDispenser.V1_4.CashCounts() { Counts = new CashCountList(), Discrepancy = cashCounts.Discrepancy };
                    foreach (Microsoft.PointOfService.CashCount element in cashCounts.Counts)
                    {
                        UnifiedPOS.CoinDispenser.V1_4.CashCount cc = new UnifiedPOS.CoinDispenser.V1_4.CashCount();
                        cc.NominalValue = element.NominalValue;
                        cc.Count = element.Count;
                        // Maps Coin and Bill back to the service CashCountType. These are the only
                        // two entries in Convert.
                        cc.Type = (UnifiedPOS.CoinDispenser.V1_4.CashCountType)Convert[element.Type];
                        result.Counts.Add(cc);
                    }
                });

                return result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Maps the level (Internal, External or Interactive) to the library enum and runs the
        /// check. The text it produces is then readable through GetCheckHealthText.
        /// </summary>
        public virtual void CheckHealth(string ConsumerID, HealthCheckLevel Level)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).CheckHealth(
                        (Microsoft.PointOfService.HealthCheckLevel)Convert[Level]);
                });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The timeout is passed to the library Claim unchanged, so its units and special values
        /// are the library's own.
        /// </summary>
        public virtual void Claim(string ConsumerID, int Timeout)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                    { ConcretizationDevice(sessionContext.Device).Claim(Timeout); });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Sends a DirectIO command to the device. The string object is converted from its
        /// transport form on the way in, and the device's returned object is converted back on the
        /// way out.
        /// </summary>
        public virtual DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj)
        {
            try
            {
                var result = default(Microsoft.PointOfService.DirectIOData);
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // Obj must be a string or null. Any other type makes this cast throw
                    // InvalidCastException on the worker thread.
                    string str = (string)Obj;
                    // The conversion depends on two session settings, IsLegacySO and
                    // CodePageConversion. The second comes from ConfigDeviceBehavior in
                    // OpenSession.
                    string cnvStr = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, str);
                    result = ConcretizationDevice(sessionContext.Device).DirectIO(Command, Data, cnvStr);
                });

                // Built on the calling thread after the worker has finished. result.Object must
                // again be a string or null for the cast to succeed.
                return new DirectIOData()
                {
                    Data = result.Data,
                    Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion,
                        (string)result.Object)
                };
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Releases the claim with event delivery frozen, so no device event is being handled while
        /// the claim is given up. The FreezeEvents value that the caller had set is put back
        /// afterwards.
        /// </summary>
        public virtual void Release(string ConsumerID)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // Saved before freezing, so the finally block can restore whatever the
                    // consumer had chosen, not always false.
                    bool oldFreezeEvents = ConcretizationDevice(sessionContext.Device).FreezeEvents;
                    ConcretizationDevice(sessionContext.Device).FreezeEvents = true;
                    // Waits for any event handler already running for this session to return, so
                    // Release does not run while a handler is still using the device.
                    WaitForEventHandlerReturned(sessionContext);
                    try
                    {
                        ConcretizationDevice(sessionContext.Device).Release();
                        // Runs only when Release succeeds. A PosControlException from Release
                        // skips the cleanup but still restores FreezeEvents in the finally block.
                        DeleteAsyncTemporaryFiles(sessionContext);
                    }
                    finally
                    {
                        // The finally block puts back the saved FreezeEvents value even when
                        // Release throws, so the session never stays frozen because of this call.
                        ConcretizationDevice(sessionContext.Device).FreezeEvents = oldFreezeEvents;
                    }
                });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Turns the list of statistic names into the most specific library reset call, based on
        /// how many names there are and what the single name is.
        /// </summary>
        public virtual void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var device = ConcretizationDevice(sessionContext.Device);
                    var names = new System.Collections.Generic.List<string>();
                    // As in AdjustCashCounts, StatisticList is cast to List<Statistic>. Only the
                    // Name of each entry is used.
                    foreach (UnifiedPOS.CoinDispenser.V1_4.Statistic element in ((System.Collections.Generic.List<UnifiedPOS.CoinDispenser.V1_4.Statistic>)StatisticsBuffer))
                    {
                        names.Add(element.Name);
                    }

                    // Zero names resets everything through the no-argument overload. Two or more
                    // names go to the array overload.
                    switch (names.Count)
                    {
                        case 0:
                            device.ResetStatistics();
                            return;
                        case 1:
                            string name = names[0];
                            switch (name)
                            {
                                // A single empty name stands for all statistics. M_ and U_ select
                                // the Manufacturer and Upos categories. Any other single name
                                // resets just that statistic. For example, [U_] calls
                                // ResetStatistics(Upos), while [a, b] goes to the array overload.
                                case "":
                                    device.ResetStatistics(
                                        Microsoft.PointOfService.StatisticCategories.All);
                                    break;
                                case "M_":
                                    device.ResetStatistics(
                                        Microsoft.PointOfService.StatisticCategories.Manufacturer);

                                    break;
                                case "U_":
                                    device.ResetStatistics(
                                        Microsoft.PointOfService.StatisticCategories.Upos);
                                    break;
                                default:
                                    device.ResetStatistic(name);
                                    break;
                            }

                            return;
                        default:
                            device.ResetStatistics(names.ToArray());
                            break;
                    }
                });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Uses the same name-to-overload mapping as ResetStatistics, but returns the string that
        /// the library produces.
        /// </summary>
        public virtual string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer)
        {
            try
            {
                string res = default(System.String);
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var device = ConcretizationDevice(sessionContext.Device);
                    var names = new System.Collections.Generic.List<string>();
                    foreach (UnifiedPOS.CoinDispenser.V1_4.Statistic element in ((System.Collections.Generic.List<UnifiedPOS.CoinDispenser.V1_4.Statistic>)StatisticsBuffer))
                    {
                        names.Add(element.Name);
                    }

                    // Worked example: an empty list returns RetrieveStatistics(), [M_] returns the
                    // Manufacturer category, [x] returns RetrieveStatistic(x), and [x, y] passes
                    // both names in one array.
                    switch (names.Count)
                    {
                        case 0:
                            res = device.RetrieveStatistics();
                            break;
                        case 1:
                            string name = names[0];
                            switch (name)
                            {
                                case "":
                                    res = device.RetrieveStatistics(
                                        Microsoft.PointOfService.StatisticCategories.All);
                                    break;
                                case "M_":
                                    res = device.RetrieveStatistics(
                                        Microsoft.PointOfService.StatisticCategories.Manufacturer);
                                    break;
                                case "U_":
                                    res = device.RetrieveStatistics(
                                        Microsoft.PointOfService.StatisticCategories.Upos);
                                    break;
                                default:
                                    res = device.RetrieveStatistic(name);
                                    break;
                            }

                            break;
                        default:
                            res = device.RetrieveStatistics(names.ToArray());
                            break;
                    }
                });

                // res stays null only if the worker delegate never assigns it. Every switch branch
                // sets it.
                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Builds library Statistic objects from name and value pairs and picks the update overload
        /// with the same rules as ResetStatistics.
        /// </summary>
        public virtual void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var device = ConcretizationDevice(sessionContext.Device);
                    var stats = new System.Collections.Generic.List<Microsoft.PointOfService.Statistic>();
                    foreach (UnifiedPOS.CoinDispenser.V1_4.Statistic element in ((System.Collections.Generic.List<UnifiedPOS.CoinDispenser.V1_4.Statistic>)StatisticsBuffer))
                    {
                        stats.Add(new Microsoft.PointOfService.Statistic(element.Name, element.Value));
                    }

                    switch (stats.Count)
                    {
                        // With no entries, an empty array is passed to the array overload. There
                        // is no separate no-argument update.
                        case 0:
                            device.UpdateStatistics(stats.ToArray());
                            return;
                        case 1:
                            Microsoft.PointOfService.Statistic stat = stats[0];
                            switch (stat.Name)
                            {
                                // A single entry with an empty name, M_ or U_ applies its value to
                                // the whole matching category. For example, {U_, 0} calls
                                // UpdateStatistics(Upos, 0). Any other single name updates only
                                // that statistic.
                                case "":
                                    device.UpdateStatistics(
                                        Microsoft.PointOfService.StatisticCategories.All, stat.Value);
                                    break;
                                case "M_":
                                    device.UpdateStatistics(
                                        Microsoft.PointOfService.StatisticCategories.Manufacturer, stat.Value);
                                    break;
                                case "U_":
                                    device.UpdateStatistics(
                                        Microsoft.PointOfService.StatisticCategories.Upos, stat.Value);
                                    break;
                                default:
                                    device.UpdateStatistic(stat.Name, stat.Value);
                                    break;
                            }

                            return;
                        default:
                            device.UpdateStatistics(stats.ToArray());
                            return;
                    }
                });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Hands the firmware file name to UriToTempFileHelper, which passes a temp file name to
        /// the delegate. The device then compares its firmware with that file on the worker thread.
        /// </summary>
        public virtual CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName)
        {
            try
            {
                // Starts as Unknown, so that value is returned if the helper never calls the
                // delegate.
                var result = CompareFirmwareResult.Unknown;
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName, true, delegate(string tempFileName)
                {
                    // The session is looked up inside the delegate, so an unknown consumer ID is
                    // only detected after the helper has already run.
                    var sessionContext = GetSessionContext(ConsumerID);
                    sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                    {
                        // The temp file name is added to the session's
                        // TempFileNamesForDeleteWhenCloseDevice list before the device call, so it
                        // is recorded even when the comparison throws.
                        sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                        result = (CompareFirmwareResult)Convert[
                            ConcretizationDevice(sessionContext.Device).CompareFirmwareVersion(tempFileName)];
                    });
                });

                return result;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Same temp-file flow as CompareFirmwareVersion, but with false passed to the helper and
        /// UpdateFirmware called on the device. No result is returned.
        /// </summary>
        public virtual void UpdateFirmware(string ConsumerID, string FirmwareFileName)
        {
            try
            {
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName, false,
                    delegate(string tempFileName)
                    {
                        var sessionContext = GetSessionContext(ConsumerID);
                        sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                        {
                            // As in CompareFirmwareVersion, the temp file name is recorded before
                            // the device call.
                            sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                            ConcretizationDevice(sessionContext.Device).UpdateFirmware(tempFileName);
                        });
                    });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                UposException ue = new UposException();
                ue.ErrorCode = (ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Has no consumer ID and no session check. It returns the version given to the
        /// constructor.
        /// </summary>
        public virtual UposVersion GetWSPOSVersion()
        {
            return _wsposVersion;
        }

        #endregion

        #region Events

        /// <summary>
        /// Runs when the session raises a data event. It marks the session as handling an event,
        /// then either pushes the event on a separate thread or hands it to a waiting
        /// PollForUPOSEvent caller.
        /// </summary>
        protected override void SessionContext_ServiceDataEvent(object sender, DataEventArgs e)
        {
            try
            {
                var sessionContext = sender as ISessionContext;
                // Set before any branch and cleared in the finally block, so the session reports
                // an event as being handled for exactly as long as this method runs.
                sessionContext.UPOSEventHandlingOnGoing = true;
                // A non-null ConsumerEventPort means OpenSession was given an endpoint. In that
                // case the event is pushed; otherwise it is handed over for polling.
                if (sessionContext.ConsumerEventPort != null)
                {
                    // The callback runs on a new thread, but Join makes this handler wait for it.
                    // The event therefore stays synchronous for the code that raised it.
                    Thread thread = new Thread(() =>
                    {
                        var eventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool retry = false;
                        do
                        {
                            try
                            {
                                retry = false;
                            }
                            catch (Exception exc)
                            {
                                if (exc is System.TimeoutException || exc is System.ServiceModel.EndpointNotFoundException)
                                {
                                    retry = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(System.Reflection.MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    LogWriteLineMessage(System.Reflection.MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                }
                                else break;
                            }
                        }
                        while (retry);
                    });
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    // Pull mode: the event is stored where PollForUPOSEvent reads it. The signal
                    // wakes a pending poll, and the wait gives the consumer up to
                    // EventResponseTimeout milliseconds to call SetEventResponse.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
                }
            }
            catch (System.ObjectDisposedException exc)
            {
                // ObjectDisposedException is caught on its own but handled like any other
                // exception. It is logged and not rethrown, so a failure here never reaches the
                // code that raised the event.
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), exc);
            }
            catch (Exception exc)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), exc);
            }
            finally
            {
                // sender is cast again because the variable in the try block is out of scope here.
                // The flag is cleared even when forwarding fails.
                var sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// Forwards a DirectIO event and copies the consumer's reply back into the event args. The
        /// device-side raiser then sees the changed Data and Object once this handler returns.
        /// </summary>
        protected override void SessionContext_ServiceDirectIOEvent(object sender, DirectIOEventArgs e)
        {
            try
            {
                var sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread thread = new Thread(() =>
                    {
                        var eventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool retry = false;
                        do
                        {
                            try
                            {
                                // The device object must be a string or null. It is converted to
                                // the transport form before it is sent.
                                string deviceText = (string)e.Object;
                                string artsBinaryText = ConvertStringToARTSBinary(
                                    sessionContext.IsLegacySO,
                                    sessionContext.CodePageConversion,
                                    deviceText);
                                // The source passed to the consumer is the device's ToString text,
                                // matching the Source that PollForUPOSEvent sets in pull mode.
                                var response = eventPort.DirectIOEvent(
                                    sessionContext.ConsumerID,
                                    sessionContext.Device.ToString(),
                                    e.EventId,
                                    e.TimeStamp,
                                    e.EventNumber,
                                    e.Data,
                                    artsBinaryText);
                                // Writing the reply into e is what returns the consumer's answer
                                // to the device, because DirectIOEventArgs is changed in place.
                                e.Data = response.Data;
                                e.Object = ConvertARTSBinaryToString(
                                    sessionContext.IsLegacySO,
                                    sessionContext.CodePageConversion,
                                    (string)response.Obj);
                                retry = false;
                            }
                            catch (Exception exc)
                            {
                                // Only a timeout or an unreachable endpoint repeats the send, with
                                // no pause in between. Retries stop once the session is closed.
                                // Any other exception ends the loop, and the event args are left
                                // unchanged.
                                if (exc is System.TimeoutException || exc is System.ServiceModel.EndpointNotFoundException)
                                {
                                    retry = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(System.Reflection.MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    LogWriteLineMessage(System.Reflection.MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                }
                                else break;
                            }
                        }
                        while (retry);
                    });
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // When SetEventResponse arrives in time, its DirectIOData is copied into the
                    // event args. On timeout, e keeps the values the device supplied.
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        // SetEventResponse stores Response.DirectIOEventResponse.DirectIOData
                        // here, after checking that its EventID matches this event.
                        var data = sessionContext.DeviceEventResponse as UnifiedPOS.CoinDispenser.V1_4.DirectIOData;

                        e.Data = data.Data;
                        e.Object = ConvertARTSBinaryToString(
                            sessionContext.IsLegacySO,
                            sessionContext.CodePageConversion,
                            (string)data.Obj);
                    }
                }
            }
            catch (System.ObjectDisposedException exc)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), exc);
            }
            catch (Exception exc)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), exc);
            }
            finally
            {
                var sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// Forwards an error event. If no answer comes before the timeout, the handler sets
        /// ErrorResponse to Clear.
        /// </summary>
        protected override void SessionContext_ServiceErrorEvent(object sender, DeviceErrorEventArgs e)
        {
            try
            {
                var sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread thread = new Thread(() =>
                    {
                        var eventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool retry = false;
                        do
                        {
                            try
                            {
                                retry = false;
                            }
                            catch (Exception exc)
                            {
                                if (exc is System.TimeoutException || exc is System.ServiceModel.EndpointNotFoundException)
                                {
                                    retry = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(System.Reflection.MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        // If the session has been closed while sending keeps
                                        // timing out, the error is answered with Clear before the
                                        // loop stops.
                                        e.ErrorResponse = ErrorResponse.Clear;
                                        break;
                                    }
                                    LogWriteLineMessage(System.Reflection.MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                }
                                else break;
                            }
                        }
                        while (retry);
                    });
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    // Pull mode waits for SetEventResponse like the other handlers.
                    // SetEventResponse accepts only DirectIO and StatusUpdate responses, so an
                    // error event is signalled only through that method's shared
                    // SetEventResponseCalled.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                    }
                    else
                    {
                        // No response before EventResponseTimeout means ErrorResponse is set to
                        // Clear. For example, with a timeout of 5000 ms, a consumer that stops
                        // polling gets the error cleared after five seconds.
                        e.ErrorResponse = ErrorResponse.Clear;
                    }
                }
            }
            catch (System.ObjectDisposedException exc)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), exc);
            }
            catch (Exception exc)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), exc);
            }
            finally
            {
                var sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// Handles an output-complete event with the same flag, push-thread and pull handoff
        /// structure as the data event handler.
        /// </summary>
        protected override void SessionContext_ServiceOutputCompleteEvent(object sender, OutputCompleteEventArgs e)
        {
            try
            {
                var sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread thread = new Thread(() =>
                    {
                        var eventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool retry = false;
                        do
                        {
                            try
                            {
                                retry = false;
                            }
                            catch (Exception exc)
                            {
                                if (exc is System.TimeoutException || exc is System.ServiceModel.EndpointNotFoundException)
                                {
                                    retry = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(System.Reflection.MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    LogWriteLineMessage(System.Reflection.MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                }
                                else break;
                            }
                        }
                        while (retry);
                    });
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    // In pull mode the event waits for a response up to EventResponseTimeout. Once
                    // the wait ends, the handler returns whether or not a response came.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
                }
            }
            catch (System.ObjectDisposedException exc)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), exc);
            }
            catch (Exception exc)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), exc);
            }
            finally
            {
                var sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// Forwards a status update. In push mode it calls the consumer's StatusUpdateEvent, and in
        /// pull mode it hands the args to PollForUPOSEvent.
        /// </summary>
        protected override void SessionContext_ServiceStatusUpdateEvent(object sender, StatusUpdateEventArgs e)
        {
            try
            {
                var sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread thread = new Thread(() =>
                    {
                        var eventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool retry = false;
                        do
                        {
                            try
                            {
                                // Sends the consumer ID, the device's ToString text, the event ID,
                                // the time stamp and the raw Status. The status integer is passed
                                // without conversion.
                                eventPort.StatusUpdateEvent(
                                    sessionContext.ConsumerID,
                                    sessionContext.Device.ToString(),
                                    e.EventId,
                                    e.TimeStamp,
                                    e.Status);
                                retry = false;
                            }
                            catch (Exception exc)
                            {
                                // Same retry rule as the DirectIO handler. A timeout or missing
                                // endpoint repeats the send until the session is closed, and any
                                // other exception stops it.
                                if (exc is System.TimeoutException || exc is System.ServiceModel.EndpointNotFoundException)
                                {
                                    retry = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(System.Reflection.MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    LogWriteLineMessage(System.Reflection.MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                }
                                else break;
                            }
                        }
                        while (retry);
                    });
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    // The status args wait here until SetEventResponse sends a
                    // StatusUpdateEventResponse whose EventID matches, or until
                    // EventResponseTimeout runs out.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
                }
            }
            catch (System.ObjectDisposedException exc)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), exc);
            }
            catch (Exception exc)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), exc);
            }
            finally
            {
                var sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// Pull-mode event retrieval. It waits up to EventPollingTimeout for the next device event
        /// and returns it as a CoinDispenserEvent. It returns null when the wait times out or when
        /// a newer poll takes over.
        /// </summary>
        public virtual UnifiedPOS.CoinDispenser.V1_4.CoinDispenserEvent PollForUPOSEvent(string ConsumerID)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                // Polling is refused when the session pushes events to a consumer endpoint. The
                // fault carries ErrorCode.Illegal.
                if (sessionContext.ConsumerEventPort != null)
                {
                    throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal },
                        "bi-direction mode.", new FaultCode("Server"));
                }

                // The lock makes the check-and-signal step atomic between concurrent polls on the
                // same session. The wait for the previous poll also happens inside the lock, so a
                // third poll queues behind it.
                lock (sessionContext)
                {
                    if (sessionContext.IsPollingNow)
                    {
                        // A newer poll displaces the older one. It signals
                        // OtherPollForUPOSEventCalled and then waits, up to EventPollingTimeout,
                        // for that poll to report it has ended.
                        sessionContext.OtherPollForUPOSEventCalled.Signal();
                        sessionContext.PreviousPollForUPOSEventEnded.Wait(sessionContext.EventPollingTimeout);
                    }
                }

                // Set outside the lock. A later poll therefore sees it only once this poll has
                // reached this point.
                sessionContext.IsPollingNow = true;
                // Index 0 means a device event arrived and index 1 means another poll asked this
                // one to yield. Any non-zero result is treated as abort. Worked example: poll A
                // waits, poll B signals the other-poll handle, A gets 1 and returns null, and then
                // B waits for its own event.
                int ret = sessionContext.DeviceEventHappened.WaitForAny(
                    new IEventWait[] { sessionContext.DeviceEventHappened, sessionContext.OtherPollForUPOSEventCalled },
                    sessionContext.EventPollingTimeout);
                try
                {
                    // Returning null, not faulting, lets the consumer treat a timeout or a
                    // takeover as "no event" and poll again.
                    if (ret != 0)
                    {
                        LogWriteLineMessage(System.Reflection.MethodInfo.GetCurrentMethod(),
                            "PollForUPOSEvent aborted by timeout or other PollForUPOSEvent call.");
                        return null;
                    }

                    // A DirectIO event is copied field by field. Its string object is converted to
                    // the transport form with the same session settings that DirectIO uses.
                    if (sessionContext.DeviceEventArgs is DirectIOEventArgs)
                    {
                        var e = sessionContext.DeviceEventArgs as DirectIOEventArgs;
                        var arg = new UnifiedPOS.CoinDispenser.V1_4.CoinDispenserEvent();
                        arg.DirectIOEvent = new UnifiedPOS.CoinDispenser.V1_4.DirectIOEvent();
                        arg.DirectIOEvent.Source = sessionContext.Device.ToString();
                        arg.DirectIOEvent.EventID = e.EventId;
                        arg.DirectIOEvent.TimeStamp = e.TimeStamp;
                        arg.DirectIOEvent.EventNumber = e.EventNumber;
                        arg.DirectIOEvent.Data = e.Data;
                        arg.DirectIOEvent.Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO,
                            sessionContext.CodePageConversion, (string)e.Object);
                        return arg;
                    }
                    else if (sessionContext.DeviceEventArgs is DataEventArgs)
                    {
                        var e = sessionContext.DeviceEventArgs as DataEventArgs;
                        var arg = new UnifiedPOS.CoinDispenser.V1_4.CoinDispenserEvent();
                        return arg;
                    }
                    else if (sessionContext.DeviceEventArgs is DeviceErrorEventArgs)
                    {
                        var e = sessionContext.DeviceEventArgs as DeviceErrorEventArgs;
                        var arg = new UnifiedPOS.CoinDispenser.V1_4.CoinDispenserEvent();
                        return arg;
                    }
                    else if (sessionContext.DeviceEventArgs is OutputCompleteEventArgs)
                    {
                        var e = sessionContext.DeviceEventArgs as OutputCompleteEventArgs;
                        var arg = new UnifiedPOS.CoinDispenser.V1_4.CoinDispenserEvent();
                        return arg;
                    }
                    else if (sessionContext.DeviceEventArgs is StatusUpdateEventArgs)
                    {
                        // The status update keeps its raw Status integer, and Source is the
                        // device's ToString text, matching push mode.
                        var e = sessionContext.DeviceEventArgs as StatusUpdateEventArgs;
                        var arg = new UnifiedPOS.CoinDispenser.V1_4.CoinDispenserEvent();
                        arg.StatusUpdateEvent = new UnifiedPOS.CoinDispenser.V1_4.StatusUpdateEvent();
                        arg.StatusUpdateEvent.Source = sessionContext.Device.ToString();
                        arg.StatusUpdateEvent.EventID = e.EventId;
                        arg.StatusUpdateEvent.TimeStamp = e.TimeStamp;
                        arg.StatusUpdateEvent.Status = e.Status;
                        return arg;
                    }

                    // Reached when DeviceEventArgs is none of the five handled types, for example
                    // null. It faults with ErrorCode.Failure.
                    throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Failure },
                        "Invalid Device Event type.", new FaultCode("Server"));
                }
                finally
                {
                    // The finally block runs on every exit, including the null return and the
                    // faults. IsPollingNow is therefore cleared even when event conversion throws.
                    sessionContext.IsPollingNow = false;
                    // Signals the waiting newer poll when this one was displaced (ret 1), or when
                    // a takeover request arrived just after this poll had already got an event.
                    // Wait(0) only tests the handle and does not block.
                    if (ret == 1 || sessionContext.OtherPollForUPOSEventCalled.Wait(0))
                    {
                        sessionContext.PreviousPollForUPOSEventEnded.Signal();
                    }
                }
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Delivers the consumer's answer to the pending pull-mode event. It checks that the answer
        /// matches the event type and EventID, then releases the device handler waiting on
        /// SetEventResponseCalled.
        /// </summary>
        public virtual void SetEventResponse(string ConsumerID, UnifiedPOS.CoinDispenser.V1_4.CoinDispenserEventResponse Response)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                // As with polling, responses are refused in push mode, because push handlers read
                // replies from the callback's return value.
                if (sessionContext.ConsumerEventPort != null)
                {
                    throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal },
                        "bi-direction mode.", new FaultCode("Server"));
                }

                if (Response.DirectIOEventResponse != null)
                {
                    // The pending event must be a DirectIO event. A DirectIO response while a
                    // status update is pending faults with Illegal.
                    var e = sessionContext.DeviceEventArgs as DirectIOEventArgs;
                    if (e == null)
                    {
                        throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal },
                            "Invalid Operation.", new FaultCode("Server"));
                    }

                    // The EventID must equal the pending event's ID. For example, a reply for
                    // event 7 while event 8 is pending is rejected, so a late reply cannot answer
                    // a newer event.
                    if (Response.DirectIOEventResponse.EventID != e.EventId)
                    {
                        throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal },
                            "Invalid EventID.", new FaultCode("Server"));
                    }

                    // Only DirectIO responses carry data. The DirectIO handler reads this value
                    // after its wait succeeds.
                    sessionContext.DeviceEventResponse = Response.DirectIOEventResponse.DirectIOData;
                }
                else if (Response.StatusUpdateEventResponse != null)
                {
                    // A status update response is checked the same way but carries no data.
                    // Passing the checks only releases the waiting handler.
                    var e = sessionContext.DeviceEventArgs as StatusUpdateEventArgs;
                    if (e == null)
                    {
                        throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal },
                            "Invalid Operation.", new FaultCode("Server"));
                    }

                    if (Response.StatusUpdateEventResponse.EventID != e.EventId)
                    {
                        throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal },
                            "Invalid EventID.", new FaultCode("Server"));
                    }
                }
                else
                {
                    // A response with neither member set faults and does not signal. The device
                    // handler then waits out EventResponseTimeout.
                    throw new FaultException<UposException>(new UposException() { ErrorCode = ErrorCode.Illegal },
                        "Invalid EventResponse argument.", new FaultCode("Server"));
                }

                // Reached only after validation succeeds, so a rejected response never releases
                // the handler.
                sessionContext.SetEventResponseCalled.Signal();
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        #endregion

        #region DisposableObject

        /// <summary>
        /// Adds nothing to the base disposal. It only calls base.Dispose.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
        }

        /// <summary>
        /// Applies the session ID rules. The ID must be valid in every case. When throwWhenExistId
        /// is true the ID must not already exist, and when it is false the ID must exist. Each
        /// failure is a fault with ErrorCode.Illegal.
        /// </summary>
        protected override void ValidateSessionID(string consumerID, bool throwWhenExistId)
        {
            if (!IsValidSessionID(consumerID))
            {
                throw new FaultException<UposException>(new UposException { ErrorCode = ErrorCode.Illegal },
                    "Invalid sessionID.", new FaultCode("Server"));
            }

            if (throwWhenExistId)
            {
                if (IsExistSession(consumerID))
                {
                    throw new FaultException<UposException>(new UposException { ErrorCode = ErrorCode.Illegal },
                        "Duplicated sessionID.", new FaultCode("Server"));
                }
            }
            else
            {
                if (!IsExistSession(consumerID))
                {
                    throw new FaultException<UposException>(new UposException { ErrorCode = ErrorCode.Illegal },
                        "Not Active sessionID.", new FaultCode("Server"));
                }
            }
        }

        /// <summary>
        /// Closes the device before detaching the event handlers, so handlers still attached can
        /// finish while DisposeDevice waits for them.
        /// </summary>
        protected override void CloseSessionResources(ISessionContext sessionContext)
        {
            // Runs on the caller's thread, not through DeviceThread.ExecuteOnWorkerThread.
            DisposeDevice(sessionContext);

            // Event
            CloseSessionBase(sessionContext, null, SessionContext_ServiceDirectIOEvent, SessionContext_ServiceErrorEvent,
                SessionContext_ServiceOutputCompleteEvent, SessionContext_ServiceStatusUpdateEvent);
        }

        /// <summary>
        /// Closes an open device after freezing events and waiting for handlers in progress. It
        /// then detaches the forwarders, drops the device reference and deletes the session's
        /// temporary files.
        /// </summary>
        protected virtual void DisposeDevice(ISessionContext sessionContext)
        {
            // A null Device means no device is open, so CloseDevice and CloseSession can both run
            // without failing.
            if (sessionContext.Device == null) // Already closed.
            {
                return;
            }

            var device = ConcretizationDevice(sessionContext.Device);
            // A device whose state is already Closed is left as it is, and its reference stays in
            // the session.
            if (device.State != Microsoft.PointOfService.ControlState.Closed)
            {
                // Freezing first stops new events. The wait that follows lets events already being
                // handled finish before Close.
                device.FreezeEvents = true;
                WaitForEventHandlerReturned(sessionContext);
                device.Close();

                device.DirectIOEvent -= sessionContext.DeviceDirectIOEventHandler;
                device.StatusUpdateEvent -= sessionContext.DeviceStatusUpdateEventHandler;

                // Clearing the reference makes later device calls fault with Closed through
                // ConcretizationDevice. It also makes a second DisposeDevice return at once.
                sessionContext.Device = null;
                DeleteAsyncTemporaryFiles(sessionContext);
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Turns the session's PosDevice into the library CoinDispenser used by every device call.
        /// A null device is reported to the consumer as a Closed fault.
        /// </summary>
        protected virtual Microsoft.PointOfService.CoinDispenser ConcretizationDevice(
            Microsoft.PointOfService.PosDevice device)
        {
            if (device == null)
            {
                throw new FaultException<UposException>(new UposException { ErrorCode = ErrorCode.Closed }, "Closed",
                    new FaultCode("Server"));
            }

            // The as cast yields null for a device that is not a CoinDispenser. The caller then
            // fails on its first member access.
            return device as Microsoft.PointOfService.CoinDispenser;
        }

        /// <summary>
        /// Casts the stored event port object to the coin dispenser event contract. A wrong type
        /// yields null.
        /// </summary>
        protected virtual UnifiedPOS.CoinDispenserEvents.V1_4.CoinDispenserEvent ConcretizationConsumerEventPort(object deviceEvent)
        {
            return deviceEvent as UnifiedPOS.CoinDispenserEvents.V1_4.CoinDispenserEvent;
        }

        #endregion

        /// <summary>
        /// One table serves both directions. The keys are boxed enums, and two enum values are
        /// equal only when their types match as well. The library PowerState.Online and the service
        /// PowerState.Online are therefore separate keys mapping to each other. A value with no
        /// entry makes the indexer throw KeyNotFoundException.
        /// </summary>
        private static Dictionary<System.Enum, System.Enum> Convert = new Dictionary<System.Enum, System.Enum>()
        {
            {Microsoft.PointOfService.PowerReporting.Advanced, PowerReporting.Advanced},
            {Microsoft.PointOfService.PowerReporting.None, PowerReporting.None},
            {Microsoft.PointOfService.PowerReporting.Standard, PowerReporting.Standard},
            {PowerReporting.Advanced, Microsoft.PointOfService.PowerReporting.Advanced},
            {PowerReporting.None, Microsoft.PointOfService.PowerReporting.None},
            {PowerReporting.Standard, Microsoft.PointOfService.PowerReporting.Standard},
            {Microsoft.PointOfService.PowerNotification.Disabled, PowerNotification.Disabled},
            {Microsoft.PointOfService.PowerNotification.Enabled, PowerNotification.Enabled},
            {PowerNotification.Disabled, Microsoft.PointOfService.PowerNotification.Disabled},
            {PowerNotification.Enabled, Microsoft.PointOfService.PowerNotification.Enabled},
            {Microsoft.PointOfService.PowerState.Off, PowerState.Off},
            {Microsoft.PointOfService.PowerState.Offline, PowerState.Offline},
            {Microsoft.PointOfService.PowerState.OffOffline, PowerState.OffOffline},
            {Microsoft.PointOfService.PowerState.Online, PowerState.Online},
            {Microsoft.PointOfService.PowerState.Unknown, PowerState.Unknown},
            {PowerState.Off, Microsoft.PointOfService.PowerState.Off},
            {PowerState.Offline, Microsoft.PointOfService.PowerState.Offline},
            {PowerState.OffOffline, Microsoft.PointOfService.PowerState.OffOffline},
            {PowerState.Online, Microsoft.PointOfService.PowerState.Online},
            {PowerState.Unknown, Microsoft.PointOfService.PowerState.Unknown},
            {Microsoft.PointOfService.ControlState.Busy, ControlState.Busy},
            {Microsoft.PointOfService.ControlState.Closed, ControlState.Closed},
            {Microsoft.PointOfService.ControlState.Error, ControlState.Error},
            {Microsoft.PointOfService.ControlState.Idle, ControlState.Idle},
            {ControlState.Busy, Microsoft.PointOfService.ControlState.Busy},
            {ControlState.Closed, Microsoft.PointOfService.ControlState.Closed},
            {ControlState.Error, Microsoft.PointOfService.ControlState.Error},
            {ControlState.Idle, Microsoft.PointOfService.ControlState.Idle},
            {Microsoft.PointOfService.HealthCheckLevel.External, HealthCheckLevel.External},
            {Microsoft.PointOfService.HealthCheckLevel.Interactive, HealthCheckLevel.Interactive},
            {Microsoft.PointOfService.HealthCheckLevel.Internal, HealthCheckLevel.Internal},
            {HealthCheckLevel.External, Microsoft.PointOfService.HealthCheckLevel.External},
            {HealthCheckLevel.Interactive, Microsoft.PointOfService.HealthCheckLevel.Interactive},
            {HealthCheckLevel.Internal, Microsoft.PointOfService.HealthCheckLevel.Internal},
            {Microsoft.PointOfService.CompareFirmwareResult.Different, CompareFirmwareResult.Different},
            {Microsoft.PointOfService.CompareFirmwareResult.Newer, CompareFirmwareResult.Newer},
            {Microsoft.PointOfService.CompareFirmwareResult.Older, CompareFirmwareResult.Older},
            {Microsoft.PointOfService.CompareFirmwareResult.Same, CompareFirmwareResult.Same},
            {Microsoft.PointOfService.CompareFirmwareResult.Unknown, CompareFirmwareResult.Unknown},
            {CompareFirmwareResult.Different, Microsoft.PointOfService.CompareFirmwareResult.Different},
            {CompareFirmwareResult.Newer, Microsoft.PointOfService.CompareFirmwareResult.Newer},
            {CompareFirmwareResult.Older, Microsoft.PointOfService.CompareFirmwareResult.Older},
            {CompareFirmwareResult.Same, Microsoft.PointOfService.CompareFirmwareResult.Same},
            {CompareFirmwareResult.Unknown, Microsoft.PointOfService.CompareFirmwareResult.Unknown},
            {Microsoft.PointOfService.ErrorCode.Busy, ErrorCode.Busy},
            {Microsoft.PointOfService.ErrorCode.Claimed, ErrorCode.Claimed},
            {Microsoft.PointOfService.ErrorCode.Closed, ErrorCode.Closed},
            {Microsoft.PointOfService.ErrorCode.Deprecated, ErrorCode.Deprecated},
            {Microsoft.PointOfService.ErrorCode.Disabled, ErrorCode.Disabled},
            {Microsoft.PointOfService.ErrorCode.Exists, ErrorCode.Exists},
            {Microsoft.PointOfService.ErrorCode.Extended, ErrorCode.Extended},
            {Microsoft.PointOfService.ErrorCode.Failure, ErrorCode.Failure},
            {Microsoft.PointOfService.ErrorCode.Illegal, ErrorCode.Illegal},
            {Microsoft.PointOfService.ErrorCode.NoExist, ErrorCode.NoExist},
            {Microsoft.PointOfService.ErrorCode.NoHardware, ErrorCode.NoHardware},
            {Microsoft.PointOfService.ErrorCode.NoService, ErrorCode.NoService},
            {Microsoft.PointOfService.ErrorCode.NotClaimed, ErrorCode.NotClaimed},
            {Microsoft.PointOfService.ErrorCode.Offline, ErrorCode.Offline},
            {Microsoft.PointOfService.ErrorCode.Timeout, ErrorCode.Timeout},
            {ErrorCode.Busy, Microsoft.PointOfService.ErrorCode.Busy},
            {ErrorCode.Claimed, Microsoft.PointOfService.ErrorCode.Claimed},
            {ErrorCode.Closed, Microsoft.PointOfService.ErrorCode.Closed},
            {ErrorCode.Deprecated, Microsoft.PointOfService.ErrorCode.Deprecated},
            {ErrorCode.Disabled, Microsoft.PointOfService.ErrorCode.Disabled},
            {ErrorCode.Exists, Microsoft.PointOfService.ErrorCode.Exists},
            {ErrorCode.Extended, Microsoft.PointOfService.ErrorCode.Extended},
            {ErrorCode.Failure, Microsoft.PointOfService.ErrorCode.Failure},
            {ErrorCode.Illegal, Microsoft.PointOfService.ErrorCode.Illegal},
            {ErrorCode.NoExist, Microsoft.PointOfService.ErrorCode.NoExist},
            {ErrorCode.NoHardware, Microsoft.PointOfService.ErrorCode.NoHardware},
            {ErrorCode.NoService, Microsoft.PointOfService.ErrorCode.NoService},
            {ErrorCode.NotClaimed, Microsoft.PointOfService.ErrorCode.NotClaimed},
            {ErrorCode.Offline, Microsoft.PointOfService.ErrorCode.Offline},
            {ErrorCode.Timeout, Microsoft.PointOfService.ErrorCode.Timeout},
            {Microsoft.PointOfService.CashCountType.Bill, CashCountType.Bill},
            {Microsoft.PointOfService.CashCountType.Coin, CashCountType.Coin},
            {CashCountType.Bill, Microsoft.PointOfService.CashCountType.Bill},
            {CashCountType.Coin, Microsoft.PointOfService.CashCountType.Coin},
            {Microsoft.PointOfService.CoinDispenserStatus.Empty, CoinDispenserStatus.Empty},
            {Microsoft.PointOfService.CoinDispenserStatus.Jam, CoinDispenserStatus.Jam},
            {Microsoft.PointOfService.CoinDispenserStatus.NearEmpty, CoinDispenserStatus.NearEmpty},
            {Microsoft.PointOfService.CoinDispenserStatus.Ok, CoinDispenserStatus.Ok},
            {CoinDispenserStatus.Empty, Microsoft.PointOfService.CoinDispenserStatus.Empty},
            {CoinDispenserStatus.Jam, Microsoft.PointOfService.CoinDispenserStatus.Jam},
            {CoinDispenserStatus.NearEmpty, Microsoft.PointOfService.CoinDispenserStatus.NearEmpty},
            {CoinDispenserStatus.Ok, Microsoft.PointOfService.CoinDispenserStatus.Ok}
        };

        protected static Dictionary<System.Enum, System.Enum> EventConvert = new Dictionary<System.Enum, System.Enum>()
        {
        };
    }
}
