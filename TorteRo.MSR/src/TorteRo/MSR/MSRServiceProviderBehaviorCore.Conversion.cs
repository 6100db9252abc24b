using System;
using System.Collections.Generic;
using System.ServiceModel;
using Microsoft.PointOfService;
using TorteRo.Common;
using V1_4 = UnifiedPOS.MSR.V1_4;
using MSREventsV1_4 = UnifiedPOS.MSREvents.V1_4;
using MSREvent = UnifiedPOS.MSREvents.V1_4.MSREvent;

namespace TorteRo.MSR
{
    /// <summary>
    /// This class implements the MSRServiceProviderBehaviorCore.
    /// </summary>
    public partial class MSRServiceProviderBehaviorCore : ServiceProviderBehavior, V1_4.MSR, IDisposable
    {
        #region MSR i/f members

        /// <summary>
        /// Get a consumer ID.
        /// </summary>
        /// <returns>Consumer ID.</returns>
        string V1_4.MSR.GenerateConsumerID()
        {
            // Explicit implementation of the V1_4.MSR contract member, reachable only through that
            // interface; it forwards to the base ServiceProviderBehavior implementation, so the ID
            // and its format come entirely from there.
            return base.GenerateConsumerID();
        }

        #endregion

        #region Device Disposal

        /// <summary>
        /// It disposes a device(PosDevice).
        /// </summary>
        /// <param name="sessionContext">Session context</param>
        protected virtual void DisposeDevice(ISessionContext sessionContext)
        {
            // A session that never opened a device, or whose device was cleared by an earlier pass
            // through the close branch below, has nothing to dispose; returning here also keeps
            // ConcretizationDevice from raising its Closed fault, so calling this twice after a
            // successful close is harmless.
            if (sessionContext.Device == null)
            {
                // Nothing is frozen, closed or detached on this path, and the async temporary
                // files of the session are left untouched.
                return;
            }

            // When the session ends, its device is released.
            Msr device = ConcretizationDevice(sessionContext.Device);
            // Teardown runs only while the device is not yet Closed. If it is already Closed, the
            // whole block is skipped: the handlers stay attached, sessionContext.Device keeps its
            // reference and the temporary files stay, so a later call will arrive here again with
            // the same device.
            if (device.State != ControlState.Closed)
            {
                // Freezing first stops new events from being delivered to the handlers while the
                // wait below runs; without it a fresh event could start a handler after the wait
                // has returned and then run against a device that is being closed.
                device.FreezeEvents = true;

                // Wait for the event handler processing to be completed.
                WaitForEventHandlerReturned(sessionContext);

                // Close comes only after the wait, so no handler of this session is still working
                // with the device when it is closed.
                device.Close();

                // The device may still be referred to after the end of the session,
                // so its event handlers are released here.
                device.DirectIOEvent -= sessionContext.DeviceDirectIOEventHandler;
                // Removal matches the exact delegate instance stored in the session context;
                // detaching a different delegate instance, even one wrapping the same method,
                // would leave the original subscription in place.
                device.ErrorEvent -= sessionContext.DeviceErrorEventHandler;
                device.StatusUpdateEvent -= sessionContext.DeviceStatusUpdateEventHandler;
                // With these four detached, none of the handlers held in the session context is
                // reached by the device any more, even though other code may keep using the same
                // Msr object after this session ends.
                device.DataEvent -= sessionContext.DeviceDataEventHandler;

                // Release the PosDevice of the session context
                // This PosDevice object (device) may be referred to even after the end of the session, so do not destroy it.
                // Just make it unmanageable from the session context when closing.
                sessionContext.Device = null;

                // Delete the async processing temporary file.
                DeleteAsyncTemporaryFiles(sessionContext);
            }
        }


        #endregion

        #region Utility

