/*
 * Serves a Microsoft POS for .NET PosPower device to remote consumers through the UnifiedPOS
 * POSPower 1.4 WCF contract, keeping one session context per consumer ID. Almost every operation
 * follows one path: look up the consumer's session context, run the device access as a delegate on
 * sessionContext.DeviceThread, convert enums through the shared Convert table, and turn a
 * PosControlException into a FaultException<UposException> with the mapped error code. OpenSession
 * registers the context that the other per-consumer calls look up, and OpenDevice sets the Device
 * they act on; before OpenDevice or after CloseDevice, ConcretizationDevice answers with a Closed
 * fault. Device events either go straight to a consumer callback channel, when OpenSession got an
 * endpoint address, or are parked in the session context, where PollForUPOSEvent hands them out
 * and SetEventResponse releases the waiting device thread.
 */
#pragma warning disable CS1591

using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Linq;
using Microsoft.PointOfService;
using OpenPOS.Extension;
using TorteRo.Common;
using UnifiedPOS.POSPower.V1_4;

namespace TorteRo.POSPower
{
    /// <summary>
    /// POSPower deviceservice
    /// </summary>
    // -------------------------------------------------------------
    public class POSPowerServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.POSPower.V1_4.POSPower
    {
        /// <summary>
        /// Two-way lookup between the POS for .NET enums and the UnifiedPOS V1_4 wire enums, shared
        /// by all instances. Keys are boxed System.Enum values, and boxed enums are equal only when
        /// both type and value match, so Microsoft.PointOfService.PowerState.Off and
        /// UnifiedPOS.POSPower.V1_4.PowerState.Off are separate keys and one table serves both
        /// directions. Callers cast the looked-up value to the target enum. A value with no entry
        /// makes the indexer throw KeyNotFoundException. SystemStateChangeReason is listed only
        /// from the wire type to the library type, which is the direction StandbyPOS and SuspendPOS
        /// look up.
        /// </summary>
        static Dictionary<System.Enum,System.Enum> Convert = new Dictionary<System.Enum, System.Enum>() {

              { Microsoft.PointOfService.PowerReporting.Advanced, UnifiedPOS.POSPower.V1_4.PowerReporting.Advanced },
              { Microsoft.PointOfService.PowerReporting.None    , UnifiedPOS.POSPower.V1_4.PowerReporting.None     },
              { Microsoft.PointOfService.PowerReporting.Standard, UnifiedPOS.POSPower.V1_4.PowerReporting.Standard },

              { UnifiedPOS.POSPower.V1_4.PowerReporting.Advanced, Microsoft.PointOfService.PowerReporting.Advanced },
              { UnifiedPOS.POSPower.V1_4.PowerReporting.None    , Microsoft.PointOfService.PowerReporting.None     },
              { UnifiedPOS.POSPower.V1_4.PowerReporting.Standard, Microsoft.PointOfService.PowerReporting.Standard },

              { Microsoft.PointOfService.PowerNotification.Enabled , UnifiedPOS.POSPower.V1_4.PowerNotification.Enabled },
              { Microsoft.PointOfService.PowerNotification.Disabled, UnifiedPOS.POSPower.V1_4.PowerNotification.Disabled},

              { UnifiedPOS.POSPower.V1_4.PowerNotification.Enabled , Microsoft.PointOfService.PowerNotification.Enabled },
              { UnifiedPOS.POSPower.V1_4.PowerNotification.Disabled, Microsoft.PointOfService.PowerNotification.Disabled},

              { Microsoft.PointOfService.PowerState.Off       , UnifiedPOS.POSPower.V1_4.PowerState.Off},
              { Microsoft.PointOfService.PowerState.Offline   , UnifiedPOS.POSPower.V1_4.PowerState.Offline},
              { Microsoft.PointOfService.PowerState.OffOffline, UnifiedPOS.POSPower.V1_4.PowerState.OffOffline},
              { Microsoft.PointOfService.PowerState.Online    , UnifiedPOS.POSPower.V1_4.PowerState.Online},
              { Microsoft.PointOfService.PowerState.Unknown   , UnifiedPOS.POSPower.V1_4.PowerState.Unknown},

              { UnifiedPOS.POSPower.V1_4.PowerState.Off       , Microsoft.PointOfService.PowerState.Off},
              { UnifiedPOS.POSPower.V1_4.PowerState.Offline   , Microsoft.PointOfService.PowerState.Offline},
              { UnifiedPOS.POSPower.V1_4.PowerState.OffOffline, Microsoft.PointOfService.PowerState.OffOffline},
              { UnifiedPOS.POSPower.V1_4.PowerState.Online    , Microsoft.PointOfService.PowerState.Online},
              { UnifiedPOS.POSPower.V1_4.PowerState.Unknown   , Microsoft.PointOfService.PowerState.Unknown},

              { Microsoft.PointOfService.ControlState.Closed, UnifiedPOS.POSPower.V1_4.ControlState.Closed  },
              { Microsoft.PointOfService.ControlState.Error , UnifiedPOS.POSPower.V1_4.ControlState.Error   },
              { Microsoft.PointOfService.ControlState.Idle  , UnifiedPOS.POSPower.V1_4.ControlState.Idle    },
              { Microsoft.PointOfService.ControlState.Busy  , UnifiedPOS.POSPower.V1_4.ControlState.Busy    },

              { UnifiedPOS.POSPower.V1_4.ControlState.Closed, Microsoft.PointOfService.ControlState.Closed  },
              { UnifiedPOS.POSPower.V1_4.ControlState.Error , Microsoft.PointOfService.ControlState.Error   },
              { UnifiedPOS.POSPower.V1_4.ControlState.Idle  , Microsoft.PointOfService.ControlState.Idle    },
              { UnifiedPOS.POSPower.V1_4.ControlState.Busy  , Microsoft.PointOfService.ControlState.Busy    },

              { Microsoft.PointOfService.HealthCheckLevel.External   , UnifiedPOS.POSPower.V1_4.HealthCheckLevel.External },
              { Microsoft.PointOfService.HealthCheckLevel.Interactive, UnifiedPOS.POSPower.V1_4.HealthCheckLevel.Interactive  },
              { Microsoft.PointOfService.HealthCheckLevel.Internal   , UnifiedPOS.POSPower.V1_4.HealthCheckLevel.Internal  },

              { UnifiedPOS.POSPower.V1_4.HealthCheckLevel.External   , Microsoft.PointOfService.HealthCheckLevel.External },
              { UnifiedPOS.POSPower.V1_4.HealthCheckLevel.Interactive, Microsoft.PointOfService.HealthCheckLevel.Interactive  },
              { UnifiedPOS.POSPower.V1_4.HealthCheckLevel.Internal   , Microsoft.PointOfService.HealthCheckLevel.Internal  },

              { Microsoft.PointOfService.CompareFirmwareResult.Different, UnifiedPOS.POSPower.V1_4.CompareFirmwareResult.Different },
              { Microsoft.PointOfService.CompareFirmwareResult.Newer    , UnifiedPOS.POSPower.V1_4.CompareFirmwareResult.Newer     },
              { Microsoft.PointOfService.CompareFirmwareResult.Older    , UnifiedPOS.POSPower.V1_4.CompareFirmwareResult.Older     },
              { Microsoft.PointOfService.CompareFirmwareResult.Same     , UnifiedPOS.POSPower.V1_4.CompareFirmwareResult.Same      },
              { Microsoft.PointOfService.CompareFirmwareResult.Unknown  , UnifiedPOS.POSPower.V1_4.CompareFirmwareResult.Unknown   },

              { UnifiedPOS.POSPower.V1_4.CompareFirmwareResult.Different, Microsoft.PointOfService.CompareFirmwareResult.Different },
              { UnifiedPOS.POSPower.V1_4.CompareFirmwareResult.Newer    , Microsoft.PointOfService.CompareFirmwareResult.Newer     },
              { UnifiedPOS.POSPower.V1_4.CompareFirmwareResult.Older    , Microsoft.PointOfService.CompareFirmwareResult.Older     },
              { UnifiedPOS.POSPower.V1_4.CompareFirmwareResult.Same     , Microsoft.PointOfService.CompareFirmwareResult.Same      },
              { UnifiedPOS.POSPower.V1_4.CompareFirmwareResult.Unknown  , Microsoft.PointOfService.CompareFirmwareResult.Unknown   },

              { Microsoft.PointOfService.ErrorCode.Busy            , UnifiedPOS.POSPower.V1_4.ErrorCode.Busy            },
              { Microsoft.PointOfService.ErrorCode.Claimed         , UnifiedPOS.POSPower.V1_4.ErrorCode.Claimed         },
              { Microsoft.PointOfService.ErrorCode.Closed          , UnifiedPOS.POSPower.V1_4.ErrorCode.Closed          },
              { Microsoft.PointOfService.ErrorCode.Deprecated      , UnifiedPOS.POSPower.V1_4.ErrorCode.Deprecated      },
              { Microsoft.PointOfService.ErrorCode.Disabled        , UnifiedPOS.POSPower.V1_4.ErrorCode.Disabled        },
              { Microsoft.PointOfService.ErrorCode.Exists          , UnifiedPOS.POSPower.V1_4.ErrorCode.Exists          },
              { Microsoft.PointOfService.ErrorCode.Extended        , UnifiedPOS.POSPower.V1_4.ErrorCode.Extended        },
              { Microsoft.PointOfService.ErrorCode.Failure         , UnifiedPOS.POSPower.V1_4.ErrorCode.Failure         },
              { Microsoft.PointOfService.ErrorCode.Illegal         , UnifiedPOS.POSPower.V1_4.ErrorCode.Illegal         },
              { Microsoft.PointOfService.ErrorCode.NoExist         , UnifiedPOS.POSPower.V1_4.ErrorCode.NoExist         },
              { Microsoft.PointOfService.ErrorCode.NoHardware      , UnifiedPOS.POSPower.V1_4.ErrorCode.NoHardware      },
              { Microsoft.PointOfService.ErrorCode.NoService       , UnifiedPOS.POSPower.V1_4.ErrorCode.NoService       },
              { Microsoft.PointOfService.ErrorCode.NotClaimed      , UnifiedPOS.POSPower.V1_4.ErrorCode.NotClaimed      },
              { Microsoft.PointOfService.ErrorCode.Offline         , UnifiedPOS.POSPower.V1_4.ErrorCode.Offline         },
              { Microsoft.PointOfService.ErrorCode.Timeout         , UnifiedPOS.POSPower.V1_4.ErrorCode.Timeout         },

              { UnifiedPOS.POSPower.V1_4.ErrorCode.Busy            , Microsoft.PointOfService.ErrorCode.Busy            },
              { UnifiedPOS.POSPower.V1_4.ErrorCode.Claimed         , Microsoft.PointOfService.ErrorCode.Claimed         },
              { UnifiedPOS.POSPower.V1_4.ErrorCode.Closed          , Microsoft.PointOfService.ErrorCode.Closed          },
              { UnifiedPOS.POSPower.V1_4.ErrorCode.Deprecated      , Microsoft.PointOfService.ErrorCode.Deprecated      },
              { UnifiedPOS.POSPower.V1_4.ErrorCode.Disabled        , Microsoft.PointOfService.ErrorCode.Disabled        },
              { UnifiedPOS.POSPower.V1_4.ErrorCode.Exists          , Microsoft.PointOfService.ErrorCode.Exists          },
              { UnifiedPOS.POSPower.V1_4.ErrorCode.Extended        , Microsoft.PointOfService.ErrorCode.Extended        },
              { UnifiedPOS.POSPower.V1_4.ErrorCode.Failure         , Microsoft.PointOfService.ErrorCode.Failure         },
              { UnifiedPOS.POSPower.V1_4.ErrorCode.Illegal         , Microsoft.PointOfService.ErrorCode.Illegal         },
              { UnifiedPOS.POSPower.V1_4.ErrorCode.NoExist         , Microsoft.PointOfService.ErrorCode.NoExist         },
              { UnifiedPOS.POSPower.V1_4.ErrorCode.NoHardware      , Microsoft.PointOfService.ErrorCode.NoHardware      },
              { UnifiedPOS.POSPower.V1_4.ErrorCode.NoService       , Microsoft.PointOfService.ErrorCode.NoService       },
              { UnifiedPOS.POSPower.V1_4.ErrorCode.NotClaimed      , Microsoft.PointOfService.ErrorCode.NotClaimed      },
              { UnifiedPOS.POSPower.V1_4.ErrorCode.Offline         , Microsoft.PointOfService.ErrorCode.Offline         },
              { UnifiedPOS.POSPower.V1_4.ErrorCode.Timeout         , Microsoft.PointOfService.ErrorCode.Timeout         },

              { Microsoft.PointOfService.PowerSource.NotApplicable, UnifiedPOS.POSPower.V1_4.PowerSource.NotApplicable },
              { Microsoft.PointOfService.PowerSource.AC, UnifiedPOS.POSPower.V1_4.PowerSource.AC },
              { Microsoft.PointOfService.PowerSource.Backup, UnifiedPOS.POSPower.V1_4.PowerSource.Backup },
              { Microsoft.PointOfService.PowerSource.Battery, UnifiedPOS.POSPower.V1_4.PowerSource.Battery },
              { UnifiedPOS.POSPower.V1_4.PowerSource.NotApplicable          , Microsoft.PointOfService.PowerSource.NotApplicable           },
              { UnifiedPOS.POSPower.V1_4.PowerSource.AC                     , Microsoft.PointOfService.PowerSource.AC                      },
              { UnifiedPOS.POSPower.V1_4.PowerSource.Backup                 , Microsoft.PointOfService.PowerSource.Backup                  },
              { UnifiedPOS.POSPower.V1_4.PowerSource.Battery                , Microsoft.PointOfService.PowerSource.Battery                 },

              { UnifiedPOS.POSPower.V1_4.SystemStateChangeReason.Cooperation, Microsoft.PointOfService.SystemStateChangeReason.Cooperation },
              { UnifiedPOS.POSPower.V1_4.SystemStateChangeReason.Request    , Microsoft.PointOfService.SystemStateChangeReason.Request     },
              { UnifiedPOS.POSPower.V1_4.SystemStateChangeReason.Unknown    , Microsoft.PointOfService.SystemStateChangeReason.Unknown     },

        };

