/*
 * Tests shared parts of the common library directly, without the host process. It covers the
 * session manager's timeout sweep, round trips between Unicode text and its ARTS binary and nibble
 * forms, escape processing in the service base class, the EventWait signal and the worker thread
 * holder. Session contexts are created by reflection from the library's default implementation. A
 * small ServiceProviderBehavior subclass exposes the protected escape method.
 */
using System;
using System.Reflection;
using System.Threading;
using Microsoft.PointOfService;
using TorteRo.Common;
using Xunit;

namespace WSPOS.Tests
{
    public class CommonRulesTests
    {
        /// <summary>A session context as the service base class makes one (long polling, no device).</summary>
        private static ISessionContext NewContext(string id, int timeoutSeconds)
        {
            // The default context type is looked up by name in the assembly that defines
            // ServiceProviderBehavior. It is built with the id, two nulls, a debug logger and the
            // name "Scanner", and these arguments must match one of its constructors or
            // CreateInstance throws.
            Type impl = typeof(ServiceProviderBehavior).Assembly.GetType("TorteRo.Common.SessionContextDefaultImpl");
            ISessionContext context = (ISessionContext)Activator.CreateInstance(impl, id, null, null, new LogDebugPrintImpl(), "Scanner");
            // A one-second timeout lets the sweep below treat a session as idle after about two
            // seconds.
            context.ProviderSessionTimeout = timeoutSeconds;
            return context;
        }

        [Fact]
        public void SessionManagerDropsAnIdleSessionAndKeepsATouchedOne()
        {
            SessionManagerDefaultImpl manager = new SessionManagerDefaultImpl(new LogDebugPrintImpl());
            ISessionContext idle = NewContext("idle", 1);
            ISessionContext touched = NewContext("touched", 1);
            manager.AddSession("idle", idle);
            manager.AddSession("touched", touched);
            // Adding an id that is already registered throws ArgumentException.
            Assert.Throws<ArgumentException>(() => manager.AddSession("idle", idle));

            // Four 500 ms sleeps add up to about two seconds, which is past the one-second
            // timeout. Looking up "touched" every half second keeps it fresh, while "idle" is
            // never looked up after it is added.
            for (int i = 0; i < 4; i++)
            {
                Thread.Sleep(500);
                manager.GetSessionContext("touched");
            }
            // The sweep returns the contexts it removed, here only the idle one, and the manager
            // no longer knows that id.
            Assert.Equal(new[] { idle }, manager.RemoveTimeoutSessionContext(false));
            Assert.False(manager.IsExistSession("idle"));
            Assert.True(manager.IsExistSession("touched"));
            // Both contexts' device threads are disposed so that they do not outlive the test.
            idle.DeviceThread.Dispose();
            touched.DeviceThread.Dispose();
        }

        [Fact]
        public void BinaryConversionsRoundTripAndRejectMalformedArtsBinary()
        {
            string text = "12あ\r\n";
            string arts = BinaryConversionHelper.ConvertUnicodeStringToUnicodeARTSBinary(text);
            Assert.Equal("\\u0031\\u0032\\u3042\\u000d\\u000a", arts);
            Assert.Equal(text, BinaryConversionHelper.ConvertUnicodeARTSBinaryToUnicodeString(arts));

            // Converting to the Unicode nibble form and back must give exactly the same ARTS
            // string.
            string unicodeNibble = BinaryConversionHelper.ConvertUnicodeARTSBinaryToUnicodeNIBBLE(arts);
            Assert.Equal(arts, BinaryConversionHelper.ConvertUnicodeNIBBLEToUnicodeARTSBinary(unicodeNibble));

            string sjisNibble = BinaryConversionHelper.ConvertUnicodeARTSBinaryToSJISNIBBLE(arts);
            // The SJIS nibble form is pinned as a literal, and converting it back must restore the
            // ARTS string.
            Assert.Equal("313282:00=0:", sjisNibble);
            Assert.Equal(arts, BinaryConversionHelper.ConvertSJISNIBBLEToUnicodeARTSBinary(sjisNibble));

            Assert.Throws<ArgumentException>(() => BinaryConversionHelper.ConvertUnicodeARTSBinaryToUnicodeString("x\\u0031"));
            Assert.Throws<ArgumentException>(() => BinaryConversionHelper.ConvertUnicodeARTSBinaryToUnicodeString("\\u031"));
            Assert.Throws<ArgumentException>(() => BinaryConversionHelper.ConvertUnicodeARTSBinaryToUnicodeString("\\u00zz"));
            Assert.Throws<ArgumentException>(() => BinaryConversionHelper.ConvertUnicodeARTSBinaryToUnicodeString("plain"));
        }

