/*
 * Declares the WCF service contract for an ElectronicValueRW device: request-reply operations that
 * read and set device properties, run reader/writer methods, manage sessions, claims and firmware,
 * and exchange events. Nearly every operation takes a ConsumerID string as its first argument;
 * GenerateConsumerID, GetEncryptedClaimedConsumerID and GetWSPOSVersion take none. Events are
 * exposed through PollForUPOSEvent, which returns the ElectronicValueRWEvent wrapper, and answers
 * go back through SetEventResponse as an ElectronicValueRWEventResponse. Each operation fixes its
 * request and reply Action strings explicitly and declares the UposException data contract as a
 * fault, so service errors of that kind arrive as typed faults carrying an ErrorCode and
 * ErrorCodeExtended.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.ElectronicValueRW.V1_4
{
    /// <summary>
    /// The attribute sets only the namespace, so the contract name defaults to the interface name
    /// ElectronicValueRW; renaming the interface changes the contract name that clients see even
    /// though the Action strings below stay fixed.
    /// </summary>
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/")]
    public interface ElectronicValueRW
    {
        /// <summary>
        /// Action and ReplyAction are written out rather than derived, so WCF dispatches on these
        /// exact strings, and editing one breaks any peer still sending or expecting the old value.
        /// The parameter names, here ConsumerID and TrainingModeState, become element names in the
        /// message body, so they are part of the wire format as well.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/SetTrainingModeState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/SetTrainingModeStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void SetTrainingModeState(string ConsumerID, TrainingModeState TrainingModeState);

        /// <summary>
        /// GetCapAuthorizeCompletion and the GetCap* operations after it mostly return bool;
        /// GetCapDailyLog, GetCapPowerReporting, GetCapCardSensor and GetCapDetectionControl return
        /// an enum or an int instead. Each capability costs its own request-reply exchange.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapAuthorizeCompletion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapAuthorizeCompletionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        bool GetCapAuthorizeCompletion(string ConsumerID);

        /// <summary>
        /// Same shape as the operation above: only ConsumerID goes in and a bool comes back.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapAuthorizePreSales", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapAuthorizePreSalesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        bool GetCapAuthorizePreSales(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapAuthorizeRefund", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapAuthorizeRefundResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        bool GetCapAuthorizeRefund(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapAuthorizeVoid", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapAuthorizeVoidResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        bool GetCapAuthorizeVoid(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapAuthorizeVoidPreSales", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapAuthorizeVoidPreSalesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        bool GetCapAuthorizeVoidPreSales(string ConsumerID);

        /// <summary>
        /// The capability name matches CreditTransactionType.CashDeposit (7), but the contract
        /// itself does not connect the two.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapCashDeposit", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapCashDepositResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        bool GetCapCashDeposit(string ConsumerID);

        /// <summary>
        /// Its string counterpart, GetCenterResultCode, is a separate operation, so reading the
        /// capability and the value takes two exchanges.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapCenterResultCode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapCenterResultCodeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        bool GetCapCenterResultCode(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapCheckCard", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapCheckCardResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        bool GetCapCheckCard(string ConsumerID);

        /// <summary>
        /// Returns CATLogs rather than bool; the enum has a dedicated member, ReportingSettlement
        /// (3), for both kinds together, so the reply stays within its four named members.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapDailyLog", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapDailyLogResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        CATLogs GetCapDailyLog(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapInstallments", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapInstallmentsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        bool GetCapInstallments(string ConsumerID);

        /// <summary>
        /// Bool capability whose value, GetPaymentDetail, is returned as an unstructured string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapPaymentDetail", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapPaymentDetailResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        bool GetCapPaymentDetail(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapTaxOthers", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapTaxOthersResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        bool GetCapTaxOthers(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapTransactionNumber", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapTransactionNumberResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        bool GetCapTransactionNumber(string ConsumerID);

        /// <summary>
        /// The string reply may be null on the wire, since the contract does not forbid it, so a
        /// caller cannot count on an empty string instead.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCardCompanyID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCardCompanyIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        string GetCardCompanyID(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCenterResultCode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCenterResultCodeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        string GetCenterResultCode(string ConsumerID);

        /// <summary>
        /// Returns a string, while GetCapDailyLog returns the CATLogs enum; the two are separate
        /// operations with no shared type.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetDailyLog", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetDailyLogResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        string GetDailyLog(string ConsumerID);

        /// <summary>
        /// Typed as PaymentCondition, so a service-side value with no EnumMember there, for example
        /// 16, fails to serialize and the call does not complete normally.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetPaymentCondition", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetPaymentConditionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        PaymentCondition GetPaymentCondition(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetPaymentDetail", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetPaymentDetailResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        string GetPaymentDetail(string ConsumerID);

        /// <summary>
        /// GetPaymentMedia and SetPaymentMedia are two operations with separate Actions, so setting
        /// and then reading the value is two exchanges with nothing in the contract making them
        /// atomic.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetPaymentMedia", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetPaymentMediaResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        PaymentMedia GetPaymentMedia(string ConsumerID);

        /// <summary>
        /// The parameter shares the name PaymentMedia with its enum type, which C# allows, and that
        /// name is the element name in the request body.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/SetPaymentMedia", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/SetPaymentMediaResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void SetPaymentMedia(string ConsumerID, PaymentMedia PaymentMedia);

        /// <summary>
        /// Typed string rather than int, so a value such as 000123 keeps its leading zeros.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetSlipNumber", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetSlipNumberResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        string GetSlipNumber(string ConsumerID);

        /// <summary>
        /// Also a string, in contrast to GetOutputID and GetDataCount, which return ints.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetTransactionNumber", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetTransactionNumberResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        string GetTransactionNumber(string ConsumerID);

        /// <summary>
        /// Returns CreditTransactionType, whose numbering differs from PaymentCondition and
        /// PaymentMedia, so its values cannot be reused for those by casting.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetTransactionType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetTransactionTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        CreditTransactionType GetTransactionType(string ConsumerID);

        /// <summary>
        /// Returns the PowerReporting enum; None (0) is a real answer, not an absent one.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        /// <summary>
        /// GetCapStatisticsReporting and GetCapUpdateStatistics are separate bools, read
        /// independently of the statistics operations that take a StatisticList further down.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        /// <summary>
        /// A plain string with no link expressed here to CheckHealth, which is declared later and
        /// returns void.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// Read-only here: there is no SetClaimed, and the claimed state is changed through Claim
        /// and Release.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        /// <summary>
        /// Getter of a bool pair; SetDeviceEnabled below is the matching setter with its own
        /// Action.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        /// <summary>
        /// The bool is sent under the element name DeviceEnabled, so renaming the parameter changes
        /// the request body.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        /// <summary>
        /// GetFreezeEvents and SetFreezeEvents form another bool getter/setter pair over
        /// ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        /// <summary>
        /// Returns PowerNotification rather than bool, even though its two members are only
        /// Disabled (0) and Enabled (1).
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        /// <summary>
        /// Passing default(PowerNotification) sends Disabled, the member with value 0.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        /// <summary>
        /// A reply of PowerState.Unknown (0) is a value like any other member and is what an
        /// unassigned field would also serialize as.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        /// <summary>
        /// Returns ControlState; Closed (0) there is a different enum from ErrorCode.Closed despite
        /// the same name and value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        /// <summary>
        /// Bool capability queried apart from CompareFirmwareVersion, which returns a
        /// CompareFirmwareResult.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        /// <summary>
        /// Takes only ConsumerID and returns nothing, so the reply carries no body value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/CaptureCard", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/CaptureCardResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void CaptureCard(string ConsumerID);

        /// <summary>
        /// CancelValue, ReadValue, SubtractValue, WriteValue, AddValue and
        /// CheckServiceRegistrationToMedium share the (ConsumerID, SequenceNumber, Timeout) shape
        /// and return void, so any data they produce has to be read back through other operations
        /// of this contract. Timeout is a bare int whose unit the contract does not state.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/CancelValue", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/CancelValueResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void CancelValue(string ConsumerID, int SequenceNumber, int Timeout);

        /// <summary>
        /// No arguments besides ConsumerID; BeginDetection, declared further down, is the operation
        /// that takes a detection type and timeout.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/EndDetection", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/EndDetectionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void EndDetection(string ConsumerID);

        /// <summary>
        /// Void with only ConsumerID, like EndDetection above.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/EndRemoval", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/EndRemovalResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void EndRemoval(string ConsumerID);

        /// <summary>
        /// Returns void, so the enumeration result is not part of this reply.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/EnumerateCardServices", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/EnumerateCardServicesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void EnumerateCardServices(string ConsumerID);

        /// <summary>
        /// LockTerminal and UnlockTerminal are separate parameterless operations; the contract
        /// carries no lock token between them.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/LockTerminal", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/LockTerminalResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void LockTerminal(string ConsumerID);

        /// <summary>
        /// SequenceNumber is a plain int sent with the request; the contract does not check it
        /// against earlier calls.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/ReadValue", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/ReadValueResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void ReadValue(string ConsumerID, int SequenceNumber, int Timeout);

        /// <summary>
        /// Same argument list as ReadValue and WriteValue, so a call with swapped SequenceNumber
        /// and Timeout still type-checks.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/SubtractValue", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/SubtractValueResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void SubtractValue(string ConsumerID, int SequenceNumber, int Timeout);

        /// <summary>
        /// Passing default(TransactionControl) selects Transaction (0), not Normal (1).
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/TransactionAccess", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/TransactionAccessResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void TransactionAccess(string ConsumerID, TransactionControl Control);

        /// <summary>
        /// Counterpart of LockTerminal with the same single ConsumerID argument.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UnlockTerminal", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UnlockTerminalResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void UnlockTerminal(string ConsumerID);

        /// <summary>
        /// Sends Data and Obj and receives an EVRWResult with the same two members; Obj is typed
        /// object, so the serializer's known-type rule applies to the argument and to the result.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UpdateKey", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UpdateKeyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        EVRWResult UpdateKey(string ConsumerID, int Data, object Obj);

        /// <summary>
        /// Another void (ConsumerID, SequenceNumber, Timeout) operation.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/WriteValue", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/WriteValueResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void WriteValue(string ConsumerID, int SequenceNumber, int Timeout);

        /// <summary>
        /// Only ConsumerID goes in; it takes no Name, unlike SetParameterInformation and
        /// RetrieveResultInformation.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/ClearParameterInformation", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/ClearParameterInformationResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void ClearParameterInformation(string ConsumerID);

        /// <summary>
        /// Void, so the queried result is not returned by this call.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/QueryLastSuccessfulTransactionResult", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/QueryLastSuccessfulTransactionResultResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void QueryLastSuccessfulTransactionResult(string ConsumerID);

        /// <summary>
        /// Value is passed by value, so whatever the service produces comes back only as the
        /// returned string; the Value argument on the caller's side is never changed by the call.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/RetrieveResultInformation", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/RetrieveResultInformationResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        string RetrieveResultInformation(string ConsumerID, string Name, string Value);

        /// <summary>
        /// Name and Value are both strings, so typed values have to be rendered as text by the
        /// caller.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/SetParameterInformation", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/SetParameterInformationResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void SetParameterInformation(string ConsumerID, string Name, string Value);

        /// <summary>
        /// DataType, Data and Obj go in, but only Data and Obj come back in AccessDataData.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/AccessData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/AccessDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        AccessDataData AccessData(string ConsumerID, int DataType, int Data, object Obj);

        /// <summary>
        /// The sixth operation with the (ConsumerID, SequenceNumber, Timeout) void shape.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/CheckServiceRegistrationToMedium", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/CheckServiceRegistrationToMediumResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void CheckServiceRegistrationToMedium(string ConsumerID, int SequenceNumber, int Timeout);

        /// <summary>
        /// ActivateEVService, CloseDailyEVService and DeactivateEVService each send Data and Obj
        /// and receive a distinct result type of the same two members.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/ActivateEVService", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/ActivateEVServiceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        ActivateEVServiceData ActivateEVService(string ConsumerID, int Data, object Obj);

        /// <summary>
        /// Its CloseDailyEVServiceData result cannot be substituted by the ActivateEVServiceData
        /// type, because they are separate data contracts.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/CloseDailyEVService", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/CloseDailyEVServiceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        CloseDailyEVServiceData CloseDailyEVService(string ConsumerID, int Data, object Obj);

        /// <summary>
        /// Last of the three EV-service operations with the Data and Obj in-and-out shape.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/DeactivateEVService", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/DeactivateEVServiceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        DeactivateEVServiceData DeactivateEVService(string ConsumerID, int Data, object Obj);

        /// <summary>
        /// Returns the wrapper with one slot per event kind; slots left null arrive as nil, so a
        /// caller checks each property.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        ElectronicValueRWEvent PollForUPOSEvent(string ConsumerID);

        /// <summary>
        /// The Response wrapper goes in as a single argument, and the void reply carries no
        /// confirmation beyond the absence of a fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, ElectronicValueRWEventResponse Response);

        /// <summary>
        /// Bool capability checked separately from UpdateFirmware.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        /// <summary>
        /// GetDeviceControlDescription and GetDeviceServiceDescription both return strings; their
        /// versions come back as UposVersion from the operations that follow each.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        /// <summary>
        /// Returns UposVersion, whose Major, Minor and Build are separate ints rather than one
        /// formatted string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        /// <summary>
        /// String reply with the same ConsumerID-only argument as the control description.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        /// <summary>
        /// Same UposVersion type as GetDeviceControlVersion, so the two can be compared member by
        /// member.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        /// <summary>
        /// GetPhysicalDeviceDescription and GetPhysicalDeviceName return plain strings.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        /// <summary>
        /// String reply, taking only ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// The list is serialized as a sequence of PropertyName elements; a null list and an empty
        /// list produce different XML.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/SetEventRequestProperties", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/SetEventRequestPropertiesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void SetEventRequestProperties(string ConsumerID, PropertyNameList list);

        /// <summary>
        /// Takes no ConsumerID, so it can be called before the caller holds one.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();

        /// <summary>
        /// EndpointAddress is a plain string, not a Uri, so the contract does not parse or validate
        /// it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// The interface itself encodes no order between OpenSession, OpenDevice, CloseDevice and
        /// CloseSession; each is an independent operation.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        /// <summary>
        /// Only ConsumerID goes in and nothing comes back.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        /// <summary>
        /// Takes only ConsumerID, like the other open and close operations.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        /// <summary>
        /// ClearInput, ClearOutput and ClearInputProperties are three distinct void operations;
        /// DataContainedEventResponse carries a CallClearInputProperties bool whose name matches
        /// the last of them.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/ClearInput", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/ClearInputResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void ClearInput(string ConsumerID);

        /// <summary>
        /// Passing default(BeginDetectionType) sends Any (0); Timeout is an int with no unit
        /// stated.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/BeginDetection", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/BeginDetectionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void BeginDetection(string ConsumerID, BeginDetectionType Type, int Timeout);

        /// <summary>
        /// AddValue has the same parameter list as SubtractValue, so only the operation name tells
        /// them apart.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/AddValue", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/AddValueResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void AddValue(string ConsumerID, int SequenceNumber, int Timeout);

        /// <summary>
        /// Void with only ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/ClearOutput", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/ClearOutputResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void ClearOutput(string ConsumerID);

        /// <summary>
        /// Void with only ConsumerID, taking no property names as arguments.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/ClearInputProperties", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/ClearInputPropertiesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void ClearInputProperties(string ConsumerID);

        /// <summary>
        /// Level defaults to Internal (0) when left at default(HealthCheckLevel); the text of the
        /// check is read separately through GetCheckHealthText.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        /// <summary>
        /// Timeout is a plain int; Release, declared below, takes no matching argument.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);

        /// <summary>
        /// Command, Data and Obj go in and a DirectIOData with Data and Obj comes back, so Command
        /// is not echoed in the reply.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        /// <summary>
        /// Takes only ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// The StatisticList goes in as a sequence of Statistic elements and nothing comes back, so
        /// the caller's list is unchanged by the call.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Returns a string even though it takes a StatisticList; changes the service makes to the
        /// list are not sent back, because it is an in-only argument.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Same in-only StatisticList argument as ResetStatistics, with a void reply.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Returns CompareFirmwareResult, whose default member is Older (0), not Unknown (4).
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// FirmwareFileName is passed as a string, so the contract does not check that the name
        /// refers to anything.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Takes no ConsumerID, so a client can read this version before it has one.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// Int reply, taking only ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetDataCount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetDataCountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        int GetDataCount(string ConsumerID);

        /// <summary>
        /// Getter of the DataEventEnabled bool pair.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        bool GetDataEventEnabled(string ConsumerID);

        /// <summary>
        /// A bool named SetDataEventEnabled also travels in DataContainedEventResponse, a separate
        /// path from this operation.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/SetDataEventEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/SetDataEventEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled);

        /// <summary>
        /// Same int type as OutputCompleteEvent.OutputID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetOutputID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetOutputIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        int GetOutputID(string ConsumerID);

        /// <summary>
        /// GetAutoDisable and SetAutoDisable form a bool getter/setter pair with separate Actions.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetAutoDisable", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetAutoDisableResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        bool GetAutoDisable(string ConsumerID);

        /// <summary>
        /// The bool is sent under the element name AutoDisable.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/SetAutoDisable", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/SetAutoDisableResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void SetAutoDisable(string ConsumerID, bool AutoDisable);

        /// <summary>
        /// String reply, so any formatting of the account number is kept exactly as the service
        /// sends it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetAccountNumber", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetAccountNumberResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        string GetAccountNumber(string ConsumerID);

        /// <summary>
        /// Getter of a string pair; the setter follows with its own Action.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetAdditionalSecurityInformation", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetAdditionalSecurityInformationResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        string GetAdditionalSecurityInformation(string ConsumerID);

        /// <summary>
        /// The string is sent under the element name AdditionalSecurityInformation.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/SetAdditionalSecurityInformation", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/SetAdditionalSecurityInformationResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void SetAdditionalSecurityInformation(string ConsumerID, string AdditionalSecurityInformation);

        /// <summary>
        /// Decimal rather than double, so an amount such as 19.99 is carried exactly and not
        /// approximated in binary floating point.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetAmount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetAmountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        decimal GetAmount(string ConsumerID);

        /// <summary>
        /// Decimal argument, so the amount is carried without binary rounding.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/SetAmount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/SetAmountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void SetAmount(string ConsumerID, decimal Amount);

        /// <summary>
        /// GetApprovalCode and SetApprovalCode form a string getter/setter pair.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetApprovalCode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetApprovalCodeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        string GetApprovalCode(string ConsumerID);

        /// <summary>
        /// The string is sent under the element name ApprovalCode.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/SetApprovalCode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/SetApprovalCodeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void SetApprovalCode(string ConsumerID, string ApprovalCode);

        /// <summary>
        /// GetAsyncMode and SetAsyncMode form another bool getter/setter pair.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetAsyncMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetAsyncModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        bool GetAsyncMode(string ConsumerID);

        /// <summary>
        /// The bool is sent under the element name AsyncMode.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/SetAsyncMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/SetAsyncModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void SetAsyncMode(string ConsumerID, bool AsyncMode);

        /// <summary>
        /// Decimal, like GetAmount, so balance values keep exact decimal digits.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetBalance", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetBalanceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        decimal GetBalance(string ConsumerID);

        /// <summary>
        /// Also decimal, even though the name refers to points rather than an amount.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetBalanceOfPoint", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetBalanceOfPointResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        decimal GetBalanceOfPoint(string ConsumerID);

        /// <summary>
        /// Bool capability read independently of ActivateEVService.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapActivateService", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapActivateServiceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        bool GetCapActivateService(string ConsumerID);

        /// <summary>
        /// Bool capability read separately from AddValue itself.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapAddValue", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapAddValueResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        bool GetCapAddValue(string ConsumerID);

        /// <summary>
        /// Bool capability read separately from CancelValue itself.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapCancelValue", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapCancelValueResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        bool GetCapCancelValue(string ConsumerID);

        /// <summary>
        /// Returns a raw int, not a bool or an enum, so its meaning is not constrained by the
        /// contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapCardSensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapCardSensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        int GetCapCardSensor(string ConsumerID);

        /// <summary>
        /// Another raw int capability, like GetCapCardSensor.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapDetectionControl", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetCapDetectionControlResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        int GetCapDetectionControl(string ConsumerID);

        /// <summary>
        /// Takes no arguments and returns a string, the same type every ConsumerID parameter takes.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// Int reply whose unit the contract does not state.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        /// <summary>
        /// Void with only ConsumerID, so a successful call is shown only by the reply arriving
        /// without a fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/ElectronicValueRW/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);
    }
}
