/*
 * Defines the data contracts and enums that the fiscal printer service contract exchanges. They
 * cover version and fault records, a polled event envelope with its matching response envelope,
 * four event records and their replies, and value records for fiscal data, VAT amounts, payment
 * lines and statistics. No DataMember sets an Order, so DataContractSerializer writes each class's
 * members alphabetically. Each enum carries DataContract, so its values travel as member names
 * rather than numbers, and renaming either a property or an enum member changes the wire format.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace UnifiedPOS.FiscalPrinter.V1_4
{
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public partial class UposVersion
    {
        /// <summary>
        /// UposVersion serializes its fields in the order Build, Major, Minor because of the
        /// alphabetical rule. GetDeviceControlVersion, GetDeviceServiceVersion and GetWSPOSVersion
        /// all return it.
        /// </summary>
        [DataMember]
        public int Major { get; set; }
        [DataMember]
        public int Minor { get; set; }
        [DataMember]
        public int Build { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public partial class UposException
    {
        /// <summary>
        /// UposException is the detail type of the typed fault declared on every fiscal printer
        /// operation. ErrorCode holds one of the ErrorCode names below, and ErrorCodeExtended is an
        /// int with no range set by this contract.
        /// </summary>
        [DataMember]
        public ErrorCode ErrorCode { get; set; }
        [DataMember]
        public int ErrorCodeExtended { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public partial class DirectIOData
    {
        /// <summary>
        /// DirectIOData is the result of DirectIO, and DirectIOEventResponse also carries it, so
        /// one type serves both the call path and the event path.
        /// </summary>
        [DataMember]
        public int Data { get; set; }
        /// <summary>
        /// Obj is typed object, so DataContractSerializer records the runtime type and can only
        /// handle types it knows, such as primitives or declared known types. A value of any other
        /// type makes serialization fail.
        /// </summary>
        [DataMember]
        public object Obj { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public partial class Statistic
    {
        /// <summary>
        /// Statistic holds Name and Value as strings, so numeric statistics travel as text and the
        /// receiver parses them. StatisticList serializes each entry as a Statistic element.
        /// </summary>
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Value { get; set; }
    }

    [CollectionDataContract(ItemName = "Statistic", Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public partial class StatisticList : List<Statistic>
    {
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public partial class FiscalPrinterEvent
    {
        /// <summary>
        /// PollForUPOSEvent returns this envelope. The four reference-typed slots default to null,
        /// and nothing in the type limits how many can be set in one reply, so a receiver tests
        /// each slot before using it.
        /// </summary>
        [DataMember]
        public DirectIOEvent DirectIOEvent { get; set; }
        [DataMember]
        public ErrorEvent ErrorEvent { get; set; }
        [DataMember]
        public OutputCompleteEvent OutputCompleteEvent { get; set; }
        [DataMember]
        public StatusUpdateEvent StatusUpdateEvent { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public partial class FiscalPrinterEventResponse
    {
        /// <summary>
        /// SetEventResponse sends this envelope. Each slot's type matches one event slot above, and
        /// slots that are not assigned stay null.
        /// </summary>
        [DataMember]
        public DirectIOEventResponse DirectIOEventResponse { get; set; }
        [DataMember]
        public ErrorEventResponse ErrorEventResponse { get; set; }
        [DataMember]
        public OutputCompleteEventResponse OutputCompleteEventResponse { get; set; }
        [DataMember]
        public StatusUpdateEventResponse StatusUpdateEventResponse { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public partial class DirectIOEvent
    {
        /// <summary>
        /// Source, EventID and TimeStamp appear on all four event records, so code that handles any
        /// event can read these three fields the same way.
        /// </summary>
        [DataMember]
        public string Source { get; set; }
        [DataMember]
        public int EventID { get; set; }
        [DataMember]
        public DateTime TimeStamp { get; set; }
        /// <summary>
        /// EventNumber and Data are ints with no range set by this contract. Obj below follows the
        /// known-type rule described for DirectIOData.Obj.
        /// </summary>
        [DataMember]
        public int EventNumber { get; set; }
        [DataMember]
        public int Data { get; set; }
        /// <summary>
        /// Obj is serialized with its runtime type, so only types known to the serializer can be
        /// placed here.
        /// </summary>
        [DataMember]
        public object Obj { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public partial class DirectIOEventResponse
    {
        /// <summary>
        /// Carries EventID, the same field that DirectIOEvent has, together with a DirectIOData
        /// holding the reply values.
        /// </summary>
        [DataMember]
        public int EventID { get; set; }
        [DataMember]
        public DirectIOData DirectIOData { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public partial class ErrorEvent
    {
        /// <summary>
        /// ErrorEvent carries the fault code pair also found in UposException, the locus of the
        /// error, and a proposed ErrorResponse that the receiver may change.
        /// </summary>
        [DataMember]
        public string Source { get; set; }
        [DataMember]
        public int EventID { get; set; }
        [DataMember]
        public DateTime TimeStamp { get; set; }
        /// <summary>
        /// This is the FiscalPrinter ErrorCode enum, not the one in the ElectronicValueRWEvents
        /// namespace. The two are separate CLR types even though their names and values match.
        /// </summary>
        [DataMember]
        public ErrorCode ErrorCode { get; set; }
        [DataMember]
        public int ErrorCodeExtended { get; set; }
        [DataMember]
        public ErrorLocus ErrorLocus { get; set; }
        /// <summary>
        /// A suggested response; the value the receiver actually chooses travels back in
        /// ErrorEventResponse.ErrorResponse.
        /// </summary>
        [DataMember]
        public ErrorResponse ErrorResponse { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public partial class ErrorEventResponse
    {
        /// <summary>
        /// The receiver returns its chosen ErrorResponse here, next to the EventID of the
        /// ErrorEvent it answers.
        /// </summary>
        [DataMember]
        public int EventID { get; set; }
        [DataMember]
        public ErrorResponse ErrorResponse { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public partial class OutputCompleteEvent
    {
        /// <summary>
        /// OutputCompleteEvent reports an OutputID, an int of the same type that GetOutputID and
        /// GetErrorOutID return.
        /// </summary>
        [DataMember]
        public string Source { get; set; }
        [DataMember]
        public int EventID { get; set; }
        [DataMember]
        public DateTime TimeStamp { get; set; }
        /// <summary>
        /// OutputID is a plain int. The contract attaches no meaning to any particular value.
        /// </summary>
        [DataMember]
        public int OutputID { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public partial class OutputCompleteEventResponse
    {
        /// <summary>
        /// This reply carries only EventID, so answering OutputCompleteEvent sends nothing beyond
        /// the matching identifier.
        /// </summary>
        [DataMember]
        public int EventID { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public partial class StatusUpdateEvent
    {
        /// <summary>
        /// StatusUpdateEvent carries Status as a raw int rather than an enum, so any int value
        /// passes through the serializer.
        /// </summary>
        [DataMember]
        public string Source { get; set; }
        [DataMember]
        public int EventID { get; set; }
        [DataMember]
        public DateTime TimeStamp { get; set; }
        [DataMember]
        public int Status { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public partial class StatusUpdateEventResponse
    {
        /// <summary>
        /// Like OutputCompleteEventResponse, this reply holds only EventID.
        /// </summary>
        [DataMember]
        public int EventID { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public partial class FiscalDataItem
    {
        /// <summary>
        /// GetData returns FiscalDataItem. Data is a string, so totals and counters arrive as text,
        /// and ItemOption is an int with no meaning set by this contract.
        /// </summary>
        [DataMember]
        public string Data { get; set; }
        [DataMember]
        public int ItemOption { get; set; }
    }

    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public partial class VatInfo
    {
        /// <summary>
        /// VatInfo pairs an int ID with a decimal Amount. Decimal maps to xs:decimal, so an amount
        /// such as 12.35 arrives exact rather than as a binary approximation. VatInfoList
        /// serializes each entry as a VatInfo element.
        /// </summary>
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public decimal Amount { get; set; }
    }

    [CollectionDataContract(ItemName = "VatInfo", Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public partial class VatInfoList : List<VatInfo>
    {
    }

    [CollectionDataContract(ItemName = "PaymentLine", Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public partial class PaymentLinesList : List<string>
    {
    }

    /// <summary>
    /// Values run from 0 (Closed) to 14 (Deprecated). UposException and ErrorEvent both use this
    /// enum, and each value is sent by name.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public enum ErrorCode
    {
        [EnumMember]
        Closed = 0,
        [EnumMember]
        Claimed = 1,
        [EnumMember]
        NotClaimed = 2,
        [EnumMember]
        NoService = 3,
        [EnumMember]
        Disabled = 4,
        [EnumMember]
        Illegal = 5,
        [EnumMember]
        NoHardware = 6,
        [EnumMember]
        Offline = 7,
        [EnumMember]
        NoExist = 8,
        [EnumMember]
        Exists = 9,
        [EnumMember]
        Failure = 10,
        [EnumMember]
        Timeout = 11,
        [EnumMember]
        Busy = 12,
        /// <summary>
        /// Extended (13) is the only member whose name refers to ErrorCodeExtended, the int carried
        /// next to ErrorCode in UposException and ErrorEvent.
        /// </summary>
        [EnumMember]
        Extended = 13,
        [EnumMember]
        Deprecated = 14,
    }

    /// <summary>
    /// ErrorLocus has three members, Input (0), InputData (1) and Output (2), and appears only in
    /// ErrorEvent.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public enum ErrorLocus
    {
        [EnumMember]
        Input = 0,
        [EnumMember]
        InputData = 1,
        [EnumMember]
        Output = 2,
    }

    /// <summary>
    /// ContinueInput (1) is named differently from Continue (1) in the ElectronicValueRWEvents
    /// enum. Because enums travel by name, the two are not interchangeable on the wire even though
    /// casting between the CLR types works.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public enum ErrorResponse
    {
        [EnumMember]
        Clear = 0,
        [EnumMember]
        ContinueInput = 1,
        [EnumMember]
        Retry = 2,
    }

    /// <summary>
    /// GetCapPowerReporting returns this enum, which makes that operation the one GetCap operation
    /// that does not return bool.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public enum PowerReporting
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Standard = 1,
        [EnumMember]
        Advanced = 2,
    }

    /// <summary>
    /// GetPowerNotify returns this two-valued enum and SetPowerNotify takes it. The contract gives
    /// it no other role.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public enum PowerNotification
    {
        [EnumMember]
        Disabled = 0,
        [EnumMember]
        Enabled = 1,
    }

    /// <summary>
    /// GetPowerState returns this enum. OffOffline (4) is written as the string OffOffline, not as
    /// 4.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public enum PowerState
    {
        [EnumMember]
        Unknown = 0,
        [EnumMember]
        Online = 1,
        [EnumMember]
        Off = 2,
        [EnumMember]
        Offline = 3,
        [EnumMember]
        OffOffline = 4,
    }

    /// <summary>
    /// GetState returns this enum, which has four values from Closed (0) to Error (3).
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public enum ControlState
    {
        [EnumMember]
        Closed = 0,
        [EnumMember]
        Idle = 1,
        [EnumMember]
        Busy = 2,
        [EnumMember]
        Error = 3,
    }

    /// <summary>
    /// CheckHealth takes this enum as its Level argument, and GetCheckHealthText returns a string
    /// with no link to it at the contract level.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public enum HealthCheckLevel
    {
        [EnumMember]
        Internal = 0,
        [EnumMember]
        External = 1,
        [EnumMember]
        Interactive = 2,
    }

    /// <summary>
    /// CompareFirmwareVersion returns this enum. Unknown (4) is a member like the others, so a
    /// service can send it instead of raising a fault.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public enum CompareFirmwareResult
    {
        [EnumMember]
        Older = 0,
        [EnumMember]
        Same = 1,
        [EnumMember]
        Newer = 2,
        [EnumMember]
        Different = 3,
        [EnumMember]
        Unknown = 4,
    }

    /// <summary>
    /// PrintRecItemAdjustment, PrintRecItemAdjustmentVoid, PrintRecSubtotalAdjustment and
    /// PrintRecSubtotalAdjustVoid all take this enum, whose six members combine amount, percentage
    /// and coupon forms with discount or surcharge.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public enum FiscalAdjustment
    {
        [EnumMember]
        AmountDiscount = 0,
        [EnumMember]
        AmountSurcharge = 1,
        [EnumMember]
        PercentageDiscount = 2,
        [EnumMember]
        PercentageSurcharge = 3,
        [EnumMember]
        CouponAmountDiscount = 4,
        [EnumMember]
        CouponPercentageDiscount = 5,
    }

    /// <summary>
    /// Only the two package adjustment operations use this enum. It separates discount from
    /// surcharge without the amount or percentage distinction that FiscalAdjustment makes.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public enum FiscalAdjustmentType
    {
        [EnumMember]
        Discount = 0,
        [EnumMember]
        Surcharge = 1,
    }

    /// <summary>
    /// GetContractorID returns this enum and SetContractorID takes it; B2C is sent by that exact
    /// name.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public enum FiscalContractorID
    {
        [EnumMember]
        First = 0,
        [EnumMember]
        Second = 1,
        [EnumMember]
        Single = 2,
        [EnumMember]
        B2C = 3,
    }

    /// <summary>
    /// SetCurrency takes this enum and GetActualCurrency returns it. A currency with no member of
    /// its own can only be expressed as Other (13) or FPTR_AC_FUTURE_USE (14).
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public enum FiscalCurrency
    {
        [EnumMember]
        BrazilianCruzeiro = 0,
        [EnumMember]
        BulgarianLev = 1,
        [EnumMember]
        Euro = 2,
        [EnumMember]
        GreekDrachma = 3,
        [EnumMember]
        HungarianForint = 4,
        [EnumMember]
        ItalianLira = 5,
        [EnumMember]
        PolishZloty = 6,
        [EnumMember]
        RomanianLei = 7,
        [EnumMember]
        RussianRouble = 8,
        [EnumMember]
        TurkishLira = 9,
        [EnumMember]
        CzechKoruna = 10,
        [EnumMember]
        UkrainianHryvnia = 11,
        [EnumMember]
        SwedishKrona = 12,
        [EnumMember]
        Other = 13,
        /// <summary>
        /// Apart from its name, FPTR_AC_FUTURE_USE is an ordinary member: it is sent by name, and
        /// casting 14 to the enum yields it.
        /// </summary>
        [EnumMember]
        FPTR_AC_FUTURE_USE = 14,
    }

    /// <summary>
    /// GetData uses this enum as its DataItem selector. Its values run from 0 to 27, and the
    /// selected item comes back as text in FiscalDataItem.Data.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public enum FiscalData
    {
        [EnumMember]
        CurrentTotal = 0,
        [EnumMember]
        DailyTotal = 1,
        [EnumMember]
        ReceiptNumber = 2,
        [EnumMember]
        Refund = 3,
        [EnumMember]
        NotPaid = 4,
        [EnumMember]
        NumberOfVoidedTransactions = 5,
        [EnumMember]
        ZReport = 6,
        [EnumMember]
        GrandTotal = 7,
        [EnumMember]
        PrinterId = 8,
        [EnumMember]
        Firmware = 9,
        [EnumMember]
        Restart = 10,
        [EnumMember]
        RefundVoid = 11,
        [EnumMember]
        NumberOfConfigurationBlocks = 12,
        [EnumMember]
        NumberOfCurrencyBlocks = 13,
        [EnumMember]
        NumberOfHeaderBlocks = 14,
        [EnumMember]
        NumberOfResetBlocks = 15,
        [EnumMember]
        NumberOfVatBlocks = 16,
        [EnumMember]
        FiscalDocument = 17,
        [EnumMember]
        FiscalDocumentVoid = 18,
        [EnumMember]
        FiscalReceipt = 19,
        [EnumMember]
        FiscalReceiptVoid = 20,
        [EnumMember]
        NonFiscalDocument = 21,
        [EnumMember]
        NonFiscalDocumentVoid = 22,
        [EnumMember]
        NonFiscalReceipt = 23,
        [EnumMember]
        SimplifiedInvoice = 24,
        [EnumMember]
        Tender = 25,
        [EnumMember]
        LineCount = 26,
        [EnumMember]
        DescriptionLength = 27,
    }

    /// <summary>
    /// GetDateType returns this enum and SetDateType takes it. GetDate has no argument of its own
    /// for choosing a date type.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public enum FiscalDateType
    {
        [EnumMember]
        Configuration = 0,
        [EnumMember]
        EndOfDay = 1,
        [EnumMember]
        Reset = 2,
        [EnumMember]
        RealTimeClock = 3,
        [EnumMember]
        Vat = 4,
        [EnumMember]
        Start = 5,
        /// <summary>
        /// CONFIGURATION (6) differs from Configuration (0) only in letter case. XML names are
        /// case-sensitive, so the serializer keeps them distinct, but a caller must use the exact
        /// case.
        /// </summary>
        [EnumMember]
        CONFIGURATION = 6,
    }

    /// <summary>
    /// GetErrorLevel returns this enum, which has five levels from None (0) to CRITICAL (4); each
    /// is sent by its exact name.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public enum FiscalErrorLevel
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        Recoverable = 1,
        [EnumMember]
        Fatal = 2,
        [EnumMember]
        Blocked = 3,
        [EnumMember]
        CRITICAL = 4,
    }

    /// <summary>
    /// GetMessageType returns this enum and SetMessageType takes it. It has 50 members, numbered 0
    /// to 49, and PrintRecMessage itself takes only the message text.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public enum FiscalMessageType
    {
        [EnumMember]
        Advance = 0,
        [EnumMember]
        AdvancePaid = 1,
        [EnumMember]
        AmountToBePaid = 2,
        [EnumMember]
        AmountToBePaidBack = 3,
        [EnumMember]
        Card = 4,
        [EnumMember]
        CardNumber = 5,
        [EnumMember]
        CardType = 6,
        [EnumMember]
        Cash = 7,
        [EnumMember]
        Cashier = 8,
        [EnumMember]
        CashRegisterNumber = 9,
        [EnumMember]
        Change = 10,
        [EnumMember]
        Cheque = 11,
        [EnumMember]
        ClientNumber = 12,
        [EnumMember]
        ClientSignature = 13,
        [EnumMember]
        CounterState = 14,
        [EnumMember]
        CreditCard = 15,
        [EnumMember]
        Currency = 16,
        [EnumMember]
        CurrencyValue = 17,
        [EnumMember]
        Deposit = 18,
        [EnumMember]
        DepositReturned = 19,
        [EnumMember]
        DotLine = 20,
        [EnumMember]
        DriverNumber = 21,
        [EnumMember]
        EmptyLine = 22,
        [EnumMember]
        FreeText = 23,
        [EnumMember]
        FreeTextWithDayLimit = 24,
        [EnumMember]
        GivenDiscount = 25,
        [EnumMember]
        LocalCredit = 26,
        [EnumMember]
        MileageKilometers = 27,
        [EnumMember]
        Note = 28,
        [EnumMember]
        Paid = 29,
        [EnumMember]
        PayIn = 30,
        [EnumMember]
        PointGranted = 31,
        [EnumMember]
        PointsBonus = 32,
        [EnumMember]
        PointsReceipt = 33,
        [EnumMember]
        PointsTotal = 34,
        [EnumMember]
        Profited = 35,
        [EnumMember]
        Rate = 36,
        [EnumMember]
        RegisterNumber = 37,
        [EnumMember]
        ShiftNumber = 38,
        [EnumMember]
        StateOfAnAccount = 39,
        [EnumMember]
        Subscription = 40,
        [EnumMember]
        Table = 41,
        [EnumMember]
        ThankYouForLoyalty = 42,
        [EnumMember]
        TransactionNumber = 43,
        [EnumMember]
        ValidTo = 44,
        [EnumMember]
        Voucher = 45,
        [EnumMember]
        VoucherPaid = 46,
        [EnumMember]
        VoucherValue = 47,
        [EnumMember]
        WithDiscount = 48,
        [EnumMember]
        WithoutUplift = 49,
    }

    /// <summary>
    /// Both GetPrinterState and GetErrorState return this enum, so both calls can report any of the
    /// twelve states from Monitor (0) to Offline (11).
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public enum FiscalPrinterState
    {
        [EnumMember]
        Monitor = 0,
        [EnumMember]
        FiscalReceipt = 1,
        [EnumMember]
        FiscalReceiptTotal = 2,
        [EnumMember]
        FiscalReceiptEnding = 3,
        [EnumMember]
        FiscalDocument = 4,
        [EnumMember]
        FixedOutput = 5,
        [EnumMember]
        ItemList = 6,
        [EnumMember]
        Locked = 7,
        [EnumMember]
        NonFiscal = 8,
        [EnumMember]
        Report = 9,
        [EnumMember]
        REQMONITORING = 10,
        [EnumMember]
        Offline = 11,
    }

    /// <summary>
    /// PrintNormal takes this enum as its station argument, and GetErrorStation reports a station
    /// using it. It is a separate type from FiscalReceiptStation.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public enum FiscalPrinterStations
    {
        [EnumMember]
        Journal = 0,
        [EnumMember]
        Receipt = 1,
        [EnumMember]
        JournalReceipt = 2,
        [EnumMember]
        Slip = 3,
        [EnumMember]
        JournalSlip = 4,
        [EnumMember]
        ReceiptSlip = 5,
        [EnumMember]
        CASHDROWER = 6,
    }

    /// <summary>
    /// GetFiscalReceiptStation, SetFiscalReceiptStation and BeginFixedOutput use this three-valued
    /// enum. Receipt is 0 here but 1 in FiscalPrinterStations, so casting between the two by number
    /// maps to the wrong station.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public enum FiscalReceiptStation
    {
        [EnumMember]
        Receipt = 0,
        [EnumMember]
        Slip = 1,
        [EnumMember]
        ONLYDRAWER = 2,
    }

    /// <summary>
    /// GetFiscalReceiptType returns this enum and SetFiscalReceiptType takes it; SEARCHBASIS (7) is
    /// sent by that exact name.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public enum FiscalReceiptType
    {
        [EnumMember]
        CashIn = 0,
        [EnumMember]
        CashOut = 1,
        [EnumMember]
        Generic = 2,
        [EnumMember]
        Sales = 3,
        [EnumMember]
        Service = 4,
        [EnumMember]
        SimpleInvoice = 5,
        [EnumMember]
        Refund = 6,
        [EnumMember]
        SEARCHBASIS = 7,
    }

    /// <summary>
    /// GetSlipSelection returns this enum and SetSlipSelection takes it. It has two values,
    /// FullLength (0) and Validation (1).
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public enum FiscalSlipSelection
    {
        [EnumMember]
        FullLength = 0,
        [EnumMember]
        Validation = 1,
    }

    /// <summary>
    /// GetTotalizer takes this enum through a parameter named OptArgs, together with an int VatID,
    /// and returns the result as a string.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public enum FiscalTotalizer
    {
        [EnumMember]
        Gross = 0,
        [EnumMember]
        Net = 1,
        [EnumMember]
        Discount = 2,
        [EnumMember]
        DiscountVoid = 3,
        [EnumMember]
        Item = 4,
        [EnumMember]
        ItemVoid = 5,
        [EnumMember]
        NotPaid = 6,
        [EnumMember]
        Refund = 7,
        [EnumMember]
        RefundVoid = 8,
        [EnumMember]
        SubtotalDiscount = 9,
        [EnumMember]
        SubtotalDiscountVoid = 10,
        [EnumMember]
        SubtotalSurcharges = 11,
        [EnumMember]
        SubtotalSurchargesVoid = 12,
        [EnumMember]
        Surcharge = 13,
        [EnumMember]
        SurchargeVoid = 14,
        [EnumMember]
        Vat = 15,
        [EnumMember]
        VatCategory = 16,
    }

    /// <summary>
    /// GetTotalizerType returns this enum and SetTotalizerType takes it. GetTotalizer has no
    /// argument for it, so the value set here is the only way to choose among Document, Day,
    /// Receipt and Grand.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public enum FiscalTotalizerType
    {
        [EnumMember]
        Document = 0,
        [EnumMember]
        Day = 1,
        [EnumMember]
        Receipt = 2,
        [EnumMember]
        Grand = 3,
    }

    /// <summary>
    /// PrintReport takes this enum, and its StartNum and EndNum are strings for every ReportType,
    /// so one signature covers the ordinal, date and end-of-day forms.
    /// </summary>
    [DataContract(Namespace = "http://www.nrf-arts.org/UnifiedPOS/FiscalPrinter/")]
    public enum ReportType
    {
        [EnumMember]
        Ordinal = 0,
        [EnumMember]
        Date = 1,
        [EnumMember]
        EndOfDayOrdinal = 2,
    }
}
