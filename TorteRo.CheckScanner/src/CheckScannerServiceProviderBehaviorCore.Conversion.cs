/*
 * Translates enum values between the Microsoft.PointOfService types and the UnifiedPOS
 * CheckScanner V1_4 contract and event types, and exposes some ServiceProviderBehavior helpers
 * through thin forwarding members. The translation lives in two static dictionaries built once,
 * when the class is first used, and shared by every instance. Each one lists every pairing in both
 * directions, so one table answers either way: the value that comes back is always of the other
 * library's type. Keys and values are typed as Enum, so callers must cast the result to the enum
 * type they expect. The forwarding members pass their arguments straight to the base class. They
 * are marked DebuggerHidden, so the debugger steps over them and lands in the base implementation.
 */
using System;
using System.Collections.Generic;
using Microsoft.PointOfService;
using UnifiedPOS.CheckScanner.V1_4;
using UnifiedPOS.CheckScannerEvents.V1_4;
using System.ServiceModel;
using TorteRo.Common;
using System.Reflection;

namespace TorteRo.CheckScanner
{
	public partial class CheckScannerServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.CheckScanner.V1_4.CheckScanner, IDisposable
	{
		private static Dictionary<Enum, Enum> Convert = new Dictionary<Enum, Enum>() {
			{ Microsoft.PointOfService.PowerReporting.Standard, UnifiedPOS.CheckScanner.V1_4.PowerReporting.Standard },
			{ Microsoft.PointOfService.PowerReporting.Advanced, UnifiedPOS.CheckScanner.V1_4.PowerReporting.Advanced},
			{ Microsoft.PointOfService.PowerReporting.None, UnifiedPOS.CheckScanner.V1_4.PowerReporting.None},
			{ UnifiedPOS.CheckScanner.V1_4.PowerReporting.Standard, Microsoft.PointOfService.PowerReporting.Standard },
			{ UnifiedPOS.CheckScanner.V1_4.PowerReporting.Advanced, Microsoft.PointOfService.PowerReporting.Advanced},
			{ UnifiedPOS.CheckScanner.V1_4.PowerReporting.None, Microsoft.PointOfService.PowerReporting.None},
			{ Microsoft.PointOfService.PowerNotification.Disabled, UnifiedPOS.CheckScanner.V1_4.PowerNotification.Disabled },
			{ Microsoft.PointOfService.PowerNotification.Enabled, UnifiedPOS.CheckScanner.V1_4.PowerNotification.Enabled},
			{ UnifiedPOS.CheckScanner.V1_4.PowerNotification.Disabled, Microsoft.PointOfService.PowerNotification.Disabled },
			{ UnifiedPOS.CheckScanner.V1_4.PowerNotification.Enabled, Microsoft.PointOfService.PowerNotification.Enabled},
			{ Microsoft.PointOfService.PowerState.Online, UnifiedPOS.CheckScanner.V1_4.PowerState.Online },
			{ Microsoft.PointOfService.PowerState.Off, UnifiedPOS.CheckScanner.V1_4.PowerState.Off},
			{ Microsoft.PointOfService.PowerState.Offline, UnifiedPOS.CheckScanner.V1_4.PowerState.Offline},
			{ Microsoft.PointOfService.PowerState.OffOffline, UnifiedPOS.CheckScanner.V1_4.PowerState.OffOffline},
			{ Microsoft.PointOfService.PowerState.Unknown, UnifiedPOS.CheckScanner.V1_4.PowerState.Unknown},
			{ UnifiedPOS.CheckScanner.V1_4.PowerState.Online, Microsoft.PointOfService.PowerState.Online },
			{ UnifiedPOS.CheckScanner.V1_4.PowerState.Off, Microsoft.PointOfService.PowerState.Off},
			{ UnifiedPOS.CheckScanner.V1_4.PowerState.Offline, Microsoft.PointOfService.PowerState.Offline},
			{ UnifiedPOS.CheckScanner.V1_4.PowerState.OffOffline, Microsoft.PointOfService.PowerState.OffOffline},
			{ UnifiedPOS.CheckScanner.V1_4.PowerState.Unknown, Microsoft.PointOfService.PowerState.Unknown},
			{ Microsoft.PointOfService.ControlState.Busy, UnifiedPOS.CheckScanner.V1_4.ControlState.Busy },
			{ Microsoft.PointOfService.ControlState.Closed, UnifiedPOS.CheckScanner.V1_4.ControlState.Closed},
			{ Microsoft.PointOfService.ControlState.Error, UnifiedPOS.CheckScanner.V1_4.ControlState.Error},
			{ Microsoft.PointOfService.ControlState.Idle, UnifiedPOS.CheckScanner.V1_4.ControlState.Idle},
			{ UnifiedPOS.CheckScanner.V1_4.ControlState.Busy, Microsoft.PointOfService.ControlState.Busy },
			{ UnifiedPOS.CheckScanner.V1_4.ControlState.Closed, Microsoft.PointOfService.ControlState.Closed},
			{ UnifiedPOS.CheckScanner.V1_4.ControlState.Error, Microsoft.PointOfService.ControlState.Error},
			{ UnifiedPOS.CheckScanner.V1_4.ControlState.Idle, Microsoft.PointOfService.ControlState.Idle},
			{ Microsoft.PointOfService.HealthCheckLevel.External, UnifiedPOS.CheckScanner.V1_4.HealthCheckLevel.External },
			{ Microsoft.PointOfService.HealthCheckLevel.Interactive, UnifiedPOS.CheckScanner.V1_4.HealthCheckLevel.Interactive},
			{ Microsoft.PointOfService.HealthCheckLevel.Internal, UnifiedPOS.CheckScanner.V1_4.HealthCheckLevel.Internal},
			{ UnifiedPOS.CheckScanner.V1_4.HealthCheckLevel.External, Microsoft.PointOfService.HealthCheckLevel.External },
			{ UnifiedPOS.CheckScanner.V1_4.HealthCheckLevel.Interactive, Microsoft.PointOfService.HealthCheckLevel.Interactive},
			{ UnifiedPOS.CheckScanner.V1_4.HealthCheckLevel.Internal, Microsoft.PointOfService.HealthCheckLevel.Internal},
			{ Microsoft.PointOfService.CompareFirmwareResult.Different, UnifiedPOS.CheckScanner.V1_4.CompareFirmwareResult.Different},
			{ Microsoft.PointOfService.CompareFirmwareResult.Older, UnifiedPOS.CheckScanner.V1_4.CompareFirmwareResult.Earlier},
			{ Microsoft.PointOfService.CompareFirmwareResult.Same, UnifiedPOS.CheckScanner.V1_4.CompareFirmwareResult.Equal},
			{ Microsoft.PointOfService.CompareFirmwareResult.Newer, UnifiedPOS.CheckScanner.V1_4.CompareFirmwareResult.Later},
			{ Microsoft.PointOfService.CompareFirmwareResult.Unknown, UnifiedPOS.CheckScanner.V1_4.CompareFirmwareResult.UnknownButUpdated},
			{ UnifiedPOS.CheckScanner.V1_4.CompareFirmwareResult.Different, Microsoft.PointOfService.CompareFirmwareResult.Different},
			{ UnifiedPOS.CheckScanner.V1_4.CompareFirmwareResult.Earlier, Microsoft.PointOfService.CompareFirmwareResult.Older},
			{ UnifiedPOS.CheckScanner.V1_4.CompareFirmwareResult.Equal, Microsoft.PointOfService.CompareFirmwareResult.Same},
			{ UnifiedPOS.CheckScanner.V1_4.CompareFirmwareResult.Later, Microsoft.PointOfService.CompareFirmwareResult.Newer},
			{ UnifiedPOS.CheckScanner.V1_4.CompareFirmwareResult.UnknownButUpdated, Microsoft.PointOfService.CompareFirmwareResult.Unknown},
			{ Microsoft.PointOfService.ErrorCode.Busy, UnifiedPOS.CheckScanner.V1_4.ErrorCode.Busy},
			{ Microsoft.PointOfService.ErrorCode.Claimed, UnifiedPOS.CheckScanner.V1_4.ErrorCode.Claimed},
			{ Microsoft.PointOfService.ErrorCode.Closed, UnifiedPOS.CheckScanner.V1_4.ErrorCode.Closed},
			{ Microsoft.PointOfService.ErrorCode.Deprecated, UnifiedPOS.CheckScanner.V1_4.ErrorCode.Deprecated},
			{ Microsoft.PointOfService.ErrorCode.Disabled, UnifiedPOS.CheckScanner.V1_4.ErrorCode.Disabled},
			{ Microsoft.PointOfService.ErrorCode.Exists, UnifiedPOS.CheckScanner.V1_4.ErrorCode.Exists},
			{ Microsoft.PointOfService.ErrorCode.Extended, UnifiedPOS.CheckScanner.V1_4.ErrorCode.Extended},
			{ Microsoft.PointOfService.ErrorCode.Failure, UnifiedPOS.CheckScanner.V1_4.ErrorCode.Failure},
			{ Microsoft.PointOfService.ErrorCode.Illegal, UnifiedPOS.CheckScanner.V1_4.ErrorCode.Illegal},
			{ Microsoft.PointOfService.ErrorCode.NoExist, UnifiedPOS.CheckScanner.V1_4.ErrorCode.NoExist},
			{ Microsoft.PointOfService.ErrorCode.NoHardware, UnifiedPOS.CheckScanner.V1_4.ErrorCode.NoHardware},
			{ Microsoft.PointOfService.ErrorCode.NoService, UnifiedPOS.CheckScanner.V1_4.ErrorCode.NoService},
			{ Microsoft.PointOfService.ErrorCode.NotClaimed, UnifiedPOS.CheckScanner.V1_4.ErrorCode.NotClaimed},
			{ Microsoft.PointOfService.ErrorCode.Offline, UnifiedPOS.CheckScanner.V1_4.ErrorCode.Offline},
			{ Microsoft.PointOfService.ErrorCode.Timeout, UnifiedPOS.CheckScanner.V1_4.ErrorCode.Timeout},
			{ UnifiedPOS.CheckScanner.V1_4.ErrorCode.Busy, Microsoft.PointOfService.ErrorCode.Busy},
			{ UnifiedPOS.CheckScanner.V1_4.ErrorCode.Claimed, Microsoft.PointOfService.ErrorCode.Claimed},
			{ UnifiedPOS.CheckScanner.V1_4.ErrorCode.Closed, Microsoft.PointOfService.ErrorCode.Closed},
			{ UnifiedPOS.CheckScanner.V1_4.ErrorCode.Deprecated, Microsoft.PointOfService.ErrorCode.Deprecated},
			{ UnifiedPOS.CheckScanner.V1_4.ErrorCode.Disabled, Microsoft.PointOfService.ErrorCode.Disabled},
			{ UnifiedPOS.CheckScanner.V1_4.ErrorCode.Exists, Microsoft.PointOfService.ErrorCode.Exists},
			{ UnifiedPOS.CheckScanner.V1_4.ErrorCode.Extended, Microsoft.PointOfService.ErrorCode.Extended},
			{ UnifiedPOS.CheckScanner.V1_4.ErrorCode.Failure, Microsoft.PointOfService.ErrorCode.Failure},
			{ UnifiedPOS.CheckScanner.V1_4.ErrorCode.Illegal, Microsoft.PointOfService.ErrorCode.Illegal},
			{ UnifiedPOS.CheckScanner.V1_4.ErrorCode.NoExist, Microsoft.PointOfService.ErrorCode.NoExist},
			{ UnifiedPOS.CheckScanner.V1_4.ErrorCode.NoHardware, Microsoft.PointOfService.ErrorCode.NoHardware},
			{ UnifiedPOS.CheckScanner.V1_4.ErrorCode.NoService, Microsoft.PointOfService.ErrorCode.NoService},
			{ UnifiedPOS.CheckScanner.V1_4.ErrorCode.NotClaimed, Microsoft.PointOfService.ErrorCode.NotClaimed},
			{ UnifiedPOS.CheckScanner.V1_4.ErrorCode.Offline, Microsoft.PointOfService.ErrorCode.Offline},
			{ UnifiedPOS.CheckScanner.V1_4.ErrorCode.Timeout, Microsoft.PointOfService.ErrorCode.Timeout},
			{ Microsoft.PointOfService.CheckImageClear.All, UnifiedPOS.CheckScanner.V1_4.CheckImageClear.All },
			{ Microsoft.PointOfService.CheckImageClear.FileId, UnifiedPOS.CheckScanner.V1_4.CheckImageClear.FileId},
			{ Microsoft.PointOfService.CheckImageClear.FileIndex, UnifiedPOS.CheckScanner.V1_4.CheckImageClear.FileIndex},
			{ Microsoft.PointOfService.CheckImageClear.ImageTagData, UnifiedPOS.CheckScanner.V1_4.CheckImageClear.ImageTagData},
			{ UnifiedPOS.CheckScanner.V1_4.CheckImageClear.All, Microsoft.PointOfService.CheckImageClear.All },
			{ UnifiedPOS.CheckScanner.V1_4.CheckImageClear.FileId, Microsoft.PointOfService.CheckImageClear.FileId},
			{ UnifiedPOS.CheckScanner.V1_4.CheckImageClear.FileIndex, Microsoft.PointOfService.CheckImageClear.FileIndex},
			{ UnifiedPOS.CheckScanner.V1_4.CheckImageClear.ImageTagData, Microsoft.PointOfService.CheckImageClear.ImageTagData},
			{ Microsoft.PointOfService.CheckImageLocate.FileId, UnifiedPOS.CheckScanner.V1_4.CheckImageLocate.FileId},
			{ Microsoft.PointOfService.CheckImageLocate.FileIndex, UnifiedPOS.CheckScanner.V1_4.CheckImageLocate.FileIndex},
			{ Microsoft.PointOfService.CheckImageLocate.ImageTagData, UnifiedPOS.CheckScanner.V1_4.CheckImageLocate.ImageTagData},
			{ UnifiedPOS.CheckScanner.V1_4.CheckImageLocate.FileId, Microsoft.PointOfService.CheckImageLocate.FileId },
			{ UnifiedPOS.CheckScanner.V1_4.CheckImageLocate.FileIndex, Microsoft.PointOfService.CheckImageLocate.FileIndex},
			{ UnifiedPOS.CheckScanner.V1_4.CheckImageLocate.ImageTagData, Microsoft.PointOfService.CheckImageLocate.ImageTagData},
			{ Microsoft.PointOfService.ImageMemoryStatus.Empty, UnifiedPOS.CheckScanner.V1_4.ImageMemoryStatus.Empty},
			{ Microsoft.PointOfService.ImageMemoryStatus.Ok, UnifiedPOS.CheckScanner.V1_4.ImageMemoryStatus.Ok},
			{ Microsoft.PointOfService.ImageMemoryStatus.Full, UnifiedPOS.CheckScanner.V1_4.ImageMemoryStatus.Full},
			{ UnifiedPOS.CheckScanner.V1_4.ImageMemoryStatus.Empty, Microsoft.PointOfService.ImageMemoryStatus.Empty},
			{ UnifiedPOS.CheckScanner.V1_4.ImageMemoryStatus.Full, Microsoft.PointOfService.ImageMemoryStatus.Full},
			{ UnifiedPOS.CheckScanner.V1_4.ImageMemoryStatus.Ok, Microsoft.PointOfService.ImageMemoryStatus.Ok},
			{ Microsoft.PointOfService.MapMode.Dots, UnifiedPOS.CheckScanner.V1_4.MapMode.Pixel},
			{ Microsoft.PointOfService.MapMode.Metric, UnifiedPOS.CheckScanner.V1_4.MapMode.Millimeter},
			{ Microsoft.PointOfService.MapMode.English, UnifiedPOS.CheckScanner.V1_4.MapMode.Inch},
			{ Microsoft.PointOfService.MapMode.Twips, UnifiedPOS.CheckScanner.V1_4.MapMode.Twip},
			{ UnifiedPOS.CheckScanner.V1_4.MapMode.Pixel, Microsoft.PointOfService.MapMode.Dots },
			{ UnifiedPOS.CheckScanner.V1_4.MapMode.Millimeter, Microsoft.PointOfService.MapMode.Metric},
			{ UnifiedPOS.CheckScanner.V1_4.MapMode.Inch, Microsoft.PointOfService.MapMode.English},
			{ UnifiedPOS.CheckScanner.V1_4.MapMode.Twip, Microsoft.PointOfService.MapMode.Twips},
		};
		private static Dictionary<Enum, Enum> EventConvert = new Dictionary<Enum, Enum>() {
			{ Microsoft.PointOfService.ErrorCode.Busy, UnifiedPOS.CheckScannerEvents.V1_4.ErrorCode.Busy },
			{ Microsoft.PointOfService.ErrorCode.Claimed, UnifiedPOS.CheckScannerEvents.V1_4.ErrorCode.Claimed},
			{ Microsoft.PointOfService.ErrorCode.Closed, UnifiedPOS.CheckScannerEvents.V1_4.ErrorCode.Closed},
			{ Microsoft.PointOfService.ErrorCode.Deprecated, UnifiedPOS.CheckScannerEvents.V1_4.ErrorCode.Deprecated},
			{ Microsoft.PointOfService.ErrorCode.Disabled, UnifiedPOS.CheckScannerEvents.V1_4.ErrorCode.Disabled},
			{ Microsoft.PointOfService.ErrorCode.Exists, UnifiedPOS.CheckScannerEvents.V1_4.ErrorCode.Exists},
			{ Microsoft.PointOfService.ErrorCode.Extended, UnifiedPOS.CheckScannerEvents.V1_4.ErrorCode.Extended},
			{ Microsoft.PointOfService.ErrorCode.Failure, UnifiedPOS.CheckScannerEvents.V1_4.ErrorCode.Failure},
			{ Microsoft.PointOfService.ErrorCode.Illegal, UnifiedPOS.CheckScannerEvents.V1_4.ErrorCode.Illegal},
			{ Microsoft.PointOfService.ErrorCode.NoExist, UnifiedPOS.CheckScannerEvents.V1_4.ErrorCode.NoExist},
			{ Microsoft.PointOfService.ErrorCode.NoHardware, UnifiedPOS.CheckScannerEvents.V1_4.ErrorCode.NoHardware},
			{ Microsoft.PointOfService.ErrorCode.NoService, UnifiedPOS.CheckScannerEvents.V1_4.ErrorCode.NoService},
			{ Microsoft.PointOfService.ErrorCode.NotClaimed, UnifiedPOS.CheckScannerEvents.V1_4.ErrorCode.NotClaimed},
			{ Microsoft.PointOfService.ErrorCode.Offline, UnifiedPOS.CheckScannerEvents.V1_4.ErrorCode.Offline},
			{ Microsoft.PointOfService.ErrorCode.Timeout, UnifiedPOS.CheckScannerEvents.V1_4.ErrorCode.Timeout},
			{ UnifiedPOS.CheckScannerEvents.V1_4.ErrorCode.Busy, Microsoft.PointOfService.ErrorCode.Busy },
			{ UnifiedPOS.CheckScannerEvents.V1_4.ErrorCode.Claimed, Microsoft.PointOfService.ErrorCode.Claimed},
			{ UnifiedPOS.CheckScannerEvents.V1_4.ErrorCode.Closed, Microsoft.PointOfService.ErrorCode.Closed},
			{ UnifiedPOS.CheckScannerEvents.V1_4.ErrorCode.Deprecated, Microsoft.PointOfService.ErrorCode.Deprecated},
			{ UnifiedPOS.CheckScannerEvents.V1_4.ErrorCode.Disabled, Microsoft.PointOfService.ErrorCode.Disabled},
			{ UnifiedPOS.CheckScannerEvents.V1_4.ErrorCode.Exists, Microsoft.PointOfService.ErrorCode.Exists},
			{ UnifiedPOS.CheckScannerEvents.V1_4.ErrorCode.Extended, Microsoft.PointOfService.ErrorCode.Extended},
			{ UnifiedPOS.CheckScannerEvents.V1_4.ErrorCode.Failure, Microsoft.PointOfService.ErrorCode.Failure},
			{ UnifiedPOS.CheckScannerEvents.V1_4.ErrorCode.Illegal, Microsoft.PointOfService.ErrorCode.Illegal},
			{ UnifiedPOS.CheckScannerEvents.V1_4.ErrorCode.NoExist, Microsoft.PointOfService.ErrorCode.NoExist},
			{ UnifiedPOS.CheckScannerEvents.V1_4.ErrorCode.NoHardware, Microsoft.PointOfService.ErrorCode.NoHardware},
			{ UnifiedPOS.CheckScannerEvents.V1_4.ErrorCode.NoService, Microsoft.PointOfService.ErrorCode.NoService},
			{ UnifiedPOS.CheckScannerEvents.V1_4.ErrorCode.NotClaimed, Microsoft.PointOfService.ErrorCode.NotClaimed},
			{ UnifiedPOS.CheckScannerEvents.V1_4.ErrorCode.Offline, Microsoft.PointOfService.ErrorCode.Offline},
			{ UnifiedPOS.CheckScannerEvents.V1_4.ErrorCode.Timeout, Microsoft.PointOfService.ErrorCode.Timeout},
			{ Microsoft.PointOfService.ErrorLocus.Input, UnifiedPOS.CheckScannerEvents.V1_4.ErrorLocus.Input},
			{ Microsoft.PointOfService.ErrorLocus.InputData, UnifiedPOS.CheckScannerEvents.V1_4.ErrorLocus.InputData},
			{ Microsoft.PointOfService.ErrorLocus.Output, UnifiedPOS.CheckScannerEvents.V1_4.ErrorLocus.Output},
			{ UnifiedPOS.CheckScannerEvents.V1_4.ErrorLocus.Input, Microsoft.PointOfService.ErrorLocus.Input},
			{ UnifiedPOS.CheckScannerEvents.V1_4.ErrorLocus.InputData, Microsoft.PointOfService.ErrorLocus.InputData},
			{ UnifiedPOS.CheckScannerEvents.V1_4.ErrorLocus.Output, Microsoft.PointOfService.ErrorLocus.Output},
			{ Microsoft.PointOfService.ErrorResponse.Retry, UnifiedPOS.CheckScannerEvents.V1_4.ErrorResponse.Retry},
			{ Microsoft.PointOfService.ErrorResponse.Clear, UnifiedPOS.CheckScannerEvents.V1_4.ErrorResponse.Clear},
			{ Microsoft.PointOfService.ErrorResponse.ContinueInput, UnifiedPOS.CheckScannerEvents.V1_4.ErrorResponse.Continue},
			{ UnifiedPOS.CheckScannerEvents.V1_4.ErrorResponse.Retry, Microsoft.PointOfService.ErrorResponse.Retry },
			{ UnifiedPOS.CheckScannerEvents.V1_4.ErrorResponse.Clear, Microsoft.PointOfService.ErrorResponse.Clear},
			{ UnifiedPOS.CheckScannerEvents.V1_4.ErrorResponse.Continue, Microsoft.PointOfService.ErrorResponse.ContinueInput},
			{ UnifiedPOS.CheckScanner.V1_4.ErrorResponse.Retry, Microsoft.PointOfService.ErrorResponse.Retry},
			{ UnifiedPOS.CheckScanner.V1_4.ErrorResponse.Clear, Microsoft.PointOfService.ErrorResponse.Clear},
			{ UnifiedPOS.CheckScanner.V1_4.ErrorResponse.Continue, Microsoft.PointOfService.ErrorResponse.ContinueInput},
		};

		
		/// <summary>
		/// Explicit implementation of the contract's GenerateConsumerID, so it is only reachable
		/// through a UnifiedPOS.CheckScanner.V1_4.CheckScanner reference, such as the one the
		/// service host calls through. It returns whatever
		/// ServiceProviderBehavior.GenerateConsumerID produces, without changing it. The base
		/// qualifier binds the call to the inherited implementation non-virtually. Any override of
		/// GenerateConsumerID declared in this class would therefore be bypassed on this path.
		/// </summary>
		string UnifiedPOS.CheckScanner.V1_4.CheckScanner.GenerateConsumerID()
			{ return base.GenerateConsumerID();}
		
