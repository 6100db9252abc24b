/*
 * Declares the WCF service contract for a remote order display. Every operation is a request-reply
 * call with an explicit action, a reply action equal to that action plus "Response", and a
 * declared UposException fault that shares one fault action. All operations except three take a
 * ConsumerID string first. GenerateConsumerID, GetEncryptedClaimedConsumerID and GetWSPOSVersion
 * take no arguments. Device properties appear as Get operations, many paired with a Set operation
 * of the same value type. Device actions are void operations taking ints, strings and the
 * enumerations and contracts of the data contracts. Events reach the caller through
 * PollForUPOSEvent, and replies go back through SetEventResponse.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.RemoteOrderDisplay.V1_4
{
    /// <summary>
    /// With no Name set, the interface name becomes the contract name under this namespace.
    /// Dispatch uses the explicit Action strings, but the request and response wrapper elements
    /// still take the method names, so renaming a method still changes its messages.
    /// </summary>
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/")]
    public interface RemoteOrderDisplay
    {
        /// <summary>
        /// Returns a string for the ConsumerID. Only a FaultException&lt;UposException&gt; reaches
        /// the client as a typed fault; other exceptions arrive as generic faults.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetEventString", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetEventStringResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        string GetEventString(string ConsumerID);

        /// <summary>
        /// Returns an int, the same type SetEventType accepts.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetEventType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetEventTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        int GetEventType(string ConsumerID);

        /// <summary>
        /// This is void but not one-way, so the caller waits for an empty reply or a fault before
        /// continuing.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/SetEventType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/SetEventTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void SetEventType(string ConsumerID, int EventType);

        /// <summary>
        /// Returns a single int, while GetEventUnits returns a separate int of its own.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetEventUnitID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetEventUnitIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        int GetEventUnitID(string ConsumerID);

        /// <summary>
        /// Returns an int that comes back independently of GetEventUnitID; neither call takes an
        /// argument beyond ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetEventUnits", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetEventUnitsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        int GetEventUnits(string ConsumerID);

        /// <summary>
        /// Returns a bool, read back after SetMapCharacterSet sets it. GetCapMapCharacterSet is a
        /// separate query.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetMapCharacterSet", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetMapCharacterSetResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        bool GetMapCharacterSet(string ConsumerID);

        /// <summary>
        /// Takes the same bool that GetMapCharacterSet returns.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/SetMapCharacterSet", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/SetMapCharacterSetResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void SetMapCharacterSet(string ConsumerID, bool MapCharacterSet);

        /// <summary>
        /// Returns an int, alongside GetClocks, which is a separate int query.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetSystemClocks", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetSystemClocksResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        int GetSystemClocks(string ConsumerID);

        /// <summary>
        /// Returns an int, while GetVideoSaveBuffers is a separate int query over the same
        /// ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetSystemVideoSaveBuffers", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetSystemVideoSaveBuffersResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        int GetSystemVideoSaveBuffers(string ConsumerID);

        /// <summary>
        /// Returns the int that SetTimeout accepts. Claim takes its own int timeout per call.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        int GetTimeout(string ConsumerID);

        /// <summary>
        /// Takes an int with no range shown in the contract, so the serializer passes any value,
        /// including negatives.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/SetTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/SetTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void SetTimeout(string ConsumerID, int Timeout);

        /// <summary>
        /// Returns an int, with no unit argument.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetUnitsOnline", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetUnitsOnlineResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        int GetUnitsOnline(string ConsumerID);

        /// <summary>
        /// Returns an int.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetVideoDataCount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetVideoDataCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        int GetVideoDataCount(string ConsumerID);

        /// <summary>
        /// Returns an int of the same type as VideoMode.ModeId in the list that GetVideoModesList
        /// returns.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetVideoMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetVideoModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        int GetVideoMode(string ConsumerID);

        /// <summary>
        /// Takes an int. The contract itself does not check that it matches any ModeId returned by
        /// GetVideoModesList.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/SetVideoMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/SetVideoModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void SetVideoMode(string ConsumerID, int VideoMode);

        /// <summary>
        /// Returns a VideoModesList, whose items serialize as VideoMode elements with ModeId, Rows,
        /// Columns, IsColor and Colors.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetVideoModesList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetVideoModesListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        VideoModesList GetVideoModesList(string ConsumerID);

        /// <summary>
        /// Returns an int, queried separately from GetSystemVideoSaveBuffers.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetVideoSaveBuffers", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetVideoSaveBuffersResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        int GetVideoSaveBuffers(string ConsumerID);

        /// <summary>
        /// Returns a PowerReporting value rather than a bool, unlike most other GetCap operations.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        /// <summary>
        /// Returns a bool, queried independently of GetCapUpdateStatistics.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        /// <summary>
        /// Returns a bool. UpdateStatistics and ResetStatistics take a StatisticList regardless of
        /// its value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        /// <summary>
        /// Returns a string, fetched separately from the void CheckHealth call.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// Returns a bool, read separately from the void Claim and Release calls.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        /// <summary>
        /// Returns the bool that SetDeviceEnabled accepts.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        /// <summary>
        /// Takes a bool, and the call waits for the reply or a fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        /// <summary>
        /// Returns the bool that SetFreezeEvents accepts.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        /// <summary>
        /// Takes a bool.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        /// <summary>
        /// Returns a PowerNotification, the same type SetPowerNotify takes.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        /// <summary>
        /// Takes a PowerNotification value. Data-contract enums reject undefined values during
        /// serialization.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        /// <summary>
        /// Returns a PowerState. This contract has no Set counterpart for it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        /// <summary>
        /// Returns a ControlState, with no Set counterpart in this contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        /// <summary>
        /// Returns a bool, queried separately from the CompareFirmwareVersion operation.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        /// <summary>
        /// Returns a bool, queried separately from the UpdateFirmware operation.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        /// <summary>
        /// Returns a string. GetDeviceControlVersion returns the structured UposVersion instead.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        /// <summary>
        /// Returns an UposVersion, whose Major, Minor and Build serialize alphabetically as Build,
        /// Major, Minor.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        /// <summary>
        /// Returns a string, with the matching version coming from GetDeviceServiceVersion.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        /// <summary>
        /// Returns an UposVersion, the same contract GetDeviceControlVersion and GetWSPOSVersion
        /// return.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        /// <summary>
        /// Returns a string, queried separately from GetPhysicalDeviceName.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        /// <summary>
        /// Returns a string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// Takes a PropertyNameList, a list of strings whose items serialize as PropertyName
        /// elements. It is the only operation whose second parameter is named in lower case.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/SetEventRequestProperties", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/SetEventRequestPropertiesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void SetEventRequestProperties(string ConsumerID, PropertyNameList list);

        /// <summary>
        /// This is one of the three operations without a ConsumerID parameter. It returns a string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();

        /// <summary>
        /// Takes ConsumerID and EndpointAddress as plain strings, so the contract does not validate
        /// the endpoint's format.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// Takes only ConsumerID. It is void and request-reply, so a failure comes back as an
        /// UposException fault before the caller continues.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        /// <summary>
        /// Takes only ConsumerID, separate from CloseSession.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        /// <summary>
        /// Takes only ConsumerID, separate from CloseDevice.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        /// <summary>
        /// Takes only ConsumerID. DataContainedEventResponse carries its own
        /// CallClearInputProperties flag.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/ClearInput", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/ClearInputResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void ClearInput(string ConsumerID);

        /// <summary>
        /// Takes only ConsumerID, with no unit argument, unlike the video operations.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/ClearOutput", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/ClearOutputResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void ClearOutput(string ConsumerID);

        /// <summary>
        /// Takes Units and Attribute ints but no region coordinates, unlike ClearVideoRegion.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/ClearVideo", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/ClearVideoResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void ClearVideo(string ConsumerID, int Units, int Attribute);

        /// <summary>
        /// Takes Units, a Row/Column origin and a Height/Width size, then Attribute, as six ints
        /// after ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/ClearVideoRegion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/ClearVideoRegionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void ClearVideoRegion(string ConsumerID, int Units, int Row, int Column, int Height, int Width, int Attribute);

        /// <summary>
        /// Takes eleven parameters. Besides ConsumerID, Units, the ClockFunction and ClockMode
        /// enums, it carries ClockId, Hours, Minutes, Seconds, Row, Column and Attribute as ints. A
        /// call with, for example, Hours 25 passes through the contract unchecked.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/ControlClock", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/ControlClockResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void ControlClock(string ConsumerID, int Units, ClockFunction ClockFunction, int ClockId, int Hours, int Minutes, int Seconds, int Row, int Column, int Attribute, ClockMode Mode);

        /// <summary>
        /// Takes Units and a VideoCursorType, which goes on the wire by member name. Undefined
        /// values fail serialization.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/ControlCursor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/ControlCursorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void ControlCursor(string ConsumerID, int Units, VideoCursorType CursorType);

        /// <summary>
        /// Takes a source region (Row, Column, Height, Width) and a TargetRow/TargetColumn, with no
        /// attribute and no buffer id.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/CopyVideoRegion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/CopyVideoRegionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void CopyVideoRegion(string ConsumerID, int Units, int Row, int Column, int Height, int Width, int TargetRow, int TargetColumn);

        /// <summary>
        /// Takes Units, Row, Column and Attribute ints, then the text as a string. A null Data
        /// serializes as a nil element.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/DisplayData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/DisplayDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void DisplayData(string ConsumerID, int Units, int Row, int Column, int Attribute, string Data);

        /// <summary>
        /// Takes the same region ints as ClearVideoRegion plus a BorderType value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/DrawBox", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/DrawBoxResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void DrawBox(string ConsumerID, int Units, int Row, int Column, int Height, int Width, int Attribute, BorderType BorderType);

        /// <summary>
        /// Takes Units and a BufferId, the same int that SaveVideoRegion and RestoreVideoRegion
        /// take.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/FreeVideoRegion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/FreeVideoRegionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void FreeVideoRegion(string ConsumerID, int Units, int BufferId);

        /// <summary>
        /// Takes only Units besides ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/ResetVideo", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/ResetVideoResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void ResetVideo(string ConsumerID, int Units);

        /// <summary>
        /// Takes a target position and a BufferId but no Height or Width, so the size is not passed
        /// on this call.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/RestoreVideoRegion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/RestoreVideoRegionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void RestoreVideoRegion(string ConsumerID, int Units, int TargetRow, int TargetColumn, int BufferId);

        /// <summary>
        /// Takes a region (Row, Column, Height, Width) and a BufferId, which RestoreVideoRegion and
        /// FreeVideoRegion later pass back.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/SaveVideoRegion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/SaveVideoRegionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void SaveVideoRegion(string ConsumerID, int Units, int Row, int Column, int Height, int Width, int BufferId);

        /// <summary>
        /// Takes Units and an int of the same type as the items of the CharacterSetList that
        /// GetCharacterSetList returns.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/SelectCharacterSet", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/SelectCharacterSetResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void SelectCharacterSet(string ConsumerID, int Units, int CharacterSet);

        /// <summary>
        /// Takes Units plus Row and Column ints.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/SetCursor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/SetCursorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void SetCursor(string ConsumerID, int Units, int Row, int Column);

        /// <summary>
        /// Takes Units and a RemoteOrderDisplayTransaction, serialized by name as Transaction or
        /// Normal.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/TransactionDisplay", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/TransactionDisplayResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void TransactionDisplay(string ConsumerID, int Units, RemoteOrderDisplayTransaction TransactionFunction);

        /// <summary>
        /// Takes a VideoAttributeCommand, a region (Row, Column, Height, Width) and an Attribute
        /// int, with Units ahead of them.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UpdateVideoRegionAttribute", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UpdateVideoRegionAttributeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void UpdateVideoRegionAttribute(string ConsumerID, int Units, VideoAttributeCommand AttributeFunction, int Row, int Column, int Height, int Width, int Attribute);

        /// <summary>
        /// Takes Units plus four ints: Frequency, Duration, NumberOfCycles and InterSoundWait. None
        /// of them is range-checked by the contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/VideoSound", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/VideoSoundResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void VideoSound(string ConsumerID, int Units, int Frequency, int Duration, int NumberOfCycles, int InterSoundWait);

        /// <summary>
        /// Takes a HealthCheckLevel and returns nothing. GetCheckHealthText is the separate string
        /// query.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        /// <summary>
        /// Takes an int Timeout per call, independent of the value set through SetTimeout. The
        /// caller blocks until the reply or a fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);

        /// <summary>
        /// Takes Command and Data ints and an object, and returns a DirectIOData. Both the
        /// parameter and the result's Obj are object-typed, so anything beyond primitives needs a
        /// registered known type on both sides.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        /// <summary>
        /// Takes only ConsumerID. GetClaimed is the read-side query.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// Takes a StatisticList whose Statistic items carry string Name and Value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Takes a StatisticList and returns a string rather than another list.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Takes a StatisticList. Values travel as strings in the Statistic contract, so numeric
        /// updates are sent as text.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Takes a file name string and returns a CompareFirmwareResult value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Takes only a file name string and returns nothing.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Takes no arguments and returns an UposVersion, the same contract as the device version
        /// queries.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// Returns a RemoteOrderDisplayEvent wrapper, where each of the six event kinds is a
        /// separate nullable member.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        RemoteOrderDisplayEvent PollForUPOSEvent(string ConsumerID);

        /// <summary>
        /// Takes a RemoteOrderDisplayEventResponse, whose six members mirror the event wrapper's.
        /// Each response class carries an int EventID like its event.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, RemoteOrderDisplayEventResponse Response);

        /// <summary>
        /// Returns an int, queried separately from GetVideoDataCount.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetDataCount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetDataCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        int GetDataCount(string ConsumerID);

        /// <summary>
        /// Returns the bool that SetDataEventEnabled accepts. DataContainedEventResponse also
        /// carries a SetDataEventEnabled flag.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        bool GetDataEventEnabled(string ConsumerID);

        /// <summary>
        /// Takes a bool and waits for the reply or a fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/SetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/SetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled);

        /// <summary>
        /// Returns an int of the same type as OutputCompleteEvent.OutputID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetOutputID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetOutputIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        int GetOutputID(string ConsumerID);

        /// <summary>
        /// Returns a bool, distinct from the GetMapCharacterSet and SetMapCharacterSet value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetCapMapCharacterSet", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetCapMapCharacterSetResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        bool GetCapMapCharacterSet(string ConsumerID);

        /// <summary>
        /// Returns a bool. SelectCharacterSet is callable through the contract either way.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetCapSelectCharacterSet", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetCapSelectCharacterSetResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        bool GetCapSelectCharacterSet(string ConsumerID);

        /// <summary>
        /// Returns a bool, alongside the AutoTone getters and setters and VideoSound.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetCapTone", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetCapToneResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        bool GetCapTone(string ConsumerID);

        /// <summary>
        /// Returns a bool.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetCapTouch", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetCapTouchResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        bool GetCapTouch(string ConsumerID);

        /// <summary>
        /// Returns a bool, next to TransactionDisplay, which takes the
        /// RemoteOrderDisplayTransaction enum.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetCapTransaction", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetCapTransactionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        bool GetCapTransaction(string ConsumerID);

        /// <summary>
        /// Returns the bool that SetAsyncMode accepts.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetAsyncMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetAsyncModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        bool GetAsyncMode(string ConsumerID);

        /// <summary>
        /// Takes a bool.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/SetAsyncMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/SetAsyncModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void SetAsyncMode(string ConsumerID, bool AsyncMode);

        /// <summary>
        /// Returns the int that SetAutoToneDuration accepts.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetAutoToneDuration", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetAutoToneDurationResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        int GetAutoToneDuration(string ConsumerID);

        /// <summary>
        /// Takes an int with no range enforced by the contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/SetAutoToneDuration", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/SetAutoToneDurationResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void SetAutoToneDuration(string ConsumerID, int AutoToneDuration);

        /// <summary>
        /// Returns the int that SetAutoToneFrequency accepts.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetAutoToneFrequency", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetAutoToneFrequencyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        int GetAutoToneFrequency(string ConsumerID);

        /// <summary>
        /// Takes an int with no range enforced by the contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/SetAutoToneFrequency", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/SetAutoToneFrequencyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void SetAutoToneFrequency(string ConsumerID, int AutoToneFrequency);

        /// <summary>
        /// Returns an int. This contract has no matching Set operation, and SelectCharacterSet
        /// takes an int of this type together with Units.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetCharacterSet", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetCharacterSetResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        int GetCharacterSet(string ConsumerID);

        /// <summary>
        /// Returns a CharacterSetList, a list of ints whose items serialize as CharacterSet
        /// elements.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetCharacterSetList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetCharacterSetListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        CharacterSetList GetCharacterSetList(string ConsumerID);

        /// <summary>
        /// Returns an int, separate from GetSystemClocks. ControlClock takes its own ClockId int.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetClocks", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetClocksResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        int GetClocks(string ConsumerID);

        /// <summary>
        /// Returns the int that SetCurrentUnitID accepts.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetCurrentUnitID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetCurrentUnitIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        int GetCurrentUnitID(string ConsumerID);

        /// <summary>
        /// Takes an int. Other unit-scoped operations take their own Units argument on each call.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/SetCurrentUnitID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/SetCurrentUnitIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void SetCurrentUnitID(string ConsumerID, int CurrentUnitID);

        /// <summary>
        /// Returns a string, alongside GetErrorUnits, which returns an int.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetErrorString", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetErrorStringResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        string GetErrorString(string ConsumerID);

        /// <summary>
        /// Returns an int.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetErrorUnits", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetErrorUnitsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        int GetErrorUnits(string ConsumerID);

        /// <summary>
        /// Takes no arguments and returns a string, one of the three operations with no ConsumerID
        /// parameter.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// Returns an int, separate from GetTimeout and from the Claim timeout.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        /// <summary>
        /// Takes only ConsumerID and returns nothing, but it is still request-reply, so the caller
        /// waits for an empty reply or an UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/RemoteOrderDisplay/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);
    }
}
