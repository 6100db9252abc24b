/*
 * Declares the WCF service contract through which a remote consumer works with one device-monitor
 * service. It reads and sets properties, claims and releases the device, compares and updates
 * firmware, handles statistics, keeps a list of monitored devices and pulls events. A consumer
 * first gets an identifier from GenerateConsumerID. It then passes that identifier as the first
 * argument to every operation except GetWSPOSVersion, GenerateConsumerID and
 * GetEncryptedClaimedConsumerID. Lifetime is split across three matching pairs: OpenSession and
 * CloseSession, OpenDevice and CloseDevice, and Claim and Release. The contract itself enforces no
 * order among these calls, so any sequencing rule is up to the service.
 */
namespace UnifiedPOS.DeviceMonitor.V1_4
{
    using System.ServiceModel;
    
    
    /// <summary>
    /// WCF service contract; the namespace, every Action and ReplyAction string, and the parameter
    /// names form the wire contract, so renaming or retyping anything here breaks clients built
    /// against the same namespace.
    /// </summary>
    [ServiceContractAttribute(Namespace="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/")]
    public interface DeviceMonitor
    {
        
        /// <summary>
        /// Every operation declares UposException as its fault contract, so device errors arrive at
        /// the client as a typed SOAP fault under one shared fault Action rather than as a generic
        /// communication fault.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetAutoDisable", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetAutoDisableResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        bool GetAutoDisable(string ConsumerID);
        
        /// <summary>
        /// Although it returns void, this operation is request-reply rather than one-way, because
        /// IsOneWay is not set. The caller therefore waits for the reply message, and a
        /// UposException raised by the service reaches it as a fault. The same holds for every void
        /// operation in this contract.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/SetAutoDisable", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/SetAutoDisableResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        void SetAutoDisable(string ConsumerID, bool AutoDisable);
        
        /// <summary>
        /// Read-only, since there is no SetOutputID operation. The contract ties this int to no
        /// other operation, so what the number refers to is defined by the service alone.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetOutputID", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetOutputIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        int GetOutputID(string ConsumerID);
        
        /// <summary>
        /// Linked by name to CompareFirmwareVersion further down. The contract does not stop a
        /// consumer from calling that operation when this returns false, so any refusal has to come
        /// from the service as a UposException.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetCapCompareFirmwareVersion", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);
        
        /// <summary>
        /// Unlike the other Cap queries, this one returns a PowerReporting value rather than a
        /// bool. It sits with GetPowerNotify, SetPowerNotify and GetPowerState, which use their own
        /// PowerNotification and PowerState types.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetCapPowerReporting", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        /// <summary>
        /// Linked only by name to the statistics operations near the end of the contract. Nothing
        /// in the signatures connects them, so keeping the capability answer consistent with how
        /// those calls behave is up to the service.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetCapStatisticsReporting", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        /// <summary>
        /// Linked by name to UpdateFirmware. Like every Cap query, it takes only ConsumerID, so its
        /// answer cannot depend on which firmware file a later UpdateFirmware call would name.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetCapUpdateFirmware", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        /// <summary>
        /// The Cap operations are read-only capability queries; for each of them, whether the
        /// matching operation can be used is left to the service.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetCapUpdateStatistics", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        /// <summary>
        /// CheckHealth returns void. Beyond success or a fault, this string is therefore the only
        /// result of a health check that the contract can carry back.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetCheckHealthText", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// Read-only. The claim changes only through Claim and Release, and each of those is scoped
        /// by the ConsumerID it receives.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetClaimed", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        bool GetClaimed(string ConsumerID);
        
        /// <summary>
        /// Property accessors come as Get and Set operation pairs, because a WCF contract carries
        /// operations only and has no properties.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetDataCount", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetDataCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        int GetDataCount(string ConsumerID);
        
        /// <summary>
        /// Each Get and each Set is a separate message, so the contract offers no way to read this
        /// flag and change it in a single step.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetDataEventEnabled", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        bool GetDataEventEnabled(string ConsumerID);
        
        /// <summary>
        /// The parameter name DataEventEnabled becomes the element name in the request message.
        /// Renaming it breaks existing clients, even though C# callers that pass arguments by
        /// position would still compile.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/SetDataEventEnabled", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/SetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled);
        
        /// <summary>
        /// Returns the flag that SetDeviceEnabled writes. Reading it back is the way to confirm
        /// that a preceding set took effect, because the setter returns nothing.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetDeviceEnabled", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        bool GetDeviceEnabled(string ConsumerID);
        
        /// <summary>
        /// The contract does not check whether OpenDevice or Claim were called first. A call made
        /// out of order can only be rejected by the service, through the UposException fault.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/SetDeviceEnabled", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        /// <summary>
        /// Returns the flag written by SetFreezeEvents, as a separate request-reply message.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetFreezeEvents", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        bool GetFreezeEvents(string ConsumerID);

