/*
 * Declares the WCF service contract a client uses to drive a CAT device service over SOAP, with
 * one request-reply operation for each device property read, property write or method. Each
 * operation carries an explicit Action and ReplyAction, and WCF routes an incoming message to its
 * implementing method by matching the Action header, so these strings are part of the wire format.
 * Every operation declares UposException as its only typed fault, which is the one error shape
 * callers can catch as FaultException<UposException>. Apart from GenerateConsumerID,
 * GetEncryptedClaimedConsumerID and GetWSPOSVersion, each call names its caller with a leading
 * ConsumerID string. No operation is marked as initiating or terminating, so WCF itself imposes no
 * order on the calls.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.CAT.V1_4
{
    /// <summary>
    /// No Name is given, so WCF takes the contract name from the interface, CAT, and pairs it with
    /// this namespace in the generated metadata. Renaming the interface or changing the namespace
    /// changes what clients bind to. SessionMode is left at its default, so a transport session is
    /// allowed but not required.
    /// </summary>
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CAT/")]
    public interface CAT
    {
        /// <summary>
        /// This sets the pattern every operation below follows: Action is the contract namespace
        /// plus the operation name, and ReplyAction adds a Response suffix. WCF dispatches on these
        /// explicit strings rather than on the method name, so editing them breaks existing
        /// clients.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetOutputID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetOutputIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        int GetOutputID(string ConsumerID);

        /// <summary>
        /// This is the first of the boolean GetCap reads, which take only ConsumerID. A caller gets
        /// back either the value or an exception, never both, because a fault reply carries no
        /// bool.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapAdditionalSecurityInformation", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapAdditionalSecurityInformationResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        bool GetCapAdditionalSecurityInformation(string ConsumerID);

        /// <summary>
        /// This matches the AuthorizeCompletion operation further down by name only; nothing in the
        /// contract checks one against the other.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapAuthorizeCompletion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapAuthorizeCompletionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        bool GetCapAuthorizeCompletion(string ConsumerID);

        /// <summary>
        /// This boolean read matches AuthorizePreSales by name. Like every operation here, it is
        /// request-reply, so the caller blocks until the service answers or the channel times out.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapAuthorizePreSales", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapAuthorizePreSalesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        bool GetCapAuthorizePreSales(string ConsumerID);

        /// <summary>
        /// This boolean read matches the AuthorizeRefund operation by name and has the same
        /// ConsumerID-only request shape as the other GetCap reads.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapAuthorizeRefund", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapAuthorizeRefundResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        bool GetCapAuthorizeRefund(string ConsumerID);

        /// <summary>
        /// This boolean read matches AuthorizeVoid by name. Its reply element follows the
        /// ReplyAction rule, so renaming the operation means changing both attribute strings
        /// together.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapAuthorizeVoid", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapAuthorizeVoidResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        bool GetCapAuthorizeVoid(string ConsumerID);

        /// <summary>
        /// This boolean read matches AuthorizeVoidPreSales by name. A read with no ConsumerID
        /// argument would be a different wire message, so the parameter cannot be dropped without
        /// breaking clients.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapAuthorizeVoidPreSales", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapAuthorizeVoidPreSalesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        bool GetCapAuthorizeVoidPreSales(string ConsumerID);

        /// <summary>
        /// This boolean read sits next to GetCenterResultCode, which returns the string value with
        /// the same name stem.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapCenterResultCode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapCenterResultCodeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        bool GetCapCenterResultCode(string ConsumerID);

        /// <summary>
        /// This boolean read has the same name stem as the CheckCard operation, which takes a
        /// SequenceNumber and a Timeout.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapCheckCard", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapCheckCardResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        bool GetCapCheckCard(string ConsumerID);

        /// <summary>
        /// Unlike most GetCap reads, this returns CATLogs, which is the same type AccessDailyLog
        /// takes as its Type argument.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapDailyLog", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapDailyLogResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        CATLogs GetCapDailyLog(string ConsumerID);

        /// <summary>
        /// This is a plain boolean read keyed by ConsumerID. Parameter names become element names
        /// in the message body, so renaming ConsumerID here changes the wire format.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapInstallments", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapInstallmentsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        bool GetCapInstallments(string ConsumerID);

        /// <summary>
        /// This boolean read shares its name stem with GetPaymentDetail, which returns a string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapPaymentDetail", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapPaymentDetailResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        bool GetCapPaymentDetail(string ConsumerID);

        /// <summary>
        /// This boolean read shares its name with the decimal TaxOthers argument that each
        /// Authorize operation takes.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapTaxOthers", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapTaxOthersResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        bool GetCapTaxOthers(string ConsumerID);

        /// <summary>
        /// This boolean read shares its name stem with GetTransactionNumber, which returns a string
        /// rather than a number type.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapTransactionNumber", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapTransactionNumberResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        bool GetCapTransactionNumber(string ConsumerID);

        /// <summary>
        /// This boolean read sits alongside the GetTrainingMode and SetTrainingMode pair further
        /// down.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapTrainingMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapTrainingModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        bool GetCapTrainingMode(string ConsumerID);

        /// <summary>
        /// The reply is a string, and a C# string can serialize as nil, so callers can receive null
        /// as well as an empty value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetAccountNumber", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetAccountNumberResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        string GetAccountNumber(string ConsumerID);

        /// <summary>
        /// This is the read half of a Get/Set pair; the matching Set operation follows directly.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetAdditionalSecurityInformation", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetAdditionalSecurityInformationResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        string GetAdditionalSecurityInformation(string ConsumerID);

        /// <summary>
        /// The new value is the second parameter, after ConsumerID. Every writable value in this
        /// contract uses this same two-argument Set layout, and the reply carries no body.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/SetAdditionalSecurityInformation", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/SetAdditionalSecurityInformationResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        void SetAdditionalSecurityInformation(string ConsumerID, string AdditionalSecurityInformation);

        /// <summary>
        /// This read returns a string and has no Set counterpart in the contract, so clients can
        /// only read it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetApprovalCode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetApprovalCodeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        string GetApprovalCode(string ConsumerID);

        /// <summary>
        /// This reads the flag that SetAsyncMode writes. Both operations are separate request-reply
        /// messages, so one caller's read can interleave with another caller's write.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetAsyncMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetAsyncModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        bool GetAsyncMode(string ConsumerID);

        /// <summary>
        /// This writes the bool that GetAsyncMode reads back; the value travels as the AsyncMode
        /// element of the request body.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/SetAsyncMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/SetAsyncModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        void SetAsyncMode(string ConsumerID, bool AsyncMode);

        /// <summary>
        /// This string read has no Set operation.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCardCompanyID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCardCompanyIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        string GetCardCompanyID(string ConsumerID);

        /// <summary>
        /// This string read sits beside the GetCapCenterResultCode boolean.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCenterResultCode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCenterResultCodeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        string GetCenterResultCode(string ConsumerID);

        /// <summary>
        /// This returns the string form of a daily log. It is distinct from AccessDailyLog, which
        /// takes a sequence number, a CATLogs type and a timeout and returns nothing.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetDailyLog", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetDailyLogResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        string GetDailyLog(string ConsumerID);

        /// <summary>
        /// This returns the PaymentCondition type. There is no SetPaymentCondition operation, so
        /// the value can only be read through this contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetPaymentCondition", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetPaymentConditionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        PaymentCondition GetPaymentCondition(string ConsumerID);

        /// <summary>
        /// This string read sits alongside the boolean from GetCapPaymentDetail.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetPaymentDetail", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetPaymentDetailResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        string GetPaymentDetail(string ConsumerID);

        /// <summary>
        /// This reads the PaymentMedia value that the following operation writes.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetPaymentMedia", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetPaymentMediaResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        PaymentMedia GetPaymentMedia(string ConsumerID);

        /// <summary>
        /// The parameter shares its name with its type, PaymentMedia, which C# allows. On the wire
        /// it becomes an element named PaymentMedia after ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/SetPaymentMedia", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/SetPaymentMediaResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        void SetPaymentMedia(string ConsumerID, PaymentMedia PaymentMedia);

        /// <summary>
        /// This returns an int, the same type as the SequenceNumber argument passed to
        /// AccessDailyLog, the Authorize operations, CheckCard and CashDeposit. The contract itself
        /// does not link the two.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetSequenceNumber", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetSequenceNumberResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        int GetSequenceNumber(string ConsumerID);

        /// <summary>
        /// This slip number comes back as a string, not an int.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetSlipNumber", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetSlipNumberResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        string GetSlipNumber(string ConsumerID);

        /// <summary>
        /// This reads the flag written by SetTrainingMode.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetTrainingMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetTrainingModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        bool GetTrainingMode(string ConsumerID);

        /// <summary>
        /// This writes the bool read back by GetTrainingMode; it follows the same
        /// ConsumerID-then-value layout as the other Set operations.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/SetTrainingMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/SetTrainingModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        void SetTrainingMode(string ConsumerID, bool TrainingMode);

        /// <summary>
        /// This returns a string, unlike GetOutputID and GetSequenceNumber, which return int.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetTransactionNumber", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetTransactionNumberResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        string GetTransactionNumber(string ConsumerID);

        /// <summary>
        /// This returns the CreditTransactionType type, which is the only use of that type in this
        /// contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetTransactionType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetTransactionTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        CreditTransactionType GetTransactionType(string ConsumerID);

        /// <summary>
        /// The balance is a decimal, which maps to xs:decimal, so base-ten amounts round-trip
        /// without binary floating-point rounding.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetBalance", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetBalanceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        decimal GetBalance(string ConsumerID);

        /// <summary>
        /// This boolean read shares its name stem with the CashDeposit operation.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapCashDeposit", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapCashDepositResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        bool GetCapCashDeposit(string ConsumerID);

        /// <summary>
        /// This boolean read shares its name stem with LockTerminal.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapLockTerminal", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapLockTerminalResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        bool GetCapLockTerminal(string ConsumerID);

        /// <summary>
        /// This boolean read shares its name stem with GetLogStatus, which returns
        /// DealingLogStatus.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapLogStatus", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapLogStatusResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        bool GetCapLogStatus(string ConsumerID);

        /// <summary>
        /// This boolean read shares its name stem with UnlockTerminal.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapUnlockTerminal", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapUnlockTerminalResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        bool GetCapUnlockTerminal(string ConsumerID);

        /// <summary>
        /// This returns the DealingLogStatus type rather than a bool or a string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetLogStatus", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetLogStatusResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        DealingLogStatus GetLogStatus(string ConsumerID);

        /// <summary>
        /// This returns a decimal, the same type as GetBalance and the Amount arguments.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetSettledAmount", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetSettledAmountResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        decimal GetSettledAmount(string ConsumerID);

        /// <summary>
        /// This GetCap read returns the PowerReporting type, not a bool, so callers must not treat
        /// it like the other GetCap reads.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        /// <summary>
        /// This boolean read belongs with the statistics operations ResetStatistics,
        /// RetrieveStatistics and UpdateStatistics further down.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        /// <summary>
        /// This boolean read shares its name stem with UpdateStatistics.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        /// <summary>
        /// This string read goes with CheckHealth, which returns nothing itself and takes a
        /// HealthCheckLevel.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// This is the boolean read that goes with Claim and Release.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        /// <summary>
        /// This reads the flag that SetDeviceEnabled writes.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        /// <summary>
        /// This writes the DeviceEnabled bool. As a request-reply call, it returns only after the
        /// service replies, so a UposException fault reaches the caller synchronously.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        /// <summary>
        /// This reads the flag written by SetFreezeEvents.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        /// <summary>
        /// This writes the FreezeEvents bool; it has the same shape as the other flag setters.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        /// <summary>
        /// This returns the PowerNotification type, which is the same type SetPowerNotify accepts.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        /// <summary>
        /// This writes a PowerNotification value. Because its type differs from the PowerReporting
        /// type returned by GetCapPowerReporting, the two values cannot be swapped directly.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        /// <summary>
        /// This returns the PowerState type and has no Set counterpart.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        /// <summary>
        /// This returns the ControlState type; no operation in the contract writes it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        /// <summary>
        /// This boolean read goes with CompareFirmwareVersion.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        /// <summary>
        /// This boolean read goes with UpdateFirmware.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        /// <summary>
        /// This string read has the same shape as GetDeviceServiceDescription but its own Action.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        /// <summary>
        /// This returns UposVersion, the same type returned by GetDeviceServiceVersion and
        /// GetWSPOSVersion.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        /// <summary>
        /// This string read has the same shape as GetDeviceControlDescription.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        /// <summary>
        /// This returns UposVersion. Because the return type is shared, a caller can compare this
        /// value with GetDeviceControlVersion without converting between types.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        /// <summary>
        /// This string read is paired in name with GetPhysicalDeviceName.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        /// <summary>
        /// This string read has the same ConsumerID-only request as GetPhysicalDeviceDescription.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// This operation takes no arguments, so the request body is empty and the reply can depend
        /// only on state held by the service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();

        /// <summary>
        /// The second argument is a plain string, so WCF neither parses nor checks it as an
        /// address; any format rules for EndpointAddress belong to the implementing service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// This takes only ConsumerID and returns no value; the only outcome the contract defines
        /// is a normal reply or a UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        /// <summary>
        /// This has the same request shape as OpenDevice, so the Action header is the only thing
        /// that tells the two messages apart.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        /// <summary>
        /// This has the same ConsumerID-only request as OpenSession, although OpenSession also
        /// takes an EndpointAddress.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        /// <summary>
        /// This returns no value and takes no arguments besides ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/ClearOutput", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/ClearOutputResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        void ClearOutput(string ConsumerID);

        /// <summary>
        /// This takes its log type as CATLogs, the type returned by GetCapDailyLog. The Timeout is
        /// a plain int whose unit this contract does not fix.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/AccessDailyLog", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/AccessDailyLogResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        void AccessDailyLog(string ConsumerID, int SequenceNumber, CATLogs Type, int Timeout);

        /// <summary>
        /// This is the first of six Authorize operations with the same argument list:
        /// SequenceNumber, Amount, TaxOthers and Timeout. Their Actions are the only thing that
        /// distinguishes their messages.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/AuthorizeCompletion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/AuthorizeCompletionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        void AuthorizeCompletion(string ConsumerID, int SequenceNumber, decimal Amount, decimal TaxOthers, int Timeout);

        /// <summary>
        /// This has the same signature as AuthorizeCompletion. Amount and TaxOthers travel as
        /// separate decimal elements, so the service receives both unsummed.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/AuthorizePreSales", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/AuthorizePreSalesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        void AuthorizePreSales(string ConsumerID, int SequenceNumber, decimal Amount, decimal TaxOthers, int Timeout);

        /// <summary>
        /// This has the same argument list as the other Authorize operations and also returns
        /// nothing.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/AuthorizeRefund", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/AuthorizeRefundResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        void AuthorizeRefund(string ConsumerID, int SequenceNumber, decimal Amount, decimal TaxOthers, int Timeout);

        /// <summary>
        /// This has the same argument list as the other Authorize operations; no GetCap read in
        /// this contract has a name ending in AuthorizeSales.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/AuthorizeSales", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/AuthorizeSalesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        void AuthorizeSales(string ConsumerID, int SequenceNumber, decimal Amount, decimal TaxOthers, int Timeout);

        /// <summary>
        /// This has the same signature again. Passing arguments in the wrong order still compiles
        /// when the types line up, such as swapping Amount and TaxOthers, so callers must keep the
        /// order.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/AuthorizeVoid", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/AuthorizeVoidResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        void AuthorizeVoid(string ConsumerID, int SequenceNumber, decimal Amount, decimal TaxOthers, int Timeout);

        /// <summary>
        /// This is the last of the six Authorize operations with the same signature.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/AuthorizeVoidPreSales", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/AuthorizeVoidPreSalesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        void AuthorizeVoidPreSales(string ConsumerID, int SequenceNumber, decimal Amount, decimal TaxOthers, int Timeout);

        /// <summary>
        /// This takes a SequenceNumber and a Timeout but no amount.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/CheckCard", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/CheckCardResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        void CheckCard(string ConsumerID, int SequenceNumber, int Timeout);

        /// <summary>
        /// This takes an Amount but no TaxOthers, unlike the Authorize operations.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/CashDeposit", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/CashDepositResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        void CashDeposit(string ConsumerID, int SequenceNumber, decimal Amount, int Timeout);

        /// <summary>
        /// This takes only ConsumerID and goes with the GetCapLockTerminal read.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/LockTerminal", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/LockTerminalResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        void LockTerminal(string ConsumerID);

        /// <summary>
        /// This has the same shape as LockTerminal and goes with the GetCapUnlockTerminal read.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UnlockTerminal", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/UnlockTerminalResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        void UnlockTerminal(string ConsumerID);

        /// <summary>
        /// This takes its level as HealthCheckLevel and returns nothing; the matching text is read
        /// through GetCheckHealthText.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        /// <summary>
        /// This adds an int Timeout after ConsumerID; the state it affects is readable through
        /// GetClaimed.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);

        /// <summary>
        /// Obj is typed as object, so the runtime type of whatever is passed must be serializable
        /// by the contract's serializer, or the call fails while the message is being built. The
        /// result comes back as DirectIOData.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        /// <summary>
        /// This is the counterpart to Claim and takes only ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// This takes a StatisticList and returns nothing.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// This is the only statistics operation that returns a value, and that value is a string
        /// rather than a StatisticList.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// This takes the same StatisticList type as ResetStatistics and RetrieveStatistics.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// The firmware file is named by a plain string, and the reply is the CompareFirmwareResult
        /// type.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// This takes the same file-name string as CompareFirmwareVersion but returns nothing.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// This takes no ConsumerID, so any caller can issue it without first obtaining one.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// This returns a CATEvent. The CATEventResponse type that SetEventResponse sends back is a
        /// separate type.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        CATEvent PollForUPOSEvent(string ConsumerID);

        /// <summary>
        /// The ReplyAction ends in ResponseResponse because the pattern adds the suffix
        /// mechanically to an operation name that already ends in Response.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, CATEventResponse Response);

        /// <summary>
        /// This takes no arguments and returns a string, the same type as the ConsumerID parameter
        /// that most other operations take.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// This returns an int; the contract does not define the unit.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        /// <summary>
        /// This returns no value, but because it is not one-way, the caller still waits for a reply
        /// and can receive a UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/CAT/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/CAT/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);
    }
}