        /// <summary>
        /// Converts a Device object into an Msr object.
        /// </summary>
        /// <param name="device">Device object.</param>
        /// <returns>Msr object.</returns>
        protected virtual Msr ConcretizationDevice(PosDevice device)
        {
            // A null device means the session holds no open device, which the caller receives as a
            // typed service fault instead of a NullReferenceException.
            if (device == null)
            {
                // The fault carries ErrorCode.Closed inside a V1_4.UposException with reason text
                // "Closed" and fault code "Server", so a WCF client can catch FaultException of
                // UposException and read the error code from its detail.
                throw new FaultException<V1_4.UposException>(new V1_4.UposException() { ErrorCode = UnifiedPOS.MSR.V1_4.ErrorCode.Closed }, "Closed", new FaultCode("Server"));
            }

            // The as cast gives null instead of throwing when the argument is a PosDevice of some
            // other type, so a non-null argument can still produce a null result; the method is
            // virtual, so a subclass can supply a different narrowing.
            return device as Msr;
        }

        /// <summary>
        /// Converts the parameter passed for event notification in the ConsumerEventPort to an MSREvent object.
        /// </summary>
        /// <param name="deviceEvent">Parameters for event notification passed to ConsumerEventPort.</param>
        /// <returns>MSREvent object.</returns>
        protected virtual MSREvent ConcretizationConsumerEventPort(object deviceEvent)
        {
            // Event parameters reach this point typed as object; the as cast returns null for null
            // input or for any object that is not an MSREvent and never throws, so a caller must
            // handle a null result itself.
            return deviceEvent as MSREvent;
        }
        #endregion

        #region Enum/Constant value conversion

