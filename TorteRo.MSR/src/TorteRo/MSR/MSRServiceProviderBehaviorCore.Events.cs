/*
 * Delivers MSR device events to remote UnifiedPOS consumers in one of two modes, chosen per
 * session by whether ISessionContext.ConsumerEventPort is set. With a callback port, the handlers
 * forward each event on a worker thread. They retry on network timeouts until delivery succeeds or
 * the session closes, then apply the consumer's reply where the event has one. Without a port, the
 * handler parks the event in the session context, signals DeviceEventHappened, and blocks until
 * SetEventResponse signals SetEventResponseCalled or EventResponseTimeout expires;
 * PollForUPOSEvent wakes on that signal and turns the parked arguments into an MSREvent. In
 * polling mode the call order is therefore device event, then PollForUPOSEvent, then
 * SetEventResponse with the same EventID.
 */
using System;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using Microsoft.PointOfService;
using TorteRo.Common;
using UnifiedPOS.MSR.V1_4;

namespace TorteRo.MSR
{
    // 実装クラスだが、duplex側で重複して実装したくないため、partial classを利用するのではなく、MSRServiceProviderBehaviorCoreから必要箇所を呼び出す仕組みとする
    // *ServiceProviderBehavior.cs : Duplex方式、Polling方式の実装で重複するメソッド
    // *ServiceProviderBehaviorCore.cs : 上記の実装で重複する形で呼び出しているメソッド
    // 座標系、頻度の高いデータ送信時のフォーマッターネゴシエーション、ConsumerIDと対になるSessionId、ConsumerIDと対になるデバイスのインスタンスは、クラスのメンバー変数に保持して取り扱う

    public partial class MSRServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.MSR.V1_4.MSR, IDisposable
    {
        #region Event Handle Method

