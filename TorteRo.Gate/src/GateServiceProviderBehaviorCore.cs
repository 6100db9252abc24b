/*
 * Exposes a Microsoft.PointOfService Gate device as the UnifiedPOS Gate web service. It keeps one
 * session context per consumer ID and forwards each operation to that session's device on the
 * session's worker thread. A client calls OpenSession, which takes the device name and timeouts
 * from the endpoint the request came in on. It then calls OpenDevice, which creates and opens the
 * device, before the hardware calls can work; CloseDevice and CloseSession undo those two steps.
 * Enum values cross between the two object models through the static Convert table, and the device
 * calls turn a PosControlException into a UposException fault. Device events reach the client
 * either over a callback channel created in OpenSession or, when no endpoint address was given,
 * through PollForUPOSEvent and SetEventResponse, which share the published event and the wait
 * handles on the session context.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;

using Microsoft.PointOfService;
using UnifiedPOS.Gate.V1_4;
using UnifiedPOS.GateEvents.V1_4;
using TorteRo.Common;

namespace TorteRo.Gate
{
    // Service Object specific
    public class GateServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.Gate.V1_4.Gate
    {
        /// <summary>
        /// Two-way map between Microsoft.PointOfService enums and the UnifiedPOS.Gate.V1_4 wire
        /// enums. Both directions share one dictionary. That works because boxed enums of different
        /// types never compare equal, even when their numeric values match. A value with no entry
        /// makes the indexer throw KeyNotFoundException. That exception is not a
        /// PosControlException, so it reaches the caller as an ordinary exception rather than a
        /// UposException fault. Any new enum member on either side needs both of its pairs added
        /// here.
        /// </summary>
        static Dictionary<Enum, Enum> Convert = new Dictionary<Enum, Enum>()
        {
            {Microsoft.PointOfService.PowerReporting.Advanced, UnifiedPOS.Gate.V1_4.PowerReporting.Advanced},
            {Microsoft.PointOfService.PowerReporting.None, UnifiedPOS.Gate.V1_4.PowerReporting.None},
            {Microsoft.PointOfService.PowerReporting.Standard, UnifiedPOS.Gate.V1_4.PowerReporting.Standard},
            
            {UnifiedPOS.Gate.V1_4.PowerReporting.Advanced, Microsoft.PointOfService.PowerReporting.Advanced},
            {UnifiedPOS.Gate.V1_4.PowerReporting.None, Microsoft.PointOfService.PowerReporting.None},
            {UnifiedPOS.Gate.V1_4.PowerReporting.Standard, Microsoft.PointOfService.PowerReporting.Standard},
            
            {Microsoft.PointOfService.PowerNotification.Enabled, UnifiedPOS.Gate.V1_4.PowerNotification.Enabled},
            {Microsoft.PointOfService.PowerNotification.Disabled, UnifiedPOS.Gate.V1_4.PowerNotification.Disabled},
            
            {UnifiedPOS.Gate.V1_4.PowerNotification.Enabled, Microsoft.PointOfService.PowerNotification.Enabled},
            {UnifiedPOS.Gate.V1_4.PowerNotification.Disabled, Microsoft.PointOfService.PowerNotification.Disabled},
            
            {Microsoft.PointOfService.PowerState.Off, UnifiedPOS.Gate.V1_4.PowerState.Off},
            {Microsoft.PointOfService.PowerState.Offline, UnifiedPOS.Gate.V1_4.PowerState.Offline},
            {Microsoft.PointOfService.PowerState.OffOffline, UnifiedPOS.Gate.V1_4.PowerState.OffOffline},
            {Microsoft.PointOfService.PowerState.Online, UnifiedPOS.Gate.V1_4.PowerState.Online},
            {Microsoft.PointOfService.PowerState.Unknown, UnifiedPOS.Gate.V1_4.PowerState.Unknown},
            {UnifiedPOS.Gate.V1_4.PowerState.Off, Microsoft.PointOfService.PowerState.Off},
            {UnifiedPOS.Gate.V1_4.PowerState.Offline, Microsoft.PointOfService.PowerState.Offline},
            {UnifiedPOS.Gate.V1_4.PowerState.OffOffline, Microsoft.PointOfService.PowerState.OffOffline},
            {UnifiedPOS.Gate.V1_4.PowerState.Online, Microsoft.PointOfService.PowerState.Online},
            {UnifiedPOS.Gate.V1_4.PowerState.Unknown, Microsoft.PointOfService.PowerState.Unknown},
            
            {Microsoft.PointOfService.ControlState.Busy, UnifiedPOS.Gate.V1_4.ControlState.Busy},
            {Microsoft.PointOfService.ControlState.Closed, UnifiedPOS.Gate.V1_4.ControlState.Closed},
            {Microsoft.PointOfService.ControlState.Error, UnifiedPOS.Gate.V1_4.ControlState.Error},
            {Microsoft.PointOfService.ControlState.Idle, UnifiedPOS.Gate.V1_4.ControlState.Idle},
            {UnifiedPOS.Gate.V1_4.ControlState.Busy, Microsoft.PointOfService.ControlState.Busy},
            {UnifiedPOS.Gate.V1_4.ControlState.Closed, Microsoft.PointOfService.ControlState.Closed},
            {UnifiedPOS.Gate.V1_4.ControlState.Error, Microsoft.PointOfService.ControlState.Error},
            {UnifiedPOS.Gate.V1_4.ControlState.Idle, Microsoft.PointOfService.ControlState.Idle},
            
            {Microsoft.PointOfService.HealthCheckLevel.External, UnifiedPOS.Gate.V1_4.HealthCheckLevel.External},
            {Microsoft.PointOfService.HealthCheckLevel.Interactive, UnifiedPOS.Gate.V1_4.HealthCheckLevel.Interactive},
            {Microsoft.PointOfService.HealthCheckLevel.Internal, UnifiedPOS.Gate.V1_4.HealthCheckLevel.Internal},
            {UnifiedPOS.Gate.V1_4.HealthCheckLevel.External, Microsoft.PointOfService.HealthCheckLevel.External},
            {UnifiedPOS.Gate.V1_4.HealthCheckLevel.Interactive, Microsoft.PointOfService.HealthCheckLevel.Interactive},
            {UnifiedPOS.Gate.V1_4.HealthCheckLevel.Internal, Microsoft.PointOfService.HealthCheckLevel.Internal},
            
            {Microsoft.PointOfService.CompareFirmwareResult.Different, UnifiedPOS.Gate.V1_4.CompareFirmwareResult.Different},
            {Microsoft.PointOfService.CompareFirmwareResult.Newer, UnifiedPOS.Gate.V1_4.CompareFirmwareResult.Newer},
            {Microsoft.PointOfService.CompareFirmwareResult.Older, UnifiedPOS.Gate.V1_4.CompareFirmwareResult.Older},
            {Microsoft.PointOfService.CompareFirmwareResult.Same, UnifiedPOS.Gate.V1_4.CompareFirmwareResult.Same},
            {Microsoft.PointOfService.CompareFirmwareResult.Unknown, UnifiedPOS.Gate.V1_4.CompareFirmwareResult.Unknown},
            {UnifiedPOS.Gate.V1_4.CompareFirmwareResult.Different, Microsoft.PointOfService.CompareFirmwareResult.Different},
            {UnifiedPOS.Gate.V1_4.CompareFirmwareResult.Newer, Microsoft.PointOfService.CompareFirmwareResult.Newer},
            {UnifiedPOS.Gate.V1_4.CompareFirmwareResult.Older, Microsoft.PointOfService.CompareFirmwareResult.Older},
            {UnifiedPOS.Gate.V1_4.CompareFirmwareResult.Same, Microsoft.PointOfService.CompareFirmwareResult.Same},
            {UnifiedPOS.Gate.V1_4.CompareFirmwareResult.Unknown, Microsoft.PointOfService.CompareFirmwareResult.Unknown},
            
            {Microsoft.PointOfService.ErrorCode.Busy, UnifiedPOS.Gate.V1_4.ErrorCode.Busy},
            {Microsoft.PointOfService.ErrorCode.Claimed, UnifiedPOS.Gate.V1_4.ErrorCode.Claimed},
            {Microsoft.PointOfService.ErrorCode.Closed, UnifiedPOS.Gate.V1_4.ErrorCode.Closed},
            {Microsoft.PointOfService.ErrorCode.Deprecated, UnifiedPOS.Gate.V1_4.ErrorCode.Deprecated},
            {Microsoft.PointOfService.ErrorCode.Disabled, UnifiedPOS.Gate.V1_4.ErrorCode.Disabled},
            {Microsoft.PointOfService.ErrorCode.Exists, UnifiedPOS.Gate.V1_4.ErrorCode.Exists},
            {Microsoft.PointOfService.ErrorCode.Extended, UnifiedPOS.Gate.V1_4.ErrorCode.Extended},
            {Microsoft.PointOfService.ErrorCode.Failure, UnifiedPOS.Gate.V1_4.ErrorCode.Failure},
            {Microsoft.PointOfService.ErrorCode.Illegal, UnifiedPOS.Gate.V1_4.ErrorCode.Illegal},
            {Microsoft.PointOfService.ErrorCode.NoExist, UnifiedPOS.Gate.V1_4.ErrorCode.NoExist},
            {Microsoft.PointOfService.ErrorCode.NoHardware, UnifiedPOS.Gate.V1_4.ErrorCode.NoHardware},
            {Microsoft.PointOfService.ErrorCode.NoService, UnifiedPOS.Gate.V1_4.ErrorCode.NoService},
            {Microsoft.PointOfService.ErrorCode.NotClaimed, UnifiedPOS.Gate.V1_4.ErrorCode.NotClaimed},
            {Microsoft.PointOfService.ErrorCode.Offline, UnifiedPOS.Gate.V1_4.ErrorCode.Offline},
            {Microsoft.PointOfService.ErrorCode.Timeout, UnifiedPOS.Gate.V1_4.ErrorCode.Timeout},

            {UnifiedPOS.Gate.V1_4.ErrorCode.Busy, Microsoft.PointOfService.ErrorCode.Busy},
            {UnifiedPOS.Gate.V1_4.ErrorCode.Claimed, Microsoft.PointOfService.ErrorCode.Claimed},
            {UnifiedPOS.Gate.V1_4.ErrorCode.Closed, Microsoft.PointOfService.ErrorCode.Closed},
            {UnifiedPOS.Gate.V1_4.ErrorCode.Deprecated, Microsoft.PointOfService.ErrorCode.Deprecated},
            {UnifiedPOS.Gate.V1_4.ErrorCode.Disabled, Microsoft.PointOfService.ErrorCode.Disabled},
            {UnifiedPOS.Gate.V1_4.ErrorCode.Exists, Microsoft.PointOfService.ErrorCode.Exists},
            {UnifiedPOS.Gate.V1_4.ErrorCode.Extended, Microsoft.PointOfService.ErrorCode.Extended},
            {UnifiedPOS.Gate.V1_4.ErrorCode.Failure, Microsoft.PointOfService.ErrorCode.Failure},
            {UnifiedPOS.Gate.V1_4.ErrorCode.Illegal, Microsoft.PointOfService.ErrorCode.Illegal},
            {UnifiedPOS.Gate.V1_4.ErrorCode.NoExist, Microsoft.PointOfService.ErrorCode.NoExist},
            {UnifiedPOS.Gate.V1_4.ErrorCode.NoHardware, Microsoft.PointOfService.ErrorCode.NoHardware},
            {UnifiedPOS.Gate.V1_4.ErrorCode.NoService, Microsoft.PointOfService.ErrorCode.NoService},
            {UnifiedPOS.Gate.V1_4.ErrorCode.NotClaimed, Microsoft.PointOfService.ErrorCode.NotClaimed},
            {UnifiedPOS.Gate.V1_4.ErrorCode.Offline, Microsoft.PointOfService.ErrorCode.Offline},
            {UnifiedPOS.Gate.V1_4.ErrorCode.Timeout, Microsoft.PointOfService.ErrorCode.Timeout},
                        
            {Microsoft.PointOfService.GateStatus.Blocked, UnifiedPOS.Gate.V1_4.GateStatus.Blocked},
            {Microsoft.PointOfService.GateStatus.Closed, UnifiedPOS.Gate.V1_4.GateStatus.Closed},
            {Microsoft.PointOfService.GateStatus.Malfunction, UnifiedPOS.Gate.V1_4.GateStatus.Malfunction},
            {Microsoft.PointOfService.GateStatus.Open, UnifiedPOS.Gate.V1_4.GateStatus.Open},
            {UnifiedPOS.Gate.V1_4.GateStatus.Blocked, Microsoft.PointOfService.GateStatus.Blocked},
            {UnifiedPOS.Gate.V1_4.GateStatus.Closed, Microsoft.PointOfService.GateStatus.Closed},
            {UnifiedPOS.Gate.V1_4.GateStatus.Malfunction, Microsoft.PointOfService.GateStatus.Malfunction},
            {UnifiedPOS.Gate.V1_4.GateStatus.Open, Microsoft.PointOfService.GateStatus.Open},
        };

        /// <summary>
        /// Empty in this class. Protected and static, so derived classes share one instance of it.
        /// </summary>
        static protected Dictionary<Enum, Enum> EventConvert = new Dictionary<Enum, Enum>()
        {
        };

        /// <summary>
        /// Set once by the public constructor and read only by GetDeviceControlDescription. No
        /// method in this class changes it, so every session served by one instance reports the
        /// same text.
        /// </summary>
        string _deviceControlDescription;
        /// <summary>
        /// Returned unchanged by GetDeviceControlVersion. GetDeviceServiceVersion, by contrast,
        /// builds its answer from the open device's ServiceObjectVersion on each call.
        /// </summary>
        UnifiedPOS.Gate.V1_4.UposVersion _deviceControlVersion;
        /// <summary>
        /// Read only by GetWSPOSVersion, which needs neither a session nor an open device.
        /// </summary>
        UnifiedPOS.Gate.V1_4.UposVersion _wsposVersion;

        /// <summary>
        /// Private, so every instance must be given its descriptions, versions and timeout check
        /// period.
        /// </summary>
        private GateServiceProviderBehaviorCore()
        {
        }

        /// <summary>
        /// providerSessionTimeoutCheckPeriod goes to the base class. The other values are kept only
        /// to answer the description and version queries without opening a device.
        /// </summary>
        public GateServiceProviderBehaviorCore(
            string deviceControlDescription, 
            UnifiedPOS.Gate.V1_4.UposVersion deviceControlVersion,
            UnifiedPOS.Gate.V1_4.UposVersion wsposVersion,
            int providerSessionTimeoutCheckPeriod
            )
            : base(providerSessionTimeoutCheckPeriod)
        {
            // Stored without any check, so a null description passed in here is handed back as
            // null by GetDeviceControlDescription.
            _deviceControlDescription = deviceControlDescription;
            _deviceControlVersion = deviceControlVersion;
            _wsposVersion = wsposVersion;
        }

        /// <summary>
        /// Explicit interface implementation that forwards to the base class generator. It stays
        /// reachable only through the Gate service contract.
        /// </summary>
        string UnifiedPOS.Gate.V1_4.Gate.GenerateConsumerID()
        {
            // A call through base is bound at compile time. The base class generator runs here
            // even if a derived class overrides GenerateConsumerID.
            return base.GenerateConsumerID();
        }

        // DeviceProperties
        
        virtual public bool GetCapGateStatus(string ConsumerID)
        {
            // The same error pattern is used by every device call in this class.
            // PosControlException becomes a typed UposException fault, with its error code mapped
            // through Convert. Anything else is logged and rethrown unchanged.
            try
            {
                // The anonymous delegate captures this local by reference. The value written on
                // the worker thread is therefore the value this method returns.
                bool CapGateStatus = false;
                // The lookup runs on the calling thread before any work goes to the worker thread.
                // A lookup failure for the ConsumerID ends the call before the device is touched.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // ExecuteOnWorkerThread is expected to finish the delegate before it returns,
                // because the value assigned inside is read right afterwards. Every device access
                // in this class goes through the session's worker thread.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // ConcretizationDevice throws a Closed UposException fault when the session
                    // has no open device. That happens, for example, after OpenSession but before
                    // OpenDevice, or after CloseDevice has cleared Device.
                    CapGateStatus = ConcretizationDevice(sessionContext.Device).CapGateStatus;
                });
                return CapGateStatus;
            }
            catch (Microsoft.PointOfService.PosControlException exception)
            {
                // MethodInfo.GetCurrentMethod runs in this outer method, not inside the delegate,
                // so the log entry names the service operation that failed.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                // Example: the device throws a PosControlException with ErrorCode Claimed and
                // ErrorCodeExtended 0. The client then receives a UposException detail with the
                // Gate ErrorCode Claimed and ErrorCodeExtended 0.
                UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                // The extended error code is passed on as it is; only the main code is translated.
                uposException.ErrorCode = (UnifiedPOS.Gate.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                // The PosControlException message becomes the fault reason, so the client sees the
                // device's own message next to the mapped code.
                throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                // Takes every other exception, including the Closed fault from
                // ConcretizationDevice and a KeyNotFoundException from Convert. The Closed fault
                // is already a UposException fault, so it still reaches the client as a typed
                // fault even though it passes through this generic branch.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                // A bare throw keeps the original stack trace of the exception after it has been
                // logged.
                throw;
            }
        }
        
        /// <summary>
        /// Reads GateStatus from the device on each call. This class keeps no copy of the gate
        /// position between calls.
        /// </summary>
        virtual public UnifiedPOS.Gate.V1_4.GateStatus GetGateStatus(string ConsumerID)
        {
            try
            {
                // 0 is only a placeholder. It is overwritten inside the delegate before it is
                // returned.
                UnifiedPOS.Gate.V1_4.GateStatus GateStatus = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Example: the device reports Microsoft.PointOfService.GateStatus.Open.
                    // Convert returns the boxed UnifiedPOS GateStatus.Open, and the cast unboxes
                    // it. A status value with no table entry throws KeyNotFoundException at this
                    // point.
                    GateStatus = (UnifiedPOS.Gate.V1_4.GateStatus) Convert[ConcretizationDevice(sessionContext.Device).GateStatus];
                });
                return GateStatus;
            }
            catch (Microsoft.PointOfService.PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.Gate.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }
        
        virtual public UnifiedPOS.Gate.V1_4.PowerReporting GetCapPowerReporting(string ConsumerID)
        {
            try
            {
                UnifiedPOS.Gate.V1_4.PowerReporting CapPowerReporting = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // CapPowerReporting is a Microsoft.PointOfService enum, so its value must go
                    // through Convert.
                    CapPowerReporting = (UnifiedPOS.Gate.V1_4.PowerReporting) Convert[ConcretizationDevice(sessionContext.Device).CapPowerReporting];
                });
                return CapPowerReporting;
            }
            catch (Microsoft.PointOfService.PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.Gate.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }
        
        virtual public bool GetCapStatisticsReporting(string ConsumerID)
        {
            try
            {
                bool CapStatisticsReporting = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // A plain bool, so unlike the enum getters this value goes back to the client
                    // without a lookup in Convert.
                    CapStatisticsReporting = ConcretizationDevice(sessionContext.Device).CapStatisticsReporting;
                });
                return CapStatisticsReporting;
            }
            catch (Microsoft.PointOfService.PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.Gate.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }
        
        virtual public bool GetCapUpdateStatistics(string ConsumerID)
        {
            try
            {
                bool CapUpdateStatistics = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // UpdateStatistics below forwards to the device without reading this flag
                    // first. Any check of the capability is left to the client or to the device
                    // itself.
                    CapUpdateStatistics = ConcretizationDevice(sessionContext.Device).CapUpdateStatistics;
                });
                return CapUpdateStatistics;
            }
            catch (Microsoft.PointOfService.PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.Gate.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }
        
        virtual public string GetCheckHealthText(string ConsumerID)
        {
            try
            {
                string CheckHealthText = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Holds the text the device produced for its most recent health check, such as
                    // one started through CheckHealth in this class. No conversion is applied to
                    // the text.
                    CheckHealthText = ConcretizationDevice(sessionContext.Device).CheckHealthText;
                });
                return CheckHealthText;
            }
            catch (Microsoft.PointOfService.PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.Gate.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }
        
        virtual public bool GetClaimed(string ConsumerID)
        {
            try
            {
                bool Claimed = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Claimed belongs to the device instance of this one session.
                    // GetEncryptedClaimedConsumerID reads the same property on every session to
                    // find the one that holds the claim.
                    Claimed = ConcretizationDevice(sessionContext.Device).Claimed;
                });
                return Claimed;
            }
            catch (Microsoft.PointOfService.PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.Gate.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }
        
        virtual public bool GetDeviceEnabled(string ConsumerID)
        {
            try
            {
                bool DeviceEnabled = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    DeviceEnabled = ConcretizationDevice(sessionContext.Device).DeviceEnabled;
                });
                return DeviceEnabled;
            }
            catch (Microsoft.PointOfService.PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.Gate.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }
        
        virtual public void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                     // DeviceEnabled is the parameter captured by the delegate. The value the
                     // client sent is written to the device on the worker thread without change.
                     ConcretizationDevice(sessionContext.Device).DeviceEnabled = DeviceEnabled;
                });
            }
            catch (Microsoft.PointOfService.PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.Gate.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }
        
        virtual public bool GetFreezeEvents(string ConsumerID)
        {
            try
            {
                bool FreezeEvents = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    FreezeEvents = ConcretizationDevice(sessionContext.Device).FreezeEvents;
                });
                return FreezeEvents;
            }
            catch (Microsoft.PointOfService.PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.Gate.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }
        
        virtual public void SetFreezeEvents(string ConsumerID, bool FreezeEvents)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                     // Release and DisposeDevice also write FreezeEvents. Release puts the
                     // caller's value back when it finishes, while DisposeDevice leaves the value
                     // true before closing the device.
                     ConcretizationDevice(sessionContext.Device).FreezeEvents = FreezeEvents;
                });
            }
            catch (Microsoft.PointOfService.PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.Gate.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }
        
        virtual public UnifiedPOS.Gate.V1_4.PowerNotification GetPowerNotify(string ConsumerID)
        {
            try
            {
                UnifiedPOS.Gate.V1_4.PowerNotification PowerNotify = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Maps the device value to the wire enum. With the table as written, Enabled
                    // and Disabled are the only PowerNotification members that have an entry.
                    PowerNotify = (UnifiedPOS.Gate.V1_4.PowerNotification) Convert[ConcretizationDevice(sessionContext.Device).PowerNotify];
                });
                return PowerNotify;
            }
            catch (Microsoft.PointOfService.PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.Gate.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }
        
        virtual public void SetPowerNotify(string ConsumerID, UnifiedPOS.Gate.V1_4.PowerNotification PowerNotify)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                     // The reverse of the lookup in GetPowerNotify: a wire value such as
                     // PowerNotification.Enabled becomes the library value Enabled. A numeric
                     // value outside the two mapped members throws KeyNotFoundException on the
                     // worker thread, and the device property keeps its old value.
                     ConcretizationDevice(sessionContext.Device).PowerNotify = (Microsoft.PointOfService.PowerNotification) Convert[PowerNotify];
                });
            }
            catch (Microsoft.PointOfService.PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.Gate.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }
        
        virtual public UnifiedPOS.Gate.V1_4.PowerState GetPowerState(string ConsumerID)
        {
            try
            {
                UnifiedPOS.Gate.V1_4.PowerState PowerState = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Off, Offline, OffOffline, Online and Unknown each have a table entry. Each
                    // of them returns the wire value of the same name.
                    PowerState = (UnifiedPOS.Gate.V1_4.PowerState) Convert[ConcretizationDevice(sessionContext.Device).PowerState];
                });
                return PowerState;
            }
            catch (Microsoft.PointOfService.PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.Gate.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }
        
        virtual public UnifiedPOS.Gate.V1_4.ControlState GetState(string ConsumerID)
        {
            try
            {
                UnifiedPOS.Gate.V1_4.ControlState State = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // ConcretizationDevice throws when Device is null. A session whose device has
                    // been disposed therefore gets a Closed fault here, not a ControlState.Closed
                    // result.
                    State = (UnifiedPOS.Gate.V1_4.ControlState) Convert[ConcretizationDevice(sessionContext.Device).State];
                });
                return State;
            }
            catch (Microsoft.PointOfService.PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.Gate.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }
        
        virtual public bool GetCapCompareFirmwareVersion(string ConsumerID)
        {
            try
            {
                bool CapCompareFirmwareVersion = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // CompareFirmwareVersion below forwards the file to the device whether or not
                    // this capability is reported as true.
                    CapCompareFirmwareVersion = ConcretizationDevice(sessionContext.Device).CapCompareFirmwareVersion;
                });
                return CapCompareFirmwareVersion;
            }
            catch (Microsoft.PointOfService.PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.Gate.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }
        
        virtual public bool GetCapUpdateFirmware(string ConsumerID)
        {
            try
            {
                bool CapUpdateFirmware = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    CapUpdateFirmware = ConcretizationDevice(sessionContext.Device).CapUpdateFirmware;
                });
                return CapUpdateFirmware;
            }
            catch (Microsoft.PointOfService.PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.Gate.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }
        
        virtual public string GetDeviceControlDescription(string ConsumerID)
        {
            // Called only to check that the session exists. The description is fixed per service
            // instance and does not need the device.
            GetSessionContext(ConsumerID);
            return _deviceControlDescription;
        }
        
        virtual public UnifiedPOS.Gate.V1_4.UposVersion GetDeviceControlVersion(string ConsumerID)
        {
            // Same session check as above; the version comes from the constructor, not from the
            // device.
            GetSessionContext(ConsumerID);
            return _deviceControlVersion;
        }
        
        virtual public string GetDeviceServiceDescription(string ConsumerID)
        {
            try
            {
                string ServiceObjectDescription = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Unlike GetDeviceControlDescription, this text comes from the opened service
                    // object. It therefore needs a successful OpenDevice first.
                    ServiceObjectDescription = ConcretizationDevice(sessionContext.Device).ServiceObjectDescription;
                });
                return ServiceObjectDescription;
            }
            catch (Microsoft.PointOfService.PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.Gate.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }
        
        virtual public UnifiedPOS.Gate.V1_4.UposVersion GetDeviceServiceVersion(string ConsumerID)
        {
            try
            {
                // 0.0.0 is the placeholder. Only Major, Minor and Build are sent; the revision is
                // dropped.
                System.Version version = new System.Version(0, 0, 0);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    version = ConcretizationDevice(sessionContext.Device).ServiceObjectVersion;
                });
                return new UnifiedPOS.Gate.V1_4.UposVersion()
                {
                    Build = version.Build,
                    Major = version.Major,
                    Minor = version.Minor
                };
            }
            catch (Microsoft.PointOfService.PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.Gate.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }
        
        virtual public string GetPhysicalDeviceDescription(string ConsumerID)
        {
            try
            {
                string DeviceDescription = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // DeviceDescription describes the physical device. GetDeviceServiceDescription
                    // returns the service object's description, which is a separate device
                    // property.
                    DeviceDescription = ConcretizationDevice(sessionContext.Device).DeviceDescription;
                });
                return DeviceDescription;
            }
            catch (Microsoft.PointOfService.PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.Gate.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }
        
        virtual public string GetPhysicalDeviceName(string ConsumerID)
        {
            try
            {
                // Holds DeviceName despite the variable's name.
                string DeviceDescription = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    DeviceDescription = ConcretizationDevice(sessionContext.Device).DeviceName;
                });
                return DeviceDescription;
            }
            catch (Microsoft.PointOfService.PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.Gate.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }
        
        // DeviceFunctions
        
        virtual public string GetEncryptedClaimedConsumerID()
        {
            try
            {
                // Not tied to any ConsumerID. Any caller may ask which session holds the claim.
                ICollection<string> IDs = GetAllSessionIDs();
                string claimedConsumerID = null;
                // Holds IDs whose check raised InvalidOperationException inside the inner try.
                // Later passes skip them, and each restart adds one new ID, so with N listed
                // sessions the while loop runs at most N + 1 passes. Example: for sessions A, B
                // and C where B throws, pass one marks B and restarts; pass two checks A again,
                // skips B and checks C.
                var failedIDs = new HashSet<string>();

                // Walks all sessions to find the one whose device reports Claimed. An
                // InvalidOperationException, which foreach throws when the session collection
                // changes during the walk, restarts the scan from the beginning. Other failures
                // only skip that one session.
                while (true)
                {
                    bool restart = false;
                    foreach (string id in IDs)
                    {
                        if (failedIDs.Contains(id)) continue;
                        try
                        {
                            // Stops at the first claimed session found. That result is kept even
                            // across a restart of the scan.
                            if (null != claimedConsumerID)
                            {
                                break;
                            }
                            // A lookup or device read that throws KeyNotFoundException,
                            // PosControlException or a UposException fault only skips this ID for
                            // the current pass. A session with no open device is skipped this way
                            // through the Closed fault from ConcretizationDevice. Such IDs are not
                            // added to failedIDs, so a later restart checks them again.
                            ISessionContext sessionContext = GetSessionContext(id);
                            // Each session's device is read on that session's own worker thread. A
                            // scan over many sessions runs one delegate after another, not in
                            // parallel.
                            sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                            {
                                if (ConcretizationDevice(sessionContext.Device).Claimed)
                                {
                                    claimedConsumerID = id;
                                }
                            });
                        }
                        catch (KeyNotFoundException)
                        {
                        }
                        catch (InvalidOperationException)
                        {
                            failedIDs.Add(id);
                            restart = true;
                            // This break leaves only the foreach. Because restart is now true, the
                            // enclosing while starts another pass over IDs from the first element.
                            break;
                        }
                        catch (Microsoft.PointOfService.PosControlException)
                        {
                        }
                        catch (FaultException<UnifiedPOS.Gate.V1_4.UposException>)
                        {
                        }
                    };
                    // restart stays false when a pass ends normally or stops because a claim was
                    // found, so one such pass is enough to end the loop.
                    if (false == restart)
                    {
                        break;
                    }
                };

                // The ID is encrypted before it leaves the service. When no session holds a claim,
                // the result is null.
                if (null != claimedConsumerID)
                {
                    return EncryptConsumerID(claimedConsumerID);
                }
                else
                {
                    return null;
                }
            }
            catch (Microsoft.PointOfService.PosControlException exception)
            {
                // Reached by code outside the inner try, such as GetAllSessionIDs, the foreach
                // enumerator and EncryptConsumerID. It is also reached by any exception type that
                // the inner catches do not list.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.Gate.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }
        
        virtual public void OpenSession(string ConsumerID, string EndpointAddress)
        {
            try
            {
                UnifiedPOS.GateEvents.V1_4.GateEvent gateEvent = null;

                // A null endpoint address opens the session in polling mode. ConsumerEventPort
                // then stays null, and events are handed out through PollForUPOSEvent and
                // SetEventResponse.
                if (null != EndpointAddress)
                {
                    // The name "GateEventPort" must match a client endpoint entry in the service
                    // configuration. The address comes from the caller.
                    ChannelFactory<UnifiedPOS.GateEvents.V1_4.GateEvent> proxy = new ChannelFactory<UnifiedPOS.GateEvents.V1_4.GateEvent>("GateEventPort", new EndpointAddress(EndpointAddress));
                    // CreateChannel only builds the proxy, and no message goes to the client yet.
                    // An unreachable client address therefore shows up later, when an event
                    // handler first calls through the channel and gets into its retry logic. A
                    // missing "GateEventPort" client configuration makes the ChannelFactory
                    // constructor throw, and no session is created.
                    gateEvent = proxy.CreateChannel();
                }

                // gateEvent, still null in polling mode, is handed to the new context. The event
                // handlers later test ConsumerEventPort to choose between callback delivery and
                // polling delivery.
                ISessionContext sessionContext = CreateSessionContext(ConsumerID, gateEvent);

                // These lines subscribe this class's handlers to events of the session context,
                // not of the device. OpenDeviceCore later attaches the context's own
                // DeviceDirectIOEventHandler and DeviceStatusUpdateEventHandler to the device.
                sessionContext.ServiceDirectIOEvent += new EventHandler<Microsoft.PointOfService.DirectIOEventArgs>(SessionContext_ServiceDirectIOEvent);
                sessionContext.ServiceDataEvent += new EventHandler<Microsoft.PointOfService.DataEventArgs>(SessionContext_ServiceDataEvent);
                sessionContext.ServiceErrorEvent += new EventHandler<Microsoft.PointOfService.DeviceErrorEventArgs>(SessionContext_ServiceErrorEvent);
                sessionContext.ServiceOutputCompleteEvent += new EventHandler<Microsoft.PointOfService.OutputCompleteEventArgs>(SessionContext_ServiceOutputCompleteEvent);
                sessionContext.ServiceStatusUpdateEvent += new EventHandler<Microsoft.PointOfService.StatusUpdateEventArgs>(SessionContext_ServiceStatusUpdateEvent);

                // search ConfigDeviceBehavior and set to sessionContext
                foreach (ServiceEndpoint se in OperationContext.Current.Host.Description.Endpoints)
                {
                    // Picks the endpoint whose address equals the one this request arrived on, so
                    // the endpoint the client used decides the device and the timeouts. If several
                    // endpoints match, the last one that has a ConfigDeviceBehavior wins. If none
                    // matches, the context keeps what CreateSessionContext set.
                    // OperationContext.Current is set only during a WCF operation, so calling
                    // OpenSession outside one fails with NullReferenceException.
                    if (se.Address.Equals(OperationContext.Current.Channel.LocalAddress) == true)
                    {
                        TorteRo.Common.ConfigDeviceBehavior devb = se.Behaviors.Find<TorteRo.Common.ConfigDeviceBehavior>();
                        if (null != devb)
                        {
                            sessionContext.DeviceName = devb.deviceName;
                            // Copied exactly as configured, without the seconds-to-milliseconds
                            // scaling that the two event timeouts below receive.
                            sessionContext.ProviderSessionTimeout = devb.providerSessionTimeout;
                            // The configured values are in seconds and are turned into
                            // milliseconds; for example, 30 becomes 30000. Zero and negative
                            // values pass through unchanged, so a value such as -1 keeps its
                            // meaning as a wait setting.
                            sessionContext.EventPollingTimeout = (devb.eventPollingTimeout > 0) ? devb.eventPollingTimeout * 1000 : devb.eventPollingTimeout;
                            // Scaled in the same way as EventPollingTimeout, so 10 becomes 10000.
                            // In polling mode the device event handlers wait this long for
                            // SetEventResponse.
                            sessionContext.EventResponseTimeout = (devb.eventResponseTimeout > 0) ? devb.eventResponseTimeout * 1000 : devb.eventResponseTimeout;
                            // Used together with IsLegacySO by the ARTS binary conversions in
                            // DirectIO, in the DirectIO event handler and in PollForUPOSEvent.
                            sessionContext.CodePageConversion = devb.codePageConversion;
                        }
                    }
                }

                // Registered last, so a failure in any earlier step leaves no half-built session
                // behind. The handlers are attached before the session becomes visible to other
                // calls.
                AddSession(ConsumerID, sessionContext);
            }
            catch (Microsoft.PointOfService.PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.Gate.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }

        virtual public void OpenDevice(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Runs on the worker thread so the device is created on the same thread as
                    // every later call.
                    OpenDeviceCore(sessionContext);
                });
            }
            catch (Microsoft.PointOfService.PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.Gate.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }
        
        virtual public void CloseDevice(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Closes only the device. The session stays registered and can open the device
                    // again.
                    DisposeDevice(sessionContext);
                });
            }
            catch (Microsoft.PointOfService.PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.Gate.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }
        
        virtual public void CloseSession(string ConsumerID)
        {
            try
            {
                // Resources are freed before the session is removed from the table. While that
                // happens, a concurrent lookup still finds the session.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // If CloseSessionResources throws, RemoveSessionContext is skipped and the session
                // stays registered under its ID.
                CloseSessionResources(sessionContext);
                RemoveSessionContext(ConsumerID);
            }
            catch (Microsoft.PointOfService.PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.Gate.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }
        
        virtual public void OpenGate(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Returns as soon as the device call returns. GetGateStatus reads the
                    // resulting gate position, and WaitForGateClose waits for it to close again.
                    ConcretizationDevice(sessionContext.Device).OpenGate();
                });
            }
            catch (Microsoft.PointOfService.PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.Gate.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }
        
        virtual public void WaitForGateClose(string ConsumerID, int Timeout)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // The calling WCF request stays blocked until the device's WaitForGateClose
                    // returns or throws, because ExecuteOnWorkerThread is used synchronously here
                    // as in the other calls. Timeout reaches the device unchanged.
                    ConcretizationDevice(sessionContext.Device).WaitForGateClose(Timeout);
                });
            }
            catch (Microsoft.PointOfService.PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.Gate.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }

        // Methods
        virtual public void CheckHealth(string ConsumerID, UnifiedPOS.Gate.V1_4.HealthCheckLevel Level)
        {
            try
            {
                // Example: HealthCheckLevel.Internal from the client becomes
                // Microsoft.PointOfService.HealthCheckLevel.Internal before the device call. The
                // text the check produces is read later through GetCheckHealthText.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // The level is mapped to the library enum on the worker thread before
                    // CheckHealth runs.
                    ConcretizationDevice(sessionContext.Device).CheckHealth((Microsoft.PointOfService.HealthCheckLevel)Convert[Level]);
                });
            }
            catch (Microsoft.PointOfService.PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.Gate.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }

        virtual public void Claim(string ConsumerID, int Timeout)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Timeout is passed to the device unchanged, in the units and with the special
                    // values the device Claim uses.
                    ConcretizationDevice(sessionContext.Device).Claim(Timeout);
                });
            }
            catch (Microsoft.PointOfService.PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.Gate.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }
        
        virtual public UnifiedPOS.Gate.V1_4.DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj)
        {
            try
            {
                // Only an initial value. It is replaced by the device's reply inside the delegate
                // and read after ExecuteOnWorkerThread returns.
                Microsoft.PointOfService.DirectIOData directIOData = new Microsoft.PointOfService.DirectIOData();
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Obj must be a string or null. Any other type makes this cast throw
                    // InvalidCastException before the device is called.
                    string str = (string)Obj;
                    // The client's object arrives in ARTS binary form. It is turned into the
                    // string the device expects, using the IsLegacySO flag and the
                    // CodePageConversion setting stored on the session.
                    string strReal = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, str);
                    // Command and Data go to the device unchanged; only the object argument is
                    // converted.
                    directIOData = ConcretizationDevice(sessionContext.Device).DirectIO(Command, Data, strReal);
                });
                // The reply object is converted back with the same legacy flag and code page
                // setting as the request.
                return new UnifiedPOS.Gate.V1_4.DirectIOData()
                {
                    Data = directIOData.Data,
                    Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)(directIOData.Object))
                };
            }
            catch (Microsoft.PointOfService.PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.Gate.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }

        virtual public void Release(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // The order matters here. New events are frozen, running handlers are allowed
                    // to finish, and only then is the claim released and the temporary files
                    // deleted. The caller's FreezeEvents setting is restored at the end, also
                    // when Release throws.
                    bool freezeEvents = ConcretizationDevice(sessionContext.Device).FreezeEvents;
                    ConcretizationDevice(sessionContext.Device).FreezeEvents = true;
                    // A handler that is blocked in polling mode waiting for SetEventResponse keeps
                    // running until the response arrives or EventResponseTimeout ends. Release can
                    // be held here for that long.
                    WaitForEventHandlerReturned(sessionContext);                    
                    try
                    {
                        ConcretizationDevice(sessionContext.Device).Release();
                        // Runs only when Release succeeds. DisposeDevice calls
                        // DeleteAsyncTemporaryFiles again when the device is closed.
                        DeleteAsyncTemporaryFiles(sessionContext);
                    }
                    finally
                    {
                        ConcretizationDevice(sessionContext.Device).FreezeEvents = freezeEvents;
                    }
                });
            }
            catch (Microsoft.PointOfService.PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.Gate.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }

        virtual public void ResetStatistics(string ConsumerID, UnifiedPOS.Gate.V1_4.StatisticList StatisticsBuffer)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // The device is resolved once per call and reused by every branch below. A
                    // session without an open device fails here with the Closed fault before the
                    // list is read.
                    Microsoft.PointOfService.Gate dev = ConcretizationDevice(sessionContext.Device);
                    List<string> ResetStatistics = new List<string>();

                    // StatisticsBuffer must really be a List of Statistic at run time. Any other
                    // collection type makes this cast throw InvalidCastException.
                    foreach (var sts in (List<UnifiedPOS.Gate.V1_4.Statistic>)StatisticsBuffer)
                    {
                        // A Statistic whose Name is null leads a single-entry list to the default
                        // branch, since a C# switch on a null string matches no case.
                        // ResetStatistic then receives null.
                        ResetStatistics.Add(sts.Name);
                    }

                    // Statistic names are mapped to the device calls. No names resets all
                    // statistics. A single name "" means all categories, "M_" means manufacturer
                    // statistics and "U_" means UnifiedPOS statistics. Any other single name
                    // resets that one statistic. Two or more names are passed on as a list.
                    switch (ResetStatistics.Count)
                    {
                        case 0:
                            // The parameterless overload is used for an empty list. That is a
                            // separate call from the single "" name, which passes
                            // StatisticCategories.All.
                            dev.ResetStatistics();
                            break;
                        case 1:
                            string name = ResetStatistics[0];
                            switch (name)
                            {
                                case "":
                                    dev.ResetStatistics(Microsoft.PointOfService.StatisticCategories.All);
                                    break;
                                case "M_":
                                    dev.ResetStatistics(Microsoft.PointOfService.StatisticCategories.Manufacturer);
                                    break;
                                case "U_":
                                    dev.ResetStatistics(Microsoft.PointOfService.StatisticCategories.Upos);
                                    break;
                                default:
                                    dev.ResetStatistic(name);
                                    break;
                            }
                            break;
                        default:
                            // Example: the names "M_" and "U_" together take this branch and go to
                            // the device as two names in one array. The category shortcuts above
                            // apply only to a list with exactly one entry.
                            dev.ResetStatistics(ResetStatistics.ToArray());
                            break;
                    };
                });
            }
            catch (Microsoft.PointOfService.PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.Gate.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }

        virtual public string RetrieveStatistics(string ConsumerID, UnifiedPOS.Gate.V1_4.StatisticList StatisticsBuffer)
        {
            try
            {
                // Each branch below assigns the device's reply. null comes back only when the
                // device itself returns null.
                string res = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    Microsoft.PointOfService.Gate dev = ConcretizationDevice(sessionContext.Device);
                    List<string> RetrieveStatistics = new List<string>();

                    // Same rule as in ResetStatistics: StatisticsBuffer must be a List of
                    // Statistic at run time, or this cast throws InvalidCastException on the
                    // worker thread.
                    foreach (var sts in (List<UnifiedPOS.Gate.V1_4.Statistic>)StatisticsBuffer)
                    {
                        RetrieveStatistics.Add(sts.Name);
                    }

                    // The names select what is read in the same way as in ResetStatistics. The
                    // device returns its statistics as one string.
                    switch (RetrieveStatistics.Count)
                    {
                        case 0:
                            res = dev.RetrieveStatistics();
                            break;
                        case 1:
                            string name = RetrieveStatistics[0];
                            switch (name)
                            {
                                case "":
                                    res = dev.RetrieveStatistics(Microsoft.PointOfService.StatisticCategories.All);
                                    break;
                                case "M_":
                                    res = dev.RetrieveStatistics(Microsoft.PointOfService.StatisticCategories.Manufacturer);
                                    break;
                                case "U_":
                                    res = dev.RetrieveStatistics(Microsoft.PointOfService.StatisticCategories.Upos);
                                    break;
                                default:
                                    // A single name other than "", "M_" and "U_" goes to the
                                    // singular RetrieveStatistic, not to the array overload.
                                    res = dev.RetrieveStatistic(name);
                                    break;
                            }
                            break;
                        default:
                            res = dev.RetrieveStatistics(RetrieveStatistics.ToArray());
                            break;
                    };
                });
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.Gate.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }

        virtual public void UpdateStatistics(string ConsumerID, UnifiedPOS.Gate.V1_4.StatisticList StatisticsBuffer)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    Microsoft.PointOfService.Gate dev = ConcretizationDevice(sessionContext.Device);
                    List<Microsoft.PointOfService.Statistic> UpdateStatistics = new List<Microsoft.PointOfService.Statistic>();

                    foreach (var sts in (List<UnifiedPOS.Gate.V1_4.Statistic>)StatisticsBuffer)
                    {
                        // Each wire Statistic becomes a library Statistic with the same Name and
                        // Value. Neither the names nor the values are checked here.
                        UpdateStatistics.Add(new Microsoft.PointOfService.Statistic(sts.Name, sts.Value));
                    }

                    // The same name rules apply, except that an empty list is still passed to the
                    // device as an empty array. A single category name applies its Value to every
                    // statistic in that category.
                    switch (UpdateStatistics.Count)
                    {
                        case 0:
                            // Unlike Reset and Retrieve, an empty list has no parameterless call.
                            // The empty array goes to the same overload that two or more entries
                            // use.
                            dev.UpdateStatistics(UpdateStatistics.ToArray());
                            break;
                        case 1:
                            Microsoft.PointOfService.Statistic updsts = UpdateStatistics[0];
                            switch (updsts.Name)
                            {
                                case "":
                                    // Example: one entry with Name "" and Value 0 sets every
                                    // statistic in all categories to 0 through the category
                                    // overload.
                                    dev.UpdateStatistics(Microsoft.PointOfService.StatisticCategories.All, updsts.Value);
                                    break;
                                case "M_":
                                    dev.UpdateStatistics(Microsoft.PointOfService.StatisticCategories.Manufacturer, updsts.Value);
                                    break;
                                case "U_":
                                    dev.UpdateStatistics(Microsoft.PointOfService.StatisticCategories.Upos, updsts.Value);
                                    break;
                                default:
                                    dev.UpdateStatistic(updsts.Name, updsts.Value);
                                    break;
                            }
                            break;
                        default:
                            dev.UpdateStatistics(UpdateStatistics.ToArray());
                            break;
                    };
                });
            }
            catch (Microsoft.PointOfService.PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.Gate.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }

        virtual public UnifiedPOS.Gate.V1_4.CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName)
        {
            try
            {
                // Unknown is returned if the callback below never assigns a result.
                UnifiedPOS.Gate.V1_4.CompareFirmwareResult result = UnifiedPOS.Gate.V1_4.CompareFirmwareResult.Unknown;
                // The firmware location is fetched into a temporary file, and the device is given
                // that local path. The file name is recorded on the session so the file can be
                // deleted when the device closes or is released.
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName, true, delegate (string tempFileName)
                {
                    // The session is looked up only inside the helper's callback, once the helper
                    // has produced tempFileName, not before the helper starts.
                    ISessionContext sessionContext = GetSessionContext(ConsumerID);
                    sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                    {
                        // Recorded before the device call, so the file is still scheduled for
                        // deletion if the comparison throws.
                        sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                        // Example: the device answers
                        // Microsoft.PointOfService.CompareFirmwareResult.Newer. Convert maps it to
                        // the wire value Newer, which the outer method returns once the helper has
                        // completed.
                        result = (UnifiedPOS.Gate.V1_4.CompareFirmwareResult)Convert[ConcretizationDevice(sessionContext.Device).CompareFirmwareVersion(tempFileName)];
                    });
                });
                return result;
            }
            catch (Microsoft.PointOfService.PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.Gate.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }

        virtual public void UpdateFirmware(string ConsumerID, string FirmwareFileName)
        {
            try
            {
                // Same shape as CompareFirmwareVersion, but with false as the helper's second
                // argument and no result to return.
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName, false, delegate (string tempFileName)
                {
                    ISessionContext sessionContext = GetSessionContext(ConsumerID);
                    sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                    {
                        // Recorded before the update starts, so the file is cleaned up even if
                        // UpdateFirmware fails.
                        sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                        // The device is given the local temporary path, not the FirmwareFileName
                        // the client sent.
                        ConcretizationDevice(sessionContext.Device).UpdateFirmware(tempFileName);
                    });
                });
            }
            catch (Microsoft.PointOfService.PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                uposException.ErrorCode = (UnifiedPOS.Gate.V1_4.ErrorCode)Convert[exception.ErrorCode];
                uposException.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, exception.Message);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }

        // PosPeripheralHeader
        virtual public UnifiedPOS.Gate.V1_4.UposVersion GetWSPOSVersion()
        {
            // Needs no session; it returns the version given at construction.
            return _wsposVersion;
        }

        // Event Handling implimentation

        protected override void SessionContext_ServiceDataEvent(object sender, Microsoft.PointOfService.DataEventArgs e)
        {
            try
            {
                // The sender is the session context that raised the event, because OpenSession
                // subscribed these handlers to the context and not to the device.
                ISessionContext sessionContext = sender as ISessionContext;
                // Set for the whole time this handler runs and cleared in finally, whatever the
                // outcome. Release and DisposeDevice call WaitForEventHandlerReturned before they
                // touch the device.
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (null != sessionContext.ConsumerEventPort)
                {
                    // Delivery runs on its own thread, but Join blocks this handler until delivery
                    // has finished. The device event thread is held until the client has been
                    // notified or delivery has been given up.
                    Thread eventSender = new Thread(delegate()
                    {
                        UnifiedPOS.GateEvents.V1_4.GateEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);

                        // Only TimeoutException and EndpointNotFoundException lead to a retry.
                        // Retries go on without limit until the session is marked closed. Any
                        // other exception ends delivery at once, and the event is dropped.
                        bool retry = false;
                        do
                        {
                            try
                            {
                            }
                            catch (Exception ex)
                            {
                                if (ex is System.TimeoutException || ex is System.ServiceModel.EndpointNotFoundException)
                                {
                                    retry = true;
                                    
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    else
                                    {
                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                        while (retry);
                    });
                    eventSender.Start();
                    eventSender.Join();
                }
                else
                {
                    // Polling mode. The event is published to the session, a waiting
                    // PollForUPOSEvent is woken, and the handler then blocks until
                    // SetEventResponse arrives or EventResponseTimeout ends. The result of the
                    // wait is not used, so a timeout just lets the device go on.
                    sessionContext.DeviceEventArgs = e;
                    // Signalled only after DeviceEventArgs has been written. A PollForUPOSEvent
                    // woken by this signal therefore reads the event published on the line above.
                    sessionContext.DeviceEventHappened.Signal();
                    sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
                }
            }
            catch (ObjectDisposedException exception)
            {
                // Both catches log and swallow the exception. No failure in delivery goes back
                // into the code that raised the device event.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
            }
            finally
            {
                // sender is cast again here because the local variable from the try block is not
                // in scope in finally.
                ISessionContext sessionContext = sender as ISessionContext;
                // Cleared last, after any wait for the client has ended. From this point
                // WaitForEventHandlerReturned in Release and DisposeDevice can go on.
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        protected override void SessionContext_ServiceDirectIOEvent(object sender, Microsoft.PointOfService.DirectIOEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                // Set before any delivery work, so Release and DisposeDevice see the handler as
                // busy for the whole round trip, retries included.
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (null != sessionContext.ConsumerEventPort)
                {
                    Thread eventSender = new Thread(delegate()
                    {
                        // The port is resolved on the sender thread. A stored port of another type
                        // gives null, and the first call through it throws NullReferenceException,
                        // which is not a retry case and ends delivery.
                        UnifiedPOS.GateEvents.V1_4.GateEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);

                        bool retry = false;
                        do
                        {
                            // Reset at the start of each attempt. A call that succeeds after an
                            // earlier timeout then ends the loop instead of repeating.
                            retry = false;
                            try
                            {
                                // e.Object must be a string or null. Any other type throws
                                // InvalidCastException here, which is not a retry case, so
                                // delivery ends and the device keeps its own values.
                                string str = (string)e.Object;
                                // Obj is converted with the session's legacy flag and code page
                                // setting. The same pair is used for the reverse conversion of the
                                // reply.
                                string strForSend = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, str);
                                // The client's returned Data and Obj are copied back into the
                                // event args. This is how the device sees the client's answer to a
                                // DirectIO event.
                                UnifiedPOS.GateEvents.V1_4.DirectIOData resData = consumerEventPort.DirectIOEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.EventNumber, e.Data, strForSend);

                                // These writes happen only after DirectIOEvent returns normally.
                                // When the call throws, e keeps the Data and Object the device
                                // set.
                                e.Data = resData.Data;
                                e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)(resData.Obj));
                            }
                            catch (Exception ex)
                            {
                                // Example: the client endpoint is down, so
                                // EndpointNotFoundException is thrown. While the session is open,
                                // the loop logs and sends the same event again at once, with no
                                // delay between attempts.
                                if (ex is System.TimeoutException || ex is System.ServiceModel.EndpointNotFoundException)
                                {
                                    retry = true;
                                    
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        // A break inside the catch leaves the do-while loop, so
                                        // the event is dropped once the session is marked closed.
                                        break;
                                    }
                                    else
                                    {
                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                    }
                                }
                                else
                                {
                                    // Any other exception, such as a FaultException returned by
                                    // the client, ends delivery after one attempt, with no log
                                    // entry from this branch.
                                    break;
                                }
                            }
                        }
                        while (retry);
                    });
                    eventSender.Start();
                    eventSender.Join();
                }
                else
                {
                    // Publishes the event for PollForUPOSEvent. If the client answers in time, the
                    // reply is written into this same args object, which is how the device sees
                    // it.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // Only if the client replied within EventResponseTimeout are its values
                    // written back. On timeout the event args keep the device's original Data and
                    // Object.
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        // SetEventResponse sets DeviceEventResponse only for a DirectIO response.
                        // After a successful wait, this cast yields the DirectIOData the client
                        // sent.
                        UnifiedPOS.Gate.V1_4.DirectIOData rwEventData = sessionContext.DeviceEventResponse as UnifiedPOS.Gate.V1_4.DirectIOData;
                        e.Data = rwEventData.Data;
                        // The reply from a polling client passes through ConvertARTSBinaryToString
                        // before it is handed to the device.
                        e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)(rwEventData.Obj));
                    }
                }
            }
            catch (ObjectDisposedException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
            }
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        protected override void SessionContext_ServiceErrorEvent(object sender, Microsoft.PointOfService.DeviceErrorEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (null != sessionContext.ConsumerEventPort)
                {
                    Thread eventSender = new Thread(delegate()
                    {
                        UnifiedPOS.GateEvents.V1_4.GateEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);

                        bool retry = false;
                        do
                        {
                            try
                            {
                            }
                            catch (Exception ex)
                            {
                                if (ex is System.TimeoutException || ex is System.ServiceModel.EndpointNotFoundException)
                                {
                                    retry = true;
                                    
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        // When the session is already closed, nobody can answer
                                        // the error. ErrorResponse is set to Clear so the device
                                        // does not wait on an error that will never be handled.
                                        e.ErrorResponse = Microsoft.PointOfService.ErrorResponse.Clear;
                                        break;
                                    }
                                    else
                                    {
                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                        while (retry);
                    });
                    eventSender.Start();
                    eventSender.Join();
                }
                else
                {
                    // Error args are published like any other event. A polling client cannot
                    // return an ErrorResponse, however, because SetEventResponse accepts only
                    // DirectIO and StatusUpdate responses.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // When SetEventResponse signals in time, ErrorResponse keeps the value the
                    // device put in e.
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                    }
                    else
                    {
                        // Polling mode with no SetEventResponse within EventResponseTimeout: the
                        // error is answered with Clear on the client's behalf.
                        e.ErrorResponse = Microsoft.PointOfService.ErrorResponse.Clear;
                    }
                }
            }
            catch (ObjectDisposedException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
            }
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        protected override void SessionContext_ServiceOutputCompleteEvent(object sender, Microsoft.PointOfService.OutputCompleteEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (null != sessionContext.ConsumerEventPort)
                {
                    Thread eventSender = new Thread(delegate()
                    {
                        UnifiedPOS.GateEvents.V1_4.GateEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);

                        bool retry = false;
                        do
                        {
                            try
                            {
                            }
                            catch (Exception ex)
                            {
                                if (ex is System.TimeoutException || ex is System.ServiceModel.EndpointNotFoundException)
                                {
                                    retry = true;
                                    
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    else
                                    {
                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                        while (retry);
                    });
                    eventSender.Start();
                    eventSender.Join();
                }
                else
                {
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
                }
            }
            catch (ObjectDisposedException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
            }
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        protected override void SessionContext_ServiceStatusUpdateEvent(object sender, Microsoft.PointOfService.StatusUpdateEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (null != sessionContext.ConsumerEventPort)
                {
                    Thread eventSender = new Thread(delegate()
                    {
                        UnifiedPOS.GateEvents.V1_4.GateEvent consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);

                        bool retry = false;
                        do
                        {
                            retry = false;
                            try
                            {
                                // Sent as one-way information. Nothing from the reply is copied
                                // back into the event args.
                                consumerEventPort.StatusUpdateEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.Status);
                            }
                            catch (Exception ex)
                            {
                                if (ex is System.TimeoutException || ex is System.ServiceModel.EndpointNotFoundException)
                                {
                                    retry = true;
                                    
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    else
                                    {
                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        }
                        while (retry);
                    });
                    eventSender.Start();
                    eventSender.Join();
                }
                else
                {
                    // Unlike the DirectIO path, nothing is read back after the wait. A
                    // StatusUpdate response only ends the wait early.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
                }
            }
            catch (ObjectDisposedException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
            }
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        virtual public UnifiedPOS.Gate.V1_4.GateEvent PollForUPOSEvent(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);

                // Polling is only for sessions opened without a callback endpoint. With a callback
                // port the events go out through the port, so polling is refused with Illegal.
                if (null != sessionContext.ConsumerEventPort)
                {
                    UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                    uposException.ErrorCode = UnifiedPOS.Gate.V1_4.ErrorCode.Illegal;
                    // The fault carries ErrorCode Illegal and the reason "bi-direction mode.". The
                    // outer catch logs it and rethrows it unchanged.
                    throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, "bi-direction mode.", new FaultCode("Server"));
                }

                // A second poll on the same session aborts the one already waiting. It signals
                // OtherPollForUPOSEventCalled, then waits up to EventPollingTimeout for the first
                // poll to confirm it has left. The lock keeps two new callers from doing this
                // handshake at the same time.
                lock (sessionContext)
                {
                    if (true == sessionContext.IsPollingNow)
                    {
                        sessionContext.OtherPollForUPOSEventCalled.Signal();
                        // The result of this wait is not used. If the older poll does not confirm
                        // within EventPollingTimeout, this call goes on and starts its own wait
                        // anyway. Example: with EventPollingTimeout at 30000, a stuck older poll
                        // delays the newer one by up to 30 seconds.
                        sessionContext.PreviousPollForUPOSEventEnded.Wait(sessionContext.EventPollingTimeout);
                    }
                };

                // Set only after the handshake above. The older poll sets the flag to false in its
                // finally before it signals PreviousPollForUPOSEventEnded, so setting it earlier
                // would be undone.
                sessionContext.IsPollingNow = true;


                // Waits on two events at once. A result of 0 means the device raised an event, 1
                // means another PollForUPOSEvent call asked this one to give way, and any other
                // value means EventPollingTimeout ran out. The finally block below depends on
                // exactly this order of the array.
                int res = sessionContext.DeviceEventHappened.WaitForAny(new IEventWait[2]
                {
                    sessionContext.DeviceEventHappened, sessionContext.OtherPollForUPOSEventCalled
                },
                sessionContext.EventPollingTimeout);

                try
                {
                    // Covers both timeout and being displaced by a newer poll. The client gets
                    // null in both cases, not a fault, and should simply poll again.
                    if (0 != res)
                    {
                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "PollForUPOSEvent aborted by timeout or other PollForUPOSEvent call.");
                        return null;
                    }

                    // DeviceEventArgs holds the event that the handler published before it
                    // signalled DeviceEventHappened. Its runtime type decides which member of the
                    // returned GateEvent is filled in.
                    if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DirectIOEventArgs)
                    {
                        Microsoft.PointOfService.DirectIOEventArgs eventArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DirectIOEventArgs;
                        UnifiedPOS.Gate.V1_4.GateEvent gateEvent = new UnifiedPOS.Gate.V1_4.GateEvent();
                        gateEvent.DirectIOEvent = new UnifiedPOS.Gate.V1_4.DirectIOEvent();
                        // Source is the device's ToString text, the same value that the callback
                        // path sends as its second argument.
                        gateEvent.DirectIOEvent.Source = sessionContext.Device.ToString();
                        gateEvent.DirectIOEvent.EventID = eventArgs.EventId;
                        gateEvent.DirectIOEvent.TimeStamp = eventArgs.TimeStamp;
                        gateEvent.DirectIOEvent.EventNumber = eventArgs.EventNumber;
                        gateEvent.DirectIOEvent.Data = eventArgs.Data;
                        // Obj leaves in ARTS binary form, converted with the session's legacy flag
                        // and code page setting. The event ID, time stamp, event number and Data
                        // are copied unchanged.
                        gateEvent.DirectIOEvent.Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)(eventArgs.Object));
                        return gateEvent;
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DataEventArgs)
                    {
                        Microsoft.PointOfService.DataEventArgs eventArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DataEventArgs;
                        UnifiedPOS.Gate.V1_4.GateEvent gateEvent = new UnifiedPOS.Gate.V1_4.GateEvent();
                        return gateEvent;
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DeviceErrorEventArgs)
                    {
                        Microsoft.PointOfService.DeviceErrorEventArgs eventArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DeviceErrorEventArgs;
                        UnifiedPOS.Gate.V1_4.GateEvent gateEvent = new UnifiedPOS.Gate.V1_4.GateEvent();
                        return gateEvent;
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.OutputCompleteEventArgs)
                    {
                        Microsoft.PointOfService.OutputCompleteEventArgs eventArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.OutputCompleteEventArgs;
                        UnifiedPOS.Gate.V1_4.GateEvent gateEvent = new UnifiedPOS.Gate.V1_4.GateEvent();
                        return gateEvent;
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.StatusUpdateEventArgs)
                    {
                        Microsoft.PointOfService.StatusUpdateEventArgs eventArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.StatusUpdateEventArgs;
                        UnifiedPOS.Gate.V1_4.GateEvent gateEvent = new UnifiedPOS.Gate.V1_4.GateEvent();
                        gateEvent.StatusUpdateEvent = new UnifiedPOS.Gate.V1_4.StatusUpdateEvent();
                        gateEvent.StatusUpdateEvent.Source = sessionContext.Device.ToString();
                        gateEvent.StatusUpdateEvent.EventID = eventArgs.EventId;
                        gateEvent.StatusUpdateEvent.TimeStamp = eventArgs.TimeStamp;
                        // Status is copied as the device's own integer code, with no mapping
                        // through Convert.
                        gateEvent.StatusUpdateEvent.Status = eventArgs.Status;
                        return gateEvent;
                    }
                    else
                    {
                        UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                        uposException.ErrorCode = UnifiedPOS.Gate.V1_4.ErrorCode.Failure;
                        // Raised when DeviceEventArgs holds none of the five listed types,
                        // including null when nothing has been published. The finally below still
                        // clears IsPollingNow.
                        throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, "Invalid Device Event type.", new FaultCode("Server"));
                    }
                }
                finally
                {
                    // Cleared on every way out, including the fault for an unknown event type.
                    // Otherwise the next poll would start the abort handshake against a call that
                    // is no longer waiting.
                    sessionContext.IsPollingNow = false;
                    // A poll that gave way to another call signals PreviousPollForUPOSEventEnded,
                    // because a newer caller is waiting on it. So does one that a newer call
                    // signalled after it had already ended by device event or timeout; Wait(0)
                    // also clears that takeover signal.
                    if (1 == res || sessionContext.OtherPollForUPOSEventCalled.Wait(0))
                    {
                        sessionContext.PreviousPollForUPOSEventEnded.Signal();
                    }
                }
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }

        virtual public void SetEventResponse(string ConsumerID, UnifiedPOS.Gate.V1_4.GateEventResponse Response)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);

                // A response only makes sense in polling mode, where the device event handler is
                // blocked waiting for it. In callback mode the reply comes back from the callback
                // call itself.
                if (null != sessionContext.ConsumerEventPort)
                {
                    UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                    uposException.ErrorCode = UnifiedPOS.Gate.V1_4.ErrorCode.Illegal;
                    throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, "bi-direction mode.", new FaultCode("Server"));
                }

                // The response must match the kind of event currently published and carry its
                // EventID. This stops a late reply to an older event from being applied to the
                // current one.
                if (null != Response.DirectIOEventResponse)
                {
                    // The currently published event must be a DirectIO event. If it is of another
                    // kind, or nothing has been published, the as cast gives null and the call
                    // fails with Illegal.
                    Microsoft.PointOfService.DirectIOEventArgs eventArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DirectIOEventArgs;
                    if (null == eventArgs)
                    {
                        UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                        uposException.ErrorCode = UnifiedPOS.Gate.V1_4.ErrorCode.Illegal;
                        throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, "Invalid Operation.", new FaultCode("Server"));
                    }

                    // Example: the client answers with EventID 7 while the published DirectIO
                    // event has EventId 8. The call faults with "Invalid EventID." and the device
                    // handler goes on waiting.
                    if (Response.DirectIOEventResponse.EventID != eventArgs.EventId)
                    {
                        UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                        uposException.ErrorCode = UnifiedPOS.Gate.V1_4.ErrorCode.Illegal;
                        throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, "Invalid EventID.", new FaultCode("Server"));
                    }

                    // Only a DirectIO response carries data back to the device. A StatusUpdate
                    // response is checked and then only releases the waiting handler.
                    sessionContext.DeviceEventResponse = Response.DirectIOEventResponse.DirectIOData;
                }
                else if (null != Response.StatusUpdateEventResponse)
                {
                    Microsoft.PointOfService.StatusUpdateEventArgs eventArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.StatusUpdateEventArgs;
                    if (null == eventArgs)
                    {
                        UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                        uposException.ErrorCode = UnifiedPOS.Gate.V1_4.ErrorCode.Illegal;
                        throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, "Invalid Operation.", new FaultCode("Server"));
                    }

                    if (Response.StatusUpdateEventResponse.EventID != eventArgs.EventId)
                    {
                        UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                        uposException.ErrorCode = UnifiedPOS.Gate.V1_4.ErrorCode.Illegal;
                        throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, "Invalid EventID.", new FaultCode("Server"));
                    }
                }
                else
                {
                    // Reached when Response has neither member set. When both are set, only the
                    // DirectIO branch runs, because it is tested first. A null Response throws
                    // NullReferenceException at the first test, and the outer catch logs and
                    // rethrows it.
                    UnifiedPOS.Gate.V1_4.UposException uposException = new UnifiedPOS.Gate.V1_4.UposException();
                    uposException.ErrorCode = UnifiedPOS.Gate.V1_4.ErrorCode.Illegal;
                    throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(uposException, "Invalid EventResponse argument.", new FaultCode("Server"));
                }

                // Signalled only after every check has passed. An invalid response therefore
                // leaves the device handler waiting until EventResponseTimeout.
                sessionContext.SetEventResponseCalled.Signal();
            }
            catch (Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }

        // internal use

        public override void Dispose()
        {
            base.Dispose();
        }

        /// <summary>
        /// With throwWhenExistId set to true, the ID must be new; otherwise it must belong to an
        /// active session. Every failure here, including a malformed ID, is reported as Illegal.
        /// </summary>
        protected override void ValidateSessionID(string consumerID, bool throwWhenExistId)
        {
            // The format is checked first, so a malformed ID is reported as "Invalid sessionID."
            // even when the duplicate or existence check would also fail.
            if (false == IsValidSessionID(consumerID))
            {
                throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(new UnifiedPOS.Gate.V1_4.UposException() { ErrorCode = UnifiedPOS.Gate.V1_4.ErrorCode.Illegal }, "Invalid sessionID.", new FaultCode("Server"));
            }

            if (true == throwWhenExistId)
            {
                if (true == IsExistSession(consumerID))
                {
                    throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(new UnifiedPOS.Gate.V1_4.UposException() { ErrorCode = UnifiedPOS.Gate.V1_4.ErrorCode.Illegal }, "Duplicated sessionID.", new FaultCode("Server"));
                }
            }
            else
            {
                if (false == IsExistSession(consumerID))
                {
                    throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(new UnifiedPOS.Gate.V1_4.UposException() { ErrorCode = UnifiedPOS.Gate.V1_4.ErrorCode.Illegal }, "Not Active sessionID.", new FaultCode("Server"));
                }
            }
        }

        protected override void CloseSessionResources(ISessionContext sessionContext)
        {
            // The device is closed before the session's event handlers are detached. Events raised
            // during Close still find their handlers.
            DisposeDevice(sessionContext);
            CloseSessionBase(sessionContext,
                null,
                SessionContext_ServiceDirectIOEvent,
                SessionContext_ServiceErrorEvent,
                SessionContext_ServiceOutputCompleteEvent,
                SessionContext_ServiceStatusUpdateEvent);
        }

        protected virtual void DisposeDevice(ISessionContext sessionContext)
        {
            // Safe to call more than once. A session that has no device, or whose device is
            // already closed, is left as it is.
            if (null == sessionContext.Device)
            {
                return;
            }

            // A device that is already closed is returned early. Its event handlers stay attached
            // and its temporary files are not deleted here.
            if (Microsoft.PointOfService.ControlState.Closed == ConcretizationDevice(sessionContext.Device).State)
            {
                return;
            }

            // Freezes events and waits for running handlers before Close. This way no handler is
            // still using the device when it is closed and its handlers are detached.
            ConcretizationDevice(sessionContext.Device).FreezeEvents = true;
            // FreezeEvents is left true because, unlike Release, this path closes the device and
            // does not hand it back to the caller.
            WaitForEventHandlerReturned(sessionContext);
            // If Close throws, Device stays set and the handlers stay attached. A later
            // DisposeDevice call then starts again from the State check.
            ConcretizationDevice(sessionContext.Device).Close();
            // Detaches the same two delegates that OpenDeviceCore attached. This class attaches no
            // other device events.
            ConcretizationDevice(sessionContext.Device).DirectIOEvent -= sessionContext.DeviceDirectIOEventHandler;
            ConcretizationDevice(sessionContext.Device).StatusUpdateEvent -= sessionContext.DeviceStatusUpdateEventHandler;            
            // Clearing Device makes every later call on this session fail through
            // ConcretizationDevice with a Closed fault. It also turns repeated DisposeDevice calls
            // into no-ops.
            sessionContext.Device = null;
            // Temporary firmware files are removed only after the device has been closed and
            // Device has been cleared.
            DeleteAsyncTemporaryFiles(sessionContext);
            return;
        }

        protected virtual void OpenDeviceCore(ISessionContext sessionContext)
        {
            // The device is found by the DeviceName from the endpoint configuration, opened, and
            // then wired to the two events DisposeDevice detaches again.
            PosExplorer posExplorer = new PosExplorer();
            // The name comes from the ConfigDeviceBehavior read in OpenSession. A session whose
            // endpoint had no such behavior uses whatever DeviceName CreateSessionContext left.
            DeviceInfo deviceInfo = posExplorer.GetDevice(Microsoft.PointOfService.DeviceType.Gate, sessionContext.DeviceName);
            // Device is assigned before Open. If Open throws, the context already holds the
            // unopened device, and a later DisposeDevice decides what to do from its State.
            sessionContext.Device = posExplorer.CreateInstance(deviceInfo);
            ConcretizationDevice(sessionContext.Device).Open();
            // The context's handler delegates are attached only after Open has returned.
            ConcretizationDevice(sessionContext.Device).DirectIOEvent += sessionContext.DeviceDirectIOEventHandler;
            ConcretizationDevice(sessionContext.Device).StatusUpdateEvent += sessionContext.DeviceStatusUpdateEventHandler;
        }

        protected virtual Microsoft.PointOfService.Gate ConcretizationDevice(Microsoft.PointOfService.PosDevice device)
        {
            // Turns a session without an open device into a UposException fault with ErrorCode
            // Closed. This check comes before any property access. A device that is not a Gate
            // yields null from the cast.
            if (null == device)
            {
                // This fault is not a PosControlException, so the callers' generic catch logs and
                // rethrows it. The client receives ErrorCode Closed with the reason "Closed".
                throw new FaultException<UnifiedPOS.Gate.V1_4.UposException>(new UnifiedPOS.Gate.V1_4.UposException() { ErrorCode = UnifiedPOS.Gate.V1_4.ErrorCode.Closed}, "Closed", new FaultCode("Server"));
            }
            return device as Microsoft.PointOfService.Gate;
        }

        protected virtual UnifiedPOS.GateEvents.V1_4.GateEvent ConcretizationConsumerEventPort(object deviceEvent)
        {
            // The session stores the callback port as an object, so the cast gives null for any
            // other type.
            return deviceEvent as UnifiedPOS.GateEvents.V1_4.GateEvent;
        }
    }
}
