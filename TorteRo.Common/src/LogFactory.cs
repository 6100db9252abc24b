/*
 * Chooses the ILog implementation: LogDebugPrintImpl, unless appSettings has the key
 * CommonBehavior_LogImpl.
 */
using System;
using System.Configuration;
using System.Reflection;

namespace TorteRo.Common
{
	class LogFactory
	{
		internal static ILog CreateLogInstance()
		{
			if (!StringArrayContainsHelper.Contains(ConfigurationManager.AppSettings.AllKeys, "CommonBehavior_LogImpl"))
			{
				return new LogDebugPrintImpl();
			}
			else
			{
                // The value is read as assemblyPath,TypeFullName. Its parts are not trimmed, and
                // the type needs a public parameterless constructor and must implement ILog.
                string[] log_setting = ConfigurationManager.AppSettings["CommonBehavior_LogImpl"].Split(new char[] { ',' });
                Assembly assembly = Assembly.LoadFrom(log_setting[0]);

				Type type = assembly.GetType(log_setting[1]);
				return (ILog)System.Activator.CreateInstance(type);
			}
		}
	}
}