        /// <summary>
        /// Handles a device data event. In callback mode it sends either a plain DataEvent or, when
        /// the session has EventRequestProperties, a DataContainedEvent carrying those device
        /// property values, and then applies the consumer's ClearInputProperties and
        /// DataEventEnabled requests. In polling mode it applies the same two requests from the
        /// flags SetEventResponse stored. Errors in the body are logged, not rethrown to the device
        /// event source.
        /// </summary>
        protected override void SessionContext_ServiceDataEvent(object sender, DataEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                // Marks the session as busy with a device event for the length of this handler;
                // the finally block clears the flag again.
                sessionContext.UPOSEventHandlingOnGoing = true;
                // A non-null callback port selects duplex delivery; otherwise the session is in
                // polling mode and a consumer must fetch the event with PollForUPOSEvent.
                if (sessionContext.ConsumerEventPort != null)
                {
                    // Delivery runs on a separate thread, but the Join below makes this handler
                    // wait for it, so the device side regards the event as handled only after the
                    // consumer call finishes or the retry loop gives up.
                    Thread invokeEventThread = new Thread(new ThreadStart(() => {
                        UnifiedPOS.MSREvents.V1_4.MSREvent msrEvent = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool networkTimeoutRetry = false; ;
                        // Repeats the whole notification while the consumer cannot be reached;
                        // there is no retry count, so the loop ends only on success, on any other
                        // exception, or once the session reports IsClosed.
                        do
                        {
                            try
                            {
                                // Reset at the top of each pass so that a successful call leaves
                                // the loop.
                                networkTimeoutRetry = false;
                                if (sessionContext.EventRequestProperties != null)
                                {
                                    // Values are read by reflection from the device object's
                                    // public properties named in EventRequestProperties; for
                                    // example, a list of two names yields a ParameterList with
                                    // those two name/value pairs.
                                    Msr msr = ConcretizationDevice(sessionContext.Device);
                                    Type msrType = msr.GetType();
                                    var keyValuePairList = new UnifiedPOS.MSREvents.V1_4.ParameterList();
                                    foreach (string propName in sessionContext.EventRequestProperties)
                                        keyValuePairList.Add(propName.ToString(), msrType.GetProperty(propName).GetValue(msr, null));
                                    // The reply says whether the consumer wants input cleared and
                                    // data events re-enabled; both are applied to the device here,
                                    // after the remote call returns.
                                    UnifiedPOS.MSREvents.V1_4.DataContainedEventData m = msrEvent.DataContainedEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.Status, keyValuePairList);
                                    if (m.CallClearInputProperties)
                                        msr.ClearInputProperties();
                                    if (m.SetDataEventEnabled)
                                        msr.DataEventEnabled = true;
                                }
                                else
                                {
                                    // Without requested properties only the event identity, time
                                    // stamp and status are sent, and there is no reply to apply.
                                    msrEvent.DataEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.Status);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Only TimeoutException and EndpointNotFoundException count as
                                // transient; any other exception leaves the loop at once without a
                                // log entry.
                                if (ex is TimeoutException || ex is EndpointNotFoundException)
                                {
                                    networkTimeoutRetry = true;
                                    // A closed session stops the retries so the worker thread, and
                                    // the Join waiting on it, can finish.
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                }
                                else break;
                            }
                        } while (networkTimeoutRetry);
                        return;
                    }));
                    invokeEventThread.Start();
                    // Blocks the device event thread until the notification loop above has ended.
                    invokeEventThread.Join();
                }
                else
                {
                    // Polling mode: the arguments are parked in the session, where
                    // PollForUPOSEvent and SetEventResponse read them, and DeviceEventHappened
                    // then wakes a waiting poll.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // Waits for the consumer's SetEventResponse; if EventResponseTimeout passes
                    // first, Wait returns false and no response is applied, so the device settings
                    // stay as they were.
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout) == true)
                    {
                        if (sessionContext.EventRequestProperties != null)
                        {
                            // These flags were stored by SetEventResponse from a
                            // DataContainedEventResponse.
                            if (sessionContext.CallClearInputProperties)
                                ConcretizationDevice(sessionContext.Device).ClearInputProperties();
                            if (sessionContext.SetDataEventEnabled)
                                ConcretizationDevice(sessionContext.Device).DataEventEnabled = true;
                        }
                    }
                }
            }
            catch (ObjectDisposedException odExc)
            {
                // ObjectDisposedException is logged separately from other failures, but neither is
                // rethrown to the device event source.
                LogWriteLineException(MethodBase.GetCurrentMethod(), odExc);
                return;
            }
            catch (Exception exc)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exc);
                return;
            }
            finally
            {
                // The context is cast again because the variable from the try block is out of
                // scope here.
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// Handles a DirectIO event, which is two-way: the consumer may change the Data number and
        /// the Object string, and both are written back into e so the raiser of the event sees the
        /// consumer's values. The Object string goes out through ConvertStringToARTSBinary and
        /// comes back through ConvertARTSBinaryToString, both driven by the session's IsLegacySO
        /// and CodePageConversion settings.
        /// </summary>
        protected override void SessionContext_ServiceDirectIOEvent(object sender, DirectIOEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (sessionContext.ConsumerEventPort != null)
                {
                    // Same delivery pattern as the data handler: a joined worker thread that
                    // retries on TimeoutException or EndpointNotFoundException until the call
                    // succeeds or the session closes.
                    Thread invokeEventThread = new Thread(new ThreadStart(() => {
                        UnifiedPOS.MSREvents.V1_4.MSREvent msrEvent = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool networkTimeoutRetry = false;
                        do
                        {
                            try
                            {
                                networkTimeoutRetry = false;
                                // e.Object is cast to string, so a DirectIO event whose Object is
                                // not a string fails here; that is neither a timeout nor a missing
                                // endpoint, so the loop ends without delivery.
                                var deviceText = (string)e.Object;
                                object directIODataObj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, deviceText);
                                UnifiedPOS.MSREvents.V1_4.DirectIOData m = msrEvent.DirectIOEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.EventNumber, e.Data, directIODataObj);
                                // Written back only after a successful call; after a failure e
                                // keeps the device's original values.
                                e.Data = m.Data;
                                e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (String)m.Obj);
                            }
                            catch (Exception ex)
                            {
                                if (ex is TimeoutException || ex is EndpointNotFoundException)
                                {
                                    networkTimeoutRetry = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                }
                                else break;
                            }
                        } while (networkTimeoutRetry);
                        return;
                    }));
                    invokeEventThread.Start();
                    invokeEventThread.Join();
                }
                else
                {
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // On timeout e is left unchanged; when a response arrived, the stored
                    // DirectIOData supplies the new Data and Object.
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout) == true)
                    {
                        // DeviceEventResponse holds the DirectIOData that SetEventResponse stored
                        // after matching this event's EventID.
                        UnifiedPOS.MSR.V1_4.DirectIOData o = sessionContext.DeviceEventResponse as UnifiedPOS.MSR.V1_4.DirectIOData;
                        e.Data = o.Data;
                        e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (String)o.Obj);
                    }
                }
            }
            catch (ObjectDisposedException odExc)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), odExc);
                return;
            }
            catch (Exception exc)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exc);
                return;
            }
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// Handles a device error event and decides the ErrorResponse the device source acts on.
        /// Enum values cross between Microsoft.PointOfService and the WCF contract namespaces
        /// through the EventConvert lookup, in both directions. If the session closes during
        /// network retries, or if the polling wait times out, the response is set to Clear.
        /// </summary>
        protected override void SessionContext_ServiceErrorEvent(object sender, DeviceErrorEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread invokeEventThread = new Thread(new ThreadStart(() => {
                        UnifiedPOS.MSREvents.V1_4.MSREvent msrEvent = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool networkTimeoutRetry = false;
                        do
                        {
                            try
                            {
                                networkTimeoutRetry = false;
                                // ErrorCode, ErrorLocus and ErrorResponse are each looked up in
                                // EventConvert and cast to the event contract's enums; the
                                // extended code is passed unchanged.
                                UnifiedPOS.MSREvents.V1_4.ErrorResponse errorResponse = msrEvent.ErrorEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, (UnifiedPOS.MSREvents.V1_4.ErrorCode)EventConvert[e.ErrorCode], e.ErrorCodeExtended, (UnifiedPOS.MSREvents.V1_4.ErrorLocus)EventConvert[e.ErrorLocus], (UnifiedPOS.MSREvents.V1_4.ErrorResponse)EventConvert[e.ErrorResponse]);
                                // The consumer's choice is mapped back through the same table
                                // before it is stored in e.
                                e.ErrorResponse = (Microsoft.PointOfService.ErrorResponse)EventConvert[errorResponse];
                            }
                            catch (Exception ex)
                            {
                                if (ex is TimeoutException || ex is EndpointNotFoundException)
                                {
                                    networkTimeoutRetry = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        // With no consumer left to answer, Clear is chosen as the
                                        // response.
                                        e.ErrorResponse = Microsoft.PointOfService.ErrorResponse.Clear;
                                        break;
                                    }
                                    LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                }
                                else break;
                            }
                        } while (networkTimeoutRetry);
                        return;
                    }));
                    invokeEventThread.Start();
                    invokeEventThread.Join();
                }
                else
                {
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // A timeout takes the else branch below, which answers Clear.
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout) == true)
                    {
                        // The stored value comes from SetEventResponse's ErrorEventResponse
                        // branch, which accepts a response only while a DeviceErrorEventArgs is
                        // parked.
                        UnifiedPOS.MSR.V1_4.ErrorResponse o = (UnifiedPOS.MSR.V1_4.ErrorResponse)sessionContext.DeviceEventResponse;
                        e.ErrorResponse = (Microsoft.PointOfService.ErrorResponse)EventConvert[o];
                    }
                    else
                        e.ErrorResponse = Microsoft.PointOfService.ErrorResponse.Clear;
                }
            }
            catch (ObjectDisposedException odExc)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), odExc);
                return;
            }
            catch (Exception exc)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exc);
                return;
            }
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// Handles an output-complete event. In polling mode it parks the event and waits up to
        /// EventResponseTimeout for SetEventResponse; the result of the wait is ignored and nothing
        /// is copied back.
        /// </summary>
        protected override void SessionContext_ServiceOutputCompleteEvent(object sender, OutputCompleteEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread invokeEventThread = new Thread(new ThreadStart(() => {
                        UnifiedPOS.MSREvents.V1_4.MSREvent msrEvent = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool networkTimeoutRetry = false;
                        do
                        {
                            try
                            {
                            }
                            catch (Exception ex)
                            {
                                if (ex is TimeoutException || ex is EndpointNotFoundException)
                                {
                                    networkTimeoutRetry = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                }
                                else break;
                            }
                        } while (networkTimeoutRetry);
                        return;
                    }));
                    invokeEventThread.Start();
                    invokeEventThread.Join();
                }
                else
                {
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
                }
            }
            catch (ObjectDisposedException odExc)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), odExc);
                return;
            }
            catch (Exception exc)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exc);
                return;
            }
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// Handles a status update, which carries only a status value and gets no reply data. In
        /// callback mode the consumer call returns nothing to apply. In polling mode the wait only
        /// holds the device thread until the consumer acknowledges or the timeout passes.
        /// </summary>
        protected override void SessionContext_ServiceStatusUpdateEvent(object sender, StatusUpdateEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (sessionContext.ConsumerEventPort != null)
                {
                    // Same joined worker thread and network retry loop as the other handlers.
                    Thread invokeEventThread = new Thread(new ThreadStart(() => {
                        UnifiedPOS.MSREvents.V1_4.MSREvent msrEvent = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool networkTimeoutRetry = false;
                        do
                        {
                            try
                            {
                                networkTimeoutRetry = false;
                                msrEvent.StatusUpdateEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.Status);
                            }
                            catch (Exception ex)
                            {
                                if (ex is TimeoutException || ex is EndpointNotFoundException)
                                {
                                    networkTimeoutRetry = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                }
                                else break;
                            }
                        } while (networkTimeoutRetry);
                        return;
                    }));
                    invokeEventThread.Start();
                    invokeEventThread.Join();
                }
                else
                {
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // The result of the wait is ignored because a status update has nothing to
                    // apply.
                    sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
                }
            }
            catch (ObjectDisposedException odExc)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), odExc);
                return;
            }
            catch (Exception exc)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exc);
                return;
            }
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// 端末イベントをポーリング
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual MSREvent PollForUPOSEvent(string ConsumerID)
        {
            // Long-poll entry for consumers without a callback port. It waits up to
            // EventPollingTimeout for the next parked device event and returns it as an MSREvent
            // with the member for that event type filled in (none for output complete), or null
            // when no event came. A newer poll on the same session cancels an older waiting one.
            // Faults and other errors are logged and rethrown.
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Polling is refused with an Illegal fault while the session delivers events
                // through a callback port.
                if (sessionContext.ConsumerEventPort != null)
                    throw new FaultException<UposException>(new UnifiedPOS.MSR.V1_4.UposException() { ErrorCode = UnifiedPOS.MSR.V1_4.ErrorCode.Illegal }, "bi-direction mode.", new FaultCode("Server"));

                // Takeover: if a poll is already waiting, OtherPollForUPOSEventCalled wakes it
                // with index 1, and this call waits up to EventPollingTimeout for that older
                // poll's finally block to signal PreviousPollForUPOSEventEnded; if that wait runs
                // out, this call goes on anyway.
                lock (sessionContext)
                {
                    if (sessionContext.IsPollingNow == true)
                    {
                        sessionContext.OtherPollForUPOSEventCalled.Signal();
                        sessionContext.PreviousPollForUPOSEventEnded.Wait(sessionContext.EventPollingTimeout);
                    }
                }
                sessionContext.IsPollingNow = true;
                // The index is the array position of the signal that fired: 0 for a device event,
                // 1 for a newer poll taking over.
                int index = sessionContext.DeviceEventHappened.WaitForAny(new IEventWait[] { sessionContext.DeviceEventHappened, sessionContext.OtherPollForUPOSEventCalled }, sessionContext.EventPollingTimeout);
                try
                {
                    // Any index other than 0 means no device event was taken, so the caller gets
                    // null; the log text also names a timeout as a cause.
                    if (index != 0)
                    {
                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "PollForUPOSEvent aborted by timeout or other PollForUPOSEvent call.");
                        return null;
                    }
                    // The parked arguments are tested by type and the first match builds the
                    // reply; an unrecognised type falls through to the Failure fault at the end.
                    if (sessionContext.DeviceEventArgs is DirectIOEventArgs)
                    {
                        DirectIOEventArgs args = sessionContext.DeviceEventArgs as DirectIOEventArgs;
                        MSREvent wcfEvent = new MSREvent();
                        wcfEvent.DirectIOEvent = new DirectIOEvent();
                        wcfEvent.DirectIOEvent.Source = sessionContext.Device.ToString();
                        wcfEvent.DirectIOEvent.EventID = args.EventId;
                        wcfEvent.DirectIOEvent.TimeStamp = args.TimeStamp;
                        wcfEvent.DirectIOEvent.EventNumber = args.EventNumber;
                        wcfEvent.DirectIOEvent.Data = args.Data;
                        // The DirectIO Object string goes out through the same conversion the
                        // callback path uses.
                        wcfEvent.DirectIOEvent.Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (String)args.Object);
                        return wcfEvent;
                    }
                    if (sessionContext.DeviceEventArgs is DataEventArgs)
                    {
                        DataEventArgs args = sessionContext.DeviceEventArgs as DataEventArgs;
                        MSREvent wcfEvent = new MSREvent();
                        // Mirrors the callback path: with no EventRequestProperties a plain
                        // DataEvent, otherwise a DataContainedEvent whose Parameters are read from
                        // the device by reflection at poll time, not at the moment the event
                        // fired.
                        if (sessionContext.EventRequestProperties == null)
                        {
                            wcfEvent.DataEvent = new DataEvent();
                            wcfEvent.DataEvent.Source = sessionContext.Device.ToString();
                            wcfEvent.DataEvent.EventID = args.EventId;
                            wcfEvent.DataEvent.TimeStamp = args.TimeStamp;
                            wcfEvent.DataEvent.Status = args.Status;
                        }
                        else
                        {
                            Msr msr = ConcretizationDevice(sessionContext.Device);
                            Type msrType = msr.GetType();
                            var keyValuePairList = new ParameterList();
                            foreach (string propName in sessionContext.EventRequestProperties)
                                keyValuePairList.Add(propName.ToString(), msrType.GetProperty(propName).GetValue(msr, null));
                            wcfEvent.DataContainedEvent = new DataContainedEvent();
                            wcfEvent.DataContainedEvent.Source = sessionContext.Device.ToString();
                            wcfEvent.DataContainedEvent.EventID = args.EventId;
                            wcfEvent.DataContainedEvent.TimeStamp = args.TimeStamp;
                            wcfEvent.DataContainedEvent.Status = args.Status;
                            wcfEvent.DataContainedEvent.Parameters = keyValuePairList;
                        }
                        return wcfEvent;
                    }
                    if (sessionContext.DeviceEventArgs is DeviceErrorEventArgs)
                    {
                        DeviceErrorEventArgs args = sessionContext.DeviceEventArgs as DeviceErrorEventArgs;
                        MSREvent wcfEvent = new MSREvent();
                        wcfEvent.ErrorEvent = new ErrorEvent();
                        wcfEvent.ErrorEvent.Source = sessionContext.Device.ToString();
                        wcfEvent.ErrorEvent.EventID = args.EventId;
                        wcfEvent.ErrorEvent.TimeStamp = args.TimeStamp;
                        // Enum values are mapped through EventConvert into the MSR contract types,
                        // which are the same types SetEventResponse receives back.
                        wcfEvent.ErrorEvent.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)EventConvert[args.ErrorCode];
                        wcfEvent.ErrorEvent.ErrorCodeExtended = args.ErrorCodeExtended;
                        wcfEvent.ErrorEvent.ErrorLocus = (UnifiedPOS.MSR.V1_4.ErrorLocus)EventConvert[args.ErrorLocus];
                        wcfEvent.ErrorEvent.ErrorResponse = (UnifiedPOS.MSR.V1_4.ErrorResponse)EventConvert[args.ErrorResponse];
                        return wcfEvent;
                    }
                    // An output-complete event is returned as an MSREvent with no member set.
                    if (sessionContext.DeviceEventArgs is OutputCompleteEventArgs)
                    {
                        return new MSREvent();
                    }
                    if (sessionContext.DeviceEventArgs is StatusUpdateEventArgs)
                    {
                        StatusUpdateEventArgs args = sessionContext.DeviceEventArgs as StatusUpdateEventArgs;
                        MSREvent wcfEvent = new MSREvent();
                        wcfEvent.StatusUpdateEvent = new StatusUpdateEvent();
                        wcfEvent.StatusUpdateEvent.Source = sessionContext.Device.ToString();
                        wcfEvent.StatusUpdateEvent.EventID = args.EventId;
                        wcfEvent.StatusUpdateEvent.TimeStamp = args.TimeStamp;
                        wcfEvent.StatusUpdateEvent.Status = args.Status;
                        return wcfEvent;
                    }
                    throw new FaultException<UposException>(new UnifiedPOS.MSR.V1_4.UposException() { ErrorCode = UnifiedPOS.MSR.V1_4.ErrorCode.Failure }, "Invalid Device Event type.", new FaultCode("Server"));
                }
                finally
                {
                    // Cleared whenever this call leaves, whether by return or by fault, so a later
                    // poll does not see a stale waiting poll.
                    sessionContext.IsPollingNow = false;
                    // A poll that was cancelled by a newer one signals the end, releasing that
                    // newer poll from its wait in the locked block. So does one that a newer poll
                    // signalled after it had already woken on a device event or a timeout;
                    // Wait(0) also clears that takeover signal.
                    if (index == 1 || sessionContext.OtherPollForUPOSEventCalled.Wait(0))
                        sessionContext.PreviousPollForUPOSEventEnded.Signal();
                }
            }
            catch (Exception exc)
            {
                // Logged and rethrown unchanged to the service caller.
                LogWriteLineException(MethodBase.GetCurrentMethod(), exc);
                throw;
            }
        }

        /// <summary>
        /// Completes the polling handshake. The first non-null response member, in the order
        /// DirectIO, Data, DataContained, Error, StatusUpdate, is the one used. Each branch checks
        /// that the parked event has the matching argument type and the same EventID, so a reply to
        /// an older event is refused with an Illegal fault and is not applied to the current one.
        /// Only after validation does the call signal SetEventResponseCalled, releasing the waiting
        /// device event handler.
        /// </summary>
        public virtual void SetEventResponse(string ConsumerID, UnifiedPOS.MSR.V1_4.MSREventResponse Response)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Callback-mode sessions never wait for this call, so it is refused with an
                // Illegal fault.
                if (sessionContext.ConsumerEventPort != null)
                    throw new FaultException<UposException>(new UnifiedPOS.MSR.V1_4.UposException() { ErrorCode = UnifiedPOS.MSR.V1_4.ErrorCode.Illegal }, "bi-direction mode.", new FaultCode("Server"));

                if (Response.DirectIOEventResponse != null)
                {
                    DirectIOEventArgs args = sessionContext.DeviceEventArgs as DirectIOEventArgs;
                    if (args == null)
                        throw new FaultException<UposException>(new UnifiedPOS.MSR.V1_4.UposException() { ErrorCode = UnifiedPOS.MSR.V1_4.ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
                    // Example: if the parked DirectIOEventArgs has EventId 7 and the response says
                    // 6, the call faults and the handler keeps waiting until its timeout.
                    if (Response.DirectIOEventResponse.EventID != args.EventId)
                        throw new FaultException<UposException>(new UnifiedPOS.MSR.V1_4.UposException() { ErrorCode = UnifiedPOS.MSR.V1_4.ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
                    // The DirectIO handler reads this DirectIOData once its wait succeeds.
                    sessionContext.DeviceEventResponse = Response.DirectIOEventResponse.DirectIOData;
                }
                else if (Response.DataEventResponse != null)
                {
                    // A plain data response only acknowledges the event; apart from the signal
                    // below, nothing is stored.
                    DataEventArgs args = sessionContext.DeviceEventArgs as DataEventArgs;
                    if (args == null)
                        throw new FaultException<UposException>(new UnifiedPOS.MSR.V1_4.UposException() { ErrorCode = UnifiedPOS.MSR.V1_4.ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
                    if (Response.DataEventResponse.EventID != args.EventId)
                        throw new FaultException<UposException>(new UnifiedPOS.MSR.V1_4.UposException() { ErrorCode = UnifiedPOS.MSR.V1_4.ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
                }
                else if (Response.DataContainedEventResponse != null)
                {
                    // DataContained responses are also checked against DataEventArgs, since both
                    // forms come from the same device data event.
                    DataEventArgs args = sessionContext.DeviceEventArgs as DataEventArgs;
                    if (args == null)
                        throw new FaultException<UposException>(new UnifiedPOS.MSR.V1_4.UposException() { ErrorCode = UnifiedPOS.MSR.V1_4.ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
                    if (Response.DataContainedEventResponse.EventID != args.EventId)
                        throw new FaultException<UposException>(new UnifiedPOS.MSR.V1_4.UposException() { ErrorCode = UnifiedPOS.MSR.V1_4.ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
                    // The data handler's polling branch reads these two flags when
                    // EventRequestProperties is set.
                    sessionContext.CallClearInputProperties = Response.DataContainedEventResponse.CallClearInputProperties;
                    sessionContext.SetDataEventEnabled = Response.DataContainedEventResponse.SetDataEventEnabled;
                }
                else if (Response.ErrorEventResponse != null)
                {
                    DeviceErrorEventArgs args = sessionContext.DeviceEventArgs as DeviceErrorEventArgs;
                    if (args == null)
                        throw new FaultException<UposException>(new UnifiedPOS.MSR.V1_4.UposException() { ErrorCode = UnifiedPOS.MSR.V1_4.ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
                    if (Response.ErrorEventResponse.EventID != args.EventId)
                        throw new FaultException<UposException>(new UnifiedPOS.MSR.V1_4.UposException() { ErrorCode = UnifiedPOS.MSR.V1_4.ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
                    // The error handler maps this value through EventConvert into the device's
                    // ErrorResponse.
                    sessionContext.DeviceEventResponse = Response.ErrorEventResponse.ErrorResponse;
                }
                else if (Response.StatusUpdateEventResponse != null)
                {
                    StatusUpdateEventArgs args = sessionContext.DeviceEventArgs as StatusUpdateEventArgs;
                    if (args == null)
                        throw new FaultException<UposException>(new UnifiedPOS.MSR.V1_4.UposException() { ErrorCode = UnifiedPOS.MSR.V1_4.ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
                    if (Response.StatusUpdateEventResponse.EventID != args.EventId)
                        throw new FaultException<UposException>(new UnifiedPOS.MSR.V1_4.UposException() { ErrorCode = UnifiedPOS.MSR.V1_4.ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
                }
                else
                    throw new FaultException<UposException>(new UnifiedPOS.MSR.V1_4.UposException() { ErrorCode = UnifiedPOS.MSR.V1_4.ErrorCode.Illegal }, "Invalid EventResponse argument.", new FaultCode("Server"));
                // Reached only after a branch has validated the response, so a rejected response
                // does not release the handler.
                sessionContext.SetEventResponseCalled.Signal();
            }
            catch (Exception exc)
            {
                // Logged and rethrown so the consumer receives the fault.
                LogWriteLineException(MethodBase.GetCurrentMethod(), exc);
                throw;
            }
        }

        #endregion Event Handle Method

        #region Helper Method

        public override void Dispose()
        {
            base.Dispose();
        }

        /// <summary>
        /// IsValidSessionID is checked first. Then throwWhenExistId picks the rule: true requires
        /// that no session uses the ID yet, and false requires that one does. Each failure is an
        /// Illegal fault with its own message.
        /// </summary>
        protected override void ValidateSessionID(string consumerID, bool throwWhenExistId)
        {
            if (!IsValidSessionID(consumerID))
                throw new FaultException<UposException>(new UnifiedPOS.MSR.V1_4.UposException() { ErrorCode = UnifiedPOS.MSR.V1_4.ErrorCode.Illegal }, "Invalid sessionID.", new FaultCode("Server"));
            if (throwWhenExistId)
            {
                if (IsExistSession(consumerID))
                    throw new FaultException<UposException>(new UnifiedPOS.MSR.V1_4.UposException() { ErrorCode = UnifiedPOS.MSR.V1_4.ErrorCode.Illegal }, "Duplicated sessionID.", new FaultCode("Server"));
            }
            else
            {
                if (!IsExistSession(consumerID))
                    throw new FaultException<UposException>(new UnifiedPOS.MSR.V1_4.UposException() { ErrorCode = UnifiedPOS.MSR.V1_4.ErrorCode.Illegal }, "Not Active sessionID.", new FaultCode("Server"));
            }
        }

        /// <summary>
        /// Disposes the session's device first, then runs CloseSessionBase with the event handlers
        /// of this class.
        /// </summary>
        protected override void CloseSessionResources(ISessionContext sessionContext)
        {
            DisposeDevice(sessionContext);
            CloseSessionBase(sessionContext, null, SessionContext_ServiceDirectIOEvent, SessionContext_ServiceErrorEvent, SessionContext_ServiceOutputCompleteEvent, SessionContext_ServiceStatusUpdateEvent);
        }

        #endregion Helper Method
    }
}
