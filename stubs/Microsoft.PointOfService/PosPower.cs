// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated power supply with a battery.
// Each line appended to devices/PosPower.in while the device is enabled is one change: a power
// source name (AC, Battery, Backup) or a battery level in percent. Either raises the matching
// UnifiedPOS StatusUpdateEvent; ShutdownPos, RestartPos, StandbyPos and SuspendPos append what
// they do to devices/PosPower.out. A full battery lasts BatterySeconds.
using System;
using OpenPOS.Extension;

namespace Microsoft.PointOfService
{
    public enum PowerSource
    {
        NotApplicable = 1,
        AC = 2,
        Battery = 3,
        Backup = 4,
    }

    public enum SystemStateChangeReason
    {
        Request = 1,
        Cooperation = 2,
        Unknown = 3,
    }

    public class PosPower : PosDevice, IPosPower116
    {
        /// <summary>UnifiedPOS StatusUpdateEvent values of the POSPower device.</summary>
        public const int StatusBatteryLow = 19;
        public const int StatusBatteryCritical = 20;
        public const int StatusBatteryCapacityRemaining = 21;
        public const int StatusPowerSource = 27;

        /// <summary>How long a full battery lasts, in seconds.</summary>
        public const int BatterySeconds = 3600;

        private int batteryCapacityRemaining = 100;
        private PowerSource powerSource = PowerSource.AC;

        public PosPower()
        {
            BatteryLowThreshold = 20;
            BatteryCriticallyLowThreshold = 5;
        }

        /// <summary>POSPower is a sharable device: it can be enabled without a claim.</summary>
        protected override bool Exclusive { get { return false; } }

        public bool CapFanAlarm { get { return false; } }
        public bool CapHeatAlarm { get { return false; } }
        public bool CapQuickCharge { get { return false; } }
        public bool CapShutdownPos { get { return true; } }
        public bool CapRestartPos { get { return true; } }
        public bool CapStandbyPos { get { return true; } }
        public bool CapSuspendPos { get { return true; } }
        public int CapUpsChargeState { get { return 0; } }
        public bool CapBatteryCapacityRemaining { get { return true; } }
        public bool CapVariableBatteryCriticallyLowThreshold { get { return true; } }
        public bool CapVariableBatteryLowThreshold { get { return true; } }
        public bool CapBatteryCapacityRemainingInSeconds { get { return true; } }
        public bool CapChargeTime { get { return true; } }
        public bool CapVariableBatteryCriticallyLowThresholdInSeconds { get { return true; } }
        public bool CapVariableBatteryLowThresholdInSeconds { get { return true; } }

        public int EnforcedShutdownDelayTime { get; set; }
        public int PowerFailDelayTime { get { return 0; } }
        public bool QuickChargeMode { get { return false; } }
        public int QuickChargeTime { get { return 0; } }
        public int UpsChargeState { get { return 0; } }

        public int BatteryLowThreshold { get; set; }
        public int BatteryCriticallyLowThreshold { get; set; }

        public int BatteryLowThresholdInSeconds
        {
            get { return BatteryLowThreshold * BatterySeconds / 100; }
            set { BatteryLowThreshold = value * 100 / BatterySeconds; }
        }

        public int BatteryCriticallyLowThresholdInSeconds
        {
            get { return BatteryCriticallyLowThreshold * BatterySeconds / 100; }
            set { BatteryCriticallyLowThreshold = value * 100 / BatterySeconds; }
        }

        public int BatteryCapacityRemaining { get { VerifyOpen(); return batteryCapacityRemaining; } }

        public int BatteryCapacityRemainingInSeconds { get { return BatteryCapacityRemaining * BatterySeconds / 100; } }

        /// <summary>Seconds until the battery is full again, charging at the rate it drains.</summary>
        public int ChargeTime { get { return (100 - BatteryCapacityRemaining) * BatterySeconds / 100; } }

        public PowerSource PowerSource { get { VerifyOpen(); return powerSource; } }

        public void ShutdownPos()
        {
            VerifyEnabled();
            WriteOutput("ShutdownPOS");
        }

        public void RestartPos()
        {
            VerifyEnabled();
            WriteOutput("RestartPOS");
        }

        public void StandbyPos(SystemStateChangeReason reason)
        {
            VerifyEnabled();
            WriteOutput("StandbyPOS " + reason);
        }

        public void SuspendPos(SystemStateChangeReason reason)
        {
            VerifyEnabled();
            WriteOutput("SuspendPOS " + reason);
        }

        protected override void OnInput(string line)
        {
            PowerSource source;
            int level;
            if (Enum.TryParse(line.Trim(), true, out source) && !int.TryParse(line.Trim(), out level))
            {
                powerSource = source;
                QueueStatusUpdate(StatusPowerSource);
            }
            else if (int.TryParse(line.Trim(), out level) && level >= 0 && level <= 100)
            {
                batteryCapacityRemaining = level;
                QueueStatusUpdate(StatusBatteryCapacityRemaining);
                if (level <= BatteryCriticallyLowThreshold)
                {
                    QueueStatusUpdate(StatusBatteryCritical);
                }
                else if (level <= BatteryLowThreshold)
                {
                    QueueStatusUpdate(StatusBatteryLow);
                }
            }
        }
    }
}
