/*
 * Wraps a Win32 auto-reset event so that a thread can wait on it while still processing window
 * messages. Wait picks one of two loops. On a thread with no worker-loop delegate in its named
 * data slot, it blocks in MsgWaitForMultipleObjects and pumps messages with DoEvents. On a thread
 * that has one, it calls that delegate between 1 ms waits and gives up once the delegate returns
 * false. Signal and NonSignal set and reset the event, WaitForAny waits on the handles of several
 * instances at once, and Dispose closes the handle.
 */
using Microsoft.PointOfService;
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace TorteRo.Common
{       
	public class EventWait  : IEventWait, IDisposable
	{
        /// <summary>
        /// Windows queue-status flags and wait results; only _QS_ALLINPUT and the four _WAIT_
        /// values are passed or compared below.
        /// </summary>
        private const uint _QS_KEY = 0x0001;
        private const uint _QS_MOUSEMOVE = 0x0002;
        private const uint _QS_MOUSEBUTTON = 0x0004;
        private const uint _QS_MOUSE = (_QS_MOUSEMOVE | _QS_MOUSEBUTTON);
        private const uint _QS_INPUT = (_QS_MOUSE | _QS_KEY);
        private const uint _QS_POSTMESSAGE = 0x0008;
        private const uint _QS_TIMER = 0x0010;
        private const uint _QS_PAINT = 0x0020;
        private const uint _QS_SENDMESSAGE = 0x0040;
        private const uint _QS_HOTKEY = 0x0080;
        private const uint _QS_REFRESH = (_QS_HOTKEY | _QS_KEY | _QS_MOUSEBUTTON | _QS_PAINT);
        private const uint _QS_ALLEVENTS = (_QS_INPUT | _QS_POSTMESSAGE | _QS_TIMER | _QS_PAINT | _QS_HOTKEY);
        private const uint _QS_ALLINPUT = (_QS_INPUT | _QS_POSTMESSAGE | _QS_TIMER | _QS_PAINT | _QS_HOTKEY | _QS_SENDMESSAGE);
        private const uint _QS_ALLPOSTMESSAGE = 0x0100;
        private const uint _QS_RAWINPUT = 0x0400;
        private const uint _WAIT_OBJECT_0 = 0x00000000;
        private const uint _WAIT_ABANDONED_0 = 0x00000080;
        private const uint _WAIT_FAILED = 0xFFFFFFFF;
        private const uint _WAIT_TIMEOUT = 258;


        [DllImport("user32.dll", SetLastError = true)]
        private static extern UInt32 MsgWaitForMultipleObjects(UInt32 nCount, IntPtr[] pHandles, bool bWaitAll,
            Int32 dwMilliseconds, UInt32 dwWakeMask);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern IntPtr CreateEvent(IntPtr lpEventAttributes, bool bManualReset,
           bool bInitialState, IntPtr lpName);

        [DllImport("kernel32")]
        private static extern bool SetEvent(IntPtr hEvent);

		[DllImport("kernel32")]
		private static extern bool ResetEvent(IntPtr hEvent);

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr hObject);

        private IntPtr _waitHandle = IntPtr.Zero;

		public EventWait()
		{
            // Auto-reset, initially unsignaled and unnamed: each successful wait clears the
            // signal, so one Signal releases one waiter, and a Signal made before Wait is not
            // lost.
            this._waitHandle = CreateEvent(IntPtr.Zero, false, false, IntPtr.Zero);
		}

        public bool Wait(Int32 millisecondsTimeout)
        {
            WorkerThreadHolder.WorkerThreadCore coreDelegate = Thread.GetData(Thread.GetNamedDataSlot(WorkerThreadHolder.LoopCoreThreadSlotName)) as WorkerThreadHolder.WorkerThreadCore;

            // No worker delegate is stored for this thread, so the loop waits for the event or for
            // any queued input or message.
            if (coreDelegate == null)
            {
                while (true)
                {   
                    // Pumps queued window messages; the default case loops back here whenever a
                    // message rather than the event ended the wait.
                    System.Windows.Forms.Application.DoEvents();

                    // Each wake caused by a message restarts the wait with the full
                    // millisecondsTimeout, so the total time can exceed it while messages keep
                    // arriving.
                    UInt32 ret1 = MsgWaitForMultipleObjects(1, new IntPtr[] { this._waitHandle }, false, millisecondsTimeout, _QS_ALLINPUT);

                    switch (ret1)
                    {
                        // シグナルされた
                        case _WAIT_OBJECT_0: return true;

                        // 放棄された
                        case _WAIT_ABANDONED_0: return true;

                        // 失敗（たとえば、ハンドルが閉じられた）
                        case _WAIT_FAILED: return false;

                        // タイムアウトした
                        case _WAIT_TIMEOUT: return false;

                        // イベントではなくWindowのメッセージがキューの中に蓄積された
                        default: continue;
                    }
                }                
            }

            // On the worker path each wait lasts only 1 ms, so the overall timeout is measured
            // against wall-clock time from this point.
            DateTime startTime = DateTime.Now;

            while (true)
            {
                // The delegate runs once per 1 ms slice, and a false result ends the wait with the
                // same result as a timeout.
                if (coreDelegate() == false)
                {
                    return false;
                }

                UInt32 ret2 = MsgWaitForMultipleObjects(1, new IntPtr[] { this._waitHandle }, false, 1, _QS_ALLINPUT);

                switch (ret2)
                {
                    // シグナルされた
                    case _WAIT_OBJECT_0: return true;

                    // 放棄された
                    case _WAIT_ABANDONED_0: return true;

                    // タイムアウトした
                    case _WAIT_TIMEOUT:
                        // A value of -1 waits indefinitely. With 500, the loop keeps going through
                        // 1 ms timeouts until 500 ms have passed, then returns false. Any other
                        // negative value ends at the first timeout.
                        if (millisecondsTimeout == -1 ||
                            (DateTime.Now - startTime).TotalMilliseconds < millisecondsTimeout)
                        {
                            continue;
                        }
                        else
                        {
                            return false;
                        }

                    // 失敗（たとえば、ハンドルが閉じられた）
                    case _WAIT_FAILED: return false;

                    // イベントではなくWindowのメッセージがキューの中に蓄積された
                    default: continue;
                }
            }
        }

        public bool Signal()
        {
            return SetEvent(this._waitHandle);
        }

		public bool NonSignal()
		{
			return ResetEvent(this._waitHandle);
		}
        
        public void Dispose()
        {
            CloseHandle(this._waitHandle);
            this._waitHandle = IntPtr.Zero;
        }

        // 戻り値: シグナルされた EventWait の配列インデックス
        //         タイムアウト／失敗時は 258
        public int WaitForAny(IEventWait[] waits, int millisecondsTimeout)
        {
            IntPtr[] pHandles = new IntPtr[waits.Length];

            for (int i = 0; i < waits.Length; i++)
            {
                // Each element must be an EventWait or the cast throws InvalidCastException; this
                // instance's own handle is not included in the wait.
                pHandles[i] = ((EventWait)waits[i])._waitHandle;
            }

            UInt32 length = (UInt32)pHandles.Length;
            
            while (true)
            {
                UInt32 ret = MsgWaitForMultipleObjects(length, pHandles, false, millisecondsTimeout, _QS_ALLINPUT);

                // シグナルされた
                if (_WAIT_OBJECT_0 <= ret && ret < _WAIT_OBJECT_0 + length)
                {
                    return (Int32)ret;
                }

                // 放棄された
                if (_WAIT_ABANDONED_0 <= ret && ret < _WAIT_ABANDONED_0 + length)
                {
                    return (Int32)(ret - _WAIT_ABANDONED_0);
                }

                // タイムアウトした
                // 失敗（たとえば、ハンドルが閉じられた）
                if (ret == _WAIT_TIMEOUT || ret == _WAIT_FAILED)
                {
                    // Timeout and failure share this one result, and 258 equals WAIT_TIMEOUT.
                    return (Int32)_WAIT_TIMEOUT;   // 258
                }

                // Reached only when a message woke the wait; messages are pumped and the wait
                // restarts with the full timeout.
                System.Windows.Forms.Application.DoEvents();
            }
        }
    }
}
