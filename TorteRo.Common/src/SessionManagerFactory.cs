/*
 * Creates the session manager, using SessionManagerDefaultImpl unless the
 * CommonBehavior_SessionManagerImpl app setting gives an assembly path and a type name, separated
 * by a comma, to load instead.
 */
using System.Configuration;
using System;
using System.Reflection;

namespace TorteRo.Common
{
	internal class SessionManagerFactory
	{
		/// <summary>
		/// SessionManagerのインスタンスを生成する
		/// </summary>
		/// <param name="log">ログ</param>
		/// <remarks>
		/// App.configに"CommonBehavior_SessionManagerImpl"の値がある場合はその値に従い、
		/// それ以外は <see cref="SessionManagerDefaultImpl"/> のインスタンスを生成する。
		/// </remarks>
		/// <returns></returns>
		internal static ISessionManager CreateSessionManagerInstance(ILog log)
		{
			if (!StringArrayContainsHelper.Contains(ConfigurationManager.AppSettings.AllKeys, "CommonBehavior_SessionManagerImpl")) {
				return new SessionManagerDefaultImpl(log);
			}

			string[] extSessionManagerInfo = ConfigurationManager.AppSettings["CommonBehavior_SessionManagerImpl"].Split(new char[] { ',' });
			Assembly asm = Assembly.LoadFrom(extSessionManagerInfo[0]);
			Type t = asm.GetType(extSessionManagerInfo[1]);

			// The loaded type must have a public constructor that takes only the logger.
			return (ISessionManager)Activator.CreateInstance(t, new Object[] {log});
		}
	}
}
