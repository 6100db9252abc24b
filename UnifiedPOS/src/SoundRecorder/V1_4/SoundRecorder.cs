/*
 * Declares the WCF service contract for a sound recorder reached over SOAP, where each operation
 * pairs one Action URI with a reply URI. Device values are exposed as separate Get and Set
 * operations rather than as properties. All but three operations take a ConsumerID string as their
 * first argument, and GenerateConsumerID, one of those three, returns a string for that purpose.
 * Every operation declares UposException as its one typed fault. The contract holds no state and
 * enforces no call order; any such rule belongs to the implementing service.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.SoundRecorder.V1_4
{
    /// <summary>
    /// The ServiceContract sets a namespace but no Name, so WCF uses the interface name as the
    /// contract name. Renaming the interface changes the contract that clients and metadata see.
    /// </summary>
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/")]
    public interface SoundRecorder
    {
        /// <summary>
        /// WCF dispatches incoming messages by these Action strings, not by method names. Each URI
        /// must therefore stay unique within the contract and unchanged for existing clients. The
        /// fault attribute makes a thrown FaultException&lt;UposException&gt; reach the client as a
        /// typed fault; other exceptions arrive as untyped faults.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetDataCount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetDataCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        int GetDataCount(string ConsumerID);

        /// <summary>
        /// Every readable value follows this shape: a Get that takes only ConsumerID and returns
        /// the value, and, where settable, a Set that takes ConsumerID plus the new value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        bool GetDataEventEnabled(string ConsumerID);

        /// <summary>
        /// A Set returns void, but because it is not one-way the caller blocks until the empty
        /// reply or a UposException fault comes back.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/SetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/SetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled);

        /// <summary>
        /// AutoDisable uses the same Get/Set pair. The contract states no link between it and
        /// DataEventEnabled; any interaction is decided by the implementation.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetAutoDisable", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetAutoDisableResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        bool GetAutoDisable(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/SetAutoDisable", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/SetAutoDisableResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        void SetAutoDisable(string ConsumerID, bool AutoDisable);

        /// <summary>
        /// A string result may come back null or empty, and the contract does not separate the two,
        /// so callers need to handle both.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetCapAssociatedHardTotalsDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetCapAssociatedHardTotalsDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        string GetCapAssociatedHardTotalsDevice(string ConsumerID);

        /// <summary>
        /// Capabilities come back as a ChannelList, while GetChannel and SetChannel carry a single
        /// string. Nothing in the contract checks that a value passed to SetChannel appears in that
        /// list.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetCapChannel", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetCapChannelResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        ChannelList GetCapChannel(string ConsumerID);

        /// <summary>
        /// This capability is a bool only. The range accepted by SetRecordingLevel is not expressed
        /// anywhere in the contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetCapRecordingLevel", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetCapRecordingLevelResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        bool GetCapRecordingLevel(string ConsumerID);

        /// <summary>
        /// Sampling rates and sound types follow the channel pattern: capabilities are returned as
        /// a list type, and the current value is read and written as plain text.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetCapSamplingRate", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetCapSamplingRateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        SamplingRateList GetCapSamplingRate(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetCapSoundType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetCapSoundTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        SoundTypeList GetCapSoundType(string ConsumerID);

        /// <summary>
        /// The capability uses CapStorage, while GetStorage and SetStorage use Storage. The two
        /// enums are separate types and must be converted, not passed interchangeably.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetCapStorage", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetCapStorageResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        CapStorage GetCapStorage(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetChannel", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetChannelResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        string GetChannel(string ConsumerID);

        /// <summary>
        /// The channel value is sent as text exactly as given, so the contract does not check case
        /// or spelling.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/SetChannel", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/SetChannelResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        void SetChannel(string ConsumerID, string Channel);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetRecordingLevel", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetRecordingLevelResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        int GetRecordingLevel(string ConsumerID);

        /// <summary>
        /// The level is a plain int. Any limits, and what happens outside them, are set by the
        /// service and reported as a UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/SetRecordingLevel", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/SetRecordingLevelResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        void SetRecordingLevel(string ConsumerID, int RecordingLevel);

        /// <summary>
        /// Returns an int. The contract leaves no way to tell "unknown" apart from a real value
        /// other than by the number itself.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetRemainingRecordingTimeInSec", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetRemainingRecordingTimeInSecResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        int GetRemainingRecordingTimeInSec(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetSamplingRate", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetSamplingRateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        string GetSamplingRate(string ConsumerID);

        /// <summary>
        /// Like SetChannel, the rate is free text. A value outside GetCapSamplingRate is only
        /// rejected, if at all, by the service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/SetSamplingRate", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/SetSamplingRateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        void SetSamplingRate(string ConsumerID, string SamplingRate);

        /// <summary>
        /// The byte array is written as base64 text, which grows it by a third: 30,000 bytes become
        /// 40,000 characters. Large recordings must fit the binding's message size quotas, or the
        /// reply fails.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetSoundData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetSoundDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        byte[] GetSoundData(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetSoundType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetSoundTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        string GetSoundType(string ConsumerID);

        /// <summary>
        /// The sound type is a string, matched against nothing in the contract itself.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/SetSoundType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/SetSoundTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        void SetSoundType(string ConsumerID, string SoundType);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetStorage", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetStorageResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        Storage GetStorage(string ConsumerID);

        /// <summary>
        /// Storage is sent by member name, so only Host, HardTotals or HostHardTotals can be
        /// serialized; a cast number outside 0 to 2 fails.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/SetStorage", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/SetStorageResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        void SetStorage(string ConsumerID, Storage Storage);

        /// <summary>
        /// Returns the PowerReporting enum by name. Its value 0, None, is also what an unset field
        /// holds.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        /// <summary>
        /// Both statistics capabilities are bools, read separately from the statistics operations
        /// that take a StatisticList.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        /// <summary>
        /// Returns text only. CheckHealth itself returns void, so any text result has to be fetched
        /// with this separate call.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// GetClaimed reports claim state as a bool. Claiming and releasing go through Claim and
        /// Release further down.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        /// <summary>
        /// Enabling is a void Set like the others. A rejected change surfaces only as a
        /// UposException fault, not as a return value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        /// <summary>
        /// FreezeEvents is a plain bool pair, with no counter or nesting expressed in the contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        /// <summary>
        /// PowerNotification is sent by name, so only Disabled or Enabled can be serialized.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        /// <summary>
        /// PowerState has no setter in the contract. Its default, Unknown, is 0.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        /// <summary>
        /// Returns the ControlState enum. There is no Set, so state changes only through the other
        /// operations.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        /// <summary>
        /// Both firmware capabilities are bools, separate from CompareFirmwareVersion and
        /// UpdateFirmware below.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        /// <summary>
        /// The description and name getters return free text, while the two version getters return
        /// the UposVersion type.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// One of three operations with no ConsumerID argument, so the request carries nothing that
        /// identifies the caller. The reply is a plain string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();

        /// <summary>
        /// This is the only operation that takes an address, and it arrives as a plain string
        /// rather than an endpoint type. The contract therefore performs no URI parsing or
        /// validation on it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// Device and session each have their own open and close operations. Any required order
        /// between them is enforced only by the implementing service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        /// <summary>
        /// CloseSession takes only the ConsumerID and returns void.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        /// <summary>
        /// ClearInput and ClearInputProperties both take only ConsumerID and return void, so the
        /// caller gets no count of what was cleared.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/ClearInput", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/ClearInputResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        void ClearInput(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/ClearInputProperties", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/ClearInputPropertiesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        void ClearInputProperties(string ConsumerID);

        /// <summary>
        /// Only the file name string crosses the wire, not file content, so the name is resolved
        /// wherever the service runs. The contract fixes no unit or range for RecordingTime.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/StartRecording", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/StartRecordingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        void StartRecording(string ConsumerID, string FileName, bool OverWrite, int RecordingTime);

        /// <summary>
        /// StopRecording takes no file name, so it cannot choose among recordings through its
        /// arguments.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/StopRecording", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/StopRecordingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        void StopRecording(string ConsumerID);

        /// <summary>
        /// Level is sent by member name, so only Internal, External or Interactive are accepted by
        /// the serializer.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        /// <summary>
        /// Timeout is an int whose unit the contract does not state. A failed claim comes back as a
        /// UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);

        /// <summary>
        /// Command, Data and Obj go in, and a DirectIOData comes back. Obj is typed as object, so
        /// its runtime type must be a primitive or a declared known type, or the message cannot be
        /// serialized.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        /// <summary>
        /// Release takes only ConsumerID and returns void.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// All three statistics operations take a StatisticList. RetrieveStatistics alone returns
        /// data, as a string, while Reset and Update return void.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Only the file name is sent, so the firmware file is resolved where the service runs. The
        /// result arrives as a CompareFirmwareResult member name.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Returns void, so the reply confirms only that the call was accepted or faulted, not its
        /// outcome.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Takes no arguments, so it can be called without any ConsumerID, and it returns a
        /// UposVersion.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// The return is a single SoundRecorderEvent, not a list, so each poll round trip yields at
        /// most one event.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        SoundRecorderEvent PollForUPOSEvent(string ConsumerID);

        /// <summary>
        /// The reply action ends in "ResponseResponse" because the operation's own name already
        /// ends in Response. Clients must use the doubled form exactly.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, SoundRecorderEventResponse Response);

        /// <summary>
        /// Takes no arguments and returns a string, the type every ConsumerID parameter expects, so
        /// a client can get a value here before calling operations that need one.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// Returns an int with no unit stated in the contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        /// <summary>
        /// KeepAlive sends only the ConsumerID and gets back nothing but the empty reply or a
        /// fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SoundRecorder/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);
    }
}
