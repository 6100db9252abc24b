// Stand-in for the OpenPOS.Extension library (an outside extension to POS for .NET, not this
// product's own): the UnifiedPOS 1.15 additions of the ElectronicValueRW, only the members the
// ElectronicValueRW service calls.
using Microsoft.PointOfService;
using CATLogs = UnifiedPOS.ElectronicValueRW.V1_4.CATLogs;
using PaymentCondition = UnifiedPOS.ElectronicValueRW.V1_4.PaymentCondition;

namespace OpenPOS.Extension
{
    public interface IElectronicValueRW115
    {
        bool CapAuthorizeCompletion { get; }
        bool CapAuthorizePreSales { get; }
        bool CapAuthorizeRefund { get; }
        bool CapAuthorizeVoid { get; }
        bool CapAuthorizeVoidPreSales { get; }
        bool CapCashDeposit { get; }
        bool CapCenterResultCode { get; }
        bool CapCheckCard { get; }
        CATLogs CapDailyLog { get; }
        bool CapInstallments { get; }
        bool CapPaymentDetail { get; }
        bool CapTaxOthers { get; }
        bool CapTransactionNumber { get; }
        string CardCompanyId { get; }
        string CenterResultCode { get; }
        string DailyLog { get; }
        PaymentCondition PaymentCondition { get; }
        string PaymentDetail { get; }
        PaymentMedia PaymentMedia { get; set; }
        string SlipNumber { get; }
        string TransactionNumber { get; }
    }
}
