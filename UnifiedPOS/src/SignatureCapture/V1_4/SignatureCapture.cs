/*
 * Defines the WCF service contract through which a client drives a signature capture device. It
 * covers session and device lifecycle, claim and release, capability and property getters and
 * setters, capture control, statistics, firmware, DirectIO and event polling. Every operation is
 * request-reply and declares UposException as its typed fault, so a FaultException<UposException>
 * thrown by the service reaches the client as that typed fault with ErrorCode and
 * ErrorCodeExtended intact. Every operation takes ConsumerID except GenerateConsumerID,
 * GetEncryptedClaimedConsumerID and GetWSPOSVersion. Events come back by polling: PollForUPOSEvent
 * returns a SignatureCaptureEvent, and SetEventResponse sends back a
 * SignatureCaptureEventResponse.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.SignatureCapture.V1_4
{
    /// <summary>
    /// Each device property is exposed as a Get operation and, where writable, a matching Set
    /// operation. Each is its own round trip, so reading five properties costs five calls.
    /// </summary>
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/")]
    public interface SignatureCapture
    {
        /// <summary>
        /// Without a FaultContract entry, a thrown FaultException&lt;UposException&gt; reaches the
        /// client only as an untyped fault, so an operation added without the attribute loses its
        /// typed ErrorCode. WCF dispatches by Action, so each Action and ReplyAction string must
        /// match the peer's exactly.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetDataCount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetDataCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        int GetDataCount(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        bool GetDataEventEnabled(string ConsumerID);

        /// <summary>
        /// Setters return void but are still request-reply. The call returns only after the service
        /// replies or faults, so a UposException from a rejected write reaches the caller.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/SetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/SetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetAutoDisable", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetAutoDisableResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        bool GetAutoDisable(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/SetAutoDisable", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/SetAutoDisableResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        void SetAutoDisable(string ConsumerID, bool AutoDisable);

        /// <summary>
        /// The Cap-prefixed getters have no Set counterpart anywhere in this contract, so those
        /// values can only be read.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetCapDisplay", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetCapDisplayResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        bool GetCapDisplay(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetCapRealTimeData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetCapRealTimeDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        bool GetCapRealTimeData(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetCapUserTerminated", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetCapUserTerminatedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        bool GetCapUserTerminated(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetMaximumX", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetMaximumXResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        int GetMaximumX(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetMaximumY", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetMaximumYResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        int GetMaximumY(string ConsumerID);

        /// <summary>
        /// The result serializes as a sequence of Point elements, each with X and Y. An empty list
        /// and a null result are written differently: as an empty element and as a nil element.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetPointArray", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetPointArrayResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        PointList GetPointArray(string ConsumerID);

        /// <summary>
        /// The DataContractSerializer writes a byte[] as a single base64 text element, so n bytes
        /// take about 4n/3 characters; for example, 300 bytes become 400 characters.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetRawData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetRawDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        byte[] GetRawData(string ConsumerID);

        /// <summary>
        /// RealTimeDataEnabled is writable, while CapRealTimeData has only a getter. The contract
        /// does not make the setter depend on the capability, so any such check happens inside the
        /// service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetRealTimeDataEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetRealTimeDataEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        bool GetRealTimeDataEnabled(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/SetRealTimeDataEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/SetRealTimeDataEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        void SetRealTimeDataEnabled(string ConsumerID, bool RealTimeDataEnabled);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        /// <summary>
        /// BeginCapture takes FormName, but EndCapture takes only ConsumerID. Nothing in the
        /// contract pairs an EndCapture with a particular BeginCapture apart from the ConsumerID
        /// both carry.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/BeginCapture", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/BeginCaptureResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        void BeginCapture(string ConsumerID, string FormName);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/EndCapture", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/EndCaptureResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        void EndCapture(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/ClearInput", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/ClearInputResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        void ClearInput(string ConsumerID);

        /// <summary>
        /// DataContainedEventResponse has a matching CallClearInputProperties flag, which is
        /// separate from this operation.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/ClearInputProperties", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/ClearInputPropertiesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        void ClearInputProperties(string ConsumerID);

        /// <summary>
        /// Level must be Internal, External or Interactive (0 to 2). Any other value cannot be
        /// serialized, so the call fails on the client before a message is sent.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        /// <summary>
        /// Timeout is a plain int, and the contract fixes no unit for it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);

        /// <summary>
        /// Command, Data and Obj go in by value only. Updated Data and Obj values come back solely
        /// in the returned DirectIOData, and Obj must be a primitive or known type to serialize in
        /// either direction.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// In all three statistics calls StatisticsBuffer is an in-parameter and is not ref or out.
        /// Any changes the service makes to the list are not sent back to the caller.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Of the three statistics calls, only this one returns data, and it does so as a single
        /// string rather than a StatisticList.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// The result is a CompareFirmwareResult, and an unassigned result reads as Older, its 0
        /// member.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// These capability getters are separate calls. The contract does not block
        /// CompareFirmwareVersion, UpdateStatistics or UpdateFirmware based on what they return.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        /// <summary>
        /// CheckHealth returns void, so a failed check can reach the caller only as a UposException
        /// fault; the health text comes from this separate call.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        /// <summary>
        /// PowerNotify travels as the PowerNotification enum rather than a bool, so its wire value
        /// is the name Disabled or Enabled.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        /// <summary>
        /// ControlState's 0 member is Closed, so a state that is never assigned reads as Closed.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        /// <summary>
        /// The device control version, the device service version and GetWSPOSVersion all return
        /// the same UposVersion record of three ints: Major, Minor and Build.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        /// <summary>
        /// The physical device name and its description are separate string calls, so a client that
        /// wants both makes two round trips.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// The list is a PropertyNameList, which serializes as PropertyName elements that each hold
        /// one string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/SetEventRequestProperties", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/SetEventRequestPropertiesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        void SetEventRequestProperties(string ConsumerID, PropertyNameList list);

        /// <summary>
        /// This operation takes no ConsumerID, so a client that has none can still call it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();

        /// <summary>
        /// EndpointAddress is passed as a plain string rather than a typed address, so the contract
        /// places no constraint on its form.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// OpenDevice and CloseDevice take only ConsumerID, so none of these lifecycle calls names
        /// a device in its arguments.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// The result carries one slot per event kind, and a slot left null holds no event of that
        /// kind. Null slots are still written, as nil elements.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        SignatureCaptureEvent PollForUPOSEvent(string ConsumerID);

        /// <summary>
        /// Response's five slots line up with the five in SignatureCaptureEvent, and each response
        /// record carries an EventID as the matching event record does.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, SignatureCaptureEventResponse Response);

        /// <summary>
        /// GenerateConsumerID returns a string and takes no ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        string GenerateConsumerID();

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        /// <summary>
        /// KeepAlive sends only ConsumerID and returns nothing, but it is request-reply. A fault or
        /// a timeout therefore tells the caller the call did not succeed.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/SignatureCapture/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);
    }
}
