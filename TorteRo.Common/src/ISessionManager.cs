using System;
using System.Collections.Generic;

namespace TorteRo.Common
{
    /// <summary>
    /// The Provider uses this interface to access sessions. The Provider implementation does not know about
    /// how the DeviceSessions are stored (Instance context, static, HTTPContext, etc). 
    /// </summary>
    public interface ISessionManager
    {
        ISessionContext GetSessionContext(String sessionID);
        void SetSessionContext(String sessionID, ISessionContext context);
        void RemoveSessionContext(String sessionID);
        Boolean IsExistSession(String sessionID);
        Boolean IsValidSessionID(String sessionID);
        void AddSession(String sessionID, ISessionContext context);
        /// <summary>
        /// The removed contexts are returned so callers can still act on them once they are no
        /// longer held here.
        /// </summary>
        IEnumerable<ISessionContext> RemoveTimeoutSessionContext(Boolean all);
        ICollection<String> GetAllSessionIDs();

    }
}
