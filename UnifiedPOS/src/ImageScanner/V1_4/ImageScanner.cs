/*
 * Declares the request-reply service contract for an image scanner: Get/Set operation pairs for
 * properties, capability queries, device lifecycle and claim operations, statistics and firmware
 * operations, and a polling pair for events. Each operation is routed by its Action string,
 * answers on its ReplyAction, and declares UposException as its typed fault.
 * GetEncryptedClaimedConsumerID, GetWSPOSVersion and GenerateConsumerID take no arguments; every
 * other operation takes a ConsumerID string first. No callback contract is declared, so a client
 * fetches events with PollForUPOSEvent and returns its answer through SetEventResponse. The
 * interface holds no state and imposes no call order.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.ImageScanner.V1_4
{
    /// <summary>
    /// No Name is set, so the contract name is the interface name, ImageScanner, in the given
    /// namespace. Both ends must agree on this name and on each Action for messages to dispatch.
    /// </summary>
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/")]
    public interface ImageScanner
    {
        /// <summary>
        /// Each Action is the namespace plus the operation name, and each ReplyAction adds
        /// Response. The service dispatches on Action, so any change here must be made on every
        /// peer. The fault contract lets the service report errors as
        /// FaultException&lt;UposException&gt;, which clients catch with the typed payload.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetDataCount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetDataCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        int GetDataCount(string ConsumerID);

        /// <summary>
        /// Properties are exposed as pairs of operations like this getter and the setter after it.
        /// The contract keeps no value itself, so a stored value exists only on the service side.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        bool GetDataEventEnabled(string ConsumerID);

        /// <summary>
        /// A void operation is still request-reply because IsOneWay is not set: the caller waits
        /// for the reply and receives any UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/SetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/SetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled);

        /// <summary>
        /// This is the read side of SetAutoDisable below, and the bool is the whole content of the
        /// reply.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetAutoDisable", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetAutoDisableResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        bool GetAutoDisable(string ConsumerID);

        /// <summary>
        /// This setter passes a plain bool, and any precondition the service places on it comes
        /// back as a fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/SetAutoDisable", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/SetAutoDisableResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        void SetAutoDisable(string ConsumerID, bool AutoDisable);

        /// <summary>
        /// The Cap operations from here through GetCapVideoData are read-only: the contract offers
        /// no setter for any of them.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetCapAim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetCapAimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        bool GetCapAim(string ConsumerID);

        /// <summary>
        /// Like the other capability queries, this costs a full round trip for a single bool.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetCapDecodeData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetCapDecodeDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        bool GetCapDecodeData(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetCapHostTriggered", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetCapHostTriggeredResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        bool GetCapHostTriggered(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetCapIlluminate", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetCapIlluminateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        bool GetCapIlluminate(string ConsumerID);

        /// <summary>
        /// GetCapImageData and GetCapVideoData are independent queries, and the contract does not
        /// link them to the ImageMode a client may set.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetCapImageData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetCapImageDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        bool GetCapImageData(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetCapImageQuality", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetCapImageQualityResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        bool GetCapImageQuality(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetCapVideoData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetCapVideoDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        bool GetCapVideoData(string ConsumerID);

        /// <summary>
        /// AimMode has both a getter and a setter, unlike the GetCapAim query above, which has
        /// neither a setter nor any link to this pair in the contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetAimMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetAimModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        bool GetAimMode(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/SetAimMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/SetAimModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        void SetAimMode(string ConsumerID, bool AimMode);

        /// <summary>
        /// Returns a byte array, which the serializer sends as base64 text. A null array arrives as
        /// null and an empty one as an empty array, so callers can tell the two apart.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetFrameData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetFrameDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        byte[] GetFrameData(string ConsumerID);

        /// <summary>
        /// FrameType has only Still and Video, so a reply holding any other numeric value fails to
        /// serialize instead of being sent.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetFrameType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetFrameTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        FrameType GetFrameType(string ConsumerID);

        /// <summary>
        /// This is the getter for IlluminateMode; the matching setter follows.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetIlluminateMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetIlluminateModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        bool GetIlluminateMode(string ConsumerID);

        /// <summary>
        /// The bool is passed unchanged, and the contract does not check it against
        /// GetCapIlluminate.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/SetIlluminateMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/SetIlluminateModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        void SetIlluminateMode(string ConsumerID, bool IlluminateMode);

        /// <summary>
        /// Returns one ImageMode member, named on the wire rather than sent as a number.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetImageMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetImageModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        ImageMode GetImageMode(string ConsumerID);

        /// <summary>
        /// Takes one ImageMode member. The values are a plain sequence, not bit flags: StillOnly
        /// (1) OR-ed with StillDecode (2) gives 3, which is VideoDecode, not a combination of both
        /// modes.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/SetImageMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/SetImageModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        void SetImageMode(string ConsumerID, ImageMode ImageMode);

        /// <summary>
        /// ImageQuality has three members: Low (0), Medium (1) and High (2).
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetImageQuality", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetImageQualityResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        ImageQuality GetImageQuality(string ConsumerID);

        /// <summary>
        /// The contract limits the value only to those three members; any further rule belongs to
        /// the service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/SetImageQuality", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/SetImageQualityResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        void SetImageQuality(string ConsumerID, ImageQuality ImageQuality);

        /// <summary>
        /// VideoCount and VideoRate are plain ints with no range in the contract. Zero or negative
        /// values reach the service unchanged, and any limit is the service's to enforce with a
        /// fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetVideoCount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetVideoCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        int GetVideoCount(string ConsumerID);

        /// <summary>
        /// Sets the count read back by GetVideoCount above.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/SetVideoCount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/SetVideoCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        void SetVideoCount(string ConsumerID, int VideoCount);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetVideoRate", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetVideoRateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        int GetVideoRate(string ConsumerID);

        /// <summary>
        /// The same applies to VideoRate: no unit or range is stated here.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/SetVideoRate", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/SetVideoRateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        void SetVideoRate(string ConsumerID, int VideoRate);

        /// <summary>
        /// Returns PowerReporting, one of None, Standard or Advanced, serialized by name.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        /// <summary>
        /// These two capability flags sit beside RetrieveStatistics and UpdateStatistics further
        /// down, but the contract does not make those calls depend on them.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        /// <summary>
        /// The string comes back as it is. Its relation to CheckHealth below is not fixed by this
        /// contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// Has no setter; Claim and Release are the separate operations that carry claim requests.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        /// <summary>
        /// Takes a plain bool. Any precondition, such as a prior claim, can be enforced only by the
        /// service through a UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        /// <summary>
        /// FreezeEvents is set with a plain bool, unlike PowerNotify, which uses an enum.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        /// <summary>
        /// Takes an enum rather than a bool, so the only values that serialize are Disabled (0) and
        /// Enabled (1).
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        /// <summary>
        /// Read-only here. PowerState has five members, from Unknown (0) to OffOffline (4).
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        /// <summary>
        /// The operation is named GetState but returns the ControlState enum: Closed, Idle, Busy or
        /// Error.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        /// <summary>
        /// The two firmware capability flags sit beside CompareFirmwareVersion and UpdateFirmware
        /// below.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        /// <summary>
        /// Four read-only text operations describe the control, the service and the physical
        /// device, and each returns a plain string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        /// <summary>
        /// Returns a UposVersion reference, which may arrive as null because nothing marks it as
        /// required.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        /// <summary>
        /// The service version uses the same UposVersion type as the control version, so the two
        /// can be compared field by field.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// Bits per pixel, height, width and length are separate int operations, so a client that
        /// needs all four makes four round trips.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetBitsPerPixel", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetBitsPerPixelResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        int GetBitsPerPixel(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetImageHeight", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetImageHeightResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        int GetImageHeight(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetImageWidth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetImageWidthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        int GetImageWidth(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetImageLength", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetImageLengthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        int GetImageLength(string ConsumerID);

        /// <summary>
        /// ImageType has BWBitmap (0) as its only member, so a reply with any other value cannot be
        /// serialized.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetImageType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetImageTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        ImageType GetImageType(string ConsumerID);

        /// <summary>
        /// The list is a PropertyNameList, so each name travels as a PropertyName element. An empty
        /// list is sent as an empty collection, and the contract does not check that the names
        /// match real properties.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/SetEventRequestProperties", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/SetEventRequestPropertiesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        void SetEventRequestProperties(string ConsumerID, PropertyNameList list);

        /// <summary>
        /// Takes no ConsumerID, unlike the device operations, and returns a string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();

        /// <summary>
        /// EndpointAddress is a plain string rather than a typed address, so the contract does not
        /// validate its format.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// The contract imposes no order on OpenSession, OpenDevice, CloseDevice and CloseSession.
        /// Any sequencing rule lives in the service and reaches the caller as a fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        /// <summary>
        /// Returns nothing, so the only sign of a rejected close is a fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        /// <summary>
        /// ClearInput and ClearInputProperties are separate operations, and each takes only the
        /// ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/ClearInput", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/ClearInputResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        void ClearInput(string ConsumerID);

        /// <summary>
        /// Shares its name with the CallClearInputProperties flag in DataContainedEventResponse,
        /// but the contract does not connect the two.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/ClearInputProperties", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/ClearInputPropertiesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        void ClearInputProperties(string ConsumerID);

        /// <summary>
        /// StartSession and StopSession are separate from OpenSession and CloseSession, and nothing
        /// here relates the two pairs.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/StartSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/StartSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        void StartSession(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/StopSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/StopSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        void StopSession(string ConsumerID);

        /// <summary>
        /// Level is a HealthCheckLevel: Internal (0), External (1) or Interactive (2). This
        /// operation returns nothing.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        /// <summary>
        /// Timeout is a plain int; the contract states no unit or range for it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);

        /// <summary>
        /// Command and Data are ints, and Obj needs a runtime type the serializer knows. The reply
        /// is a DirectIOData holding Data and Obj, and nothing here requires those to echo the
        /// inputs.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        /// <summary>
        /// Release takes only the ConsumerID and is the counterpart of Claim above.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// A StatisticList carries Name/Value string pairs. ResetStatistics and UpdateStatistics
        /// return nothing, while RetrieveStatistics returns a string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// The list is input only: no parameter here is ref or out, so changes the service makes to
        /// the list are not sent back, and only the returned string comes back.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// As with ResetStatistics, the list goes one way and the caller learns of failure only
        /// through a fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Takes a file name string and returns CompareFirmwareResult, from Older (0) to Unknown
        /// (4).
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Takes the same file name string as CompareFirmwareVersion and returns nothing, so
        /// progress or failure is visible only through a fault here.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Needs no ConsumerID to form the request.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// Returns the ImageScannerEvent wrapper. A caller must check each of its five slots,
        /// because the type does not say which one is set, or whether any is.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        ImageScannerEvent PollForUPOSEvent(string ConsumerID);

        /// <summary>
        /// The response wrapper has the same five slots, and the EventID inside each response type
        /// is the only field that refers back to a polled event.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, ImageScannerEventResponse Response);

        /// <summary>
        /// This is one of the three operations with no parameter, and it returns a string, the same
        /// type as the ConsumerID that the other operations take.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// Returns the session timeout as an int; the contract states no unit.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        /// <summary>
        /// Carries only the ConsumerID and returns nothing. As a request-reply call, it still fails
        /// with a fault or a communication error if the service does not answer.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ImageScanner/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);
    }
}
