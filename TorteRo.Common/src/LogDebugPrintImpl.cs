/*
 * Writes log lines to the Debug output listeners. Each line starts with the local time to seven
 * fractional-second digits, the managed thread id zero-padded to nine digits (12 becomes
 * 000000012) and the caller as Namespace.Type#Method. The methods are virtual, so a subclass can
 * send them elsewhere.
 */
using System;
using System.Reflection;
using System.Diagnostics;
using System.Threading;

namespace TorteRo.Common
{
	public class LogDebugPrintImpl : ILog
	{
        public virtual void LogWriteLineMessage(MethodBase currentMethod, string message)
        {
            Debug.WriteLine(String.Format("{0:yyyy/MM/dd HH:mm:ss.fffffff} {1:000000000} {2}.{3}#{4} {5}", 
                DateTime.Now, Thread.CurrentThread.ManagedThreadId, currentMethod.DeclaringType.Namespace, currentMethod.DeclaringType.Name, currentMethod.Name, message));
        }

        public virtual void LogWriteLineException(MethodBase currentMethod, Exception ex)
        {
            Debug.WriteLine(String.Format("{0:yyyy/MM/dd HH:mm:ss.fffffff} {1:000000000} {2}.{3}#{4} Exception thrown = {5}",
                DateTime.Now, Thread.CurrentThread.ManagedThreadId, currentMethod.DeclaringType.Namespace, currentMethod.DeclaringType.Name, currentMethod.Name, ex));
        }

        public virtual void LogWriteLineException(MethodBase currentMethod, Exception ex, string message)
        {
            // The message comes before the exception text, because argument 6 is placed ahead of
            // argument 5.
            Debug.WriteLine(String.Format("{0:yyyy/MM/dd HH:mm:ss.fffffff} {1:000000000} {2}.{3}#{4} {6} Exception thrown = {5}",
                DateTime.Now, Thread.CurrentThread.ManagedThreadId, currentMethod.DeclaringType.Namespace, currentMethod.DeclaringType.Name, currentMethod.Name, ex, message));
        }
	}
}
