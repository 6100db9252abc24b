/*
 * Two static lookup tables, shared by every instance, translate enumeration values between the
 * Microsoft.PointOfService types and the UnifiedPOS V1_4 contract types in both directions. Keys
 * and values are stored as boxed Enum, and Enum equality compares both type and value, so
 * Microsoft.PointOfService.ErrorCode.Busy and UnifiedPOS.POSPrinter.V1_4.ErrorCode.Busy are
 * distinct keys. A caller gets back an Enum and must cast it to the target type. A value with no
 * entry, such as an unlisted combination of flags, is not found: the indexer throws
 * KeyNotFoundException. Since the initializers call Add, a repeated key throws while the type
 * initializes.
 */
using System.ServiceModel;
using System.Collections.Generic;

using Microsoft.PointOfService;
using System;
using TorteRo.Common;

namespace TorteRo.POSPrinter
{
    public partial class POSPrinterServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.POSPrinter.V1_4.POSPrinter, IDisposable
    {
        // Define a dictionary here that will help us convert enumerations from one
	    // namespace to another.
	    protected static Dictionary<Enum, Enum> Convert = new Dictionary<Enum, Enum>
        {
            // Convert PowerReporting
	        { Microsoft.PointOfService.PowerReporting.Standard, UnifiedPOS.POSPrinter.V1_4.PowerReporting.Standard },
	        { Microsoft.PointOfService.PowerReporting.Advanced, UnifiedPOS.POSPrinter.V1_4.PowerReporting.Advanced },
	        { Microsoft.PointOfService.PowerReporting.None, UnifiedPOS.POSPrinter.V1_4.PowerReporting.None },
	        { UnifiedPOS.POSPrinter.V1_4.PowerReporting.Advanced, Microsoft.PointOfService.PowerReporting.Advanced },
	        { UnifiedPOS.POSPrinter.V1_4.PowerReporting.Standard, Microsoft.PointOfService.PowerReporting.Standard },
	        { UnifiedPOS.POSPrinter.V1_4.PowerReporting.None, Microsoft.PointOfService.PowerReporting.None },

            // Convert PowerNotification
	        { Microsoft.PointOfService.PowerNotification.Enabled, UnifiedPOS.POSPrinter.V1_4.PowerNotification.Enabled },
	        { Microsoft.PointOfService.PowerNotification.Disabled, UnifiedPOS.POSPrinter.V1_4.PowerNotification.Disabled },
	        { UnifiedPOS.POSPrinter.V1_4.PowerNotification.Enabled, Microsoft.PointOfService.PowerNotification.Enabled },
	        { UnifiedPOS.POSPrinter.V1_4.PowerNotification.Disabled, Microsoft.PointOfService.PowerNotification.Disabled },

            // Convert PowerState
	        { Microsoft.PointOfService.PowerState.Off, UnifiedPOS.POSPrinter.V1_4.PowerState.Off },
	        { Microsoft.PointOfService.PowerState.Offline, UnifiedPOS.POSPrinter.V1_4.PowerState.Offline },
	        { Microsoft.PointOfService.PowerState.OffOffline, UnifiedPOS.POSPrinter.V1_4.PowerState.OffOffline },
	        { Microsoft.PointOfService.PowerState.Online, UnifiedPOS.POSPrinter.V1_4.PowerState.Online },
	        { Microsoft.PointOfService.PowerState.Unknown, UnifiedPOS.POSPrinter.V1_4.PowerState.Unknown },
	        { UnifiedPOS.POSPrinter.V1_4.PowerState.Off, Microsoft.PointOfService.PowerState.Off },
	        { UnifiedPOS.POSPrinter.V1_4.PowerState.Offline, Microsoft.PointOfService.PowerState.Offline },
	        { UnifiedPOS.POSPrinter.V1_4.PowerState.OffOffline, Microsoft.PointOfService.PowerState.OffOffline },
	        { UnifiedPOS.POSPrinter.V1_4.PowerState.Online, Microsoft.PointOfService.PowerState.Online },
	        { UnifiedPOS.POSPrinter.V1_4.PowerState.Unknown, Microsoft.PointOfService.PowerState.Unknown },

            // Convert ControlState
            { Microsoft.PointOfService.ControlState.Busy, UnifiedPOS.POSPrinter.V1_4.ControlState.Busy },
            { Microsoft.PointOfService.ControlState.Closed, UnifiedPOS.POSPrinter.V1_4.ControlState.Closed },
            { Microsoft.PointOfService.ControlState.Error, UnifiedPOS.POSPrinter.V1_4.ControlState.Error },
            { Microsoft.PointOfService.ControlState.Idle, UnifiedPOS.POSPrinter.V1_4.ControlState.Idle },
            { UnifiedPOS.POSPrinter.V1_4.ControlState.Busy, Microsoft.PointOfService.ControlState.Busy },
            { UnifiedPOS.POSPrinter.V1_4.ControlState.Closed, Microsoft.PointOfService.ControlState.Closed },
            { UnifiedPOS.POSPrinter.V1_4.ControlState.Error, Microsoft.PointOfService.ControlState.Error },
            { UnifiedPOS.POSPrinter.V1_4.ControlState.Idle, Microsoft.PointOfService.ControlState.Idle },

            // Convert HealthCheckLevel
            { Microsoft.PointOfService.HealthCheckLevel.External, UnifiedPOS.POSPrinter.V1_4.HealthCheckLevel.External },
            { Microsoft.PointOfService.HealthCheckLevel.Internal, UnifiedPOS.POSPrinter.V1_4.HealthCheckLevel.Internal },
            { Microsoft.PointOfService.HealthCheckLevel.Interactive, UnifiedPOS.POSPrinter.V1_4.HealthCheckLevel.Interactive },
            { UnifiedPOS.POSPrinter.V1_4.HealthCheckLevel.External, Microsoft.PointOfService.HealthCheckLevel.External },
            { UnifiedPOS.POSPrinter.V1_4.HealthCheckLevel.Internal, Microsoft.PointOfService.HealthCheckLevel.Internal },
            { UnifiedPOS.POSPrinter.V1_4.HealthCheckLevel.Interactive, Microsoft.PointOfService.HealthCheckLevel.Interactive },

            // Convert CompareFirmwareResult
            { Microsoft.PointOfService.CompareFirmwareResult.Different, UnifiedPOS.POSPrinter.V1_4.CompareFirmwareResult.Different },
            { Microsoft.PointOfService.CompareFirmwareResult.Newer, UnifiedPOS.POSPrinter.V1_4.CompareFirmwareResult.Newer },
            { Microsoft.PointOfService.CompareFirmwareResult.Older, UnifiedPOS.POSPrinter.V1_4.CompareFirmwareResult.Older },
            { Microsoft.PointOfService.CompareFirmwareResult.Same, UnifiedPOS.POSPrinter.V1_4.CompareFirmwareResult.Same },
            { Microsoft.PointOfService.CompareFirmwareResult.Unknown, UnifiedPOS.POSPrinter.V1_4.CompareFirmwareResult.Unknown },
            { UnifiedPOS.POSPrinter.V1_4.CompareFirmwareResult.Different, Microsoft.PointOfService.CompareFirmwareResult.Different },
            { UnifiedPOS.POSPrinter.V1_4.CompareFirmwareResult.Newer, Microsoft.PointOfService.CompareFirmwareResult.Newer },
            { UnifiedPOS.POSPrinter.V1_4.CompareFirmwareResult.Older, Microsoft.PointOfService.CompareFirmwareResult.Older },
            { UnifiedPOS.POSPrinter.V1_4.CompareFirmwareResult.Same, Microsoft.PointOfService.CompareFirmwareResult.Same },
            { UnifiedPOS.POSPrinter.V1_4.CompareFirmwareResult.Unknown, Microsoft.PointOfService.CompareFirmwareResult.Unknown },

            // Convert ErrorCode
            { Microsoft.PointOfService.ErrorCode.Busy, UnifiedPOS.POSPrinter.V1_4.ErrorCode.Busy },
            { Microsoft.PointOfService.ErrorCode.Claimed, UnifiedPOS.POSPrinter.V1_4.ErrorCode.Claimed },
            { Microsoft.PointOfService.ErrorCode.Closed, UnifiedPOS.POSPrinter.V1_4.ErrorCode.Closed },
            { Microsoft.PointOfService.ErrorCode.Deprecated, UnifiedPOS.POSPrinter.V1_4.ErrorCode.Deprecated },
            { Microsoft.PointOfService.ErrorCode.Disabled, UnifiedPOS.POSPrinter.V1_4.ErrorCode.Disabled },
            { Microsoft.PointOfService.ErrorCode.Exists, UnifiedPOS.POSPrinter.V1_4.ErrorCode.Exists },
            { Microsoft.PointOfService.ErrorCode.Extended, UnifiedPOS.POSPrinter.V1_4.ErrorCode.Extended },
            { Microsoft.PointOfService.ErrorCode.Failure, UnifiedPOS.POSPrinter.V1_4.ErrorCode.Failure },
            { Microsoft.PointOfService.ErrorCode.Illegal, UnifiedPOS.POSPrinter.V1_4.ErrorCode.Illegal },
            { Microsoft.PointOfService.ErrorCode.NoExist, UnifiedPOS.POSPrinter.V1_4.ErrorCode.NoExist },
            { Microsoft.PointOfService.ErrorCode.NoHardware, UnifiedPOS.POSPrinter.V1_4.ErrorCode.NoHardware },
            { Microsoft.PointOfService.ErrorCode.NoService, UnifiedPOS.POSPrinter.V1_4.ErrorCode.NoService },
            { Microsoft.PointOfService.ErrorCode.NotClaimed, UnifiedPOS.POSPrinter.V1_4.ErrorCode.NotClaimed },
            { Microsoft.PointOfService.ErrorCode.Offline, UnifiedPOS.POSPrinter.V1_4.ErrorCode.Offline },
            { Microsoft.PointOfService.ErrorCode.Timeout, UnifiedPOS.POSPrinter.V1_4.ErrorCode.Timeout },
            { UnifiedPOS.POSPrinter.V1_4.ErrorCode.Busy, Microsoft.PointOfService.ErrorCode.Busy },
            { UnifiedPOS.POSPrinter.V1_4.ErrorCode.Claimed, Microsoft.PointOfService.ErrorCode.Claimed },
            { UnifiedPOS.POSPrinter.V1_4.ErrorCode.Closed, Microsoft.PointOfService.ErrorCode.Closed },
            { UnifiedPOS.POSPrinter.V1_4.ErrorCode.Deprecated, Microsoft.PointOfService.ErrorCode.Deprecated },
            { UnifiedPOS.POSPrinter.V1_4.ErrorCode.Disabled, Microsoft.PointOfService.ErrorCode.Disabled },
            { UnifiedPOS.POSPrinter.V1_4.ErrorCode.Exists, Microsoft.PointOfService.ErrorCode.Exists },
            { UnifiedPOS.POSPrinter.V1_4.ErrorCode.Extended, Microsoft.PointOfService.ErrorCode.Extended },
            { UnifiedPOS.POSPrinter.V1_4.ErrorCode.Failure, Microsoft.PointOfService.ErrorCode.Failure },
            { UnifiedPOS.POSPrinter.V1_4.ErrorCode.Illegal, Microsoft.PointOfService.ErrorCode.Illegal },
            { UnifiedPOS.POSPrinter.V1_4.ErrorCode.NoExist, Microsoft.PointOfService.ErrorCode.NoExist },
            { UnifiedPOS.POSPrinter.V1_4.ErrorCode.NoHardware, Microsoft.PointOfService.ErrorCode.NoHardware },
            { UnifiedPOS.POSPrinter.V1_4.ErrorCode.NoService, Microsoft.PointOfService.ErrorCode.NoService },
            { UnifiedPOS.POSPrinter.V1_4.ErrorCode.NotClaimed, Microsoft.PointOfService.ErrorCode.NotClaimed },
            { UnifiedPOS.POSPrinter.V1_4.ErrorCode.Offline, Microsoft.PointOfService.ErrorCode.Offline },
            { UnifiedPOS.POSPrinter.V1_4.ErrorCode.Timeout, Microsoft.PointOfService.ErrorCode.Timeout },

            // Convert CharacterSetCapability
            { Microsoft.PointOfService.CharacterSetCapability.Alpha, UnifiedPOS.POSPrinter.V1_4.CharacterSetCapability.Alpha },
            { Microsoft.PointOfService.CharacterSetCapability.Ascii, UnifiedPOS.POSPrinter.V1_4.CharacterSetCapability.Ascii },
            { Microsoft.PointOfService.CharacterSetCapability.Kana, UnifiedPOS.POSPrinter.V1_4.CharacterSetCapability.Kana },
            { Microsoft.PointOfService.CharacterSetCapability.Kanji, UnifiedPOS.POSPrinter.V1_4.CharacterSetCapability.Kanji },
            { Microsoft.PointOfService.CharacterSetCapability.Unicode, UnifiedPOS.POSPrinter.V1_4.CharacterSetCapability.Unicode },
            { UnifiedPOS.POSPrinter.V1_4.CharacterSetCapability.Alpha, Microsoft.PointOfService.CharacterSetCapability.Alpha },
            { UnifiedPOS.POSPrinter.V1_4.CharacterSetCapability.Ascii, Microsoft.PointOfService.CharacterSetCapability.Ascii },
            { UnifiedPOS.POSPrinter.V1_4.CharacterSetCapability.Kana, Microsoft.PointOfService.CharacterSetCapability.Kana },
            { UnifiedPOS.POSPrinter.V1_4.CharacterSetCapability.Kanji, Microsoft.PointOfService.CharacterSetCapability.Kanji },
            { UnifiedPOS.POSPrinter.V1_4.CharacterSetCapability.Unicode, Microsoft.PointOfService.CharacterSetCapability.Unicode },

            // Convert PrinterCartridgeNotify
            { Microsoft.PointOfService.PrinterCartridgeNotify.Disabled, UnifiedPOS.POSPrinter.V1_4.PrinterCartridgeNotify.Disabled },
            { Microsoft.PointOfService.PrinterCartridgeNotify.Enabled, UnifiedPOS.POSPrinter.V1_4.PrinterCartridgeNotify.Enabled },
            { UnifiedPOS.POSPrinter.V1_4.PrinterCartridgeNotify.Disabled, Microsoft.PointOfService.PrinterCartridgeNotify.Disabled },
            { UnifiedPOS.POSPrinter.V1_4.PrinterCartridgeNotify.Enabled, Microsoft.PointOfService.PrinterCartridgeNotify.Enabled },

            // Convert PrinterErrorLevel
            { Microsoft.PointOfService.PrinterErrorLevel.Recoverable, UnifiedPOS.POSPrinter.V1_4.PrinterErrorLevel.Recoverable },
            { Microsoft.PointOfService.PrinterErrorLevel.Fatal, UnifiedPOS.POSPrinter.V1_4.PrinterErrorLevel.Fatal },
            { Microsoft.PointOfService.PrinterErrorLevel.None, UnifiedPOS.POSPrinter.V1_4.PrinterErrorLevel.None },
            { UnifiedPOS.POSPrinter.V1_4.PrinterErrorLevel.Recoverable, Microsoft.PointOfService.PrinterErrorLevel.Recoverable },
            { UnifiedPOS.POSPrinter.V1_4.PrinterErrorLevel.Fatal, Microsoft.PointOfService.PrinterErrorLevel.Fatal },
            { UnifiedPOS.POSPrinter.V1_4.PrinterErrorLevel.None, Microsoft.PointOfService.PrinterErrorLevel.None },

            // Convert PrinterStation
            { Microsoft.PointOfService.PrinterStation.Receipt, UnifiedPOS.POSPrinter.V1_4.PrinterStation.Receipt },
            { Microsoft.PointOfService.PrinterStation.Journal, UnifiedPOS.POSPrinter.V1_4.PrinterStation.Journal },
            { Microsoft.PointOfService.PrinterStation.Slip, UnifiedPOS.POSPrinter.V1_4.PrinterStation.Slip },
            { Microsoft.PointOfService.PrinterStation.TwoReceiptJournal, UnifiedPOS.POSPrinter.V1_4.PrinterStation.TwoReceiptJournal },
            { Microsoft.PointOfService.PrinterStation.TwoSlipJournal, UnifiedPOS.POSPrinter.V1_4.PrinterStation.TwoSlipJournal },
            { Microsoft.PointOfService.PrinterStation.TwoReceiptSlip, UnifiedPOS.POSPrinter.V1_4.PrinterStation.TwoReceiptSlip },
            { UnifiedPOS.POSPrinter.V1_4.PrinterStation.Receipt, Microsoft.PointOfService.PrinterStation.Receipt },
            { UnifiedPOS.POSPrinter.V1_4.PrinterStation.Journal, Microsoft.PointOfService.PrinterStation.Journal },
            { UnifiedPOS.POSPrinter.V1_4.PrinterStation.Slip, Microsoft.PointOfService.PrinterStation.Slip },
            { UnifiedPOS.POSPrinter.V1_4.PrinterStation.TwoReceiptJournal, Microsoft.PointOfService.PrinterStation.TwoReceiptJournal },
            { UnifiedPOS.POSPrinter.V1_4.PrinterStation.TwoSlipJournal, Microsoft.PointOfService.PrinterStation.TwoSlipJournal },
            { UnifiedPOS.POSPrinter.V1_4.PrinterStation.TwoReceiptSlip, Microsoft.PointOfService.PrinterStation.TwoReceiptSlip },

            // Convert MapMode
            { Microsoft.PointOfService.MapMode.Dots, UnifiedPOS.POSPrinter.V1_4.MapMode.Dots },
            { Microsoft.PointOfService.MapMode.Metric, UnifiedPOS.POSPrinter.V1_4.MapMode.Metric },
            { Microsoft.PointOfService.MapMode.English, UnifiedPOS.POSPrinter.V1_4.MapMode.English },
            { Microsoft.PointOfService.MapMode.Twips, UnifiedPOS.POSPrinter.V1_4.MapMode.Twips },
            { UnifiedPOS.POSPrinter.V1_4.MapMode.Dots, Microsoft.PointOfService.MapMode.Dots },
            { UnifiedPOS.POSPrinter.V1_4.MapMode.Metric, Microsoft.PointOfService.MapMode.Metric },
            { UnifiedPOS.POSPrinter.V1_4.MapMode.English, Microsoft.PointOfService.MapMode.English },
            { UnifiedPOS.POSPrinter.V1_4.MapMode.Twips, Microsoft.PointOfService.MapMode.Twips },

            // Convert PageModePrintDirection
            { Microsoft.PointOfService.PageModePrintDirection.BottomToTop, UnifiedPOS.POSPrinter.V1_4.PageModePrintDirection.BottomToTop },
            { Microsoft.PointOfService.PageModePrintDirection.LeftToRight, UnifiedPOS.POSPrinter.V1_4.PageModePrintDirection.LeftToRight },
            { Microsoft.PointOfService.PageModePrintDirection.RightToLeft, UnifiedPOS.POSPrinter.V1_4.PageModePrintDirection.RightToLeft },
            { Microsoft.PointOfService.PageModePrintDirection.TopToBottom, UnifiedPOS.POSPrinter.V1_4.PageModePrintDirection.TopToBottom },
            { UnifiedPOS.POSPrinter.V1_4.PageModePrintDirection.BottomToTop, Microsoft.PointOfService.PageModePrintDirection.BottomToTop },
            { UnifiedPOS.POSPrinter.V1_4.PageModePrintDirection.LeftToRight, Microsoft.PointOfService.PageModePrintDirection.LeftToRight },
            { UnifiedPOS.POSPrinter.V1_4.PageModePrintDirection.RightToLeft, Microsoft.PointOfService.PageModePrintDirection.RightToLeft },
            { UnifiedPOS.POSPrinter.V1_4.PageModePrintDirection.TopToBottom, Microsoft.PointOfService.PageModePrintDirection.TopToBottom },

            // Convert Rotation
            { Microsoft.PointOfService.Rotation.Left90, UnifiedPOS.POSPrinter.V1_4.Rotation.Left90 },
            { Microsoft.PointOfService.Rotation.Normal, UnifiedPOS.POSPrinter.V1_4.Rotation.Normal },
            { Microsoft.PointOfService.Rotation.Right90, UnifiedPOS.POSPrinter.V1_4.Rotation.Right90 },
            { Microsoft.PointOfService.Rotation.Rotate180, UnifiedPOS.POSPrinter.V1_4.Rotation.Rotate180 },
            { UnifiedPOS.POSPrinter.V1_4.Rotation.Left90, Microsoft.PointOfService.Rotation.Left90 },
            { UnifiedPOS.POSPrinter.V1_4.Rotation.Normal, Microsoft.PointOfService.Rotation.Normal },
            { UnifiedPOS.POSPrinter.V1_4.Rotation.Right90, Microsoft.PointOfService.Rotation.Right90 },
            { UnifiedPOS.POSPrinter.V1_4.Rotation.Rotate180, Microsoft.PointOfService.Rotation.Rotate180 },

            // Convert PrinterCartridgeStates
            { Microsoft.PointOfService.PrinterCartridgeStates.Cleaning, UnifiedPOS.POSPrinter.V1_4.PrinterCartridgeStates.Cleaning },
            { Microsoft.PointOfService.PrinterCartridgeStates.Empty, UnifiedPOS.POSPrinter.V1_4.PrinterCartridgeStates.Empty },
            { Microsoft.PointOfService.PrinterCartridgeStates.NearEnd, UnifiedPOS.POSPrinter.V1_4.PrinterCartridgeStates.NearEnd },
            { Microsoft.PointOfService.PrinterCartridgeStates.OK, UnifiedPOS.POSPrinter.V1_4.PrinterCartridgeStates.OK },
            { Microsoft.PointOfService.PrinterCartridgeStates.Removed, UnifiedPOS.POSPrinter.V1_4.PrinterCartridgeStates.Removed },
            { Microsoft.PointOfService.PrinterCartridgeStates.Unknown, UnifiedPOS.POSPrinter.V1_4.PrinterCartridgeStates.Unknown },
            { UnifiedPOS.POSPrinter.V1_4.PrinterCartridgeStates.Cleaning, Microsoft.PointOfService.PrinterCartridgeStates.Cleaning },
            { UnifiedPOS.POSPrinter.V1_4.PrinterCartridgeStates.Empty, Microsoft.PointOfService.PrinterCartridgeStates.Empty },
            { UnifiedPOS.POSPrinter.V1_4.PrinterCartridgeStates.NearEnd, Microsoft.PointOfService.PrinterCartridgeStates.NearEnd },
            { UnifiedPOS.POSPrinter.V1_4.PrinterCartridgeStates.OK, Microsoft.PointOfService.PrinterCartridgeStates.OK },
            { UnifiedPOS.POSPrinter.V1_4.PrinterCartridgeStates.Removed, Microsoft.PointOfService.PrinterCartridgeStates.Removed },
            { UnifiedPOS.POSPrinter.V1_4.PrinterCartridgeStates.Unknown, Microsoft.PointOfService.PrinterCartridgeStates.Unknown },

            // Convert PrinterSide
            { Microsoft.PointOfService.PrinterSide.Opposite, UnifiedPOS.POSPrinter.V1_4.PrinterSide.Opposite },
            { Microsoft.PointOfService.PrinterSide.Side1, UnifiedPOS.POSPrinter.V1_4.PrinterSide.Side1 },
            { Microsoft.PointOfService.PrinterSide.Side2, UnifiedPOS.POSPrinter.V1_4.PrinterSide.Side2 },
            { Microsoft.PointOfService.PrinterSide.Unknown, UnifiedPOS.POSPrinter.V1_4.PrinterSide.Unknown },
            { UnifiedPOS.POSPrinter.V1_4.PrinterSide.Opposite, Microsoft.PointOfService.PrinterSide.Opposite },
            { UnifiedPOS.POSPrinter.V1_4.PrinterSide.Side1, Microsoft.PointOfService.PrinterSide.Side1 },
            { UnifiedPOS.POSPrinter.V1_4.PrinterSide.Side2, Microsoft.PointOfService.PrinterSide.Side2 },
            { UnifiedPOS.POSPrinter.V1_4.PrinterSide.Unknown, Microsoft.PointOfService.PrinterSide.Unknown },

            // Convert PageModePrintControl
            { Microsoft.PointOfService.PageModePrintControl.Cancel, UnifiedPOS.POSPrinter.V1_4.PageModePrintControl.Cancel },
            { Microsoft.PointOfService.PageModePrintControl.Normal, UnifiedPOS.POSPrinter.V1_4.PageModePrintControl.Normal },
            { Microsoft.PointOfService.PageModePrintControl.PageMode, UnifiedPOS.POSPrinter.V1_4.PageModePrintControl.PageMode },
            { Microsoft.PointOfService.PageModePrintControl.PrintSave, UnifiedPOS.POSPrinter.V1_4.PageModePrintControl.PrintSave },
            { UnifiedPOS.POSPrinter.V1_4.PageModePrintControl.Cancel, Microsoft.PointOfService.PageModePrintControl.Cancel },
            { UnifiedPOS.POSPrinter.V1_4.PageModePrintControl.Normal, Microsoft.PointOfService.PageModePrintControl.Normal },
            { UnifiedPOS.POSPrinter.V1_4.PageModePrintControl.PageMode, Microsoft.PointOfService.PageModePrintControl.PageMode },
            { UnifiedPOS.POSPrinter.V1_4.PageModePrintControl.PrintSave, Microsoft.PointOfService.PageModePrintControl.PrintSave },

            // Convert BarCodeTextPosition
            { Microsoft.PointOfService.BarCodeTextPosition.Above, UnifiedPOS.POSPrinter.V1_4.BarCodeTextPosition.Above },
            { Microsoft.PointOfService.BarCodeTextPosition.Below, UnifiedPOS.POSPrinter.V1_4.BarCodeTextPosition.Below },
            { Microsoft.PointOfService.BarCodeTextPosition.None, UnifiedPOS.POSPrinter.V1_4.BarCodeTextPosition.None },
            { UnifiedPOS.POSPrinter.V1_4.BarCodeTextPosition.Above, Microsoft.PointOfService.BarCodeTextPosition.Above },
            { UnifiedPOS.POSPrinter.V1_4.BarCodeTextPosition.Below, Microsoft.PointOfService.BarCodeTextPosition.Below },
            { UnifiedPOS.POSPrinter.V1_4.BarCodeTextPosition.None, Microsoft.PointOfService.BarCodeTextPosition.None },

            // Convert PrinterLogoLocation
            { Microsoft.PointOfService.PrinterLogoLocation.Bottom, UnifiedPOS.POSPrinter.V1_4.PrinterLogoLocation.Bottom },
            { Microsoft.PointOfService.PrinterLogoLocation.Top, UnifiedPOS.POSPrinter.V1_4.PrinterLogoLocation.Top },
            { UnifiedPOS.POSPrinter.V1_4.PrinterLogoLocation.Bottom, Microsoft.PointOfService.PrinterLogoLocation.Bottom },
            { UnifiedPOS.POSPrinter.V1_4.PrinterLogoLocation.Top, Microsoft.PointOfService.PrinterLogoLocation.Top },

            // Convert PrinterTransactionControl
            { Microsoft.PointOfService.PrinterTransactionControl.Transaction, UnifiedPOS.POSPrinter.V1_4.PrinterTransactionControl.Transaction },
            { Microsoft.PointOfService.PrinterTransactionControl.Normal, UnifiedPOS.POSPrinter.V1_4.PrinterTransactionControl.Normal },
            { UnifiedPOS.POSPrinter.V1_4.PrinterTransactionControl.Transaction, Microsoft.PointOfService.PrinterTransactionControl.Transaction },
            { UnifiedPOS.POSPrinter.V1_4.PrinterTransactionControl.Normal, Microsoft.PointOfService.PrinterTransactionControl.Normal },
	   };

