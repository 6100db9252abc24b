// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated scale weighing in kilograms.
// Each line appended to devices/Scale.in while the device is enabled is the gross weight now on
// the scale, as a decimal number (for example 1.250). ReadWeight returns the net weight (gross
// less zero offset and TareWeight); in AsyncMode it returns at once and a DataEvent follows whose
// Status is the net weight in thousandths. SalesPrice is the net weight times UnitPrice.
// DisplayText appends to devices/Scale.out.
using System;
using System.Globalization;
using System.Threading;

namespace Microsoft.PointOfService
{
    public enum WeightUnit
    {
        Gram = 1,
        Kilogram = 2,
        Ounce = 3,
        Pound = 4,
    }

    public enum StatusNotify
    {
        Disabled = 1,
        Enabled = 2,
    }

    /// <summary>A live weight and the tare it was taken with, both in thousandths of WeightUnit.</summary>
    public class WeightTareInfo
    {
        public WeightTareInfo(int weightData, int tare)
        {
            WeightData = weightData;
            Tare = tare;
        }

        public int WeightData { get; private set; }
        public int Tare { get; private set; }
    }

    public class Scale : PosDevice
    {
        /// <summary>UnifiedPOS extended error of a weight above MaximumWeight.</summary>
        public const int ExtendedOverweight = 201;

        /// <summary>UnifiedPOS StatusUpdateEvent values of the scale.</summary>
        public const int StatusStableWeight = 11;
        public const int StatusWeightZero = 13;
        public const int StatusWeightOverweight = 14;
        public const int StatusWeightUnderZero = 16;

        private readonly object pan = new object();
        private decimal gross;
        private decimal zeroOffset;
        private decimal salesPrice;
        private int priceCalculationMode;

        public Scale()
        {
            StatusNotify = StatusNotify.Disabled;
        }

        public bool CapDisplay { get { return true; } }
        public bool CapDisplayText { get { return true; } }
        public bool CapFreezeValue { get { return false; } }
        public bool CapPriceCalculating { get { return true; } }
        public bool CapReadLiveWeightWithTare { get { return true; } }
        public bool CapSetUnitPriceWithWeightUnit { get { return true; } }
        public bool CapSpecialTare { get { return false; } }
        public bool CapStatusUpdate { get { return true; } }
        public bool CapTarePriority { get { return false; } }
        public bool CapTareWeight { get { return true; } }
        public bool CapZeroScale { get { return true; } }

        public int MaxDisplayTextChars { get { return 20; } }
        public decimal MaximumWeight { get { return 15m; } }
        public decimal MinimumWeight { get { return 0.04m; } }
        public WeightUnit WeightUnit { get { return WeightUnit.Kilogram; } }

        public bool AsyncMode { get; set; }
        public StatusNotify StatusNotify { get; set; }
        public decimal TareWeight { get; set; }
        public decimal UnitPrice { get; set; }
        public decimal SalesPrice { get { VerifyOpen(); return salesPrice; } }

        /// <summary>The net weight on the scale now.</summary>
        public decimal ScaleLiveWeight { get { VerifyEnabled(); return Net(); } }

        /// <summary>Waits up to timeout milliseconds (-1: for ever) for a weight on the scale and returns it net.</summary>
        public decimal ReadWeight(int timeout)
        {
            VerifyEnabled();
            if (!AsyncMode)
            {
                return Weigh(timeout);
            }
            ThreadPool.QueueUserWorkItem(_ =>
            {
                try
                {
                    decimal weight = Weigh(timeout);
                    QueueData((int)(weight * 1000), () => { });
                }
                catch (PosControlException e)
                {
                    QueueInputError(e.ErrorCode, e.ErrorCodeExtended);
                }
            });
            return 0;
        }