        /// <summary>
        /// Only the new bool is sent and nothing is echoed back. Confirming the change needs a
        /// later GetFreezeEvents call.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/SetFreezeEvents", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        /// <summary>
        /// PowerNotification is a different type from both the PowerReporting value of
        /// GetCapPowerReporting and the PowerState below. The compiler therefore rejects passing
        /// one of these values where another is expected.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetPowerNotify", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        /// <summary>
        /// Takes a PowerNotification, so only that type's members can be sent. An unknown number on
        /// the wire fails when the message is deserialized.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/SetPowerNotify", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        /// <summary>
        /// Read-only, with no SetPowerState. The power state changes, if at all, only inside the
        /// service.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetPowerState", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        PowerState GetPowerState(string ConsumerID);

        /// <summary>
        /// Returns ControlState, whose four values are numbered 0 to 3 with Error last. There is no
        /// setter, so the state moves only through other operations or the service itself.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetState", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        ControlState GetState(string ConsumerID);

        /// <summary>
        /// The control and the service each have a description and a version getter. Descriptions
        /// are free-text strings, while versions come back as the structured UposVersion type.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetDeviceControlDescription", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        /// <summary>
        /// Returns UposVersion, the same type that GetDeviceServiceVersion and GetWSPOSVersion
        /// return, so all three versions can be handled by one piece of client code.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetDeviceControlVersion", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        /// <summary>
        /// Free text, like GetDeviceControlDescription. It is meant for display, not for
        /// comparison; use GetDeviceServiceVersion when a value has to be compared.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetDeviceServiceDescription", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        /// <summary>
        /// Returns UposVersion for the service side, which pairs with GetDeviceControlVersion for
        /// the control side.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetDeviceServiceVersion", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        /// <summary>
        /// Both this getter and GetPhysicalDeviceName return plain strings, with no setter for
        /// either, so the physical device is only ever described and never changed through the
        /// contract.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetPhysicalDeviceDescription", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        /// <summary>
        /// A string only. Nothing in the contract relates it to the DeviceID strings taken by the
        /// monitoring operations.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetPhysicalDeviceName", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// Returns a single DeviceDataValue per call. GetDeviceValue, by contrast, takes a DeviceID
        /// and returns a plain int for one device.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetDeviceData", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetDeviceDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        DeviceDataValue GetDeviceData(string ConsumerID);

        /// <summary>
        /// The DeviceID strings accepted by AddMonitoringDevice, DeleteMonitoringDevice and
        /// GetDeviceValue are not typed against this list. Nothing in the contract checks those
        /// strings against what this operation returns.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetDeviceList", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetDeviceListResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        DeviceInfoValueList GetDeviceList(string ConsumerID);

        /// <summary>
        /// This is the only way the contract offers to read back what AddMonitoringDevice,
        /// DeleteMonitoringDevice and ClearMonitoringDevice set up. It matches those calls only as
        /// far as the service keeps it in step with them.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetMonitoringDeviceList", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetMonitoringDeviceListResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        MonitoringDeviceList GetMonitoringDeviceList(string ConsumerID);

        /// <summary>
        /// Timeout is a plain int whose unit and special values the contract does not define;
        /// Release is the matching operation that gives up the claim.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/Claim", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        void Claim(string ConsumerID, int Timeout);
        
        /// <summary>
        /// Takes only ConsumerID, so it can give up only the claim tied to that identifier. It
        /// cannot release a claim held under another one.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/Release", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        void Release(string ConsumerID);
        
        /// <summary>
        /// Level is the HealthCheckLevel enum, so only its declared members serialize. The call
        /// returns void, and any text result has to be fetched separately with GetCheckHealthText.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/CheckHealth", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);
        
        /// <summary>
        /// Returns void with ConsumerID as its only argument. It sends no filter, so the service
        /// decides everything about what is cleared.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/ClearInput", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/ClearInputResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        void ClearInput(string ConsumerID);
        
        /// <summary>
        /// Has the same shape as ClearInput but is a separate operation with its own Action. A
        /// client must not send one Action string in place of the other.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/ClearOutput", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/ClearOutputResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        void ClearOutput(string ConsumerID);
        
        /// <summary>
        /// A separate operation from ClearInput, so clearing input data and clearing input-related
        /// properties are two calls. The contract does not combine them.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/ClearInputProperties", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/ClearInputPropertiesResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        void ClearInputProperties(string ConsumerID);
        
