/*
 * Serves as the common base for POS device services that keep one session per consumer ID. Each
 * session wraps a POS for .NET device and delivers device events through either a reverse-HTTP
 * client channel or long polling. The int constructor gets a logger and a session manager from
 * their factories and starts a timer that removes idle sessions and hands each one to the derived
 * CloseSessionResources. Derived classes create a context, register it with AddSession, open its
 * device, look it up by ID on each call, and end it through Close. Helpers also decode escape
 * sequences, delete temporary files, wait for event handlers, and convert text and bytes between
 * WS-POS form and what legacy or newer service objects expect.
 */
using System;
using System.ServiceModel;
using System.Collections;
using System.Text;
using System.Threading;
using System.Reflection;
using System.Text.RegularExpressions;
using Microsoft.PointOfService;
using System.IO;
using System.Collections.Generic;

namespace TorteRo.Common
{
	/// <summary>
	/// ベースサービスプロバイダ動作クラス
	/// </summary>
	public abstract class ServiceProviderBehavior : IDisposable
	{
		private ILog _log;
		private ISessionManager _sessionManager;
		/// <summary>
		/// Fires ServiceProvider_KeepAliveCheck on a thread-pool thread; only the int constructor
		/// creates it, and Dispose releases it.
		/// </summary>
		private System.Threading.Timer _keepAliveTimer;
		
		#region Constant Fields
		/// <summary>
		/// The session timeout is read as seconds where sessions are checked, so 180 means three
		/// minutes. The constructor multiplies the check period by 1000, so 1 means one check per
		/// second.
		/// </summary>
		protected const int ProviderSessionTimeoutDefaultValue			= 180;			// セッションタイムアウトデフォルト値
		protected const int ProviderSessionTimeoutCheckPeriodDefaultValue	= 1;		// セッションタイムアウト検査周期デフォルト値
		protected const int ProviderLongPollingTimeoutDefaultValue		= -1;			// ロングポーリングタイムアウトデフォルト値
		#endregion

        #region Protected Common Fields

        protected const int OPOS_SUE_UF_COMPLETE = 2200;
        protected const int OPOS_SUE_UF_COMPLETE_DEV_NOT_RESTORED = 2205;
        protected const int OPOS_SUE_UF_FAILED_DEV_OK = 2201;
        protected const int OPOS_SUE_UF_FAILED_DEV_UNRECOVERABLE = 2202;
        protected const int OPOS_SUE_UF_FAILED_DEV_NEEDS_FIRMWARE = 2203;
        protected const int OPOS_SUE_UF_FAILED_DEV_UNKNOWN = 2204;

        #endregion

        #region Abstruct Methods
        protected abstract void ValidateSessionID(string id, bool throwWhenExistId = false);
		protected abstract void CloseSessionResources(ISessionContext sessionContext);
        protected abstract void SessionContext_ServiceDataEvent(object sender, DataEventArgs e);
        protected abstract void SessionContext_ServiceDirectIOEvent(object sender, DirectIOEventArgs e);
        protected abstract void SessionContext_ServiceErrorEvent(object sender, DeviceErrorEventArgs e);
        protected abstract void SessionContext_ServiceOutputCompleteEvent(object sender, OutputCompleteEventArgs e);
        protected abstract void SessionContext_ServiceStatusUpdateEvent(object sender, StatusUpdateEventArgs e);
		#endregion

		#region Constructor / Destructor

		/// <summary>
		/// Leaves the logger, session manager and timer unset; only the int constructor creates
		/// them, so members that use them depend on that constructor.
		/// </summary>
		protected ServiceProviderBehavior()
		{
		}

		public ServiceProviderBehavior (int providerSessionTimeoutCheckPeriod)
		{

			_log = LogFactory.CreateLogInstance();
			_sessionManager = SessionManagerFactory.CreateSessionManagerInstance(_log);
			// The first check runs one second after construction, then every
			// providerSessionTimeoutCheckPeriod seconds; for example, 1 gives a 1000 ms period. A
			// period of 0 makes the timer fire only once.
			_keepAliveTimer = new Timer(new TimerCallback(ServiceProvider_KeepAliveCheck), 
				this, 1000, providerSessionTimeoutCheckPeriod * 1000);
        }

