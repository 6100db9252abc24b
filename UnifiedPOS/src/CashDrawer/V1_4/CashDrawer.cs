/*
 * Defines the SOAP service contract for a remote cash drawer. Readable values are exposed as Get
 * operations, writable ones as matching Set operations, and actions as plain operations, almost
 * all taking the caller's ConsumerID string first. Each operation sets its SOAP action to the
 * contract namespace plus its name, and the reply action adds Response. Each also declares
 * UposException as its typed fault, so a failing call reaches a WCF client as FaultException of
 * UposException. Events are fetched with PollForUPOSEvent and answered with SetEventResponse,
 * using the wrapper types from the CashDrawer data contracts.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.CashDrawer.V1_4
{
    /// <summary>
    /// ServiceContract sets neither SessionMode nor CallbackContract, so session behaviour follows
    /// the binding and no event contract is tied to this interface. Within the signatures, the only
    /// per-caller value is the ConsumerID argument.
    /// </summary>
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/")]
    public interface CashDrawer
    {
        /// <summary>
        /// OperationContract gives no Name, so the operation and its request wrapper element take
        /// the method name, while the SOAP action comes from Action. Renaming a method changes the
        /// message body but not the action, so client and service must change together.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetCapStatus", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetCapStatusResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        bool GetCapStatus(string ConsumerID);

        /// <summary>
        /// Like GetCapStatus, a bool read whose only input is the consumer ID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetCapStatusMultiDrawerDetect", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetCapStatusMultiDrawerDetectResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        bool GetCapStatusMultiDrawerDetect(string ConsumerID);

        /// <summary>
        /// Each read is one request-reply round trip, so the bool reflects the service's answer at
        /// the moment it replied, not a pushed notification.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetDrawerOpened", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetDrawerOpenedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        bool GetDrawerOpened(string ConsumerID);

        /// <summary>
        /// Returns the PowerReporting type rather than a bool, unlike every other Cap read in this
        /// contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        /// <summary>
        /// GetCapStatisticsReporting and GetCapUpdateStatistics are bool reads that match the
        /// statistics operations below by name only. Nothing in the contract requires checking them
        /// before those calls.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        /// <summary>
        /// Returns a string whose format the contract leaves open.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// Returns a bool for the given ConsumerID; Claim and Release take the same ID and are its
        /// counterparts by name.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        /// <summary>
        /// Read half of the DeviceEnabled pair; it is how a caller confirms what a SetDeviceEnabled
        /// call left in place.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        /// <summary>
        /// Set operations return an empty reply, so success shows only as the absence of a
        /// UposException fault; the new value is the second argument after the consumer ID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        /// <summary>
        /// FreezeEvents uses the same bool Get/Set shape; both operations are request-reply, so a
        /// Set has reached the service once its reply arrives.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        /// <summary>
        /// GetPowerNotify and SetPowerNotify exchange the same PowerNotification type, so a value
        /// read can be written back unchanged.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        /// <summary>
        /// PowerState and the ControlState returned by GetState are separate types, so the two
        /// reads cannot be compared directly.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        /// <summary>
        /// A bool read paired by name with CompareFirmwareVersion; checking it before that call is
        /// left to the caller.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        /// <summary>
        /// Description and version reads come in pairs for the control and the service.
        /// Descriptions return strings, and versions return UposVersion objects holding Major,
        /// Minor and Build ints.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        /// <summary>
        /// GetPhysicalDeviceDescription and GetPhysicalDeviceName both return plain strings with no
        /// format fixed by the contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// One of three operations without a ConsumerID parameter, with GetWSPOSVersion and
        /// GenerateConsumerID. It returns a string whose content the contract does not describe.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();

        /// <summary>
        /// Takes the endpoint address as a plain string rather than a typed address, so the value
        /// crosses the wire as text and any parsing happens in the service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// OpenDevice and CloseDevice are separate from OpenSession and CloseSession and take only
        /// the consumer ID; this interface enforces no order among the four.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        /// <summary>
        /// CloseSession takes only the consumer ID, with no endpoint address, unlike OpenSession.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        /// <summary>
        /// Level uses the HealthCheckLevel type. The call returns nothing, leaving
        /// GetCheckHealthText as the string read named for health checks.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        /// <summary>
        /// Timeout is a plain int whose unit the contract does not state. The call returns only
        /// when the service replies or faults, within the client binding's send timeout.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);

        /// <summary>
        /// Command, Data and Obj travel by value, so any Data or Obj the service changes comes back
        /// only in the returned DirectIOData. Obj is typed object, so its runtime type must be one
        /// the DataContractSerializer knows, either primitive or registered as a known type.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        /// <summary>
        /// Release takes only the consumer ID, mirroring Claim without its Timeout.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// The three statistics operations take a StatisticList of Name/Value string pairs. Reset
        /// and Update return nothing, while Retrieve returns a single string rather than a filled
        /// list.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Because the list is sent by value, any Value strings the service fills in are not copied
        /// back; the returned string is the only result.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Returns a CompareFirmwareResult. Only the file name string travels in the message, so
        /// the file must be reachable under that name where the service runs.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// UpdateFirmware also sends only the file name. Its empty reply arrives when the service
        /// returns, so the client's send timeout bounds how long the caller waits.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// OpenDrawer returns nothing; the drawer state afterwards is read back through
        /// GetDrawerOpened.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/OpenDrawer", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/OpenDrawerResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        void OpenDrawer(string ConsumerID);

        /// <summary>
        /// The four beep values are ints passed straight through, with no units stated. Because the
        /// call is request-reply, the caller stays blocked until the service replies or the
        /// client's send timeout expires, whichever comes first.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/WaitForDrawerClose", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/WaitForDrawerCloseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        void WaitForDrawerClose(string ConsumerID, int BeepTimeout, int BeepFrequency, int BeepDuration, int BeepDelay);

        /// <summary>
        /// Takes no ConsumerID, so it can be called before a caller has one.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// The returned CashDrawerEvent is the data contract from this namespace, not the interface
        /// of the same name in the CashDrawerEvents namespace. It has nullable DirectIOEvent and
        /// StatusUpdateEvent members, and nothing here forces exactly one of them to be set.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        CashDrawerEvent PollForUPOSEvent(string ConsumerID);

        /// <summary>
        /// The response wrapper mirrors the polled event with DirectIOEventResponse and
        /// StatusUpdateEventResponse members. EventID is the only field each shares with its event,
        /// so it is the only value available for pairing the two.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, CashDrawerEventResponse Response);

        /// <summary>
        /// Needs no ConsumerID and returns a string, so it is the operation here a caller can use
        /// before making any call that takes a ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// Returns a plain int whose unit the contract does not state.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        /// <summary>
        /// KeepAlive returns nothing, so its only outcome is whether a reply or a UposException
        /// fault comes back.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashDrawer/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);
    }
}
