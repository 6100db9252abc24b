/*
 * Declares the WCF service contract a client uses to drive a bump bar device service. Every
 * operation is two-way and declares UposException as its typed fault, so a failing call reaches a
 * WCF client as FaultException<UposException>, not as a return value. Device properties appear as
 * Get and Set operation pairs. Sessions and the device are handled by OpenSession, OpenDevice,
 * Claim, Release, CloseDevice and CloseSession. Events come through PollForUPOSEvent, with answers
 * sent through SetEventResponse. All but three operations take a ConsumerID; GenerateConsumerID,
 * GetWSPOSVersion and GetEncryptedClaimedConsumerID take none.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.BumpBar.V1_4
{
    /// <summary>
    /// The interface name is the default contract name. Each Action below is this namespace plus
    /// the operation name, and each ReplyAction appends Response, so a client built against other
    /// strings has its calls rejected.
    /// </summary>
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/")]
    public interface BumpBar
    {
        /// <summary>
        /// Every operation repeats the same FaultContract with one shared fault Action, so a client
        /// catches UposException faults the same way whatever it called.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetAsyncMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetAsyncModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        bool GetAsyncMode(string ConsumerID);

        /// <summary>
        /// Setters return void but are not one-way, so the caller waits for SetAsyncModeResponse,
        /// and a fault raised while the value is applied still reaches it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/SetAsyncMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/SetAsyncModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        void SetAsyncMode(string ConsumerID, bool AsyncMode);

        /// <summary>
        /// AutoToneDuration and AutoToneFrequency are plain ints with no unit or range in the
        /// contract, so a value such as -1 is still sent.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetAutoToneDuration", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetAutoToneDurationResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        int GetAutoToneDuration(string ConsumerID);

        /// <summary>
        /// Each settable property is a Get and a Set operation with separate Actions, so a change
        /// followed by a read-back takes two round trips.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/SetAutoToneDuration", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/SetAutoToneDurationResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        void SetAutoToneDuration(string ConsumerID, int AutoToneDuration);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetAutoToneFrequency", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetAutoToneFrequencyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        int GetAutoToneFrequency(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/SetAutoToneFrequency", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/SetAutoToneFrequencyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        void SetAutoToneFrequency(string ConsumerID, int AutoToneFrequency);

        /// <summary>
        /// GetBumpBarDataCount and GetDataCount are distinct operations with their own Actions, so
        /// one cannot answer for the other even though both return an int.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetBumpBarDataCount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetBumpBarDataCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        int GetBumpBarDataCount(string ConsumerID);

        /// <summary>
        /// Read-only, like every GetCap operation here: none has a matching Set.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetCapTone", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetCapToneResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        bool GetCapTone(string ConsumerID);

        /// <summary>
        /// The unit ID is a single int, and nothing in the signature ties it to the value
        /// GetUnitsOnline returns.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetCurrentUnitID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetCurrentUnitIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        int GetCurrentUnitID(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/SetCurrentUnitID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/SetCurrentUnitIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        void SetCurrentUnitID(string ConsumerID, int CurrentUnitID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetDataCount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetDataCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        int GetDataCount(string ConsumerID);

        /// <summary>
        /// Paired with SetDataEventEnabled below as one boolean property.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        bool GetDataEventEnabled(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/SetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/SetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled);

        /// <summary>
        /// GetErrorString, GetErrorUnits, GetEventString, GetEventUnitID and GetEventUnits have no
        /// setters, so this contract lets a client read these values but gives no way to write
        /// them.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetErrorString", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetErrorStringResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        string GetErrorString(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetErrorUnits", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetErrorUnitsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        int GetErrorUnits(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetEventString", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetEventStringResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        string GetEventString(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetEventUnitID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetEventUnitIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        int GetEventUnitID(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetEventUnits", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetEventUnitsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        int GetEventUnits(string ConsumerID);

        /// <summary>
        /// GetKeys and GetOutputID are read-only ints as well.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetKeys", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetKeysResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        int GetKeys(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetOutputID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetOutputIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        int GetOutputID(string ConsumerID);

        /// <summary>
        /// This Timeout is a property with its own Get and Set, separate from the Timeout argument
        /// that Claim takes.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        int GetTimeout(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/SetTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/SetTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        void SetTimeout(string ConsumerID, int Timeout);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetUnitsOnline", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetUnitsOnlineResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        int GetUnitsOnline(string ConsumerID);

        /// <summary>
        /// GetCapPowerReporting, GetPowerNotify and GetPowerState return enums, not ints, so a
        /// proxy sees named values.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        /// <summary>
        /// Two read-only bools. The statistics operations they are named after appear further down
        /// and take a StatisticList.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        /// <summary>
        /// Returns a string, whereas CheckHealth below returns void.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// There is no SetClaimed. Claim and Release are separate operations below.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        /// <summary>
        /// The setter receives its bool as DeviceEnabled; reading the value back needs
        /// GetDeviceEnabled.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        /// <summary>
        /// Same pattern for FreezeEvents: one bool in, nothing out, and GetFreezeEvents above reads
        /// it back.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        /// <summary>
        /// PowerNotify is typed by PowerNotification in both directions, so a set can send only
        /// that enum's values.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        /// <summary>
        /// GetPowerState and GetState have no setters. They return the PowerState and ControlState
        /// enums.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        /// <summary>
        /// GetCapCompareFirmwareVersion and GetCapUpdateFirmware are read-only bools named after
        /// CompareFirmwareVersion and UpdateFirmware below.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        /// <summary>
        /// The description and name getters return plain strings, while the version getters return
        /// the structured UposVersion.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        /// <summary>
        /// UposVersion has separate fields, so a client compares Major, Minor and Build directly
        /// instead of parsing text.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// Takes no ConsumerID, one of three operations here that take none. It returns a string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();

        /// <summary>
        /// EndpointAddress is a plain string, not a WCF EndpointAddress, so nothing in the contract
        /// checks that it is a valid URI.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// OpenDevice, CloseDevice and CloseSession take only ConsumerID and return void. As
        /// two-way calls, each returns only after the service replies or faults.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        /// <summary>
        /// ClearInput and ClearOutput further down take only ConsumerID; input and output are
        /// cleared by separate operations.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/ClearInput", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/ClearInputResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        void ClearInput(string ConsumerID);

        /// <summary>
        /// Level is a HealthCheckLevel enum, so only its named values can be sent. The call returns
        /// void.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        /// <summary>
        /// Timeout is a bare int with no unit in the signature. The binding's own send timeout
        /// still bounds how long the client waits for this reply.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);

        /// <summary>
        /// Command, Data and Obj go in and a DirectIOData comes back. Obj is object, so any
        /// non-primitive value needs a known type on both ends.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        /// <summary>
        /// Takes only ConsumerID; unlike Claim, it has no timeout argument.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// ResetStatistics, RetrieveStatistics and UpdateStatistics each take a StatisticList. Only
        /// RetrieveStatistics returns anything, and it returns a string, not a list.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Takes a file name string and returns a CompareFirmwareResult enum. UpdateFirmware below
        /// takes the same string but returns void.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Five ints in a fixed order: Units, Frequency, Duration, NumberOfCycles and
        /// InterSoundWait. Because they share a type, swapping two still compiles and is sent
        /// unchanged.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/BumpBarSound", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/BumpBarSoundResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        void BumpBarSound(string ConsumerID, int Units, int Frequency, int Duration, int NumberOfCycles, int InterSoundWait);

        /// <summary>
        /// Takes only ConsumerID and returns void, mirroring ClearInput above.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/ClearOutput", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/ClearOutputResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        void ClearOutput(string ConsumerID);

        /// <summary>
        /// Units, ScanCode and LogicalKey are all ints, so the same ordering hazard applies:
        /// swapping ScanCode and LogicalKey still compiles.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/SetKeyTranslation", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/SetKeyTranslationResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        void SetKeyTranslation(string ConsumerID, int Units, int ScanCode, int LogicalKey);

        /// <summary>
        /// Takes no ConsumerID and returns UposVersion.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// PollForUPOSEvent returns a BumpBarEvent and SetEventResponse sends a
        /// BumpBarEventResponse, so fetching an event and answering it are two separate round
        /// trips.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        BumpBarEvent PollForUPOSEvent(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, BumpBarEventResponse Response);

        /// <summary>
        /// Returns a string without being given one, unlike the operations that need a ConsumerID
        /// argument.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// Returns an int; the signature gives it no unit.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        /// <summary>
        /// Sends only ConsumerID and returns void. Because the call is two-way, a return without a
        /// fault confirms that the service replied.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BumpBar/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);
    }
}