		#endregion

        #region Method for Derived Class Only
		/// <summary>
		/// Refuses an ID that already has a session by throwing PosControlException with
		/// ErrorCode.Illegal. The new context has no device and is not yet registered, so the
		/// caller must still call AddSession and OpenDeviceInSessionContext.
		/// </summary>
		protected ISessionContext CreateSessionContext(
			string consumerID,
			object comsumerEventPort)
		{
			if (_sessionManager.IsExistSession(consumerID)) {
				throw new Microsoft.PointOfService.PosControlException(
					"Session Already Opened.",
					ErrorCode.Illegal, 0);
			}

			return SessionContextFactory.CreateSessionContextInstance(consumerID, null, comsumerEventPort, _log, null);
		}

		protected void OpenDeviceInSessionContext(
			ISessionContext sessionContext,
			string deviceTypeName,
			string deviceName
			)
        {
			DeviceInfo deviceInfo = null;

            // An empty name, but not a null one, falls back to the device type name before logging
            // and lookup.
            if (deviceName == "") deviceName = deviceTypeName;

			LogWriteLineMessage(MethodBase.GetCurrentMethod(), string.Format("WS-POS 1.3 WCF Service Open : Service Type = {0} : Device Name = {1}", this.GetType().FullName, deviceName));

			// The open request is logged before this check, so a session whose device is already
			// set logs the request but keeps its existing device.
			if (sessionContext.Device != null) {
				return;
			}
			try {
				PosExplorer posExplorer = new PosExplorer();
				// GetDevice returns null when no entry matches both type and name, which sends the
				// lookup to the scan below.
				deviceInfo = posExplorer.GetDevice(deviceTypeName, deviceName);
				if (deviceInfo != null)
				{
					sessionContext.Device = posExplorer.CreateInstance(deviceInfo);
				}
				else
				{
					// Could not get device with TypeName and Name directly from the service registry.
					// Some services define their names with a UPOS service index. For example, you
					// might know the device name as ExternalApplicationCallerService but the device
					// could be registered as ExternalApplicationCallerService_1

					// Find the first registered device that matches the name plus an UPOS instance number.
					PosDevice posDevice = null;
					DeviceCollection deviceCollection = posExplorer.GetDevices(deviceTypeName);
					// The loop does not stop at a match, so every entry whose service object name
					// equals the requested name is instantiated and the last one is kept.
					foreach (DeviceInfo d in deviceCollection)
					{
						if (d.ServiceObjectName == (deviceName))
						{
							posDevice = posExplorer.CreateInstance(d);
						}
					}
					if(posDevice == null)
					{
						throw new ArgumentException(
							"wrong device name : " + deviceName +
							" it can't create instance.");
					}
					sessionContext.Device = posDevice;
					// IsLegacySO is cleared only on this fallback path; a device found directly
					// keeps whatever value the context already had.
					sessionContext.IsLegacySO = false;
				}
			} catch (Exception ex) {
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				// The bare throw rethrows after logging, so callers still see the original
				// exception and stack trace.
				throw;
			}
		}

		/// <summary>
		/// Runs the derived ValidateSessionID first, so an ID can be rejected before the manager is
		/// asked.
		/// </summary>
		protected ISessionContext GetSessionContext(
			string id,
			bool throwWhenExistId = false)
		{
			ValidateSessionID(id, throwWhenExistId);
			return _sessionManager.GetSessionContext(id);
		}

		/// <summary>
		/// A call with a single string binds to this overload rather than the one above, because C#
		/// prefers a candidate that needs no default arguments, so no validation runs. With
		/// SessionManagerDefaultImpl the lookup also refreshes the session's last access time and
		/// throws KeyNotFoundException for an unknown ID.
		/// </summary>
		protected ISessionContext GetSessionContext(string consumerID) 
		{
			return _sessionManager.GetSessionContext(consumerID);
		}

		protected ICollection<string> GetAllSessionIDs() 
		{
			return _sessionManager.GetAllSessionIDs();
		}

