/*
 * Declares the WCF service contract for a remote cash changer. Most operations read or write one
 * device value, as a Get operation plus a Set where the value is writable; the rest perform device
 * actions such as claiming, depositing, dispensing and firmware work. All operations except
 * GetEncryptedClaimedConsumerID, GetWSPOSVersion and GenerateConsumerID take a ConsumerID string
 * as their first parameter. Every operation declares UposException as its fault, so failures reach
 * a WCF client as FaultException<UposException>. Events are not pushed through this contract: a
 * caller fetches them with PollForUPOSEvent and answers with SetEventResponse.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.CashChanger.V1_4
{
    /// <summary>
    /// No operation sets IsOneWay, so even void operations wait for a reply or a fault. Each
    /// ReplyAction is its Action with Response appended. Changing either string breaks calls from
    /// peers that still use the old one.
    /// </summary>
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/")]
    public interface CashChanger
    {
        /// <summary>
        /// A Get/Set pair like this one splits one value into two operations. The service, not the
        /// contract, keeps the value between calls.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetAsyncMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetAsyncModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        bool GetAsyncMode(string ConsumerID);

        /// <summary>
        /// A void setter still receives a reply message, so a UposException raised while setting
        /// reaches the caller before the call returns.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/SetAsyncMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/SetAsyncModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        void SetAsyncMode(string ConsumerID, bool AsyncMode);

        /// <summary>
        /// Returns a plain int rather than an ErrorCode enum, so any value crosses the wire without
        /// an enum check. GetAsyncResultCodeExtended pairs with it the way ErrorCodeExtended pairs
        /// with ErrorCode.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetAsyncResultCode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetAsyncResultCodeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        int GetAsyncResultCode(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetAsyncResultCodeExtended", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetAsyncResultCodeExtendedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        int GetAsyncResultCodeExtended(string ConsumerID);

        /// <summary>
        /// Each GetCap operation from here through GetCapRepayDeposit returns a single bool and has
        /// no setter, so these capabilities are read-only to the caller.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCapDeposit", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCapDepositResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        bool GetCapDeposit(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCapDepositDataEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCapDepositDataEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        bool GetCapDepositDataEvent(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCapDiscrepancy", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCapDiscrepancyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        bool GetCapDiscrepancy(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCapEmptySensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCapEmptySensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        bool GetCapEmptySensor(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCapFullSensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCapFullSensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        bool GetCapFullSensor(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCapJamSensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCapJamSensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        bool GetCapJamSensor(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCapNearEmptySensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCapNearEmptySensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        bool GetCapNearEmptySensor(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCapNearFullSensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCapNearFullSensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        bool GetCapNearFullSensor(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCapPauseDeposit", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCapPauseDepositResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        bool GetCapPauseDeposit(string ConsumerID);

        /// <summary>
        /// The capability has no setter. The writable switch is the separate GetRealTimeDataEnabled
        /// and SetRealTimeDataEnabled pair further down.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCapRealTimeData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCapRealTimeDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        bool GetCapRealTimeData(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCapRepayDeposit", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCapRepayDepositResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        bool GetCapRepayDeposit(string ConsumerID);

        /// <summary>
        /// This, GetDepositCashList and GetExitCashList all return the same CashUnits type, so one
        /// client routine can read any of the three.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCurrencyCashList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCurrencyCashListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        CashUnits GetCurrencyCashList(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCurrencyCode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCurrencyCodeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        string GetCurrencyCode(string ConsumerID);

        /// <summary>
        /// CurrencyCode is a free string. The contract does not tie it to the values
        /// GetCurrencyCodeList returns, so any check on it is left to the service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/SetCurrencyCode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/SetCurrencyCodeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        void SetCurrencyCode(string ConsumerID, string CurrencyCode);

        /// <summary>
        /// GetCurrencyCodeList and GetDepositCodeList both return CurrencyCodeList, one list type
        /// for two different reads.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCurrencyCodeList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCurrencyCodeListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        CurrencyCodeList GetCurrencyCodeList(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCurrentExit", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCurrentExitResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        int GetCurrentExit(string ConsumerID);

        /// <summary>
        /// CurrentExit is a plain int with no bound in the contract, not even the int that
        /// GetDeviceExits returns. Any range check is left to the service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/SetCurrentExit", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/SetCurrentExitResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        void SetCurrentExit(string ConsumerID, int CurrentExit);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCurrentService", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCurrentServiceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        int GetCurrentService(string ConsumerID);

        /// <summary>
        /// CurrentService is likewise an unbounded int. GetServiceCount and GetServiceIndex,
        /// further down, are the related reads.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/SetCurrentService", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/SetCurrentServiceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        void SetCurrentService(string ConsumerID, int CurrentService);

        /// <summary>
        /// GetDataCount returns a plain int, read-only, with no setter.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetDataCount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetDataCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        int GetDataCount(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        bool GetDataEventEnabled(string ConsumerID);

        /// <summary>
        /// Like every setter here, it sends the new bool and gets back only a reply or a
        /// UposException fault, not the resulting value. A caller that needs to confirm the value
        /// reads it again with GetDataEventEnabled.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/SetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/SetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled);

        /// <summary>
        /// The deposit amount is an int, the same type DispenseChange takes for Amount, so
        /// fractional values cannot be expressed in either.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetDepositAmount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetDepositAmountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        int GetDepositAmount(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetDepositCashList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetDepositCashListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        CashUnits GetDepositCashList(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetDepositCodeList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetDepositCodeListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        CurrencyCodeList GetDepositCodeList(string ConsumerID);

        /// <summary>
        /// Returns CashCountList, the same type AdjustCashCounts and DispenseCash accept.
        /// ReadCashCounts instead returns the separate CashCounts type.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetDepositCounts", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetDepositCountsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        CashCountList GetDepositCounts(string ConsumerID);

        /// <summary>
        /// Deposit status comes back as a CashDepositStatus value with no setter, so only the
        /// deposit operations further down can change it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetDepositStatus", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetDepositStatusResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        CashDepositStatus GetDepositStatus(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetDeviceExits", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetDeviceExitsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        int GetDeviceExits(string ConsumerID);

        /// <summary>
        /// GetDeviceStatus and GetFullStatus return two distinct types, CashChangerStatus and
        /// CashChangerFullStatus, so their values cannot be used in place of each other.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetDeviceStatus", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetDeviceStatusResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        CashChangerStatus GetDeviceStatus(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetExitCashList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetExitCashListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        CashUnits GetExitCashList(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetFullStatus", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetFullStatusResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        CashChangerFullStatus GetFullStatus(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetRealTimeDataEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetRealTimeDataEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        bool GetRealTimeDataEnabled(string ConsumerID);

        /// <summary>
        /// Toggles the value that GetCapRealTimeData only reports. The contract lets this be called
        /// whatever the capability says.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/SetRealTimeDataEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/SetRealTimeDataEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        void SetRealTimeDataEnabled(string ConsumerID, bool RealTimeDataEnabled);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetServiceCount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetServiceCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        int GetServiceCount(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetServiceIndex", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetServiceIndexResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        int GetServiceIndex(string ConsumerID);

        /// <summary>
        /// This is the only capability read that returns an enum, PowerReporting, rather than a
        /// bool.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        /// <summary>
        /// GetCapStatisticsReporting and GetCapUpdateStatistics report on the statistics operations
        /// further down, but the contract does not stop those operations from being called either
        /// way.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// GetClaimed reads the state that Claim and Release change, and it has no setter of its
        /// own.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        /// <summary>
        /// DeviceEnabled is writable directly, unlike GetClaimed, which changes only through Claim
        /// and Release.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        /// <summary>
        /// FreezeEvents is a writable bool like DeviceEnabled. It takes effect only in the service,
        /// since this contract carries no events of its own.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        /// <summary>
        /// SetPowerNotify takes a PowerNotification enum, while GetPowerState, below, is read-only
        /// and returns a PowerState.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        /// <summary>
        /// ControlState comes back as an enum with no setter; only other operations can change it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        /// <summary>
        /// GetCapCompareFirmwareVersion and GetCapUpdateFirmware are bool reads paired with
        /// CompareFirmwareVersion and UpdateFirmware further down.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        /// <summary>
        /// Both the control and service versions come back as UposVersion objects. The descriptions
        /// and the physical device name are plain strings.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// Takes no ConsumerID, so any caller can invoke it without first identifying itself.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();

        /// <summary>
        /// OpenSession is the only operation that takes an EndpointAddress string besides the
        /// ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// Sessions and devices each have separate open and close operations. The contract itself
        /// enforces no order among OpenSession, OpenDevice, CloseDevice and CloseSession; that
        /// order is left to the service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        /// <summary>
        /// Takes a CashCountList, the type GetDepositCounts returns and DispenseCash accepts.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/AdjustCashCounts", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/AdjustCashCountsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        void AdjustCashCounts(string ConsumerID, CashCountList CashCounts);

        /// <summary>
        /// BeginDeposit, FixDeposit, PauseDeposit and EndDeposit are separate request-reply calls,
        /// so each deposit step is a round trip and the service holds the deposit's state between
        /// them.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/BeginDeposit", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/BeginDepositResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        void BeginDeposit(string ConsumerID);

        /// <summary>
        /// DispenseCash takes explicit counts as a CashCountList, whereas DispenseChange, next,
        /// takes only an int amount.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/DispenseCash", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/DispenseCashResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        void DispenseCash(string ConsumerID, CashCountList CashCounts);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/DispenseChange", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/DispenseChangeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        void DispenseChange(string ConsumerID, int Amount);

        /// <summary>
        /// The outcome is passed as a CashDepositAction value named Success, not as a bool.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/EndDeposit", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/EndDepositResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        void EndDeposit(string ConsumerID, CashDepositAction Success);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/FixDeposit", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/FixDepositResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        void FixDeposit(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/PauseDeposit", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/PauseDepositResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        void PauseDeposit(string ConsumerID, CashDepositPause Control);

        /// <summary>
        /// Returns CashCounts, a different type from the CashCountList that AdjustCashCounts and
        /// DispenseCash accept.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/ReadCashCounts", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/ReadCashCountsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        CashCounts ReadCashCounts(string ConsumerID);

        /// <summary>
        /// CheckHealth is void and takes a HealthCheckLevel. GetCheckHealthText is the string read
        /// named after it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        /// <summary>
        /// Timeout is a plain int, with no unit or range fixed by the contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);

        /// <summary>
        /// Command, Data and Obj go out and a DirectIOData comes back. Obj in either direction must
        /// be a type the serializer knows, or the call fails during serialization.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// ResetStatistics, RetrieveStatistics and UpdateStatistics each take a StatisticList. Only
        /// RetrieveStatistics returns anything, and it returns a string, not a list.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Firmware is named by a file name string for both CompareFirmwareVersion and
        /// UpdateFirmware. The result comes back as a CompareFirmwareResult enum.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Takes no ConsumerID, so it can be called before the caller has one.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// PollForUPOSEvent and SetEventResponse are paired the way CATEvent and CATEventResponse
        /// are in the CAT data contracts.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        CashChangerEvent PollForUPOSEvent(string ConsumerID);

        /// <summary>
        /// The ReplyAction ends in SetEventResponseResponse because Response is appended to the
        /// operation name here as everywhere else.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, CashChangerEventResponse Response);

        /// <summary>
        /// Takes no ConsumerID, and its string result has the same type that every other
        /// operation's ConsumerID parameter takes.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// Returns a plain int timeout with no unit stated in the contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        /// <summary>
        /// KeepAlive sends only the ConsumerID and, like every void operation here, waits for a
        /// reply or a UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);
    }
}
