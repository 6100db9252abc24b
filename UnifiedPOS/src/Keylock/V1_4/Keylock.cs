/*
 * Declares the Keylock SOAP service contract: 46 request-reply operations, each bound to its own
 * Action and ReplyAction and each declaring UposException as a fault it may return.
 * GenerateConsumerID, GetWSPOSVersion and GetEncryptedClaimedConsumerID take no arguments; every
 * other operation takes a ConsumerID string first. Device properties appear as Get operations,
 * with Set partners for DeviceEnabled, FreezeEvents and PowerNotify. Events are fetched with
 * PollForUPOSEvent and answered through SetEventResponse, using the wrapper types from the
 * DataContracts file of this namespace. Peers dispatch on the Action strings, so editing one
 * breaks existing clients even when the method name stays the same.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.Keylock.V1_4
{
    /// <summary>
    /// WCF takes the contract name from the interface name and the namespace from this attribute.
    /// Every operation below still sets its Action explicitly, so the defaults built from these
    /// names are not used.
    /// </summary>
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/Keylock/")]
    public interface Keylock
    {
        /// <summary>
        /// The reply is the KeylockType enum, which crosses the wire by member name. The reply can
        /// therefore only be Standard or Electronic.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetCapKeylockType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetCapKeylockTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        KeylockType GetCapKeylockType(string ConsumerID);

        /// <summary>
        /// The byte array is serialized as base64 text. A null result and an empty array produce
        /// different XML, so a client should handle both.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetElectronicKeyValue", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetElectronicKeyValueResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        byte[] GetElectronicKeyValue(string ConsumerID);

        /// <summary>
        /// The position comes back as a plain int, the same type WaitForKeylockChange takes as its
        /// KeyPosition argument. The contract itself puts no bound on it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetKeyPosition", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetKeyPositionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        int GetKeyPosition(string ConsumerID);

        /// <summary>
        /// The count is another unconstrained int. Nothing in the contract ties it to
        /// GetKeyPosition, so any range check belongs to the caller.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetPositionCount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetPositionCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        int GetPositionCount(string ConsumerID);

        /// <summary>
        /// The reply is PowerReporting, whose zero member None is also what an unassigned value of
        /// that enum reads as.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        /// <summary>
        /// Capability flags such as this one are read-only: there is no matching Set operation in
        /// the contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        /// <summary>
        /// This is another read-only capability flag. Only DeviceEnabled, FreezeEvents and
        /// PowerNotify are exposed as Get and Set pairs here.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        /// <summary>
        /// The text is returned as a free-form string. CheckHealth itself returns nothing, so this
        /// getter is the only operation in the contract that hands back health-check text.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// Claimed is reported as a bool. Claim and Release are the operations in this contract
        /// that take its name.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        /// <summary>
        /// This is the read half of the DeviceEnabled pair; SetDeviceEnabled is its write half.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        /// <summary>
        /// Setters return void, so a caller learns that a value was rejected only through the
        /// UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        /// <summary>
        /// FreezeEvents is read as a bool. PollForUPOSEvent is the operation that hands events to
        /// the caller.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        /// <summary>
        /// This is the write half of the FreezeEvents pair. Like every setter here, it sends back
        /// an empty reply and reports failure only as a fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        /// <summary>
        /// PowerNotification is used instead of bool, so the value goes over the wire as Disabled
        /// or Enabled, and an unassigned value reads as Disabled.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        /// <summary>
        /// PowerNotify is the only property whose setter takes an enum rather than a bool.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        /// <summary>
        /// The reply is a PowerState, whose value 0 is Unknown rather than Online.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        /// <summary>
        /// The reply is a ControlState. Closed, value 0, is the default member.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        /// <summary>
        /// This capability flag has CompareFirmwareVersion as its related command; the flag itself
        /// is read-only.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        /// <summary>
        /// This capability flag has UpdateFirmware as its related command; the flag itself is
        /// read-only.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        /// <summary>
        /// The description is a plain string, and the contract imposes no format on it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        /// <summary>
        /// The version comes back as a UposVersion holding three separate integers, Major, Minor
        /// and Build, rather than as a single string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        /// <summary>
        /// The service description is a plain string, like the device control description.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        /// <summary>
        /// This reply uses the same UposVersion type as GetDeviceControlVersion, so the two
        /// versions arrive in the same three-field shape.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        /// <summary>
        /// The physical description is a plain string returned for the given ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        /// <summary>
        /// The device name comes back as a string, and nothing in the contract limits its length or
        /// content.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// This operation takes no ConsumerID, so it can be called without identifying a consumer.
        /// It returns a string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();

        /// <summary>
        /// OpenSession is the only operation that takes an endpoint address. The address is passed
        /// as a plain string rather than as a WCF EndpointAddress object.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// OpenDevice takes only the ConsumerID, unlike OpenSession, which also carries an endpoint
        /// address.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        /// <summary>
        /// CloseDevice returns an empty reply; any failure surfaces only as a UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        /// <summary>
        /// CloseSession takes only the ConsumerID, the same single argument OpenDevice and
        /// CloseDevice take.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        /// <summary>
        /// The awaited KeyPosition and the Timeout are passed as ints, and the operation returns
        /// nothing. Because the call is request-reply, the client binding's send timeout also
        /// limits how long the caller waits, whatever Timeout is passed.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/WaitForKeylockChange", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/WaitForKeylockChangeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        void WaitForKeylockChange(string ConsumerID, int KeyPosition, int Timeout);

        /// <summary>
        /// Level is serialized by name as Internal, External or Interactive. The reply is empty, so
        /// no health outcome comes back in this message.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        /// <summary>
        /// Timeout is a plain int. As with WaitForKeylockChange, the client binding's own timeout
        /// also caps how long the request may block.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);

        /// <summary>
        /// Command, Data and Obj go out as separate arguments, and the results come back in a
        /// DirectIOData object. Obj is typed object, so non-primitive values must be known types to
        /// the serializer.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        /// <summary>
        /// Release is the counterpart operation to Claim, and it takes just the ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// The StatisticList is sent as a sequence of Statistic elements, each holding a string
        /// Name and Value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// This operation takes the same StatisticList as ResetStatistics and UpdateStatistics, but
        /// it is the only one of the three that returns a value, a string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// UpdateStatistics returns nothing. Its StatisticList argument travels only to the
        /// service, since an argument passed by value is not sent back.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// The firmware file is named by a string. The result is serialized by name, so only the
        /// five CompareFirmwareResult members can come back.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// UpdateFirmware takes the same file-name string as CompareFirmwareVersion and returns an
        /// empty reply.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// This operation takes no ConsumerID, like GenerateConsumerID. Its reply uses the same
        /// UposVersion triple as the device version getters.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// The reply is a KeylockEvent wrapper whose DirectIOEvent and StatusUpdateEvent members
        /// may each be null, so the caller must check both.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        KeylockEvent PollForUPOSEvent(string ConsumerID);

        /// <summary>
        /// The reply to a polled event is sent in a KeylockEventResponse, which carries one
        /// optional member per event kind.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, KeylockEventResponse Response);

        /// <summary>
        /// This operation takes no arguments and returns a string, unlike most operations here,
        /// which require a ConsumerID as input.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// The timeout is returned as a bare int. The contract states no unit for it, so a caller
        /// should not assume one from this declaration.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        /// <summary>
        /// KeepAlive returns an empty reply; like every other operation, it can fail with a
        /// UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Keylock/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Keylock/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);
    }
}
