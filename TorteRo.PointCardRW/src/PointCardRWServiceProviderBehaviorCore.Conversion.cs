/*
 * Holds the enum translation tables that let the point card reader/writer service move between the
 * Microsoft.PointOfService enum types and the UnifiedPOS PointCardRW V1_4 contract types, plus one
 * explicit interface member. Two static dictionaries are shared by every instance of the partial
 * class. Each maps a boxed enum value from one library to the member with the same name in the
 * other. The table a caller picks decides whether a Microsoft error code turns into the
 * PointCardRW type or the PointCardRWEvents type. Both tables are built once, when the type is
 * initialized. GenerateConsumerID hands straight off to the base ServiceProviderBehavior.
 */
using System;
using System.Collections.Generic;
using TorteRo.Common;

namespace TorteRo.PointCardRW
{
    public partial class PointCardRWServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.PointCardRW.V1_4.PointCardRW, IDisposable
    {
        /// <summary>
        /// Keys and values are boxed enums, and Enum equality compares the type as well as the
        /// number. So Microsoft PowerState.Off and UnifiedPOS PowerState.Off are distinct keys even
        /// when their values match, which lets one dictionary hold both directions. A lookup must
        /// pass a value of the exact enum type, because a plain int or another enum type will not
        /// match. The result comes back as Enum and must be cast to the target type. The indexer
        /// throws KeyNotFoundException for any unlisted value. Rotation pairs run only from
        /// UnifiedPOS to Microsoft. A repeated key would make the initializer's Add throw during
        /// static initialization.
        /// </summary>
        private static Dictionary<Enum, Enum> Convert =
            new Dictionary<Enum, Enum>
            {
                { Microsoft.PointOfService.PowerReporting.Advanced, UnifiedPOS.PointCardRW.V1_4.PowerReporting.Advanced },
                { Microsoft.PointOfService.PowerReporting.None, UnifiedPOS.PointCardRW.V1_4.PowerReporting.None },
                { Microsoft.PointOfService.PowerReporting.Standard, UnifiedPOS.PointCardRW.V1_4.PowerReporting.Standard },

                { UnifiedPOS.PointCardRW.V1_4.PowerReporting.Advanced, Microsoft.PointOfService.PowerReporting.Advanced },
                { UnifiedPOS.PointCardRW.V1_4.PowerReporting.None, Microsoft.PointOfService.PowerReporting.None },
                { UnifiedPOS.PointCardRW.V1_4.PowerReporting.Standard, Microsoft.PointOfService.PowerReporting.Standard },

                { Microsoft.PointOfService.PowerNotification.Disabled, UnifiedPOS.PointCardRW.V1_4.PowerNotification.Disabled },
                { Microsoft.PointOfService.PowerNotification.Enabled, UnifiedPOS.PointCardRW.V1_4.PowerNotification.Enabled },

                { UnifiedPOS.PointCardRW.V1_4.PowerNotification.Disabled, Microsoft.PointOfService.PowerNotification.Disabled },
                { UnifiedPOS.PointCardRW.V1_4.PowerNotification.Enabled, Microsoft.PointOfService.PowerNotification.Enabled },

                { Microsoft.PointOfService.PowerState.Off, UnifiedPOS.PointCardRW.V1_4.PowerState.Off },
                { Microsoft.PointOfService.PowerState.Offline, UnifiedPOS.PointCardRW.V1_4.PowerState.Offline },
                { Microsoft.PointOfService.PowerState.OffOffline, UnifiedPOS.PointCardRW.V1_4.PowerState.OffOffline },
                { Microsoft.PointOfService.PowerState.Online, UnifiedPOS.PointCardRW.V1_4.PowerState.Online },
                { Microsoft.PointOfService.PowerState.Unknown, UnifiedPOS.PointCardRW.V1_4.PowerState.Unknown },

                { UnifiedPOS.PointCardRW.V1_4.PowerState.Off, Microsoft.PointOfService.PowerState.Off },
                { UnifiedPOS.PointCardRW.V1_4.PowerState.Offline, Microsoft.PointOfService.PowerState.Offline },
                { UnifiedPOS.PointCardRW.V1_4.PowerState.OffOffline, Microsoft.PointOfService.PowerState.OffOffline },
                { UnifiedPOS.PointCardRW.V1_4.PowerState.Online, Microsoft.PointOfService.PowerState.Online },
                { UnifiedPOS.PointCardRW.V1_4.PowerState.Unknown, Microsoft.PointOfService.PowerState.Unknown },

                { Microsoft.PointOfService.ControlState.Busy, UnifiedPOS.PointCardRW.V1_4.ControlState.Busy },
                { Microsoft.PointOfService.ControlState.Closed, UnifiedPOS.PointCardRW.V1_4.ControlState.Closed },
                { Microsoft.PointOfService.ControlState.Error, UnifiedPOS.PointCardRW.V1_4.ControlState.Error },
                { Microsoft.PointOfService.ControlState.Idle, UnifiedPOS.PointCardRW.V1_4.ControlState.Idle },

                { UnifiedPOS.PointCardRW.V1_4.ControlState.Busy, Microsoft.PointOfService.ControlState.Busy },
                { UnifiedPOS.PointCardRW.V1_4.ControlState.Closed, Microsoft.PointOfService.ControlState.Closed },
                { UnifiedPOS.PointCardRW.V1_4.ControlState.Error, Microsoft.PointOfService.ControlState.Error },
                { UnifiedPOS.PointCardRW.V1_4.ControlState.Idle, Microsoft.PointOfService.ControlState.Idle },

                { Microsoft.PointOfService.HealthCheckLevel.External, UnifiedPOS.PointCardRW.V1_4.HealthCheckLevel.External },
                { Microsoft.PointOfService.HealthCheckLevel.Interactive, UnifiedPOS.PointCardRW.V1_4.HealthCheckLevel.Interactive },
                { Microsoft.PointOfService.HealthCheckLevel.Internal, UnifiedPOS.PointCardRW.V1_4.HealthCheckLevel.Internal },

                { UnifiedPOS.PointCardRW.V1_4.HealthCheckLevel.External, Microsoft.PointOfService.HealthCheckLevel.External },
                { UnifiedPOS.PointCardRW.V1_4.HealthCheckLevel.Interactive, Microsoft.PointOfService.HealthCheckLevel.Interactive },
                { UnifiedPOS.PointCardRW.V1_4.HealthCheckLevel.Internal, Microsoft.PointOfService.HealthCheckLevel.Internal },

                { Microsoft.PointOfService.CompareFirmwareResult.Different, UnifiedPOS.PointCardRW.V1_4.CompareFirmwareResult.Different },
                { Microsoft.PointOfService.CompareFirmwareResult.Newer, UnifiedPOS.PointCardRW.V1_4.CompareFirmwareResult.Newer },
                { Microsoft.PointOfService.CompareFirmwareResult.Older, UnifiedPOS.PointCardRW.V1_4.CompareFirmwareResult.Older },
                { Microsoft.PointOfService.CompareFirmwareResult.Same, UnifiedPOS.PointCardRW.V1_4.CompareFirmwareResult.Same },
                { Microsoft.PointOfService.CompareFirmwareResult.Unknown, UnifiedPOS.PointCardRW.V1_4.CompareFirmwareResult.Unknown },

                { UnifiedPOS.PointCardRW.V1_4.CompareFirmwareResult.Different, Microsoft.PointOfService.CompareFirmwareResult.Different },
                { UnifiedPOS.PointCardRW.V1_4.CompareFirmwareResult.Newer, Microsoft.PointOfService.CompareFirmwareResult.Newer },
                { UnifiedPOS.PointCardRW.V1_4.CompareFirmwareResult.Older, Microsoft.PointOfService.CompareFirmwareResult.Older },
                { UnifiedPOS.PointCardRW.V1_4.CompareFirmwareResult.Same, Microsoft.PointOfService.CompareFirmwareResult.Same },
                { UnifiedPOS.PointCardRW.V1_4.CompareFirmwareResult.Unknown, Microsoft.PointOfService.CompareFirmwareResult.Unknown },

                { Microsoft.PointOfService.ErrorCode.Busy, UnifiedPOS.PointCardRW.V1_4.ErrorCode.Busy },
                { Microsoft.PointOfService.ErrorCode.Claimed, UnifiedPOS.PointCardRW.V1_4.ErrorCode.Claimed },
                { Microsoft.PointOfService.ErrorCode.Closed, UnifiedPOS.PointCardRW.V1_4.ErrorCode.Closed },
                { Microsoft.PointOfService.ErrorCode.Deprecated, UnifiedPOS.PointCardRW.V1_4.ErrorCode.Deprecated },
                { Microsoft.PointOfService.ErrorCode.Disabled, UnifiedPOS.PointCardRW.V1_4.ErrorCode.Disabled },
                { Microsoft.PointOfService.ErrorCode.Exists, UnifiedPOS.PointCardRW.V1_4.ErrorCode.Exists },
                { Microsoft.PointOfService.ErrorCode.Extended, UnifiedPOS.PointCardRW.V1_4.ErrorCode.Extended },
                { Microsoft.PointOfService.ErrorCode.Failure, UnifiedPOS.PointCardRW.V1_4.ErrorCode.Failure },
                { Microsoft.PointOfService.ErrorCode.Illegal, UnifiedPOS.PointCardRW.V1_4.ErrorCode.Illegal },
                { Microsoft.PointOfService.ErrorCode.NoExist, UnifiedPOS.PointCardRW.V1_4.ErrorCode.NoExist },
                { Microsoft.PointOfService.ErrorCode.NoHardware, UnifiedPOS.PointCardRW.V1_4.ErrorCode.NoHardware },
                { Microsoft.PointOfService.ErrorCode.NoService, UnifiedPOS.PointCardRW.V1_4.ErrorCode.NoService },
                { Microsoft.PointOfService.ErrorCode.NotClaimed, UnifiedPOS.PointCardRW.V1_4.ErrorCode.NotClaimed },
                { Microsoft.PointOfService.ErrorCode.Offline, UnifiedPOS.PointCardRW.V1_4.ErrorCode.Offline },
                { Microsoft.PointOfService.ErrorCode.Timeout, UnifiedPOS.PointCardRW.V1_4.ErrorCode.Timeout },

                { UnifiedPOS.PointCardRW.V1_4.ErrorCode.Busy, Microsoft.PointOfService.ErrorCode.Busy },
                { UnifiedPOS.PointCardRW.V1_4.ErrorCode.Claimed, Microsoft.PointOfService.ErrorCode.Claimed },
                { UnifiedPOS.PointCardRW.V1_4.ErrorCode.Closed, Microsoft.PointOfService.ErrorCode.Closed },
                { UnifiedPOS.PointCardRW.V1_4.ErrorCode.Deprecated, Microsoft.PointOfService.ErrorCode.Deprecated },
                { UnifiedPOS.PointCardRW.V1_4.ErrorCode.Disabled, Microsoft.PointOfService.ErrorCode.Disabled },
                { UnifiedPOS.PointCardRW.V1_4.ErrorCode.Exists, Microsoft.PointOfService.ErrorCode.Exists },
                { UnifiedPOS.PointCardRW.V1_4.ErrorCode.Extended, Microsoft.PointOfService.ErrorCode.Extended },
                { UnifiedPOS.PointCardRW.V1_4.ErrorCode.Failure, Microsoft.PointOfService.ErrorCode.Failure },
                { UnifiedPOS.PointCardRW.V1_4.ErrorCode.Illegal, Microsoft.PointOfService.ErrorCode.Illegal },
                { UnifiedPOS.PointCardRW.V1_4.ErrorCode.NoExist, Microsoft.PointOfService.ErrorCode.NoExist },
                { UnifiedPOS.PointCardRW.V1_4.ErrorCode.NoHardware, Microsoft.PointOfService.ErrorCode.NoHardware },
                { UnifiedPOS.PointCardRW.V1_4.ErrorCode.NoService, Microsoft.PointOfService.ErrorCode.NoService },
                { UnifiedPOS.PointCardRW.V1_4.ErrorCode.NotClaimed, Microsoft.PointOfService.ErrorCode.NotClaimed },
                { UnifiedPOS.PointCardRW.V1_4.ErrorCode.Offline, Microsoft.PointOfService.ErrorCode.Offline },
                { UnifiedPOS.PointCardRW.V1_4.ErrorCode.Timeout, Microsoft.PointOfService.ErrorCode.Timeout },

                { UnifiedPOS.PointCardRW.V1_4.PointCardState.InRW, Microsoft.PointOfService.PointCardState.InRW },
                { UnifiedPOS.PointCardRW.V1_4.PointCardState.NoCard, Microsoft.PointOfService.PointCardState.NoCard },
                { UnifiedPOS.PointCardRW.V1_4.PointCardState.Remaining, Microsoft.PointOfService.PointCardState.Remaining },
                { Microsoft.PointOfService.PointCardState.InRW, UnifiedPOS.PointCardRW.V1_4.PointCardState.InRW },
                { Microsoft.PointOfService.PointCardState.NoCard, UnifiedPOS.PointCardRW.V1_4.PointCardState.NoCard },
                { Microsoft.PointOfService.PointCardState.Remaining, UnifiedPOS.PointCardRW.V1_4.PointCardState.Remaining },

                { UnifiedPOS.PointCardRW.V1_4.PointCardAreas.Back, Microsoft.PointOfService.PointCardAreas.Back },
                { UnifiedPOS.PointCardRW.V1_4.PointCardAreas.Front, Microsoft.PointOfService.PointCardAreas.Front },
                { UnifiedPOS.PointCardRW.V1_4.PointCardAreas.Both, Microsoft.PointOfService.PointCardAreas.Both },
                { Microsoft.PointOfService.PointCardAreas.Back, UnifiedPOS.PointCardRW.V1_4.PointCardAreas.Back },
                { Microsoft.PointOfService.PointCardAreas.Front, UnifiedPOS.PointCardRW.V1_4.PointCardAreas.Front },
                { Microsoft.PointOfService.PointCardAreas.Both, UnifiedPOS.PointCardRW.V1_4.PointCardAreas.Both },

                { UnifiedPOS.PointCardRW.V1_4.MapMode.Dots, Microsoft.PointOfService.MapMode.Dots },
                { UnifiedPOS.PointCardRW.V1_4.MapMode.English, Microsoft.PointOfService.MapMode.English },
                { UnifiedPOS.PointCardRW.V1_4.MapMode.Metric, Microsoft.PointOfService.MapMode.Metric },
                { UnifiedPOS.PointCardRW.V1_4.MapMode.Twips, Microsoft.PointOfService.MapMode.Twips },
                { Microsoft.PointOfService.MapMode.Dots, UnifiedPOS.PointCardRW.V1_4.MapMode.Dots },
                { Microsoft.PointOfService.MapMode.English, UnifiedPOS.PointCardRW.V1_4.MapMode.English },
                { Microsoft.PointOfService.MapMode.Metric, UnifiedPOS.PointCardRW.V1_4.MapMode.Metric },
                { Microsoft.PointOfService.MapMode.Twips, UnifiedPOS.PointCardRW.V1_4.MapMode.Twips },

                { UnifiedPOS.PointCardRW.V1_4.Rotation.Left90, Microsoft.PointOfService.Rotation.Left90 },
                { UnifiedPOS.PointCardRW.V1_4.Rotation.Normal, Microsoft.PointOfService.Rotation.Normal },
                { UnifiedPOS.PointCardRW.V1_4.Rotation.Right90, Microsoft.PointOfService.Rotation.Right90 },
                { UnifiedPOS.PointCardRW.V1_4.Rotation.Rotate180, Microsoft.PointOfService.Rotation.Rotate180 },

                { UnifiedPOS.PointCardRW.V1_4.PointCardReadWriteState.Encode, Microsoft.PointOfService.PointCardReadWriteState.Encode },
                { UnifiedPOS.PointCardRW.V1_4.PointCardReadWriteState.End, Microsoft.PointOfService.PointCardReadWriteState.End },
                { UnifiedPOS.PointCardRW.V1_4.PointCardReadWriteState.Failure, Microsoft.PointOfService.PointCardReadWriteState.Failure },
                { UnifiedPOS.PointCardRW.V1_4.PointCardReadWriteState.Lrc, Microsoft.PointOfService.PointCardReadWriteState.Lrc },
                { UnifiedPOS.PointCardRW.V1_4.PointCardReadWriteState.Parity, Microsoft.PointOfService.PointCardReadWriteState.Parity },
                { UnifiedPOS.PointCardRW.V1_4.PointCardReadWriteState.Start, Microsoft.PointOfService.PointCardReadWriteState.Start },
                { UnifiedPOS.PointCardRW.V1_4.PointCardReadWriteState.Success, Microsoft.PointOfService.PointCardReadWriteState.Success },
                { UnifiedPOS.PointCardRW.V1_4.PointCardReadWriteState.Verify, Microsoft.PointOfService.PointCardReadWriteState.Verify },
                { Microsoft.PointOfService.PointCardReadWriteState.Encode, UnifiedPOS.PointCardRW.V1_4.PointCardReadWriteState.Encode },
                { Microsoft.PointOfService.PointCardReadWriteState.End, UnifiedPOS.PointCardRW.V1_4.PointCardReadWriteState.End },
                { Microsoft.PointOfService.PointCardReadWriteState.Failure, UnifiedPOS.PointCardRW.V1_4.PointCardReadWriteState.Failure },
                { Microsoft.PointOfService.PointCardReadWriteState.Lrc, UnifiedPOS.PointCardRW.V1_4.PointCardReadWriteState.Lrc },
                { Microsoft.PointOfService.PointCardReadWriteState.Parity, UnifiedPOS.PointCardRW.V1_4.PointCardReadWriteState.Parity },
                { Microsoft.PointOfService.PointCardReadWriteState.Start, UnifiedPOS.PointCardRW.V1_4.PointCardReadWriteState.Start },
                { Microsoft.PointOfService.PointCardReadWriteState.Success, UnifiedPOS.PointCardRW.V1_4.PointCardReadWriteState.Success },
                { Microsoft.PointOfService.PointCardReadWriteState.Verify, UnifiedPOS.PointCardRW.V1_4.PointCardReadWriteState.Verify }
            };

