// Stand-in for POS for .NET (Microsoft.PointOfService): the common device state machine of
// UnifiedPOS (Open, Claim, Enable, Release, Close), event delivery, and the simulated hardware:
// input devices read lines appended to devices/<DeviceType>.in in the working folder, output
// devices append what they do to devices/<DeviceType>.out.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace Microsoft.PointOfService
{
    public abstract class PosCommon
    {
        private static readonly Dictionary<string, PosCommon> claimedBy = new Dictionary<string, PosCommon>();

        private readonly object eventLock = new object();
        private readonly List<PendingEvent> pendingEvents = new List<PendingEvent>();
        private readonly Dictionary<string, object> statistics = new Dictionary<string, object>();
        private bool deviceEnabled;
        private bool freezeEvents;
        private bool dataEventEnabled;
        private PowerNotification powerNotify;
        private string firmware = "";
        private int outputId;
        private Thread eventThread;
        private Thread inputThread;

        public event DirectIOEventHandler DirectIOEvent;
        public event StatusUpdateEventHandler StatusUpdateEvent;

        protected PosCommon()
        {
            State = ControlState.Closed;
            CheckHealthText = "";
        }

        /// <summary>The device type, also the name of its input and output files.</summary>
        public virtual string DeviceTypeName { get { return GetType().Name; } }

        public ControlState State { get; private set; }
        public bool Claimed { get; private set; }
        public string CheckHealthText { get; private set; }
        public string DeviceName { get { return DeviceTypeName; } }
        public string DeviceDescription { get { return "Simulated " + DeviceTypeName; } }
        public string ServiceObjectDescription { get { return "Stand-in service object for " + DeviceTypeName; } }
        public Version ServiceObjectVersion { get { return new Version(1, 14, 0); } }
        public virtual PowerReporting CapPowerReporting { get { return PowerReporting.Standard; } }
        public bool CapStatisticsReporting { get { return true; } }
        public bool CapUpdateStatistics { get { return true; } }
        public bool CapCompareFirmwareVersion { get { return true; } }
        public bool CapUpdateFirmware { get { return true; } }

        /// <summary>Exclusive devices must be claimed before they are enabled.</summary>
        protected virtual bool Exclusive { get { return true; } }

        public bool DeviceEnabled
        {
            get { VerifyOpen(); return deviceEnabled; }
            set
            {
                VerifyOpen();
                if (Exclusive && !Claimed)
                {
                    throw new PosControlException("Device not claimed.", ErrorCode.NotClaimed);
                }
                deviceEnabled = value;
            }
        }

        public bool FreezeEvents
        {
            get { VerifyOpen(); return freezeEvents; }
            set { VerifyOpen(); freezeEvents = value; PulseEvents(); }
        }

        public PowerNotification PowerNotify
        {
            get { VerifyOpen(); return powerNotify; }
            set
            {
                VerifyOpen();
                if (deviceEnabled || (value == PowerNotification.Enabled && CapPowerReporting == PowerReporting.None))
                {
                    throw new PosControlException("PowerNotify can't be changed now.", ErrorCode.Illegal);
                }
                powerNotify = value;
            }
        }

        public PowerState PowerState
        {
            get
            {
                return State != ControlState.Closed && deviceEnabled && powerNotify == PowerNotification.Enabled
                    ? PowerState.Online : PowerState.Unknown;
            }
        }

        public virtual void Open()
        {
            if (State != ControlState.Closed)
            {
                throw new PosControlException("Device already open.", ErrorCode.Illegal);
            }
            State = ControlState.Idle;
            eventThread = new Thread(DeliverEvents) { IsBackground = true, Name = DeviceTypeName + " events" };
            eventThread.Start();
            inputThread = new Thread(ReadInput) { IsBackground = true, Name = DeviceTypeName + " input" };
            inputThread.Start(InputPosition());
        }

        public virtual void Close()
        {
            VerifyOpen();
            if (Claimed)
            {
                Release();
            }
            State = ControlState.Closed;
            lock (eventLock)
            {
                pendingEvents.Clear();
                Monitor.PulseAll(eventLock);
            }
        }

        public virtual void Claim(int timeout)
        {
            VerifyOpen();
            DateTime limit = timeout < 0 ? DateTime.MaxValue : DateTime.Now.AddMilliseconds(timeout);
            lock (claimedBy)
            {
                PosCommon holder;
                while (claimedBy.TryGetValue(DeviceTypeName, out holder) && holder != this)
                {
                    TimeSpan left = limit - DateTime.Now;
                    if (left <= TimeSpan.Zero)
                    {
                        throw new PosControlException("Device claimed by another instance.", ErrorCode.Timeout);
                    }
                    Monitor.Wait(claimedBy, left > TimeSpan.FromSeconds(1) ? TimeSpan.FromSeconds(1) : left);
                }
                claimedBy[DeviceTypeName] = this;
                Claimed = true;
            }
        }

        public virtual void Release()
        {
            VerifyOpen();
            if (!Claimed)
            {
                throw new PosControlException("Device not claimed.", ErrorCode.Illegal);
            }
            deviceEnabled = false;
            lock (claimedBy)
            {
                claimedBy.Remove(DeviceTypeName);
                Claimed = false;
                Monitor.PulseAll(claimedBy);
            }
        }

        public void CheckHealth(HealthCheckLevel level)
        {
            VerifyEnabled();
            // No test is run, whatever the level: only the text is set. In UnifiedPOS, the level
            // selects an internal, external or interactive test of the device.
            CheckHealthText = level + " check: " + DeviceTypeName + " answers";
        }

        public DirectIOData DirectIO(int command, int data, object obj)
        {
            // The command is ignored and data and obj come straight back. A real service object
            // hands the command to device-specific code.
            VerifyClaimed();
            return new DirectIOData(data, obj);
        }

        public CompareFirmwareResult CompareFirmwareVersion(string firmwareFileName)
        {
            VerifyEnabled();
            return File.ReadAllText(firmwareFileName) == firmware ? CompareFirmwareResult.Same : CompareFirmwareResult.Different;
        }

        public void UpdateFirmware(string firmwareFileName)
        {
            VerifyEnabled();
            // The file's text is only stored for CompareFirmwareVersion, at once and on the
            // calling thread. In UnifiedPOS, UpdateFirmware runs asynchronously and reports its
            // progress through StatusUpdateEvents.
            firmware = File.ReadAllText(firmwareFileName);
        }

        public string RetrieveStatistics() { return RetrieveStatistics(StatisticCategories.All); }
        /// <summary>
        /// The category is ignored and every statistic stored so far is returned. UnifiedPOS
        /// returns only the statistics of the given category.
        /// </summary>
        public string RetrieveStatistics(StatisticCategories category) { return RetrieveStatistics(statistics.Keys.ToArray()); }
        public string RetrieveStatistic(string name) { return RetrieveStatistics(new[] { name }); }

        public string RetrieveStatistics(string[] names)
        {
            VerifyEnabled();
            StringBuilder xml = new StringBuilder("<UPOSStat>");
            foreach (string name in names)
            {
                object value;
                statistics.TryGetValue(name, out value);
                xml.AppendFormat("<Statistic><Name>{0}</Name><Value>{1}</Value></Statistic>", name, value ?? 0);
            }
            return xml.Append("</UPOSStat>").ToString();
        }

        public void ResetStatistics() { ResetStatistics(statistics.Keys.ToArray()); }
        /// <summary>
        /// The category is ignored here too, so every stored statistic is reset to zero.
        /// </summary>
        public void ResetStatistics(StatisticCategories category) { ResetStatistics(); }
        public void ResetStatistic(string name) { ResetStatistics(new[] { name }); }

        public void ResetStatistics(string[] names)
        {
            VerifyEnabled();
            foreach (string name in names)
            {
                statistics[name] = 0;
            }
        }

        public void UpdateStatistic(string name, object value) { UpdateStatistics(new[] { new Statistic(name, value) }); }

        public void UpdateStatistics(StatisticCategories category, object value)
        {
            // The category is ignored: value goes to every statistic already stored. A name that
            // has never been stored is not added by this overload.
            UpdateStatistics(statistics.Keys.Select(name => new Statistic(name, value)).ToArray());
        }

        public void UpdateStatistics(Statistic[] values)
        {
            VerifyEnabled();
            foreach (Statistic statistic in values)
            {
                statistics[statistic.Name] = statistic.Value;
            }
        }

        #region State rules for the device classes

        protected void VerifyOpen()
        {
            if (State == ControlState.Closed)
            {
                throw new PosControlException("Device not open.", ErrorCode.Closed);
            }
        }

        protected void VerifyClaimed()
        {
            VerifyOpen();
            if (Exclusive && !Claimed)
            {
                throw new PosControlException("Device not claimed.", ErrorCode.NotClaimed);
            }
        }

        protected void VerifyEnabled()
        {
            VerifyClaimed();
            if (!deviceEnabled)
            {
                throw new PosControlException("Device not enabled.", ErrorCode.Disabled);
            }
        }

        #endregion

        #region Input: devices/<DeviceType>.in

        /// <summary>Path of the file this device reads its input from, or writes its output to.</summary>
        protected string DevicePath(string extension)
        {
            string folder = Path.Combine(Environment.CurrentDirectory, "devices");
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, DeviceTypeName + extension);
        }

        private long InputPosition()
        {
            FileInfo file = new FileInfo(DevicePath(".in"));
            return file.Exists ? file.Length : 0;
        }

        private void ReadInput(object start)
        {
            long position = (long)start;
            string path = DevicePath(".in");
            while (State != ControlState.Closed)
            {
                Thread.Sleep(50);
                try
                {
                    if (!File.Exists(path)) continue;
                    using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        if (stream.Length < position) position = 0;
                        stream.Seek(position, SeekOrigin.Begin);
                        byte[] bytes = new byte[stream.Length - position];
                        int count = stream.Read(bytes, 0, bytes.Length);
                        int end = Array.LastIndexOf(bytes, (byte)'\n', count - 1);
                        if (count == 0 || end < 0) continue;
                        position += end + 1;
                        foreach (string line in Encoding.UTF8.GetString(bytes, 0, end).Split('\n'))
                        {
                            string text = line.TrimEnd('\r');
                            if (text.Length > 0 && State != ControlState.Closed && deviceEnabled)
                            {
                                OnInput(text);
                            }
                        }
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        /// <summary>One line of input, received while the device is enabled.</summary>
        protected virtual void OnInput(string line)
        {
        }

        public bool DataEventEnabled
        {
            get { VerifyOpen(); return dataEventEnabled; }
            set { VerifyOpen(); dataEventEnabled = value; PulseEvents(); }
        }

        public int DataCount
        {
            get { VerifyOpen(); lock (eventLock) { return pendingEvents.Count(e => e.Input); } }
        }

        public bool AutoDisable { get; set; }

        public void ClearInput()
        {
            VerifyClaimed();
            lock (eventLock)
            {
                pendingEvents.RemoveAll(e => e.Input);
            }
        }

        /// <summary>
        /// Queues one input: when it is delivered, apply sets the data properties and a DataEvent
        /// with status follows; DataEventEnabled turns false as it goes out.
        /// </summary>
        protected void QueueData(int status, Action apply)
        {
            Enqueue(new PendingEvent { Input = true, Apply = apply, Raise = () => Raise(DataEvent, new DataEventArgs(status)) });
            if (AutoDisable)
            {
                deviceEnabled = false;
            }
        }

        /// <summary>Queues an error event on the input; it waits for DataEventEnabled as data does.</summary>
        protected void QueueInputError(ErrorCode code, int extended)
        {
            Enqueue(new PendingEvent { Input = true, Raise = () => Raise(ErrorEvent, new DeviceErrorEventArgs(code, extended, ErrorLocus.Input, ErrorResponse.Clear)) });
        }

        #endregion

        #region Output: devices/<DeviceType>.out

        /// <summary>Appends one line of what the device did to its output file.</summary>
        protected void WriteOutput(string text)
        {
            lock (claimedBy)
            {
                File.AppendAllText(DevicePath(".out"), text + Environment.NewLine, new UTF8Encoding(false));
            }
        }

        /// <summary>
        /// Runs output work later and returns its output ID; an OutputCompleteEvent with that ID
        /// follows, or an ErrorEvent when the work throws.
        /// </summary>
        protected int QueueOutput(Action work)
        {
            int id = Interlocked.Increment(ref outputId);
            ThreadPool.QueueUserWorkItem(_ =>
            {
                try
                {
                    work();
                    Enqueue(new PendingEvent { Raise = () => Raise(OutputCompleteEvent, new OutputCompleteEventArgs(id)) });
                }
                catch (PosControlException e)
                {
                    Enqueue(new PendingEvent { Raise = () => Raise(ErrorEvent, new DeviceErrorEventArgs(e.ErrorCode, e.ErrorCodeExtended, ErrorLocus.Output, ErrorResponse.Retry)) });
                }
            });
            return id;
        }

        #endregion

        #region Events

        public event DataEventHandler DataEvent;
        public event DeviceErrorEventHandler ErrorEvent;
        public event OutputCompleteEventHandler OutputCompleteEvent;

        protected void QueueStatusUpdate(int status)
        {
            Enqueue(new PendingEvent { Raise = () => Raise(StatusUpdateEvent, new StatusUpdateEventArgs(status)) });
        }

        protected void QueueDirectIO(int eventNumber, int data, object obj)
        {
            Enqueue(new PendingEvent { Raise = () => Raise(DirectIOEvent, new DirectIOEventArgs(eventNumber, data, obj)) });
        }

        private void Raise<T>(Delegate handler, T args)
        {
            if (handler != null)
            {
                handler.DynamicInvoke(this, args);
            }
        }

        private class PendingEvent
        {
            public bool Input;
            public Action Apply;
            public Action Raise;
        }

        private void Enqueue(PendingEvent pending)
        {
            lock (eventLock)
            {
                pendingEvents.Add(pending);
                Monitor.PulseAll(eventLock);
            }
        }

        private void PulseEvents()
        {
            lock (eventLock)
            {
                Monitor.PulseAll(eventLock);
            }
        }

        /// <summary>
        /// Delivers queued events in order on the device's own thread: none while FreezeEvents is
        /// set, and input only while DataEventEnabled is set.
        /// </summary>
        private void DeliverEvents()
        {
            while (true)
            {
                PendingEvent next;
                lock (eventLock)
                {
                    while (true)
                    {
                        if (State == ControlState.Closed) return;
                        next = freezeEvents ? null : pendingEvents.FirstOrDefault(e => !e.Input || dataEventEnabled);
                        if (next != null) break;
                        Monitor.Wait(eventLock, 500);
                    }
                    pendingEvents.Remove(next);
                    if (next.Input)
                    {
                        dataEventEnabled = false;
                    }
                }
                try
                {
                    if (next.Apply != null) next.Apply();
                    next.Raise();
                }
                catch (Exception)
                {
                }
            }
        }

        #endregion
    }

    public abstract class PosDevice : PosCommon
    {
    }
}
