/*
 * Declares the WCF request-reply service contract for an electronic journal device. Each operation
 * maps one property read, one property write or one method call onto a SOAP message pair named by
 * its Action and ReplyAction. Nearly every operation takes ConsumerID first; GenerateConsumerID,
 * GetEncryptedClaimedConsumerID and GetWSPOSVersion take no arguments at all. Every operation
 * declares UposException as a typed fault under one shared fault Action, so a service reports
 * device errors with FaultException<UposException> and clients catch that type. Events are pulled:
 * PollForUPOSEvent returns an ElectronicJournalEvent, and SetEventResponse sends the caller's
 * answers back as an ElectronicJournalEventResponse.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.ElectronicJournal.V1_4
{
    /// <summary>
    /// No Name is set, so the contract is exposed under the interface name in this namespace.
    /// Interface, method and parameter names become WSDL and message element names, so renaming any
    /// of them changes the wire format even though the Action URIs stay fixed.
    /// </summary>
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/")]
    public interface ElectronicJournal
    {
        /// <summary>
        /// Reads one boolean setting. The ReplyAction makes this a request-reply operation, so the
        /// caller blocks until either the value or a UposException fault comes back.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetFlagWhenIdle", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetFlagWhenIdleResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        bool GetFlagWhenIdle(string ConsumerID);

        /// <summary>
        /// Writes the flag that GetFlagWhenIdle reads. Void operations here are still two-way, so a
        /// rejected value reaches the caller as a FaultException carrying UposException.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/SetFlagWhenIdle", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/SetFlagWhenIdleResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        void SetFlagWhenIdle(string ConsumerID, bool FlagWhenIdle);

        /// <summary>
        /// Returned as decimal and written as xs:decimal, so a size beyond Int64 still fits. An
        /// explicit cast to int throws OverflowException for values above Int32.MaxValue.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetMediumFreeSpace", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetMediumFreeSpaceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        decimal GetMediumFreeSpace(string ConsumerID);

        /// <summary>
        /// Returns a plain string; the contract enforces no length or format on it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetMediumID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetMediumIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        string GetMediumID(string ConsumerID);

        /// <summary>
        /// A boolean availability read, separate from the capability read GetCapMediumIsAvailable;
        /// each is its own round trip.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetMediumIsAvailable", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetMediumIsAvailableResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        bool GetMediumIsAvailable(string ConsumerID);

        /// <summary>
        /// Same decimal type as GetMediumFreeSpace, so the two values can be compared or combined
        /// without conversion or loss.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetMediumSize", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetMediumSizeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        decimal GetMediumSize(string ConsumerID);

        /// <summary>
        /// Station travels as a plain int, not an enum, so the serializer accepts any value and
        /// only the service can decide which values are valid.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetStation", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetStationResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        int GetStation(string ConsumerID);

        /// <summary>
        /// Pairs with GetStation. An unsupported int is not caught during serialization and can
        /// only come back as a UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/SetStation", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/SetStationResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        void SetStation(string ConsumerID, int Station);

        /// <summary>
        /// The read side of the StorageEnabled setting. GetCapStorageEnabled is a separate boolean
        /// capability read.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetStorageEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetStorageEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        bool GetStorageEnabled(string ConsumerID);

        /// <summary>
        /// Writes StorageEnabled as a bool. Each set is its own round trip, so changing several
        /// properties means several calls.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/SetStorageEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/SetStorageEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        void SetStorageEnabled(string ConsumerID, bool StorageEnabled);

        /// <summary>
        /// Read-only here: the contract declares no SetSuspended, so this flag can be observed but
        /// not written directly.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetSuspended", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetSuspendedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        bool GetSuspended(string ConsumerID);

        /// <summary>
        /// Reads WaterMark. GetCapWaterMark is a separate capability read of the same bool type.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetWaterMark", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetWaterMarkResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        bool GetWaterMark(string ConsumerID);

        /// <summary>
        /// Writes WaterMark. The call is void but two-way, so faults still reach the caller.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/SetWaterMark", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/SetWaterMarkResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        void SetWaterMark(string ConsumerID, bool WaterMark);

        /// <summary>
        /// Returns PowerReporting by member name. A service value outside None, Standard and
        /// Advanced throws during serialization instead of reaching the client.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        /// <summary>
        /// Capability flag returned as a bool. The contract lets the statistics operations be
        /// called whatever this returns, so any check is up to the caller.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        /// <summary>
        /// Another capability bool, read independently of GetCapStatisticsReporting in its own
        /// call.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        /// <summary>
        /// Read-only string with no setter declared; CheckHealth itself returns void.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// Read-only bool. The contract declares no SetClaimed, only the separate Claim and Release
        /// operations.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        /// <summary>
        /// Writes DeviceEnabled. Like every operation here it can fail with a UposException fault,
        /// which the client sees as FaultException&lt;UposException&gt;.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        /// <summary>
        /// Writes the FreezeEvents bool. In this contract, events themselves arrive only through
        /// PollForUPOSEvent.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        /// <summary>
        /// Uses the PowerNotification enum rather than a bool, so the wire carries Disabled or
        /// Enabled by name. An unset value defaults to Disabled (0).
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        /// <summary>
        /// Only Disabled and Enabled can be sent. Casting any other int to PowerNotification makes
        /// the request fail to serialize on the client.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        /// <summary>
        /// Read-only PowerState. Unknown is 0, so a default-constructed value on either side means
        /// Unknown.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        /// <summary>
        /// Returns ControlState. Closed is 0, so an uninitialized ControlState reads as Closed.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        /// <summary>
        /// Capability bool read in its own round trip, separate from CompareFirmwareVersion.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        /// <summary>
        /// Free-text description; the contract imposes no format.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        /// <summary>
        /// Returns UposVersion, whose Major, Minor and Build ints are written in alphabetical
        /// element order. For example, 1.14.0 arrives as Build 0, Major 1, Minor 14.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        /// <summary>
        /// Same UposVersion shape as GetDeviceControlVersion, so the two can be compared field by
        /// field: Major, then Minor, then Build.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        /// <summary>
        /// Description and name are both plain strings, and the contract validates neither.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// PropertyNameList is serialized as a sequence of PropertyName elements. The parameter
        /// keeps its lowercase name, list, which is also its element name in the request body.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/SetEventRequestProperties", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/SetEventRequestPropertiesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        void SetEventRequestProperties(string ConsumerID, PropertyNameList list);

        /// <summary>
        /// Takes no ConsumerID, unlike most operations, so it can be called without identifying the
        /// caller. The contract treats the returned string as opaque.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();

        /// <summary>
        /// EndpointAddress is a plain string, so the serializer does not check that it is a
        /// well-formed URI. A malformed value can only be rejected by the service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// Takes only ConsumerID. A failure to open comes back as a UposException fault rather than
        /// as a return value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        /// <summary>
        /// Void and two-way, so the caller learns of a failed close through a fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        /// <summary>
        /// Pairs by name with OpenSession, but takes only ConsumerID and no endpoint string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        /// <summary>
        /// ClearInput and ClearOutput take only ConsumerID, so nothing in the request narrows what
        /// is cleared.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/ClearInput", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/ClearInputResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        void ClearInput(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/ClearOutput", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/ClearOutputResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        void ClearOutput(string ConsumerID);

        /// <summary>
        /// Marker is free text, the same string type that PrintContent, QueryContent and
        /// RetrieveMarkersDateTime accept, so values can pass between these calls unchanged.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/AddMarker", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/AddMarkerResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        void AddMarker(string ConsumerID, string Marker);

        /// <summary>
        /// The cancel, suspend and resume print calls take only ConsumerID, so a request cannot
        /// name one particular print job.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/CancelPrintContent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/CancelPrintContentResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        void CancelPrintContent(string ConsumerID);

        /// <summary>
        /// Query-side counterpart of CancelPrintContent; it likewise carries no identifier beyond
        /// ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/CancelQueryContent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/CancelQueryContentResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        void CancelQueryContent(string ConsumerID);

        /// <summary>
        /// Takes nothing beyond ConsumerID and returns nothing. The outcome shows only as success
        /// or a UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/EraseMedium", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/EraseMediumResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        void EraseMedium(string ConsumerID);

        /// <summary>
        /// MediumID is a plain string. GetMediumID returns the same type, so its value can be fed
        /// back here.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/InitializeMedium", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/InitializeMediumResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        void InitializeMedium(string ConsumerID, string MediumID);

        /// <summary>
        /// FromMarker and ToMarker have the same string type that RetrieveMarker and
        /// RetrieveCurrentMarker return, so a retrieved marker can be passed straight in.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/PrintContent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/PrintContentResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        void PrintContent(string ConsumerID, string FromMarker, string ToMarker);

        /// <summary>
        /// FileName is a plain string; the contract performs no path checks.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/PrintContentFile", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/PrintContentFileResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        void PrintContentFile(string ConsumerID, string FileName);

        /// <summary>
        /// Adds FileName to the marker pair used by PrintContent. All three are strings, and the
        /// serializer validates none of them.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/QueryContent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/QueryContentResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        void QueryContent(string ConsumerID, string FileName, string FromMarker, string ToMarker);

        /// <summary>
        /// Like the other print-control calls, this carries no job identifier.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/ResumePrintContent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/ResumePrintContentResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        void ResumePrintContent(string ConsumerID);

        /// <summary>
        /// Query-side counterpart of ResumePrintContent, with the same single argument.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/ResumeQueryContent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/ResumeQueryContentResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        void ResumeQueryContent(string ConsumerID);

        /// <summary>
        /// MarkerType selects the marker kind. SessionBegin is 0, so an unset enum field on the
        /// client sends SessionBegin. The marker comes back as a string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/RetrieveCurrentMarker", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/RetrieveCurrentMarkerResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        string RetrieveCurrentMarker(string ConsumerID, MarkerType MarkerType);

        /// <summary>
        /// SessionNumber and DocumentNumber are plain ints with no range enforced here. Zero or
        /// negative values reach the service and can only be rejected there.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/RetrieveMarker", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/RetrieveMarkerResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        string RetrieveMarker(string ConsumerID, MarkerType MarkerType, int SessionNumber, int DocumentNumber);

        /// <summary>
        /// The parameter named DateTime is a string, not System.DateTime, so no date format is
        /// enforced on the wire. MarkerNumber is also a string, whereas RetrieveMarker's numbers
        /// are ints.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/RetrieveMarkerByDateTime", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/RetrieveMarkerByDateTimeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        string RetrieveMarkerByDateTime(string ConsumerID, MarkerType MarkerType, string DateTime, string MarkerNumber);

        /// <summary>
        /// Takes a marker string and returns a string rather than System.DateTime, so the contract
        /// gives the result no format guarantee.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/RetrieveMarkersDateTime", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/RetrieveMarkersDateTimeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        string RetrieveMarkersDateTime(string ConsumerID, string Marker);

        /// <summary>
        /// Takes only ConsumerID; any rejection arrives as a UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/SuspendPrintContent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/SuspendPrintContentResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        void SuspendPrintContent(string ConsumerID);

        /// <summary>
        /// Query-side counterpart of SuspendPrintContent.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/SuspendQueryContent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/SuspendQueryContentResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        void SuspendQueryContent(string ConsumerID);

        /// <summary>
        /// Level is a HealthCheckLevel enum sent by name. Internal is 0, so an unset level is
        /// Internal.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        /// <summary>
        /// Timeout is a plain int, and the contract does not state its unit. Zero and negative
        /// values pass serialization unchecked.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);

        /// <summary>
        /// Command, Data and Obj go out by value, so updated Data and Obj can only come back inside
        /// the returned DirectIOData. Obj is typed object, so its runtime type must be a known type
        /// for DataContractSerializer, or the message fails to serialize.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        /// <summary>
        /// Takes no timeout, unlike Claim.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// StatisticsBuffer is a StatisticList sent by value. The operation returns nothing, so any
        /// changes the service makes to the list never reach the caller.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// StatisticsBuffer goes in as a list of Name/Value string pairs, but the result is a
        /// single string; the request list is not sent back.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Same by-value StatisticList as ResetStatistics. Values are strings, so the caller must
        /// format numeric statistics as text.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Returns CompareFirmwareResult by name. FirmwareFileFormatError (5) is a result value, so
        /// a bad file can be reported as a normal reply rather than as a fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// FirmwareFileName is a plain string. The reply is void, so the only outcomes visible in
        /// this call are success or a UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Takes no ConsumerID, so it can be called before the caller holds one. It returns the
        /// same UposVersion shape as the device version reads.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// Returns an ElectronicJournalEvent whose six members are each null unless the service set
        /// them, so a caller must check every member. A reply may carry none of them.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        ElectronicJournalEvent PollForUPOSEvent(string ConsumerID);

        /// <summary>
        /// Response is an ElectronicJournalEventResponse with one member per event kind. Each inner
        /// response carries an EventID, the same field that every event type carries.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, ElectronicJournalEventResponse Response);

        /// <summary>
        /// Returns a count as an int; the contract puts no bound on it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetDataCount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetDataCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        int GetDataCount(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        bool GetDataEventEnabled(string ConsumerID);

        /// <summary>
        /// A boolean with the same name, SetDataEventEnabled, also appears in
        /// DataContainedEventResponse.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/SetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/SetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled);

        /// <summary>
        /// An int, the same type as OutputCompleteEvent.OutputID, so the two can be compared
        /// directly.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetOutputID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetOutputIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        int GetOutputID(string ConsumerID);

        /// <summary>
        /// Reads the AutoDisable bool. The matching write is a separate call, so reading then
        /// writing is not atomic.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetAutoDisable", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetAutoDisableResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        bool GetAutoDisable(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/SetAutoDisable", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/SetAutoDisableResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        void SetAutoDisable(string ConsumerID, bool AutoDisable);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetAsyncMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetAsyncModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        bool GetAsyncMode(string ConsumerID);

        /// <summary>
        /// Writes AsyncMode. No signature in the contract changes with it, since every operation
        /// stays request-reply.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/SetAsyncMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/SetAsyncModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        void SetAsyncMode(string ConsumerID, bool AsyncMode);

        /// <summary>
        /// The capability reads from here on each take only ConsumerID and return one value, and
        /// none of them has a setter.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapAddMarker", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapAddMarkerResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        bool GetCapAddMarker(string ConsumerID);

        /// <summary>
        /// Bool capability. EraseMedium can be called regardless of it, so any check is the
        /// caller's.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapErasableMedium", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapErasableMediumResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        bool GetCapErasableMedium(string ConsumerID);

        /// <summary>
        /// Bool capability read separately from InitializeMedium.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapInitializeMedium", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapInitializeMediumResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        bool GetCapInitializeMedium(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapMediumIsAvailable", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapMediumIsAvailableResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        bool GetCapMediumIsAvailable(string ConsumerID);

        /// <summary>
        /// Print capabilities are split into PrintContent and PrintContentFile reads, matching the
        /// two separate print operations.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapPrintContent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapPrintContentResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        bool GetCapPrintContent(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapPrintContentFile", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapPrintContentFileResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        bool GetCapPrintContentFile(string ConsumerID);

        /// <summary>
        /// Four marker capability reads follow, one per retrieve operation, each a separate round
        /// trip.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapRetrieveCurrentMarker", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapRetrieveCurrentMarkerResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        bool GetCapRetrieveCurrentMarker(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapRetrieveMarker", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapRetrieveMarkerResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        bool GetCapRetrieveMarker(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapRetrieveMarkerByDateTime", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapRetrieveMarkerByDateTimeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        bool GetCapRetrieveMarkerByDateTime(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapRetrieveMarkersDateTime", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapRetrieveMarkersDateTimeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        bool GetCapRetrieveMarkersDateTime(string ConsumerID);

        /// <summary>
        /// Unlike the other capability reads, this returns an int, the same type that GetStation
        /// and SetStation use.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapStation", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapStationResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        int GetCapStation(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapStorageEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapStorageEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        bool GetCapStorageEnabled(string ConsumerID);

        /// <summary>
        /// Suspend capabilities come as separate print and query reads.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapSuspendPrintContent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapSuspendPrintContentResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        bool GetCapSuspendPrintContent(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapSuspendQueryContent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapSuspendQueryContentResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        bool GetCapSuspendQueryContent(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapWaterMark", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetCapWaterMarkResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        bool GetCapWaterMark(string ConsumerID);

        /// <summary>
        /// Takes no arguments, so a client can call it before holding any ConsumerID. The contract
        /// imposes no format on the string it returns.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// An int whose unit the contract does not state; the type alone does not say whether it is
        /// seconds or milliseconds.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        /// <summary>
        /// Takes only ConsumerID and returns nothing. Because it is two-way, it still blocks for a
        /// reply and can fail with a UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicJournal/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);
    }
}
