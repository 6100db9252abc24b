using System.Collections.Generic;
using UnifiedPOS.ElectronicValueRW.V1_4;
using TorteRo.Common;

namespace TorteRo.ElectronicValueRW
{
    /// <summary>
    /// Service Provider behavior that Providing the methods,properties and events of ElectronicValueRW.
    /// This class is specification compliance. 
    /// </summary>
    public partial class ElectronicValueRWServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.ElectronicValueRW.V1_4.ElectronicValueRW, System.IDisposable
    {
        /// <summary>
        /// Enum Conversion Dictionary
        /// </summary>
        private static Dictionary<System.Enum, System.Enum> Convert = new Dictionary<System.Enum, System.Enum>()
        {
            {Microsoft.PointOfService.PowerReporting.Advanced , UnifiedPOS.ElectronicValueRW.V1_4.PowerReporting.Advanced},
            {Microsoft.PointOfService.PowerReporting.None , UnifiedPOS.ElectronicValueRW.V1_4.PowerReporting.None},
            {Microsoft.PointOfService.PowerReporting.Standard, UnifiedPOS.ElectronicValueRW.V1_4.PowerReporting.Standard},
            {UnifiedPOS.ElectronicValueRW.V1_4.PowerReporting.Advanced,  Microsoft.PointOfService.PowerReporting.Advanced},
            {UnifiedPOS.ElectronicValueRW.V1_4.PowerReporting.None , Microsoft.PointOfService.PowerReporting.None},
            {UnifiedPOS.ElectronicValueRW.V1_4.PowerReporting.Standard, Microsoft.PointOfService.PowerReporting.Standard},
            {Microsoft.PointOfService.PowerNotification.Disabled, UnifiedPOS.ElectronicValueRW.V1_4.PowerNotification.Disabled},
            {Microsoft.PointOfService.PowerNotification.Enabled, UnifiedPOS.ElectronicValueRW.V1_4.PowerNotification.Enabled},
            {UnifiedPOS.ElectronicValueRW.V1_4.PowerNotification.Disabled, Microsoft.PointOfService.PowerNotification.Disabled},
            {UnifiedPOS.ElectronicValueRW.V1_4.PowerNotification.Enabled, Microsoft.PointOfService.PowerNotification.Enabled},
            {Microsoft.PointOfService.PowerState.Unknown,UnifiedPOS.ElectronicValueRW.V1_4.PowerState.Unknown},
            {Microsoft.PointOfService.PowerState.Online,UnifiedPOS.ElectronicValueRW.V1_4.PowerState.Online},
            {Microsoft.PointOfService.PowerState.Off,UnifiedPOS.ElectronicValueRW.V1_4.PowerState.Off},
            {Microsoft.PointOfService.PowerState.Offline,UnifiedPOS.ElectronicValueRW.V1_4.PowerState.Offline},
            {Microsoft.PointOfService.PowerState.OffOffline,UnifiedPOS.ElectronicValueRW.V1_4.PowerState.OffOffline},
            {UnifiedPOS.ElectronicValueRW.V1_4.PowerState.Unknown,Microsoft.PointOfService.PowerState.Unknown},
            {UnifiedPOS.ElectronicValueRW.V1_4.PowerState.Online,Microsoft.PointOfService.PowerState.Online},
            {UnifiedPOS.ElectronicValueRW.V1_4.PowerState.Off,Microsoft.PointOfService.PowerState.Off},
            {UnifiedPOS.ElectronicValueRW.V1_4.PowerState.Offline,Microsoft.PointOfService.PowerState.Offline},
            {UnifiedPOS.ElectronicValueRW.V1_4.PowerState.OffOffline,Microsoft.PointOfService.PowerState.OffOffline},
            {Microsoft.PointOfService.ControlState.Busy, UnifiedPOS.ElectronicValueRW.V1_4.ControlState.Busy},
            {Microsoft.PointOfService.ControlState.Closed,UnifiedPOS.ElectronicValueRW.V1_4.ControlState.Closed},
            {Microsoft.PointOfService.ControlState.Error,UnifiedPOS.ElectronicValueRW.V1_4.ControlState.Error},
            {Microsoft.PointOfService.ControlState.Idle,UnifiedPOS.ElectronicValueRW.V1_4.ControlState.Idle},
            {UnifiedPOS.ElectronicValueRW.V1_4.ControlState.Busy, Microsoft.PointOfService.ControlState.Busy},
            {UnifiedPOS.ElectronicValueRW.V1_4.ControlState.Closed,Microsoft.PointOfService.ControlState.Closed},
            {UnifiedPOS.ElectronicValueRW.V1_4.ControlState.Error,Microsoft.PointOfService.ControlState.Error},
            {UnifiedPOS.ElectronicValueRW.V1_4.ControlState.Idle,Microsoft.PointOfService.ControlState.Idle},
            {Microsoft.PointOfService.HealthCheckLevel.Internal,UnifiedPOS.ElectronicValueRW.V1_4.HealthCheckLevel.Internal},
            {Microsoft.PointOfService.HealthCheckLevel.External,UnifiedPOS.ElectronicValueRW.V1_4.HealthCheckLevel.External},
            {Microsoft.PointOfService.HealthCheckLevel.Interactive,UnifiedPOS.ElectronicValueRW.V1_4.HealthCheckLevel.Interactive},
            {UnifiedPOS.ElectronicValueRW.V1_4.HealthCheckLevel.Internal, Microsoft.PointOfService.HealthCheckLevel.Internal},
            {UnifiedPOS.ElectronicValueRW.V1_4.HealthCheckLevel.External, Microsoft.PointOfService.HealthCheckLevel.External},
            {UnifiedPOS.ElectronicValueRW.V1_4.HealthCheckLevel.Interactive,Microsoft.PointOfService.HealthCheckLevel.Interactive},
            {Microsoft.PointOfService.CompareFirmwareResult.Different, UnifiedPOS.ElectronicValueRW.V1_4.CompareFirmwareResult.Different},
            {Microsoft.PointOfService.CompareFirmwareResult.Newer, UnifiedPOS.ElectronicValueRW.V1_4.CompareFirmwareResult.Newer},
            {Microsoft.PointOfService.CompareFirmwareResult.Older, UnifiedPOS.ElectronicValueRW.V1_4.CompareFirmwareResult.Older},
            {Microsoft.PointOfService.CompareFirmwareResult.Same, UnifiedPOS.ElectronicValueRW.V1_4.CompareFirmwareResult.Same},
            {Microsoft.PointOfService.CompareFirmwareResult.Unknown, UnifiedPOS.ElectronicValueRW.V1_4.CompareFirmwareResult.Unknown},
            {UnifiedPOS.ElectronicValueRW.V1_4.CompareFirmwareResult.Different, Microsoft.PointOfService.CompareFirmwareResult.Different},
            {UnifiedPOS.ElectronicValueRW.V1_4.CompareFirmwareResult.Newer, Microsoft.PointOfService.CompareFirmwareResult.Newer},
            {UnifiedPOS.ElectronicValueRW.V1_4.CompareFirmwareResult.Older, Microsoft.PointOfService.CompareFirmwareResult.Older},
            {UnifiedPOS.ElectronicValueRW.V1_4.CompareFirmwareResult.Same, Microsoft.PointOfService.CompareFirmwareResult.Same},
            {UnifiedPOS.ElectronicValueRW.V1_4.CompareFirmwareResult.Unknown, Microsoft.PointOfService.CompareFirmwareResult.Unknown},
            {Microsoft.PointOfService.ErrorCode.Busy, UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Busy},
            {Microsoft.PointOfService.ErrorCode.Claimed, UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Claimed},
            {Microsoft.PointOfService.ErrorCode.Closed, UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Closed},
            {Microsoft.PointOfService.ErrorCode.Deprecated, UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Deprecated},
            {Microsoft.PointOfService.ErrorCode.Disabled, UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Disabled},
            {Microsoft.PointOfService.ErrorCode.Exists, UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Exists},
            {Microsoft.PointOfService.ErrorCode.Extended,UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Extended},
            {Microsoft.PointOfService.ErrorCode.Failure, UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Failure},
            {Microsoft.PointOfService.ErrorCode.Illegal, UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Illegal},
            {Microsoft.PointOfService.ErrorCode.NoExist, UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.NoExist},
            {Microsoft.PointOfService.ErrorCode.NoHardware, UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.NoHardware},
            {Microsoft.PointOfService.ErrorCode.NoService, UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.NoService},
            {Microsoft.PointOfService.ErrorCode.NotClaimed, UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.NotClaimed},
            {Microsoft.PointOfService.ErrorCode.Offline, UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Offline},
            {Microsoft.PointOfService.ErrorCode.Timeout, UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Timeout},
            {UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Busy, Microsoft.PointOfService.ErrorCode.Busy},
            {UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Claimed, Microsoft.PointOfService.ErrorCode.Claimed},
            {UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Closed, Microsoft.PointOfService.ErrorCode.Closed},
            {UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Deprecated, Microsoft.PointOfService.ErrorCode.Deprecated},
            {UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Disabled, Microsoft.PointOfService.ErrorCode.Disabled},
            {UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Exists, Microsoft.PointOfService.ErrorCode.Exists},
            {UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Extended, Microsoft.PointOfService.ErrorCode.Extended},
            {UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Failure, Microsoft.PointOfService.ErrorCode.Failure},
            {UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Illegal, Microsoft.PointOfService.ErrorCode.Illegal},
            {UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.NoExist, Microsoft.PointOfService.ErrorCode.NoExist},
            {UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.NoHardware, Microsoft.PointOfService.ErrorCode.NoHardware},
            {UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.NoService, Microsoft.PointOfService.ErrorCode.NoService},
            {UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.NotClaimed, Microsoft.PointOfService.ErrorCode.NotClaimed},
            {UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Offline, Microsoft.PointOfService.ErrorCode.Offline},
            {UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode.Timeout, Microsoft.PointOfService.ErrorCode.Timeout},
            {Microsoft.PointOfService.DetectionState.Cancel, UnifiedPOS.ElectronicValueRW.V1_4.DetectionState.Cancel},
            {Microsoft.PointOfService.DetectionState.Failure, UnifiedPOS.ElectronicValueRW.V1_4.DetectionState.Failure},
            {Microsoft.PointOfService.DetectionState.Start, UnifiedPOS.ElectronicValueRW.V1_4.DetectionState.Start},
            {Microsoft.PointOfService.DetectionState.Success, UnifiedPOS.ElectronicValueRW.V1_4.DetectionState.Success},
            {UnifiedPOS.ElectronicValueRW.V1_4.DetectionState.Cancel, Microsoft.PointOfService.DetectionState.Cancel},
            {UnifiedPOS.ElectronicValueRW.V1_4.DetectionState.Failure, Microsoft.PointOfService.DetectionState.Failure},
            {UnifiedPOS.ElectronicValueRW.V1_4.DetectionState.Start, Microsoft.PointOfService.DetectionState.Start},
            {UnifiedPOS.ElectronicValueRW.V1_4.DetectionState.Success, Microsoft.PointOfService.DetectionState.Success},
            {Microsoft.PointOfService.LogState.Full, UnifiedPOS.ElectronicValueRW.V1_4.LogState.Full},
            {Microsoft.PointOfService.LogState.NearFull, UnifiedPOS.ElectronicValueRW.V1_4.LogState.NearFull},
            {Microsoft.PointOfService.LogState.Ok, UnifiedPOS.ElectronicValueRW.V1_4.LogState.Ok},
            {UnifiedPOS.ElectronicValueRW.V1_4.LogState.Full, Microsoft.PointOfService.LogState.Full},
            {UnifiedPOS.ElectronicValueRW.V1_4.LogState.NearFull, Microsoft.PointOfService.LogState.NearFull},
            {UnifiedPOS.ElectronicValueRW.V1_4.LogState.Ok, Microsoft.PointOfService.LogState.Ok},
            {Microsoft.PointOfService.TransactionLogType.Reporting, UnifiedPOS.ElectronicValueRW.V1_4.TransactionLogType.Reporting},
            {Microsoft.PointOfService.TransactionLogType.Settlement, UnifiedPOS.ElectronicValueRW.V1_4.TransactionLogType.Settlement},
            {UnifiedPOS.ElectronicValueRW.V1_4.TransactionLogType.Reporting, Microsoft.PointOfService.TransactionLogType.Reporting},
            {UnifiedPOS.ElectronicValueRW.V1_4.TransactionLogType.Settlement, Microsoft.PointOfService.TransactionLogType.Settlement},
            {Microsoft.PointOfService.BeginDetectionType.Any, UnifiedPOS.ElectronicValueRW.V1_4.BeginDetectionType.Any},
            {Microsoft.PointOfService.BeginDetectionType.Specific, UnifiedPOS.ElectronicValueRW.V1_4.BeginDetectionType.Specific},
            {UnifiedPOS.ElectronicValueRW.V1_4.BeginDetectionType.Any, Microsoft.PointOfService.BeginDetectionType.Any},
            {UnifiedPOS.ElectronicValueRW.V1_4.BeginDetectionType.Specific, Microsoft.PointOfService.BeginDetectionType.Specific},
            {Microsoft.PointOfService.TransactionControl.Normal,UnifiedPOS.ElectronicValueRW.V1_4.TransactionControl.Normal},
            {Microsoft.PointOfService.TransactionControl.Transaction,UnifiedPOS.ElectronicValueRW.V1_4.TransactionControl.Transaction},
            {UnifiedPOS.ElectronicValueRW.V1_4.TransactionControl.Normal,Microsoft.PointOfService.TransactionControl.Normal},
            {UnifiedPOS.ElectronicValueRW.V1_4.TransactionControl.Transaction,Microsoft.PointOfService.TransactionControl.Transaction},
            {Microsoft.PointOfService.PinEntryType.Emergency, UnifiedPOS.ElectronicValueRW.V1_4.PINEntryType.Emergency},
            {Microsoft.PointOfService.PinEntryType.Encrypt, UnifiedPOS.ElectronicValueRW.V1_4.PINEntryType.Encrypt},
            {Microsoft.PointOfService.PinEntryType.Input,UnifiedPOS.ElectronicValueRW.V1_4.PINEntryType.Input},
            {Microsoft.PointOfService.PinEntryType.Offline, UnifiedPOS.ElectronicValueRW.V1_4.PINEntryType.Offline},
            {UnifiedPOS.ElectronicValueRW.V1_4.PINEntryType.Emergency, Microsoft.PointOfService.PinEntryType.Emergency},
            {UnifiedPOS.ElectronicValueRW.V1_4.PINEntryType.Encrypt, Microsoft.PointOfService.PinEntryType.Encrypt},
            {UnifiedPOS.ElectronicValueRW.V1_4.PINEntryType.Input, Microsoft.PointOfService.PinEntryType.Input},
            {UnifiedPOS.ElectronicValueRW.V1_4.PINEntryType.Offline, Microsoft.PointOfService.PinEntryType.Offline},
            {Microsoft.PointOfService.TrainingModeState.Off,UnifiedPOS.ElectronicValueRW.V1_4.TrainingModeState.Off},
            {Microsoft.PointOfService.TrainingModeState.On,UnifiedPOS.ElectronicValueRW.V1_4.TrainingModeState.On},
            {Microsoft.PointOfService.TrainingModeState.Virtual, UnifiedPOS.ElectronicValueRW.V1_4.TrainingModeState.Virtual},
            {UnifiedPOS.ElectronicValueRW.V1_4.TrainingModeState.Off,Microsoft.PointOfService.TrainingModeState.Off},
            {UnifiedPOS.ElectronicValueRW.V1_4.TrainingModeState.On,Microsoft.PointOfService.TrainingModeState.On},
            {UnifiedPOS.ElectronicValueRW.V1_4.TrainingModeState.Virtual, Microsoft.PointOfService.TrainingModeState.Virtual },
            {Microsoft.PointOfService.CatLogs.None, UnifiedPOS.ElectronicValueRW.V1_4.CATLogs.None},
            {Microsoft.PointOfService.CatLogs.Reporting, UnifiedPOS.ElectronicValueRW.V1_4.CATLogs.Reporting},
            {Microsoft.PointOfService.CatLogs.ReportingSettlement, UnifiedPOS.ElectronicValueRW.V1_4.CATLogs.ReportingSettlement},
            {Microsoft.PointOfService.CatLogs.Settlement, UnifiedPOS.ElectronicValueRW.V1_4.CATLogs.Settlement},
            {UnifiedPOS.ElectronicValueRW.V1_4.CATLogs.None, Microsoft.PointOfService.CatLogs.None},
            {UnifiedPOS.ElectronicValueRW.V1_4.CATLogs.Reporting, Microsoft.PointOfService.CatLogs.Reporting},
            {UnifiedPOS.ElectronicValueRW.V1_4.CATLogs.ReportingSettlement, Microsoft.PointOfService.CatLogs.ReportingSettlement},
            {UnifiedPOS.ElectronicValueRW.V1_4.CATLogs.Settlement, Microsoft.PointOfService.CatLogs.Settlement},
            {Microsoft.PointOfService.PaymentMedia.Credit, UnifiedPOS.ElectronicValueRW.V1_4.PaymentMedia.Credit},
            {Microsoft.PointOfService.PaymentMedia.Debit, UnifiedPOS.ElectronicValueRW.V1_4.PaymentMedia.Debit},
            {Microsoft.PointOfService.PaymentMedia.ElectronicMoney, UnifiedPOS.ElectronicValueRW.V1_4.PaymentMedia.ElectronicMoney},
            {Microsoft.PointOfService.PaymentMedia.Unspecified, UnifiedPOS.ElectronicValueRW.V1_4.PaymentMedia.Unspecified},
            {UnifiedPOS.ElectronicValueRW.V1_4.PaymentMedia.Credit, Microsoft.PointOfService.PaymentMedia.Credit},
            {UnifiedPOS.ElectronicValueRW.V1_4.PaymentMedia.Debit, Microsoft.PointOfService.PaymentMedia.Debit},
            {UnifiedPOS.ElectronicValueRW.V1_4.PaymentMedia.ElectronicMoney, Microsoft.PointOfService.PaymentMedia.ElectronicMoney},
            {UnifiedPOS.ElectronicValueRW.V1_4.PaymentMedia.Unspecified, Microsoft.PointOfService.PaymentMedia.Unspecified},
        };