        /// <summary>
        /// This stub ignores the weightData, tare and timeout arguments: it returns at once with a
        /// new object holding the net live weight and TareWeight in thousandths. UnifiedPOS
        /// readLiveWeightWithTare instead waits up to timeout and hands both values back through
        /// its weightData and tare parameters.
        /// </summary>
        public WeightTareInfo ReadLiveWeightWithTare(int weightData, int tare, int timeout)
        {
            VerifyEnabled();
            return new WeightTareInfo((int)(Net() * 1000), (int)(TareWeight * 1000));
        }

        /// <summary>The gross weight now on the scale becomes its zero.</summary>
        public void ZeroScale()
        {
            VerifyEnabled();
            lock (pan)
            {
                zeroOffset = gross;
            }
        }

        public void DisplayText(string data)
        {
            VerifyEnabled();
            if (data.Length > MaxDisplayTextChars)
            {
                throw new PosControlException("The text is longer than MaxDisplayTextChars.", ErrorCode.Illegal);
            }
            WriteOutput("Display: " + data);
        }

        public void SetPriceCalculationMode(int mode)
        {
            VerifyEnabled();
            priceCalculationMode = mode;
        }

        /// <summary>Sets UnitPrice from a price per weightNumerator/weightDenominator of weightUnit.</summary>
        public void SetUnitPriceWithWeightUnit(decimal unitPrice, WeightUnit weightUnit, int weightNumerator, int weightDenominator)
        {
            VerifyEnabled();
            if (weightNumerator <= 0 || weightDenominator <= 0)
            {
                throw new PosControlException("The weight ratio must be positive.", ErrorCode.Illegal);
            }
            decimal kilograms = weightUnit == WeightUnit.Gram ? 0.001m
                : weightUnit == WeightUnit.Ounce ? 0.028349523125m
                : weightUnit == WeightUnit.Pound ? 0.45359237m
                : 1m;
            UnitPrice = Math.Round(unitPrice / (kilograms * weightNumerator / weightDenominator), 4);
        }

        public void FreezeValue(int item, bool freeze)
        {
            VerifyEnabled();
            throw new PosControlException("The scale can't freeze values.", ErrorCode.Illegal);
        }

        public void SetSpecialTare(int mode, int data)
        {
            VerifyEnabled();
            throw new PosControlException("The scale has no special tare.", ErrorCode.Illegal);
        }

        public void SetTarePriority(int priority)
        {
            VerifyEnabled();
            throw new PosControlException("The scale has no tare priority.", ErrorCode.Illegal);
        }

        protected override void OnInput(string line)
        {
            decimal weight;
            if (!decimal.TryParse(line.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out weight))
            {
                QueueInputError(ErrorCode.Failure, 0);
                return;
            }
            lock (pan)
            {
                gross = weight;
                Monitor.PulseAll(pan);
            }
            if (StatusNotify == StatusNotify.Enabled)
            {
                decimal net = Net();
                QueueStatusUpdate(net > MaximumWeight ? StatusWeightOverweight : net < 0 ? StatusWeightUnderZero
                    : net == 0 ? StatusWeightZero : StatusStableWeight);
            }
        }

        private decimal Net()
        {
            lock (pan)
            {
                return gross - zeroOffset - TareWeight;
            }
        }

        private decimal Weigh(int timeout)
        {
            DateTime limit = timeout < 0 ? DateTime.MaxValue : DateTime.Now.AddMilliseconds(timeout);
            lock (pan)
            {
                while (gross - zeroOffset < MinimumWeight)
                {
                    TimeSpan left = limit - DateTime.Now;
                    if (left <= TimeSpan.Zero)
                    {
                        throw new PosControlException("No weight on the scale.", ErrorCode.Timeout);
                    }
                    Monitor.Wait(pan, left > TimeSpan.FromSeconds(1) ? TimeSpan.FromSeconds(1) : left);
                }
                if (gross - zeroOffset > MaximumWeight)
                {
                    throw new PosControlException("The weight is above MaximumWeight.", ErrorCode.Extended, ExtendedOverweight);
                }
                decimal net = Net();
                salesPrice = Math.Round(net * UnitPrice, 2);
                return net;
            }
        }
    }
}
