/*
 * Declares the request-reply WCF contract through which a client drives an item dispenser. The
 * contract covers capability and property reads, property writes, the session and device
 * lifecycle, claiming, statistics, firmware, dispensing and item counts. Almost every operation
 * takes a ConsumerID string first. GenerateConsumerID, GetEncryptedClaimedConsumerID and
 * GetWSPOSVersion take none, and GenerateConsumerID returns a string of the same type. Events
 * reach the client either through the EndpointAddress given to OpenSession or by calling
 * PollForUPOSEvent and answering with SetEventResponse. Every operation declares UposException as
 * a fault, so service-side failures arrive as FaultException of UposException carrying an
 * ErrorCode and an extended code.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.ItemDispenser.V1_4
{
    /// <summary>
    /// The interface is named ItemDispenser, the same as its namespace's last segment, so code that
    /// refers to it from outside may need the full name to avoid ambiguity.
    /// </summary>
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/")]
    public interface ItemDispenser
    {
        /// <summary>
        /// The GetCap operations report fixed capabilities as booleans and take no arguments beyond
        /// ConsumerID. A client is expected to check them before relying on the matching sensor or
        /// feature.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetCapEmptySensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetCapEmptySensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        bool GetCapEmptySensor(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetCapIndividualSlotStatus", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetCapIndividualSlotStatusResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        bool GetCapIndividualSlotStatus(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetCapJamSensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetCapJamSensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        bool GetCapJamSensor(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetCapNearEmptySensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetCapNearEmptySensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        bool GetCapNearEmptySensor(string ConsumerID);

        /// <summary>
        /// Returns the dispenser status as a plain int rather than an enum, so its meaning rests on
        /// constants outside this contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetDispenserStatus", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetDispenserStatusResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        int GetDispenserStatus(string ConsumerID);

        /// <summary>
        /// MaxSlots bounds the SlotNumber arguments of AdjustItemCount, DispenseItem and
        /// ReadItemCount. This contract does not itself enforce that bound.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetMaxSlots", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetMaxSlotsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        int GetMaxSlots(string ConsumerID);

        /// <summary>
        /// Unlike the boolean capabilities, this returns the PowerReporting enum, which
        /// distinguishes None, Standard and Advanced.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        /// <summary>
        /// These two capabilities decide whether RetrieveStatistics, ResetStatistics and
        /// UpdateStatistics are usable on this device.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        /// <summary>
        /// Returns the text produced by the most recent CheckHealth call, so it is read after
        /// CheckHealth rather than instead of it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// Reports whether this device is currently claimed, the state that Claim sets and Release
        /// clears.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        /// <summary>
        /// DeviceEnabled, FreezeEvents and PowerNotify are each exposed as a Get/Set operation
        /// pair, because a service contract has operations only and no properties. A setter returns
        /// nothing on success, and a rejected value comes back as a UposException fault rather than
        /// a return code.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        /// <summary>
        /// Reads the FreezeEvents flag, which SetFreezeEvents writes.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        /// <summary>
        /// Uses the PowerNotification enum instead of a bool, unlike the other Get/Set pairs.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        /// <summary>
        /// Returns the current PowerState.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        /// <summary>
        /// Returns the ControlState, whose members are Closed, Idle, Busy and Error.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        /// <summary>
        /// These capabilities govern whether CompareFirmwareVersion and UpdateFirmware can be used.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        /// <summary>
        /// Four descriptive reads follow: control and service descriptions as strings, and control
        /// and service versions as UposVersion triples.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        /// <summary>
        /// The physical device description and name are returned as free strings with no structure
        /// imposed by the contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// Takes no ConsumerID, so any caller can ask for it. The result is a string whose format
        /// this contract does not fix.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();

        /// <summary>
        /// EndpointAddress is a plain string naming where the client can receive events, and the
        /// contract does not check its form. PollForUPOSEvent is the other way for a client to get
        /// events.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// OpenDevice and CloseDevice bracket device use within a session, and OpenSession and
        /// CloseSession bracket the session itself. The contract declares these operations but does
        /// not enforce their order; a call made out of sequence can only fail through a fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        /// <summary>
        /// Ends the session that OpenSession began for this ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        /// <summary>
        /// Level chooses Internal, External or Interactive checking, and the result is read back
        /// through GetCheckHealthText.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        /// <summary>
        /// Timeout is an int whose unit this contract does not state. If the claim cannot be
        /// obtained, the caller gets a UposException fault rather than a false result.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);

        /// <summary>
        /// Command, Data and Obj go in, and the returned DirectIOData carries the resulting Data
        /// and Obj. Plain parameters are inbound only in WCF, so this reply is the only way output
        /// values reach the caller.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        /// <summary>
        /// Gives up the claim obtained by Claim, after which GetClaimed no longer reports it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// The StatisticList parameter is inbound only: any entries the service changes are not
        /// copied back to the caller's list.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Takes a StatisticList and returns the statistics as a single string. The returned
        /// string, not the list passed in, is where results come back.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Sends Name and Value pairs to the service. Since Value is a string, numeric statistics
        /// must be formatted as text by the caller.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Returns a CompareFirmwareResult for the named firmware file. The file name is passed as
        /// a string and resolved by the service, not by the client.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Returns nothing, so success is shown only by the absence of a UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Both arguments are ints with ItemCount first and SlotNumber second, so swapping them
        /// compiles silently. DispenseItem uses the same order.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/AdjustItemCount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/AdjustItemCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        void AdjustItemCount(string ConsumerID, int ItemCount, int SlotNumber);

        /// <summary>
        /// Takes NumItem and SlotNumber and returns an int result from the service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/DispenseItem", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/DispenseItemResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        int DispenseItem(string ConsumerID, int NumItem, int SlotNumber);

        /// <summary>
        /// Takes only SlotNumber and returns the item count for that slot, the value that
        /// AdjustItemCount sets.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/ReadItemCount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/ReadItemCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        int ReadItemCount(string ConsumerID, int SlotNumber);

        /// <summary>
        /// Like GenerateConsumerID, this takes no ConsumerID, so it can be called before the client
        /// has one.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// Returns an ItemDispenserEvent where the service fills the member for the event kind
        /// being delivered. The client answers by sending the matching member of
        /// ItemDispenserEventResponse through SetEventResponse with the same EventID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        ItemDispenserEvent PollForUPOSEvent(string ConsumerID);

        /// <summary>
        /// Takes the ConsumerID together with the response envelope, so a reply can be attributed
        /// to the consumer that polled.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, ItemDispenserEventResponse Response);

        /// <summary>
        /// Returns a string of the same type that the other operations take as ConsumerID. Because
        /// it needs no argument, it is the one operation here that can supply that value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// Returns an int whose unit the contract does not state. It pairs with KeepAlive, which a
        /// client can call to keep its session from lapsing.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        /// <summary>
        /// Has no payload beyond ConsumerID and returns nothing. Because it is request-reply, a
        /// lapsed or unknown session can still surface as a UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);
    }
}
