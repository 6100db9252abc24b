// Stand-in for POS for .NET (Microsoft.PointOfService): lists one simulated device for each
// device class this stand-in holds; its service object name is the device type name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.PointOfService
{
    public class DeviceInfo
    {
        internal DeviceInfo(Type deviceClass)
        {
            DeviceClass = deviceClass;
            Type = deviceClass.Name;
            ServiceObjectName = deviceClass.Name;
            Description = "Simulated " + deviceClass.Name;
        }

        internal Type DeviceClass { get; private set; }
        public string Type { get; private set; }
        public string ServiceObjectName { get; private set; }
        public string Description { get; private set; }
    }

    public class DeviceCollection : IEnumerable<DeviceInfo>
    {
        private readonly List<DeviceInfo> items;

        internal DeviceCollection(IEnumerable<DeviceInfo> items) { this.items = items.ToList(); }

        public int Count { get { return items.Count; } }
        public DeviceInfo this[int index] { get { return items[index]; } }
        public IEnumerator<DeviceInfo> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
    }

    public class PosExplorer
    {
        /// <summary>
        /// The real PosExplorer finds the service objects installed on the machine, while this stub
        /// builds its list once, from the public non-abstract PosDevice classes in its own
        /// assembly, with no configuration involved.
        /// </summary>
        private static readonly DeviceInfo[] devices = typeof(PosDevice).Assembly.GetTypes()
            .Where(t => t.IsPublic && !t.IsAbstract && typeof(PosDevice).IsAssignableFrom(t))
            .Select(t => new DeviceInfo(t)).ToArray();

        public DeviceCollection GetDevices()
        {
            return new DeviceCollection(devices);
        }

        public DeviceCollection GetDevices(string type)
        {
            return new DeviceCollection(devices.Where(d => string.Equals(d.Type, type, StringComparison.OrdinalIgnoreCase)));
        }

        /// <summary>The device of this type whose service object name is the given name, or null.</summary>
        public DeviceInfo GetDevice(string type, string logicalName)
        {
            return GetDevices(type).FirstOrDefault(d => string.Equals(d.ServiceObjectName, logicalName, StringComparison.OrdinalIgnoreCase));
        }

        public DeviceInfo GetDevice(string type)
        {
            return GetDevices(type).FirstOrDefault();
        }

        public PosDevice CreateInstance(DeviceInfo device)
        {
            if (device == null)
            {
                throw new PosLibraryException("No device to create.");
            }
            return (PosDevice)Activator.CreateInstance(device.DeviceClass);
        }
    }

    public class PosLibraryException : PosException
    {
        public PosLibraryException(string message) : base(message) { }
    }
}
