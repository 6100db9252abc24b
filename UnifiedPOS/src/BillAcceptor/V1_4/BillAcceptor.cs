/*
 * Declares the service contract for a bill acceptor. Each readable device property is exposed as a
 * Get operation and each writable one also as a Set operation, because a service contract carries
 * only operations. The remaining operations cover device methods, deposits, statistics, firmware,
 * event polling and session upkeep. Every operation except GetEncryptedClaimedConsumerID,
 * GetWSPOSVersion and GenerateConsumerID takes a ConsumerID string as its first parameter. Every
 * operation is request-reply and declares the same UposException fault, so a client receives
 * errors as FaultException<UposException> instead of return codes.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.BillAcceptor.V1_4
{
    /// <summary>
    /// The service dispatches each incoming message by its Action string. Each Action here must
    /// stay unique and match what clients send, and only the shared UposException fault action
    /// repeats.
    /// </summary>
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/")]
    public interface BillAcceptor
    {
        /// <summary>
        /// Each GetCap operation returns a single bool. A client reading several capabilities makes
        /// a separate round trip for each, and any of them can end in the UposException fault
        /// instead of returning false.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetCapDiscrepancy", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetCapDiscrepancyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        bool GetCapDiscrepancy(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetCapFullSensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetCapFullSensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        bool GetCapFullSensor(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetCapJamSensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetCapJamSensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        bool GetCapJamSensor(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetCapNearFullSensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetCapNearFullSensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        bool GetCapNearFullSensor(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetCapPauseDeposit", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetCapPauseDepositResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        bool GetCapPauseDeposit(string ConsumerID);

        /// <summary>
        /// This capability is read-only. The switch with the matching name is the
        /// GetRealTimeDataEnabled and SetRealTimeDataEnabled pair further down.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetCapRealTimeData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetCapRealTimeDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        bool GetCapRealTimeData(string ConsumerID);

        /// <summary>
        /// Currency codes are plain strings, and the contract enforces no format or length on them.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetCurrencyCode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetCurrencyCodeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        string GetCurrencyCode(string ConsumerID);

        /// <summary>
        /// Setters return nothing, so a rejected value comes back only as the UposException fault.
        /// Because the operation is two-way, the caller learns of the rejection before the call
        /// returns.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/SetCurrencyCode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/SetCurrencyCodeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        void SetCurrencyCode(string ConsumerID, string CurrencyCode);

        /// <summary>
        /// This returns a CurrencyCodeList, the same type GetDepositCodeList returns, so code that
        /// handles one list handles the other.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetCurrencyCodeList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetCurrencyCodeListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        CurrencyCodeList GetCurrencyCodeList(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetDataCount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetDataCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        int GetDataCount(string ConsumerID);

        /// <summary>
        /// DataEventEnabled, RealTimeDataEnabled, DeviceEnabled and FreezeEvents each have a Get
        /// and a Set taking a bool. The interface links each pair only by name.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        bool GetDataEventEnabled(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/SetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/SetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled);

        /// <summary>
        /// The amount is a plain int with no currency attached, and the contract does not state its
        /// unit.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetDepositAmount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetDepositAmountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        int GetDepositAmount(string ConsumerID);

        /// <summary>
        /// CashUnits, CashCountList and CashCounts come back from this operation, GetDepositCounts
        /// and ReadCashCounts respectively. They are three different types, so a result of one
        /// cannot be passed where another is expected.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetDepositCashList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetDepositCashListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        CashUnits GetDepositCashList(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetDepositCodeList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetDepositCodeListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        CurrencyCodeList GetDepositCodeList(string ConsumerID);

        /// <summary>
        /// CashCountList is also the parameter type of AdjustCashCounts, so a list read here can be
        /// sent back there without conversion.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetDepositCounts", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetDepositCountsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        CashCountList GetDepositCounts(string ConsumerID);

        /// <summary>
        /// Deposit status and full status come back as raw ints rather than an enum. Any value
        /// passes serialization, and the contract does not list what the values mean.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetDepositStatus", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetDepositStatusResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        int GetDepositStatus(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetFullStatus", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetFullStatusResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        int GetFullStatus(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetRealTimeDataEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetRealTimeDataEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        bool GetRealTimeDataEnabled(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/SetRealTimeDataEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/SetRealTimeDataEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        void SetRealTimeDataEnabled(string ConsumerID, bool RealTimeDataEnabled);

        /// <summary>
        /// PowerReporting, PowerNotification, PowerState and ControlState results are enums. They
        /// travel by member name, so a value outside each enum's list cannot be carried.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        /// <summary>
        /// This is the only health operation that returns text; CheckHealth itself returns nothing.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// This reports only a bool, not which consumer holds the claim. The only operation here
        /// that returns anything about the holder is GetEncryptedClaimedConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        /// <summary>
        /// The parameter is the PowerNotification enum, so only Disabled or Enabled can be sent.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        /// <summary>
        /// PowerState has separate Off, Offline and OffOffline members, and Unknown is 0, which is
        /// what an unset field reads as.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        /// <summary>
        /// Like the other capability queries, this returns a single bool; the comparison itself is
        /// CompareFirmwareVersion.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        /// <summary>
        /// The three version operations return UposVersion triples of ints rather than strings.
        /// Ordering two versions means comparing Major, then Minor, then Build.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// This takes no ConsumerID and returns a string whose encoding the contract does not
        /// define.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();

        /// <summary>
        /// The endpoint address travels as a plain string that the contract neither parses nor
        /// checks.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// OpenDevice and CloseDevice take only the ConsumerID. The contract itself enforces no
        /// order among OpenSession, OpenDevice, CloseDevice and CloseSession.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        /// <summary>
        /// CloseDevice and CloseSession are distinct calls, and nothing in the contract makes one
        /// imply the other.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        /// <summary>
        /// Level is a HealthCheckLevel enum, so only Internal, External or Interactive can be sent.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        /// <summary>
        /// Timeout is a bare int. The contract sets neither its unit nor the meaning of zero or
        /// negative values.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);

        /// <summary>
        /// Command and Data are untyped ints, and Obj is object. Whatever runtime type is placed in
        /// Obj must be known to the serializer, or the call fails before it reaches the service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        /// <summary>
        /// Release takes no timeout, unlike Claim.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// All three statistics operations take a StatisticList, and only RetrieveStatistics
        /// returns anything: a string, not a filled list. The parameters are neither ref nor out,
        /// so changes made to the buffer on the service side never reach the caller.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Each Statistic carries its Value as a string, so numbers sent here travel as text.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Both firmware operations name the file with a string the contract does not check. The
        /// comparison answer arrives as CompareFirmwareResult, whose zero value is Older.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// The operation returns nothing, so the progress or outcome of the update cannot be seen
        /// in this call's result.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/AdjustCashCounts", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/AdjustCashCountsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        void AdjustCashCounts(string ConsumerID, CashCountList CashCounts);

        /// <summary>
        /// Apart from the ConsumerID, the deposit operations take only EndDeposit's Success and
        /// PauseDeposit's Control. Both are bare ints whose allowed values the contract does not
        /// list.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/BeginDeposit", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/BeginDepositResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        void BeginDeposit(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/EndDeposit", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/EndDepositResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        void EndDeposit(string ConsumerID, int Success);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/FixDeposit", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/FixDepositResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        void FixDeposit(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/PauseDeposit", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/PauseDepositResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        void PauseDeposit(string ConsumerID, int Control);

        /// <summary>
        /// This returns CashCounts, not the CashCountList that AdjustCashCounts takes, so counts
        /// read here must be converted before they can be adjusted.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/ReadCashCounts", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/ReadCashCountsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        CashCounts ReadCashCounts(string ConsumerID);

        /// <summary>
        /// This takes no ConsumerID, so it can be called before any consumer identifier is at hand.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// Events are pulled, not pushed: each poll is its own request-reply call returning a
        /// BillAcceptorEvent. The answer goes back separately through SetEventResponse as a
        /// BillAcceptorEventResponse.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        BillAcceptorEvent PollForUPOSEvent(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, BillAcceptorEventResponse Response);

        /// <summary>
        /// This takes no ConsumerID and returns a string, the same type as the ConsumerID the other
        /// operations expect.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// The timeout is a bare int, and the contract names no unit for it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        /// <summary>
        /// This takes only the ConsumerID and returns nothing, so a successful call shows no result
        /// beyond the absence of a fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);
    }
}
