/*
 * Logging contract writing a message or an exception, with optional text, tagged with the calling
 * MethodBase.
 */
using System;
using System.Reflection;

namespace TorteRo.Common
{
    public interface ILog
    {
        void LogWriteLineMessage(MethodBase currentMethod, String message);
        void LogWriteLineException(MethodBase currentMethod, Exception ex);
        void LogWriteLineException(MethodBase currentMethod, Exception ex, String message);
    }


}
