/*
 * Disposable event contract: timed single wait, signal, unsignal, and timed wait over several
 * events.
 */
using System;

namespace TorteRo.Common
{
    public interface IEventWait:IDisposable
    {
        bool Wait(Int32 millisecondsTimeout);
        bool Signal();
        bool NonSignal();
        Int32 WaitForAny(IEventWait[] waits, Int32 millisecondsTimeout);
    }
}