        /// <summary>
        /// Conversion table of Enum/Constant value of device driver DLL side and UnifiedPOS side.
        /// </summary>
        private static Dictionary<Enum, Enum> Convert = new Dictionary<Enum, Enum>
        {
            {PowerReporting.Advanced,       V1_4.PowerReporting.Advanced},
            {PowerReporting.None,           V1_4.PowerReporting.None},
            {PowerReporting.Standard,       V1_4.PowerReporting.Standard},
            {V1_4.PowerReporting.Advanced,  PowerReporting.Advanced},
            {V1_4.PowerReporting.None,      PowerReporting.None},
            {V1_4.PowerReporting.Standard,  PowerReporting.Standard},
            {Microsoft.PointOfService.PowerNotification.Disabled,   UnifiedPOS.MSR.V1_4.PowerNotification.Disabled},
            {Microsoft.PointOfService.PowerNotification.Enabled,    UnifiedPOS.MSR.V1_4.PowerNotification.Enabled},
            {V1_4.PowerNotification.Disabled,   PowerNotification.Disabled},
            {V1_4.PowerNotification.Enabled,    PowerNotification.Enabled},
            {PowerState.Off,        V1_4.PowerState.Off},
            {PowerState.Offline,    V1_4.PowerState.Offline},
            {PowerState.OffOffline, V1_4.PowerState.OffOffline},
            {PowerState.Online,     V1_4.PowerState.Online},
            {PowerState.Unknown,    V1_4.PowerState.Unknown},
            {V1_4.PowerState.Off,        PowerState.Off},
            {V1_4.PowerState.Offline,    PowerState.Offline},
            {V1_4.PowerState.OffOffline, PowerState.OffOffline},
            {V1_4.PowerState.Online,     PowerState.Online},
            {V1_4.PowerState.Unknown,    PowerState.Unknown},
            {Microsoft.PointOfService.ControlState.Busy,     UnifiedPOS.MSR.V1_4.ControlState.Busy},
            {Microsoft.PointOfService.ControlState.Closed,   UnifiedPOS.MSR.V1_4.ControlState.Closed},
            {Microsoft.PointOfService.ControlState.Error,    UnifiedPOS.MSR.V1_4.ControlState.Error},
            {Microsoft.PointOfService.ControlState.Idle,     UnifiedPOS.MSR.V1_4.ControlState.Idle},
            {V1_4.ControlState.Busy,    ControlState.Busy},
            {V1_4.ControlState.Closed,  ControlState.Closed},
            {V1_4.ControlState.Error,   ControlState.Error},
            {V1_4.ControlState.Idle,    ControlState.Idle},
            {Microsoft.PointOfService.HealthCheckLevel.External,     UnifiedPOS.MSR.V1_4.HealthCheckLevel.External},
            {Microsoft.PointOfService.HealthCheckLevel.Interactive,  UnifiedPOS.MSR.V1_4.HealthCheckLevel.Interactive},
            {Microsoft.PointOfService.HealthCheckLevel.Internal,     UnifiedPOS.MSR.V1_4.HealthCheckLevel.Internal},
            {V1_4.HealthCheckLevel.External,    HealthCheckLevel.External},
            {V1_4.HealthCheckLevel.Interactive, HealthCheckLevel.Interactive},
            {V1_4.HealthCheckLevel.Internal,    HealthCheckLevel.Internal},
            {Microsoft.PointOfService.CompareFirmwareResult.Different, UnifiedPOS.MSR.V1_4.CompareFirmwareResult.Different},
            {Microsoft.PointOfService.CompareFirmwareResult.Newer, UnifiedPOS.MSR.V1_4.CompareFirmwareResult.Newer},
            {Microsoft.PointOfService.CompareFirmwareResult.Older, UnifiedPOS.MSR.V1_4.CompareFirmwareResult.Older},
            {Microsoft.PointOfService.CompareFirmwareResult.Same, UnifiedPOS.MSR.V1_4.CompareFirmwareResult.Same},
            {Microsoft.PointOfService.CompareFirmwareResult.Unknown, UnifiedPOS.MSR.V1_4.CompareFirmwareResult.Unknown},
            {UnifiedPOS.MSR.V1_4.CompareFirmwareResult.Different, Microsoft.PointOfService.CompareFirmwareResult.Different},
            {UnifiedPOS.MSR.V1_4.CompareFirmwareResult.Newer, Microsoft.PointOfService.CompareFirmwareResult.Newer},
            {UnifiedPOS.MSR.V1_4.CompareFirmwareResult.Older, Microsoft.PointOfService.CompareFirmwareResult.Older},
            {UnifiedPOS.MSR.V1_4.CompareFirmwareResult.Same, Microsoft.PointOfService.CompareFirmwareResult.Same},
            {UnifiedPOS.MSR.V1_4.CompareFirmwareResult.Unknown, Microsoft.PointOfService.CompareFirmwareResult.Unknown},
            {ErrorCode.Busy,           V1_4.ErrorCode.Busy},
            {ErrorCode.Claimed,        V1_4.ErrorCode.Claimed},
            {ErrorCode.Closed,         V1_4.ErrorCode.Closed},
            {ErrorCode.Deprecated,     V1_4.ErrorCode.Deprecated},
            {ErrorCode.Disabled,       V1_4.ErrorCode.Disabled},
            {ErrorCode.Exists,         V1_4.ErrorCode.Exists},
            {ErrorCode.Extended,       V1_4.ErrorCode.Extended},
            {ErrorCode.Failure,        V1_4.ErrorCode.Failure},
            {ErrorCode.Illegal,        V1_4.ErrorCode.Illegal},
            {ErrorCode.NoExist,        V1_4.ErrorCode.NoExist},
            {ErrorCode.NoHardware,     V1_4.ErrorCode.NoHardware},
            {ErrorCode.NoService,      V1_4.ErrorCode.NoService},
            {ErrorCode.NotClaimed,     V1_4.ErrorCode.NotClaimed},
            {ErrorCode.Offline,        V1_4.ErrorCode.Offline},
            {ErrorCode.Timeout,        V1_4.ErrorCode.Timeout},
            {V1_4.ErrorCode.Busy,           ErrorCode.Busy},
            {V1_4.ErrorCode.Claimed,        ErrorCode.Claimed},
            {V1_4.ErrorCode.Closed,         ErrorCode.Closed},
            {V1_4.ErrorCode.Deprecated,     ErrorCode.Deprecated},
            {V1_4.ErrorCode.Disabled,       ErrorCode.Disabled},
            {V1_4.ErrorCode.Exists,         ErrorCode.Exists},
            {V1_4.ErrorCode.Extended,       ErrorCode.Extended},
            {V1_4.ErrorCode.Failure,        ErrorCode.Failure},
            {V1_4.ErrorCode.Illegal,        ErrorCode.Illegal},
            {V1_4.ErrorCode.NoExist,        ErrorCode.NoExist},
            {V1_4.ErrorCode.NoHardware,     ErrorCode.NoHardware},
            {V1_4.ErrorCode.NoService,      ErrorCode.NoService},
            {V1_4.ErrorCode.NotClaimed,     ErrorCode.NotClaimed},
            {V1_4.ErrorCode.Offline,        ErrorCode.Offline},
            {V1_4.ErrorCode.Timeout,        ErrorCode.Timeout},
            {Microsoft.PointOfService.DeviceAuthenticationLevel.NotSupported, UnifiedPOS.MSR.V1_4.DeviceAuthenticationLevel.NotSupported},
            {Microsoft.PointOfService.DeviceAuthenticationLevel.Optional, UnifiedPOS.MSR.V1_4.DeviceAuthenticationLevel.Optional},
            {Microsoft.PointOfService.DeviceAuthenticationLevel.Required,   UnifiedPOS.MSR.V1_4.DeviceAuthenticationLevel.Required},
            {UnifiedPOS.MSR.V1_4.DeviceAuthenticationLevel.NotSupported,    DeviceAuthenticationLevel.NotSupported},
            {UnifiedPOS.MSR.V1_4.DeviceAuthenticationLevel.Optional,  DeviceAuthenticationLevel.Optional},
            {UnifiedPOS.MSR.V1_4.DeviceAuthenticationLevel.Required,    DeviceAuthenticationLevel.Required},
            {MsrTracks.None,            V1_4.MSRTracks.None},
            {MsrTracks.Track1,          V1_4.MSRTracks.Track1},
            {MsrTracks.Track2,          V1_4.MSRTracks.Track2},
            {MsrTracks.Track3,          V1_4.MSRTracks.Track3},
            {MsrTracks.Track4,          V1_4.MSRTracks.Jis},
            {MsrTracks.Track1 | MsrTracks.Track2,                                       V1_4.MSRTracks.Track1_2},
            {MsrTracks.Track1 | MsrTracks.Track2 | MsrTracks.Track3,                    V1_4.MSRTracks.Track1_2_3},
            {MsrTracks.Track1 | MsrTracks.Track2 | MsrTracks.Track3 | MsrTracks.Track4, V1_4.MSRTracks.Track1_2_3_Jis},
            {MsrTracks.Track1 | MsrTracks.Track2 | MsrTracks.Track4,                    V1_4.MSRTracks.Track1_2_Jis},
            {MsrTracks.Track1 | MsrTracks.Track3,                                       V1_4.MSRTracks.Track1_3},
            {MsrTracks.Track1 | MsrTracks.Track3 | MsrTracks.Track4,                    V1_4.MSRTracks.Track1_3_Jis},
            {MsrTracks.Track1 | MsrTracks.Track4,                                       V1_4.MSRTracks.Track1_Jis},
            {MsrTracks.Track2 | MsrTracks.Track3,                                       V1_4.MSRTracks.Track2_3},
            {MsrTracks.Track2 | MsrTracks.Track3 | MsrTracks.Track4,                    V1_4.MSRTracks.Track2_3_Jis},
            {MsrTracks.Track2 | MsrTracks.Track4,                                       V1_4.MSRTracks.Track2_Jis},
            {MsrTracks.Track3 | MsrTracks.Track4,                                       V1_4.MSRTracks.Track3_Jis},
            {V1_4.MSRTracks.None,       MsrTracks.None},
            {V1_4.MSRTracks.Track1,     MsrTracks.Track1},
            {V1_4.MSRTracks.Track2,     MsrTracks.Track2},
            {V1_4.MSRTracks.Track3,     MsrTracks.Track3},
            {V1_4.MSRTracks.Jis,        MsrTracks.Track4},
            {V1_4.MSRTracks.Track1_2,       MsrTracks.Track1 | MsrTracks.Track2},
            {V1_4.MSRTracks.Track1_2_3,     MsrTracks.Track1 | MsrTracks.Track2 | MsrTracks.Track3},
            {V1_4.MSRTracks.Track1_2_3_Jis, MsrTracks.Track1 | MsrTracks.Track2 | MsrTracks.Track3 | MsrTracks.Track4},
            {V1_4.MSRTracks.Track1_2_Jis,   MsrTracks.Track1 | MsrTracks.Track2 | MsrTracks.Track4},
            {V1_4.MSRTracks.Track1_3,       MsrTracks.Track1 | MsrTracks.Track3},
            {V1_4.MSRTracks.Track1_3_Jis,   MsrTracks.Track1 | MsrTracks.Track3 | MsrTracks.Track4},
            {V1_4.MSRTracks.Track1_Jis,     MsrTracks.Track1 | MsrTracks.Track4},
            {V1_4.MSRTracks.Track2_3,       MsrTracks.Track2 | MsrTracks.Track3},
            {V1_4.MSRTracks.Track2_3_Jis,   MsrTracks.Track2 | MsrTracks.Track3 | MsrTracks.Track4},
            {V1_4.MSRTracks.Track2_Jis,     MsrTracks.Track2 | MsrTracks.Track4},
            {V1_4.MSRTracks.Track3_Jis,     MsrTracks.Track3 | MsrTracks.Track4},
            {Microsoft.PointOfService.DeviceAuthenticationProtocol.ChallengeResponse,  UnifiedPOS.MSR.V1_4.DeviceAuthenticationProtocol.ChallengeResponse},
            {Microsoft.PointOfService.DeviceAuthenticationProtocol.None, UnifiedPOS.MSR.V1_4.DeviceAuthenticationProtocol.None},
            {UnifiedPOS.MSR.V1_4.DeviceAuthenticationProtocol.ChallengeResponse,   DeviceAuthenticationProtocol.ChallengeResponse},
            {UnifiedPOS.MSR.V1_4.DeviceAuthenticationProtocol.None,     DeviceAuthenticationProtocol.None},
            {Microsoft.PointOfService.MsrErrorReporting.Card, UnifiedPOS.MSR.V1_4.MSRErrorReporting.Card},
            {Microsoft.PointOfService.MsrErrorReporting.Track, UnifiedPOS.MSR.V1_4.MSRErrorReporting.Track},
            {UnifiedPOS.MSR.V1_4.MSRErrorReporting.Card, Microsoft.PointOfService.MsrErrorReporting.Card},
            {UnifiedPOS.MSR.V1_4.MSRErrorReporting.Track,    Microsoft.PointOfService.MsrErrorReporting.Track},
        };

