/*
 * Formats log lines stamped with local time, managed thread ID, declaring namespace, type name and
 * method name, and sends each line to the debug output and to one other sink. LogEventLogImpl
 * writes to the Windows Application event log and LogConsoleOutImpl writes to the console. Both
 * classes implement the same ILog calls with identical formats, so a caller can switch between
 * them without changing what a line looks like. Exception entries embed the exception's full text,
 * and the event log variant flags them as errors.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Reflection;

namespace TorteRo.Common
{
	/// <summary>
	/// イベントログを使ったログ取得クラス
	/// </summary>
	public class LogEventLogImpl : TorteRo.Common.ILog
	{
		/// <summary>
		/// Event source that the entries are written under; the constructor registers it under the
		/// Application log if it is not yet registered.
		/// </summary>
		private const string WSPOSBehaviorLogSourceName = "WS-POS Behavior";
		private EventLog _eventLog = null;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public LogEventLogImpl() 
		{
			// Checking for and creating an event source normally needs administrative rights, so
			// on a machine where the source is not yet registered this constructor can throw for
			// an ordinary account.
			if (!EventLog.SourceExists(WSPOSBehaviorLogSourceName))
			{
				EventLog.CreateEventSource(WSPOSBehaviorLogSourceName,"Application");
			}
			_eventLog = new EventLog();
			_eventLog.Source = WSPOSBehaviorLogSourceName;
		}

		#region ILog メンバ
		/// <summary>
		/// 通信のログを取る
		/// </summary>
		/// <param name="message">書き出すメッセージ</param>
		public virtual void LogWriteLineMessage(MethodBase currentMethod, string message)
		{
			// The thread ID is padded to nine digits, so thread 7 prints as 000000007. The time is
			// local time with seven fractional digits of seconds.
			string logText = String.Format(
				"{0:yyyy/MM/dd HH:mm:ss.fffffff} {1:000000000} {2}.{3}#{4} {5}",
				DateTime.Now, 
				Thread.CurrentThread.ManagedThreadId,
				currentMethod.DeclaringType.Namespace,
				currentMethod.DeclaringType.Name,
				currentMethod.Name,
				message);

			// Debug.WriteLine is conditional on the DEBUG symbol, so release builds write only to
			// the event log.
			Debug.WriteLine(logText);
			_eventLog.WriteEntry(logText);
		}

		/// <summary>
		/// 通信のログを取る
		/// </summary>
		/// <param name="ex">書き出すエラー</param>
		public virtual void LogWriteLineException(MethodBase currentMethod, Exception ex)
		{
			string logText = String.Format(
				"{0:yyyy/MM/dd HH:mm:ss.fffffff} {1:000000000} {2}.{3}#{4} Exception thrown = {5}",
				DateTime.Now, 
				Thread.CurrentThread.ManagedThreadId,
				currentMethod.DeclaringType.Namespace,
				currentMethod.DeclaringType.Name,
				currentMethod.Name,
				ex);
			Debug.WriteLine(logText);
			_eventLog.WriteEntry(logText, EventLogEntryType.Error);
		}

		/// <summary>
		/// 通信のログを取る
		/// </summary>
		/// <param name="ex">書き出すエラー</param>
		public virtual void LogWriteLineException(MethodBase currentMethod, Exception ex, string message)
		{
			// Placeholder {6} comes before {5}, so the caller's message precedes the exception
			// text, which is the exception's ToString output including its stack trace.
			string logText = String.Format(
				"{0:yyyy/MM/dd HH:mm:ss.fffffff} {1:000000000} {2}.{3}#{4} {6} Exception thrown = {5}",
				DateTime.Now, 
				Thread.CurrentThread.ManagedThreadId,
				currentMethod.DeclaringType.Namespace,
				currentMethod.DeclaringType.Name,
				currentMethod.Name,
				ex, 
				message);
			Debug.WriteLine(logText);
			_eventLog.WriteEntry(logText, EventLogEntryType.Error);
		}
		#endregion

	}

	public class LogConsoleOutImpl : TorteRo.Common.ILog
	{

		public LogConsoleOutImpl() { }

		/// <summary>
		/// ログ出力を行う。
		/// </summary>
		/// <param name="message">書き出すメッセージ</param>
		public virtual void LogWriteLineMessage(MethodBase currentMethod, string message)
		{
			string logText = String.Format(
				"{0:yyyy/MM/dd HH:mm:ss.fffffff} {1:000000000} {2}.{3}#{4} {5}",
				DateTime.Now, 
				Thread.CurrentThread.ManagedThreadId,
				currentMethod.DeclaringType.Namespace,
				currentMethod.DeclaringType.Name,
				currentMethod.Name,
				message);

			Debug.WriteLine(logText);
			Console.WriteLine(logText);
		}

		/// <summary>
		/// ログ出力を行う。
		/// </summary>
		/// <param name="ex">書き出すエラー</param>
		public virtual void LogWriteLineException(MethodBase currentMethod, Exception ex)
		{
			string logText = String.Format(
				"{0:yyyy/MM/dd HH:mm:ss.fffffff} {1:000000000} {2}.{3}#{4} Exception thrown = {5}",
				DateTime.Now, 
				Thread.CurrentThread.ManagedThreadId,
				currentMethod.DeclaringType.Namespace,
				currentMethod.DeclaringType.Name,
				currentMethod.Name,
				ex);
			Debug.WriteLine(logText);
			Console.WriteLine(logText);
		}

		/// <summary>
		/// ログ出力を行う。
		/// </summary>
		/// <param name="ex">書き出すエラー</param>
		public virtual void LogWriteLineException(MethodBase currentMethod, Exception ex, string message)
		{
			string logText = String.Format(
				"{0:yyyy/MM/dd HH:mm:ss.fffffff} {1:000000000} {2}.{3}#{4} {6} Exception thrown = {5}",
				DateTime.Now, 
				Thread.CurrentThread.ManagedThreadId,
				currentMethod.DeclaringType.Namespace,
				currentMethod.DeclaringType.Name,
				currentMethod.Name,
				ex, 
				message);
			Debug.WriteLine(logText);
			Console.WriteLine(logText);
		}

	}
}
