/*
 * Declares the WCF service contract for a motion sensor service. Each operation is a request-reply
 * SOAP message routed by its explicit Action, and each can fail with a typed UposException fault.
 * Most operations take a ConsumerID string first, so every request names its caller;
 * GenerateConsumerID, GetEncryptedClaimedConsumerID and GetWSPOSVersion take none. The interface
 * holds no state: claim, enablement, timeouts and power settings live in the implementing service
 * and are read and written through these calls. PollForUPOSEvent returns a MotionSensorEvent and
 * SetEventResponse sends back a MotionSensorEventResponse, so events can be pulled over this same
 * contract.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.MotionSensor.V1_4
{
    /// <summary>
    /// This Namespace becomes the XML namespace of the contract and its messages, and each Action
    /// below is built on the same prefix. Clients generated from these strings depend on them, so
    /// changing the namespace or any Action string breaks existing callers.
    /// </summary>
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/")]
    public interface MotionSensor
    {
        /// <summary>
        /// GetMotion returns a bool for the caller named by ConsumerID. A UposException raised by
        /// the service reaches a WCF client as FaultException&lt;UposException&gt;, not as a return
        /// value, and the same holds for every operation here.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetMotion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetMotionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        bool GetMotion(string ConsumerID);

        /// <summary>
        /// GetTimeout and SetTimeout read and write one int. The contract fixes no unit or range
        /// for it, so both come from the implementing service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        int GetTimeout(string ConsumerID);

        /// <summary>
        /// Although SetTimeout returns void, it declares a ReplyAction and is not one-way, so the
        /// caller waits for an empty reply or a fault before going on.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/SetTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/SetTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        void SetTimeout(string ConsumerID, int Timeout);

        /// <summary>
        /// The capability comes back as a PowerReporting value rather than a bool, so it can report
        /// more than two levels.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        /// <summary>
        /// Like the other GetCap operations, this one takes only the ConsumerID and returns a
        /// single value. It does not change the device.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        /// <summary>
        /// Renaming this method would leave its explicit Action unchanged but would change the
        /// request wrapper element, because WCF derives that element from the method name.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        /// <summary>
        /// CheckHealth, below, returns void. Any text produced by a health check can only be read
        /// back afterwards through this call.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// This contract has no SetClaimed. Claim state changes only through the Claim and Release
        /// operations.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        /// <summary>
        /// GetDeviceEnabled and SetDeviceEnabled read and write one bool.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        /// <summary>
        /// WCF writes parameter names such as DeviceEnabled and ConsumerID as element names in the
        /// request body, so renaming a parameter changes the wire format even though the Action
        /// stays the same.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        /// <summary>
        /// GetFreezeEvents and SetFreezeEvents read and write one bool.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        /// <summary>
        /// The new value travels as the FreezeEvents parameter. The reply is empty unless a fault
        /// is returned.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        /// <summary>
        /// Power notification is read as a PowerNotification enum value, not a bool, and is paired
        /// with SetPowerNotify below.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        /// <summary>
        /// SetPowerNotify takes the same PowerNotification type that GetPowerNotify returns, so a
        /// value that has been read can be written back unchanged.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        /// <summary>
        /// Power state can only be read. This contract has no operation that sets a PowerState.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        /// <summary>
        /// GetState returns the ControlState. Like PowerState, nothing in this contract sets it
        /// directly.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        /// <summary>
        /// This bool capability sits alongside CompareFirmwareVersion, which takes a firmware file
        /// name and returns a CompareFirmwareResult.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        /// <summary>
        /// This bool capability sits alongside UpdateFirmware, which takes the same kind of file
        /// name string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        /// <summary>
        /// GetDeviceControlDescription returns the control description as free text.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        /// <summary>
        /// GetDeviceControlVersion returns a UposVersion record rather than a string, so its parts
        /// arrive as separate fields.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        /// <summary>
        /// GetDeviceServiceDescription returns the service description as free text, the
        /// counterpart of GetDeviceControlDescription.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        /// <summary>
        /// GetDeviceServiceVersion uses the same UposVersion shape as GetDeviceControlVersion, so
        /// the two results can be compared field by field.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        /// <summary>
        /// GetPhysicalDeviceDescription returns the physical device description as a plain string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        /// <summary>
        /// GetPhysicalDeviceName returns the physical device name as a plain string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// This operation takes no ConsumerID, so the request itself does not say who is asking.
        /// The result is returned as an opaque string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();

        /// <summary>
        /// EndpointAddress is a plain string here, not a System.ServiceModel.EndpointAddress
        /// object, so it travels as text and the contract does not check its form.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// OpenDevice takes only the ConsumerID and returns nothing but an empty reply or a fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        /// <summary>
        /// CloseDevice, like OpenDevice, takes only the ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        /// <summary>
        /// The contract enforces no order among OpenSession, OpenDevice, CloseDevice and
        /// CloseSession. Any required sequence can only be enforced by the service, through a
        /// UposException.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        /// <summary>
        /// WaitForMotion is request-reply, so the client call blocks until the service answers. The
        /// client binding's send timeout limits that wait separately from the Timeout argument.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/WaitForMotion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/WaitForMotionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        void WaitForMotion(string ConsumerID, int Timeout);

        /// <summary>
        /// CheckHealth takes a HealthCheckLevel and returns nothing. Its outcome is read through
        /// GetCheckHealthText or arrives as a fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        /// <summary>
        /// Claim takes an int Timeout whose unit the contract does not fix. The result shows up
        /// through GetClaimed, or as a fault if the claim fails.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);

        /// <summary>
        /// Obj is typed object, so the DataContractSerializer can send it only if its runtime type
        /// is a primitive or a registered known type. Other types cause a serialization failure
        /// before the request is sent.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        /// <summary>
        /// Release is the only operation here, besides Claim, that changes claim state.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// ResetStatistics takes a StatisticList and returns nothing, so any per-statistic outcome
        /// is visible only through a fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// RetrieveStatistics takes a StatisticList but returns a single string, not a list.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// UpdateStatistics sends the StatisticList in the request, and its reply is empty.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// The firmware file is named by a string. The comparison outcome comes back as a
        /// CompareFirmwareResult.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// UpdateFirmware returns void, so the caller only learns that the request was accepted or
        /// faulted.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// GetWSPOSVersion takes no ConsumerID and can therefore be called before any session
        /// exists.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// MotionSensorEvent here resolves within UnifiedPOS.MotionSensor.V1_4, not to the
        /// interface of that name in UnifiedPOS.MotionSensorEvents.V1_4, which this file does not
        /// import.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        MotionSensorEvent PollForUPOSEvent(string ConsumerID);

        /// <summary>
        /// SetEventResponse sends the caller's MotionSensorEventResponse back, the counterpart of
        /// what PollForUPOSEvent returns.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, MotionSensorEventResponse Response);

        /// <summary>
        /// GenerateConsumerID takes no ConsumerID, so a caller can invoke it before it has an ID to
        /// pass to the other operations.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// GetProviderSessionTimeout returns a plain int. The contract does not give its unit.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        /// <summary>
        /// KeepAlive returns void but is request-reply, so a fault is the only failure signal the
        /// caller receives.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/MotionSensor/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);
    }
}
