/*
 * Declares the WCF service contract through which remote clients drive a POS keyboard device.
 * Property reads and writes, device-control methods, session handling and event exchange are each
 * a separate request-reply operation. Nearly every operation takes a ConsumerID string first to
 * identify the caller. Only GetWSPOSVersion, GenerateConsumerID and GetEncryptedClaimedConsumerID
 * take no arguments, so they can be called before a client holds an ID. Each operation has a fixed
 * action and reply action and declares UposException as its one typed fault. The contract declares
 * no callback contract: OpenSession takes an endpoint address string, and PollForUPOSEvent with
 * SetEventResponse give clients a way to pull events.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.POSKeyboard.V1_4
{
    /// <summary>
    /// Namespace sets the XML namespace of the contract's messages and metadata. The contract name
    /// defaults to the interface name, so renaming POSKeyboard or changing this namespace changes
    /// what existing clients bind to.
    /// </summary>
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/")]
    public interface POSKeyboard
    {
        /// <summary>
        /// Action is the action header that the dispatcher matches to route a request to this
        /// method, and ReplyAction is stamped on the answer. Every operation here forms its reply
        /// action by appending Response to its request action. Changing either string breaks
        /// clients generated against the current values.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetAutoDisable", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetAutoDisableResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        bool GetAutoDisable(string ConsumerID);

        /// <summary>
        /// Each writable property is split into a Get operation that returns the value and a Set
        /// operation that takes the new value. Set operations return void but are still
        /// request-reply rather than one-way, so the caller waits for completion and can receive a
        /// UposException.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/SetAutoDisable", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/SetAutoDisableResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        void SetAutoDisable(string ConsumerID, bool AutoDisable);

        /// <summary>
        /// The capability getters (CapCompareFirmwareVersion, CapPowerReporting,
        /// CapStatisticsReporting, CapUpdateFirmware, CapUpdateStatistics and later CapKeyUp) have
        /// no Set operation here, so clients can only read capabilities.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        /// <summary>
        /// Unlike the other capability getters, this one returns a PowerReporting value rather than
        /// a bool.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        /// <summary>
        /// CheckHealth returns void, so that call itself returns no health text. This is the
        /// contract's string-returning health getter, and reading it costs a separate round trip.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// Read-only through this contract: there is no SetClaimed. Claim and Release are the
        /// operations that take and give up the claim.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        /// <summary>
        /// Returns an int count with no setter. ClearInput is the only operation here named for
        /// discarding input.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetDataCount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetDataCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        int GetDataCount(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        bool GetDataEventEnabled(string ConsumerID);

        /// <summary>
        /// The data-event, device-enable and freeze-events flags are each a Get/Set pair of bools
        /// keyed by ConsumerID. The service holds their values, so every read is a network round
        /// trip, not a cached client field.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/SetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/SetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        /// <summary>
        /// Power notification is exchanged as the PowerNotification enum, Disabled or Enabled,
        /// rather than as a bool, so a client sets it by member, not by true or false.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        /// <summary>
        /// Returns a PowerState with no matching setter; the power state is reported by the
        /// service, not chosen by the client.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        /// <summary>
        /// Returns a ControlState, whose members are Closed, Idle, Busy and Error.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        /// <summary>
        /// Control and service versions come back as UposVersion structures rather than strings.
        /// GetWSPOSVersion later in the contract uses the same type but needs no ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// Another read-only capability, returned as a bool.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetCapKeyUp", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetCapKeyUpResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        bool GetCapKeyUp(string ConsumerID);

        /// <summary>
        /// Event types are read and written as a KeyboardEventType value through this Get/Set pair.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetEventTypes", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetEventTypesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        KeyboardEventType GetEventTypes(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/SetEventTypes", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/SetEventTypesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        void SetEventTypes(string ConsumerID, KeyboardEventType EventTypes);

        /// <summary>
        /// Key data and key event type come from two separate operations. A client that needs both
        /// makes two round trips, and the service sees them as independent requests.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetPOSKeyData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetPOSKeyDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        int GetPOSKeyData(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetPOSKeyEventType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetPOSKeyEventTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        KeyEvent GetPOSKeyEventType(string ConsumerID);

        /// <summary>
        /// Timeout is passed as a plain int. This operation returns void, so a failure to claim can
        /// reach the client only as a UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// Level selects the kind of check through the HealthCheckLevel type. The call returns
        /// nothing; text is read through GetCheckHealthText.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/ClearInput", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/ClearInputResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        void ClearInput(string ConsumerID);

        /// <summary>
        /// Obj is typed as object, so the serializer must know the concrete type of any value sent
        /// in it, or the call fails before reaching the service. The result comes back as a
        /// DirectIOData rather than through out parameters.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        /// <summary>
        /// Only the firmware file name string crosses the wire, not file content, so the name must
        /// be one the service can resolve itself. The answer is one CompareFirmwareResult member.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// ResetStatistics, RetrieveStatistics and UpdateStatistics all take a StatisticList. Only
        /// RetrieveStatistics returns data, as a single string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Like CompareFirmwareVersion, this passes only a file name. It returns void, so errors
        /// arrive as UposException faults.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// One of three operations without a ConsumerID, so any client can call it without first
        /// obtaining an ID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// Takes no arguments and returns the string that the other operations expect as their
        /// ConsumerID parameter.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// EndpointAddress is a plain string, not a typed address, so the service receives it
        /// unparsed.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        /// <summary>
        /// The provider's session timeout is returned as an int. KeepAlive, which follows, takes
        /// only the ConsumerID and returns nothing, so its only effect visible to the client is
        /// success or a fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);

        /// <summary>
        /// OpenDevice and CloseDevice take only the ConsumerID and return void.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        /// <summary>
        /// Returns one POSKeyboardEvent per call, so a client drains events by calling repeatedly.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        POSKeyboardEvent PollForUPOSEvent(string ConsumerID);

        /// <summary>
        /// The operation name already ends in Response, so the usual suffix rule gives a reply
        /// action ending in ResponseResponse. Keep that form when regenerating or matching actions.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, POSKeyboardEventResponse EventResponse);

        /// <summary>
        /// Takes no ConsumerID and returns a string, so it can be called without holding an ID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();

        /// <summary>
        /// The parameter is named list in lower case, unlike the others. That name is what appears
        /// as the element in the request message.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/SetEventRequestProperties", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/SetEventRequestPropertiesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/UposException", Name = "UposException")]
        void SetEventRequestProperties(string ConsumerID, PropertyNameList list);
    }
}
