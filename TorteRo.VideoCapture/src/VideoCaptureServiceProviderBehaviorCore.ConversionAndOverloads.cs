/*
 * Holds two static lookup tables that pair each enum value of the Microsoft.PointOfService types
 * with the matching value in the UnifiedPOS V1_4 contract types, in both directions. It also
 * implements the VideoCapture contract's CapStorage, Storage and VideoCaptureMode accessors, plus
 * GenerateConsumerID. Each accessor takes the session's device through ConcretizationDevice and
 * checks whether that object also implements OpenPOS.Extension.IVideoCapture116. If it does, the
 * value is cast between the extension enum and the contract enum. If it does not, the accessor
 * throws a PosControlException with ErrorCode.Illegal. The tables are static, so every instance of
 * the class shares them.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.PointOfService;
using TorteRo.Common;

namespace TorteRo.VideoCapture {
public partial class VideoCaptureServiceProviderBehaviorCore: ServiceProviderBehavior, UnifiedPOS.VideoCapture.V1_4.VideoCapture, IDisposable {
/// <summary>
/// Keys and values are typed as Enum, so values from unrelated enum types can share one dictionary.
/// A boxed enum's equality checks both its type and its number, so PowerState.Off and the
/// contract's PowerState.Off are separate keys. Each pair is listed in both directions, so a single
/// lookup converts either way, and the caller casts the result back to the expected type. The
/// indexer throws KeyNotFoundException for a value not listed. A duplicate key added here makes the
/// static initializer throw the first time the class is used.
/// </summary>
protected static Dictionary<Enum, Enum> Convert = new Dictionary<Enum, Enum>() {
{ PowerReporting.Advanced, UnifiedPOS.VideoCapture.V1_4.PowerReporting.Advanced},
{ PowerReporting.None, UnifiedPOS.VideoCapture.V1_4.PowerReporting.None},
{ PowerReporting.Standard, UnifiedPOS.VideoCapture.V1_4.PowerReporting.Standard},
{ UnifiedPOS.VideoCapture.V1_4.PowerReporting.Advanced, PowerReporting.Advanced},
{ UnifiedPOS.VideoCapture.V1_4.PowerReporting.None, PowerReporting.None},
{ UnifiedPOS.VideoCapture.V1_4.PowerReporting.Standard, PowerReporting.Standard},
{ PowerNotification.Disabled, UnifiedPOS.VideoCapture.V1_4.PowerNotification.Disabled},
{ PowerNotification.Enabled, UnifiedPOS.VideoCapture.V1_4.PowerNotification.Enabled},
{ UnifiedPOS.VideoCapture.V1_4.PowerNotification.Disabled, PowerNotification.Disabled},
{ UnifiedPOS.VideoCapture.V1_4.PowerNotification.Enabled, PowerNotification.Enabled},
{ PowerState.Off, UnifiedPOS.VideoCapture.V1_4.PowerState.Off},
{ PowerState.Offline, UnifiedPOS.VideoCapture.V1_4.PowerState.Offline},
{ PowerState.OffOffline, UnifiedPOS.VideoCapture.V1_4.PowerState.OffOffline},
{ PowerState.Online, UnifiedPOS.VideoCapture.V1_4.PowerState.Online},
{ PowerState.Unknown, UnifiedPOS.VideoCapture.V1_4.PowerState.Unknown},
{ UnifiedPOS.VideoCapture.V1_4.PowerState.Off, PowerState.Off},
{ UnifiedPOS.VideoCapture.V1_4.PowerState.Offline, PowerState.Offline},
{ UnifiedPOS.VideoCapture.V1_4.PowerState.OffOffline, PowerState.OffOffline},
{ UnifiedPOS.VideoCapture.V1_4.PowerState.Online, PowerState.Online},
{ UnifiedPOS.VideoCapture.V1_4.PowerState.Unknown, PowerState.Unknown},
{ ControlState.Busy, UnifiedPOS.VideoCapture.V1_4.ControlState.Busy},
{ ControlState.Closed, UnifiedPOS.VideoCapture.V1_4.ControlState.Closed},
{ ControlState.Error, UnifiedPOS.VideoCapture.V1_4.ControlState.Error},
{ ControlState.Idle, UnifiedPOS.VideoCapture.V1_4.ControlState.Idle},
{ UnifiedPOS.VideoCapture.V1_4.ControlState.Busy, ControlState.Busy},
{ UnifiedPOS.VideoCapture.V1_4.ControlState.Closed, ControlState.Closed},
{ UnifiedPOS.VideoCapture.V1_4.ControlState.Error, ControlState.Error},
{ UnifiedPOS.VideoCapture.V1_4.ControlState.Idle, ControlState.Idle},
{ HealthCheckLevel.External, UnifiedPOS.VideoCapture.V1_4.HealthCheckLevel.External},
{ HealthCheckLevel.Interactive, UnifiedPOS.VideoCapture.V1_4.HealthCheckLevel.Interactive},
{ HealthCheckLevel.Internal, UnifiedPOS.VideoCapture.V1_4.HealthCheckLevel.Internal},
{ UnifiedPOS.VideoCapture.V1_4.HealthCheckLevel.External, HealthCheckLevel.External},
{ UnifiedPOS.VideoCapture.V1_4.HealthCheckLevel.Interactive, HealthCheckLevel.Interactive},
{ UnifiedPOS.VideoCapture.V1_4.HealthCheckLevel.Internal, HealthCheckLevel.Internal},
{ CompareFirmwareResult.Different, UnifiedPOS.VideoCapture.V1_4.CompareFirmwareResult.Different},
{ CompareFirmwareResult.Newer, UnifiedPOS.VideoCapture.V1_4.CompareFirmwareResult.Newer},
{ CompareFirmwareResult.Older, UnifiedPOS.VideoCapture.V1_4.CompareFirmwareResult.Older},
{ CompareFirmwareResult.Same, UnifiedPOS.VideoCapture.V1_4.CompareFirmwareResult.Same},
{ CompareFirmwareResult.Unknown, UnifiedPOS.VideoCapture.V1_4.CompareFirmwareResult.Unknown},
{ UnifiedPOS.VideoCapture.V1_4.CompareFirmwareResult.Different, CompareFirmwareResult.Different},
{ UnifiedPOS.VideoCapture.V1_4.CompareFirmwareResult.Newer, CompareFirmwareResult.Newer},
{ UnifiedPOS.VideoCapture.V1_4.CompareFirmwareResult.Older, CompareFirmwareResult.Older},
{ UnifiedPOS.VideoCapture.V1_4.CompareFirmwareResult.Same, CompareFirmwareResult.Same},
{ UnifiedPOS.VideoCapture.V1_4.CompareFirmwareResult.Unknown, CompareFirmwareResult.Unknown},
{ ErrorCode.Busy, UnifiedPOS.VideoCapture.V1_4.ErrorCode.Busy},
{ ErrorCode.Claimed, UnifiedPOS.VideoCapture.V1_4.ErrorCode.Claimed},
{ ErrorCode.Closed, UnifiedPOS.VideoCapture.V1_4.ErrorCode.Closed},
{ ErrorCode.Deprecated, UnifiedPOS.VideoCapture.V1_4.ErrorCode.Deprecated},
{ ErrorCode.Disabled, UnifiedPOS.VideoCapture.V1_4.ErrorCode.Disabled},
{ ErrorCode.Exists, UnifiedPOS.VideoCapture.V1_4.ErrorCode.Exists},
{ ErrorCode.Extended, UnifiedPOS.VideoCapture.V1_4.ErrorCode.Extended},
{ ErrorCode.Failure, UnifiedPOS.VideoCapture.V1_4.ErrorCode.Failure},
{ ErrorCode.Illegal, UnifiedPOS.VideoCapture.V1_4.ErrorCode.Illegal},
{ ErrorCode.NoExist, UnifiedPOS.VideoCapture.V1_4.ErrorCode.NoExist},
{ ErrorCode.NoHardware, UnifiedPOS.VideoCapture.V1_4.ErrorCode.NoHardware},
{ ErrorCode.NoService, UnifiedPOS.VideoCapture.V1_4.ErrorCode.NoService},
{ ErrorCode.NotClaimed, UnifiedPOS.VideoCapture.V1_4.ErrorCode.NotClaimed},
{ ErrorCode.Offline, UnifiedPOS.VideoCapture.V1_4.ErrorCode.Offline},
{ ErrorCode.Timeout, UnifiedPOS.VideoCapture.V1_4.ErrorCode.Timeout},
{ UnifiedPOS.VideoCapture.V1_4.ErrorCode.Busy, ErrorCode.Busy},
{ UnifiedPOS.VideoCapture.V1_4.ErrorCode.Claimed, ErrorCode.Claimed},
{ UnifiedPOS.VideoCapture.V1_4.ErrorCode.Closed, ErrorCode.Closed},
{ UnifiedPOS.VideoCapture.V1_4.ErrorCode.Deprecated, ErrorCode.Deprecated},
{ UnifiedPOS.VideoCapture.V1_4.ErrorCode.Disabled, ErrorCode.Disabled},
{ UnifiedPOS.VideoCapture.V1_4.ErrorCode.Exists, ErrorCode.Exists},
{ UnifiedPOS.VideoCapture.V1_4.ErrorCode.Extended, ErrorCode.Extended},
{ UnifiedPOS.VideoCapture.V1_4.ErrorCode.Failure, ErrorCode.Failure},
{ UnifiedPOS.VideoCapture.V1_4.ErrorCode.Illegal, ErrorCode.Illegal},
{ UnifiedPOS.VideoCapture.V1_4.ErrorCode.NoExist, ErrorCode.NoExist},
{ UnifiedPOS.VideoCapture.V1_4.ErrorCode.NoHardware, ErrorCode.NoHardware},
{ UnifiedPOS.VideoCapture.V1_4.ErrorCode.NoService, ErrorCode.NoService},
{ UnifiedPOS.VideoCapture.V1_4.ErrorCode.NotClaimed, ErrorCode.NotClaimed},
{ UnifiedPOS.VideoCapture.V1_4.ErrorCode.Offline, ErrorCode.Offline},
{ UnifiedPOS.VideoCapture.V1_4.ErrorCode.Timeout, ErrorCode.Timeout}};
/// <summary>
/// Kept apart from Convert because Convert's ErrorCode keys already point at the VideoCapture
/// contract's ErrorCode, and a key can map to only one target; here the same keys point at the
/// VideoCaptureEvents contract's ErrorCode. ErrorLocus has only Input. ErrorResponse from either
/// contract namespace maps back to the Microsoft ErrorResponse, but the Microsoft value maps
/// forward only to the VideoCaptureEvents version. A lookup in the other direction therefore never
/// yields the VideoCapture contract's ErrorResponse.
/// </summary>
protected static Dictionary<Enum, Enum> EventConvert = new Dictionary<Enum, Enum>() {
{ ErrorCode.Busy, UnifiedPOS.VideoCaptureEvents.V1_4.ErrorCode.Busy},
{ ErrorCode.Claimed, UnifiedPOS.VideoCaptureEvents.V1_4.ErrorCode.Claimed},
{ ErrorCode.Closed, UnifiedPOS.VideoCaptureEvents.V1_4.ErrorCode.Closed},
{ ErrorCode.Deprecated, UnifiedPOS.VideoCaptureEvents.V1_4.ErrorCode.Deprecated},
{ ErrorCode.Disabled, UnifiedPOS.VideoCaptureEvents.V1_4.ErrorCode.Disabled},
{ ErrorCode.Exists, UnifiedPOS.VideoCaptureEvents.V1_4.ErrorCode.Exists},
{ ErrorCode.Extended, UnifiedPOS.VideoCaptureEvents.V1_4.ErrorCode.Extended},
{ ErrorCode.Failure, UnifiedPOS.VideoCaptureEvents.V1_4.ErrorCode.Failure},
{ ErrorCode.Illegal, UnifiedPOS.VideoCaptureEvents.V1_4.ErrorCode.Illegal},
{ ErrorCode.NoExist, UnifiedPOS.VideoCaptureEvents.V1_4.ErrorCode.NoExist},
{ ErrorCode.NoHardware, UnifiedPOS.VideoCaptureEvents.V1_4.ErrorCode.NoHardware},
{ ErrorCode.NoService, UnifiedPOS.VideoCaptureEvents.V1_4.ErrorCode.NoService},
{ ErrorCode.NotClaimed, UnifiedPOS.VideoCaptureEvents.V1_4.ErrorCode.NotClaimed},
{ ErrorCode.Offline, UnifiedPOS.VideoCaptureEvents.V1_4.ErrorCode.Offline},
{ ErrorCode.Timeout, UnifiedPOS.VideoCaptureEvents.V1_4.ErrorCode.Timeout},
{ UnifiedPOS.VideoCaptureEvents.V1_4.ErrorCode.Busy, ErrorCode.Busy},
{ UnifiedPOS.VideoCaptureEvents.V1_4.ErrorCode.Claimed, ErrorCode.Claimed},
{ UnifiedPOS.VideoCaptureEvents.V1_4.ErrorCode.Closed, ErrorCode.Closed},
{ UnifiedPOS.VideoCaptureEvents.V1_4.ErrorCode.Deprecated, ErrorCode.Deprecated},
{ UnifiedPOS.VideoCaptureEvents.V1_4.ErrorCode.Disabled, ErrorCode.Disabled},
{ UnifiedPOS.VideoCaptureEvents.V1_4.ErrorCode.Exists, ErrorCode.Exists},
{ UnifiedPOS.VideoCaptureEvents.V1_4.ErrorCode.Extended, ErrorCode.Extended},
{ UnifiedPOS.VideoCaptureEvents.V1_4.ErrorCode.Failure, ErrorCode.Failure},
{ UnifiedPOS.VideoCaptureEvents.V1_4.ErrorCode.Illegal, ErrorCode.Illegal},
{ UnifiedPOS.VideoCaptureEvents.V1_4.ErrorCode.NoExist, ErrorCode.NoExist},
{ UnifiedPOS.VideoCaptureEvents.V1_4.ErrorCode.NoHardware, ErrorCode.NoHardware},
{ UnifiedPOS.VideoCaptureEvents.V1_4.ErrorCode.NoService, ErrorCode.NoService},
{ UnifiedPOS.VideoCaptureEvents.V1_4.ErrorCode.NotClaimed, ErrorCode.NotClaimed},
{ UnifiedPOS.VideoCaptureEvents.V1_4.ErrorCode.Offline, ErrorCode.Offline},
{ UnifiedPOS.VideoCaptureEvents.V1_4.ErrorCode.Timeout, ErrorCode.Timeout},
{ ErrorLocus.Input, UnifiedPOS.VideoCaptureEvents.V1_4.ErrorLocus.Input},
{ UnifiedPOS.VideoCaptureEvents.V1_4.ErrorLocus.Input, ErrorLocus.Input},
{ ErrorResponse.Clear, UnifiedPOS.VideoCaptureEvents.V1_4.ErrorResponse.Clear},
{ ErrorResponse.Retry, UnifiedPOS.VideoCaptureEvents.V1_4.ErrorResponse.Retry},
{ UnifiedPOS.VideoCaptureEvents.V1_4.ErrorResponse.Clear, ErrorResponse.Clear},
{ UnifiedPOS.VideoCaptureEvents.V1_4.ErrorResponse.Retry, ErrorResponse.Retry},
{ UnifiedPOS.VideoCapture.V1_4.ErrorResponse.Clear, ErrorResponse.Clear},
{ UnifiedPOS.VideoCapture.V1_4.ErrorResponse.Retry, ErrorResponse.Retry}};
#region メソッド

#pragma warning disable 0108
string UnifiedPOS.VideoCapture.V1_4.VideoCapture.GenerateConsumerID() {
	return base.GenerateConsumerID();
}
#pragma warning restore 0108

/// <summary>
/// The property is available only when the concrete device also implements IVideoCapture116. The
/// enum cast copies the underlying number, not the name, so the extension enum and the contract
/// enum must keep the same numeric values. A number with no named member in the contract enum
/// passes through unchecked.
/// </summary>
public virtual UnifiedPOS.VideoCapture.V1_4.CapStorage GetCapStorage(ISessionContext sessionContext) {
	// The result is tested with "is", which is false for null, so a null device object also ends
	// in the Illegal exception below.
	Microsoft.PointOfService.ImageScanner devObj = this.ConcretizationDevice(sessionContext.Device);
	UnifiedPOS.VideoCapture.V1_4.CapStorage value;
	if (devObj is OpenPOS.Extension.IVideoCapture116) {
		value = (UnifiedPOS.VideoCapture.V1_4.CapStorage)((OpenPOS.Extension.IVideoCapture116)devObj).CapStorage;
	} else {
		// A device without the extension interface is reported to the caller as an unsupported
		// property, using Illegal rather than a separate code.
		throw new PosControlException("Property not supported.", ErrorCode.Illegal);
	}
	return value;
}

/// <summary>
/// Same pattern as GetCapStorage: the device must implement IVideoCapture116, and the value is
/// converted by a numeric cast.
/// </summary>
public virtual UnifiedPOS.VideoCapture.V1_4.Storage GetStorage(ISessionContext sessionContext) {
	Microsoft.PointOfService.ImageScanner devObj = this.ConcretizationDevice(sessionContext.Device);
	UnifiedPOS.VideoCapture.V1_4.Storage value;
	if (devObj is OpenPOS.Extension.IVideoCapture116) {
		value = (UnifiedPOS.VideoCapture.V1_4.Storage)((OpenPOS.Extension.IVideoCapture116)devObj).Storage;
	} else {
		throw new PosControlException("Property not supported.", ErrorCode.Illegal);
	}
	return value;
}
/// <summary>
/// Casts the contract value to the extension enum by number and assigns it to the device. This
/// method does no range check of its own, so a value outside the named members still reaches the
/// device's setter.
/// </summary>
public virtual void SetStorage(ISessionContext sessionContext, UnifiedPOS.VideoCapture.V1_4.Storage Storage) {
	Microsoft.PointOfService.ImageScanner devObj = this.ConcretizationDevice(sessionContext.Device);
	if (devObj is OpenPOS.Extension.IVideoCapture116) {
		((OpenPOS.Extension.IVideoCapture116)devObj).Storage = (OpenPOS.Extension.Storage)Storage;
	} else {
		// As with the getters, a setter on a device without the extension throws Illegal, and
		// nothing is assigned.
		throw new PosControlException("Property not supported.", ErrorCode.Illegal);
	}
}

/// <summary>
/// Reads the device's capture mode and casts it numerically to the contract enum, so both enums
/// must keep matching values.
/// </summary>
public virtual UnifiedPOS.VideoCapture.V1_4.VideoCaptureMode GetVideoCaptureMode(ISessionContext sessionContext) {
	Microsoft.PointOfService.ImageScanner devObj = this.ConcretizationDevice(sessionContext.Device);
	UnifiedPOS.VideoCapture.V1_4.VideoCaptureMode value;
	if (devObj is OpenPOS.Extension.IVideoCapture116) {
		value = (UnifiedPOS.VideoCapture.V1_4.VideoCaptureMode)((OpenPOS.Extension.IVideoCapture116)devObj).VideoCaptureMode;
	} else {
		throw new PosControlException("Property not supported.", ErrorCode.Illegal);
	}
	return value;
}
/// <summary>
/// Write side of the capture mode. The contract value is cast by number to the extension enum, with
/// no range check here, and a device without IVideoCapture116 throws Illegal.
/// </summary>
public virtual void SetVideoCaptureMode(ISessionContext sessionContext, UnifiedPOS.VideoCapture.V1_4.VideoCaptureMode VideoCaptureMode) {
	Microsoft.PointOfService.ImageScanner devObj = this.ConcretizationDevice(sessionContext.Device);
	if (devObj is OpenPOS.Extension.IVideoCapture116) {
		((OpenPOS.Extension.IVideoCapture116)devObj).VideoCaptureMode = (OpenPOS.Extension.VideoCaptureMode)VideoCaptureMode;
	} else {
		throw new PosControlException("Property not supported.", ErrorCode.Illegal);
	}
}
#endregion
}
}
