/*
 * Declares the fiscal printer as a WCF service contract: a flat set of request-reply SOAP
 * operations, each with an explicit Action, a ReplyAction equal to that Action plus Response, and
 * a typed UposException fault. Device properties appear as Get and Set operations, and
 * capabilities as GetCap operations, which all return bool except GetCapPowerReporting. Every
 * operation except GenerateConsumerID, GetEncryptedClaimedConsumerID and GetWSPOSVersion takes
 * ConsumerID as its first argument, so each call names its caller explicitly. Events are pulled:
 * PollForUPOSEvent returns a FiscalPrinterEvent, and SetEventResponse sends back the matching
 * FiscalPrinterEventResponse.
 */
using System;
using System.ServiceModel;

namespace UnifiedPOS.FiscalPrinter.V1_4
{
    /// <summary>
    /// No operation sets IsOneWay, so even void operations block until a reply or the binding's
    /// send timeout. An implementation reports a device error by throwing
    /// FaultException&lt;UposException&gt;, which the client can catch as that type; any other
    /// exception reaches the client as an untyped fault.
    /// </summary>
    [ServiceContractAttribute(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public interface FiscalPrinter
    {
        /// <summary>
        /// Events are pulled rather than pushed. Any slot of the returned envelope that the service
        /// leaves unset arrives null, so a caller checks DirectIOEvent, ErrorEvent,
        /// OutputCompleteEvent and StatusUpdateEvent one by one.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PollForUPOSEvent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PollForUPOSEventResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        FiscalPrinterEvent PollForUPOSEvent(string ConsumerID);

        /// <summary>
        /// Answers a polled event with the response slot that matches its kind. The reply action
        /// follows the same naming rule as every other operation, which here produces
        /// SetEventResponseResponse.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetEventResponse", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetEventResponseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void SetEventResponse(string ConsumerID, FiscalPrinterEventResponse Response);

        /// <summary>
        /// There is no SetCapOnlyVoidLastItem, so this flag is read-only for callers. Like every
        /// GetCap flag, it is evaluated per ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapOnlyVoidLastItem", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapOnlyVoidLastItemResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapOnlyVoidLastItem(string ConsumerID);

        /// <summary>
        /// Read-only bool. The adjustment operations take no ordering argument, so any order this
        /// flag describes can only be kept by the sequence of calls a caller makes.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapOrderAdjustmentFirst", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapOrderAdjustmentFirstResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapOrderAdjustmentFirst(string ConsumerID);

        /// <summary>
        /// Its name matches PrintRecPackageAdjustment and PrintRecPackageAdjustVoid. The contract
        /// does not link them, so the pairing exists in naming only.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapPackageAdjustment", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapPackageAdjustmentResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapPackageAdjustment(string ConsumerID);

        /// <summary>
        /// FiscalAdjustment has three percentage members: PercentageDiscount (2),
        /// PercentageSurcharge (3) and CouponPercentageDiscount (5). Those values still serialize
        /// and reach the service whatever this flag returns.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapPercentAdjustment", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapPercentAdjustmentResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapPercentAdjustment(string ConsumerID);

        /// <summary>
        /// Read-only bool. The FiscalAdjustment members whose names say surcharge, AmountSurcharge
        /// (1) and PercentageSurcharge (3), can be sent whatever it returns.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapPositiveAdjustment", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapPositiveAdjustmentResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapPositiveAdjustment(string ConsumerID);

        /// <summary>
        /// PrintRecSubtotalAdjustment takes the same six-member FiscalAdjustment enum as the item
        /// adjustment, so this flag and GetCapPositiveAdjustment refer to the same set of values.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapPositiveSubtotalAdjustment", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapPositiveSubtotalAdjustmentResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapPositiveSubtotalAdjustment(string ConsumerID);

        /// <summary>
        /// Named after the PostLine and PreLine string properties, each of which has both a Get and
        /// a Set operation in this contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapPostPreLine", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapPostPreLineResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapPostPreLine(string ConsumerID);

        /// <summary>
        /// Its name matches PrintPowerLossReport, which takes nothing but ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapPowerLossReport", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapPowerLossReportResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapPowerLossReport(string ConsumerID);

        /// <summary>
        /// Its name matches GetPredefinedPaymentLines. A false flag and an empty PaymentLinesList
        /// are different answers on the wire.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapPredefinedPaymentLines", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapPredefinedPaymentLinesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapPredefinedPaymentLines(string ConsumerID);

        /// <summary>
        /// Its name matches PrintRecNotPaid, which takes a string description and a decimal amount.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapReceiptNotPaid", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapReceiptNotPaidResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapReceiptNotPaid(string ConsumerID);

        /// <summary>
        /// GetRecEmpty returns a plain bool, so a false from it alone cannot tell "no sensor" apart
        /// from "not empty". Within this contract, this flag is the only way to separate the two
        /// cases.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapRecEmptySensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapRecEmptySensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapRecEmptySensor(string ConsumerID);

        /// <summary>
        /// Pairs with GetRecNearEnd the same way GetCapRecEmptySensor pairs with GetRecEmpty.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapRecNearEndSensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapRecNearEndSensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapRecNearEndSensor(string ConsumerID);

        /// <summary>
        /// A read-only bool. FiscalPrinterStations and FiscalReceiptStation both still offer a
        /// Receipt member, whatever this flag returns.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapRecPresent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapRecPresentResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapRecPresent(string ConsumerID);

        /// <summary>
        /// Its name matches GetRemainingFiscalMemory, whose int result has no unit set by this
        /// contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapRemainingFiscalMemory", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapRemainingFiscalMemoryResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapRemainingFiscalMemory(string ConsumerID);

        /// <summary>
        /// Its name matches GetReservedWord, a read-only string with no setter in this contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapReservedWord", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapReservedWordResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapReservedWord(string ConsumerID);

        /// <summary>
        /// Its name matches SetCurrency, which takes a FiscalCurrency; that value can then be read
        /// back through GetActualCurrency.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapSetCurrency", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapSetCurrencyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapSetCurrency(string ConsumerID);

        /// <summary>
        /// Its name matches SetHeaderLine; the header line count is read through GetNumHeaderLines.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapSetHeader", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapSetHeaderResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapSetHeader(string ConsumerID);

        /// <summary>
        /// Its name matches SetPOSID. No GetPOSID operation exists, so a value set through SetPOSID
        /// cannot be read back through this contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapSetPOSID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapSetPOSIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapSetPOSID(string ConsumerID);

        /// <summary>
        /// Its name matches SetStoreFiscalID, which likewise has no getter here.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapSetStoreFiscalID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapSetStoreFiscalIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapSetStoreFiscalID(string ConsumerID);

        /// <summary>
        /// Its name matches SetTrailerLine; the trailer line count is read through
        /// GetNumTrailerLines.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapSetTrailer", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapSetTrailerResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapSetTrailer(string ConsumerID);

        /// <summary>
        /// Its name matches SetVatTable. SetVatValue is the only operation that supplies VAT
        /// values, since SetVatTable itself takes only ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapSetVatTable", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapSetVatTableResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapSetVatTable(string ConsumerID);

        /// <summary>
        /// GetSlpEmpty returns a plain bool, so this flag is the only way in the contract to tell
        /// "no sensor" from "not empty".
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapSlpEmptySensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapSlpEmptySensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapSlpEmptySensor(string ConsumerID);

        /// <summary>
        /// Its name refers to fiscal documents, which BeginFiscalDocument, PrintFiscalDocumentLine
        /// and EndFiscalDocument handle. The contract does not link them.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapSlpFiscalDocument", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapSlpFiscalDocumentResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapSlpFiscalDocument(string ConsumerID);

        /// <summary>
        /// Returns one of the four FiscalContractorID names. A value outside them cannot be sent,
        /// because serialization requires a member name.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetContractorID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetContractorIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        FiscalContractorID GetContractorID(string ConsumerID);

        /// <summary>
        /// Paired with GetContractorID. GetCapMultiContractor is the only related flag in the
        /// contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetContractorID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetContractorIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void SetContractorID(string ConsumerID, FiscalContractorID ContractorID);

        /// <summary>
        /// Returns an int, not an enum, so the contract places no limit on which codes a service
        /// may report.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCountryCode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCountryCodeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        int GetCountryCode(string ConsumerID);

        /// <summary>
        /// A plain bool. GetCapCoverSensor is the flag that reports whether a cover sensor exists
        /// at all.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCoverOpen", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCoverOpenResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCoverOpen(string ConsumerID);

        /// <summary>
        /// Returns the value that SetDateType last stored, sent as a FiscalDateType name. The
        /// contract does not define what a service returns before any SetDateType call.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetDateType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetDateTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        FiscalDateType GetDateType(string ConsumerID);

        /// <summary>
        /// GetDate takes no date-type argument, so within this contract the value stored here is
        /// the only input that can select which date GetDate returns.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetDateType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetDateTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void SetDateType(string ConsumerID, FiscalDateType DateType);

        /// <summary>
        /// A read-only bool; no operation in this contract is named for opening or closing a day.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetDayOpened", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetDayOpenedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetDayOpened(string ConsumerID);

        /// <summary>
        /// Description parameters are plain strings with no length limit at the contract level, so
        /// this int is the only length information a caller can obtain here.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetDescriptionLength", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetDescriptionLengthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        int GetDescriptionLength(string ConsumerID);

        /// <summary>
        /// Returns the stored flag; SetDuplicateReceipt writes it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetDuplicateReceipt", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetDuplicateReceiptResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetDuplicateReceipt(string ConsumerID);

        /// <summary>
        /// A stored bool. PrintDuplicateReceipt is a separate call that takes only ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetDuplicateReceipt", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetDuplicateReceiptResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void SetDuplicateReceipt(string ConsumerID, bool DuplicateReceipt);

        /// <summary>
        /// Returns one of the five FiscalErrorLevel names; None (0) is sent as the string None.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetErrorLevel", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetErrorLevelResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        FiscalErrorLevel GetErrorLevel(string ConsumerID);

        /// <summary>
        /// Returns an int of the same type as GetOutputID and OutputCompleteEvent.OutputID, so it
        /// can be compared directly with either.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetErrorOutID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetErrorOutIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        int GetErrorOutID(string ConsumerID);

        /// <summary>
        /// Returns the same FiscalPrinterState enum as GetPrinterState, so both calls report states
        /// from a single set.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetErrorState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetErrorStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        FiscalPrinterState GetErrorState(string ConsumerID);

        /// <summary>
        /// Returns a FiscalPrinterStations value, an enum whose numbering differs from
        /// FiscalReceiptStation, so the result cannot be passed by number to operations that take a
        /// receipt station.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetErrorStation", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetErrorStationResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        FiscalPrinterStations GetErrorStation(string ConsumerID);

        /// <summary>
        /// Returns text with no structure set by the contract; the typed error code comes through
        /// UposException faults instead.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetErrorString", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetErrorStringResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        string GetErrorString(string ConsumerID);

        /// <summary>
        /// Returns the value stored by SetFiscalReceiptStation, using the three-valued
        /// FiscalReceiptStation enum.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetFiscalReceiptStation", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetFiscalReceiptStationResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        FiscalReceiptStation GetFiscalReceiptStation(string ConsumerID);

        /// <summary>
        /// The parameter shares its name with its enum type, which C# permits. On the wire the
        /// element is named after the parameter.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetFiscalReceiptStation", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetFiscalReceiptStationResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void SetFiscalReceiptStation(string ConsumerID, FiscalReceiptStation FiscalReceiptStation);

        /// <summary>
        /// Returns the stored FiscalReceiptType. GetCapFiscalReceiptType is the matching read-only
        /// flag.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetFiscalReceiptType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetFiscalReceiptTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        FiscalReceiptType GetFiscalReceiptType(string ConsumerID);

        /// <summary>
        /// Sends a FiscalReceiptType by name, so only its eight members can be expressed.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetFiscalReceiptType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetFiscalReceiptTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void SetFiscalReceiptType(string ConsumerID, FiscalReceiptType FiscalReceiptType);

        /// <summary>
        /// Returns the stored bool; SetFlagWhenIdle writes it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetFlagWhenIdle", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetFlagWhenIdleResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetFlagWhenIdle(string ConsumerID);

        /// <summary>
        /// Stores a bool. The event envelope has no field named after this flag, so nothing in the
        /// contract shows how it affects polling.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetFlagWhenIdle", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetFlagWhenIdleResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void SetFlagWhenIdle(string ConsumerID, bool FlagWhenIdle);

        /// <summary>
        /// A plain bool. GetCapJrnEmptySensor says whether the sensor behind it exists.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetJrnEmpty", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetJrnEmptyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetJrnEmpty(string ConsumerID);

        /// <summary>
        /// A plain bool. GetCapJrnNearEndSensor is its matching flag.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetJrnNearEnd", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetJrnNearEndResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetJrnNearEnd(string ConsumerID);

        /// <summary>
        /// Returns an int. PrintRecMessage takes an unbounded string, so this value is the only
        /// message-length information the contract provides.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetMessageLength", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetMessageLengthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        int GetMessageLength(string ConsumerID);

        /// <summary>
        /// Returns one of the 50 FiscalMessageType names that SetMessageType stores.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetMessageType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetMessageTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        FiscalMessageType GetMessageType(string ConsumerID);

        /// <summary>
        /// Stores a FiscalMessageType. PrintRecMessage takes only text, so this stored value is the
        /// only way through the contract to give a message a type.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetMessageType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetMessageTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void SetMessageType(string ConsumerID, FiscalMessageType MessageType);

        /// <summary>
        /// Returns an int. SetHeaderLine takes an int LineNumber with no range check at the
        /// contract level.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetNumHeaderLines", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetNumHeaderLinesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        int GetNumHeaderLines(string ConsumerID);

        /// <summary>
        /// Returns an int. SetTrailerLine takes an int LineNumber with no range check at the
        /// contract level.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetNumTrailerLines", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetNumTrailerLinesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        int GetNumTrailerLines(string ConsumerID);

        /// <summary>
        /// Returns an int. SetVatValue, GetVatEntry, VerifyItem and BeginItemList all take an int
        /// VatID with no range check at the contract level.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetNumVatRates", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetNumVatRatesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        int GetNumVatRates(string ConsumerID);

        /// <summary>
        /// Returns the string that SetPostLine stored.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetPostLine", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetPostLineResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        string GetPostLine(string ConsumerID);

        /// <summary>
        /// Stores a string. The PrintRec operations take no post-line argument, so this stored
        /// property is the only way the contract passes one.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetPostLine", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetPostLineResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void SetPostLine(string ConsumerID, string PostLine);

        /// <summary>
        /// Returns a PaymentLinesList, whose entries are serialized as PaymentLine string elements;
        /// an empty list is a valid reply.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetPredefinedPaymentLines", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetPredefinedPaymentLinesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        PaymentLinesList GetPredefinedPaymentLines(string ConsumerID);

        /// <summary>
        /// Returns the string that SetPreLine stored.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetPreLine", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetPreLineResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        string GetPreLine(string ConsumerID);

        /// <summary>
        /// Stores a string. Like PostLine, it is the only way through the contract to pass a
        /// pre-line with the PrintRec calls that follow.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetPreLine", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetPreLineResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void SetPreLine(string ConsumerID, string PreLine);

        /// <summary>
        /// Returns the current FiscalPrinterState; it uses the same enum as GetErrorState.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetPrinterState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetPrinterStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        FiscalPrinterState GetPrinterState(string ConsumerID);

        /// <summary>
        /// Returns an int. Quantity parameters in this contract are ints, so any fractional
        /// quantity must be turned into an int by the caller before it is sent.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetQuantityDecimalPlaces", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetQuantityDecimalPlacesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        int GetQuantityDecimalPlaces(string ConsumerID);

        /// <summary>
        /// Returns an int with no further meaning set by the contract; it does not constrain the
        /// int Quantity arguments on the wire.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetQuantityLength", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetQuantityLengthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        int GetQuantityLength(string ConsumerID);

        /// <summary>
        /// A plain bool. GetCapRecEmptySensor says whether it is backed by a sensor.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetRecEmpty", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetRecEmptyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetRecEmpty(string ConsumerID);

        /// <summary>
        /// A plain bool. GetCapRecNearEndSensor says whether it is backed by a sensor.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetRecNearEnd", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetRecNearEndResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetRecNearEnd(string ConsumerID);

        /// <summary>
        /// Returns an int with no unit given. GetCapRemainingFiscalMemory is the flag that matches
        /// it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetRemainingFiscalMemory", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetRemainingFiscalMemoryResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        int GetRemainingFiscalMemory(string ConsumerID);

        /// <summary>
        /// Returns a string, with no setter in this contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetReservedWord", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetReservedWordResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        string GetReservedWord(string ConsumerID);

        /// <summary>
        /// A plain bool. GetCapSlpEmptySensor is the flag that matches it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetSlpEmpty", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetSlpEmptyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetSlpEmpty(string ConsumerID);

        /// <summary>
        /// A plain bool. GetCapSlpNearEndSensor is the flag that matches it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetSlpNearEnd", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetSlpNearEndResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetSlpNearEnd(string ConsumerID);

        /// <summary>
        /// Returns the stored FiscalSlipSelection, either FullLength (0) or Validation (1).
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetSlipSelection", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetSlipSelectionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        FiscalSlipSelection GetSlipSelection(string ConsumerID);

        /// <summary>
        /// Stores one of the two FiscalSlipSelection names.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetSlipSelection", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetSlipSelectionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void SetSlipSelection(string ConsumerID, FiscalSlipSelection SlipSelection);

        /// <summary>
        /// Returns the stored FiscalTotalizerType.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetTotalizerType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetTotalizerTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        FiscalTotalizerType GetTotalizerType(string ConsumerID);

        /// <summary>
        /// Stores a FiscalTotalizerType. GetTotalizer takes no type argument, so this stored value
        /// is what distinguishes document, day, receipt and grand totals.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetTotalizerType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetTotalizerTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void SetTotalizerType(string ConsumerID, FiscalTotalizerType TotalizerType);

        /// <summary>
        /// A read-only bool. BeginTraining and EndTraining are the only operations in this contract
        /// whose names refer to training mode.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetTrainingModeActive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetTrainingModeActiveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetTrainingModeActive(string ConsumerID);

        /// <summary>
        /// The only GetCap operation that returns an enum: PowerReporting has three values, None
        /// (0), Standard (1) and Advanced (2).
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapPowerReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapPowerReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        PowerReporting GetCapPowerReporting(string ConsumerID);

        /// <summary>
        /// Its name matches RetrieveStatistics.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapStatisticsReporting", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapStatisticsReportingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapStatisticsReporting(string ConsumerID);

        /// <summary>
        /// Its name matches UpdateStatistics and ResetStatistics.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapUpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapUpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapUpdateStatistics(string ConsumerID);

        /// <summary>
        /// Returns a string; CheckHealth itself returns void, so this separate getter is how a
        /// caller reads the health check result.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCheckHealthText", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCheckHealthTextResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        string GetCheckHealthText(string ConsumerID);

        /// <summary>
        /// A plain bool for the ConsumerID that asks; Claim and Release are the operations named
        /// after claiming.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetClaimed", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetClaimedResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetClaimed(string ConsumerID);

        /// <summary>
        /// Returns the stored bool that SetDeviceEnabled writes.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetDeviceEnabled(string ConsumerID);

        /// <summary>
        /// A void call that still waits for its reply, so a caller knows the service has processed
        /// the change when the call returns.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetDeviceEnabled", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetDeviceEnabledResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled);

        /// <summary>
        /// Returns the stored FreezeEvents flag.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetFreezeEvents(string ConsumerID);

        /// <summary>
        /// Stores a bool. The event envelope has no matching field, so the effect of this flag can
        /// only be seen in what PollForUPOSEvent returns.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetFreezeEvents", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetFreezeEventsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void SetFreezeEvents(string ConsumerID, bool FreezeEvents);

        /// <summary>
        /// Returns a PowerNotification name, either Disabled (0) or Enabled (1).
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        PowerNotification GetPowerNotify(string ConsumerID);

        /// <summary>
        /// Takes a PowerNotification rather than a bool, so the wire value is the string Enabled or
        /// Disabled.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetPowerNotify", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetPowerNotifyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify);

        /// <summary>
        /// Returns one of the five PowerState names, from Unknown (0) to OffOffline (4).
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetPowerState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetPowerStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        PowerState GetPowerState(string ConsumerID);

        /// <summary>
        /// Returns a ControlState name, from Closed (0) to Error (3).
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetState", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetStateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        ControlState GetState(string ConsumerID);

        /// <summary>
        /// Its name matches CompareFirmwareVersion.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapCompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapCompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapCompareFirmwareVersion(string ConsumerID);

        /// <summary>
        /// Its name matches UpdateFirmware.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapUpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapUpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapUpdateFirmware(string ConsumerID);

        /// <summary>
        /// Returns free text. The structured version comes from GetDeviceControlVersion.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetDeviceControlDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetDeviceControlDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        string GetDeviceControlDescription(string ConsumerID);

        /// <summary>
        /// Returns a UposVersion holding three ints, which is easier to compare than the
        /// description string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetDeviceControlVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetDeviceControlVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        UposVersion GetDeviceControlVersion(string ConsumerID);

        /// <summary>
        /// Returns free text; GetDeviceServiceVersion is its structured counterpart.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetDeviceServiceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetDeviceServiceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        string GetDeviceServiceDescription(string ConsumerID);

        /// <summary>
        /// Returns a UposVersion, the same type that GetDeviceControlVersion and GetWSPOSVersion
        /// return, so the three can be compared field by field.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetDeviceServiceVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetDeviceServiceVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        UposVersion GetDeviceServiceVersion(string ConsumerID);

        /// <summary>
        /// Returns free text describing the physical device.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetPhysicalDeviceDescription", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetPhysicalDeviceDescriptionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        string GetPhysicalDeviceDescription(string ConsumerID);

        /// <summary>
        /// Returns a name string with no format set by the contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetPhysicalDeviceName", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetPhysicalDeviceNameResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        string GetPhysicalDeviceName(string ConsumerID);

        /// <summary>
        /// Takes no ConsumerID, so any caller can ask without identifying itself, and the result is
        /// a plain string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetEncryptedClaimedConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetEncryptedClaimedConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        string GetEncryptedClaimedConsumerID();

        /// <summary>
        /// Takes ConsumerID together with an EndpointAddress string. The contract does not check
        /// the address format, so a malformed value passes serialization.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/OpenSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/OpenSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void OpenSession(string ConsumerID, string EndpointAddress);

        /// <summary>
        /// Takes only ConsumerID; CloseDevice is the operation named as its counterpart.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/OpenDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/OpenDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void OpenDevice(string ConsumerID);

        /// <summary>
        /// Takes only ConsumerID, mirroring OpenDevice.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/CloseDevice", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/CloseDeviceResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void CloseDevice(string ConsumerID);

        /// <summary>
        /// Takes only ConsumerID, mirroring OpenSession; the EndpointAddress is not repeated.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/CloseSession", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/CloseSessionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void CloseSession(string ConsumerID);

        /// <summary>
        /// The int Timeout has no unit set by the contract. EndRemoval is the operation named as
        /// its counterpart.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/BeginRemoval", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/BeginRemovalResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void BeginRemoval(string ConsumerID, int Timeout);

        /// <summary>
        /// Takes no arguments beyond ConsumerID. GetTrainingModeActive reads the resulting state.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/BeginTraining", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/BeginTrainingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void BeginTraining(string ConsumerID);

        /// <summary>
        /// Takes no error code, so it acts on whatever error state the service holds for the
        /// device.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/ClearError", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/ClearErrorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void ClearError(string ConsumerID);

        /// <summary>
        /// Closes what BeginFiscalDocument opened. Neither call returns an identifier, so the
        /// contract does not let two documents overlap by name.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/EndFiscalDocument", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/EndFiscalDocumentResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void EndFiscalDocument(string ConsumerID);

        /// <summary>
        /// Takes the same PrintHeader bool as BeginFiscalReceipt, so a header choice is made at
        /// both the start and the end of a receipt.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/EndFiscalReceipt", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/EndFiscalReceiptResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void EndFiscalReceipt(string ConsumerID, bool PrintHeader);

        /// <summary>
        /// Takes only ConsumerID; the station and document type were given to BeginFixedOutput.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/EndFixedOutput", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/EndFixedOutputResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void EndFixedOutput(string ConsumerID);

        /// <summary>
        /// Takes only ConsumerID; the timeout was given to BeginInsertion.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/EndInsertion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/EndInsertionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void EndInsertion(string ConsumerID);

        /// <summary>
        /// Takes only ConsumerID; the VatID was given to BeginItemList.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/EndItemList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/EndItemListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void EndItemList(string ConsumerID);

        /// <summary>
        /// Takes only ConsumerID, mirroring BeginNonFiscal.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/EndNonFiscal", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/EndNonFiscalResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void EndNonFiscal(string ConsumerID);

        /// <summary>
        /// Takes only ConsumerID; the timeout was given to BeginRemoval.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/EndRemoval", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/EndRemovalResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void EndRemoval(string ConsumerID);

        /// <summary>
        /// Takes only ConsumerID, mirroring BeginTraining.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/EndTraining", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/EndTrainingResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void EndTraining(string ConsumerID);

        /// <summary>
        /// The FiscalData selector picks the item and OptArgs is an int with no meaning set here.
        /// The result comes back as a FiscalDataItem holding Data as text and ItemOption as an int.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetData", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetDataResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        FiscalDataItem GetData(string ConsumerID, FiscalData DataItem, int OptArgs);

        /// <summary>
        /// Returns a DateTime with no date-type argument, so the value last given to SetDateType is
        /// the only input that can select it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetDate", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetDateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        DateTime GetDate(string ConsumerID);

        /// <summary>
        /// VatID is an int and OptArgs is a FiscalTotalizer value. The total comes back as a string
        /// rather than a decimal, so the caller parses it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetTotalizer", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetTotalizerResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        string GetTotalizer(string ConsumerID, int VatID, FiscalTotalizer OptArgs);

        /// <summary>
        /// Both VatID and OptArgs are ints, and the result is an int rather than a decimal, so any
        /// fractional rate has to be carried in some integer form the contract does not specify.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetVatEntry", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetVatEntryResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        int GetVatEntry(string ConsumerID, int VatID, int OptArgs);

        /// <summary>
        /// Takes only ConsumerID. The stored DuplicateReceipt flag is the only related state the
        /// contract exposes.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintDuplicateReceipt", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintDuplicateReceiptResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void PrintDuplicateReceipt(string ConsumerID);

        /// <summary>
        /// Sends one line of text. Longer documents take repeated calls between BeginFiscalDocument
        /// and EndFiscalDocument.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintFiscalDocumentLine", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintFiscalDocumentLineResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void PrintFiscalDocumentLine(string ConsumerID, string DocumentLine);

        /// <summary>
        /// DocumentType and LineNumber are ints with no range check at the contract level. The same
        /// DocumentType int is given to BeginFixedOutput.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintFixedOutput", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintFixedOutputResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void PrintFixedOutput(string ConsumerID, int DocumentType, int LineNumber, string Data);

        /// <summary>
        /// Takes a FiscalPrinterStations value, so JournalReceipt (2) and the other combined
        /// stations can be chosen in a single call.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintNormal", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintNormalResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void PrintNormal(string ConsumerID, FiscalPrinterStations Station, string Data);

        /// <summary>
        /// Takes two DateTime values. Nothing in the contract requires Date1 to come before Date2,
        /// so order is left to the caller and the service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintPeriodicTotalsReport", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintPeriodicTotalsReportResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void PrintPeriodicTotalsReport(string ConsumerID, DateTime Date1, DateTime Date2);

        /// <summary>
        /// Takes only ConsumerID. GetCapPowerLossReport is the flag named after it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintPowerLossReport", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintPowerLossReportResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void PrintPowerLossReport(string ConsumerID);

        /// <summary>
        /// Amount is a decimal, so a value such as 10.05 reaches the service exact.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecCash", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecCashResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void PrintRecCash(string ConsumerID, decimal Amount);

        /// <summary>
        /// Price and UnitPrice are decimals, while Quantity and VatInfo are ints. For example, 2
        /// items at 1.50 each send Quantity 2 and UnitPrice 1.50, and the caller computes Price
        /// (3.00) separately, since the contract derives nothing.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecItem", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecItemResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void PrintRecItem(string ConsumerID, string Description, decimal Price, int Quantity, int VatInfo, decimal UnitPrice, string UnitName);

        /// <summary>
        /// AdjustmentType selects one of the six FiscalAdjustment forms, and Amount is a decimal
        /// that the contract reads the same way whether it holds money or a percentage.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecItemAdjustment", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecItemAdjustmentResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void PrintRecItemAdjustment(string ConsumerID, FiscalAdjustment AdjustmentType, string Description, decimal Amount, int VatInfo);

        /// <summary>
        /// Takes the same argument list as PrintRecItemAdjustment, so a caller can replay the
        /// original values to reverse an adjustment.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecItemAdjustmentVoid", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecItemAdjustmentVoidResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void PrintRecItemAdjustmentVoid(string ConsumerID, FiscalAdjustment AdjustmentType, string Description, decimal Amount, int VatInfo);

        /// <summary>
        /// Extends the PrintRecItem argument list with a decimal SpecialTax and a string
        /// SpecialTaxName.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecItemFuel", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecItemFuelResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void PrintRecItemFuel(string ConsumerID, string Description, decimal Price, int Quantity, int VatInfo, decimal UnitPrice, string UnitName, decimal SpecialTax, string SpecialTaxName);

        /// <summary>
        /// Takes a shorter list than PrintRecItemFuel, with no Quantity, UnitPrice, UnitName or
        /// SpecialTaxName, so those values cannot be replayed exactly.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecItemFuelVoid", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecItemFuelVoidResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void PrintRecItemFuelVoid(string ConsumerID, string Description, decimal Price, int VatInfo, decimal SpecialTax);

        /// <summary>
        /// Takes exactly the PrintRecItem argument list, so the original call's values can be
        /// passed back unchanged.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecItemVoid", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecItemVoidResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void PrintRecItemVoid(string ConsumerID, string Description, decimal Price, int Quantity, int VatInfo, decimal UnitPrice, string UnitName);

        /// <summary>
        /// Sends the message text only. Its type comes from the value stored by SetMessageType, and
        /// GetMessageLength reports the length limit.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecMessage", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecMessageResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void PrintRecMessage(string ConsumerID, string Message);

        /// <summary>
        /// Takes a string description and a decimal amount. GetCapReceiptNotPaid is the flag named
        /// after it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecNotPaid", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecNotPaidResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void PrintRecNotPaid(string ConsumerID, string Description, decimal Amount);

        /// <summary>
        /// Uses the two-valued FiscalAdjustmentType rather than FiscalAdjustment. VatAdjustments
        /// spreads the amount as a list of VatInfo ID and decimal Amount pairs, and an empty list
        /// is valid on the wire.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecPackageAdjustment", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecPackageAdjustmentResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void PrintRecPackageAdjustment(string ConsumerID, FiscalAdjustmentType AdjustmentType, string Description, VatInfoList VatAdjustments);

        /// <summary>
        /// Takes no Description, unlike PrintRecPackageAdjustment, so only the type and the VAT
        /// list identify what is being reversed.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecPackageAdjustVoid", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecPackageAdjustVoidResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void PrintRecPackageAdjustVoid(string ConsumerID, FiscalAdjustmentType AdjustmentType, VatInfoList VatAdjustments);

        /// <summary>
        /// Amount is a decimal and VatInfo is an int, the same shape as PrintRecRefundVoid.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecRefund", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecRefundResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void PrintRecRefund(string ConsumerID, string Description, decimal Amount, int VatInfo);

        /// <summary>
        /// Takes the same argument list as PrintRecRefund, so the original values can be passed
        /// back unchanged.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecRefundVoid", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecRefundVoidResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void PrintRecRefundVoid(string ConsumerID, string Description, decimal Amount, int VatInfo);

        /// <summary>
        /// Takes a single decimal Amount and no description.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecSubtotal", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecSubtotalResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void PrintRecSubtotal(string ConsumerID, decimal Amount);

        /// <summary>
        /// Uses the six-member FiscalAdjustment enum, the same as the item adjustment, but with no
        /// VatInfo argument.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecSubtotalAdjustment", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecSubtotalAdjustmentResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void PrintRecSubtotalAdjustment(string ConsumerID, FiscalAdjustment AdjustmentType, string Description, decimal Amount);

        /// <summary>
        /// Takes no Description, unlike PrintRecSubtotalAdjustment, so only the type and the amount
        /// identify the reversal.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecSubtotalAdjustVoid", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecSubtotalAdjustVoidResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void PrintRecSubtotalAdjustVoid(string ConsumerID, FiscalAdjustment AdjustmentType, decimal Amount);

        /// <summary>
        /// TaxID is a string, so any format passes serialization and no check happens at the
        /// contract level.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecTaxID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecTaxIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void PrintRecTaxID(string ConsumerID, string TaxID);

        /// <summary>
        /// Total and Payment are separate decimals. For example, Total 20.00 with Payment 50.00
        /// leaves 30.00 of difference, which the contract does not compute; GetChangeDue returns
        /// change as a string.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecTotal", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecTotalResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void PrintRecTotal(string ConsumerID, decimal Total, decimal Payment, string Description);

        /// <summary>
        /// Takes only a description string and no amount, so it refers to the receipt as a whole
        /// rather than to a line.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecVoid", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecVoidResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void PrintRecVoid(string ConsumerID, string Description);

        /// <summary>
        /// StartNum and EndNum are strings whatever the ReportType, so an Ordinal range and a Date
        /// range share one signature and the caller formats both ends as text.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintReport", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintReportResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void PrintReport(string ConsumerID, ReportType ReportType, string StartNum, string EndNum);

        /// <summary>
        /// Takes only ConsumerID, with no date or number range, unlike PrintReport.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintXReport", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintXReportResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void PrintXReport(string ConsumerID);

        /// <summary>
        /// Takes only ConsumerID. GetData with FiscalData.ZReport (6) is the typed way to read a
        /// related value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintZReport", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintZReportResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void PrintZReport(string ConsumerID);

        /// <summary>
        /// Takes only ConsumerID, with no mode or level argument.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/ResetPrinter", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/ResetPrinterResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void ResetPrinter(string ConsumerID);

        /// <summary>
        /// Sends a FiscalCurrency by name. A value not in the enum cannot be sent, and
        /// GetActualCurrency reads the result back.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetCurrency", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetCurrencyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void SetCurrency(string ConsumerID, FiscalCurrency NewCurrency);

        /// <summary>
        /// Takes a single DateTime. Date-type selection, if any, comes from the value stored by
        /// SetDateType.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetDate", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetDateResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void SetDate(string ConsumerID, DateTime Date);

        /// <summary>
        /// LineNumber is an int with no range check at the contract level. GetNumHeaderLines
        /// reports the count, and DoubleWidth pairs with GetCapDoubleWidth.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetHeaderLine", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetHeaderLineResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void SetHeaderLine(string ConsumerID, int LineNumber, string Text, bool DoubleWidth);

        /// <summary>
        /// Sends POSID and CashierID as two strings. No getter exists, so the stored values cannot
        /// be read back through this contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetPOSID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetPOSIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void SetPOSID(string ConsumerID, string POSID, string CashierID);

        /// <summary>
        /// Sends ID as a string with no getter in this contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetStoreFiscalID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetStoreFiscalIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void SetStoreFiscalID(string ConsumerID, string ID);

        /// <summary>
        /// Takes the same argument shape as SetHeaderLine; GetNumTrailerLines reports the count.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetTrailerLine", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetTrailerLineResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void SetTrailerLine(string ConsumerID, int LineNumber, string Text, bool DoubleWidth);

        /// <summary>
        /// Takes nothing but ConsumerID. The VAT values come only from earlier SetVatValue calls.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetVatTable", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetVatTableResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void SetVatTable(string ConsumerID);

        /// <summary>
        /// VatValue is a string rather than a decimal, so a rate such as 19.5 is sent as text and
        /// parsed by the service.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetVatValue", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetVatValueResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void SetVatValue(string ConsumerID, int VatID, string VatValue);

        /// <summary>
        /// Takes an item name string and an int VatID, and returns nothing. Any verification
        /// failure can only surface as a UposException fault.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/VerifyItem", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/VerifyItemResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void VerifyItem(string ConsumerID, string ItemName, int VatID);

        /// <summary>
        /// Names its money arguments Amount and UnitAmount rather than Price and UnitPrice, but
        /// otherwise has the same types and order as PrintRecItem.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecItemRefund", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecItemRefundResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void PrintRecItemRefund(string ConsumerID, string Description, decimal Amount, int Quantity, int VatInfo, decimal UnitAmount, string UnitName);

        /// <summary>
        /// Takes the same argument list as PrintRecItemRefund, so the original values can be passed
        /// back unchanged.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecItemRefundVoid", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/PrintRecItemRefundVoidResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void PrintRecItemRefundVoid(string ConsumerID, string Description, decimal Amount, int Quantity, int VatInfo, decimal UnitAmount, string UnitName);

        /// <summary>
        /// Takes only ConsumerID, with no OutputID, so it cannot target a single output.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/ClearOutput", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/ClearOutputResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void ClearOutput(string ConsumerID);

        /// <summary>
        /// Command and Data are ints and Obj is an object that must be of a type known to the
        /// serializer. The reply comes back as a DirectIOData holding Data and Obj.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/DirectIO", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/DirectIOResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj);

        /// <summary>
        /// Takes a file name string and returns one of five CompareFirmwareResult names. The file
        /// is named only by its path string; no file content is sent.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/CompareFirmwareVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/CompareFirmwareVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Sends only a file name string, like CompareFirmwareVersion, and returns nothing.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UpdateFirmware", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UpdateFirmwareResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void UpdateFirmware(string ConsumerID, string FirmwareFileName);

        /// <summary>
        /// Takes no ConsumerID, so it can be called before GenerateConsumerID. It returns the same
        /// UposVersion type as the device version getters.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetWSPOSVersion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetWSPOSVersionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        UposVersion GetWSPOSVersion();

        /// <summary>
        /// StatisticsBuffer is a list of Name and Value string pairs. The call returns nothing.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/ResetStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/ResetStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Takes a StatisticList and returns a single string rather than a list, so the result is
        /// parsed by the caller.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/RetrieveStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/RetrieveStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// Takes the same StatisticList type as ResetStatistics, with values sent as strings.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UpdateStatistics", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UpdateStatisticsResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer);

        /// <summary>
        /// DocumentAmount is an int, not a decimal like the PrintRec amounts, so a caller with
        /// 12.50 must convert it to an int before the call; the contract sets no scale.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/BeginFiscalDocument", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/BeginFiscalDocumentResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void BeginFiscalDocument(string ConsumerID, int DocumentAmount);

        /// <summary>
        /// Takes a PrintHeader bool. EndFiscalReceipt takes a bool of the same name.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/BeginFiscalReceipt", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/BeginFiscalReceiptResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void BeginFiscalReceipt(string ConsumerID, bool PrintHeader);

        /// <summary>
        /// Station is a FiscalReceiptStation, not a FiscalPrinterStations value, and DocumentType
        /// is the int later repeated to PrintFixedOutput.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/BeginFixedOutput", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/BeginFixedOutputResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void BeginFixedOutput(string ConsumerID, FiscalReceiptStation Station, int DocumentType);

        /// <summary>
        /// The int Timeout has no unit set by the contract. EndInsertion is the operation named as
        /// its counterpart.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/BeginInsertion", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/BeginInsertionResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void BeginInsertion(string ConsumerID, int Timeout);

        /// <summary>
        /// Takes a single int VatID; EndItemList takes only ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/BeginItemList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/BeginItemListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void BeginItemList(string ConsumerID, int VatID);

        /// <summary>
        /// Takes only ConsumerID; EndNonFiscal is the operation named as its counterpart.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/BeginNonFiscal", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/BeginNonFiscalResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void BeginNonFiscal(string ConsumerID);

        /// <summary>
        /// Level is a HealthCheckLevel and the call returns void, so the outcome is read afterwards
        /// through GetCheckHealthText.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/CheckHealth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/CheckHealthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void CheckHealth(string ConsumerID, HealthCheckLevel Level);

        /// <summary>
        /// Timeout is an int with no unit set here. GetClaimed reports the result for the calling
        /// ConsumerID.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/Claim", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/ClaimResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void Claim(string ConsumerID, int Timeout);

        /// <summary>
        /// Takes only ConsumerID, mirroring Claim.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/Release", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/ReleaseResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void Release(string ConsumerID);

        /// <summary>
        /// A read-only bool; FiscalSlipSelection.FullLength is the related enum value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapSlpFullSlip", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapSlpFullSlipResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapSlpFullSlip(string ConsumerID);

        /// <summary>
        /// A read-only bool; GetSlpNearEnd is the reading it describes.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapSlpNearEndSensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapSlpNearEndSensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapSlpNearEndSensor(string ConsumerID);

        /// <summary>
        /// A read-only bool; the station enums still include Slip whatever it returns.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapSlpPresent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapSlpPresentResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapSlpPresent(string ConsumerID);

        /// <summary>
        /// A read-only bool; FiscalSlipSelection.Validation is the related enum value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapSlpValidation", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapSlpValidationResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapSlpValidation(string ConsumerID);

        /// <summary>
        /// A read-only bool; FiscalAdjustment.AmountDiscount and AmountSurcharge are the amount
        /// forms that PrintRecSubtotalAdjustment can send.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapSubAmountAdjustment", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapSubAmountAdjustmentResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapSubAmountAdjustment(string ConsumerID);

        /// <summary>
        /// A read-only bool; the percentage FiscalAdjustment members can still be sent to
        /// PrintRecSubtotalAdjustment whatever it returns.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapSubPercentAdjustment", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapSubPercentAdjustmentResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapSubPercentAdjustment(string ConsumerID);

        /// <summary>
        /// A read-only bool; its name matches PrintRecSubtotal.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapSubtotal", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapSubtotalResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapSubtotal(string ConsumerID);

        /// <summary>
        /// A read-only bool; its name matches GetTotalizerType and SetTotalizerType.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapTotalizerType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapTotalizerTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapTotalizerType(string ConsumerID);

        /// <summary>
        /// A read-only bool; its name matches BeginTraining and EndTraining.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapTrainingMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapTrainingModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapTrainingMode(string ConsumerID);

        /// <summary>
        /// A read-only bool. No operation in this contract is named for journal validation.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapValidateJournal", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapValidateJournalResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapValidateJournal(string ConsumerID);

        /// <summary>
        /// A read-only bool; its name matches PrintXReport.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapXReport", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapXReportResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapXReport(string ConsumerID);

        /// <summary>
        /// Returns a FiscalCurrency name; SetCurrency is the only operation that takes a new value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetActualCurrency", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetActualCurrencyResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        FiscalCurrency GetActualCurrency(string ConsumerID);

        /// <summary>
        /// Returns the string that SetAdditionalHeader stored.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetAdditionalHeader", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetAdditionalHeaderResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        string GetAdditionalHeader(string ConsumerID);

        /// <summary>
        /// Stores a string. GetCapAdditionalHeader is the flag named after it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetAdditionalHeader", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetAdditionalHeaderResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void SetAdditionalHeader(string ConsumerID, string AdditionalHeader);

        /// <summary>
        /// Returns the string that SetAdditionalTrailer stored.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetAdditionalTrailer", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetAdditionalTrailerResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        string GetAdditionalTrailer(string ConsumerID);

        /// <summary>
        /// Stores a string. GetCapAdditionalTrailer is the flag named after it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetAdditionalTrailer", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetAdditionalTrailerResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void SetAdditionalTrailer(string ConsumerID, string AdditionalTrailer);

        /// <summary>
        /// Returns an int. Amounts in this contract are decimals, so this count does not change
        /// their wire form.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetAmountDecimalPlaces", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetAmountDecimalPlacesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        int GetAmountDecimalPlaces(string ConsumerID);

        /// <summary>
        /// Returns the stored AsyncMode bool.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetAsyncMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetAsyncModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetAsyncMode(string ConsumerID);

        /// <summary>
        /// Stores a bool. Void operations still wait for their reply whatever it holds, because the
        /// contract makes none of them one-way.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetAsyncMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetAsyncModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void SetAsyncMode(string ConsumerID, bool AsyncMode);

        /// <summary>
        /// Returns change as a string rather than a decimal, so the caller parses it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetChangeDue", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetChangeDueResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        string GetChangeDue(string ConsumerID);

        /// <summary>
        /// Stores a string. GetCapChangeDue is the flag named after it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetChangeDue", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetChangeDueResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void SetChangeDue(string ConsumerID, string ChangeDue);

        /// <summary>
        /// Returns the stored CheckTotal bool.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCheckTotal", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCheckTotalResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCheckTotal(string ConsumerID);

        /// <summary>
        /// Stores a bool. PrintRecTotal takes separate Total and Payment decimals whatever it
        /// holds.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetCheckTotal", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/SetCheckTotalResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void SetCheckTotal(string ConsumerID, bool CheckTotal);

        /// <summary>
        /// Returns an int of the same type as OutputCompleteEvent.OutputID, so a caller can match a
        /// later polled OutputCompleteEvent to this value.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetOutputID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetOutputIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        int GetOutputID(string ConsumerID);

        /// <summary>
        /// A read-only bool; its name matches the AdditionalHeader getter and setter.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapAdditionalHeader", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapAdditionalHeaderResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapAdditionalHeader(string ConsumerID);

        /// <summary>
        /// A read-only bool. No operation in this contract is named for additional lines.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapAdditionalLines", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapAdditionalLinesResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapAdditionalLines(string ConsumerID);

        /// <summary>
        /// A read-only bool; its name matches the AdditionalTrailer getter and setter.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapAdditionalTrailer", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapAdditionalTrailerResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapAdditionalTrailer(string ConsumerID);

        /// <summary>
        /// A read-only bool; the amount forms of FiscalAdjustment are AmountDiscount (0) and
        /// AmountSurcharge (1).
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapAmountAdjustment", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapAmountAdjustmentResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapAmountAdjustment(string ConsumerID);

        /// <summary>
        /// A read-only bool; its name matches GetChangeDue and SetChangeDue.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapChangeDue", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapChangeDueResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapChangeDue(string ConsumerID);

        /// <summary>
        /// A read-only bool; its name matches GetCheckTotal and SetCheckTotal.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapCheckTotal", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapCheckTotalResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapCheckTotal(string ConsumerID);

        /// <summary>
        /// A read-only bool that says whether GetCoverOpen is backed by a sensor.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapCoverSensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapCoverSensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapCoverSensor(string ConsumerID);

        /// <summary>
        /// A read-only bool. SetHeaderLine and SetTrailerLine still accept DoubleWidth true
        /// whatever it returns.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapDoubleWidth", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapDoubleWidthResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapDoubleWidth(string ConsumerID);

        /// <summary>
        /// A read-only bool; its name matches the DuplicateReceipt getter and setter and
        /// PrintDuplicateReceipt.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapDuplicateReceipt", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapDuplicateReceiptResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapDuplicateReceipt(string ConsumerID);

        /// <summary>
        /// A read-only bool; PrintRecVoid takes only a description whatever it returns.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapEmptyReceiptIsVoidable", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapEmptyReceiptIsVoidableResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapEmptyReceiptIsVoidable(string ConsumerID);

        /// <summary>
        /// A read-only bool; its name matches the FiscalReceiptStation getter and setter.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapFiscalReceiptStation", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapFiscalReceiptStationResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapFiscalReceiptStation(string ConsumerID);

        /// <summary>
        /// A read-only bool; its name matches the FiscalReceiptType getter and setter.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapFiscalReceiptType", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapFiscalReceiptTypeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapFiscalReceiptType(string ConsumerID);

        /// <summary>
        /// A read-only bool; its name matches BeginFixedOutput, PrintFixedOutput and
        /// EndFixedOutput.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapFixedOutput", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapFixedOutputResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapFixedOutput(string ConsumerID);

        /// <summary>
        /// A read-only bool. GetNumVatRates and GetVatEntry are the VAT-table readers in this
        /// contract.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapHasVatTable", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapHasVatTableResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapHasVatTable(string ConsumerID);

        /// <summary>
        /// A read-only bool. No separate header operation exists beyond SetHeaderLine and the
        /// AdditionalHeader pair.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapIndependentHeader", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapIndependentHeaderResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapIndependentHeader(string ConsumerID);

        /// <summary>
        /// A read-only bool; its name matches BeginItemList and EndItemList.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapItemList", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapItemListResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapItemList(string ConsumerID);

        /// <summary>
        /// A read-only bool that says whether GetJrnEmpty is backed by a sensor.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapJrnEmptySensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapJrnEmptySensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapJrnEmptySensor(string ConsumerID);

        /// <summary>
        /// A read-only bool that says whether GetJrnNearEnd is backed by a sensor.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapJrnNearEndSensor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapJrnNearEndSensorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapJrnNearEndSensor(string ConsumerID);

        /// <summary>
        /// A read-only bool. Journal (0) stays in FiscalPrinterStations whatever it returns.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapJrnPresent", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapJrnPresentResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapJrnPresent(string ConsumerID);

        /// <summary>
        /// A read-only bool; its name matches the ContractorID getter and setter.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapMultiContractor", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapMultiContractorResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapMultiContractor(string ConsumerID);

        /// <summary>
        /// A read-only bool; its name matches BeginNonFiscal and EndNonFiscal.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapNonFiscalMode", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetCapNonFiscalModeResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        bool GetCapNonFiscalMode(string ConsumerID);

        /// <summary>
        /// Takes no arguments and returns a string of the same type as the ConsumerID parameter
        /// that nearly every other operation takes first.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GenerateConsumerID", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GenerateConsumerIDResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        string GenerateConsumerID();

        /// <summary>
        /// Returns an int with no unit set by the contract. KeepAlive is the operation whose name
        /// refers to keeping a session open.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetProviderSessionTimeout", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/GetProviderSessionTimeoutResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        int GetProviderSessionTimeout(string ConsumerID);

        /// <summary>
        /// Takes only ConsumerID and returns void, but because it is not one-way, a successful
        /// return confirms that the service received it.
        /// </summary>
        [OperationContractAttribute(Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/KeepAlive", ReplyAction = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/KeepAliveResponse")]
        [FaultContractAttribute(typeof(UposException), Action = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/UposException", Name = "UposException")]
        void KeepAlive(string ConsumerID);
    }
}
