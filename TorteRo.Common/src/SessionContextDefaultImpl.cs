/*
 * Holds the state a service keeps for one consumer session: the POS device, the event port or the
 * long-polling waits, last access time, timeouts, pending temporary files and event-related flags.
 * The device event handlers re-raise each device event through the matching service event with
 * this context as the sender, so subscribers can tell which session raised it. Instances come from
 * SessionContextFactory, which calls the five-argument constructor.
 */
using System;
using System.Collections.Generic;
using Microsoft.PointOfService;

namespace TorteRo.Common
{
	/// <summary>
	/// セッション情報クラス 標準実装
	/// </summary>
	internal class SessionContextDefaultImpl : ISessionContext
	{
		protected ILog _log;
		/// <summary>
		/// SynchronizedCollection locks each call internally, so single adds and removes from
		/// different threads do not interleave.
		/// </summary>
		protected IList<String> _tempFileNamesForDeleteWhenCloseDevice = new SynchronizedCollection<string>();
		protected Queue<TempFileUploadUriPair> _tempFileUploadUriPairs = new Queue<TempFileUploadUriPair>();

		/// <summary>
		/// Blocks construction without arguments; a replacement type loaded by the factory also
		/// needs a public constructor with the five-argument signature below.
		/// </summary>
		private SessionContextDefaultImpl() {}

		public SessionContextDefaultImpl(
			string sessionID,
			PosDevice device,
			object consumerEventPort,
			ILog log,
			string devicename) 
		{
			_log = log;
			// Setting the access time at creation gives a new session its full timeout before the
			// idle check can remove it.
			this.LastAccessDateTime = DateTime.Now;
			this.ConsumerID = sessionID;
			this.Device = device;
			this.ConsumerEventPort = consumerEventPort;
			this.DeviceName = devicename;
			this.IsPollingNow = false;

			this.DeviceThread = new WorkerThreadHolder();

			// The four waits exist only for long polling. With an event port they stay null, which
			// is why the close and wait code in the service base branches on ConsumerEventPort
			// before touching them.
			if (consumerEventPort == null)
			{
				this.SetEventResponseCalled = new EventWait();
				this.DeviceEventHappened = new EventWait();
				this.OtherPollForUPOSEventCalled = new EventWait();
				this.PreviousPollForUPOSEventEnded = new EventWait();
			}

			UPOSEventHandlingOnGoing = false;
		}

		/// <summary>
		/// POSデバイス
		/// </summary>
		public PosDevice Device
		{
			get;
			set;
		}

		/// <summary>
		/// デバイス名
		/// </summary>
		public string DeviceName
		{
			get;
			set;
		}

		public void DeviceDataEventHandler(object sender, DataEventArgs e)
		{
			// Passes this context as the sender instead of the device.
			ServiceDataEvent(this, e);
		}

		public void DeviceDirectIOEventHandler(object sender, DirectIOEventArgs e)
		{
			ServiceDirectIOEvent(this, e);
		}

		public void DeviceErrorEventHandler(object sender, DeviceErrorEventArgs e)
		{
			ServiceErrorEvent(this, e);
		}

		public void DeviceOutputCompleteEventHandler(object sender, OutputCompleteEventArgs e)
		{
			ServiceOutputCompleteEvent(this, e);
		}

		public void DeviceStatusUpdateEventHandler(object sender, StatusUpdateEventArgs e)
		{
			ServiceStatusUpdateEvent(this, e);
		}

		/// <summary>
		/// コンシューマーID
		/// </summary>
		public string ConsumerID {
			get;
			private set;
		}

		public event EventHandler<DataEventArgs> ServiceDataEvent;

		public event EventHandler<DirectIOEventArgs> ServiceDirectIOEvent;

		public event EventHandler<DeviceErrorEventArgs> ServiceErrorEvent;

		public event EventHandler<OutputCompleteEventArgs> ServiceOutputCompleteEvent;

		public event EventHandler<StatusUpdateEventArgs> ServiceStatusUpdateEvent;
		
		/// <summary>
		/// コンシューマ通知用ポート
		/// </summary>
		public object ConsumerEventPort {
			get;
			private set;
		}

		/// <summary>
		/// 最終アクセス時刻
		/// </summary>
		public DateTime LastAccessDateTime {
			get;
			set;
		}

		/// <summary>
		/// DeviceEvent発生通知
		/// </summary>
		public IEventWait DeviceEventHappened
		{
			get;
			private set;
		}

		/// <summary>
		/// SetEventResponse通知
		/// </summary>
		public IEventWait SetEventResponseCalled
		{
			get;
			private set;
		}

		/// <summary>
		/// 他オペレーション通知
		/// </summary>
		public IEventWait OtherPollForUPOSEventCalled
		{
			get;
			private set;
		}

		/// <summary>
		/// 前回ポーリング終了通知
		/// </summary>
		public IEventWait PreviousPollForUPOSEventEnded
		{
			get;
			private set;
		}

		public object DeviceEventArgs
		{
			get;
			set;
		}

		public object DeviceEventResponse
		{
			get;
			set;
		}

		public bool IsPollingNow
		{
			get;
			set;
		}

		public bool IsClosed
		{
			get;
			set;
		}

		public WorkerThreadHolder DeviceThread
		{
			get;
			set;
		}

		/// <summary>
		/// The constructor does not set this, so it is 0 until assigned; the session manager reads
		/// it as seconds.
		/// </summary>
		public int ProviderSessionTimeout
		{
			get;
			set;
		}

		public int EventPollingTimeout
		{
			get;
			set;
		}

		public int EventResponseTimeout
		{
			get;
			set;
		}

		/// <summary>
		/// Returns the live list, not a copy, so removals by callers change this session's state.
		/// </summary>
		public IList<String> TempFileNamesForDeleteWhenCloseDevice
		{
			get
			{
				return _tempFileNamesForDeleteWhenCloseDevice;
			}
		}

		public Queue<TempFileUploadUriPair> TempFileUploadUriPairs
		{
			get
			{
				return _tempFileUploadUriPairs;
			}
		}

		public bool UPOSEventHandlingOnGoing
		{
			get;
			set;
		}

		public bool CallClearInputProperties
		{
			get;
			set;
		}

		public bool SetDataEventEnabled
		{
			get;
			set;
		}

		public IList<string> EventRequestProperties
		{
			get;
			set;
		}

		public bool IsLegacySO
		{
			get;
			set;
		}

		public bool CodePageConversion
		{
			get;
			set;
		}

		/// <summary>
		/// Device settings the session asks for when its device is opened.
		/// </summary>
		public SwitchType PowerNotify
		{
			get;
			set;
		}

		public SwitchType DeviceEnabled
		{
			get;
			set;
		}

		public SwitchType FreezeEvents
		{
			get;
			set;
		}
	}
}
