/*
 * Declares the WCF service contract for a remote bill dispenser, where each operation is a SOAP
 * request-reply exchange routed by its Action and ReplyAction URIs and each declares UposException
 * as its fault. Device properties appear as separate Get and Set operations because a service
 * contract carries only methods. All but three operations take a ConsumerID string as their first
 * argument. Events are pulled: PollForUPOSEvent returns a BillDispenserEvent, and SetEventResponse
 * sends the matching reply. The contract declares no session mode and no initiating or terminating
 * operations, so WCF enforces no call order and any required sequence is up to the implementation.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.BillDispenser.V1_4
{
    /// <summary>
    /// This Namespace sets the XML namespace of every message and of the generated WSDL. Changing
    /// it breaks clients built against the current value.
    /// </summary>
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/")]
    public interface BillDispenser
    {
        /// <summary>
        /// WCF dispatches an incoming message by its Action header and labels the reply with
        /// ReplyAction, so both URIs must match the client's exactly. The FaultContract lets the
        /// service throw FaultException&lt;UposException&gt; so that the client receives ErrorCode
        /// and ErrorCodeExtended as typed detail. Every operation in this interface declares the
        /// same fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetCapDiscrepancy", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetCapDiscrepancyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        bool GetCapDiscrepancy(string ConsumerID);

        /// <summary>
        /// Returns a capability flag as a bool. The sensor's live condition is reported separately
        /// through the Empty value of GetDeviceStatus.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetCapEmptySensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetCapEmptySensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        bool GetCapEmptySensor(string ConsumerID);

        /// <summary>
        /// Capability flag for jam detection. An actual jam shows up as the Jam value of
        /// CashChangerStatus from GetDeviceStatus.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetCapJamSensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetCapJamSensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        bool GetCapJamSensor(string ConsumerID);

        /// <summary>
        /// Capability flag matching the NearEmpty value that GetDeviceStatus can return.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetCapNearEmptySensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetCapNearEmptySensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        bool GetCapNearEmptySensor(string ConsumerID);

        /// <summary>
        /// Reads the value written by SetAsyncMode. Each Get/Set pair in this interface maps a
        /// single device property onto two operations.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetAsyncMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetAsyncModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        bool GetAsyncMode(string ConsumerID);

        /// <summary>
        /// While AsyncMode is true, a dispense can finish after its call has returned. Its outcome
        /// is then read through GetAsyncResultCode and GetAsyncResultCodeExtended.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/SetAsyncMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/SetAsyncModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        void SetAsyncMode(string ConsumerID, bool AsyncMode);

        /// <summary>
        /// Returned as a plain int rather than as ErrorCode, so any mapping onto ErrorCode values
        /// is left to the caller.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetAsyncResultCode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetAsyncResultCodeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        int GetAsyncResultCode(string ConsumerID);

        /// <summary>
        /// Carries finer detail alongside GetAsyncResultCode, in the same way that UposException
        /// pairs ErrorCode with ErrorCodeExtended.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetAsyncResultCodeExtended", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetAsyncResultCodeExtendedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        int GetAsyncResultCodeExtended(string ConsumerID);

        /// <summary>
        /// Returns the denominations for the currency chosen with SetCurrencyCode, split into a
        /// BillList and a CoinList of int nominal values.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetCurrencyCashList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetCurrencyCashListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        CashUnits GetCurrencyCashList(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetCurrencyCode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetCurrencyCodeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        string GetCurrencyCode(string ConsumerID);

        /// <summary>
        /// CurrencyCode is a free string. The contract does not check it against
        /// GetCurrencyCodeList, so any validation happens in the service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/SetCurrencyCode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/SetCurrencyCodeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        void SetCurrencyCode(string ConsumerID, string CurrencyCode);

        /// <summary>
        /// Each entry of the returned list is serialized as a CurrencyCode element.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetCurrencyCodeList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetCurrencyCodeListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        CurrencyCodeList GetCurrencyCodeList(string ConsumerID);

        /// <summary>
        /// CurrentExit selects the exit that GetExitCashList describes.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetCurrentExit", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetCurrentExitResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        int GetCurrentExit(string ConsumerID);

        /// <summary>
        /// The int is not range-checked at the contract level. GetDeviceExits reports how many
        /// exits exist, so a caller can check the value against that count before setting it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/SetCurrentExit", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/SetCurrentExitResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        void SetCurrentExit(string ConsumerID, int CurrentExit);

        /// <summary>
        /// Returns the number of exits as an int, which bounds the meaningful values for
        /// SetCurrentExit.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetDeviceExits", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetDeviceExitsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        int GetDeviceExits(string ConsumerID);

        /// <summary>
        /// Returns a single CashChangerStatus value, so each call reports only one of Ok, Empty,
        /// NearEmpty or Jam.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetDeviceStatus", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetDeviceStatusResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        CashChangerStatus GetDeviceStatus(string ConsumerID);

        /// <summary>
        /// Has the same CashUnits shape as GetCurrencyCashList but covers the exit selected by
        /// SetCurrentExit.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetExitCashList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetExitCashListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        CashUnits GetExitCashList(string ConsumerID);

        /// <summary>
        /// The returned PowerReporting level is None, Standard or Advanced.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        /// <summary>
        /// Together with GetCapUpdateStatistics, this tells a caller whether the three statistics
        /// operations further down are supported before it calls them.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        /// <summary>
        /// Capability flag for UpdateStatistics, as distinct from the retrieval and reset covered
        /// by GetCapStatisticsReporting.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        /// <summary>
        /// Returns text describing the result of a CheckHealth call.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// Reports the claim that Claim sets and Release clears.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        /// <summary>
        /// Sets the value that GetDeviceEnabled returns.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        /// <summary>
        /// Sets the value that GetFreezeEvents returns. Since events here are obtained through
        /// PollForUPOSEvent, this flag is what governs what polling can hand out.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        /// <summary>
        /// PowerNotification is either Disabled or Enabled.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        /// <summary>
        /// PowerState distinguishes Unknown, Online, Off, Offline and OffOffline, with Unknown as
        /// the zero value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        /// <summary>
        /// ControlState is Closed, Idle, Busy or Error.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        /// <summary>
        /// This flag and GetCapUpdateFirmware indicate whether CompareFirmwareVersion and
        /// UpdateFirmware are supported.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        /// <summary>
        /// UposVersion carries Major, Minor and Build as separate ints. A caller comparing two
        /// versions has to compare them field by field in that order.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        /// <summary>
        /// Same UposVersion shape as GetDeviceControlVersion, but for the service side.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// One of three operations without a ConsumerID argument. It returns a plain string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();

        /// <summary>
        /// The caller's endpoint address arrives as a plain string rather than as a WCF
        /// EndpointAddress, so the service must parse it itself.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// OpenDevice and CloseDevice, like OpenSession and CloseSession, only take the ConsumerID.
        /// The contract does not enforce that a session is open first.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        /// <summary>
        /// Each CashCount entry gives a Type, a NominalValue and a Count. For example, Bill, 500, 3
        /// adjusts the count of bills with nominal value 500 to 3.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/AdjustCashCounts", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/AdjustCashCountsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        void AdjustCashCounts(string ConsumerID, CashCountList CashCounts);

        /// <summary>
        /// Takes the same CashCountList shape as AdjustCashCounts, here naming how many of each
        /// denomination to dispense. With AsyncMode set, the outcome can arrive later through
        /// GetAsyncResultCode.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/DispenseCash", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/DispenseCashResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        void DispenseCash(string ConsumerID, CashCountList CashCounts);

        /// <summary>
        /// Returns the counts together with a Discrepancy flag. GetCapDiscrepancy tells the caller
        /// whether that flag is supported.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/ReadCashCounts", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/ReadCashCountsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        CashCounts ReadCashCounts(string ConsumerID);

        /// <summary>
        /// Level is Internal, External or Interactive. Any result text is read afterwards through
        /// GetCheckHealthText.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        /// <summary>
        /// Timeout is a bare int. Release reverses the claim, and GetClaimed reports it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);

        /// <summary>
        /// Command, Data and Obj pass straight through to the device layer, and the reply returns
        /// Data and Obj in a DirectIOData. Obj is typed object, so its runtime type must be known
        /// to the serializer.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// StatisticsBuffer is a list of name/value string pairs, and the same type is used by all
        /// three statistics operations.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Returns the statistics as a single string rather than as a StatisticList.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// The result is one CompareFirmwareResult value: Earlier, Same, Later, Different or
        /// Unknown. The file name is a plain string that the service interprets.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Takes only a file name string, so the firmware data itself is not sent in the message.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Takes no arguments at all, unlike the device version operations, and returns the same
        /// UposVersion shape.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// Events are pulled rather than pushed. The returned BillDispenserEvent has a slot for
        /// DirectIOEvent and one for StatusUpdateEvent, so the caller checks which slot is set.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        BillDispenserEvent PollForUPOSEvent(string ConsumerID);

        /// <summary>
        /// The response echoes the EventID of the polled event it answers. For a DirectIOEvent it
        /// also carries a DirectIOData reply.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, BillDispenserEventResponse Response);

        /// <summary>
        /// Takes no arguments and returns a string, which is the type that the other operations
        /// take as ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// Returns the session timeout as an int for the given ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        /// <summary>
        /// Carries only the ConsumerID and returns nothing, so whatever it does happens entirely
        /// inside the service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillDispenser/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);
    }
}