        /// <summary>
        /// Event notification parameter enum conversion table of device driver DLL and UnifiedPOS
        /// </summary>
        private static Dictionary<Enum, Enum> EventConvert = new Dictionary<Enum, Enum>
        {
            {ErrorCode.Busy,           MSREventsV1_4.ErrorCode.Busy},
            {ErrorCode.Claimed,        MSREventsV1_4.ErrorCode.Claimed},
            {ErrorCode.Closed,         MSREventsV1_4.ErrorCode.Closed},
            {ErrorCode.Deprecated,     MSREventsV1_4.ErrorCode.Deprecated},
            {ErrorCode.Disabled,       MSREventsV1_4.ErrorCode.Disabled},
            {ErrorCode.Exists,         MSREventsV1_4.ErrorCode.Exists},
            {ErrorCode.Extended,       MSREventsV1_4.ErrorCode.Extended},
            {ErrorCode.Failure,        MSREventsV1_4.ErrorCode.Failure},
            {ErrorCode.Illegal,        MSREventsV1_4.ErrorCode.Illegal},
            {ErrorCode.NoExist,        MSREventsV1_4.ErrorCode.NoExist},
            {ErrorCode.NoHardware,     MSREventsV1_4.ErrorCode.NoHardware},
            {ErrorCode.NoService,      MSREventsV1_4.ErrorCode.NoService},
            {ErrorCode.NotClaimed,     MSREventsV1_4.ErrorCode.NotClaimed},
            {ErrorCode.Offline,        MSREventsV1_4.ErrorCode.Offline},
            {ErrorCode.Timeout,        MSREventsV1_4.ErrorCode.Timeout},
            {MSREventsV1_4.ErrorCode.Busy,           ErrorCode.Busy},
            {MSREventsV1_4.ErrorCode.Claimed,        ErrorCode.Claimed},
            {MSREventsV1_4.ErrorCode.Closed,         ErrorCode.Closed},
            {MSREventsV1_4.ErrorCode.Deprecated,     ErrorCode.Deprecated},
            {MSREventsV1_4.ErrorCode.Disabled,       ErrorCode.Disabled},
            {MSREventsV1_4.ErrorCode.Exists,         ErrorCode.Exists},
            {MSREventsV1_4.ErrorCode.Extended,       ErrorCode.Extended},
            {MSREventsV1_4.ErrorCode.Failure,        ErrorCode.Failure},
            {MSREventsV1_4.ErrorCode.Illegal,        ErrorCode.Illegal},
            {MSREventsV1_4.ErrorCode.NoExist,        ErrorCode.NoExist},
            {MSREventsV1_4.ErrorCode.NoHardware,     ErrorCode.NoHardware},
            {MSREventsV1_4.ErrorCode.NoService,      ErrorCode.NoService},
            {MSREventsV1_4.ErrorCode.NotClaimed,     ErrorCode.NotClaimed},
            {MSREventsV1_4.ErrorCode.Offline,        ErrorCode.Offline},
            {MSREventsV1_4.ErrorCode.Timeout,        ErrorCode.Timeout},
            {ErrorLocus.Input,      MSREventsV1_4.ErrorLocus.Input},
            {ErrorLocus.InputData,  MSREventsV1_4.ErrorLocus.InputData},
            {ErrorLocus.Output,     MSREventsV1_4.ErrorLocus.Output},
            {MSREventsV1_4.ErrorLocus.Input, ErrorLocus.Input},
            {MSREventsV1_4.ErrorLocus.InputData, ErrorLocus.InputData},
            {MSREventsV1_4.ErrorLocus.Output, ErrorLocus.Output},
            {ErrorResponse.Clear, MSREventsV1_4.ErrorResponse.Clear},
            {ErrorResponse.ContinueInput, MSREventsV1_4.ErrorResponse.ContinueInput},
            {ErrorResponse.Retry, MSREventsV1_4.ErrorResponse.Retry},
            {MSREventsV1_4.ErrorResponse.Clear, ErrorResponse.Clear},
            {MSREventsV1_4.ErrorResponse.ContinueInput, ErrorResponse.ContinueInput},
            {MSREventsV1_4.ErrorResponse.Retry, ErrorResponse.Retry},
            {UnifiedPOS.MSR.V1_4.ErrorResponse.Clear, Microsoft.PointOfService.ErrorResponse.Clear},
            {UnifiedPOS.MSR.V1_4.ErrorResponse.ContinueInput, Microsoft.PointOfService.ErrorResponse.ContinueInput},
            {UnifiedPOS.MSR.V1_4.ErrorResponse.Retry, Microsoft.PointOfService.ErrorResponse.Retry},
        };
        #endregion
    }
}
