/*
 * Defines the WCF service contract for driving a scanner remotely. It covers property getters and
 * setters, session and device lifecycle calls, statistics and firmware operations, and a polling
 * pair for events. Almost every operation takes a ConsumerID string first; GenerateConsumerID,
 * GetEncryptedClaimedConsumerID and GetWSPOSVersion are the three that take none. Each operation
 * declares UposException as its fault detail, so a failure on the service side reaches a WCF
 * client as FaultException<UposException>. Events are pulled with PollForUPOSEvent and answered
 * through SetEventResponse.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.Scanner.V1_4
{
    /// <summary>
    /// Service contracts carry only methods, so each device property appears as a separate Get or
    /// Set operation, and every read or write costs its own round trip. WCF dispatches on each
    /// Action string, so renaming one breaks existing clients.
    /// </summary>
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/Scanner/")]
    public interface Scanner
    {
        /// <summary>
        /// The contract puts no bound on the returned int.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetDataCount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetDataCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        int GetDataCount(string ConsumerID);

        /// <summary>
        /// Read side of the flag that DataContainedEventResponse.SetDataEventEnabled can also set
        /// in an event reply.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        bool GetDataEventEnabled(string ConsumerID);

        /// <summary>
        /// Takes the new value as a bool next to the ConsumerID and returns nothing; rejection
        /// arrives only as a UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/SetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/SetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled);

        /// <summary>
        /// Getter half of the AutoDisable pair; the flag travels as a plain bool.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetAutoDisable", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetAutoDisableResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        bool GetAutoDisable(string ConsumerID);

        /// <summary>
        /// Has no return value, so callers who need to confirm the change must read it back with
        /// GetAutoDisable.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/SetAutoDisable", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/SetAutoDisableResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        void SetAutoDisable(string ConsumerID, bool AutoDisable);

        /// <summary>
        /// Getter half of the DecodeData pair.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetDecodeData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetDecodeDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        bool GetDecodeData(string ConsumerID);

        /// <summary>
        /// Like every setter here, this returns void and reports failure only through the declared
        /// fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/SetDecodeData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/SetDecodeDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        void SetDecodeData(string ConsumerID, bool DecodeData);

        /// <summary>
        /// A byte[] is serialized as base64 text in XML, so the payload grows by about a third; for
        /// example, 300 bytes become 400 characters.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetScanData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetScanDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        byte[] GetScanData(string ConsumerID);

        /// <summary>
        /// Also returns byte[], with the same base64 overhead; the contract does not define how
        /// these bytes relate to GetScanData's.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetScanDataLabel", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetScanDataLabelResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        byte[] GetScanDataLabel(string ConsumerID);

        /// <summary>
        /// The result is a plain int, not an enum, so the set of possible values lies outside this
        /// contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetScanDataType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetScanDataTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        int GetScanDataType(string ConsumerID);

        /// <summary>
        /// A reply naming a member not in PowerReporting fails to deserialize at the client.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        /// <summary>
        /// Read-only capability flag; the contract has no setter for it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        /// <summary>
        /// Also a read-only capability; there is no matching setter.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        /// <summary>
        /// Returns free text with no setter; CheckHealth, which takes a HealthCheckLevel, is a
        /// separate operation.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// There is no setter here; Claim and Release are separate operations in this contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        /// <summary>
        /// Getter half of the DeviceEnabled pair.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        /// <summary>
        /// Returns void, so success can only be inferred from the absence of a fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        /// <summary>
        /// Getter half of the FreezeEvents pair.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        /// <summary>
        /// Takes the new flag as a bool and returns nothing.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        /// <summary>
        /// Uses the PowerNotification enum, not a bool, so its two states go over the wire by name.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        /// <summary>
        /// Takes a PowerNotification, so a value outside its two members cannot be serialized by
        /// the caller.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        /// <summary>
        /// Read-only; the returned PowerState is 0 (Unknown) if the service never assigns it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        /// <summary>
        /// Returns a ControlState; note that Closed is that enum's 0 value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        /// <summary>
        /// Read-only capability flag paired with CompareFirmwareVersion.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        /// <summary>
        /// Read-only capability flag paired with UpdateFirmware.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        /// <summary>
        /// Returns free text; nothing in the contract constrains its format.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        /// <summary>
        /// Returns a UposVersion whose three ints are compared by the caller.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        /// <summary>
        /// Another free-text description with no setter.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        /// <summary>
        /// Returns the same UposVersion shape as GetDeviceControlVersion.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        /// <summary>
        /// Returns a string; the contract defines no format.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        /// <summary>
        /// Returns a string with no paired setter.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// Takes a PropertyNameList, a string list serialized as PropertyName elements; the
        /// contract does not validate the names.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/SetEventRequestProperties", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/SetEventRequestPropertiesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        void SetEventRequestProperties(string ConsumerID, PropertyNameList list);

        /// <summary>
        /// One of the three operations without a ConsumerID argument; it returns a plain string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();

        /// <summary>
        /// Receives the ConsumerID together with an EndpointAddress passed as an untyped string
        /// that the contract does not validate.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// Takes only the ConsumerID and returns nothing, reporting failure as a UposException
        /// fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        /// <summary>
        /// Takes only the ConsumerID, like OpenDevice.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        /// <summary>
        /// Takes only the ConsumerID; no result comes back beyond a possible fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        /// <summary>
        /// Takes only the ConsumerID and returns void.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/ClearInput", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/ClearInputResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        void ClearInput(string ConsumerID);

        /// <summary>
        /// Relates to the CallClearInputProperties flag that a DataContainedEventResponse can
        /// carry.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/ClearInputProperties", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/ClearInputPropertiesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        void ClearInputProperties(string ConsumerID);

        /// <summary>
        /// Level is sent as a HealthCheckLevel name; the result text is read separately through
        /// GetCheckHealthText.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        /// <summary>
        /// Timeout is a bare int, and the contract does not state its units.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);

        /// <summary>
        /// Obj goes both ways as object, so values other than primitives need known-type
        /// registration on both ends; the reply arrives as a DirectIOData.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        /// <summary>
        /// Takes only the ConsumerID and returns nothing.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// Parameters are serialized by value, so changes the service makes to StatisticsBuffer
        /// never reach the caller's list.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// StatisticsBuffer is passed by value like the other statistics calls, so the string
        /// return value is the only data that comes back.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Sends a StatisticList of name/value string pairs and gets nothing back but a possible
        /// fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// FirmwareFileName is a plain string; note that an unset CompareFirmwareResult reads as
        /// Older.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Takes only the file name string and returns void.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Takes no ConsumerID and returns a UposVersion.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// Returns a ScannerEvent envelope; the caller has to check which of its five members are
        /// non-null.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        ScannerEvent PollForUPOSEvent(string ConsumerID);

        /// <summary>
        /// The response envelope carries one slot per event kind, each with an EventID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, ScannerEventResponse Response);

        /// <summary>
        /// Takes no arguments and returns the ConsumerID string that other operations take.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// Returns a bare int whose units the contract does not state.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        /// <summary>
        /// Takes only the ConsumerID and returns nothing.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/Scanner/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/Scanner/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);
    }
}