		/// <summary>
		/// Convert a string from ARTS terminology binary to .NET Framework UNICODE
		/// </summary>
		/// <param name="bin">string in ARTS terminology binary for converting</param>
		/// <returns>a string converted to .NET Framework UNICODE</returns>
		[System.Diagnostics.DebuggerHidden]
		string CallConvertARTSBinaryToString(bool isLegacySO, bool codePageConversion, string bin)
			{ return base.ConvertARTSBinaryToString(isLegacySO, codePageConversion, bin);}
		
		/// <summary>
		/// Wait until all event handlers return.
		/// </summary>
		[System.Diagnostics.DebuggerHidden]
		void CallWaitForEventHandlerReturned(ISessionContext sessionContext)
			{ base.WaitForEventHandlerReturned(sessionContext);}
		
		/// <summary>
		/// Delete the async temporary file
		/// </summary>
		/// <param name="sessionContext">SessionContext</param>
		[System.Diagnostics.DebuggerHidden]
		void CallDeleteAsyncTemporaryFiles(ISessionContext sessionContext)
			{ base.DeleteAsyncTemporaryFiles(sessionContext);}
		
		/// <summary>
		/// Writes a logging message line to the log.
		/// </summary>
		[System.Diagnostics.DebuggerHidden]
		void CallLogWriteLineMessage(MethodBase currentMethod, string message)
			{ base.LogWriteLineMessage(currentMethod, message);}
		
		/// <summary>
		/// Convert a string from .NET Framework UNICODE to ARTS terminology binary
		/// </summary>
		/// <param name="str">string in .NET Framework UNICODE for converting</param>
		/// <returns>a string converted to ARTS terminology binary</returns>
		[System.Diagnostics.DebuggerHidden]
		string CallConvertStringToARTSBinary(bool isLegacySO, bool codePageConversion, string str)
			{ return base.ConvertStringToARTSBinary(isLegacySO, codePageConversion, str);}
	}
}
