// Stand-in for OpenPOS.Extension, the outside extension interface of UnifiedPOS 1.16 devices that
// POS for .NET lacks: the POSPower members the 041 service calls.
namespace OpenPOS.Extension
{
    public interface IPosPower116
    {
        int BatteryCapacityRemainingInSeconds { get; }
        int BatteryCriticallyLowThresholdInSeconds { get; set; }
        int BatteryLowThresholdInSeconds { get; set; }
        bool CapBatteryCapacityRemainingInSeconds { get; }
        bool CapChargeTime { get; }
        bool CapVariableBatteryCriticallyLowThresholdInSeconds { get; }
        bool CapVariableBatteryLowThresholdInSeconds { get; }
        int ChargeTime { get; }
    }
}
