// Stand-in for POS for .NET (Microsoft.PointOfService): the CAT enums the ElectronicValueRW also
// uses, with the library's UnifiedPOS numbers.
using System;

namespace Microsoft.PointOfService
{
    [Flags]
    public enum CatLogs
    {
        None = 0,
        Reporting = 1,
        Settlement = 2,
        ReportingSettlement = 3,
    }

    public enum PaymentMedia
    {
        Unspecified = 0,
        Credit = 1,
        Debit = 2,
        ElectronicMoney = 3,
    }

    public enum CreditTransactionType
    {
        Sales = 10,
        Void = 20,
        Refund = 21,
        VoidPreSales = 29,
        Completion = 30,
        PreSales = 40,
        CheckCard = 50,
        CashDeposit = 60,
    }
}