        /// <summary>
        /// Event ENum Conversion Dictionary
        /// </summary>
        private static Dictionary<System.Enum, System.Enum> EventConvert = new Dictionary<System.Enum, System.Enum>()
        {
            {Microsoft.PointOfService.ErrorCode.Busy, UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorCode.Busy},
            {Microsoft.PointOfService.ErrorCode.Claimed, UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorCode.Claimed},
            {Microsoft.PointOfService.ErrorCode.Closed, UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorCode.Closed},
            {Microsoft.PointOfService.ErrorCode.Deprecated, UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorCode.Deprecated},
            {Microsoft.PointOfService.ErrorCode.Disabled, UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorCode.Disabled},
            {Microsoft.PointOfService.ErrorCode.Exists, UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorCode.Exists},
            {Microsoft.PointOfService.ErrorCode.Extended, UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorCode.Extended},
            {Microsoft.PointOfService.ErrorCode.Failure, UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorCode.Failure},
            {Microsoft.PointOfService.ErrorCode.Illegal, UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorCode.Illegal},
            {Microsoft.PointOfService.ErrorCode.NoExist, UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorCode.NoExist},
            {Microsoft.PointOfService.ErrorCode.NoHardware, UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorCode.NoHardware},
            {Microsoft.PointOfService.ErrorCode.NoService, UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorCode.NoService},
            {Microsoft.PointOfService.ErrorCode.NotClaimed, UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorCode.NotClaimed},
            {Microsoft.PointOfService.ErrorCode.Offline, UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorCode.Offline},
            {Microsoft.PointOfService.ErrorCode.Timeout, UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorCode.Timeout},
            {UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorCode.Busy, Microsoft.PointOfService.ErrorCode.Busy},
            {UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorCode.Claimed, Microsoft.PointOfService.ErrorCode.Claimed},
            {UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorCode.Closed, Microsoft.PointOfService.ErrorCode.Closed},
            {UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorCode.Deprecated, Microsoft.PointOfService.ErrorCode.Deprecated},
            {UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorCode.Disabled, Microsoft.PointOfService.ErrorCode.Disabled},
            {UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorCode.Exists, Microsoft.PointOfService.ErrorCode.Exists},
            {UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorCode.Extended, Microsoft.PointOfService.ErrorCode.Extended},
            {UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorCode.Failure, Microsoft.PointOfService.ErrorCode.Failure},
            {UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorCode.Illegal, Microsoft.PointOfService.ErrorCode.Illegal},
            {UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorCode.NoExist, Microsoft.PointOfService.ErrorCode.NoExist},
            {UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorCode.NoHardware, Microsoft.PointOfService.ErrorCode.NoHardware},
            {UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorCode.NoService, Microsoft.PointOfService.ErrorCode.NoService},
            {UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorCode.NotClaimed, Microsoft.PointOfService.ErrorCode.NotClaimed},
            {UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorCode.Offline, Microsoft.PointOfService.ErrorCode.Offline},
            {UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorCode.Timeout, Microsoft.PointOfService.ErrorCode.Timeout},
            {Microsoft.PointOfService.ErrorLocus.Input, UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorLocus.Input},
            {Microsoft.PointOfService.ErrorLocus.InputData, UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorLocus.InputData},
            {Microsoft.PointOfService.ErrorLocus.Output, UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorLocus.Output},
            {UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorLocus.Input, Microsoft.PointOfService.ErrorLocus.Input},
            {UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorLocus.InputData, Microsoft.PointOfService.ErrorLocus.InputData},
            {UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorLocus.Output, Microsoft.PointOfService.ErrorLocus.Output},
            {Microsoft.PointOfService.ErrorResponse.Clear, UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorResponse.Clear},
            {Microsoft.PointOfService.ErrorResponse.ContinueInput, UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorResponse.Continue},
            {Microsoft.PointOfService.ErrorResponse.Retry, UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorResponse.Retry},
            {UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorResponse.Clear, Microsoft.PointOfService.ErrorResponse.Clear},
            {UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorResponse.Continue, Microsoft.PointOfService.ErrorResponse.ContinueInput},
            {UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorResponse.Retry, Microsoft.PointOfService.ErrorResponse.Retry},
            {UnifiedPOS.ElectronicValueRW.V1_4.ErrorResponse.Clear, Microsoft.PointOfService.ErrorResponse.Clear},
            {UnifiedPOS.ElectronicValueRW.V1_4.ErrorResponse.Continue, Microsoft.PointOfService.ErrorResponse.ContinueInput},
            {UnifiedPOS.ElectronicValueRW.V1_4.ErrorResponse.Retry, Microsoft.PointOfService.ErrorResponse.Retry},
        };

        /// <summary>
        /// Explicit implementation of the web-service contract's GenerateConsumerID. Because it is
        /// explicit, it can only be reached through a reference typed as the contract interface,
        /// not as a public member of this class. The WCF service contract dispatches through that
        /// interface. The return value goes to the caller unchanged, with no translation through
        /// the Convert or EventConvert tables, because it is a string rather than an enum.
        /// </summary>
        string UnifiedPOS.ElectronicValueRW.V1_4.ElectronicValueRW.GenerateConsumerID()
        {
            // The base qualifier binds this call to the ServiceProviderBehavior implementation. A
            // same-named method added in another part of this partial class would hide the base
            // member, but it would not be picked up here. The call also cannot re-enter this
            // explicit interface method, since that method is not visible by its simple name
            // inside the class.
            return base.GenerateConsumerID();
        }
    }
}