        static Dictionary<System.Enum,System.Enum> EventConvert = new Dictionary<System.Enum, System.Enum>() {
        };

        /// <summary>
        /// Values fixed at construction and returned unchanged, with no device access: the
        /// description and version by GetDeviceControlDescription and GetDeviceControlVersion, and
        /// the WS-POS version by GetWSPOSVersion.
        /// </summary>
        private string _deviceControlDescription;
        private UnifiedPOS.POSPower.V1_4.UposVersion _deviceControlVersion;
        private UnifiedPOS.POSPower.V1_4.UposVersion _wsposVersion;

        /// <summary>
        /// Because this parameterless constructor is private, code outside the class cannot create
        /// an instance without the description and version values the public constructor requires.
        /// </summary>
        private POSPowerServiceProviderBehaviorCore()
        {
        }

        /// <summary>
        /// Stores the reported description and both versions, and passes
        /// providerSessionTimeoutCheckPeriod unchanged to the ServiceProviderBehavior base
        /// constructor.
        /// </summary>
        public POSPowerServiceProviderBehaviorCore(string deviceControlDescription, UnifiedPOS.POSPower.V1_4.UposVersion deviceControlVersion, UnifiedPOS.POSPower.V1_4.UposVersion wsposVersion, int providerSessionTimeoutCheckPeriod)
            : base(providerSessionTimeoutCheckPeriod)
        {
            _deviceControlDescription = deviceControlDescription;
            _deviceControlVersion = deviceControlVersion;
            _wsposVersion = wsposVersion;
        }

        #region POSPower members

        /// <summary>
        /// Explicit implementation of the contract's GenerateConsumerID. An explicit interface
        /// member cannot be called by its simple name, so the call below binds to the
        /// GenerateConsumerID inherited from the base class, not to this method, and there is no
        /// recursion.
        /// </summary>
        string UnifiedPOS.POSPower.V1_4.POSPower.GenerateConsumerID()
        {
            return GenerateConsumerID();
        }

        #region POSPower Properties

