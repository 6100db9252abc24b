/*
 * Implements `ILog` by formatting each entry as a timestamp, the zero-padded managed thread id,
 * the caller's namespace.type#method, and the text. Each entry is sent both to the debug output
 * and to the Windows Application event log under a fixed source. The constructor registers that
 * source when it does not exist yet, so it must run before any write. Plain messages are written
 * with the default Information entry type, and exception entries with the Error type.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;

namespace TorteRo.Common
{
    public class LogServiceEventLogImpl : ILog
    {
        private const string WSPOSServiceLogSourceName = "WS-POS Behavior";
        /// <summary>
        /// Bound to the source once in the constructor and reused by every write method of this
        /// instance.
        /// </summary>
        private EventLog _eventLog;
        // Ignore Missing XML Comment Warning (for All *.cs files)
#pragma warning disable 1591
        public LogServiceEventLogImpl()
#pragma warning restore 1591
        {
            #region Event Log
            // Registering a source that already exists throws, so creation happens only on the
            // first run on a machine; creating a source normally needs administrative rights.
            if (!EventLog.SourceExists(WSPOSServiceLogSourceName))
            {
                // Creating the Event Log
                EventLog.CreateEventSource(WSPOSServiceLogSourceName, "Application");
            }

            this._eventLog = new EventLog();
            this._eventLog.Source = WSPOSServiceLogSourceName;
            #endregion
        }

        // Ignore Missing XML Comment Warning (for All *.cs files)
#pragma warning disable 1591
        public virtual void LogWriteLineMessage(MethodBase currentMethod, string message)
#pragma warning restore 1591
        {
            // Example output: "2024/01/05 09:30:00.1234567 000000007
            // TorteRo.Common.WSPOSHostService#OnStart text"; the thread id is zero-padded to nine
            // digits.
            string logData = string.Format("{0:yyyy/MM/dd HH:mm:ss.fffffff} {1:000000000} {2}.{3}#{4} {5}", DateTime.Now, Thread.CurrentThread.ManagedThreadId, currentMethod.DeclaringType.Namespace, currentMethod.DeclaringType.Name, currentMethod.Name, message);
            Debug.WriteLine(logData);
            // `WriteEntry` without a type records an Information entry.
            this._eventLog.WriteEntry(logData);
        }

        // Ignore Missing XML Comment Warning (for All *.cs files)
#pragma warning disable 1591
        public virtual void LogWriteLineException(MethodBase currentMethod, Exception ex)
#pragma warning restore 1591
        {
            // `{5}` formats the exception through its `ToString`, so the type, message and stack
            // trace all land in one entry; `currentMethod` must have a declaring type or this line
            // throws.
            string logData = string.Format("{0:yyyy/MM/dd HH:mm:ss.fffffff} {1:000000000} {2}.{3}#{4} Exception thrown = {5}", DateTime.Now, Thread.CurrentThread.ManagedThreadId, currentMethod.DeclaringType.Namespace, currentMethod.DeclaringType.Name, currentMethod.Name, ex);
            Debug.WriteLine(logData);
            this._eventLog.WriteEntry(logData, EventLogEntryType.Error);
        }

        // Ignore Missing XML Comment Warning (for All *.cs files)
#pragma warning disable 1591
        public virtual void LogWriteLineException(MethodBase currentMethod, Exception ex, string message)
#pragma warning restore 1591
        {
            // Index `{6}` places the caller's message before the exception text, e.g.
            // "...WSPOSHostService#OnStart Start failed WS-POS Service Provider. Exception thrown
            // = ...".
            string logData = string.Format("{0:yyyy/MM/dd HH:mm:ss.fffffff} {1:000000000} {2}.{3}#{4} {6} Exception thrown = {5}", DateTime.Now, Thread.CurrentThread.ManagedThreadId, currentMethod.DeclaringType.Namespace, currentMethod.DeclaringType.Name, currentMethod.Name, ex, message);
            Debug.WriteLine(logData);
            this._eventLog.WriteEntry(logData, EventLogEntryType.Error);
        }
    }
}
