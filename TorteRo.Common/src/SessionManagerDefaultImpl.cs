/*
 * Keeps sessions in a dictionary keyed by session ID and guards each dictionary access with a lock
 * on that dictionary, so the keep-alive timer thread and service calls can use it together.
 * Lookups refresh a session's last access time. The timeout sweep compares that time with each
 * session's own timeout to choose which sessions to drop.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace TorteRo.Common
{
	/// <summary>
	/// セッション管理クラス 標準実装
	/// </summary>
	public class SessionManagerDefaultImpl : ISessionManager
	{
		private ILog _log;
		private IDictionary<string, ISessionContext> _sessions = new Dictionary<string, ISessionContext>();

		/// <summary>
		/// Blocks construction without a logger; the sweep writes its removals through _log.
		/// </summary>
		private SessionManagerDefaultImpl() {}

		public SessionManagerDefaultImpl(ILog log) {
			_log = log;
		}

		public virtual ISessionContext GetSessionContext(string sessionID)
		{
			lock (_sessions)
			{
				if (sessionID == null)
				{
					throw new ArgumentNullException("sessionID");
				}
				if (_sessions.ContainsKey(sessionID) == false)
				{
					throw new KeyNotFoundException(
						String.Format("sessionID {0} is not found in session manager.", sessionID));
				}
				ISessionContext session = _sessions[sessionID];
				// Each successful lookup counts as activity and pushes back this session's
				// timeout.
				session.LastAccessDateTime = DateTime.Now;
				return _sessions[sessionID];
			}
		}

		public virtual void SetSessionContext(string sessionID, ISessionContext context)
		{
			lock(_sessions)
			{
				if (sessionID == null)
				{
					throw new ArgumentNullException("sessionID");
				}
				// Adds or replaces without a duplicate check, unlike AddSession.
				_sessions[sessionID] = context;
			}
		}

		public virtual void RemoveSessionContext(string sessionID)
		{
			lock(_sessions)
			{
				if (sessionID == null)
				{
					throw new ArgumentNullException("sessionID");
				}
				if (_sessions.ContainsKey(sessionID) == false)
				{
					throw new KeyNotFoundException(
						String.Format("sessionID {0} is not found in session manager.", sessionID));
				}
				_sessions.Remove(sessionID);
			}
		}

		public virtual bool IsExistSession(string sessionID)
		{
			lock(_sessions)
			{
				if (sessionID == null)
				{
					throw new ArgumentNullException("sessionID");
				}
				return _sessions.ContainsKey(sessionID);
			}
		}

		public virtual bool IsValidSessionID(string sessionID)
		{
			// Checks only for null or empty and does not look the ID up, so a well-formed but
			// unknown ID still counts as valid.
			if (sessionID == null)
			{
				return false;
			}
			if (sessionID == string.Empty)
			{
				return false;
			}
			return true;
		}

		public virtual void AddSession(string sessionID, ISessionContext context)
		{
			lock(_sessions)
			{
				if (sessionID == null)
				{
					throw new ArgumentNullException("sessionID");
				}
				if (_sessions.ContainsKey(sessionID))
				{
					throw new ArgumentException("duplicate sessionID");
				}
				_sessions.Add(sessionID, context);
			}
		}

		public virtual IEnumerable<ISessionContext> RemoveTimeoutSessionContext(bool all)
		{
			// Taken once, before the lock, so every session is judged against the same moment.
			DateTime now = DateTime.Now;
			lock(_sessions)
			{
				IList<ISessionContext> removeList = new List<ISessionContext>();
				removeList.Clear();
				if (all)
				{
					foreach(ISessionContext ctx in _sessions.Values)
					{
						removeList.Add(ctx);
						_log.LogWriteLineMessage(MethodBase.GetCurrentMethod(), 
							"remove session ID (all):" + ctx.ConsumerID + ":LastAccess=" + ctx.LastAccessDateTime.ToString());
					}
				}
				else
				{
					foreach(ISessionContext ctx in _sessions.Values)
					{
						TimeSpan timeoutTime = new TimeSpan(0, 0, ctx.ProviderSessionTimeout);
						// The comparison is strictly greater. With a 180-second timeout, a session
						// last used 181 seconds ago is removed, while one used exactly 180 seconds
						// ago is kept.
						if ((now - ctx.LastAccessDateTime) > timeoutTime)
						{
							removeList.Add(ctx);
							_log.LogWriteLineMessage(MethodBase.GetCurrentMethod(), 
								"timeout remove session ID:" + ctx.ConsumerID + ":LastAccess=" + ctx.LastAccessDateTime.ToString());
						}
					}
				}

				// Removal waits until enumeration ends because a Dictionary cannot change while
				// its values are enumerated. RemoveSessionContext takes the same lock again, which
				// a Monitor allows on the same thread.
				foreach(ISessionContext ctx in removeList)
				{
					RemoveSessionContext(ctx.ConsumerID);
				}

				// The removed contexts are returned so the caller can release their resources; the
				// list is never null and is simply empty when nothing expired.
				return removeList;
			}

		}

		public virtual ICollection<string> GetAllSessionIDs()
		{
			// Returns a copy of the key collection taken under the lock, so callers may enumerate
			// it while sessions change.
			lock(_sessions)
			{
				return new List<string>(_sessions.Keys);
			}
		}
	}
}
