/*
 * Declares the request-reply service contract for a coin acceptor. It covers property getters and
 * setters, session and device open and close calls, deposit and cash-count operations, health,
 * statistics and firmware calls, direct I/O, and event polling. Every operation except
 * GetEncryptedClaimedConsumerID, GetWSPOSVersion and GenerateConsumerID takes the caller's
 * ConsumerID as its first argument, so those three can be called before the caller holds an ID.
 * Every operation declares UposException as its fault contract. The contract itself fixes no order
 * of calls.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.CoinAcceptor.V1_4
{
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/")]
    public interface CoinAcceptor
    {
        /// <summary>
        /// The dispatcher routes incoming messages by the Action string and tags replies with the
        /// ReplyAction, so both must match exactly on client and service. Because of the
        /// FaultContract, a service that throws FaultException&lt;UposException&gt; reaches the
        /// client as that typed fault, and any other exception arrives as a general fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetCapDiscrepancy", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetCapDiscrepancyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        bool GetCapDiscrepancy(string ConsumerID);

        /// <summary>
        /// The GetCap operations are bool queries with no matching setter, and each one is its own
        /// round trip. A client that needs several capabilities makes one call per flag.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetCapFullSensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetCapFullSensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        bool GetCapFullSensor(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetCapJamSensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetCapJamSensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        bool GetCapJamSensor(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetCapNearFullSensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetCapNearFullSensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        bool GetCapNearFullSensor(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetCapPauseDeposit", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetCapPauseDepositResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        bool GetCapPauseDeposit(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetCapRealTimeData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetCapRealTimeDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        bool GetCapRealTimeData(string ConsumerID);

        /// <summary>
        /// Getter and setter are two separate exchanges with nothing in the contract tying them
        /// together, so a value read here may have changed before a later SetCurrencyCode call.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetCurrencyCode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetCurrencyCodeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        string GetCurrencyCode(string ConsumerID);

        /// <summary>
        /// Like every setter in this contract it returns void, so success is known only from the
        /// absence of a fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/SetCurrencyCode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/SetCurrencyCodeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        void SetCurrencyCode(string ConsumerID, string CurrencyCode);

        /// <summary>
        /// Returns a CurrencyCodeList, not the single string from GetCurrencyCode.
        /// GetDepositCodeList returns the same list type.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetCurrencyCodeList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetCurrencyCodeListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        CurrencyCodeList GetCurrencyCodeList(string ConsumerID);

        /// <summary>
        /// Returns a plain int whose range the contract does not fix.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetDataCount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetDataCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        int GetDataCount(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        bool GetDataEventEnabled(string ConsumerID);

        /// <summary>
        /// Parameter names such as DataEventEnabled become element names in the request, so
        /// renaming them changes the wire format even though the C# meaning is unchanged.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/SetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/SetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled);

        /// <summary>
        /// Returns an int, so the amount is a whole number, and no currency code travels with it in
        /// this reply.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetDepositAmount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetDepositAmountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        int GetDepositAmount(string ConsumerID);

        /// <summary>
        /// Each deposit getter from here down to GetFullStatus returns one structured object, so
        /// its list or status arrives whole in a single reply.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetDepositCashList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetDepositCashListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        CashUnits GetDepositCashList(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetDepositCodeList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetDepositCodeListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        CurrencyCodeList GetDepositCodeList(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetDepositCounts", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetDepositCountsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        CashCountList GetDepositCounts(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetDepositStatus", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetDepositStatusResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        CashDepositStatus GetDepositStatus(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetFullStatus", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetFullStatusResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        CashChangerFullStatus GetFullStatus(string ConsumerID);

        /// <summary>
        /// Getter and setter for one bool, following the same two-call pattern as the other
        /// property pairs.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetRealTimeDataEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetRealTimeDataEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        bool GetRealTimeDataEnabled(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/SetRealTimeDataEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/SetRealTimeDataEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        void SetRealTimeDataEnabled(string ConsumerID, bool RealTimeDataEnabled);

        /// <summary>
        /// Returns an enum rather than a bool. GetPowerNotify, SetPowerNotify and GetPowerState
        /// also use enums.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        /// <summary>
        /// Returns a string. CheckHealth further down returns void, so it yields no text of its
        /// own.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// There is no SetClaimed; the only operations named for claiming are Claim and Release
        /// further down.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        /// <summary>
        /// bool setter that returns void; a refused change shows up only as a fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        /// <summary>
        /// Same pattern as SetDeviceEnabled: a bool argument, a void result, failure reported as a
        /// fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        /// <summary>
        /// Takes the PowerNotification enum instead of a bool.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        /// <summary>
        /// Returns a ControlState enum value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        /// <summary>
        /// The two firmware capability flags are separate calls from CompareFirmwareVersion and
        /// UpdateFirmware, which do the work.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        /// <summary>
        /// The description and name getters below return plain strings, and the version getters
        /// return a UposVersion object rather than text.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// Takes no ConsumerID, so it can be called without one. It returns a string whose format
        /// the contract does not describe.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();

        /// <summary>
        /// The endpoint address is passed as a plain string, and the contract puts no constraint on
        /// its format.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// OpenDevice and CloseDevice, like OpenSession and CloseSession, are void request-reply
        /// calls, so a failure surfaces only as a fault. Any order they depend on is not expressed
        /// in the contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        /// <summary>
        /// Takes a CashCountList, the type GetDepositCounts returns. ReadCashCounts returns a
        /// different type, CashCounts, so its result cannot be passed here without conversion.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/AdjustCashCounts", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/AdjustCashCountsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        void AdjustCashCounts(string ConsumerID, CashCountList CashCounts);

        /// <summary>
        /// BeginDeposit, FixDeposit, PauseDeposit and EndDeposit are four independent operations,
        /// and the contract imposes no sequence among them.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/BeginDeposit", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/BeginDepositResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        void BeginDeposit(string ConsumerID);

        /// <summary>
        /// The parameter is named Success but is typed CashDepositAction, and that name is what
        /// appears in the message body.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/EndDeposit", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/EndDepositResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        void EndDeposit(string ConsumerID, CashDepositAction Success);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/FixDeposit", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/FixDepositResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        void FixDeposit(string ConsumerID);

        /// <summary>
        /// The parameter is named Control and is typed CashDepositPause.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/PauseDeposit", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/PauseDepositResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        void PauseDeposit(string ConsumerID, CashDepositPause Control);

        /// <summary>
        /// The only cash-count read in the contract; its return type differs from the list
        /// AdjustCashCounts takes.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/ReadCashCounts", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/ReadCashCountsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        CashCounts ReadCashCounts(string ConsumerID);

        /// <summary>
        /// Level is a HealthCheckLevel and the call returns void; GetCheckHealthText is the string
        /// getter in this contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        /// <summary>
        /// Timeout is a plain int, and the contract fixes neither its unit nor its range.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);

        /// <summary>
        /// The operation has no ref or out parameters, so the possibly changed Data and Obj come
        /// back together in the returned DirectIOData rather than in the arguments.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        /// <summary>
        /// Takes only the ConsumerID and returns void.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// All three statistics operations send a StatisticList by value, so changes the service
        /// makes to the list are not copied back. Only RetrieveStatistics returns anything, and it
        /// returns a string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Both firmware operations pass only a file name string, not file contents.
        /// CompareFirmwareVersion returns a CompareFirmwareResult and UpdateFirmware returns void.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Takes no arguments, so it can be called before any session or ConsumerID exists.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// Returns a CoinAcceptorEvent in its reply. The answer to that event goes back through
        /// SetEventResponse as a separate request, so one event involves two round trips.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        CoinAcceptorEvent PollForUPOSEvent(string ConsumerID);

        /// <summary>
        /// Takes the CoinAcceptorEventResponse along with the ConsumerID and returns void.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, CoinAcceptorEventResponse Response);

        /// <summary>
        /// One of the three operations that take no ConsumerID, so a caller can obtain a string ID
        /// here before making any call that needs one.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// Returns an int with no unit stated in the contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        /// <summary>
        /// Takes only the ConsumerID and returns nothing. Like the other void operations it is not
        /// one-way, so the caller still waits for an empty reply.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);
    }
}