	    /// <summary>
	    /// Holds the mappings used for event data, whose UnifiedPOS types live in the
	    /// POSPrinterEvents namespace. Microsoft ErrorCode values are keys here and in Convert with
	    /// different targets, so the table a caller picks decides which namespace the result
	    /// belongs to. For example, Microsoft.PointOfService.ErrorCode.Timeout yields the
	    /// POSPrinterEvents ErrorCode here but the POSPrinter ErrorCode in Convert. Microsoft
	    /// ErrorResponse keys already lead to the events type, so the last block maps the
	    /// POSPrinter ErrorResponse only toward Microsoft. A Microsoft-to-POSPrinter ErrorResponse
	    /// entry cannot be added to this table without repeating a key.
	    /// </summary>
	    protected static Dictionary<Enum, Enum> EventConvert = new Dictionary<Enum, Enum>
        {
            // Convert ErrorCode
            { Microsoft.PointOfService.ErrorCode.Busy, UnifiedPOS.POSPrinterEvents.V1_4.ErrorCode.Busy },
            { Microsoft.PointOfService.ErrorCode.Claimed, UnifiedPOS.POSPrinterEvents.V1_4.ErrorCode.Claimed },
            { Microsoft.PointOfService.ErrorCode.Closed, UnifiedPOS.POSPrinterEvents.V1_4.ErrorCode.Closed },
            { Microsoft.PointOfService.ErrorCode.Deprecated, UnifiedPOS.POSPrinterEvents.V1_4.ErrorCode.Deprecated },
            { Microsoft.PointOfService.ErrorCode.Disabled, UnifiedPOS.POSPrinterEvents.V1_4.ErrorCode.Disabled },
            { Microsoft.PointOfService.ErrorCode.Exists, UnifiedPOS.POSPrinterEvents.V1_4.ErrorCode.Exists },
            { Microsoft.PointOfService.ErrorCode.Extended, UnifiedPOS.POSPrinterEvents.V1_4.ErrorCode.Extended },
            { Microsoft.PointOfService.ErrorCode.Failure, UnifiedPOS.POSPrinterEvents.V1_4.ErrorCode.Failure },
            { Microsoft.PointOfService.ErrorCode.Illegal, UnifiedPOS.POSPrinterEvents.V1_4.ErrorCode.Illegal },
            { Microsoft.PointOfService.ErrorCode.NoExist, UnifiedPOS.POSPrinterEvents.V1_4.ErrorCode.NoExist },
            { Microsoft.PointOfService.ErrorCode.NoHardware, UnifiedPOS.POSPrinterEvents.V1_4.ErrorCode.NoHardware },
            { Microsoft.PointOfService.ErrorCode.NoService, UnifiedPOS.POSPrinterEvents.V1_4.ErrorCode.NoService },
            { Microsoft.PointOfService.ErrorCode.NotClaimed, UnifiedPOS.POSPrinterEvents.V1_4.ErrorCode.NotClaimed },
            { Microsoft.PointOfService.ErrorCode.Offline, UnifiedPOS.POSPrinterEvents.V1_4.ErrorCode.Offline },
            { Microsoft.PointOfService.ErrorCode.Timeout, UnifiedPOS.POSPrinterEvents.V1_4.ErrorCode.Timeout },
            { UnifiedPOS.POSPrinterEvents.V1_4.ErrorCode.Busy, Microsoft.PointOfService.ErrorCode.Busy },
            { UnifiedPOS.POSPrinterEvents.V1_4.ErrorCode.Claimed, Microsoft.PointOfService.ErrorCode.Claimed },
            { UnifiedPOS.POSPrinterEvents.V1_4.ErrorCode.Closed, Microsoft.PointOfService.ErrorCode.Closed },
            { UnifiedPOS.POSPrinterEvents.V1_4.ErrorCode.Deprecated, Microsoft.PointOfService.ErrorCode.Deprecated },
            { UnifiedPOS.POSPrinterEvents.V1_4.ErrorCode.Disabled, Microsoft.PointOfService.ErrorCode.Disabled },
            { UnifiedPOS.POSPrinterEvents.V1_4.ErrorCode.Exists, Microsoft.PointOfService.ErrorCode.Exists },
            { UnifiedPOS.POSPrinterEvents.V1_4.ErrorCode.Extended, Microsoft.PointOfService.ErrorCode.Extended },
            { UnifiedPOS.POSPrinterEvents.V1_4.ErrorCode.Failure, Microsoft.PointOfService.ErrorCode.Failure },
            { UnifiedPOS.POSPrinterEvents.V1_4.ErrorCode.Illegal, Microsoft.PointOfService.ErrorCode.Illegal },
            { UnifiedPOS.POSPrinterEvents.V1_4.ErrorCode.NoExist, Microsoft.PointOfService.ErrorCode.NoExist },
            { UnifiedPOS.POSPrinterEvents.V1_4.ErrorCode.NoHardware, Microsoft.PointOfService.ErrorCode.NoHardware },
            { UnifiedPOS.POSPrinterEvents.V1_4.ErrorCode.NoService, Microsoft.PointOfService.ErrorCode.NoService },
            { UnifiedPOS.POSPrinterEvents.V1_4.ErrorCode.NotClaimed, Microsoft.PointOfService.ErrorCode.NotClaimed },
            { UnifiedPOS.POSPrinterEvents.V1_4.ErrorCode.Offline, Microsoft.PointOfService.ErrorCode.Offline },
            { UnifiedPOS.POSPrinterEvents.V1_4.ErrorCode.Timeout, Microsoft.PointOfService.ErrorCode.Timeout },

            // Convert ErrorLocus
            { Microsoft.PointOfService.ErrorLocus.Input, UnifiedPOS.POSPrinterEvents.V1_4.ErrorLocus.Input },
            { Microsoft.PointOfService.ErrorLocus.InputData, UnifiedPOS.POSPrinterEvents.V1_4.ErrorLocus.InputData },
            { Microsoft.PointOfService.ErrorLocus.Output, UnifiedPOS.POSPrinterEvents.V1_4.ErrorLocus.Output },
            { UnifiedPOS.POSPrinterEvents.V1_4.ErrorLocus.Input, Microsoft.PointOfService.ErrorLocus.Input },
            { UnifiedPOS.POSPrinterEvents.V1_4.ErrorLocus.InputData, Microsoft.PointOfService.ErrorLocus.InputData },
            { UnifiedPOS.POSPrinterEvents.V1_4.ErrorLocus.Output, Microsoft.PointOfService.ErrorLocus.Output },

            // Convert ErrorResponse
            { Microsoft.PointOfService.ErrorResponse.Retry, UnifiedPOS.POSPrinterEvents.V1_4.ErrorResponse.Retry },
            { Microsoft.PointOfService.ErrorResponse.ContinueInput, UnifiedPOS.POSPrinterEvents.V1_4.ErrorResponse.ContinueInput },
            { Microsoft.PointOfService.ErrorResponse.Clear, UnifiedPOS.POSPrinterEvents.V1_4.ErrorResponse.Clear },
            { UnifiedPOS.POSPrinterEvents.V1_4.ErrorResponse.Retry, Microsoft.PointOfService.ErrorResponse.Retry },
            { UnifiedPOS.POSPrinterEvents.V1_4.ErrorResponse.ContinueInput, Microsoft.PointOfService.ErrorResponse.ContinueInput },
            { UnifiedPOS.POSPrinterEvents.V1_4.ErrorResponse.Clear, Microsoft.PointOfService.ErrorResponse.Clear },

            // *** Convert UNIFIED events to POS events

            // Convert ErrorResponse
            { UnifiedPOS.POSPrinter.V1_4.ErrorResponse.Clear, Microsoft.PointOfService.ErrorResponse.Clear },
            { UnifiedPOS.POSPrinter.V1_4.ErrorResponse.ContinueInput, Microsoft.PointOfService.ErrorResponse.ContinueInput },
            { UnifiedPOS.POSPrinter.V1_4.ErrorResponse.Retry, Microsoft.PointOfService.ErrorResponse.Retry },
        };
    }
}