        /// <summary>
        /// This is kept apart from Convert because a key can have only one target, and Convert
        /// already sends Microsoft ErrorCode values to the PointCardRW namespace. Here the same
        /// Microsoft ErrorCode values go to the PointCardRWEvents namespace instead, so the table
        /// consulted chooses the destination. It also covers ErrorLocus and ErrorResponse, which
        /// Convert lacks, so those can be looked up only here. Both the PointCardRWEvents and
        /// PointCardRW ErrorResponse types map to Microsoft, since their types differ. A Microsoft
        /// ErrorResponse key, however, maps back only to the PointCardRWEvents version.
        /// </summary>
        private static Dictionary<Enum, Enum> EventConvert =
            new Dictionary<Enum, Enum>
        {
                { Microsoft.PointOfService.ErrorCode.Busy, UnifiedPOS.PointCardRWEvents.V1_4.ErrorCode.Busy },
                { Microsoft.PointOfService.ErrorCode.Claimed, UnifiedPOS.PointCardRWEvents.V1_4.ErrorCode.Claimed },
                { Microsoft.PointOfService.ErrorCode.Closed, UnifiedPOS.PointCardRWEvents.V1_4.ErrorCode.Closed },
                { Microsoft.PointOfService.ErrorCode.Deprecated, UnifiedPOS.PointCardRWEvents.V1_4.ErrorCode.Deprecated },
                { Microsoft.PointOfService.ErrorCode.Disabled, UnifiedPOS.PointCardRWEvents.V1_4.ErrorCode.Disabled },
                { Microsoft.PointOfService.ErrorCode.Exists, UnifiedPOS.PointCardRWEvents.V1_4.ErrorCode.Exists },
                { Microsoft.PointOfService.ErrorCode.Extended, UnifiedPOS.PointCardRWEvents.V1_4.ErrorCode.Extended },
                { Microsoft.PointOfService.ErrorCode.Failure, UnifiedPOS.PointCardRWEvents.V1_4.ErrorCode.Failure },
                { Microsoft.PointOfService.ErrorCode.Illegal, UnifiedPOS.PointCardRWEvents.V1_4.ErrorCode.Illegal },
                { Microsoft.PointOfService.ErrorCode.NoExist, UnifiedPOS.PointCardRWEvents.V1_4.ErrorCode.NoExist },
                { Microsoft.PointOfService.ErrorCode.NoHardware, UnifiedPOS.PointCardRWEvents.V1_4.ErrorCode.NoHardware },
                { Microsoft.PointOfService.ErrorCode.NoService, UnifiedPOS.PointCardRWEvents.V1_4.ErrorCode.NoService },
                { Microsoft.PointOfService.ErrorCode.NotClaimed, UnifiedPOS.PointCardRWEvents.V1_4.ErrorCode.NotClaimed },
                { Microsoft.PointOfService.ErrorCode.Offline, UnifiedPOS.PointCardRWEvents.V1_4.ErrorCode.Offline },
                { Microsoft.PointOfService.ErrorCode.Timeout, UnifiedPOS.PointCardRWEvents.V1_4.ErrorCode.Timeout },

                { UnifiedPOS.PointCardRWEvents.V1_4.ErrorCode.Busy, Microsoft.PointOfService.ErrorCode.Busy },
                { UnifiedPOS.PointCardRWEvents.V1_4.ErrorCode.Claimed, Microsoft.PointOfService.ErrorCode.Claimed },
                { UnifiedPOS.PointCardRWEvents.V1_4.ErrorCode.Closed, Microsoft.PointOfService.ErrorCode.Closed },
                { UnifiedPOS.PointCardRWEvents.V1_4.ErrorCode.Deprecated, Microsoft.PointOfService.ErrorCode.Deprecated },
                { UnifiedPOS.PointCardRWEvents.V1_4.ErrorCode.Disabled, Microsoft.PointOfService.ErrorCode.Disabled },
                { UnifiedPOS.PointCardRWEvents.V1_4.ErrorCode.Exists, Microsoft.PointOfService.ErrorCode.Exists },
                { UnifiedPOS.PointCardRWEvents.V1_4.ErrorCode.Extended, Microsoft.PointOfService.ErrorCode.Extended },
                { UnifiedPOS.PointCardRWEvents.V1_4.ErrorCode.Failure, Microsoft.PointOfService.ErrorCode.Failure },
                { UnifiedPOS.PointCardRWEvents.V1_4.ErrorCode.Illegal, Microsoft.PointOfService.ErrorCode.Illegal },
                { UnifiedPOS.PointCardRWEvents.V1_4.ErrorCode.NoExist, Microsoft.PointOfService.ErrorCode.NoExist },
                { UnifiedPOS.PointCardRWEvents.V1_4.ErrorCode.NoHardware, Microsoft.PointOfService.ErrorCode.NoHardware },
                { UnifiedPOS.PointCardRWEvents.V1_4.ErrorCode.NoService, Microsoft.PointOfService.ErrorCode.NoService },
                { UnifiedPOS.PointCardRWEvents.V1_4.ErrorCode.NotClaimed, Microsoft.PointOfService.ErrorCode.NotClaimed },
                { UnifiedPOS.PointCardRWEvents.V1_4.ErrorCode.Offline, Microsoft.PointOfService.ErrorCode.Offline },
                { UnifiedPOS.PointCardRWEvents.V1_4.ErrorCode.Timeout, Microsoft.PointOfService.ErrorCode.Timeout },

                { Microsoft.PointOfService.ErrorLocus.Input , UnifiedPOS.PointCardRWEvents.V1_4.ErrorLocus.Input},
                { Microsoft.PointOfService.ErrorLocus.InputData, UnifiedPOS.PointCardRWEvents.V1_4.ErrorLocus.InputData },
                { Microsoft.PointOfService.ErrorLocus.Output, UnifiedPOS.PointCardRWEvents.V1_4.ErrorLocus.Output },

                { UnifiedPOS.PointCardRWEvents.V1_4.ErrorLocus.Input , Microsoft.PointOfService.ErrorLocus.Input},
                { UnifiedPOS.PointCardRWEvents.V1_4.ErrorLocus.InputData, Microsoft.PointOfService.ErrorLocus.InputData },
                { UnifiedPOS.PointCardRWEvents.V1_4.ErrorLocus.Output, Microsoft.PointOfService.ErrorLocus.Output },

                { Microsoft.PointOfService.ErrorResponse.Clear, UnifiedPOS.PointCardRWEvents.V1_4.ErrorResponse.Clear },
                { Microsoft.PointOfService.ErrorResponse.ContinueInput, UnifiedPOS.PointCardRWEvents.V1_4.ErrorResponse.ContinueInput },
                { Microsoft.PointOfService.ErrorResponse.Retry, UnifiedPOS.PointCardRWEvents.V1_4.ErrorResponse.Retry },

                { UnifiedPOS.PointCardRWEvents.V1_4.ErrorResponse.Clear, Microsoft.PointOfService.ErrorResponse.Clear },
                { UnifiedPOS.PointCardRWEvents.V1_4.ErrorResponse.ContinueInput, Microsoft.PointOfService.ErrorResponse.ContinueInput },
                { UnifiedPOS.PointCardRWEvents.V1_4.ErrorResponse.Retry, Microsoft.PointOfService.ErrorResponse.Retry },
                { UnifiedPOS.PointCardRW.V1_4.ErrorResponse.Clear, Microsoft.PointOfService.ErrorResponse.Clear },
                { UnifiedPOS.PointCardRW.V1_4.ErrorResponse.ContinueInput, Microsoft.PointOfService.ErrorResponse.ContinueInput },
                { UnifiedPOS.PointCardRW.V1_4.ErrorResponse.Retry, Microsoft.PointOfService.ErrorResponse.Retry },
        };

        /// <summary>
        /// This is an explicit interface implementation, so callers reach it only through a
        /// UnifiedPOS PointCardRW interface reference, not as a public member of the class.
        /// </summary>
        string UnifiedPOS.PointCardRW.V1_4.PointCardRW.GenerateConsumerID()
        {
            // Calling through base binds directly to the ServiceProviderBehavior method and
            // returns its ID unchanged, so any same-named member declared in this class is
            // bypassed.
            return base.GenerateConsumerID();
        }
    }
}
