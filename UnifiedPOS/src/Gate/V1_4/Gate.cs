/*
 * Declares a WCF service contract for a gate device. Each interface method becomes a request-reply
 * SOAP operation, routed by the Action and ReplyAction strings on its attribute, and any of them
 * can return a typed UposException fault to the client. Every operation except GenerateConsumerID,
 * GetEncryptedClaimedConsumerID and GetWSPOSVersion takes a ConsumerID string as its first
 * argument, so a caller needs such a string for all other calls. Property reads are Get methods
 * that return a value. Writes are void Set methods that carry the new value as a second argument,
 * and device actions are void methods with their own parameters. The contract itself imposes no
 * call order between operations.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.Gate.V1_4
{
    /// <summary>
    /// This Namespace sets the XML namespace of the contract's messages and generated metadata.
    /// Changing it breaks existing clients even when no method signature changes.
    /// </summary>
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/Gate/")]
    public interface Gate
    {
        /// <summary>
        /// Action and ReplyAction are matched literally against the SOAP Action headers of the
        /// request and the reply. Editing either string changes the wire operation, and clients
        /// built from the old contract stop matching it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetCapGateStatus", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetCapGateStatusResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        bool GetCapGateStatus(string ConsumerID);

        /// <summary>
        /// The FaultContract line repeated on each operation lets the service throw
        /// FaultException&lt;UposException&gt;, whose detail the client deserializes as a
        /// UposException. A fault whose detail type is not declared this way reaches the client
        /// only as a generic fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetGateStatus", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetGateStatusResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        GateStatus GetGateStatus(string ConsumerID);

        /// <summary>
        /// Unlike the bool capability reads around it, this operation replies with a PowerReporting
        /// value, so the client must handle whatever values that type defines.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        /// <summary>
        /// This bool is not tied by the contract to ResetStatistics, RetrieveStatistics or
        /// UpdateStatistics. Each of those is a separate request that the service may fault on
        /// independently.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        /// <summary>
        /// This is a plain bool read with no setter in the contract, so a client can only query it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        /// <summary>
        /// CheckHealth itself is void, so this string reply is the only place in the contract where
        /// a health-check outcome can come back as text. Reading it takes a separate request after
        /// CheckHealth returns.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// GetClaimed, Claim and Release are the claim-related operations that take a ConsumerID.
        /// GetEncryptedClaimedConsumerID is the one related read that takes none.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        /// <summary>
        /// This read pairs with SetDeviceEnabled below. The two are independent requests, so
        /// another call can change the value between a write and a later read.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        /// <summary>
        /// Setters here are request-reply, not one-way. The call returns only after the service
        /// replies, and a UposException fault raised while applying the value reaches the caller.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        /// <summary>
        /// Reads the value written by SetFreezeEvents, the same Get/Set pattern as DeviceEnabled.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        /// <summary>
        /// The reply has no body, so confirming the stored value needs a separate GetFreezeEvents
        /// request.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        /// <summary>
        /// The same PowerNotification type is used here as the reply and in SetPowerNotify as the
        /// argument, so both directions share one serialized form.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        /// <summary>
        /// Write half of the PowerNotify pair; the new value is the second parameter.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        /// <summary>
        /// The contract has no setter for this value; it can only be read.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        /// <summary>
        /// ControlState here resolves within the Gate namespace. It is a different type from the
        /// GestureControl enum of the same name.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        /// <summary>
        /// This capability read has no parameter beyond ConsumerID, so it cannot depend on a
        /// particular firmware file. CompareFirmwareVersion is the call that takes a file name.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        /// <summary>
        /// Capability read paired by name with UpdateFirmware. The contract does not stop a client
        /// from calling UpdateFirmware whatever this returns.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        /// <summary>
        /// Returns free text. The contract places no bound on its length or format.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        /// <summary>
        /// UposVersion here is the Gate namespace type, which is distinct from the GestureControl
        /// UposVersion even though both share the name.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        /// <summary>
        /// Free-text description, read separately from the version returned by
        /// GetDeviceServiceVersion.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        /// <summary>
        /// Shares its UposVersion return type with GetDeviceControlVersion and GetWSPOSVersion, so
        /// one client-side type handles all three replies.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        /// <summary>
        /// Plain string read, like GetPhysicalDeviceName below, with no format imposed by the
        /// contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        /// <summary>
        /// Plain string read; any structure in the name is not enforced here.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// Takes no ConsumerID, so it can be called without one. Its string reply is opaque to the
        /// contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();

        /// <summary>
        /// EndpointAddress is passed as a plain string rather than an address type, so its form is
        /// not checked when the message is deserialized.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// OpenDevice, CloseDevice and CloseSession are void request-reply calls. A failure
        /// surfaces only as a UposException fault, never as a return value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        /// <summary>
        /// Void and request-reply; the call returns only after the service replies.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        /// <summary>
        /// Takes only the ConsumerID, like CloseDevice. The contract does not require CloseDevice
        /// to come first.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        /// <summary>
        /// OpenGate takes no timeout argument, unlike WaitForGateClose. It still blocks the caller
        /// until the service replies.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/OpenGate", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/OpenGateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        void OpenGate(string ConsumerID);

        /// <summary>
        /// Because the call is request-reply, the client blocks until the service answers. If the
        /// Timeout passed here lets the service wait longer than the binding's send timeout, the
        /// client gets a TimeoutException first.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/WaitForGateClose", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/WaitForGateCloseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        void WaitForGateClose(string ConsumerID, int Timeout);

        /// <summary>
        /// Level is the only input, and the call returns nothing. Any text result has to be fetched
        /// with GetCheckHealthText.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        /// <summary>
        /// Claim's Timeout is subject to the same limit as WaitForGateClose: the client binding's
        /// send timeout bounds how long the blocking call can wait.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);

        /// <summary>
        /// Command and Data are plain ints that the contract does not interpret. Obj is typed
        /// object, so its runtime type must be one the data-contract serializer knows, or
        /// serializing the request fails.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        /// <summary>
        /// Release takes only the ConsumerID and returns nothing.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// StatisticsBuffer carries a StatisticList of names to act on. The reply is empty, so a
        /// client sees the effect only through RetrieveStatistics.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// The request carries a StatisticList but the reply is a single string, so results come
        /// back in a different shape from the request.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Same argument shape as ResetStatistics; only the Action differs.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// FirmwareFileName is an untyped string; the contract does not say where the service
        /// resolves it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Takes the same file-name string as CompareFirmwareVersion. The contract does not require
        /// the comparison to be called first.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Takes no arguments, so it can be called before a ConsumerID is obtained.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// GateEvent here resolves to a type reachable from the Gate namespace. It is not the
        /// GateEvents.V1_4 interface, which no using directive imports.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        GateEvent PollForUPOSEvent(string ConsumerID);

        /// <summary>
        /// SetEventResponse takes a GateEventResponse, while PollForUPOSEvent returns a GateEvent.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, GateEventResponse Response);

        /// <summary>
        /// One of the three operations that take no ConsumerID, and the only one whose string reply
        /// a caller can obtain before holding any ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// Returns a bare int. The contract states no unit for it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        /// <summary>
        /// Void request-reply call with no payload beyond the ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Gate/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Gate/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);
    }
}