        /// <summary>
        /// Obj is typed as object, so DataContract serialization can carry only runtime types the
        /// serializer already knows; an unexpected type fails when the message is serialized, not
        /// at compile time.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/DirectIO", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        /// <summary>
        /// The file name is passed as a string and resolved by the service, so it must name a
        /// location the service can reach, not one on the client.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/CompareFirmwareVersion", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// ResetStatistics, RetrieveStatistics and UpdateStatistics all take the same
        /// StatisticList; only RetrieveStatistics returns data, as a single string.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/ResetStatistics", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// StatisticsBuffer travels only in the request. Parameters of this operation are not
        /// declared ref or out, so WCF does not send them back, and the statistics return as the
        /// string result instead.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/RetrieveStatistics", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Returns void, so the call itself reports only success or a UposException and carries no
        /// progress or version information.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UpdateFirmware", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Returns void for the whole StatisticList. Whether each listed statistic was updated
        /// shows only as overall success or a single fault.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UpdateStatistics", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Boundary, SubBoundary and IntervalTime are plain ints whose units and valid ranges the
        /// contract leaves to the service; how they are read depends on MonitoringMode.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/AddMonitoringDevice", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/AddMonitoringDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        void AddMonitoringDevice(string ConsumerID, string DeviceID, MonitoringModeType MonitoringMode, int Boundary, int SubBoundary, int IntervalTime);

        /// <summary>
        /// Takes no DeviceID, unlike DeleteMonitoringDevice, so it acts on every monitored device
        /// of this consumer at once.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/ClearMonitoringDevice", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/ClearMonitoringDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        void ClearMonitoringDevice(string ConsumerID);

        /// <summary>
        /// Removes one DeviceID, whereas ClearMonitoringDevice removes them all. If the DeviceID
        /// was never added, the contract can only report that through the UposException fault.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/DeleteMonitoringDevice", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/DeleteMonitoringDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        void DeleteMonitoringDevice(string ConsumerID, string DeviceID);

        /// <summary>
        /// The value comes back as a single int, so a reading outside the int range cannot be
        /// represented through this call.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetDeviceValue", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetDeviceValueResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        int GetDeviceValue(string ConsumerID, string DeviceID);

        /// <summary>
        /// Takes no ConsumerID, so a client can read the protocol version before it has generated
        /// an identifier or opened a session.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetWSPOSVersion", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// Takes no ConsumerID; the string it returns is the identifier that every other
        /// per-consumer operation here expects as its first argument.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GenerateConsumerID", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// EndpointAddress is passed as a plain string, so the contract itself places no check on
        /// its format; binding it to ConsumerID is left to the service.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/OpenSession", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// Takes only ConsumerID, so it ends the session opened for that identifier. The
        /// EndpointAddress given to OpenSession is not sent again.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/CloseSession", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        void CloseSession(string ConsumerID);

        /// <summary>
        /// The result is a plain int, and the contract does not fix its unit; KeepAlive exists so a
        /// consumer can keep a session from lapsing between other calls.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetProviderSessionTimeout", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        /// <summary>
        /// Carries only the ConsumerID and returns nothing. Its only effect the contract shows is
        /// that the message reaches the service before the timeout reported by
        /// GetProviderSessionTimeout.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/KeepAlive", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        void KeepAlive(string ConsumerID);

        /// <summary>
        /// Separate from OpenSession and Claim. Opening the device, opening a session and claiming
        /// are three distinct calls, each carrying the same ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/OpenDevice", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        void OpenDevice(string ConsumerID);

        /// <summary>
        /// The counterpart of OpenDevice. It is separate from Release and CloseSession, so closing
        /// the device leaves it to those calls to end a claim or a session.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/CloseDevice", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        void CloseDevice(string ConsumerID);

        /// <summary>
        /// Events are pulled by the consumer through this request-reply call instead of a duplex
        /// callback, so a consumer that stops polling receives no events.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/PollForUPOSEvent", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        DeviceMonitorEvent PollForUPOSEvent(string ConsumerID);
        
        /// <summary>
        /// The reply to a polled event travels back as a separate operation, so the service has to
        /// hold an event open until its response arrives or the consumer moves on.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/SetEventResponse", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        void SetEventResponse(string ConsumerID, DeviceMonitorEventResponse EventResponse);
        
        /// <summary>
        /// Takes no ConsumerID, so any caller can reach it without first generating or presenting a
        /// consumer identifier.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetEncryptedClaimedConsumerID", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        string GetEncryptedClaimedConsumerID();

        /// <summary>
        /// The PropertyNameList names which properties the service should attach to later polled
        /// events for this consumer.
        /// </summary>
        [OperationContractAttribute(Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/SetEventRequestProperties", ReplyAction="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/SetEventRequestPropertiesResponse")]
        [FaultContractAttribute(typeof(UposException), Action="http://www.nrf-arts.org/UnifiedPOS/DeviceMonitor/UposException", Name="UposException")]
        void SetEventRequestProperties(string ConsumerID, PropertyNameList list);
    }
}