		protected void RemoveSessionContext(string consumerID) 
		{
			_sessionManager.RemoveSessionContext(consumerID);
		}

		/// <summary>
		/// Returns the MD5 digest of the ID's UTF-16 little-endian bytes as 32 uppercase hex
		/// digits, two per byte; a byte of value 10 appends 0A.
		/// </summary>
		protected string EncryptConsumerID(string consumerID)
		{
			byte[] inBuffer = System.Text.Encoding.Unicode.GetBytes(consumerID);
			System.Security.Cryptography.MD5 provider = new System.Security.Cryptography.MD5CryptoServiceProvider();
			byte[] outBuffer = provider.ComputeHash(inBuffer);
			StringBuilder sb = new StringBuilder();
			for (int cnt = 0; cnt < outBuffer.Length; cnt++)
			{
				sb.AppendFormat("{0:X2}", outBuffer[cnt]);
			}

			return sb.ToString();
		}

		protected bool IsExistSession(string consumerID) 
		{
			return _sessionManager.IsExistSession(consumerID);
		}

		protected bool IsValidSessionID(string consumerID) 
		{
			return _sessionManager.IsValidSessionID(consumerID);
		}

		protected void AddSession(string consumerID, ISessionContext sessionContext) 
		{
			_sessionManager.AddSession(consumerID, sessionContext);
		}

		/// <summary>
		/// Every exception is caught and logged here, because an exception escaping a thread-pool
		/// timer callback would end the process. Sessions are already unregistered by the time
		/// CloseSessionResources runs on them.
		/// </summary>
		protected void ServiceProvider_KeepAliveCheck(object o) 
		{
			try 
			{
				IEnumerable<ISessionContext> targetSessions = RemoveTimeoutSessionContext(false);
				if (targetSessions != null) {
					foreach(ISessionContext target in targetSessions)
					{
						CloseSessionResources(target);
	                            
					}
				}
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
			}
		}
#endregion

		#region Public Override
		/// <summary>
		/// Throws for an unknown ID, as GetSessionContext does, and the lookup counts as an access.
		/// </summary>
		public virtual int GetProviderSessionTimeout(string consumerID)
		{
			ISessionContext ctx = GetSessionContext(consumerID);
			return ctx.ProviderSessionTimeout;
		}

		public virtual void KeepAlive(string ConsumerID)
		{
			// The lookup alone refreshes the session's last access time in
			// SessionManagerDefaultImpl, which keeps the session from timing out; the returned
			// context is not needed.
			GetSessionContext(ConsumerID);
		}

		public string GenerateConsumerID()
		{
			// Returns a new GUID in its default 36-character hyphenated form; it is not checked
			// against existing sessions here.
			return System.Guid.NewGuid().ToString();
		}
		#endregion

        #region Private Method
        /// <summary>
        /// Handlers are detached first so the device's events stop reaching the session while it is
        /// torn down; a null handler is skipped.
        /// </summary>
        protected virtual void CloseSessionBase(
			ISessionContext sessionContext,
			EventHandler<DataEventArgs> serviceDataEventHandler,
			EventHandler<DirectIOEventArgs> serviceDirectIOEventHandler,
			EventHandler<DeviceErrorEventArgs> serviceErrorEventHandler,
			EventHandler<OutputCompleteEventArgs> serviceOutputCompleteEventHandler,
			EventHandler<StatusUpdateEventArgs> serviceStatusUpdateEventHandler)
		{
			if (serviceDataEventHandler != null) {
				sessionContext.ServiceDataEvent -= serviceDataEventHandler;
			}
			if (serviceDirectIOEventHandler != null) {
				sessionContext.ServiceDirectIOEvent -= serviceDirectIOEventHandler;
			}
			if (serviceErrorEventHandler != null) {
				sessionContext.ServiceErrorEvent -= serviceErrorEventHandler;
			}
			if (serviceOutputCompleteEventHandler != null) {
				sessionContext.ServiceOutputCompleteEvent -= serviceOutputCompleteEventHandler;
			}
			if (serviceStatusUpdateEventHandler != null) {
				sessionContext.ServiceStatusUpdateEvent -= serviceStatusUpdateEventHandler;
			}
			// A non-null event port marks a reverse-HTTP session. Otherwise the session uses long
			// polling and owns the four waits that the context created for that case.
			if (sessionContext.ConsumerEventPort != null)
			{
				// ReverseHTTP
				(sessionContext.ConsumerEventPort as IClientChannel).Close();
				(sessionContext.ConsumerEventPort as IClientChannel).Dispose();
			}
			else
			{
				// LongPolling
				if (sessionContext.IsPollingNow)
				{
					// Wakes a poll that is waiting and gives it up to EventPollingTimeout to end
					// before the waits it uses are disposed below.
					sessionContext.OtherPollForUPOSEventCalled.Signal();
					sessionContext.PreviousPollForUPOSEventEnded.Wait(sessionContext.EventPollingTimeout);
				}
				sessionContext.DeviceEventHappened.Dispose();
				sessionContext.SetEventResponseCalled.Dispose();
                sessionContext.OtherPollForUPOSEventCalled.Dispose();
                sessionContext.PreviousPollForUPOSEventEnded.Dispose();
            }

			// Temporary files are removed before the worker thread holder is disposed and the
			// context is flagged closed.
			DeleteAsyncTemporaryFiles(sessionContext);
			sessionContext.DeviceThread.Dispose();
			sessionContext.IsClosed = true;
		}

