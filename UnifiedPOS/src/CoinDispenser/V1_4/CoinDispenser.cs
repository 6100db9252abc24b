/*
 * Declares the WCF service contract for a coin dispenser, with one request-reply SOAP operation
 * for each device property read or write, each device method and each session step. Properties
 * appear as Get and Set operation pairs, because a service contract exposes only operations.
 * Nearly every operation takes a ConsumerID first to identify the calling client; only
 * GenerateConsumerID, GetEncryptedClaimedConsumerID and GetWSPOSVersion take none. Every operation
 * declares UposException as its typed fault, so a service reports device errors as a
 * FaultException of that type. The contract also offers PollForUPOSEvent, which returns an event
 * object, and SetEventResponse, which sends a response object back.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.CoinDispenser.V1_4
{
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/")]
    public interface CoinDispenser
    {
        /// <summary>
        /// Each Action string is the SOAP action that WCF uses to dispatch the request to this
        /// method, and ReplyAction names the reply. Changing either breaks clients built against
        /// the current values.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetCapEmptySensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetCapEmptySensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        bool GetCapEmptySensor(string ConsumerID);

        /// <summary>
        /// The FaultContract entry, repeated on every operation, lets the service send
        /// UposException as a typed fault; an exception of any other type reaches the client only
        /// as a generic fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetCapJamSensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetCapJamSensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        bool GetCapJamSensor(string ConsumerID);

        /// <summary>
        /// The three sensor capabilities are plain booleans read per consumer ID, and they are
        /// read-only because no Set operation exists for them.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetCapNearEmptySensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetCapNearEmptySensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        bool GetCapNearEmptySensor(string ConsumerID);

        /// <summary>
        /// Unlike the boolean sensor capabilities, this returns a single CoinDispenserStatus value
        /// for the dispenser state.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetDispenserStatus", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetDispenserStatusResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        CoinDispenserStatus GetDispenserStatus(string ConsumerID);

        /// <summary>
        /// PowerReporting is read-only, while the notification setting beside it is changed through
        /// SetPowerNotify.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        /// <summary>
        /// Statistics capability flags that sit alongside RetrieveStatistics, UpdateStatistics and
        /// ResetStatistics below.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        /// <summary>
        /// Health-check text is read through this operation, since CheckHealth itself returns void.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// Claimed is read-only here; it changes through Claim and Release, not through a Set
        /// operation.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        /// <summary>
        /// GetDeviceEnabled reads back the enabled state for the given consumer ID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        /// <summary>
        /// Enabling is a separate write from Claim and OpenDevice. Under UnifiedPOS rules a device
        /// is opened and claimed before it is enabled, but this contract itself does not enforce
        /// that order.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        /// <summary>
        /// GetFreezeEvents reads back the flag that SetFreezeEvents writes.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        /// <summary>
        /// Under UnifiedPOS, while this flag is true, events are held back instead of delivered.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        /// <summary>
        /// The notification setting is a PowerNotification value, read by this operation and
        /// changed by SetPowerNotify.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        /// <summary>
        /// PowerState is read-only; its value comes from the service, not from the client.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        /// <summary>
        /// ControlState is read-only like PowerState and has no matching Set operation.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        /// <summary>
        /// Firmware capability flags that pair with CompareFirmwareVersion and UpdateFirmware
        /// further down.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        /// <summary>
        /// The descriptive and version getters each take only the consumer ID and return a string
        /// or a UposVersion; none of them has a setter.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        /// <summary>
        /// The physical device name and description are separate strings, both read-only here.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// Unlike the other getters, this needs no consumer ID, so it identifies no caller; the
        /// result is a string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();

        /// <summary>
        /// Session setup is distinct from opening the device, and this is the only operation that
        /// takes an EndpointAddress string besides the consumer ID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// Opening the device is a separate step from opening the session, and CloseDevice and
        /// CloseSession undo them separately.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        /// <summary>
        /// CloseSession takes only the consumer ID, so the session it ends is found by that ID
        /// alone.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        /// <summary>
        /// Takes a whole CashCountList, so several denominations can be adjusted in one request.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/AdjustCashCounts", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/AdjustCashCountsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        void AdjustCashCounts(string ConsumerID, CashCountList CashCounts);

        /// <summary>
        /// Amount is a plain int, and the contract fixes neither its unit nor a range, so zero or
        /// negative values are serialized and sent unchanged.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/DispenseChange", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/DispenseChangeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        void DispenseChange(string ConsumerID, int Amount);

        /// <summary>
        /// Returns one CashCounts object rather than a bare list.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/ReadCashCounts", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/ReadCashCountsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        CashCounts ReadCashCounts(string ConsumerID);

        /// <summary>
        /// Returns nothing, so failures come back only as the declared UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        /// <summary>
        /// Timeout is a plain int; in UnifiedPOS it is in milliseconds, with -1 meaning wait
        /// without limit.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);

        /// <summary>
        /// Sends Command, Data and Obj and receives a DirectIOData back. Obj travels as object, so
        /// its runtime type must be one the serializer knows in both directions.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        /// <summary>
        /// Release gives up the claim that Claim made for this consumer ID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// All three statistics operations take a StatisticList. Only RetrieveStatistics returns a
        /// value, a string, because changes to a parameter are not sent back to the caller.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// UpdateStatistics sends its values in the StatisticList and, like ResetStatistics,
        /// returns nothing.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Compares the device firmware against a file named by FirmwareFileName and returns one
        /// CompareFirmwareResult value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Returns void, so no progress or outcome is part of the reply beyond a fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Takes no consumer ID, so a client can check the protocol version before it has one.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// Each call returns a single CoinDispenserEvent, so receiving several events takes several
        /// calls.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        CoinDispenserEvent PollForUPOSEvent(string ConsumerID);

        /// <summary>
        /// The response object goes back through a separate request, after the client has handled
        /// the polled event.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, CoinDispenserEventResponse Response);

        /// <summary>
        /// Takes no consumer ID, so a client can call it before holding one and then pass the
        /// returned string to the other operations.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// Returns the provider's session timeout as an int, and the contract does not state its
        /// unit.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        /// <summary>
        /// KeepAlive carries only the consumer ID and returns nothing; its reply confirms that the
        /// call reached the service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinDispenser/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);
    }
}