        // -------------------------------------------------------------
        // CapFanAlarm
        // -------------------------------------------------------------
        /// <summary>
        /// Indicates whether or not the POSPower device has a CapFanAlarm
        /// </summary>
        // -------------------------------------------------------------
		public virtual bool GetCapFanAlarm(string ConsumerID)
		{
			// Most getters and setters below have this same shape. The delegate captures result
			// and runs on the session's device worker thread; result is read once
			// ExecuteOnWorkerThread returns, so the starting false is what comes back if the
			// delegate never assigns it. A missing device surfaces from ConcretizationDevice as a
			// FaultException, which is not a PosControlException and so goes through the second
			// catch unchanged.
			try {
				bool result = false;
				// Looks up the per-consumer context that OpenSession registered; the delegate uses
				// its DeviceThread and its Device.
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { result = ConcretizationDevice(sessionContext.Device).CapFanAlarm; });
				return result;
			}
			catch (PosControlException posEx) {
				// A PosControlException from the device is logged and then sent to the WCF caller
				// as a typed fault: the library ErrorCode is mapped through Convert,
				// ErrorCodeExtended is copied unchanged, and the exception message becomes the
				// fault reason. For example, ErrorCode.Claimed from the device reaches the
				// consumer as UposException.ErrorCode = Claimed. The original exception object
				// itself is not attached to the fault.
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				// posEx.ErrorCode must be a key in Convert; the table lists fifteen library
				// ErrorCode values, each with its wire counterpart.
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				// Any other exception is logged and rethrown with throw; so its type and stack
				// trace stay intact. This includes the FaultException that ConcretizationDevice
				// raises when no device is open, so that fault reaches the consumer as built
				// there.
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // CapHeatAlarm
        // -------------------------------------------------------------
        /// <summary>
        /// Indicates whether or not the POSPower device has a CapHeatAlarm
        /// </summary>
        // -------------------------------------------------------------
		public virtual bool GetCapHeatAlarm(string ConsumerID)
		{
			try {
				bool result = false;
				var sessionContext = GetSessionContext(ConsumerID);
				// Same worker-thread read and fault mapping as GetCapFanAlarm; only the library
				// property read differs.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { result = ConcretizationDevice(sessionContext.Device).CapHeatAlarm; });
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // CapQuickCharge
        // -------------------------------------------------------------
        /// <summary>
        /// Indicates whether or not the POSPower device has a CapQuickCharge
        /// </summary>
        // -------------------------------------------------------------
		public virtual bool GetCapQuickCharge(string ConsumerID)
		{
			try {
				bool result = false;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { result = ConcretizationDevice(sessionContext.Device).CapQuickCharge; });
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // CapShutdownPOS
        // -------------------------------------------------------------
        /// <summary>
        /// Indicates whether or not the POSPower device has a CapShutdownPOS
        /// </summary>
        // -------------------------------------------------------------
		public virtual bool GetCapShutdownPOS(string ConsumerID)
		{
			try {
				bool result = false;
				var sessionContext = GetSessionContext(ConsumerID);
				// The contract spells the name CapShutdownPOS, while the library property read
				// here is CapShutdownPos.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { result = ConcretizationDevice(sessionContext.Device).CapShutdownPos; });
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // CapUPSChargeState
        // -------------------------------------------------------------
        /// <summary>
        /// Indicates whether or not the POSPower device has a CapUPSChargeState
        /// </summary>
        // -------------------------------------------------------------
		public virtual int GetCapUPSChargeState(string ConsumerID)
		{
			try {
				int result = 0;
				var sessionContext = GetSessionContext(ConsumerID);
				// The (int) cast sends the device's CapUpsChargeState as its plain underlying
				// number instead of going through Convert, so the consumer receives the raw value.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { result = (int)ConcretizationDevice(sessionContext.Device).CapUpsChargeState; });
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // EnforcedShutdownDelayTime
        // -------------------------------------------------------------
        /// <summary>
        /// Specifies the number of seconds in which the forthcoming shut down is carried out after this property is set in the POSPower device
        /// </summary>
        // -------------------------------------------------------------
		public virtual int GetEnforcedShutdownDelayTime(string ConsumerID)
		{
			try {
				int result = 0;
				var sessionContext = GetSessionContext(ConsumerID);
				// The delay is returned as the device reports it; no unit conversion or range
				// check happens here.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { result = ConcretizationDevice(sessionContext.Device).EnforcedShutdownDelayTime; });
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}
		/// <summary>
		/// Setters mirror the getters. The delegate captures the parameter and assigns it on the
		/// worker thread, and a PosControlException raised by the device while taking the value
		/// comes back as the same mapped fault.
		/// </summary>
		public virtual void SetEnforcedShutdownDelayTime(string ConsumerID,int EnforcedShutdownDelayTime)
		{
			try {
				var sessionContext = GetSessionContext(ConsumerID);
				// The value is not checked before it is forwarded; any range check is left to the
				// device.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { ConcretizationDevice(sessionContext.Device).EnforcedShutdownDelayTime = EnforcedShutdownDelayTime; });
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // PowerFailDelayTime
        // -------------------------------------------------------------
        /// <summary>
        /// Specifies the delay time in milli second from the power failed status in the POSPower device until the device will reach either the suspend state or the shutdown state
        /// </summary>
        // -------------------------------------------------------------
		public virtual int GetPowerFailDelayTime(string ConsumerID)
		{
			try {
				int result = 0;
				var sessionContext = GetSessionContext(ConsumerID);
				// Only a getter exists for PowerFailDelayTime, so consumers can read but not
				// change it through this service.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { result = ConcretizationDevice(sessionContext.Device).PowerFailDelayTime; });
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // QuickChargeMode
        // -------------------------------------------------------------
        /// <summary>
        /// Indicates whether quick charge mode is enabled for an UPS that supports quick charge mode
        /// </summary>
        // -------------------------------------------------------------
		public virtual bool GetQuickChargeMode(string ConsumerID)
		{
			try {
				bool result = false;
				var sessionContext = GetSessionContext(ConsumerID);
				// Only a getter is offered for QuickChargeMode; QuickChargeTime below is likewise
				// read-only.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { result = ConcretizationDevice(sessionContext.Device).QuickChargeMode; });
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // QuickChargeTime
        // -------------------------------------------------------------
        /// <summary>
        /// Indicates the quick charge time of an UPS that supports quick charge mode
        /// </summary>
        // -------------------------------------------------------------
		public virtual int GetQuickChargeTime(string ConsumerID)
		{
			try {
				int result = 0;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { result = ConcretizationDevice(sessionContext.Device).QuickChargeTime; });
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // UPSChargeState
        // -------------------------------------------------------------
        /// <summary>
        /// Indicates whether the capacity of the UPS battery is full or not.
        /// </summary>
        // -------------------------------------------------------------
		public virtual int GetUPSChargeState(string ConsumerID)
		{
			try {
				int result = 0;
				var sessionContext = GetSessionContext(ConsumerID);
				// Same raw (int) cast as GetCapUPSChargeState: the current charge state reaches
				// the consumer as its underlying number.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { result = (int)ConcretizationDevice(sessionContext.Device).UpsChargeState; });
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // BatteryCapacityRemaining
        // -------------------------------------------------------------
        /// <summary>
        /// Specifies the current capacity of the battery of a UPS as a percentage of fully available capacity when charged.
        /// </summary>
        // -------------------------------------------------------------
		public virtual int GetBatteryCapacityRemaining(string ConsumerID)
		{
			try {
				int result = 0;
				var sessionContext = GetSessionContext(ConsumerID);
				// The device's remaining-capacity value is returned unchanged, with no range check
				// or rounding here.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { result = ConcretizationDevice(sessionContext.Device).BatteryCapacityRemaining; });
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // BatteryCriticallyLowThreshold
        // -------------------------------------------------------------
        /// <summary>
        /// Get and sets the remaining battery capacity at which the battery is considered critically low.
        /// </summary>
        // -------------------------------------------------------------
		public virtual int GetBatteryCriticallyLowThreshold(string ConsumerID)
		{
			try {
				int result = 0;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { result = ConcretizationDevice(sessionContext.Device).BatteryCriticallyLowThreshold; });
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}
		/// <summary>
		/// The threshold goes to the device without being compared with BatteryLowThreshold and
		/// without checking CapVariableBatteryCriticallyLowThreshold first. Any rejection comes
		/// from the device and is mapped as usual.
		/// </summary>
		public virtual void SetBatteryCriticallyLowThreshold(string ConsumerID,int BatteryCriticallyLowThreshold)
		{
			try {
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { ConcretizationDevice(sessionContext.Device).BatteryCriticallyLowThreshold = BatteryCriticallyLowThreshold; });
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // BatteryLowThreshold
        // -------------------------------------------------------------
        /// <summary>
        /// Specifies the remaining battery capacity at which the battery is considered low.
        /// </summary>
        // -------------------------------------------------------------
		public virtual int GetBatteryLowThreshold(string ConsumerID)
		{
			try {
				int result = 0;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { result = ConcretizationDevice(sessionContext.Device).BatteryLowThreshold; });
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}
		/// <summary>
		/// Same forwarding as SetBatteryCriticallyLowThreshold: no check against
		/// CapVariableBatteryLowThreshold or against the critical threshold happens here.
		/// </summary>
		public virtual void SetBatteryLowThreshold(string ConsumerID,int BatteryLowThreshold)
		{
			try {
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { ConcretizationDevice(sessionContext.Device).BatteryLowThreshold = BatteryLowThreshold; });
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // CapBatteryCapacityRemaining
        // -------------------------------------------------------------
        /// <summary>
		/// Indicates whether or not the POSPower can read the remaining capacity of battery of a UPS as a percentage of fully available capacity when charged.
        /// </summary>
        // -------------------------------------------------------------
		public virtual bool GetCapBatteryCapacityRemaining(string ConsumerID)
		{
			try {
				bool result = false;
				var sessionContext = GetSessionContext(ConsumerID);
				// Reports the capability only; GetBatteryCapacityRemaining above does not consult
				// this flag.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { result = ConcretizationDevice(sessionContext.Device).CapBatteryCapacityRemaining; });
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // CapRestartPOS
        // -------------------------------------------------------------
        /// <summary>
		/// Indicates whether or not the POSPower can restart the POS terminal.
        /// </summary>
        // -------------------------------------------------------------
		public virtual bool GetCapRestartPOS(string ConsumerID)
		{
			try {
				bool result = false;
				var sessionContext = GetSessionContext(ConsumerID);
				// Reports the capability only; RestartPOS below forwards the request to the device
				// whatever this flag says.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { result = ConcretizationDevice(sessionContext.Device).CapRestartPos; });
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // CapStandbyPOS
        // -------------------------------------------------------------
        /// <summary>
		/// Indicates whether or not the POSPower device can put the POS system into trickle power mode.
        /// </summary>
        // -------------------------------------------------------------
		public virtual bool GetCapStandbyPOS(string ConsumerID)
		{
			try {
				bool result = false;
				var sessionContext = GetSessionContext(ConsumerID);
				// Reports the capability only; StandbyPOS forwards to the device without checking
				// it.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { result = ConcretizationDevice(sessionContext.Device).CapStandbyPos; });
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // CapSuspendPOS
        // -------------------------------------------------------------
        /// <summary>
        /// Indicates whether or not the POSPower device can put the POS system into suspend power mode.
        /// </summary>
        // -------------------------------------------------------------
		public virtual bool GetCapSuspendPOS(string ConsumerID)
		{
			try {
				bool result = false;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { result = ConcretizationDevice(sessionContext.Device).CapSuspendPos; });
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // CapVariableBatteryCriticallyLowThreshold
        // -------------------------------------------------------------
        /// <summary>
		/// Indicates whether or not the BatteryCriticallyLowThreshold property is writable.
        /// </summary>
        // -------------------------------------------------------------
		public virtual bool GetCapVariableBatteryCriticallyLowThreshold(string ConsumerID)
		{
			try {
				bool result = false;
				var sessionContext = GetSessionContext(ConsumerID);
				// The setters for BatteryCriticallyLowThreshold do not read this flag before
				// writing.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { result = ConcretizationDevice(sessionContext.Device).CapVariableBatteryCriticallyLowThreshold; });
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // CapVariableBatteryLowThreshold
        // -------------------------------------------------------------
        /// <summary>
		/// Indicates whether or not the BatteryLowThreshold property is writable.
        /// </summary>
        // -------------------------------------------------------------
		public virtual bool GetCapVariableBatteryLowThreshold(string ConsumerID)
		{
			try {
				bool result = false;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { result = ConcretizationDevice(sessionContext.Device).CapVariableBatteryLowThreshold; });
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // PowerSource
        // -------------------------------------------------------------
        /// <summary>
        /// Specifies the power source.
        /// </summary>
        // -------------------------------------------------------------
		public virtual UnifiedPOS.POSPower.V1_4.PowerSource GetPowerSource(string ConsumerID)
		{
			try {
				UnifiedPOS.POSPower.V1_4.PowerSource result = UnifiedPOS.POSPower.V1_4.PowerSource.NotApplicable;
				var sessionContext = GetSessionContext(ConsumerID);
				// The device's PowerSource is looked up in Convert and cast to the wire enum, so
				// Battery becomes PowerSource.Battery and AC becomes PowerSource.AC. NotApplicable
				// is only the starting value, returned if the delegate never assigns result.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { result = (UnifiedPOS.POSPower.V1_4.PowerSource)Convert[ ConcretizationDevice(sessionContext.Device).PowerSource]; });
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // BatteryCapacityRemainingInSeconds
        // -------------------------------------------------------------
        /// <summary>
        /// Indicates the current capacity of the battery of an UPS in seconds. 
        /// </summary>
        // -------------------------------------------------------------
		public int GetBatteryCapacityRemainingInSeconds(string ConsumerID)
		{
			// Non-virtual, like the other ...InSeconds and ChargeTime members, so a subclass
			// cannot override it.
			try {
				int result = 0;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate {
					var device = ConcretizationDevice(sessionContext.Device);
					// These members exist only on devices that implement IPosPower116, so the
					// device is type-tested first. A device without that interface gets a
					// PosControlException with ErrorCode.Illegal and extended code 0; once it
					// reaches this method's catch, the consumer receives an Illegal fault with
					// ErrorCodeExtended 0 and the reason "Property not supported."
					if (device is IPosPower116) {
						result = ((IPosPower116)device).BatteryCapacityRemainingInSeconds;
					}
					else {
						throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
					}
					});
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // BatteryCriticallyLowThresholdInSeconds
        // -------------------------------------------------------------
        /// <summary>
        /// Indicates the battery remaining in seconds at which the battery can be considered critically low.
        /// </summary>
        // -------------------------------------------------------------
		public int GetBatteryCriticallyLowThresholdInSeconds(string ConsumerID)
		{
			try {
				int result = 0;
				var sessionContext = GetSessionContext(ConsumerID);
				// Same IPosPower116 test as GetBatteryCapacityRemainingInSeconds; only the
				// property read differs.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate {
					var device = ConcretizationDevice(sessionContext.Device);
					if (device is IPosPower116) {
						result = ((IPosPower116)device).BatteryCriticallyLowThresholdInSeconds;
					}
					else {
						throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
					}
					});
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}
		/// <summary>
		/// Writing also requires IPosPower116; on an older device the value is not stored and the
		/// consumer gets the Illegal fault.
		/// </summary>
		public void SetBatteryCriticallyLowThresholdInSeconds(string ConsumerID,int BatteryCriticallyLowThresholdInSeconds)
		{
			try {
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate {
					var device = ConcretizationDevice(sessionContext.Device);
					// Same type test as the getters, so the consumer gets the same Illegal fault
					// for reads and writes on a device without IPosPower116.
					if (device is IPosPower116) {
						((IPosPower116)device).BatteryCriticallyLowThresholdInSeconds = BatteryCriticallyLowThresholdInSeconds;
					}
					else {
						throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
					}
					});
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // BatteryLowThresholdInSeconds
        // -------------------------------------------------------------
        /// <summary>
        /// Indicates the battery remaining in seconds at which the battery can be considered low.
        /// </summary>
        // -------------------------------------------------------------
		public int GetBatteryLowThresholdInSeconds(string ConsumerID)
		{
			try {
				int result = 0;
				var sessionContext = GetSessionContext(ConsumerID);
				// Same IPosPower116 guard; the value is returned as the device reports it.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate {
					var device = ConcretizationDevice(sessionContext.Device);
					if (device is IPosPower116) {
						result = ((IPosPower116)device).BatteryLowThresholdInSeconds;
					}
					else {
						throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
					}
					});
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}
		public void SetBatteryLowThresholdInSeconds(string ConsumerID,int BatteryLowThresholdInSeconds)
		{
			try {
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate {
					var device = ConcretizationDevice(sessionContext.Device);
					if (device is IPosPower116) {
						((IPosPower116)device).BatteryLowThresholdInSeconds = BatteryLowThresholdInSeconds;
					}
					else {
						throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
					}
					});
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // CapBatteryCapacityRemainingInSeconds
        // -------------------------------------------------------------
        /// <summary>
        /// Indicates whether the POSPower object can read the remaining capacity of battery of an UPS in seconds.
        /// </summary>
        // -------------------------------------------------------------
		public bool GetCapBatteryCapacityRemainingInSeconds(string ConsumerID)
		{
			// Even this capability flag needs IPosPower116, so an older device answers with an
			// Illegal fault rather than with false.
			try {
				bool result = false;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate {
					var device = ConcretizationDevice(sessionContext.Device);
					if (device is IPosPower116) {
						result = ((IPosPower116)device).CapBatteryCapacityRemainingInSeconds;
					}
					else {
						throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
					}
					});
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // CapChargeTime
        // -------------------------------------------------------------
        /// <summary>
        /// Indicates whether the POSPower can read the charge time of an UPS.
        /// </summary>
        // -------------------------------------------------------------
		public bool GetCapChargeTime(string ConsumerID)
		{
			try {
				bool result = false;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate {
					var device = ConcretizationDevice(sessionContext.Device);
					// Same guard as the other IPosPower116 members: a device without the interface
					// yields the Illegal fault, not false.
					if (device is IPosPower116) {
						result = ((IPosPower116)device).CapChargeTime;
					}
					else {
						throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
					}
					});
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // CapVariableBatteryCriticallyLowThresholdInSeconds
        // -------------------------------------------------------------
        /// <summary>
        /// Indicates whether the BatteryCriticallyLowThresholdInSeconds property is writable.
        /// </summary>
        // -------------------------------------------------------------
		public bool GetCapVariableBatteryCriticallyLowThresholdInSeconds(string ConsumerID)
		{
			try {
				bool result = false;
				var sessionContext = GetSessionContext(ConsumerID);
				// Same IPosPower116 guard as the other ...InSeconds members.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate {
					var device = ConcretizationDevice(sessionContext.Device);
					if (device is IPosPower116) {
						result = ((IPosPower116)device).CapVariableBatteryCriticallyLowThresholdInSeconds;
					}
					else {
						throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
					}
					});
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // CapVariableBatteryLowThresholdInSeconds
        // -------------------------------------------------------------
        /// <summary>
        /// Indicates whether the BatteryLowThresholdInSeconds property is writable.
        /// </summary>
        // -------------------------------------------------------------
		public bool GetCapVariableBatteryLowThresholdInSeconds(string ConsumerID)
		{
			try {
				bool result = false;
				var sessionContext = GetSessionContext(ConsumerID);
				// Same IPosPower116 guard; SetBatteryLowThresholdInSeconds does not consult this
				// flag before writing.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate {
					var device = ConcretizationDevice(sessionContext.Device);
					if (device is IPosPower116) {
						result = ((IPosPower116)device).CapVariableBatteryLowThresholdInSeconds;
					}
					else {
						throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
					}
					});
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // ChargeTime
        // -------------------------------------------------------------
        /// <summary>
        /// Specifies the charge time in milli second required for the device to be changed from 0% to 100%.
        /// </summary>
        // -------------------------------------------------------------
		public int GetChargeTime(string ConsumerID)
		{
			try {
				int result = 0;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate {
					var device = ConcretizationDevice(sessionContext.Device);
					// Returned as the device reports it; no unit conversion happens here.
					if (device is IPosPower116) {
						result = ((IPosPower116)device).ChargeTime;
					}
					else {
						throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
					}
					});
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // CapPowerReporting
        // -------------------------------------------------------------
        /// <summary>
        /// Specifies the power requirements that can be reported by the Service Object.
        /// </summary>
        // -------------------------------------------------------------
		public virtual UnifiedPOS.POSPower.V1_4.PowerReporting GetCapPowerReporting(string ConsumerID)
		{
			try {
				UnifiedPOS.POSPower.V1_4.PowerReporting result = UnifiedPOS.POSPower.V1_4.PowerReporting.None;
				var sessionContext = GetSessionContext(ConsumerID);
				// Converted through Convert from the library enum to the wire enum; None, Standard
				// and Advanced are the mapped values, and None is only the starting value.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { result = (UnifiedPOS.POSPower.V1_4.PowerReporting)Convert[ ConcretizationDevice(sessionContext.Device).CapPowerReporting]; });
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // CapStatisticsReporting
        // -------------------------------------------------------------
        /// <summary>
        /// When true, statistics are supported; when false, they are not.
        /// </summary>
        // -------------------------------------------------------------
		public virtual bool GetCapStatisticsReporting(string ConsumerID)
		{
			try {
				bool result = false;
				var sessionContext = GetSessionContext(ConsumerID);
				// Read-only capability; ResetStatistics, RetrieveStatistics and UpdateStatistics
				// below do not check it.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { result = ConcretizationDevice(sessionContext.Device).CapStatisticsReporting; });
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // CapUpdateStatistics
        // -------------------------------------------------------------
        /// <summary>
        /// When true, statistics may be updated; when false, they may not.
        /// </summary>
        // -------------------------------------------------------------
		public virtual bool GetCapUpdateStatistics(string ConsumerID)
		{
			try {
				bool result = false;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { result = ConcretizationDevice(sessionContext.Device).CapUpdateStatistics; });
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // CheckHealthText
        // -------------------------------------------------------------
        /// <summary>
        /// Describes the result of the last CheckHealth device method
        /// </summary>
        // -------------------------------------------------------------
		public virtual string GetCheckHealthText(string ConsumerID)
		{
			try {
				string result = null;
				var sessionContext = GetSessionContext(ConsumerID);
				// Returns the text the device holds from its most recent CheckHealth; null is only
				// the starting value.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { result = ConcretizationDevice(sessionContext.Device).CheckHealthText; });
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // Claimed
        // -------------------------------------------------------------
        /// <summary>
        /// Indicates whether the POSPower device is claimed or not.
        /// </summary>
        // -------------------------------------------------------------
		public virtual bool GetClaimed(string ConsumerID)
		{
			try {
				bool result = false;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { result = ConcretizationDevice(sessionContext.Device).Claimed; });
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // DeviceEnabled
        // -------------------------------------------------------------
        /// <summary>
        /// Enables or disables the POSPower device.
        /// </summary>
        // -------------------------------------------------------------
		public virtual bool GetDeviceEnabled(string ConsumerID)
		{
			try {
				bool result = false;
				var sessionContext = GetSessionContext(ConsumerID);
				// Reads the device's DeviceEnabled; OpenDevice turned AutoDisable off, so the
				// device does not switch this off by itself after an input.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { result = ConcretizationDevice(sessionContext.Device).DeviceEnabled; });
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}
		/// <summary>
		/// The enabled state is forwarded unchanged; the device applies its own rules, such as
		/// requiring a claim, and any refusal comes back as a mapped fault.
		/// </summary>
		public virtual void SetDeviceEnabled(string ConsumerID,bool DeviceEnabled)
		{
			try {
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { ConcretizationDevice(sessionContext.Device).DeviceEnabled = DeviceEnabled; });
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // FreezeEvents
        // -------------------------------------------------------------
        /// <summary>
		/// Enables or disables the freezeing of device events.
        /// </summary>
        // -------------------------------------------------------------
		public virtual bool GetFreezeEvents(string ConsumerID)
		{
			try {
				bool result = false;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { result = ConcretizationDevice(sessionContext.Device).FreezeEvents; });
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}
		/// <summary>
		/// Release and DisposeDevice set FreezeEvents to true while they work. Release restores the
		/// value the consumer set here once it finishes; DisposeDevice closes the device instead.
		/// </summary>
		public virtual void SetFreezeEvents(string ConsumerID,bool FreezeEvents)
		{
			try {
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { ConcretizationDevice(sessionContext.Device).FreezeEvents = FreezeEvents; });
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // PowerNotify
        // -------------------------------------------------------------
        /// <summary>
        /// Specifies whether the host expects notification of power status changes.
        /// </summary>
        // -------------------------------------------------------------
		public virtual UnifiedPOS.POSPower.V1_4.PowerNotification GetPowerNotify(string ConsumerID)
		{
			try {
				UnifiedPOS.POSPower.V1_4.PowerNotification result = UnifiedPOS.POSPower.V1_4.PowerNotification.Disabled;
				var sessionContext = GetSessionContext(ConsumerID);
				// Converted from the library PowerNotification to the wire enum; Disabled is only
				// the starting value.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { result = (UnifiedPOS.POSPower.V1_4.PowerNotification)Convert[ ConcretizationDevice(sessionContext.Device).PowerNotify]; });
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}
		public virtual void SetPowerNotify(string ConsumerID,UnifiedPOS.POSPower.V1_4.PowerNotification PowerNotify)
		{
			try {
				var sessionContext = GetSessionContext(ConsumerID);
				// Opposite direction to the getter: the wire value is looked up in Convert and
				// cast to the library PowerNotification before assignment, so Enabled from the
				// consumer becomes Microsoft.PointOfService.PowerNotification.Enabled.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { ConcretizationDevice(sessionContext.Device).PowerNotify = (Microsoft.PointOfService.PowerNotification)Convert[ PowerNotify]; });
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // PowerState
        // -------------------------------------------------------------
        /// <summary>
		/// Indicates whether the POSPower device is reporting power status and the particular status if it is.
        /// </summary>
        // -------------------------------------------------------------
		public virtual UnifiedPOS.POSPower.V1_4.PowerState GetPowerState(string ConsumerID)
		{
			try {
				UnifiedPOS.POSPower.V1_4.PowerState result = UnifiedPOS.POSPower.V1_4.PowerState.Unknown;
				var sessionContext = GetSessionContext(ConsumerID);
				// Five power states are mapped: Unknown, Online, Off, Offline and OffOffline.
				// Unknown is only the starting value.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { result = (UnifiedPOS.POSPower.V1_4.PowerState)Convert[ ConcretizationDevice(sessionContext.Device).PowerState]; });
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // State
        // -------------------------------------------------------------
        /// <summary>
        /// Indicates the state of the POSPower device.
        /// </summary>
        // -------------------------------------------------------------
		public virtual UnifiedPOS.POSPower.V1_4.ControlState GetState(string ConsumerID)
		{
			try {
				UnifiedPOS.POSPower.V1_4.ControlState result = UnifiedPOS.POSPower.V1_4.ControlState.Closed;
				var sessionContext = GetSessionContext(ConsumerID);
				// With no open device, ConcretizationDevice throws a Closed fault rather than
				// returning ControlState.Closed, so the starting Closed here is not what such a
				// caller receives.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { result = (UnifiedPOS.POSPower.V1_4.ControlState)Convert[ ConcretizationDevice(sessionContext.Device).State]; });
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // CapCompareFirmwareVersion
        // -------------------------------------------------------------
        /// <summary>
        /// Indicates whether a firmware version comparison can be performed against the specified firmware file.
        /// </summary>
        // -------------------------------------------------------------
		public virtual bool GetCapCompareFirmwareVersion(string ConsumerID)
		{
			try {
				bool result = false;
				var sessionContext = GetSessionContext(ConsumerID);
				// Reports the capability only; CompareFirmwareVersion below does not consult it.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { result = ConcretizationDevice(sessionContext.Device).CapCompareFirmwareVersion; });
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // CapUpdateFirmware
        // -------------------------------------------------------------
        /// <summary>
        /// Indicates whether the POSPower device's firmware can be updated under host (application) control.
        /// </summary>
        // -------------------------------------------------------------
		public virtual bool GetCapUpdateFirmware(string ConsumerID)
		{
			try {
				bool result = false;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { result = ConcretizationDevice(sessionContext.Device).CapUpdateFirmware; });
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // DeviceControlDescription
        // -------------------------------------------------------------
        /// <summary>
        /// Indicates device control information
        /// </summary>
        // -------------------------------------------------------------
		public virtual string GetDeviceControlDescription(string ConsumerID)
		{
			// Reads only the constructor value. The lookup result is not used, so the call keeps
			// whatever GetSessionContext does for an unknown ConsumerID. There is no try/catch and
			// no device access, so this works before OpenDevice.
			var sessionContext = GetSessionContext(ConsumerID);
			return _deviceControlDescription;
		}

        // -------------------------------------------------------------
        // DeviceControlVersion
        // -------------------------------------------------------------
        /// <summary>
        /// Indicates the version number of the device control contained in the Device Service (Model) assembly.
        /// </summary>
        // -------------------------------------------------------------
		public virtual UnifiedPOS.POSPower.V1_4.UposVersion GetDeviceControlVersion(string ConsumerID)
		{
			// Same as GetDeviceControlDescription: constructor value, no device access, usable
			// before OpenDevice.
			var sessionContext = GetSessionContext(ConsumerID);
			return _deviceControlVersion;
		}

        // -------------------------------------------------------------
        // DeviceServiceDescription
        // -------------------------------------------------------------
        /// <summary>
        /// Indicates device service information
        /// </summary>
        // -------------------------------------------------------------
		public virtual string GetDeviceServiceDescription(string ConsumerID)
		{
			try {
				string result = null;
				var sessionContext = GetSessionContext(ConsumerID);
				// The contract's DeviceServiceDescription is taken from the library's
				// ServiceObjectDescription.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { result = ConcretizationDevice(sessionContext.Device).ServiceObjectDescription; });
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // DeviceServiceVersion
        // -------------------------------------------------------------
        /// <summary>
        /// Indicates the version number of the Device Service object, where the integer portion of the version is the major version number, 
        /// and the hundredths and thousandths portions are the minor version numbers.
        /// </summary>
        // -------------------------------------------------------------
		public virtual UnifiedPOS.POSPower.V1_4.UposVersion GetDeviceServiceVersion(string ConsumerID)
		{
			try {
				// Version(0, 0, 0) is the starting value. The library's System.Version is copied
				// field by field into UposVersion, and Revision is dropped. System.Version reports
				// -1 for a component it was built without, so a two-part version 1.14 arrives as
				// Major 1, Minor 14, Build -1.
				Version result = new Version(0, 0, 0);
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { result = ConcretizationDevice(sessionContext.Device).ServiceObjectVersion; });
				return new UnifiedPOS.POSPower.V1_4.UposVersion(){ Build = result.Build, Major = result.Major, Minor = result.Minor};
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // PhysicalDeviceDescription
        // -------------------------------------------------------------
        /// <summary>
        /// Provides a device-specific description of the physical POSPower device
        /// </summary>
        // -------------------------------------------------------------
		public virtual string GetPhysicalDeviceDescription(string ConsumerID)
		{
			try {
				string result = null;
				var sessionContext = GetSessionContext(ConsumerID);
				// PhysicalDeviceDescription comes from the library's DeviceDescription, and
				// PhysicalDeviceName below comes from DeviceName.
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { result = ConcretizationDevice(sessionContext.Device).DeviceDescription; });
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // PhysicalDeviceName
        // -------------------------------------------------------------
        /// <summary>
        /// Provides the manufacturer's name for the physical POSPower device.
        /// </summary>
        // -------------------------------------------------------------
		public virtual string GetPhysicalDeviceName(string ConsumerID)
		{
			try {
				string result = null;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { result = ConcretizationDevice(sessionContext.Device).DeviceName; });
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}


        #endregion

        #region POSPower Methods

		// -------------------------------------------------------------
        // GetEncryptedClaimedConsumerID
        // -------------------------------------------------------------
        /// <summary>
		/// Fetch id value of encrypted consumerID valid among opened id.
        /// </summary>
        // -------------------------------------------------------------
		public virtual string GetEncryptedClaimedConsumerID()
		{
			// Scans the open sessions and returns the encrypted ID of the first one whose device
			// reports Claimed, or null if none does. It takes no ConsumerID and checks each
			// session's device on that session's own worker thread.
			try {
				var ids = GetAllSessionIDs();
				string claimedConsumerID = null;
				// IDs that threw InvalidOperationException. Later passes skip them, so each
				// restart makes progress.
				var failedIDs = new HashSet<string>();
				bool restart;
				// A pass stops at an InvalidOperationException and starts again from the first ID.
				// failedIDs gains a new ID on every restart, so there are at most one more passes
				// than IDs. Example: with IDs A, B and C where B throws, the first pass checks A,
				// marks B and restarts; the second checks A again, skips B, and C's claimed device
				// gives the result.
				do {
					restart = false;
					foreach (var id in ids) {
						if (failedIDs.Contains(id)) continue;
						try {
							// claimedConsumerID is set inside the delegate, so the loop stops at
							// the start of the next iteration rather than right after the call.
							if (claimedConsumerID != null) {
								break;
							}
							var sessionContext = GetSessionContext(id);
							sessionContext.DeviceThread.ExecuteOnWorkerThread(
								delegate { if (ConcretizationDevice(sessionContext.Device).Claimed) { claimedConsumerID = id; } });
						}
						catch (KeyNotFoundException) {
						}
						catch (InvalidOperationException) {
							// Other per-ID failures are ignored and the scan moves on: a
							// KeyNotFoundException, a PosControlException from the device, or the
							// Closed FaultException<UposException> that ConcretizationDevice
							// raises for a session with no open device. Only
							// InvalidOperationException leads to this restart.
							failedIDs.Add(id);
							restart = true;
							break;
						}
						catch (PosControlException) {
						}
						catch (FaultException<UposException>) {
						}
					}
				} while (restart);

				// EncryptConsumerID is applied only to a found ID; null tells the caller that no
				// open session holds the claim.
				if (claimedConsumerID != null) {
					return EncryptConsumerID(claimedConsumerID);
				}
				else {
					return null;
				}
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // OpenSession
        // -------------------------------------------------------------
        /// <summary>
		/// Open the session with the POSPower device.
        /// </summary>
        // -------------------------------------------------------------
		public virtual void OpenSession(string ConsumerID, string EndpointAddress)
        {
            // Builds the session context and configures it from the calling endpoint's behaviour,
            // and only then registers it with AddSession. A failure in any earlier step therefore
            // leaves nothing registered under ConsumerID.
            try {
				UnifiedPOS.POSPowerEvents.V1_4.POSPowerEvent consumerEventCallback = null;
              	// A non-null EndpointAddress selects two-way mode. A null address passes a null
              	// callback to CreateSessionContext.
              	if (EndpointAddress != null)
             	{
                	// The channel uses the client endpoint configuration named POSPowerEventPort,
                	// with its address replaced by the one the consumer sent, and speaks the
                	// POSPowerEvent contract that the event handlers call.
                	ChannelFactory<UnifiedPOS.POSPowerEvents.V1_4.POSPowerEvent> cfEvent = new ChannelFactory<UnifiedPOS.POSPowerEvents.V1_4.POSPowerEvent>("POSPowerEventPort", new EndpointAddress(EndpointAddress));
                    consumerEventCallback = cfEvent.CreateChannel();                
             	}
                var sessionContext = CreateSessionContext(ConsumerID, consumerEventCallback);
				// The five handlers subscribed here are the same methods that
				// CloseSessionResources passes to CloseSessionBase. Delegates over the same method
				// and target compare equal, which lets a later removal match them.
				sessionContext.ServiceDirectIOEvent += new EventHandler<Microsoft.PointOfService.DirectIOEventArgs>(SessionContext_ServiceDirectIOEvent);
				sessionContext.ServiceDataEvent += new EventHandler<DataEventArgs>(SessionContext_ServiceDataEvent);
				sessionContext.ServiceErrorEvent += new EventHandler<Microsoft.PointOfService.DeviceErrorEventArgs>(SessionContext_ServiceErrorEvent);
				sessionContext.ServiceOutputCompleteEvent += new EventHandler<OutputCompleteEventArgs>(SessionContext_ServiceOutputCompleteEvent);
				sessionContext.ServiceStatusUpdateEvent += new EventHandler<StatusUpdateEventArgs>(SessionContext_ServiceStatusUpdateEvent);

				// OperationContext.Current exists only inside a WCF operation, so OpenSession must
				// run as a service call. The endpoint whose address equals the channel's local
				// address is the one the request arrived on; its ConfigDeviceBehavior, if present,
				// supplies the device name and timeouts. If nothing matches, the values
				// CreateSessionContext set are left unchanged.
				foreach (var item in OperationContext.Current.Host.Description.Endpoints) {
					if (item.Address.Equals(OperationContext.Current.Channel.LocalAddress)) {
						var configDeviceBehavior = item.Behaviors.Find<ConfigDeviceBehavior>();
						if (configDeviceBehavior != null) {
							sessionContext.DeviceName = configDeviceBehavior.deviceName;
							sessionContext.ProviderSessionTimeout = configDeviceBehavior.providerSessionTimeout;
							// Polling and response timeouts are configured in seconds and stored
							// in milliseconds, so 30 becomes 30000. Zero and negative values skip
							// the multiplication and are stored as they are, so -1 stays -1 rather
							// than becoming -1000.
							sessionContext.EventPollingTimeout = configDeviceBehavior.eventPollingTimeout > 0 ? configDeviceBehavior.eventPollingTimeout * 1000 : configDeviceBehavior.eventPollingTimeout;
							sessionContext.EventResponseTimeout = configDeviceBehavior.eventResponseTimeout > 0 ? configDeviceBehavior.eventResponseTimeout * 1000 : configDeviceBehavior.eventResponseTimeout;
							sessionContext.CodePageConversion = configDeviceBehavior.codePageConversion;
						}
					}
				}

				// Registration comes last, so other calls cannot find the session before its
				// device name and timeouts are set.
				AddSession(ConsumerID, sessionContext);
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
				ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}
        
        // -------------------------------------------------------------
        // OpenDevice
        // -------------------------------------------------------------
        /// <summary>
		/// Open the POSPower device.
        /// </summary>
        // -------------------------------------------------------------
		public virtual void OpenDevice(string ConsumerID)
		{
			// Creates and opens the library device on the session's worker thread, the same thread
			// through which every later device call reaches it.
			try {
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate {
						PosExplorer posExplorer = new PosExplorer();
						// PosExplorer finds the device by type PosPower and the logical name set
						// from configuration in OpenSession; CreateInstance returns the service
						// object that becomes sessionContext.Device. Device is assigned before
						// Open is called.
						sessionContext.Device = posExplorer.CreateInstance(posExplorer.GetDevice(DeviceType.PosPower, sessionContext.DeviceName));
						sessionContext.Device.Open(); 
						// AutoDisable is written only when it is currently true, and is set to
						// false so the device stays enabled after delivering input.
						if (sessionContext.Device.AutoDisable == true) 
							sessionContext.Device.AutoDisable = false; 
						// DisposeDevice unsubscribes the same session handlers.
						ConcretizationDevice(sessionContext.Device).DirectIOEvent += sessionContext.DeviceDirectIOEventHandler;
						// Only DirectIOEvent and StatusUpdateEvent are hooked, to the session's
						// own handlers; these are the two event kinds that PollForUPOSEvent fills
						// with data.
						ConcretizationDevice(sessionContext.Device).StatusUpdateEvent += sessionContext.DeviceStatusUpdateEventHandler;
					});
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // CloseDevice
        // -------------------------------------------------------------
        /// <summary>
		/// Close the POSPower device.
        /// </summary>
        // -------------------------------------------------------------
		public virtual void CloseDevice(string ConsumerID)
		{
			// DisposeDevice runs on the worker thread. The session stays registered afterwards, so
			// OpenDevice can be called again.
			try {
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { DisposeDevice(sessionContext); });
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // CloseSession
        // -------------------------------------------------------------
        /// <summary>
		/// Close the consumer session with the POSPower device.
        /// </summary>
        // -------------------------------------------------------------
		public virtual void CloseSession(string ConsumerID)
		{
			// CloseSessionResources runs on the calling thread, closing the device and detaching
			// the handlers. The context is removed only afterwards, so if closing throws, the
			// session stays registered.
			try {
				var sessionContext = GetSessionContext(ConsumerID);
				CloseSessionResources(sessionContext);
				RemoveSessionContext(ConsumerID);
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // ShutdownPOS
        // -------------------------------------------------------------
        /// <summary>
		/// Pauses the POSPower device for the value to the EnforcedShutdownDelayTime property in milliseconds, then shut downs POS.
        /// </summary>
        // -------------------------------------------------------------
		public virtual void ShutdownPOS(string ConsumerID)
		{
			// Forwarded without checking CapShutdownPOS; any refusal comes from the device as a
			// PosControlException and is mapped as usual.
			try {
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { ConcretizationDevice(sessionContext.Device).ShutdownPos(); });
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // RestartPOS
        // -------------------------------------------------------------
        /// <summary>
		/// Restart the POS System.
        /// </summary>
        // -------------------------------------------------------------
		public virtual void RestartPOS(string ConsumerID)
		{
			// Forwarded without checking CapRestartPOS; the device decides whether the request is
			// allowed.
			try {
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { ConcretizationDevice(sessionContext.Device).RestartPos(); });
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // StandbyPOS
        // -------------------------------------------------------------
        /// <summary>
        /// Put the POS System into trickle power mode.
        /// </summary>
        // -------------------------------------------------------------
		public virtual void StandbyPOS(string ConsumerID, UnifiedPOS.POSPower.V1_4.SystemStateChangeReason Reason)
		{
			// Reason is converted from the wire enum to the library enum; Cooperation, Request and
			// Unknown are the mapped values.
			try {
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { ConcretizationDevice(sessionContext.Device).StandbyPos((Microsoft.PointOfService.SystemStateChangeReason)Convert[ Reason]); });
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // SuspendPOS
        // -------------------------------------------------------------
        /// <summary>
		/// Put the POS System into suspend power mode.
        /// </summary>
        // -------------------------------------------------------------
		public virtual void SuspendPOS(string ConsumerID, UnifiedPOS.POSPower.V1_4.SystemStateChangeReason Reason)
		{
			// Same Reason conversion as StandbyPOS; CapSuspendPOS is not checked first.
			try {
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { ConcretizationDevice(sessionContext.Device).SuspendPos((Microsoft.PointOfService.SystemStateChangeReason)Convert[ Reason]); });
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // CheckHealth
        // -------------------------------------------------------------
        /// <summary>
        /// Verifies the device health.
        /// </summary>
        // -------------------------------------------------------------
		public virtual void CheckHealth(string ConsumerID, UnifiedPOS.POSPower.V1_4.HealthCheckLevel Level)
		{
			// Level is converted through Convert, which maps Internal, External and Interactive.
			// The outcome is read afterwards through GetCheckHealthText.
			try {
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { ConcretizationDevice(sessionContext.Device).CheckHealth((Microsoft.PointOfService.HealthCheckLevel)Convert[ Level]); });
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // Claim
        // -------------------------------------------------------------
        /// <summary>
        /// Claims the POSPower device for exclusive access.
        /// </summary>
        // -------------------------------------------------------------
		public virtual void Claim(string ConsumerID, int Timeout)
		{
			// Timeout goes unchanged to the device's Claim, and the worker thread, along with this
			// request, is held for as long as Claim waits.
			try {
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { ConcretizationDevice(sessionContext.Device).Claim(Timeout); });
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // DirectIO
        // -------------------------------------------------------------
        /// <summary>
        /// This method is used to access functions not available as standard UnifiedPOS POSPower methods.
        /// </summary>
        // -------------------------------------------------------------
		public virtual UnifiedPOS.POSPower.V1_4.DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj)
		{
			try {
				// result stays a default DirectIOData until the delegate assigns it.
				var result = default(Microsoft.PointOfService.DirectIOData);
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate { 
						// Obj must be a string; any other type makes the cast throw
						// InvalidCastException, which passes through the general catch. The string
						// is decoded with ConvertARTSBinaryToString under the session's IsLegacySO
						// and CodePageConversion settings before it reaches the device.
						var objStr = (string)Obj;
						var inputStr = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, objStr);
						result = ConcretizationDevice(sessionContext.Device).DirectIO(Command, Data, inputStr); 
						});
				// Data comes back as the device returned it. The device's returned Object must
				// also be a string; it is encoded with ConvertStringToARTSBinary under the same
				// session settings.
				return new UnifiedPOS.POSPower.V1_4.DirectIOData(){Data = result.Data, Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)result.Object)};
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // Release
        // -------------------------------------------------------------
        /// <summary>
		/// Releases exclusive access to the POSPower device.
        /// </summary>
        // -------------------------------------------------------------
		public virtual void Release(string ConsumerID)
		{
			try {
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate {
						// Before Release, FreezeEvents is turned on and in-flight handlers are
						// waited out, so no event is being delivered while the claim goes away.
						// The consumer's own FreezeEvents value is saved first and restored in
						// finally, even when Release throws. DeleteAsyncTemporaryFiles runs only
						// after a successful Release.
						var savedFreezeEvents = ConcretizationDevice(sessionContext.Device).FreezeEvents;
						ConcretizationDevice(sessionContext.Device).FreezeEvents = true;
						WaitForEventHandlerReturned(sessionContext);
						try {
							ConcretizationDevice(sessionContext.Device).Release();
							DeleteAsyncTemporaryFiles(sessionContext);
						}
						finally {
							ConcretizationDevice(sessionContext.Device).FreezeEvents = savedFreezeEvents;
						}
					});
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // ResetStatistics
        // -------------------------------------------------------------
        /// <summary>
        /// Makes a request to a POSPower device to reset statistics.
        /// </summary>
        // -------------------------------------------------------------
		public virtual void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer)
		{
			try {
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate {
						var device = ConcretizationDevice(sessionContext.Device);
						List<string> names = new List<string>();
						// The cast requires StatisticsBuffer to be a
						// List<UnifiedPOS.POSPower.V1_4.Statistic> at run time, and anything else
						// throws InvalidCastException. Only the Name of each item is used.
						foreach (UnifiedPOS.POSPower.V1_4.Statistic item in (List<UnifiedPOS.POSPower.V1_4.Statistic>)StatisticsBuffer) {
							names.Add(item.Name);
						}
						// The number of names picks the library overload. No names resets all
						// statistics, one name is checked against the category markers, and two or
						// more go as a list of names. For example, ["M_"] resets the manufacturer
						// category, while ["M_", "U_"] passes both strings as statistic names, not
						// as categories.
						switch (names.Count) {
							case 0:
								device.ResetStatistics();
								break;
							case 1:
								var name = names[0];
								switch (name) {
									// An empty name selects all categories, M_ the manufacturer
									// statistics and U_ the UnifiedPOS statistics; any other
									// single name resets just that statistic.
									case "":
										device.ResetStatistics(StatisticCategories.All);
										break;
									case "M_":
										device.ResetStatistics(StatisticCategories.Manufacturer);
										break;
									case "U_":
										device.ResetStatistics(StatisticCategories.Upos);
										break;
									default:
										device.ResetStatistic(name);
										break;
								}
								break;
							default:
								device.ResetStatistics(names.ToArray());
								break;
						}
					});
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // RetrieveStatistics
        // -------------------------------------------------------------
        /// <summary>
        /// Returns statistics.
        /// </summary>
        // -------------------------------------------------------------
		public virtual string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer)
		{
			try {
				string result = null;
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate {
						var device = ConcretizationDevice(sessionContext.Device);
						List<string> names = new List<string>();
						foreach (UnifiedPOS.POSPower.V1_4.Statistic item in (List<UnifiedPOS.POSPower.V1_4.Statistic>)StatisticsBuffer) {
							names.Add(item.Name);
						}
						// Same selection rules as ResetStatistics, but the device's statistics
						// text is returned. With no names, everything is retrieved; ["U_"] returns
						// only the UnifiedPOS category; ["a", "b"] retrieves those two named
						// statistics.
						switch (names.Count) {
							case 0:
								result = device.RetrieveStatistics();
								break;
							case 1:
								var name = names[0];
								switch (name) {
									case "":
										result = device.RetrieveStatistics(StatisticCategories.All);
										break;
									case "M_":
										result = device.RetrieveStatistics(StatisticCategories.Manufacturer);
										break;
									case "U_":
										result = device.RetrieveStatistics(StatisticCategories.Upos);
										break;
									default:
										result = device.RetrieveStatistic(name);
										break;
								}
								break;
							default:
								result = device.RetrieveStatistics(names.ToArray());
								break;
						}
					});
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // UpdateStatistics
        // -------------------------------------------------------------
        /// <summary>
        /// Makes a request to a POSPower device to update statistics.
        /// </summary>
        // -------------------------------------------------------------
		public virtual void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer)
		{
			try {
				var sessionContext = GetSessionContext(ConsumerID);
				sessionContext.DeviceThread.ExecuteOnWorkerThread(
					delegate {
						var device = ConcretizationDevice(sessionContext.Device);
						// The Name and Value of each wire item become a library Statistic; the
						// same run-time cast rule applies as in ResetStatistics.
						List<Microsoft.PointOfService.Statistic> statistics = new List<Microsoft.PointOfService.Statistic>();
						foreach (UnifiedPOS.POSPower.V1_4.Statistic item in (List<UnifiedPOS.POSPower.V1_4.Statistic>)StatisticsBuffer) {
							statistics.Add(new Microsoft.PointOfService.Statistic(item.Name, item.Value));
						}
						// No items still calls UpdateStatistics, with an empty array. A single
						// item whose name is a category marker applies its Value to the whole
						// category, so ("U_", v) sets every UnifiedPOS statistic to v; any other
						// single name updates only that statistic.
						switch (statistics.Count) {
							case 0:
								device.UpdateStatistics(statistics.ToArray());
								break;
							case 1:
								var statistic = statistics[0];
								switch (statistic.Name) {
									case "":
										device.UpdateStatistics(StatisticCategories.All,statistic.Value);
										break;
									case "M_":
										device.UpdateStatistics(StatisticCategories.Manufacturer,statistic.Value);
										break;
									case "U_":
										device.UpdateStatistics(StatisticCategories.Upos,statistic.Value);
										break;
									default:
										device.UpdateStatistic(statistic.Name,statistic.Value);
										break;
								}
								break;
							default:
								device.UpdateStatistics(statistics.ToArray());
								break;
						}
					});
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // CompareFirmwareVersion
        // -------------------------------------------------------------
        /// <summary>
        /// Determines the compatibility of the specified firmware file with the firmware file currently under control of the device.
        /// </summary>
        // -------------------------------------------------------------
		public virtual UnifiedPOS.POSPower.V1_4.CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName)
		{
			try {
				var result = UnifiedPOS.POSPower.V1_4.CompareFirmwareResult.Unknown;
				// UriToTempFileHelper resolves FirmwareFileName to a temporary file and calls the
				// lambda with its path. The session lookup and the device call both happen inside
				// that lambda, so an invalid ConsumerID is discovered only after the helper has
				// run.
				UriToTempFileHelper.UriToTempFileExecuteTargetMethod(
					FirmwareFileName, true, tempFileName =>
					{	
						var sessionContext = GetSessionContext(ConsumerID);
						sessionContext.DeviceThread.ExecuteOnWorkerThread(
							delegate {
								// The temporary file is added to the session's list before the
								// device call, so it is listed even if CompareFirmwareVersion
								// throws.
								sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
								// The library result is converted through Convert; Different,
								// Newer, Older, Same and Unknown are mapped.
								result = (UnifiedPOS.POSPower.V1_4.CompareFirmwareResult)Convert[ ConcretizationDevice(sessionContext.Device).CompareFirmwareVersion(tempFileName)];
							});
					});
				// Unknown is returned if the lambda never assigns result.
				return result;
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

        // -------------------------------------------------------------
        // UpdateFirmware
        // -------------------------------------------------------------
        /// <summary>
        /// Updates the firmware for the POSPower device and enable devices' event.
        /// </summary>
        // -------------------------------------------------------------
		public virtual void UpdateFirmware(string ConsumerID, string FirmwareFileName)
		{
			try {
				// Same temporary-file route as CompareFirmwareVersion, except that false is passed
				// as the helper's flag and nothing is returned.
				UriToTempFileHelper.UriToTempFileExecuteTargetMethod(
					FirmwareFileName, false, tempFileName =>
					{
						var sessionContext = GetSessionContext(ConsumerID);
						sessionContext.DeviceThread.ExecuteOnWorkerThread(
							delegate {
								// Recorded before UpdateFirmware for the same reason as in
								// CompareFirmwareVersion: the file is listed even if the update
								// throws.
								sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
								ConcretizationDevice(sessionContext.Device).UpdateFirmware(tempFileName);
							});
					});
			}
			catch (PosControlException posEx) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);
				UnifiedPOS.POSPower.V1_4.UposException ex = new UnifiedPOS.POSPower.V1_4.UposException();
				ex.ErrorCode = (UnifiedPOS.POSPower.V1_4.ErrorCode)Convert[ posEx.ErrorCode];
			ex.ErrorCodeExtended = posEx.ErrorCodeExtended;
				throw new FaultException<UnifiedPOS.POSPower.V1_4.UposException>(ex, posEx.Message);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}


		/// <summary>
		/// Returns the constructor's WS-POS version, with no ConsumerID, no session lookup and no
		/// device access.
		/// </summary>
		public virtual UnifiedPOS.POSPower.V1_4.UposVersion GetWSPOSVersion()
		{
			return _wsposVersion;
		}
	
        #endregion


		#endregion POSPower members

		#region IPOSPowerEvents members

		#region SessionContext events

		#region ServiceDataEvent ( DataEvent )

		// -------------------------------------------------------------
		/// <summary>
		/// Device service binary event
		/// </summary>
		// -------------------------------------------------------------
		protected override void SessionContext_ServiceDataEvent(object sender, DataEventArgs e)
		{
			// Runs on the thread that raised the event and holds it until the event has been dealt
			// with. UPOSEventHandlingOnGoing is true for the whole handler and is reset in
			// finally.
			try {
				var sessionContext = sender as ISessionContext;
				sessionContext.UPOSEventHandlingOnGoing = true;
				if (sessionContext.ConsumerEventPort != null ) {
					// In two-way mode, the consumer notification runs on a new thread, and Join
					// keeps the raising thread blocked until that thread ends. For data events the
					// try body holds no call, so the loop finishes after one pass and nothing
					// reaches the consumer.
					var threadConsumerEventCallback =
						new System.Threading.Thread(delegate() {
							var posPowerEvent = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
							bool retry;
							do {
								retry = false;
								try {
									// Binary event of POSPowerEvent is unused.
								}
								catch (Exception ex) {
									// Only System.TimeoutException and EndpointNotFoundException
									// count as transient. retry stays true and the loop repeats,
									// unless IsClosed shows the session is gone, in which case the
									// loop ends. Any other exception ends the loop without being
									// logged.
									if (ex is System.TimeoutException || ex is EndpointNotFoundException) {
										retry = true;
										if (sessionContext.IsClosed) {
											LogWriteLineMessage(System.Reflection.MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
											break;
										}
										else {
											LogWriteLineMessage(System.Reflection.MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
										}
									}
									else {
										break;
									}
								}
							} while (retry);
						});
					// Start followed at once by Join makes the notification synchronous for the
					// raising thread, even though it runs on its own thread.
					threadConsumerEventCallback.Start();
					threadConsumerEventCallback.Join();
				}
				else {
					// Polling mode: the args are parked for PollForUPOSEvent, DeviceEventHappened
					// wakes a waiting poll, and the handler waits up to EventResponseTimeout
					// milliseconds for SetEventResponse. SetEventResponse accepts only DirectIO
					// and StatusUpdate responses, so for a data event the wait ends by timeout;
					// with 5 seconds configured, that is after 5000 ms.
					sessionContext.DeviceEventArgs = e;
					sessionContext.DeviceEventHappened.Signal();
					sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
				}
			}
			catch (ObjectDisposedException ex) {
				// Exceptions are logged but not rethrown, so a failure here does not propagate
				// back into the device's event raising. ObjectDisposedException has its own catch
				// but gets the same treatment.
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
			}
			finally {
				// sender is cast again because the try block's variable is out of scope here;
				// sender must be the ISessionContext that raised the event.
				var sessionContext = sender as ISessionContext;
				sessionContext.UPOSEventHandlingOnGoing = false;
			}
		}

		#endregion
		#region ServiceDirectIOEvent ( DirectIOEvent )

		// -------------------------------------------------------------
		/// <summary>
		/// Device service DirectIO Event
		/// </summary>
		// -------------------------------------------------------------
		protected override void SessionContext_ServiceDirectIOEvent(object sender, Microsoft.PointOfService.DirectIOEventArgs e)
		{
			// Same two modes as the data handler, but here the consumer's answer flows back: the
			// event args are changed so the device sees the consumer's Data and Object.
			try {
				var sessionContext = sender as ISessionContext;
				sessionContext.UPOSEventHandlingOnGoing = true;
				if (sessionContext.ConsumerEventPort != null ) {
					var threadConsumerEventCallback =
						new System.Threading.Thread(delegate() {
							var posPowerEvent = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
							bool retry;
							do {
								retry = false;
								try {
									// The event's Object must be a string. It is encoded with
									// ConvertStringToARTSBinary for the consumer, and the
									// consumer's returned Obj is decoded with
									// ConvertARTSBinaryToString, both under the session's
									// IsLegacySO and CodePageConversion settings.
									var deviceText = (string)e.Object;
									var artsBinary = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, deviceText);
									// Device.ToString() is sent as the event source;
									// PollForUPOSEvent uses the same text as Source, so both modes
									// report the same source.
									var args = posPowerEvent.DirectIOEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.EventNumber, e.Data, artsBinary);
									e.Data = args.Data;
									e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)args.Obj);
								}
								catch (Exception ex) {
									if (ex is System.TimeoutException || ex is EndpointNotFoundException) {
										retry = true;
										if (sessionContext.IsClosed) {
											LogWriteLineMessage(System.Reflection.MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
											break;
										}
										else {
											LogWriteLineMessage(System.Reflection.MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
										}
									}
									else {
										break;
									}
								}
							} while (retry);
						});
					threadConsumerEventCallback.Start();
					threadConsumerEventCallback.Join();
				}
				else {
					sessionContext.DeviceEventArgs = e;
					sessionContext.DeviceEventHappened.Signal();
					// Only a response that arrives within EventResponseTimeout changes the args;
					// on timeout, Data and Object stay as the device sent them.
					// DeviceEventResponse holds the DirectIOData that SetEventResponse stored
					// after matching the EventID.
					if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout)) {
						var resp = sessionContext.DeviceEventResponse as UnifiedPOS.POSPower.V1_4.DirectIOData;
						e.Data = resp.Data;
						e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)resp.Obj);
					}
				}
			}
			catch (ObjectDisposedException ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
			}
			finally {
				var sessionContext = sender as ISessionContext;
				sessionContext.UPOSEventHandlingOnGoing = false;
			}
		}

		#endregion
		#region ServiceErrorEvent ( DeviceErrorEvent )

		// -------------------------------------------------------------
		/// <summary>
		/// Device service Error Event
		/// </summary>
		// -------------------------------------------------------------
		protected override void SessionContext_ServiceErrorEvent(object sender, Microsoft.PointOfService.DeviceErrorEventArgs e)
		{
			// In both modes, ErrorResponse is set to Clear when the consumer cannot answer;
			// otherwise the ErrorResponse the device put in the args is left as it is.
			try {
				var sessionContext = sender as ISessionContext;
				sessionContext.UPOSEventHandlingOnGoing = true;
				if (sessionContext.ConsumerEventPort != null ) {
					var threadConsumerEventCallback =
						new System.Threading.Thread(delegate() {
							var posPowerEvent = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
							bool retry;
							do {
								retry = false;
								try {
									// FaultException of POSPowerEvent is unused.
								}
								catch (Exception ex) {
									if (ex is System.TimeoutException || ex is EndpointNotFoundException) {
										retry = true;
										if (sessionContext.IsClosed) {
											LogWriteLineMessage(System.Reflection.MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
											// A closed session cannot answer, so Clear is chosen
											// before the retry loop ends.
											e.ErrorResponse = ErrorResponse.Clear;
											break;
										}
										else {
											LogWriteLineMessage(System.Reflection.MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
										}
									}
									else {
										break;
									}
								}
							} while (retry);
						});
					threadConsumerEventCallback.Start();
					threadConsumerEventCallback.Join();
				}
				else {
					sessionContext.DeviceEventArgs = e;
					sessionContext.DeviceEventHappened.Signal();
					// The empty branch leaves ErrorResponse as the device set it. SetEventResponse
					// has no branch for error events, so a response posted for one is rejected
					// with an Illegal fault instead of signalling this wait.
					if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout)) {
					}
					else {
						e.ErrorResponse = ErrorResponse.Clear;
					}
				}
			}
			catch (ObjectDisposedException ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
			}
			finally {
				var sessionContext = sender as ISessionContext;
				sessionContext.UPOSEventHandlingOnGoing = false;
			}
		}

		#endregion
		#region ServiceOutputCompleteEvent ( OutputCompleteEvent )

		// -------------------------------------------------------------
		/// <summary>
		/// Device service Output Complete Event
		/// </summary>
		// -------------------------------------------------------------
		protected override void SessionContext_ServiceOutputCompleteEvent(object sender, Microsoft.PointOfService.OutputCompleteEventArgs e)
		{
			// Same structure as the data handler. Nothing is sent in two-way mode, and in polling
			// mode the event is parked; the wait runs to EventResponseTimeout for the same reason
			// as for data events.
			try {
				var sessionContext = sender as ISessionContext;
				sessionContext.UPOSEventHandlingOnGoing = true;
				if (sessionContext.ConsumerEventPort != null ) {
					var threadConsumerEventCallback =
						new System.Threading.Thread(delegate() {
							var posPowerEvent = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
							bool retry;
							do {
								retry = false;
								try {
									// OutputCompletEvent of POSPowerEvent is unused.
								}
								catch (Exception ex) {
									if (ex is System.TimeoutException || ex is EndpointNotFoundException) {
										retry = true;
										if (sessionContext.IsClosed) {
											LogWriteLineMessage(System.Reflection.MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
											break;
										}
										else {
											LogWriteLineMessage(System.Reflection.MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
										}
									}
									else {
										break;
									}
								}
							} while (retry);
						});
					threadConsumerEventCallback.Start();
					threadConsumerEventCallback.Join();
				}
				else {
					// PollForUPOSEvent answers this event type with an empty POSPowerEvent.
					sessionContext.DeviceEventArgs = e;
					sessionContext.DeviceEventHappened.Signal();
					sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
				}
			}
			catch (ObjectDisposedException ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
			}
			finally {
				var sessionContext = sender as ISessionContext;
				sessionContext.UPOSEventHandlingOnGoing = false;
			}
		}

		#endregion
		#region ServiceStatusUpdateEvent ( StatusUpdateEvent )

		// -------------------------------------------------------------
		/// <summary>
		/// Device service Status Update Event
		/// </summary>
		// -------------------------------------------------------------
		protected override void SessionContext_ServiceStatusUpdateEvent(object sender, Microsoft.PointOfService.StatusUpdateEventArgs e)
		{
			// In two-way mode, this is the event that reaches the consumer with no reply expected.
			// The call carries the session's ConsumerID, the device text as source, and the
			// event's ID, timestamp and status number.
			try {
				var sessionContext = sender as ISessionContext;
				sessionContext.UPOSEventHandlingOnGoing = true;
				if (sessionContext.ConsumerEventPort != null ) {
					var threadConsumerEventCallback =
						new System.Threading.Thread(delegate() {
							var posPowerEvent = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
							bool retry;
							do {
								retry = false;
								try {
									posPowerEvent.StatusUpdateEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.Status);
								}
								catch (Exception ex) {
									if (ex is System.TimeoutException || ex is EndpointNotFoundException) {
										retry = true;
										if (sessionContext.IsClosed) {
											LogWriteLineMessage(System.Reflection.MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
											break;
										}
										else {
											LogWriteLineMessage(System.Reflection.MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
										}
									}
									else {
										break;
									}
								}
							} while (retry);
						});
					threadConsumerEventCallback.Start();
					threadConsumerEventCallback.Join();
				}
				else {
					// Polling mode: PollForUPOSEvent copies these args into a StatusUpdateEvent,
					// and a StatusUpdateEventResponse with the matching EventID from
					// SetEventResponse ends the wait early.
					sessionContext.DeviceEventArgs = e;
					sessionContext.DeviceEventHappened.Signal();
					sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
				}
			}
			catch (ObjectDisposedException ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
			}
			finally {
				var sessionContext = sender as ISessionContext;
				sessionContext.UPOSEventHandlingOnGoing = false;
			}
		}

		#endregion

		#endregion

		// -------------------------------------------------------------
		/// <summary>
        /// Obtains an event from the POSPower.
		/// In two-way mode, a FaultException is thrown.
        /// </summary>
		/// <returns>POSPower event</returns>
        // -------------------------------------------------------------
		public virtual UnifiedPOS.POSPower.V1_4.POSPowerEvent PollForUPOSEvent(string ConsumerID)
		{
			// Long-poll for the next device event parked by a handler; valid only for polling-mode
			// sessions.
			try {
				var sessionContext = GetSessionContext(ConsumerID);
				// A session with a callback port rejects polling with an Illegal fault, because
				// its events go to the callback.
				if (sessionContext.ConsumerEventPort != null ) {
					throw new FaultException<UposException>(new UposException(){ErrorCode = UnifiedPOS.POSPower.V1_4.ErrorCode.Illegal}, "bi-direction mode.", new FaultCode("Server"));
				}
				// Only one poll per session waits at a time. If another is waiting, it is told to
				// give up through OtherPollForUPOSEventCalled, and this call waits up to
				// EventPollingTimeout for it to signal PreviousPollForUPOSEventEnded. The lock
				// keeps two new polls from running this handshake at once.
				lock (sessionContext) {
					if (sessionContext.IsPollingNow) {
						sessionContext.OtherPollForUPOSEventCalled.Signal();
						sessionContext.PreviousPollForUPOSEventEnded.Wait(sessionContext.EventPollingTimeout);
					}
				}
				sessionContext.IsPollingNow = true;
				// WaitForAny gives the index of the handle that fired: 0 means a device event was
				// parked, and 1 means a newer poll took over. Any non-zero result, a timeout
				// included, returns null below.
				var res = sessionContext.DeviceEventHappened.WaitForAny(new IEventWait[]{sessionContext.DeviceEventHappened, sessionContext.OtherPollForUPOSEventCalled}, sessionContext.EventPollingTimeout);
				try {
					if (res != 0) {
						LogWriteLineMessage(System.Reflection.MethodInfo.GetCurrentMethod(), "PollForUPOSEvent aborted by timeout or other PollForUPOSEvent call.");
						return null;
					}
					// The parked args decide the reply. DirectIO and StatusUpdate events are
					// copied into their members with the device text as Source, and a DirectIO Obj
					// is encoded under the session's IsLegacySO and CodePageConversion settings.
					// The args stay in DeviceEventArgs, where SetEventResponse checks the reply's
					// EventID against them.
					if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DirectIOEventArgs) {
						var eventArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DirectIOEventArgs;
						var posPowerEvent = new UnifiedPOS.POSPower.V1_4.POSPowerEvent();
						var directIOEvent = new UnifiedPOS.POSPower.V1_4.DirectIOEvent();
						posPowerEvent.DirectIOEvent = directIOEvent;
						directIOEvent.Source = sessionContext.Device.ToString();
						directIOEvent.EventID = eventArgs.EventId;
						directIOEvent.TimeStamp = eventArgs.TimeStamp;
						directIOEvent.EventNumber = eventArgs.EventNumber;
						directIOEvent.Data = eventArgs.Data;
						directIOEvent.Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)eventArgs.Object);
						return posPowerEvent;
					}
					// Data, error and output-complete events come back as an empty POSPowerEvent
					// with no member set.
					if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DataEventArgs) {
						return new UnifiedPOS.POSPower.V1_4.POSPowerEvent();
					}
					if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DeviceErrorEventArgs) {
						return new UnifiedPOS.POSPower.V1_4.POSPowerEvent();
					}
					if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.OutputCompleteEventArgs) {
						return new UnifiedPOS.POSPower.V1_4.POSPowerEvent();
					}
					if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.StatusUpdateEventArgs) {
						var eventArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.StatusUpdateEventArgs;
						var posPowerEvent = new UnifiedPOS.POSPower.V1_4.POSPowerEvent();
						var statusUpdateEvent = new UnifiedPOS.POSPower.V1_4.StatusUpdateEvent();
						posPowerEvent.StatusUpdateEvent = statusUpdateEvent;
						statusUpdateEvent.Source = sessionContext.Device.ToString();
						statusUpdateEvent.EventID = eventArgs.EventId;
						statusUpdateEvent.TimeStamp = eventArgs.TimeStamp;
						statusUpdateEvent.Status = eventArgs.Status;
						return posPowerEvent;
					}
					// Any other args type gives a Failure fault; the finally block below still
					// runs.
					throw new FaultException<UposException>(new UposException(){ErrorCode = UnifiedPOS.POSPower.V1_4.ErrorCode.Failure}, "Invalid Device Event type.", new FaultCode("Server"));
				}
				finally {
					// Clearing IsPollingNow lets the next poll skip the takeover handshake.
					sessionContext.IsPollingNow = false;
					// A poll that was displaced signals that it has ended, and so does one that a
					// newer poll signalled after it had already woken; Wait(0) also clears that
					// takeover signal. This wakes the newer poll, which is waiting in the lock
					// block above.
					if (res == 1 || sessionContext.OtherPollForUPOSEventCalled.Wait(0)) {
						sessionContext.PreviousPollForUPOSEventEnded.Signal();
					}
				}
			}
			catch (Exception ex) {
				// There is no PosControlException mapping here; faults raised above reach the
				// consumer unchanged after logging.
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}

		// -------------------------------------------------------------
		/// <summary>
		/// Member called by Consumer to return the response to a POSPower event
		/// In two-way mode, a FaultException is thrown.
		/// </summary>
		// -------------------------------------------------------------
		public virtual void SetEventResponse(string ConsumerID, POSPowerEventResponse Response)
		{
			// Answers the event most recently parked by a device event handler and releases that
			// handler's wait.
			try {
				var sessionContext = GetSessionContext(ConsumerID);
				if (sessionContext.ConsumerEventPort != null ) {
					throw new FaultException<UposException>(new UposException(){ErrorCode = UnifiedPOS.POSPower.V1_4.ErrorCode.Illegal}, "bi-direction mode.", new FaultCode("Server"));
				}
				// The DirectIO response is checked first and accepted only if the parked args are
				// a DirectIOEventArgs with the same EventID; its DirectIOData is then stored for
				// the handler to copy into the device's args. Example: with DirectIO event 12
				// parked, a response with EventID 12 is stored, while EventID 11 gives an Invalid
				// EventID fault and the handler keeps waiting until its timeout.
				if (Response.DirectIOEventResponse != null) {
					var eventArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DirectIOEventArgs;
					if (eventArgs == null) {
						throw new FaultException<UposException>(new UposException(){ErrorCode = UnifiedPOS.POSPower.V1_4.ErrorCode.Illegal}, "Invalid Operation.", new FaultCode("Server"));
					}
					if (Response.DirectIOEventResponse.EventID != eventArgs.EventId) {
						throw new FaultException<UposException>(new UposException(){ErrorCode = UnifiedPOS.POSPower.V1_4.ErrorCode.Illegal}, "Invalid EventID.", new FaultCode("Server"));
					}
					sessionContext.DeviceEventResponse = Response.DirectIOEventResponse.DirectIOData;
				}
				else if (Response.StatusUpdateEventResponse != null) {
					// A StatusUpdate response is checked only for type and EventID; nothing from
					// it is stored, and its only effect is to end the handler's wait.
					var eventArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.StatusUpdateEventArgs;
					if (eventArgs == null) {
						throw new FaultException<UposException>(new UposException(){ErrorCode = UnifiedPOS.POSPower.V1_4.ErrorCode.Illegal}, "Invalid Operation.", new FaultCode("Server"));
					}
					if (Response.StatusUpdateEventResponse.EventID != eventArgs.EventId) {
						throw new FaultException<UposException>(new UposException(){ErrorCode = UnifiedPOS.POSPower.V1_4.ErrorCode.Illegal}, "Invalid EventID.", new FaultCode("Server"));
					}
					// EventResponse of POSPowerEvent is unused.
				}
				else {
					// A response with neither member set is rejected with an Illegal fault.
					throw new FaultException<UposException>(new UposException(){ErrorCode = UnifiedPOS.POSPower.V1_4.ErrorCode.Illegal}, "Invalid EventResponse argument.", new FaultCode("Server"));
				}
				// Reached only after a check has passed; this signal is what a handler waiting on
				// SetEventResponseCalled returns from.
				sessionContext.SetEventResponseCalled.Signal();
			}
			catch (Exception ex) {
				LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
				throw;
			}
		}


		#endregion IPOSPowerEvents members

		// -------------------------------------------------------------
		/// <summary>
        /// Internal deallocator
        /// </summary>
        // -------------------------------------------------------------
		public override void Dispose()
		{
			// Only the base class's Dispose runs; nothing specific to this class is released here.
			base.Dispose();
		}

		// -------------------------------------------------------------
		/// <summary>
		/// Validate Passed SessionID
		/// </summary>
		/// <param name="consumerID">Passed SessionID to validate</param>
		// -------------------------------------------------------------
		protected override void ValidateSessionID(string consumerID, bool throwWhenExistId)
		{
			// Every failure is an Illegal fault. IsValidSessionID checks the ID itself, and
			// throwWhenExistId then picks the existence rule: true rejects an ID that already has
			// a session, and false rejects one with no active session.
			if (!IsValidSessionID(consumerID)) {
				throw new FaultException<UposException>(new UposException(){ErrorCode = UnifiedPOS.POSPower.V1_4.ErrorCode.Illegal}, "Invalid sessionID.", new FaultCode("Server"));
			}
			if (throwWhenExistId) {
				if (IsExistSession(consumerID)) {
					throw new FaultException<UposException>(new UposException(){ErrorCode = UnifiedPOS.POSPower.V1_4.ErrorCode.Illegal}, "Duplicated sessionID.", new FaultCode("Server"));
				}
			}
			else {
				if (!IsExistSession(consumerID)) {
					throw new FaultException<UposException>(new UposException(){ErrorCode = UnifiedPOS.POSPower.V1_4.ErrorCode.Illegal}, "Not Active sessionID.", new FaultCode("Server"));
				}
			}
		}

		// -------------------------------------------------------------
		/// <summary>
		/// Close session resources
		/// </summary>
		/// <param name="sessionContext">SessionContext to close session</param>
		// -------------------------------------------------------------
		protected override void CloseSessionResources(ISessionContext sessionContext)
		{
			// The device is closed before CloseSessionBase detaches the handlers. The handler
			// delegates are built fresh from the methods OpenSession subscribed, which match under
			// delegate equality. This runs on the caller's thread, not on the session's worker
			// thread.
			DisposeDevice(sessionContext);
			CloseSessionBase(sessionContext,
							 new EventHandler<Microsoft.PointOfService.DataEventArgs>(this.SessionContext_ServiceDataEvent),
							 new EventHandler<Microsoft.PointOfService.DirectIOEventArgs>(this.SessionContext_ServiceDirectIOEvent),
							 new EventHandler<Microsoft.PointOfService.DeviceErrorEventArgs>(this.SessionContext_ServiceErrorEvent),
							 new EventHandler<Microsoft.PointOfService.OutputCompleteEventArgs>(this.SessionContext_ServiceOutputCompleteEvent),
							 new EventHandler<Microsoft.PointOfService.StatusUpdateEventArgs>(this.SessionContext_ServiceStatusUpdateEvent));
		}

		// -------------------------------------------------------------
		/// <summary>
		/// Dispose the device object.
		/// </summary>
		/// <param name="sessionContext">SessionContext to dispose it's device</param>
		// -------------------------------------------------------------
		protected virtual void DisposeDevice(ISessionContext sessionContext)
		{
			// A null Device means nothing was opened or it has already been disposed. For an open
			// device: events are frozen and in-flight handlers waited out, then Close runs, the
			// two handlers OpenDevice attached are removed, Device is cleared and the async
			// temporary files are deleted. A device already in ControlState.Closed is left
			// untouched, Device included.
			if (sessionContext.Device == null) {
				return;
			}
			var posPower = ConcretizationDevice(sessionContext.Device);
			if (posPower.State != Microsoft.PointOfService.ControlState.Closed) {
				ConcretizationDevice(sessionContext.Device).FreezeEvents = true;
				WaitForEventHandlerReturned(sessionContext);
				ConcretizationDevice(sessionContext.Device).Close();
				ConcretizationDevice(sessionContext.Device).DirectIOEvent -= sessionContext.DeviceDirectIOEventHandler;
				ConcretizationDevice(sessionContext.Device).StatusUpdateEvent -= sessionContext.DeviceStatusUpdateEventHandler;
				// With Device null, later calls get the Closed fault from ConcretizationDevice,
				// and another DisposeDevice returns at once.
				sessionContext.Device = null;
				DeleteAsyncTemporaryFiles(sessionContext);
			}
		}

		// -------------------------------------------------------------
		/// <summary>
		/// Concretize Posdevice object passed from device service object to POSPower object
		/// </summary>
		/// <param name="device">Posdevice object passed from device service object</param>
		/// <returns>POSPower device object</returns>
		// -------------------------------------------------------------
		protected virtual Microsoft.PointOfService.PosPower ConcretizationDevice(Microsoft.PointOfService.PosDevice device)
		{
			// A null device, before OpenDevice or after disposal, becomes a Closed fault. The as
			// cast yields null, not a fault, for a device object of another type.
			if (device is null) {
				throw new FaultException<UposException>(new UposException(){ErrorCode = UnifiedPOS.POSPower.V1_4.ErrorCode.Closed}, "Closed", new FaultCode("Server"));
			}
			return device as Microsoft.PointOfService.PosPower;
		}

		// -------------------------------------------------------------
		/// <summary>
		/// Concretize ConsumerEventPort object to POSPower event class
		/// </summary>
		///	<param name="deviceEvent">Device event object which is stored by each session context</param>
		/// <returns>POSPower event object</returns>
		// -------------------------------------------------------------
		protected virtual UnifiedPOS.POSPowerEvents.V1_4.POSPowerEvent ConcretizationConsumerEventPort(object deviceEvent)
		{
			// Returns null when the stored port is not a POSPowerEvent; the channel OpenSession
			// creates is of that type.
			return deviceEvent as UnifiedPOS.POSPowerEvents.V1_4.POSPowerEvent;
		}

	}
}