		/// <summary>
		/// デバイスとの接続を解除する
		/// </summary>
		protected virtual void Close(string consumerID) 
		{
			// Resources are released before the session is unregistered, so if either step throws,
			// the session stays registered; the exception is logged and rethrown.
			try {
				ISessionContext context = GetSessionContext(consumerID);

				CloseSessionResources(context);

				RemoveSessionContext(consumerID);
			
			}
			catch (Exception ex)
			{
				LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				throw;
			}
		}

		/// <summary>
		/// With all set to true, every session is removed regardless of age; with false, only
		/// sessions idle past their own timeout are removed. The returned sessions are already
		/// unregistered and still need CloseSessionResources.
		/// </summary>
		protected IEnumerable<ISessionContext> RemoveTimeoutSessionContext(bool all)
		{
			return _sessionManager.RemoveTimeoutSessionContext(all);
		}

		/// <summary>
		/// ログ出力を行う。
		/// </summary>
		/// <param name="message">書き出すメッセージ</param>
		protected virtual void LogWriteLineMessage(MethodBase currentMethod, string message)
		{
			_log.LogWriteLineMessage(currentMethod, message);
		}

		/// <summary>
		/// ログ出力を行う。
		/// </summary>
		/// <param name="ex">書き出すエラー</param>
		protected virtual void LogWriteLineException(
			MethodBase currentMethod,
			Exception ex)
		{
			_log.LogWriteLineException(currentMethod, ex);
		}

		/// <summary>
		/// ログ出力を行う。
		/// </summary>
		/// <param name="ex">書き出すエラー</param>
		protected virtual void LogWriteLineException(
			MethodBase currentMethod,
			Exception ex,
			string message)
		{
			_log.LogWriteLineException(currentMethod, ex, message);
		}

		#endregion

		#region IDisposable メンバ

		/// <summary>
		/// Closes every remaining session, then stops the timer. Because both fields are set to
		/// null, a second call does nothing.
		/// </summary>
		public virtual void Dispose()
		{
			if (_sessionManager != null)
			{
				// せっかくだから、あるだけ削除しちゃう
				IEnumerable<ISessionContext> targetSessions = _sessionManager.RemoveTimeoutSessionContext(true);
				if (targetSessions != null) {
					foreach(ISessionContext target in targetSessions)
					{
						CloseSessionResources(target);
					}
				}
				_sessionManager = null;
			}
			if (_keepAliveTimer != null)
			{
				_keepAliveTimer.Dispose();
				_keepAliveTimer = null;
			}
		}

		#endregion

