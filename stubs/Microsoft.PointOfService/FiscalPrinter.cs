// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated fiscal printer. It keeps the
// fiscal state (printer state, the open receipt and its payments, the receipt, day and grand
// totalizers, receipt and report counters, VAT table, header and trailer lines) and appends every
// printed line to devices/FiscalPrinter.out. GetData and GetTotalizer report the totals it computed.
// A call in the wrong printer state fails with ErrorCode.Extended and FiscalPrinterConst.WrongState.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Microsoft.PointOfService
{
    public enum FiscalAdjustment { AmountDiscount = 1, AmountSurcharge = 2, PercentageDiscount = 3, PercentageSurcharge = 4, CouponAmountDiscount = 5, CouponPercentageDiscount = 6 }

    public enum FiscalAdjustmentType { Discount = 1, Surcharge = 2 }

    public enum FiscalContractorId { First = 1, Second = 2, Single = 3 }

    public enum FiscalCurrency
    {
        BrazilianCruzeiro = 1, BulgarianLev = 2, Euro = 3, GreekDrachma = 4, HungarianForint = 5, ItalianLira = 6, PolishZloty = 7,
        RomanianLei = 8, RussianRouble = 9, TurkishLira = 10, CzechKoruna = 11, UkrainianHryvnia = 12, SwedishKrona = 13, Other = 200,
    }

    public enum FiscalData
    {
        CurrentTotal = 1, DailyTotal = 2, ReceiptNumber = 3, Refund = 4, NotPaid = 5, NumberOfVoidedTransactions = 6, ZReport = 7,
        GrandTotal = 8, PrinterId = 9, Firmware = 10, Restart = 11, RefundVoid = 12, NumberOfConfigurationBlocks = 13,
        NumberOfCurrencyBlocks = 14, NumberOfHeaderBlocks = 15, NumberOfResetBlocks = 16, NumberOfVatBlocks = 17, FiscalDocument = 18,
        FiscalDocumentVoid = 19, FiscalReceipt = 20, FiscalReceiptVoid = 21, NonFiscalDocument = 22, NonFiscalDocumentVoid = 23,
        NonFiscalReceipt = 24, SimplifiedInvoice = 25, Tender = 26, LineCount = 27, DescriptionLength = 28,
    }

    public enum FiscalDateType { Configuration = 1, EndOfDay = 2, Reset = 3, RealTimeClock = 4, Vat = 5, Start = 6 }

    public enum FiscalErrorLevel { None = 1, Recoverable = 2, Fatal = 3, Blocked = 4 }

    public enum FiscalMessageType
    {
        Advance = 1, AdvancePaid = 2, AmountToBePaid = 3, AmountToBePaidBack = 4, Card = 5, CardNumber = 6, CardType = 7, Cash = 8,
        Cashier = 9, CashRegisterNumber = 10, Change = 11, Cheque = 12, ClientNumber = 13, ClientSignature = 14, CounterState = 15,
        CreditCard = 16, Currency = 17, CurrencyValue = 18, Deposit = 19, DepositReturned = 20, DotLine = 21, DriverNumber = 22,
        EmptyLine = 23, FreeText = 24, FreeTextWithDayLimit = 25, GivenDiscount = 26, LocalCredit = 27, MileageKilometers = 28,
        Note = 29, Paid = 30, PayIn = 31, PointGranted = 32, PointsBonus = 33, PointsReceipt = 34, PointsTotal = 35, Profited = 36,
        Rate = 37, RegisterNumber = 38, ShiftNumber = 39, StateOfAnAccount = 40, Subscription = 41, Table = 42, ThankYouForLoyalty = 43,
        TransactionNumber = 44, ValidTo = 45, Voucher = 46, VoucherPaid = 47, VoucherValue = 48, WithDiscount = 49, WithoutUplift = 50,
    }

    public enum FiscalPrinterState
    {
        Monitor = 1, FiscalReceipt = 2, FiscalReceiptTotal = 3, FiscalReceiptEnding = 4, FiscalDocument = 5, FixedOutput = 6,
        ItemList = 7, Locked = 8, NonFiscal = 9, Report = 10,
    }

    [Flags]
    public enum FiscalPrinterStations { Journal = 1, Receipt = 2, JournalReceipt = 3, Slip = 4, JournalSlip = 5, ReceiptSlip = 6 }

    public enum FiscalReceiptStation { Receipt = 1, Slip = 2 }

    public enum FiscalReceiptType { CashIn = 1, CashOut = 2, Generic = 3, Sales = 4, Service = 5, SimpleInvoice = 6, Refund = 7 }

    public enum FiscalSlipSelection { FullLength = 1, Validation = 2 }

    public enum FiscalTotalizer
    {
        Gross = 1, Net = 2, Discount = 3, DiscountVoid = 4, Item = 5, ItemVoid = 6, NotPaid = 7, Refund = 8, RefundVoid = 9,
        SubtotalDiscount = 10, SubtotalDiscountVoid = 11, SubtotalSurcharges = 12, SubtotalSurchargesVoid = 13, Surcharge = 14,
        SurchargeVoid = 15, Vat = 16, VatCategory = 17,
    }

    public enum FiscalTotalizerType { Document = 1, Day = 2, Receipt = 3, Grand = 4 }

    public enum ReportType { Ordinal = 1, Date = 2, EndOfDayOrdinal = 3 }

    /// <summary>The fiscal printer's extended error codes (ErrorCodeExtended with ErrorCode.Extended).</summary>
    public static class FiscalPrinterConst
    {
        public const int WrongState = 207;
        public const int BadItemAmount = 214;
        public const int BadVat = 217;
    }

    public class VatInfo
    {
        public VatInfo(int id, decimal amount)
        {
            Id = id;
            Amount = amount;
        }
        public int Id { get; private set; }
        public decimal Amount { get; private set; }
    }

    public class FiscalDataItem
    {
        public FiscalDataItem() { }
        public FiscalDataItem(string data, int itemOption)
        {
            Data = data;
            ItemOption = itemOption;
        }
        public string Data { get; set; }
        public int ItemOption { get; set; }
    }

    public class FiscalPrinter : PosDevice
    {
        private const int HeaderLines = 4;
        private const int TrailerLines = 2;

        private readonly object fiscalLock = new object();
        private readonly Dictionary<FiscalTotalizerType, Dictionary<FiscalTotalizer, decimal>> totalizers =
            Enum.GetValues(typeof(FiscalTotalizerType)).Cast<FiscalTotalizerType>().ToDictionary(t => t, t => new Dictionary<FiscalTotalizer, decimal>());
        private readonly Dictionary<FiscalData, int> counters = new Dictionary<FiscalData, int>();
        private readonly string[] headerLines = new string[HeaderLines];
        private readonly string[] trailerLines = new string[TrailerLines];
        private readonly Dictionary<int, int> vatTable = new Dictionary<int, int>();
        private readonly Dictionary<int, int> pendingVat = new Dictionary<int, int>();
        private List<string> receipt = new List<string>();
        private List<string> lastReceipt = new List<string>();
        private decimal receiptTotal;
        private decimal paid;
        private decimal lastItemPrice;
        private bool receiptVoided;
        private TimeSpan clockOffset = TimeSpan.Zero;
        private int outputId;

        public FiscalPrinter()
        {
            PrinterState = FiscalPrinterState.Monitor;
            ActualCurrency = FiscalCurrency.Euro;
            ContractorId = FiscalContractorId.Single;
            DateType = FiscalDateType.RealTimeClock;
            MessageType = FiscalMessageType.FreeText;
            FiscalReceiptStation = FiscalReceiptStation.Receipt;
            FiscalReceiptType = FiscalReceiptType.Sales;
            SlipSelection = FiscalSlipSelection.FullLength;
            TotalizerType = FiscalTotalizerType.Day;
            CheckTotal = true;
            ErrorLevel = FiscalErrorLevel.None;
            ErrorState = FiscalPrinterState.Monitor;
            ErrorStation = FiscalPrinterStations.Receipt;
            ErrorString = "";
            AdditionalHeader = "";
            AdditionalTrailer = "";
            ChangeDue = "";
            PostLine = "";
            PreLine = "";
        }

        #region Properties

        public FiscalCurrency ActualCurrency { get; private set; }
        public string AdditionalHeader { get; set; }
        public string AdditionalTrailer { get; set; }
        public int AmountDecimalPlaces { get { return 2; } }
        public bool AsyncMode { get; set; }
        public string ChangeDue { get; set; }
        public bool CheckTotal { get; set; }
        public FiscalContractorId ContractorId { get; set; }
        public int CountryCode { get { return 0; } }
        public bool CoverOpen { get { return false; } }
        public FiscalDateType DateType { get; set; }
        public bool DayOpened { get { lock (fiscalLock) { return Counter(FiscalData.FiscalReceipt) + Counter(FiscalData.FiscalReceiptVoid) > 0; } } }
        public int DescriptionLength { get { return 40; } }
        public bool DuplicateReceipt { get; set; }
        public FiscalErrorLevel ErrorLevel { get; private set; }
        public int ErrorOutId { get; private set; }
        public FiscalPrinterState ErrorState { get; private set; }
        public FiscalPrinterStations ErrorStation { get; private set; }
        public string ErrorString { get; private set; }
        public FiscalReceiptStation FiscalReceiptStation { get; set; }
        public FiscalReceiptType FiscalReceiptType { get; set; }
        public bool FlagWhenIdle { get; set; }
        public bool JrnEmpty { get { return false; } }
        public bool JrnNearEnd { get { return false; } }
        public int MessageLength { get { return 40; } }
        public FiscalMessageType MessageType { get; set; }
        public int NumHeaderLines { get { return HeaderLines; } }
        public int NumTrailerLines { get { return TrailerLines; } }
        public int NumVatRates { get { lock (fiscalLock) { return vatTable.Count; } } }
        public string PostLine { get; set; }
        public string PreLine { get; set; }
        public string[] PredefinedPaymentLines { get { return new[] { "Cash", "Card" }; } }
        public FiscalPrinterState PrinterState { get; private set; }
        public int QuantityDecimalPlaces { get { return 3; } }
        public int QuantityLength { get { return 10; } }
        public bool RecEmpty { get { return false; } }
        public bool RecNearEnd { get { return false; } }
        public int RemainingFiscalMemory { get { lock (fiscalLock) { return 10000 - Counter(FiscalData.ZReport); } } }
        public string ReservedWord { get { return "TOTAL"; } }
        public FiscalSlipSelection SlipSelection { get; set; }
        public bool SlpEmpty { get { return false; } }
        public bool SlpNearEnd { get { return false; } }
        public FiscalTotalizerType TotalizerType { get; set; }
        public bool TrainingModeActive { get; private set; }
        public int OutputId { get { VerifyOpen(); return outputId; } }

        public bool CapAdditionalHeader { get { return true; } }
        public bool CapAdditionalLines { get { return true; } }
        public bool CapAdditionalTrailer { get { return true; } }
        public bool CapAmountAdjustment { get { return true; } }
        public bool CapChangeDue { get { return true; } }
        public bool CapCheckTotal { get { return true; } }
        public bool CapCoverSensor { get { return false; } }
        public bool CapDoubleWidth { get { return true; } }
        public bool CapDuplicateReceipt { get { return true; } }
        public bool CapEmptyReceiptIsVoidable { get { return true; } }
        public bool CapFiscalReceiptStation { get { return true; } }
        public bool CapFiscalReceiptType { get { return true; } }
        public bool CapFixedOutput { get { return true; } }
        public bool CapHasVatTable { get { return true; } }
        public bool CapIndependentHeader { get { return false; } }
        public bool CapItemList { get { return true; } }
        public bool CapJrnEmptySensor { get { return false; } }
        public bool CapJrnNearEndSensor { get { return false; } }
        public bool CapJrnPresent { get { return true; } }
        public bool CapMultiContractor { get { return false; } }
        public bool CapNonFiscalMode { get { return true; } }
        public bool CapOnlyVoidLastItem { get { return false; } }
        public bool CapOrderAdjustmentFirst { get { return false; } }
        public bool CapPackageAdjustment { get { return true; } }
        public bool CapPercentAdjustment { get { return true; } }
        public bool CapPositiveAdjustment { get { return true; } }
        public bool CapPositiveSubtotalAdjustment { get { return true; } }
        public bool CapPostPreLine { get { return true; } }
        public bool CapPowerLossReport { get { return true; } }
        public bool CapPredefinedPaymentLines { get { return true; } }
        public bool CapRecEmptySensor { get { return false; } }
        public bool CapRecNearEndSensor { get { return false; } }
        public bool CapRecPresent { get { return true; } }
        public bool CapReceiptNotPaid { get { return true; } }
        public bool CapRemainingFiscalMemory { get { return true; } }
        public bool CapReservedWord { get { return true; } }
        public bool CapSetCurrency { get { return true; } }
        public bool CapSetHeader { get { return true; } }
        public bool CapSetPosId { get { return true; } }
        public bool CapSetStoreFiscalId { get { return true; } }
        public bool CapSetTrailer { get { return true; } }
        public bool CapSetVatTable { get { return true; } }
        public bool CapSlpEmptySensor { get { return false; } }
        public bool CapSlpFiscalDocument { get { return true; } }
        public bool CapSlpFullSlip { get { return true; } }
        public bool CapSlpNearEndSensor { get { return false; } }
        public bool CapSlpPresent { get { return true; } }
        public bool CapSlpValidation { get { return true; } }
        public bool CapSubAmountAdjustment { get { return true; } }
        public bool CapSubPercentAdjustment { get { return true; } }
        public bool CapSubtotal { get { return true; } }
        public bool CapTotalizerType { get { return true; } }
        public bool CapTrainingMode { get { return true; } }
        public bool CapValidateJournal { get { return false; } }
        public bool CapXReport { get { return true; } }

        #endregion

        #region Fiscal receipt

        public void BeginFiscalReceipt(bool printHeader)
        {
            lock (fiscalLock)
            {
                Require(FiscalPrinterState.Monitor);
                PrinterState = FiscalPrinterState.FiscalReceipt;
                receipt = new List<string>();
                receiptTotal = 0;
                paid = 0;
                receiptVoided = false;
                ChangeDue = "";
                totalizers[FiscalTotalizerType.Receipt].Clear();
                if (printHeader)
                {
                    PrintHeader();
                }
                Print("FISCAL RECEIPT " + (Counter(FiscalData.ReceiptNumber) + 1));
            }
        }

        public void PrintRecItem(string description, decimal price, int quantity, int vatInfo, decimal unitPrice, string unitName)
        {
            Item(description, ItemPrice(price, quantity, unitPrice), quantity, vatInfo, unitName, FiscalTotalizer.Item);
        }

        public void PrintRecItemVoid(string description, decimal price, int quantity, int vatInfo, decimal unitPrice, string unitName)
        {
            Item(description, -ItemPrice(price, quantity, unitPrice), quantity, vatInfo, unitName, FiscalTotalizer.ItemVoid);
        }

        public void PrintRecItemFuel(string description, decimal price, int quantity, int vatInfo, decimal unitPrice, string unitName, decimal specialTax, string specialTaxName)
        {
            Item(description + " " + specialTaxName + " " + Amount(specialTax), ItemPrice(price, quantity, unitPrice), quantity, vatInfo, unitName, FiscalTotalizer.Item);
        }

        /// <summary>
        /// specialTax is ignored here, so the void line shows only the description and the negated
        /// price. On a device that implements UnifiedPOS, voiding a fuel item also reverses its
        /// special tax.
        /// </summary>
        public void PrintRecItemFuelVoid(string description, decimal price, int vatInfo, decimal specialTax)
        {
            Item(description, -price, 0, vatInfo, "", FiscalTotalizer.ItemVoid);
        }

        public void PrintRecItemRefund(string description, decimal amount, int quantity, int vatInfo, decimal unitAmount, string unitName)
        {
            Item(description, -ItemPrice(amount, quantity, unitAmount), quantity, vatInfo, unitName, FiscalTotalizer.Refund);
        }

        public void PrintRecItemRefundVoid(string description, decimal amount, int quantity, int vatInfo, decimal unitAmount, string unitName)
        {
            Item(description, ItemPrice(amount, quantity, unitAmount), quantity, vatInfo, unitName, FiscalTotalizer.RefundVoid);
        }

        public void PrintRecRefund(string description, decimal amount, int vatInfo)
        {
            Item(description, -amount, 0, vatInfo, "", FiscalTotalizer.Refund);
        }

        public void PrintRecRefundVoid(string description, decimal amount, int vatInfo)
        {
            Item(description, amount, 0, vatInfo, "", FiscalTotalizer.RefundVoid);
        }

        /// <summary>
        /// vatInfo is ignored by both item adjustment methods and is not even checked against the
        /// VAT table. UnifiedPOS applies an item adjustment to the given VAT rate.
        /// </summary>
        public void PrintRecItemAdjustment(FiscalAdjustment adjustmentType, string description, decimal amount, int vatInfo)
        {
            Adjust(adjustmentType, description, amount, false, FiscalTotalizer.Discount, FiscalTotalizer.Surcharge);
        }

        public void PrintRecItemAdjustmentVoid(FiscalAdjustment adjustmentType, string description, decimal amount, int vatInfo)
        {
            Adjust(adjustmentType, description, amount, true, FiscalTotalizer.DiscountVoid, FiscalTotalizer.SurchargeVoid);
        }

        public void PrintRecSubtotalAdjustment(FiscalAdjustment adjustmentType, string description, decimal amount)
        {
            Adjust(adjustmentType, description, amount, false, FiscalTotalizer.SubtotalDiscount, FiscalTotalizer.SubtotalSurcharges);
        }

        public void PrintRecSubtotalAdjustVoid(FiscalAdjustment adjustmentType, decimal amount)
        {
            Adjust(adjustmentType, "", amount, true, FiscalTotalizer.SubtotalDiscountVoid, FiscalTotalizer.SubtotalSurchargesVoid);
        }

        /// <summary>
        /// The per-VAT amounts are summed into a single discount or surcharge, and their VAT IDs
        /// are never looked at. A real printer spreads a package adjustment over the listed VAT
        /// rates.
        /// </summary>
        public void PrintRecPackageAdjustment(FiscalAdjustmentType adjustmentType, string description, List<VatInfo> vatAdjustments)
        {
            Package(adjustmentType, description, vatAdjustments, false);
        }

        public void PrintRecPackageAdjustVoid(FiscalAdjustmentType adjustmentType, List<VatInfo> vatAdjustments)
        {
            Package(adjustmentType, "", vatAdjustments, true);
        }

        public void PrintRecCash(decimal amount)
        {
            Item("CASH IN", amount, 0, 0, "", FiscalTotalizer.Item);
        }

        public void PrintRecMessage(string message)
        {
            lock (fiscalLock)
            {
                Require(FiscalPrinterState.FiscalReceipt, FiscalPrinterState.FiscalReceiptTotal, FiscalPrinterState.FiscalReceiptEnding);
                Print(message);
            }
        }

        public void PrintRecTaxId(string taxId)
        {
            lock (fiscalLock)
            {
                Require(FiscalPrinterState.FiscalReceiptEnding);
                Print("TAX ID " + taxId);
            }
        }

        /// <summary>
        /// The amount argument is ignored. The line always shows the receipt total that the stub
        /// computed itself.
        /// </summary>
        public void PrintRecSubtotal(decimal amount)
        {
            lock (fiscalLock)
            {
                Require(FiscalPrinterState.FiscalReceipt, FiscalPrinterState.FiscalReceiptTotal);
                Print("SUBTOTAL " + Amount(receiptTotal));
            }
        }

        public void PrintRecNotPaid(string description, decimal amount)
        {
            lock (fiscalLock)
            {
                Require(FiscalPrinterState.FiscalReceiptTotal);
                Tally(FiscalTotalizer.NotPaid, amount);
                Pay(amount, description);
            }
        }

        /// <summary>With CheckTotal set, total must equal the receipt total the printer computed.</summary>
        public void PrintRecTotal(decimal total, decimal payment, string description)
        {
            lock (fiscalLock)
            {
                Require(FiscalPrinterState.FiscalReceipt, FiscalPrinterState.FiscalReceiptTotal);
                if (CheckTotal && total != receiptTotal)
                {
                    throw new PosControlException("Total " + Amount(total) + " differs from the receipt total " + Amount(receiptTotal) + ".",
                        ErrorCode.Extended, FiscalPrinterConst.BadItemAmount);
                }
                if (PrinterState == FiscalPrinterState.FiscalReceipt)
                {
                    Print("TOTAL " + Amount(receiptTotal));
                }
                Pay(payment, description);
            }
        }

        public void PrintRecVoid(string description)
        {
            lock (fiscalLock)
            {
                Require(FiscalPrinterState.FiscalReceipt, FiscalPrinterState.FiscalReceiptTotal);
                receiptVoided = true;
                Print("VOID " + description);
                PrinterState = FiscalPrinterState.FiscalReceiptEnding;
            }
        }

        public void EndFiscalReceipt(bool printHeader)
        {
            lock (fiscalLock)
            {
                Require(FiscalPrinterState.FiscalReceiptEnding);
                if (receiptVoided)
                {
                    Count(FiscalData.FiscalReceiptVoid);
                    Count(FiscalData.NumberOfVoidedTransactions);
                }
                else
                {
                    Count(FiscalData.ReceiptNumber);
                    Count(FiscalData.FiscalReceipt);
                    foreach (KeyValuePair<FiscalTotalizer, decimal> tally in totalizers[FiscalTotalizerType.Receipt])
                    {
                        Add(FiscalTotalizerType.Day, tally.Key, tally.Value);
                        Add(FiscalTotalizerType.Grand, tally.Key, tally.Value);
                    }
                }
                foreach (string line in trailerLines.Where(l => !string.IsNullOrEmpty(l)))
                {
                    Print(line);
                }
                Print("END OF RECEIPT");
                lastReceipt = receipt;
                receipt = new List<string>();
                PrinterState = FiscalPrinterState.Monitor;
                if (printHeader)
                {
                    PrintHeader();
                }
            }
        }

        public void PrintDuplicateReceipt()
        {
            lock (fiscalLock)
            {
                Require(FiscalPrinterState.Monitor);
                if (!DuplicateReceipt || lastReceipt.Count == 0)
                {
                    throw new PosControlException("No receipt to duplicate.", ErrorCode.Illegal);
                }
                foreach (string line in lastReceipt.ToArray())
                {
                    Print("DUPLICATE " + line);
                }
            }
        }

        #endregion

        #region Documents, non-fiscal output, item lists, slips, training

        public void BeginNonFiscal() { Enter(FiscalPrinterState.NonFiscal, "NON FISCAL"); }
        public void EndNonFiscal() { Leave(FiscalPrinterState.NonFiscal, "END NON FISCAL"); }
        public void BeginFiscalDocument(int documentAmount) { Enter(FiscalPrinterState.FiscalDocument, "FISCAL DOCUMENT " + Amount(documentAmount)); }
        public void EndFiscalDocument() { Leave(FiscalPrinterState.FiscalDocument, "END FISCAL DOCUMENT"); Count(FiscalData.FiscalDocument); }
        /// <summary>
        /// The station argument is ignored. The fixed output goes to the same single output as
        /// every other line, whichever station is named.
        /// </summary>
        public void BeginFixedOutput(FiscalReceiptStation station, int documentType) { Enter(FiscalPrinterState.FixedOutput, "FIXED OUTPUT " + documentType); }
        public void EndFixedOutput() { Leave(FiscalPrinterState.FixedOutput, "END FIXED OUTPUT"); }
        public void BeginItemList(int vatId) { Enter(FiscalPrinterState.ItemList, "ITEM LIST VAT " + vatId); }
        public void EndItemList() { Leave(FiscalPrinterState.ItemList, "END ITEM LIST"); }

        /// <summary>
        /// The station argument is ignored. Text for the journal, receipt or slip all goes to one
        /// output, unlike a printer that routes it to the named station.
        /// </summary>
        public void PrintNormal(FiscalPrinterStations station, string data)
        {
            lock (fiscalLock)
            {
                Require(FiscalPrinterState.NonFiscal);
                Print(data);
            }
        }

        public void PrintFiscalDocumentLine(string documentLine)
        {
            lock (fiscalLock)
            {
                Require(FiscalPrinterState.FiscalDocument);
                Print(documentLine);
            }
        }

        public void PrintFixedOutput(int documentType, int lineNumber, string data)
        {
            lock (fiscalLock)
            {
                Require(FiscalPrinterState.FixedOutput);
                Print(lineNumber + " " + data);
            }
        }

        public void VerifyItem(string itemName, int vatId)
        {
            lock (fiscalLock)
            {
                Require(FiscalPrinterState.ItemList);
                Vat(vatId);
                Print(itemName + " VAT " + vatId);
            }
        }

        /// <summary>
        /// The timeout is ignored and no slip is waited for. The insertion and removal lines are
        /// printed at once and always succeed, unlike UnifiedPOS, where these calls wait up to the
        /// timeout for the slip.
        /// </summary>
        public void BeginInsertion(int timeout) { VerifyEnabled(); Print("SLIP INSERTED"); }
        public void EndInsertion() { VerifyEnabled(); }
        public void BeginRemoval(int timeout) { VerifyEnabled(); Print("SLIP REMOVED"); }
        public void EndRemoval() { VerifyEnabled(); }

        /// <summary>
        /// Training mode here only adds a prefix to printed lines in Print. Receipts still update
        /// the counters and add to the day and grand totalizers, whereas UnifiedPOS training mode
        /// leaves the fiscal memory untouched.
        /// </summary>
        public void BeginTraining()
        {
            lock (fiscalLock)
            {
                Require(FiscalPrinterState.Monitor);
                TrainingModeActive = true;
            }
        }

        public void EndTraining()
        {
            lock (fiscalLock)
            {
                Require(FiscalPrinterState.Monitor);
                TrainingModeActive = false;
            }
        }

        #endregion

        #region Reports

        public void PrintXReport() { Report("X REPORT"); }
        public void PrintPowerLossReport() { Report("POWER LOSS REPORT"); }
        /// <summary>
        /// The report type and start and end values appear only in the title line. As with the
        /// periodic totals report, the body from Report is just the current day and grand totals
        /// and receipt counts, not figures for the requested range.
        /// </summary>
        public void PrintReport(ReportType reportType, string startNum, string endNum) { Report(reportType + " REPORT " + startNum + "-" + endNum); }

        public void PrintPeriodicTotalsReport(DateTime date1, DateTime date2)
        {
            Report("PERIODIC TOTALS " + date1.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "-" + date2.ToString("yyyyMMdd", CultureInfo.InvariantCulture));
        }

        public void PrintZReport()
        {
            lock (fiscalLock)
            {
                Report("Z REPORT " + (Counter(FiscalData.ZReport) + 1));
                Count(FiscalData.ZReport);
                totalizers[FiscalTotalizerType.Day].Clear();
                counters.Remove(FiscalData.FiscalReceipt);
                counters.Remove(FiscalData.FiscalReceiptVoid);
            }
        }

        #endregion

        #region Data, totalizers, settings

        public FiscalDataItem GetData(FiscalData dataItem, int optArgs)
        {
            lock (fiscalLock)
            {
                VerifyEnabled();
                switch (dataItem)
                {
                    case FiscalData.CurrentTotal: return new FiscalDataItem(Amount(receiptTotal), optArgs);
                    case FiscalData.DailyTotal: return new FiscalDataItem(Amount(Total(FiscalTotalizerType.Day)), optArgs);
                    case FiscalData.GrandTotal: return new FiscalDataItem(Amount(Total(FiscalTotalizerType.Grand)), optArgs);
                    case FiscalData.Refund: return new FiscalDataItem(Amount(-Tallied(FiscalTotalizerType.Day, FiscalTotalizer.Refund)), optArgs);
                    case FiscalData.RefundVoid: return new FiscalDataItem(Amount(Tallied(FiscalTotalizerType.Day, FiscalTotalizer.RefundVoid)), optArgs);
                    case FiscalData.NotPaid: return new FiscalDataItem(Amount(Tallied(FiscalTotalizerType.Day, FiscalTotalizer.NotPaid)), optArgs);
                    case FiscalData.PrinterId: return new FiscalDataItem(DeviceName, optArgs);
                    case FiscalData.Firmware: return new FiscalDataItem(ServiceObjectVersion.ToString(), optArgs);
                    case FiscalData.LineCount: return new FiscalDataItem(receipt.Count.ToString(CultureInfo.InvariantCulture), optArgs);
                    case FiscalData.DescriptionLength: return new FiscalDataItem(DescriptionLength.ToString(CultureInfo.InvariantCulture), optArgs);
                    case FiscalData.NumberOfVatBlocks: return new FiscalDataItem(vatTable.Count.ToString(CultureInfo.InvariantCulture), optArgs);
                    default: return new FiscalDataItem(Counter(dataItem).ToString(CultureInfo.InvariantCulture), optArgs);
                }
            }
        }

        /// <summary>The totalizer of the current TotalizerType (Receipt, Day, Grand; Document as Receipt).</summary>
        public string GetTotalizer(int vatId, FiscalTotalizer optArgs)
        {
            lock (fiscalLock)
            {
                VerifyEnabled();
                FiscalTotalizerType type = TotalizerType == FiscalTotalizerType.Document ? FiscalTotalizerType.Receipt : TotalizerType;
                // vatId is ignored, and no method ever adds to the Vat or VatCategory totalizers,
                // so these read 0.00. Net gives the same value as Gross. A real printer keeps
                // totals per VAT rate.
                decimal value = optArgs == FiscalTotalizer.Gross || optArgs == FiscalTotalizer.Net ? Total(type) : Tallied(type, optArgs);
                return Amount(value);
            }
        }

        /// <summary>
        /// The printer clock is simulated as the host clock plus the offset that SetDate stored.
        /// </summary>
        public DateTime GetDate()
        {
            VerifyEnabled();
            return DateTime.Now + clockOffset;
        }

        public void SetDate(DateTime date)
        {
            lock (fiscalLock)
            {
                Require(FiscalPrinterState.Monitor);
                clockOffset = date - DateTime.Now;
            }
        }

        /// <summary>
        /// doubleWidth is ignored by both header and trailer setters, although CapDoubleWidth
        /// reports true. UnifiedPOS prints such a line double width.
        /// </summary>
        public void SetHeaderLine(int lineNumber, string text, bool doubleWidth) { SetLine(headerLines, lineNumber, text); }
        public void SetTrailerLine(int lineNumber, string text, bool doubleWidth) { SetLine(trailerLines, lineNumber, text); }

        public void SetPosId(string posId, string cashierId)
        {
            lock (fiscalLock)
            {
                Require(FiscalPrinterState.Monitor);
                Print("POS " + posId + " CASHIER " + cashierId);
            }
        }

        public void SetStoreFiscalId(string id)
        {
            lock (fiscalLock)
            {
                Require(FiscalPrinterState.Monitor);
                Print("STORE FISCAL ID " + id);
            }
        }

        public void SetCurrency(FiscalCurrency newCurrency)
        {
            lock (fiscalLock)
            {
                Require(FiscalPrinterState.Monitor);
                ActualCurrency = newCurrency;
            }
        }

        /// <summary>Stages one VAT rate (in hundredths of a percent); SetVatTable makes the staged rates current.</summary>
        public void SetVatValue(int vatId, string vatValue)
        {
            int rate;
            if (!int.TryParse(vatValue, NumberStyles.Integer, CultureInfo.InvariantCulture, out rate) || rate < 0)
            {
                throw new PosControlException("Bad VAT value " + vatValue + ".", ErrorCode.Extended, FiscalPrinterConst.BadVat);
            }
            lock (fiscalLock)
            {
                Require(FiscalPrinterState.Monitor);
                pendingVat[vatId] = rate;
            }
        }

        public void SetVatTable()
        {
            lock (fiscalLock)
            {
                Require(FiscalPrinterState.Monitor);
                foreach (KeyValuePair<int, int> rate in pendingVat)
                {
                    vatTable[rate.Key] = rate.Value;
                }
                pendingVat.Clear();
                Count(FiscalData.NumberOfVatBlocks);
            }
        }

        public int GetVatEntry(int vatId, int optArgs)
        {
            lock (fiscalLock)
            {
                VerifyEnabled();
                return Vat(vatId);
            }
        }

        public void ClearError()
        {
            VerifyEnabled();
            ErrorLevel = FiscalErrorLevel.None;
            ErrorString = "";
        }

        /// <summary>
        /// This method only checks the claim and discards nothing. In UnifiedPOS, ClearOutput
        /// discards buffered output.
        /// </summary>
        public void ClearOutput()
        {
            VerifyClaimed();
        }

        public void ResetPrinter()
        {
            lock (fiscalLock)
            {
                VerifyEnabled();
                if (PrinterState == FiscalPrinterState.FiscalReceipt || PrinterState == FiscalPrinterState.FiscalReceiptTotal)
                {
                    Print("VOID");
                    Count(FiscalData.FiscalReceiptVoid);
                }
                Count(FiscalData.NumberOfResetBlocks);
                PrinterState = FiscalPrinterState.Monitor;
            }
        }

        #endregion

        #region Helpers

        private void Require(params FiscalPrinterState[] states)
        {
            VerifyEnabled();
            if (!states.Contains(PrinterState))
            {
                throw new PosControlException("Not allowed while the printer is in state " + PrinterState + ".", ErrorCode.Extended, FiscalPrinterConst.WrongState);
            }
        }

        private void Enter(FiscalPrinterState state, string text)
        {
            lock (fiscalLock)
            {
                Require(FiscalPrinterState.Monitor);
                PrinterState = state;
                Print(text);
            }
        }

        private void Leave(FiscalPrinterState state, string text)
        {
            lock (fiscalLock)
            {
                Require(state);
                Print(text);
                PrinterState = FiscalPrinterState.Monitor;
            }
        }

        private void Report(string title)
        {
            lock (fiscalLock)
            {
                Require(FiscalPrinterState.Monitor);
                Print(title);
                Print("DAY TOTAL " + Amount(Total(FiscalTotalizerType.Day)));
                Print("GRAND TOTAL " + Amount(Total(FiscalTotalizerType.Grand)));
                Print("RECEIPTS " + Counter(FiscalData.FiscalReceipt) + " VOIDED " + Counter(FiscalData.FiscalReceiptVoid));
            }
        }

        /// <summary>The line's price: price itself, or unit price times quantity (in thousandths) when price is 0.</summary>
        private static decimal ItemPrice(decimal price, int quantity, decimal unitPrice)
        {
            return price != 0 || quantity == 0 ? price : Math.Round(unitPrice * quantity / 1000m, 2);
        }

        private void Item(string description, decimal price, int quantity, int vatInfo, string unitName, FiscalTotalizer totalizer)
        {
            lock (fiscalLock)
            {
                Require(FiscalPrinterState.FiscalReceipt);
                Vat(vatInfo);
                receiptTotal += price;
                lastItemPrice = price;
                Tally(totalizer, Math.Abs(price));
                Tally(FiscalTotalizer.Gross, price);
                string qty = quantity == 0 ? "" : " " + (quantity / 1000m).ToString("0.###", CultureInfo.InvariantCulture) + " " + unitName;
                Print(description + qty + " " + Amount(price));
            }
        }

        private void Adjust(FiscalAdjustment type, string description, decimal amount, bool isVoid, FiscalTotalizer discount, FiscalTotalizer surcharge)
        {
            bool percent = type == FiscalAdjustment.PercentageDiscount || type == FiscalAdjustment.PercentageSurcharge || type == FiscalAdjustment.CouponPercentageDiscount;
            bool isDiscount = type != FiscalAdjustment.AmountSurcharge && type != FiscalAdjustment.PercentageSurcharge;
            lock (fiscalLock)
            {
                Require(FiscalPrinterState.FiscalReceipt);
                decimal value = percent ? Math.Round(lastItemPrice * amount / 100m, 2) : amount;
                decimal change = (isDiscount ? -value : value) * (isVoid ? -1 : 1);
                receiptTotal += change;
                Tally(isDiscount ? discount : surcharge, value);
                Tally(FiscalTotalizer.Gross, change);
                Print((isVoid ? "VOID " : "") + description + " " + Amount(change));
            }
        }

        private void Package(FiscalAdjustmentType type, string description, List<VatInfo> vatAdjustments, bool isVoid)
        {
            decimal value = vatAdjustments.Sum(v => v.Amount);
            Adjust(type == FiscalAdjustmentType.Discount ? FiscalAdjustment.AmountDiscount : FiscalAdjustment.AmountSurcharge, description, value, isVoid,
                isVoid ? FiscalTotalizer.DiscountVoid : FiscalTotalizer.Discount, isVoid ? FiscalTotalizer.SurchargeVoid : FiscalTotalizer.Surcharge);
        }

        private void Pay(decimal payment, string description)
        {
            paid += payment;
            Print(description + " " + Amount(payment));
            if (paid >= receiptTotal)
            {
                ChangeDue = Amount(paid - receiptTotal);
                Print("CHANGE " + ChangeDue);
                PrinterState = FiscalPrinterState.FiscalReceiptEnding;
            }
            else
            {
                PrinterState = FiscalPrinterState.FiscalReceiptTotal;
            }
        }

        private void PrintHeader()
        {
            foreach (string line in headerLines.Where(l => !string.IsNullOrEmpty(l)))
            {
                Print(line);
            }
        }

        private void SetLine(string[] lines, int lineNumber, string text)
        {
            lock (fiscalLock)
            {
                Require(FiscalPrinterState.Monitor);
                if (lineNumber < 1 || lineNumber > lines.Length)
                {
                    throw new PosControlException("No line " + lineNumber + ".", ErrorCode.Illegal);
                }
                lines[lineNumber - 1] = text;
                Count(FiscalData.NumberOfHeaderBlocks);
            }
        }

        /// <summary>The rate of a VAT ID; 0 is the exempt rate.</summary>
        private int Vat(int vatId)
        {
            int rate;
            if (vatId != 0 && !vatTable.TryGetValue(vatId, out rate))
            {
                throw new PosControlException("No VAT rate " + vatId + ".", ErrorCode.Extended, FiscalPrinterConst.BadVat);
            }
            return vatId == 0 ? 0 : vatTable[vatId];
        }

        private void Tally(FiscalTotalizer totalizer, decimal amount)
        {
            Add(FiscalTotalizerType.Receipt, totalizer, amount);
        }

        private void Add(FiscalTotalizerType type, FiscalTotalizer totalizer, decimal amount)
        {
            decimal value;
            totalizers[type].TryGetValue(totalizer, out value);
            totalizers[type][totalizer] = value + amount;
        }

        private decimal Tallied(FiscalTotalizerType type, FiscalTotalizer totalizer)
        {
            decimal value;
            totalizers[type].TryGetValue(totalizer, out value);
            return value;
        }

        private decimal Total(FiscalTotalizerType type)
        {
            return Tallied(type, FiscalTotalizer.Gross);
        }

        private int Counter(FiscalData data)
        {
            int value;
            counters.TryGetValue(data, out value);
            return value;
        }

        private void Count(FiscalData data)
        {
            counters[data] = Counter(data) + 1;
        }

        private static string Amount(decimal amount)
        {
            return amount.ToString("0.00", CultureInfo.InvariantCulture);
        }

        /// <summary>One printed line: kept with the receipt, appended to the output now, or later in AsyncMode.</summary>
        private void Print(string line)
        {
            string text = (TrainingModeActive ? "[TRAINING] " : "") + line;
            receipt.Add(text);
            if (AsyncMode)
            {
                outputId = QueueOutput(() => WriteOutput(text));
            }
            else
            {
                WriteOutput(text);
            }
        }

        #endregion
    }
}