        /// <summary>
        /// Every event and session override does nothing, so only the base class's escape
        /// processing runs, reached through Escape.
        /// </summary>
        private class Behavior : ServiceProviderBehavior
        {
            public Behavior() : base(1) { }
            public string Escape(string data) { return ProcessEscapeSequence(data); }
            protected override void ValidateSessionID(string id, bool throwWhenExistId = false) { }
            protected override void CloseSessionResources(ISessionContext sessionContext) { }
            protected override void SessionContext_ServiceDataEvent(object sender, DataEventArgs e) { }
            protected override void SessionContext_ServiceDirectIOEvent(object sender, DirectIOEventArgs e) { }
            protected override void SessionContext_ServiceErrorEvent(object sender, DeviceErrorEventArgs e) { }
            protected override void SessionContext_ServiceOutputCompleteEvent(object sender, OutputCompleteEventArgs e) { }
            protected override void SessionContext_ServiceStatusUpdateEvent(object sender, StatusUpdateEventArgs e) { }
        }

        [Fact]
        public void EscapeSequencesBecomeTheirCharacters()
        {
            using (Behavior behavior = new Behavior())
            {
                Assert.Equal("a\u3042\\\n\r\t\f\bz", behavior.Escape("a\\u3042\\\\\\n\\r\\t\\f\\bz"));
                // An unknown sequence such as \q is kept as written, with its backslash.
                Assert.Equal("\\q kept", behavior.Escape("\\q kept"));
            }
        }

        [Fact]
        public void EventWaitSignalsWaitsAndTimesOut()
        {
            using (EventWait first = new EventWait())
            using (EventWait second = new EventWait())
            {
                // A new EventWait starts unsignaled. After Signal, one wait succeeds and the next
                // one fails again, so a successful wait uses up the signal.
                Assert.False(first.Wait(50));
                first.Signal();
                Assert.True(first.Wait(50));
                Assert.False(first.Wait(50));

                first.Signal();
                // NonSignal clears a pending signal before any wait can see it.
                first.NonSignal();
                Assert.False(first.Wait(50));

                // The second wait is signaled from another thread after 100 ms, and WaitForAny
                // returns its index in the array, 1. With nothing signaled, a 50 ms WaitForAny
                // returns 258.
                new Thread(() => { Thread.Sleep(100); second.Signal(); }).Start();
                Assert.Equal(1, first.WaitForAny(new IEventWait[] { first, second }, 5000));
                Assert.Equal(258, first.WaitForAny(new IEventWait[] { first, second }, 50));
            }
        }

        [Fact]
        public void WorkerThreadHolderRunsACallOnceAndHandsBackDeviceErrors()
        {
            WorkerThreadHolder holder = new WorkerThreadHolder();
            try
            {
                // The waiting caller pumps the holder's loop too, so the call runs on one of them.
                int runs = 0;
                // The counter is checked as soon as ExecuteOnWorkerThread returns, so the call
                // must have finished exactly once by then.
                holder.ExecuteOnWorkerThread(() => runs++);
                Assert.Equal(1, runs);

                // A PosControlException thrown inside the call reaches the caller with its code
                // (Busy) and its extended code (7) intact.
                PosControlException error = Assert.Throws<PosControlException>(() =>
                    holder.ExecuteOnWorkerThread(() => { throw new PosControlException("busy", ErrorCode.Busy, 7); }));
                Assert.Equal(ErrorCode.Busy, error.ErrorCode);
                Assert.Equal(7, error.ErrorCodeExtended);
            }
            finally
            {
                // The holder is disposed in finally so that its loop stops even when an assertion
                // fails.
                holder.Dispose();
            }
        }
    }
}