		/// <summary>
		/// 受信データのエスケープシーケンスを加工する。
		/// </summary>
		/// <param name="data">加工前のデータを受け取る。</param>
		/// <returns>加工後のデータ</returns>
		protected virtual string ProcessEscapeSequence(string data)
		{
			// At each position the alternatives are tried left to right, so an escaped backslash
			// is consumed before its next character can be read as an escape. For example, the
			// characters \\n yield one backslash followed by a literal n. Other sequences such as
			// \x are copied unchanged.
			Regex re = new Regex(@"\\u([0-9a-fA-F]{4})|(\\\\)|(\\n)|(\\r)|(\\t)|(\\f)|(\\b)",
				RegexOptions.Compiled);
			Match m = re.Match(data);
			StringBuilder ret = new StringBuilder();
			int last = 0;
			while (m.Success)
			{
				// Copies the literal text between the previous match and this one; last marks
				// where the previous match ended.
				ret.Append(data.Substring(last, m.Index - last));
				if (m.Groups[1].Length > 0)	// \unnnn
				{
					ret.Append(Convert.ToChar(Convert.ToInt32(m.Groups[1].Value, 16)));
				}
				else if (m.Groups[2].Length > 0)	// \\
				{
					ret.Append(@"\");
				}
				else if (m.Groups[3].Length > 0)	// [\n]
				{
					ret.Append("\n");
				}
				else if (m.Groups[4].Length > 0)	// [\r]
				{
					ret.Append("\r");
				}
				else if (m.Groups[5].Length > 0)	// [\t]
				{
					ret.Append("\t");
				}
				else if (m.Groups[6].Length > 0)	// [\f]
				{
					ret.Append("\f");
				}
				else if (m.Groups[7].Length > 0)	// [\b]
				{
					ret.Append("\b");
				}
				last = m.Index + m.Length;

				m = m.NextMatch();
			}
			// Appends the text after the last match, or the whole input when nothing matched.
			ret.Append(data.Substring(last));
			return ret.ToString();
		}

		/// <summary>
		/// デバイスクローズ時に同時に消す予定の非同期処理用の一時ファイルを削除する。
		/// </summary>
		/// <param name="sessionContext"></param>
		protected virtual void DeleteAsyncTemporaryFiles(ISessionContext sessionContext)
		{
			// Names are collected and removed after the loop because changing the list while
			// enumerating it would throw. A file that no longer exists counts as handled, while a
			// file whose deletion fails is logged and stays listed for a later call.
			IList<string> keys = new List<string>();
			foreach(string key in sessionContext.TempFileNamesForDeleteWhenCloseDevice)
			{
				try
				{
					if (File.Exists(key))
					{
						File.Delete(key);
					}
					keys.Add(key);
				}
				catch (Exception ex)
				{
					_log.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
				}
			}
			foreach(string key in keys)
			{
				sessionContext.TempFileNamesForDeleteWhenCloseDevice.Remove(key);
			}
		}

		/// <summary>
		/// イベントハンドラーリターンを待つ
		/// </summary>
		/// <param name="sessionContext">セッション情報</param>
		protected virtual void WaitForEventHandlerReturned(ISessionContext sessionContext)
		{
			// A long-polling session is released through SetEventResponseCalled, while a
			// reverse-HTTP handler that is running is released by closing its client channel;
			// with no handler running the channel stays open for the session's later events.
			if (sessionContext.ConsumerEventPort == null) {
				sessionContext.SetEventResponseCalled.Signal();
			}
			else if (sessionContext.UPOSEventHandlingOnGoing)
			{
				// ReverseHTTP
				if ((sessionContext.ConsumerEventPort as IClientChannel).State != CommunicationState.Closed)
				{
					(sessionContext.ConsumerEventPort as IClientChannel).Close();
				}
			}
			// UPOSEventHandlingOnGoing が FALSE に変化するまで待つ。
			while (sessionContext.UPOSEventHandlingOnGoing)
			{
				// Sleep(0) gives up the rest of the time slice. The loop has no time limit and
				// ends only when another thread clears UPOSEventHandlingOnGoing.
				Thread.Sleep(0);
			}
			Thread.Sleep(100);
		}

		/// <summary>
		/// WS-POSバイナリをデバイスの文字コードに変換する
		/// </summary>
		/// <param name="isLegacySO">SOがレガシの場合はtrueを指定する</param>
		/// <param name="bin">WS-POSバイナリ</param>
		/// <returns></returns>
		protected virtual string ConvertARTSBinaryToString(bool isLegacySO, bool codePageConversion, string bin)
		{
			// Legacy service objects use the SJIS nibble conversion when codePageConversion is set
			// and the Unicode nibble conversion otherwise; newer ones get a plain Unicode string.
			// ConvertStringToARTSBinary takes the reverse of each path.
			string ret;
			if (isLegacySO) {
				if (codePageConversion)
				{
					ret = BinaryConversionHelper.ConvertUnicodeARTSBinaryToSJISNIBBLE(bin);
				}
				else
				{
					ret = BinaryConversionHelper.ConvertUnicodeARTSBinaryToUnicodeNIBBLE(bin);
                }
			} else {
				ret = BinaryConversionHelper.ConvertUnicodeARTSBinaryToUnicodeString(bin);
			}
			return ret;
		}

		/// <summary>
		/// デバイスの文字コードをWS-POSバイナリに変換する
		/// </summary>
		/// <param name="isLegacySO">SOがレガシの場合はtrueを指定する</param>
		/// <param name="str">変換したい文字列</param>
		/// <returns></returns>
		protected virtual string ConvertStringToARTSBinary(bool isLegacySO, bool codePageConversion, string str)
		{
			string ret;
			if (isLegacySO) {
				if (codePageConversion)
				{
					ret = BinaryConversionHelper.ConvertSJISNIBBLEToUnicodeARTSBinary(str);
				}
				else
				{
					ret = BinaryConversionHelper.ConvertUnicodeNIBBLEToUnicodeARTSBinary(str);
				}
			}
			else
			{
				ret = BinaryConversionHelper.ConvertUnicodeStringToUnicodeARTSBinary(str);
			}
			return ret;
		}

		/// <summary>
		/// WS-POSバイトデータをデバイスのバイトデータに変換する
		/// </summary>
		/// <param name="isLegacySO"></param>
		/// <param name="wsposBytes"></param>
		/// <returns></returns>
		protected virtual byte[] ConvertWSPOSBytesToDeviceBytes(bool isLegacySO, bool codePageConversion, byte[] wsposBytes)
		{
			byte[] ret;
			if (isLegacySO)
			{
				if (codePageConversion)
				{
					string nibbleStr = BinaryConversionHelper.ConvertBytesToNIBBLE(wsposBytes);
					// Code page 932 is Shift-JIS, so the nibble text becomes Shift-JIS bytes. The
					// non-legacy path below returns the caller's array itself, not a copy.
					ret = System.Text.Encoding.GetEncoding(932).GetBytes(nibbleStr);
				}
				else
				{
					string nibbleStr = BinaryConversionHelper.ConvertBytesToNIBBLE(wsposBytes);
					ret = System.Text.Encoding.Unicode.GetBytes(nibbleStr);
				}
			}
			else
			{
				ret = wsposBytes;
			}
			return ret;
		}

		/// <summary>
		/// デバイスのバイトデータをWS-POSのバイトデータに変換する
		/// </summary>
		/// <param name="isLegacySO"></param>
		/// <param name="deviceBytes"></param>
		/// <returns></returns>
		protected virtual byte[] ConvertDeviceBytesToWSPOSBytes(bool isLegacySO, bool codePageConversion, byte[] deviceBytes)
		{
			byte[] ret;
			if (isLegacySO)
			{
				if (codePageConversion)
				{
					// Mirrors ConvertWSPOSBytesToDeviceBytes: decodes with the same encoding, then
					// turns the nibble text back into bytes.
					string nibbleStr = System.Text.Encoding.GetEncoding(932).GetString(deviceBytes);
					ret = BinaryConversionHelper.ConvertNIBBLEToBytes(nibbleStr);

				}
				else
				{
					string nibbleStr = System.Text.Encoding.Unicode.GetString(deviceBytes);
					ret = BinaryConversionHelper.ConvertNIBBLEToBytes(nibbleStr);
				}
			}
			else
			{
				ret = deviceBytes;
			}
			return ret;
		}
	}
}
