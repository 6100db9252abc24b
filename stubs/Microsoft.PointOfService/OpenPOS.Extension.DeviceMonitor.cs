// Stand-in for the OpenPOS.Extension library (an outside extension to POS for .NET, not this
// product's own): the DeviceMonitor interface of UnifiedPOS 1.16 and its value types, only the
// members the DeviceMonitor service calls.
using UnifiedPOS.DeviceMonitor.V1_4;

namespace OpenPOS.Extension
{
    public interface IDeviceMonitor116
    {
        DeviceDataValue DeviceData { get; }
        DeviceInfoValue[] DeviceList { get; }
        MonitoringDeviceValue[] MonitoringDeviceList { get; }
        void AddMonitoringDevice(string deviceID, MonitoringModeType monitoringMode, int boundary, int subBoundary, int intervalTime);
        void ClearMonitoringDevice();
        void DeleteMonitoringDevice(string deviceID);
        int GetDeviceValue(string deviceID);
    }

    public class DeviceDataValue
    {
        public string Id { get; set; }
        public int Value { get; set; }
    }

    public class DeviceInfoValue
    {
        public string Id { get; set; }
        public string Type { get; set; }
        public string Unit { get; set; }
        public int Coefficient { get; set; }
    }

    public class MonitoringDeviceValue
    {
        public string Id { get; set; }
        public MonitoringModeType MonitoringMode { get; set; }
        public int Boundary { get; set; }
        public int SubBoundary { get; set; }
        public int IntervalTime { get; set; }
    }
}
