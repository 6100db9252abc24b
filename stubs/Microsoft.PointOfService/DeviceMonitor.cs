// Stand-in for POS for .NET (Microsoft.PointOfService): a simulated device monitor. Each line
// appended to devices/DeviceMonitor.in while the device is enabled reports one monitored device's
// value, as "<device id>:<value>"; a device first seen that way joins DeviceList. A value that meets
// the condition of a monitoring entry (AddMonitoringDevice) sets DeviceData and raises a
// StatusUpdateEvent whose status is that value.
using System;
using System.Collections.Generic;
using System.Linq;
using OpenPOS.Extension;
using MonitoringModeType = UnifiedPOS.DeviceMonitor.V1_4.MonitoringModeType;

namespace Microsoft.PointOfService
{
    /// <summary>
    /// Monitoring conditions are tested only when an input line arrives, since this stub runs no
    /// timer: the IntervalTime of a monitoring entry is stored but never used, unlike UnifiedPOS,
    /// where it sets how often the monitored device is sampled.
    /// </summary>
    public class DeviceMonitor : PosDevice, IDeviceMonitor116
    {
        private readonly object valuesLock = new object();
        private readonly Dictionary<string, int> values = new Dictionary<string, int>();
        private readonly List<MonitoringDeviceValue> monitoring = new List<MonitoringDeviceValue>();
        private DeviceDataValue deviceData = new DeviceDataValue { Id = "", Value = 0 };

        /// <summary>
        /// OutputId is fixed at 0 and ClearOutput below only checks the claim, because this stub
        /// queues no output.
        /// </summary>
        public int OutputId { get { VerifyOpen(); return 0; } }

        public void ClearOutput()
        {
            VerifyClaimed();
        }

        public void ClearInputProperties()
        {
            VerifyOpen();
            deviceData = new DeviceDataValue { Id = "", Value = 0 };
        }

        public DeviceDataValue DeviceData { get { VerifyOpen(); return deviceData; } }

        public DeviceInfoValue[] DeviceList
        {
            get
            {
                VerifyOpen();
                lock (valuesLock)
                {
                    return values.Keys.Select(id => new DeviceInfoValue { Id = id, Type = "Numeric", Unit = "", Coefficient = 1 }).ToArray();
                }
            }
        }

        public MonitoringDeviceValue[] MonitoringDeviceList
        {
            get { VerifyOpen(); lock (valuesLock) { return monitoring.ToArray(); } }
        }

        public void AddMonitoringDevice(string deviceID, MonitoringModeType monitoringMode, int boundary, int subBoundary, int intervalTime)
        {
            VerifyEnabled();
            lock (valuesLock)
            {
                if (!values.ContainsKey(deviceID))
                {
                    throw new PosControlException("Device " + deviceID + " is not in DeviceList.", ErrorCode.Illegal);
                }
                monitoring.RemoveAll(m => m.Id == deviceID);
                monitoring.Add(new MonitoringDeviceValue { Id = deviceID, MonitoringMode = monitoringMode, Boundary = boundary, SubBoundary = subBoundary, IntervalTime = intervalTime });
            }
        }

        public void ClearMonitoringDevice()
        {
            VerifyEnabled();
            lock (valuesLock)
            {
                monitoring.Clear();
            }
        }

        public void DeleteMonitoringDevice(string deviceID)
        {
            VerifyEnabled();
            lock (valuesLock)
            {
                if (monitoring.RemoveAll(m => m.Id == deviceID) == 0)
                {
                    throw new PosControlException("Device " + deviceID + " is not monitored.", ErrorCode.Illegal);
                }
            }
        }

        public int GetDeviceValue(string deviceID)
        {
            VerifyEnabled();
            lock (valuesLock)
            {
                int value;
                if (!values.TryGetValue(deviceID, out value))
                {
                    throw new PosControlException("Device " + deviceID + " is not in DeviceList.", ErrorCode.Illegal);
                }
                return value;
            }
        }

        protected override void OnInput(string line)
        {
            int colon = line.LastIndexOf(':');
            int value;
            if (colon <= 0 || !int.TryParse(line.Substring(colon + 1).Trim(), out value))
            {
                return;
            }
            string id = line.Substring(0, colon).Trim();
            lock (valuesLock)
            {
                int previous;
                values.TryGetValue(id, out previous);
                values[id] = value;
                foreach (MonitoringDeviceValue entry in monitoring.Where(m => m.Id == id))
                {
                    if (Meets(entry, previous, value))
                    {
                        deviceData = new DeviceDataValue { Id = id, Value = value };
                        QueueStatusUpdate(value);
                    }
                }
            }
        }

        /// <summary>Whether the change from previous to value meets the entry's monitoring condition.</summary>
        private static bool Meets(MonitoringDeviceValue entry, int previous, int value)
        {
            int low = Math.Min(entry.Boundary, entry.SubBoundary);
            int high = Math.Max(entry.Boundary, entry.SubBoundary);
            switch (entry.MonitoringMode)
            {
                case MonitoringModeType.Update:
                    return value != previous;
                case MonitoringModeType.Straddled:
                    return (previous < entry.Boundary) != (value < entry.Boundary);
                case MonitoringModeType.High:
                    return previous <= entry.Boundary && value > entry.Boundary;
                case MonitoringModeType.Low:
                    return previous >= entry.Boundary && value < entry.Boundary;
                case MonitoringModeType.WithinRange:
                    return (previous < low || previous > high) && value >= low && value <= high;
                case MonitoringModeType.OutOfRange:
                    return previous >= low && previous <= high && (value < low || value > high);
                default:
                    return true;
            }
        }
    }
}
