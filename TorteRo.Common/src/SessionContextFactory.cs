/*
 * Creates session contexts, using SessionContextDefaultImpl unless the
 * CommonBehavior_SessionContextImpl app setting names a replacement type to load by reflection.
 */
using System.Configuration;
using System;
using System.Reflection;
using Microsoft.PointOfService;

namespace TorteRo.Common
{
	internal class SessionContextFactory
	{
		/// <summary>
		/// SessionContextのインスタンスを生成する
		/// </summary>
		/// <remarks>
		/// App.configに"CommonBehavior_SessionContextImpl"の値がある場合はその値に従い、
		/// それ以外は <see cref="SessionContextDefaultImpl"/> のインスタンスを生成する。
		/// </remarks>
		/// <returns></returns>
		internal static ISessionContext CreateSessionContextInstance(string sessionID, PosDevice device, object consumerEventPort, ILog log, string devicename)
		{
			if (!StringArrayContainsHelper.Contains(ConfigurationManager.AppSettings.AllKeys, "CommonBehavior_SessionContextImpl")) {
				return new SessionContextDefaultImpl(sessionID, device, consumerEventPort, log, devicename);
			}

			// The setting is split on commas into an assembly path and a full type name, so a
			// value of ext.dll,My.Context loads ext.dll and creates My.Context. The type needs a
			// public constructor taking the same five arguments.
			string[] extSessionContextInfo = ConfigurationManager.AppSettings["CommonBehavior_SessionContextImpl"].Split(new char[] { ',' });
			Assembly asm = Assembly.LoadFrom(extSessionContextInfo[0]);
			Type t = asm.GetType(extSessionContextInfo[1]);

			return (ISessionContext) Activator.CreateInstance(t, new Object[] {sessionID, device, consumerEventPort, log, devicename});
		}
	}
}
