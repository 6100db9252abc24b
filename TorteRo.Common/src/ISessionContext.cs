/*
 * Per-consumer session state for a remote POS device: consumer identity and event port, the opened
 * PosDevice and its name, last access time, timeout values, temporary file bookkeeping and device
 * switch settings. Four IEventWait handles, plus the event argument and response slots, hold the
 * state for coordinating device events with polling calls.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Microsoft.PointOfService;

namespace TorteRo.Common
{
    public interface ISessionContext
    {
        String ConsumerID { get; }
        object ConsumerEventPort { get; }
        DateTime LastAccessDateTime { get; set; }
        PosDevice Device { get; set; }
        String DeviceName { get; set; }
        /// <summary>
        /// Each handle is an IEventWait, so callers can block on it with a timeout or combine it
        /// with the others through WaitForAny.
        /// </summary>
        IEventWait DeviceEventHappened { get; }
        IEventWait SetEventResponseCalled { get; }
        IEventWait OtherPollForUPOSEventCalled { get; }
        IEventWait PreviousPollForUPOSEventEnded { get; }
        Object DeviceEventArgs { get; set; }
        Object DeviceEventResponse { get; set; }
        Boolean IsPollingNow { get; set; }
        Boolean IsClosed { get; set; }
        WorkerThreadHolder DeviceThread { get; set; }
        int ProviderSessionTimeout { get; set; }
        int EventPollingTimeout { get; set; }
        int EventResponseTimeout { get; set; }
        /// <summary>
        /// Get-only, so callers add to and drain the implementation's own list and queue rather
        /// than replacing them.
        /// </summary>
        IList<string> TempFileNamesForDeleteWhenCloseDevice { get; }
        Queue<TempFileUploadUriPair> TempFileUploadUriPairs { get; }
        bool UPOSEventHandlingOnGoing { get; set; }
        bool CallClearInputProperties { get; set; }
        bool SetDataEventEnabled { get; set; }
        IList<string> EventRequestProperties { get; set; }
        bool IsLegacySO { get; set; }
        bool CodePageConversion { get; set; }
        SwitchType PowerNotify { get; set; }
        SwitchType DeviceEnabled { get; set; }
        SwitchType FreezeEvents { get; set; }

        #region event handlers

        /// <summary>
        /// Signatures match the Microsoft.PointOfService device event delegates, so these methods
        /// can be subscribed directly to a PosDevice's events.
        /// </summary>
        void DeviceDataEventHandler(Object sender, DataEventArgs e);
        void DeviceDirectIOEventHandler(Object sender, DirectIOEventArgs e);
        void DeviceErrorEventHandler(Object sender, DeviceErrorEventArgs e);
        void DeviceOutputCompleteEventHandler(Object sender, OutputCompleteEventArgs e);
        void DeviceStatusUpdateEventHandler(Object sender, StatusUpdateEventArgs e);

        #endregion

        #region failover events

        /// <summary>
        /// Standard EventHandler&lt;T&gt; events carrying the same argument types the handler
        /// methods above receive.
        /// </summary>
        event EventHandler<DataEventArgs> ServiceDataEvent;
        event EventHandler<DirectIOEventArgs> ServiceDirectIOEvent;
        event EventHandler<DeviceErrorEventArgs> ServiceErrorEvent;
        event EventHandler<OutputCompleteEventArgs> ServiceOutputCompleteEvent;
        event EventHandler<StatusUpdateEventArgs> ServiceStatusUpdateEvent;


        #endregion failover events
    }
}
