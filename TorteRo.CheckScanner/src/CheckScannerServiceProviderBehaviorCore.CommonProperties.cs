/*
 * Exposes a check scanner's common UnifiedPOS properties to remote consumers as service
 * operations, each bridging one consumer call to the POS for .NET device object. Most members
 * resolve the caller's session context from its ConsumerID, then read or write one device property
 * inside a delegate handed to that session's DeviceThread.ExecuteOnWorkerThread. Enum values cross
 * between the Microsoft.PointOfService and UnifiedPOS V1_4 types through the Convert indexer, in
 * both directions. A PosControlException is logged and turned into a FaultException carrying a
 * UposException with the mapped error code, while any other exception is logged and rethrown as it
 * is. The two control-level getters return fields of this class instead of touching the device,
 * and SetEventRequestProperties stores on the session a list of device property names checked by
 * reflection.
 */
namespace TorteRo.CheckScanner
{
    using Microsoft.PointOfService;
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using System.ServiceModel;
    using UnifiedPOS.CheckScanner.V1_4;
    using TorteRo.Common;

    public partial class CheckScannerServiceProviderBehaviorCore : TorteRo.Common.ServiceProviderBehavior, UnifiedPOS.CheckScanner.V1_4.CheckScanner, IDisposable
    {
        /// <summary>
        /// Sets the pattern the other delegated getters follow: resolve the session, read one
        /// device property inside the worker-thread delegate, convert it to the V1_4 type and hand
        /// it back through a captured local.
        /// </summary>
        public virtual UnifiedPOS.CheckScanner.V1_4.PowerReporting GetCapPowerReporting(string ConsumerID)
        {
            UnifiedPOS.CheckScanner.V1_4.PowerReporting powerTypeCheckScanner;
            try
            {
                // Starts at 0 so the variable is definitely assigned. The delegate overwrites it,
                // and if the delegate never assigned it the caller would receive this 0.
                UnifiedPOS.CheckScanner.V1_4.PowerReporting capPowerReporting = 0;
                // The session lookup sits inside the try, so anything it throws is handled by the
                // same catch blocks as device errors.
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                // The device property is read inside a delegate given to the session's
                // DeviceThread, not here directly. The captured local carries the value back out,
                // and it is read only after ExecuteOnWorkerThread returns.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate {
                    // ConcretizationDevice yields the session's device as a
                    // Microsoft.PointOfService.CheckScanner (see its use in
                    // SetEventRequestProperties). Its PowerReporting value is looked up in Convert
                    // and the result is cast to the V1_4 enum, since the two enum types are
                    // distinct.
                    capPowerReporting = (UnifiedPOS.CheckScanner.V1_4.PowerReporting) Convert[ConcretizationDevice(sessionContext.Device).CapPowerReporting];
                });
                powerTypeCheckScanner = capPowerReporting;
            }
            catch (PosControlException exception)
            {
                // Logs under the current method's identity before translating, so the original POS
                // exception is recorded even though the consumer only sees the fault.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                // The fault detail pairs the POS error code, mapped through Convert into the V1_4
                // ErrorCode enum, with the extended code copied unchanged.
                UnifiedPOS.CheckScanner.V1_4.UposException detail = new UnifiedPOS.CheckScanner.V1_4.UposException {
                    ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode) Convert[exception.ErrorCode],
                    ErrorCodeExtended = exception.ErrorCodeExtended
                };
                // A typed FaultException lets the consumer catch the error by its UposException
                // detail; the original message becomes the fault reason.
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(detail, exception.Message);
            }
            catch (Exception exception2)
            {
                // Covers every other exception, including ones from GetSessionContext or from the
                // delegate that are not PosControlException; these are only logged.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception2);
                // A bare throw keeps the original stack trace, and such errors leave this method
                // without being turned into UposException faults.
                throw;
            }
            return powerTypeCheckScanner;
        }

        /// <summary>
        /// Same flow as GetCapPowerReporting, but the bool passes through without Convert, and
        /// false is returned if the delegate leaves the local untouched.
        /// </summary>
        public virtual bool GetCapStatisticsReporting(string ConsumerID)
        {
            bool flag;
            try
            {
                bool capStatisticsReporting = false;
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate {
                    capStatisticsReporting = ConcretizationDevice(sessionContext.Device).CapStatisticsReporting;
                });
                flag = capStatisticsReporting;
            }
            catch (PosControlException exception)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                UnifiedPOS.CheckScanner.V1_4.UposException detail = new UnifiedPOS.CheckScanner.V1_4.UposException {
                    ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode) Convert[exception.ErrorCode],
                    ErrorCodeExtended = exception.ErrorCodeExtended
                };
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(detail, exception.Message);
            }
            catch (Exception exception2)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception2);
                throw;
            }
            return flag;
        }

        /// <summary>
        /// Reads CapUpdateStatistics, a flag separate from CapStatisticsReporting. Each call
        /// queries the device again; nothing is cached here.
        /// </summary>
        public virtual bool GetCapUpdateStatistics(string ConsumerID)
        {
            bool flag;
            try
            {
                bool capUpdateStatistics = false;
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate {
                    capUpdateStatistics = ConcretizationDevice(sessionContext.Device).CapUpdateStatistics;
                });
                flag = capUpdateStatistics;
            }
            catch (PosControlException exception)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                UnifiedPOS.CheckScanner.V1_4.UposException detail = new UnifiedPOS.CheckScanner.V1_4.UposException {
                    ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode) Convert[exception.ErrorCode],
                    ErrorCodeExtended = exception.ErrorCodeExtended
                };
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(detail, exception.Message);
            }
            catch (Exception exception2)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception2);
                throw;
            }
            return flag;
        }

        /// <summary>
        /// Reads the stored CheckHealthText property only; no health check is started from this
        /// method, and null is the starting value of the local.
        /// </summary>
        public virtual string GetCheckHealthText(string ConsumerID)
        {
            string str;
            try
            {
                string checkHealthText = null;
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate {
                    checkHealthText = ConcretizationDevice(sessionContext.Device).CheckHealthText;
                });
                str = checkHealthText;
            }
            catch (PosControlException exception)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                UnifiedPOS.CheckScanner.V1_4.UposException detail = new UnifiedPOS.CheckScanner.V1_4.UposException {
                    ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode) Convert[exception.ErrorCode],
                    ErrorCodeExtended = exception.ErrorCodeExtended
                };
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(detail, exception.Message);
            }
            catch (Exception exception2)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception2);
                throw;
            }
            return str;
        }

        /// <summary>
        /// Reads the Claimed flag of the session's device; this method neither claims nor releases
        /// it.
        /// </summary>
        public virtual bool GetClaimed(string ConsumerID)
        {
            bool flag;
            try
            {
                bool claimed = false;
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate {
                    claimed = ConcretizationDevice(sessionContext.Device).Claimed;
                });
                flag = claimed;
            }
            catch (PosControlException exception)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                UnifiedPOS.CheckScanner.V1_4.UposException detail = new UnifiedPOS.CheckScanner.V1_4.UposException {
                    ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode) Convert[exception.ErrorCode],
                    ErrorCodeExtended = exception.ErrorCodeExtended
                };
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(detail, exception.Message);
            }
            catch (Exception exception2)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception2);
                throw;
            }
            return flag;
        }

        /// <summary>
        /// Getter half of the DeviceEnabled pair; the bool is returned without conversion.
        /// </summary>
        public virtual bool GetDeviceEnabled(string ConsumerID)
        {
            bool flag;
            try
            {
                bool deviceEnabled = false;
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate {
                    deviceEnabled = ConcretizationDevice(sessionContext.Device).DeviceEnabled;
                });
                flag = deviceEnabled;
            }
            catch (PosControlException exception)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                UnifiedPOS.CheckScanner.V1_4.UposException detail = new UnifiedPOS.CheckScanner.V1_4.UposException {
                    ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode) Convert[exception.ErrorCode],
                    ErrorCodeExtended = exception.ErrorCodeExtended
                };
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(detail, exception.Message);
            }
            catch (Exception exception2)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception2);
                throw;
            }
            return flag;
        }

        /// <summary>
        /// Writes the consumer's value to the device inside the delegate. Nothing is returned, so a
        /// failed change shows up only as an exception handled by the catch blocks below.
        /// </summary>
        public virtual void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate {
                    // DeviceEnabled here is the method parameter captured by the delegate, so the
                    // value written is the one the consumer passed in.
                    ConcretizationDevice(sessionContext.Device).DeviceEnabled = DeviceEnabled;
                });
            }
            catch (PosControlException exception)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                UnifiedPOS.CheckScanner.V1_4.UposException detail = new UnifiedPOS.CheckScanner.V1_4.UposException {
                    ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode) Convert[exception.ErrorCode],
                    ErrorCodeExtended = exception.ErrorCodeExtended
                };
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(detail, exception.Message);
            }
            catch (Exception exception2)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception2);
                throw;
            }
        }

        /// <summary>
        /// Reads FreezeEvents as a plain bool, with no Convert lookup.
        /// </summary>
        public virtual bool GetFreezeEvents(string ConsumerID)
        {
            bool flag;
            try
            {
                bool freezeEvents = false;
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate {
                    freezeEvents = ConcretizationDevice(sessionContext.Device).FreezeEvents;
                });
                flag = freezeEvents;
            }
            catch (PosControlException exception)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                UnifiedPOS.CheckScanner.V1_4.UposException detail = new UnifiedPOS.CheckScanner.V1_4.UposException {
                    ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode) Convert[exception.ErrorCode],
                    ErrorCodeExtended = exception.ErrorCodeExtended
                };
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(detail, exception.Message);
            }
            catch (Exception exception2)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception2);
                throw;
            }
            return flag;
        }

        /// <summary>
        /// Sets FreezeEvents on the device; both sides use bool, so no mapping is needed.
        /// </summary>
        public virtual void SetFreezeEvents(string ConsumerID, bool FreezeEvents)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate {
                    ConcretizationDevice(sessionContext.Device).FreezeEvents = FreezeEvents;
                });
            }
            catch (PosControlException exception)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                UnifiedPOS.CheckScanner.V1_4.UposException detail = new UnifiedPOS.CheckScanner.V1_4.UposException {
                    ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode) Convert[exception.ErrorCode],
                    ErrorCodeExtended = exception.ErrorCodeExtended
                };
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(detail, exception.Message);
            }
            catch (Exception exception2)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception2);
                throw;
            }
        }

        /// <summary>
        /// Maps the device's PowerNotify value into the V1_4 PowerNotification enum; SetPowerNotify
        /// performs the reverse mapping.
        /// </summary>
        public virtual UnifiedPOS.CheckScanner.V1_4.PowerNotification GetPowerNotify(string ConsumerID)
        {
            UnifiedPOS.CheckScanner.V1_4.PowerNotification powerNotificationCheckScanner;
            try
            {
                UnifiedPOS.CheckScanner.V1_4.PowerNotification powerNotify = 0;
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate {
                    powerNotify = (UnifiedPOS.CheckScanner.V1_4.PowerNotification) Convert[ConcretizationDevice(sessionContext.Device).PowerNotify];
                });
                powerNotificationCheckScanner = powerNotify;
            }
            catch (PosControlException exception)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                UnifiedPOS.CheckScanner.V1_4.UposException detail = new UnifiedPOS.CheckScanner.V1_4.UposException {
                    ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode) Convert[exception.ErrorCode],
                    ErrorCodeExtended = exception.ErrorCodeExtended
                };
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(detail, exception.Message);
            }
            catch (Exception exception2)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception2);
                throw;
            }
            return powerNotificationCheckScanner;
        }

        public virtual void SetPowerNotify(string ConsumerID, UnifiedPOS.CheckScanner.V1_4.PowerNotification PowerNotify)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate {
                    // Convert is used in the opposite direction here. The V1_4 value from the
                    // consumer is looked up and the result cast to
                    // Microsoft.PointOfService.PowerNotification before it is assigned to the
                    // device.
                    ConcretizationDevice(sessionContext.Device).PowerNotify = (Microsoft.PointOfService.PowerNotification) Convert[PowerNotify];
                });
            }
            catch (PosControlException exception)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                UnifiedPOS.CheckScanner.V1_4.UposException detail = new UnifiedPOS.CheckScanner.V1_4.UposException {
                    ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode) Convert[exception.ErrorCode],
                    ErrorCodeExtended = exception.ErrorCodeExtended
                };
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(detail, exception.Message);
            }
            catch (Exception exception2)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception2);
                throw;
            }
        }

        /// <summary>
        /// Reads the device's current PowerState and maps it through Convert into the V1_4
        /// PowerState enum.
        /// </summary>
        public virtual UnifiedPOS.CheckScanner.V1_4.PowerState GetPowerState(string ConsumerID)
        {
            UnifiedPOS.CheckScanner.V1_4.PowerState powerStateCheckScanner;
            try
            {
                UnifiedPOS.CheckScanner.V1_4.PowerState powerState = 0;
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate {
                    powerState = (UnifiedPOS.CheckScanner.V1_4.PowerState) Convert[ConcretizationDevice(sessionContext.Device).PowerState];
                });
                powerStateCheckScanner = powerState;
            }
            catch (PosControlException exception)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                UnifiedPOS.CheckScanner.V1_4.UposException detail = new UnifiedPOS.CheckScanner.V1_4.UposException {
                    ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode) Convert[exception.ErrorCode],
                    ErrorCodeExtended = exception.ErrorCodeExtended
                };
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(detail, exception.Message);
            }
            catch (Exception exception2)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception2);
                throw;
            }
            return powerStateCheckScanner;
        }

        /// <summary>
        /// Returns the device's State property mapped into the V1_4 ControlState enum.
        /// </summary>
        public virtual UnifiedPOS.CheckScanner.V1_4.ControlState GetState(string ConsumerID)
        {
            UnifiedPOS.CheckScanner.V1_4.ControlState stateCheckScanner;
            try
            {
                UnifiedPOS.CheckScanner.V1_4.ControlState state = 0;
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate {
                    state = (UnifiedPOS.CheckScanner.V1_4.ControlState) Convert[ConcretizationDevice(sessionContext.Device).State];
                });
                stateCheckScanner = state;
            }
            catch (PosControlException exception)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                UnifiedPOS.CheckScanner.V1_4.UposException detail = new UnifiedPOS.CheckScanner.V1_4.UposException {
                    ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode) Convert[exception.ErrorCode],
                    ErrorCodeExtended = exception.ErrorCodeExtended
                };
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(detail, exception.Message);
            }
            catch (Exception exception2)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception2);
                throw;
            }
            return stateCheckScanner;
        }

        /// <summary>
        /// Reads only the capability flag for firmware comparison; no firmware operation happens in
        /// this code.
        /// </summary>
        public virtual bool GetCapCompareFirmwareVersion(string ConsumerID)
        {
            bool flag;
            try
            {
                bool capCompareFirmwareVersion = false;
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate {
                    capCompareFirmwareVersion = ConcretizationDevice(sessionContext.Device).CapCompareFirmwareVersion;
                });
                flag = capCompareFirmwareVersion;
            }
            catch (PosControlException exception)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                UnifiedPOS.CheckScanner.V1_4.UposException detail = new UnifiedPOS.CheckScanner.V1_4.UposException {
                    ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode) Convert[exception.ErrorCode],
                    ErrorCodeExtended = exception.ErrorCodeExtended
                };
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(detail, exception.Message);
            }
            catch (Exception exception2)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception2);
                throw;
            }
            return flag;
        }

        /// <summary>
        /// Reads only the capability flag for firmware update, passed through as a bool.
        /// </summary>
        public virtual bool GetCapUpdateFirmware(string ConsumerID)
        {
            bool flag;
            try
            {
                bool capUpdateFirmware = false;
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate {
                    capUpdateFirmware = ConcretizationDevice(sessionContext.Device).CapUpdateFirmware;
                });
                flag = capUpdateFirmware;
            }
            catch (PosControlException exception)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                UnifiedPOS.CheckScanner.V1_4.UposException detail = new UnifiedPOS.CheckScanner.V1_4.UposException {
                    ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode) Convert[exception.ErrorCode],
                    ErrorCodeExtended = exception.ErrorCodeExtended
                };
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(detail, exception.Message);
            }
            catch (Exception exception2)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception2);
                throw;
            }
            return flag;
        }

        /// <summary>
        /// Unlike the delegated getters, this one answers from a field of the class, not from the
        /// device.
        /// </summary>
        public virtual string GetDeviceControlDescription(string ConsumerID)
        {
            // The returned context is discarded; the call stays so that GetSessionContext still
            // runs for this consumer. With no try/catch here, anything it throws reaches the
            // caller without logging or fault conversion.
            base.GetSessionContext(ConsumerID);
            // The description comes from this class's own field, so no worker-thread call is
            // needed.
            return this._deviceControlDescription;
        }

        public virtual UnifiedPOS.CheckScanner.V1_4.UposVersion GetDeviceControlVersion(string ConsumerID)
        {
            base.GetSessionContext(ConsumerID);
            // The field already has the V1_4 UposVersion type, so it is returned with none of the
            // System.Version conversion that GetDeviceServiceVersion performs.
            return this._deviceControlVersion;
        }

        /// <summary>
        /// Reads ServiceObjectDescription, the service-level text, as opposed to the
        /// DeviceDescription read by GetPhysicalDeviceDescription.
        /// </summary>
        public virtual string GetDeviceServiceDescription(string ConsumerID)
        {
            string str;
            try
            {
                string serviceObjectDescription = null;
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate {
                    serviceObjectDescription = ConcretizationDevice(sessionContext.Device).ServiceObjectDescription;
                });
                str = serviceObjectDescription;
            }
            catch (PosControlException exception)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                UnifiedPOS.CheckScanner.V1_4.UposException detail = new UnifiedPOS.CheckScanner.V1_4.UposException {
                    ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode) Convert[exception.ErrorCode],
                    ErrorCodeExtended = exception.ErrorCodeExtended
                };
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(detail, exception.Message);
            }
            catch (Exception exception2)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception2);
                throw;
            }
            return str;
        }

        public virtual UnifiedPOS.CheckScanner.V1_4.UposVersion GetDeviceServiceVersion(string ConsumerID)
        {
            UnifiedPOS.CheckScanner.V1_4.UposVersion version;
            try
            {
                // The 0.0.0 default is replaced by the device's ServiceObjectVersion in the
                // delegate. If the device returns null, the property reads below throw
                // NullReferenceException, which the general catch logs and rethrows.
                System.Version serviceObjectVersion = new System.Version(0, 0, 0);
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate {
                    serviceObjectVersion = ConcretizationDevice(sessionContext.Device).ServiceObjectVersion;
                });
                version = new UnifiedPOS.CheckScanner.V1_4.UposVersion {
                    Build = serviceObjectVersion.Build,
                    Major = serviceObjectVersion.Major,
                    Minor = serviceObjectVersion.Minor
                };
            }
            catch (PosControlException exception)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                UnifiedPOS.CheckScanner.V1_4.UposException detail = new UnifiedPOS.CheckScanner.V1_4.UposException {
                    ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode) Convert[exception.ErrorCode],
                    ErrorCodeExtended = exception.ErrorCodeExtended
                };
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(detail, exception.Message);
            }
            catch (Exception exception2)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception2);
                throw;
            }
            return version;
        }

        /// <summary>
        /// Reads the device's DeviceDescription as is.
        /// </summary>
        public virtual string GetPhysicalDeviceDescription(string ConsumerID)
        {
            string str;
            try
            {
                string deviceDescription = null;
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate {
                    deviceDescription = ConcretizationDevice(sessionContext.Device).DeviceDescription;
                });
                str = deviceDescription;
            }
            catch (PosControlException exception)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                UnifiedPOS.CheckScanner.V1_4.UposException detail = new UnifiedPOS.CheckScanner.V1_4.UposException {
                    ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode) Convert[exception.ErrorCode],
                    ErrorCodeExtended = exception.ErrorCodeExtended
                };
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(detail, exception.Message);
            }
            catch (Exception exception2)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception2);
                throw;
            }
            return str;
        }

        /// <summary>
        /// Reads the device's DeviceName as is.
        /// </summary>
        public virtual string GetPhysicalDeviceName(string ConsumerID)
        {
            string str;
            try
            {
                string deviceName = null;
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate {
                    deviceName = ConcretizationDevice(sessionContext.Device).DeviceName;
                });
                str = deviceName;
            }
            catch (PosControlException exception)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                UnifiedPOS.CheckScanner.V1_4.UposException detail = new UnifiedPOS.CheckScanner.V1_4.UposException {
                    ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode) Convert[exception.ErrorCode],
                    ErrorCodeExtended = exception.ErrorCodeExtended
                };
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(detail, exception.Message);
            }
            catch (Exception exception2)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception2);
                throw;
            }
            return str;
        }

        /// <summary>
        /// Not virtual, unlike the other members, so derived classes cannot override it. A null
        /// list clears the session's EventRequestProperties. Otherwise each name is checked against
        /// the device's properties, and the accepted names replace whatever list the session held
        /// before.
        /// </summary>
        public void SetEventRequestProperties(string ConsumerID, PropertyNameList list)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                // The null case writes the session field directly on the calling thread, because
                // no device lookup is needed.
                if (list == null)
                {
                    sessionContext.EventRequestProperties = null;
                }
                else
                {
                    sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate {
                        Microsoft.PointOfService.CheckScanner device = ConcretizationDevice(sessionContext.Device);
                        // GetType returns the runtime type of the device object, so properties
                        // declared by a subclass are found along with those of CheckScanner.
                        Type type = device.GetType();
                        // A fresh list is assigned before the loop. An empty input list therefore
                        // leaves an empty, non-null list, which differs from the null stored for a
                        // null input.
                        sessionContext.EventRequestProperties = new List<string>();
                        foreach (string propertyName in list)
                        {
                            // Type.GetProperty with only a name matches public properties
                            // case-sensitively, so "deviceenabled" fails where "DeviceEnabled"
                            // passes. It throws AmbiguousMatchException if more than one property
                            // has that name.
                            PropertyInfo property = type.GetProperty(propertyName);
                            if (property == null)
                            {
                                // The stored list is reset to null before throwing, so names
                                // accepted earlier in the loop are discarded. For [DeviceEnabled,
                                // Nope], the list briefly holds DeviceEnabled, then becomes null,
                                // and the exception names Nope.
                                sessionContext.EventRequestProperties = null;
                                // ArgumentException is not a PosControlException. If it propagates
                                // out of ExecuteOnWorkerThread, the general catch logs and
                                // rethrows it instead of turning it into a UposException fault.
                                throw new ArgumentException("Device does not have the specified property:" + propertyName);
                            }
                            // Names are added exactly as given, with no duplicate filtering, so a
                            // repeated name appears twice in the list.
                            sessionContext.EventRequestProperties.Add(propertyName);
                        }
                    });
                }
            }
            catch (PosControlException exception)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                UnifiedPOS.CheckScanner.V1_4.UposException detail = new UnifiedPOS.CheckScanner.V1_4.UposException {
                    ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode) Convert[exception.ErrorCode],
                    ErrorCodeExtended = exception.ErrorCodeExtended
                };
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(detail, exception.Message);
            }
            catch (Exception exception2)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception2);
                throw;
            }
        }
    }
}
