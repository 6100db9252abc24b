/*
 * Serves device events to a consumer that polls for them instead of holding a consumer event port,
 * and takes that consumer's replies back to the device side of the session. PollForUPOSEvent waits
 * on the session's DeviceEventHappened signal, then turns the pending library event arguments into
 * one member of an ElectronicJournalEvent. SetEventResponse checks a reply against those same
 * pending arguments, stores any reply data on the session and then signals SetEventResponseCalled.
 * Only one poll per session is meant to wait at a time: a newer poll pushes the older one aside
 * through OtherPollForUPOSEventCalled and PreviousPollForUPOSEventEnded. Session ID checks and
 * release of the device when a session closes sit alongside.
 */
using System;
using System.Reflection;
using System.ServiceModel;
using UnifiedPOS.ElectronicJournal.V1_4;
using Microsoft.PointOfService;
using TorteRo.Common;
using ErrorCode = UnifiedPOS.ElectronicJournal.V1_4.ErrorCode;
using ErrorLocus = UnifiedPOS.ElectronicJournal.V1_4.ErrorLocus;
using ErrorResponse = UnifiedPOS.ElectronicJournal.V1_4.ErrorResponse;

namespace TorteRo.ElectronicJournal
{
    /// <summary>
    /// ElectronicJournalサービスプロパイダの動作を定義するクラス
    /// </summary>
    public partial class ElectronicJournalServiceProviderBehaviorCore
        : ServiceProviderBehavior, UnifiedPOS.ElectronicJournal.V1_4.ElectronicJournal, IDisposable
    {
        /// <summary>
        /// デバイスから受け取るイベントを
        /// Wide-Poサービスプロバイダがコンシューマにポーリングするために使用するメソッドです。
        /// </summary>
        /// <param name="ConsumerID">クライアントアプリケーションのSessionID</param>
        /// <returns>AUFデバイスから渡されるイベント</returns>
        public virtual ElectronicJournalEvent PollForUPOSEvent(string ConsumerID)
        {
            // Faults built in this method and failures from the helpers it calls all reach the
            // outer catch, which logs them and rethrows the same exception.
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // A session that has a consumer event port is refused with Failure. The fault
                // message names it bi-direction mode, and SetEventResponse makes the same check.
                if (sessionContext.ConsumerEventPort != null)
                {
                    UposException exception = new UposException();
                    exception.ErrorCode = ErrorCode.Failure;
                    FaultCode faultCode = new FaultCode("Server");
                    throw new FaultException<UposException>(exception, "bi-direction mode.", faultCode);
                }

                // The lock orders concurrent polls on one session. If a poll is already waiting,
                // this call signals OtherPollForUPOSEventCalled to make the older poll return
                // null, then waits up to EventPollingTimeout for its finally block to signal
                // PreviousPollForUPOSEventEnded. The result of that Wait is not checked, so after
                // a timeout this call goes on regardless.
                lock( sessionContext )
                {
                    if( sessionContext.IsPollingNow )
                    {
                        sessionContext.OtherPollForUPOSEventCalled.Signal();
                        sessionContext.PreviousPollForUPOSEventEnded.Wait( sessionContext.EventPollingTimeout );
                    }
                }
                // Set only after the handover above, so a poll that arrives later sees this call
                // as the one waiting and pushes it aside in turn.
                sessionContext.IsPollingNow = true;

                // The result is the index into this array: 0 means a device event arrived and 1
                // means a newer poll took over. Any other value, such as a timeout, is handled
                // like 1, except that the finally block does not treat it as a takeover.
                int wait = sessionContext.DeviceEventHappened.WaitForAny
                    ( new IEventWait[] { sessionContext.DeviceEventHappened, sessionContext.OtherPollForUPOSEventCalled },
                      sessionContext.EventPollingTimeout );
                // The finally block must run on every exit, including the faults thrown below, so
                // IsPollingNow is cleared and a waiting newer poll is released.
                try
                {
                    // A null result tells the consumer that no event came, whether the wait timed
                    // out or a newer poll replaced this one.
                    if (wait != 0)  // 0 : deviceEvent
                    {
                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "PollForUPOSEvent aborted by timeout or other PollForUPOSEvent call.");
                        return null;
                    }

                    // The type checks run in a fixed order, and the first match decides which
                    // single member of ElectronicJournalEvent is filled. All the other members
                    // stay unset.
                    if (sessionContext.DeviceEventArgs is DirectIOEventArgs)
                    {
                        DirectIOEventArgs arg = sessionContext.DeviceEventArgs as DirectIOEventArgs;
                        ElectronicJournalEvent Event = new ElectronicJournalEvent();
                        Event.DirectIOEvent = new DirectIOEvent();
                        // In every branch, Source is the ToString text of the session's device.
                        Event.DirectIOEvent.Source = sessionContext.Device.ToString();
                        Event.DirectIOEvent.EventID = arg.EventId;
                        Event.DirectIOEvent.TimeStamp = arg.TimeStamp;
                        Event.DirectIOEvent.EventNumber = arg.EventNumber;
                        Event.DirectIOEvent.Data = arg.Data;
                        // The DirectIO object is cast to string and then converted using the
                        // session's IsLegacySO and CodePageConversion settings.
                        Event.DirectIOEvent.Obj = ConvertStringToARTSBinary(
                                            sessionContext.IsLegacySO,
                                            sessionContext.CodePageConversion,
                                            (string)arg.Object);
                        return Event;
                    }
                    if (sessionContext.DeviceEventArgs is DataEventArgs)
                    {
                        DataEventArgs args = sessionContext.DeviceEventArgs as DataEventArgs;
                        ElectronicJournalEvent Event = new ElectronicJournalEvent();
                        // With no requested property names, a plain DataEvent is sent. Otherwise a
                        // DataContainedEvent is sent, carrying the named device properties along
                        // with the same ID, time stamp and status.
                        if ( sessionContext.EventRequestProperties == null )
                        {
                            Event.DataEvent = new DataEvent();
                            Event.DataEvent.Source = sessionContext.Device.ToString();
                            Event.DataEvent.EventID = args.EventId;
                            Event.DataEvent.TimeStamp = args.TimeStamp;
                            Event.DataEvent.Status = args.Status;
                        }
                        else
                        {
                            Microsoft.PointOfService.ElectronicJournal device = ConcretizationDevice(sessionContext.Device);
                            Type deviceType = device.GetType();
                            ParameterList parameters = new ParameterList();
                            // Each name is read by reflection from the concrete device type at
                            // poll time, so a value shows the device as it is now, not as it was
                            // when the event was raised. For example, with the names Count and
                            // Status, parameters gets two entries in that order. A name with no
                            // public property gives a null PropertyInfo, and the resulting
                            // exception goes to the outer catch.
                            foreach( string name in sessionContext.EventRequestProperties )
                            {
                                object value= deviceType.GetProperty(name).GetValue(device,null);
                                parameters.Add(name, value);
                            }
                            Event.DataContainedEvent = new DataContainedEvent();
                            Event.DataContainedEvent.Source = sessionContext.Device.ToString();
                            Event.DataContainedEvent.EventID = args.EventId;
                            Event.DataContainedEvent.TimeStamp = args.TimeStamp;
                            Event.DataContainedEvent.Status = args.Status;
                            Event.DataContainedEvent.Parameters = parameters;
                        }
                        return Event;
                    }
                    if (sessionContext.DeviceEventArgs is DeviceErrorEventArgs)
                    {
                        DeviceErrorEventArgs args = sessionContext.DeviceEventArgs as DeviceErrorEventArgs;
                        ElectronicJournalEvent Event = new ElectronicJournalEvent();
                        Event.ErrorEvent = new ErrorEvent();
                        Event.ErrorEvent.Source = sessionContext.Device.ToString();
                        Event.ErrorEvent.EventID = args.EventId;
                        Event.ErrorEvent.TimeStamp = args.TimeStamp;
                        // The error code, locus and response are translated from library values to
                        // service enum values through the EventConvert lookup. ErrorCodeExtended
                        // is copied unchanged.
                        Event.ErrorEvent.ErrorCode = (ErrorCode)EventConvert[args.ErrorCode];
                        Event.ErrorEvent.ErrorCodeExtended = args.ErrorCodeExtended;
                        Event.ErrorEvent.ErrorLocus = (ErrorLocus)EventConvert[args.ErrorLocus];
                        Event.ErrorEvent.ErrorResponse = (ErrorResponse)EventConvert[args.ErrorResponse];
                        return Event;
                    }
                    if (sessionContext.DeviceEventArgs is OutputCompleteEventArgs)
                    {
                        OutputCompleteEventArgs args = sessionContext.DeviceEventArgs as OutputCompleteEventArgs;
                        ElectronicJournalEvent Event = new ElectronicJournalEvent();
                        Event.OutputCompleteEvent = new OutputCompleteEvent();
                        Event.OutputCompleteEvent.Source = sessionContext.Device.ToString();
                        Event.OutputCompleteEvent.EventID = args.EventId;
                        Event.OutputCompleteEvent.TimeStamp = args.TimeStamp;
                        // The output ID lets the consumer match this completion to the
                        // asynchronous output request that produced it.
                        Event.OutputCompleteEvent.OutputID = args.OutputId;
                        return Event;
                    }
                    if (sessionContext.DeviceEventArgs is StatusUpdateEventArgs)
                    {
                        StatusUpdateEventArgs args = sessionContext.DeviceEventArgs as StatusUpdateEventArgs;
                        ElectronicJournalEvent Event = new ElectronicJournalEvent();
                        Event.StatusUpdateEvent = new StatusUpdateEvent();
                        Event.StatusUpdateEvent.Source = sessionContext.Device.ToString();
                        Event.StatusUpdateEvent.EventID = args.EventId;
                        Event.StatusUpdateEvent.TimeStamp = args.TimeStamp;
                        // Status is copied as the raw integer from the library arguments.
                        Event.StatusUpdateEvent.Status = args.Status;
                        return Event;
                    }

                    // Any other argument type ends up here, and so does a null DeviceEventArgs,
                    // because every is test fails on null. The consumer then gets a NoExist fault.
                    UposException exception = new UposException();
                    exception.ErrorCode = ErrorCode.NoExist;
                    FaultCode faultCode = new FaultCode("Server");
                    throw new FaultException<UposException>(exception, "Invalid Device Event type.", faultCode);
                }
                finally
                {
                    // Cleared before the handover signal, so the poll released by that signal does
                    // not see this call as still waiting.
                    sessionContext.IsPollingNow = false;
                    // A poll that was pushed aside by a newer call signals
                    // PreviousPollForUPOSEventEnded. The newer call waits on that signal in the
                    // lock above. A poll that a newer call signalled after it had already woken on
                    // a timeout or a delivered event signals it too; Wait(0) also clears that
                    // takeover signal.
                    if (wait == 1 || sessionContext.OtherPollForUPOSEventCalled.Wait(0))  // 1 : OtherPollForUPOSEventCalled
                    {
                        sessionContext.PreviousPollForUPOSEventEnded.Signal();
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
 
        /// <summary>
        /// コンシューマからのイベント応答を
        /// デバイスに伝え、応答が有効か確認するために
        /// Wide-Poサービスプロバイダがコンシューマに使用する関数です
        /// </summary>
        /// <param name="ConsumerID">クライアントアプリケーションのSessionID</param>
        /// <param name="Response">コンシューマからの応答</param>
        public virtual void SetEventResponse(string ConsumerID, ElectronicJournalEventResponse Response)
        {
            try
            {
                // The session is fetched first so that every later check runs against the
                // arguments of the event currently pending on this session.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                if (sessionContext.ConsumerEventPort != null)
                {
                    UposException exception = new UposException();
                    exception.ErrorCode = ErrorCode.Failure;
                    FaultCode faultCode = new FaultCode("Server");
                    throw new FaultException<UposException>(exception, "bi-direction mode.", faultCode);
                }

                // Only the first non-null response member in this order is handled, and any others
                // are ignored. Each one is accepted only if the pending DeviceEventArgs has the
                // matching type and the same EventID; otherwise the consumer gets a Failure fault.
                if (Response.DirectIOEventResponse != null)
                {
                    DirectIOEventArgs args = sessionContext.DeviceEventArgs as DirectIOEventArgs;
                    if (args == null)
                    {
                        UposException exception = new UposException();
                        exception.ErrorCode = ErrorCode.Failure;
                        FaultCode faultCode = new FaultCode("Server");
                        throw new FaultException<UposException>(exception, "Invalid Operation.", faultCode);
                    }
                    // A reply to an earlier or later event is rejected even if its type matches.
                    // For example, a reply with EventID 5 while event 6 is pending fails here.
                    if (Response.DirectIOEventResponse.EventID != args.EventId)
                    {
                        UposException exception = new UposException();
                        exception.ErrorCode = ErrorCode.Failure;
                        FaultCode faultCode = new FaultCode("Server");
                        throw new FaultException<UposException>(exception, "Invalid EventID.", faultCode);
                    }

                    // The consumer's DirectIO data is stored in DeviceEventResponse, the same
                    // session slot that an error response uses.
                    sessionContext.DeviceEventResponse = Response.DirectIOEventResponse.DirectIOData;
                }
                else if (Response.DataEventResponse != null)
                {
                    // A plain data response carries nothing to store, so it is only checked.
                    DataEventArgs args = sessionContext.DeviceEventArgs as DataEventArgs;
                    if (args == null)
                    {
                        UposException exception = new UposException();
                        exception.ErrorCode = ErrorCode.Failure;
                        FaultCode faultCode = new FaultCode("Server");
                        throw new FaultException<UposException>(exception, "Invalid Operation.", faultCode);
                    }
                    if (Response.DataEventResponse.EventID != args.EventId)
                    {
                        UposException exception = new UposException();
                        exception.ErrorCode = ErrorCode.Failure;
                        FaultCode faultCode = new FaultCode("Server");
                        throw new FaultException<UposException>(exception, "Invalid EventID.", faultCode);
                    }
                }
                else if (Response.DataContainedEventResponse != null)
                {
                    // Checked against DataEventArgs as well, because PollForUPOSEvent builds both
                    // DataEvent and DataContainedEvent from DataEventArgs.
                    DataEventArgs args = sessionContext.DeviceEventArgs as DataEventArgs;
                    if (args == null)
                    {
                        UposException exception = new UposException();
                        exception.ErrorCode = ErrorCode.Failure;
                        FaultCode faultCode = new FaultCode("Server");
                        throw new FaultException<UposException>(exception, "Invalid Operation.", faultCode);
                    }
                    if (Response.DataContainedEventResponse.EventID != args.EventId)
                    {
                        UposException exception = new UposException();
                        exception.ErrorCode = ErrorCode.Failure;
                        FaultCode faultCode = new FaultCode("Server");
                        throw new FaultException<UposException>(exception, "Invalid EventID.", faultCode);
                    }

                    // Both flags are stored on the session only after the type and EventID checks
                    // pass.
                    sessionContext.CallClearInputProperties = Response.DataContainedEventResponse.CallClearInputProperties;
                    sessionContext.SetDataEventEnabled = Response.DataContainedEventResponse.SetDataEventEnabled;
                }
                else if (Response.ErrorEventResponse != null)
                {
                    DeviceErrorEventArgs args = sessionContext.DeviceEventArgs as DeviceErrorEventArgs;
                    if (args == null)
                    {
                        UposException exception = new UposException();
                        exception.ErrorCode = ErrorCode.Failure;
                        FaultCode faultCode = new FaultCode("Server");
                        throw new FaultException<UposException>(exception, "Invalid Operation.", faultCode);
                    }
                    if( Response.ErrorEventResponse.EventID != args.EventId )
                    {
                        UposException exception = new UposException();
                        exception.ErrorCode = ErrorCode.Failure;
                        FaultCode faultCode = new FaultCode("Server");
                        throw new FaultException<UposException>(exception, "Invalid EventID.", faultCode);
                    }

                    // The consumer's chosen error response is stored in DeviceEventResponse,
                    // overwriting whatever the slot held before.
                    sessionContext.DeviceEventResponse = Response.ErrorEventResponse.ErrorResponse;
                }
                else if (Response.OutputCompleteEventResponse != null)
                {
                    // An output complete response is only checked, and nothing from it is stored.
                    OutputCompleteEventArgs args = sessionContext.DeviceEventArgs as OutputCompleteEventArgs;
                    if (args == null)
                    {
                        UposException exception = new UposException();
                        exception.ErrorCode = ErrorCode.Failure;
                        FaultCode faultCode = new FaultCode("Server");
                        throw new FaultException<UposException>(exception, "Invalid Operation.", faultCode);
                    }
                    if (Response.OutputCompleteEventResponse.EventID != args.EventId)
                    {
                        UposException exception = new UposException();
                        exception.ErrorCode = ErrorCode.Failure;
                        FaultCode faultCode = new FaultCode("Server");
                        throw new FaultException<UposException>(exception, "Invalid EventID.", faultCode);
                    }
                }
                else if (Response.StatusUpdateEventResponse != null)
                {
                    // A status update response is likewise only checked.
                    StatusUpdateEventArgs args = sessionContext.DeviceEventArgs as StatusUpdateEventArgs;
                    if (args == null)
                    {
                        UposException exception = new UposException();
                        exception.ErrorCode = ErrorCode.Failure;
                        FaultCode faultCode = new FaultCode("Server");
                        throw new FaultException<UposException>(exception, "Invalid Operation.", faultCode);
                    }
                    if (Response.StatusUpdateEventResponse.EventID != args.EventId)
                    {
                        UposException exception = new UposException();
                        exception.ErrorCode = ErrorCode.Failure;
                        FaultCode faultCode = new FaultCode("Server");
                        throw new FaultException<UposException>(exception, "Invalid EventID.", faultCode);
                    }
                }
                else
                {
                    // Reached when every response member is null.
                    UposException exception = new UposException();
                    exception.ErrorCode = ErrorCode.Failure;
                    FaultCode faultCode = new FaultCode("Server");
                    throw new FaultException<UposException>(exception, "Invalid EventResponse argument.", faultCode);
                }

                // Reached only after the checks pass and any data is stored, so a rejected reply
                // never signals SetEventResponseCalled.
                sessionContext.SetEventResponseCalled.Signal();
            }
            catch (Exception ex)
            {
                // Logged and rethrown unchanged, so the consumer still receives the original
                // fault.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public override void Dispose()
        {
            // No resources of its own are released here; everything goes to the base class.
            base.Dispose();
        }

        /// <summary>
        /// SessionIDの妥当性を評価する
        /// </summary>
        /// <param name="consumerID">ClientApplicationのSessionID</param>
        protected override void ValidateSessionID(string consumerID, bool throwWhenExistId)
        {
            // The format check runs first, so a malformed ID gets an invalid ID fault before any
            // lookup of existing sessions.
            if (!IsValidSessionID(consumerID))
            {
                UposException exception = new UposException();
                exception.ErrorCode = ErrorCode.Failure;
                FaultCode faultCode = new FaultCode("Server");
                throw new FaultException<UposException>(exception, "Invalid sessionID.", faultCode);
            }

            // When true, an ID that is already in use is rejected as duplicated. When false, the
            // ID must belong to an active session.
            if (throwWhenExistId)
            {
                if ( IsExistSession(consumerID))
                {
                    UposException exception = new UposException();
                    exception.ErrorCode = ErrorCode.Failure;
                    FaultCode faultCode = new FaultCode("Server");
                    throw new FaultException<UposException>(exception, "Duplicated sessionID.", faultCode);
                }
            }
            else
            {
                if (!IsExistSession(consumerID))
                {
                    UposException exception = new UposException();
                    exception.ErrorCode = ErrorCode.Failure;
                    FaultCode faultCode = new FaultCode("Server");
                    throw new FaultException<UposException>(exception, "Not Active sessionID.", faultCode);
                }
            }
        }

        /// <summary>
        /// セッション中の各プロパティ、メソッドを無効にして、
        /// セッションIDのコンテキストを削除する
        /// </summary>
        protected override void CloseSessionResources(ISessionContext sessionContext)
        {
            // デバイスのクローズ、リソースの解放
            DisposeDevice(sessionContext);

            // セッションのクローズ、リソースの解放
            base.CloseSessionBase(sessionContext,
                null,
                SessionContext_ServiceDirectIOEvent,
                SessionContext_ServiceErrorEvent,
                SessionContext_ServiceOutputCompleteEvent,
                SessionContext_ServiceStatusUpdateEvent);
        }

        /// <summary>
        /// デバイスを開放します。
        /// </summary>
        protected virtual void DisposeDevice(ISessionContext sessionContext)
        {
            // A null device or a Closed state both mean there is nothing left to release, so
            // repeated calls return early without side effects.
            if (sessionContext.Device == null)
            {
                return; // すでに開放されている
            }

            // The device is cast through ConcretizationDevice, which faults with Closed on null.
            // The null check above therefore keeps a session that was already released from
            // getting that fault.
            Microsoft.PointOfService.ElectronicJournal device = ConcretizationDevice(sessionContext.Device);
            if (device.State == Microsoft.PointOfService.ControlState.Closed)
            {
                return; // すでに開放されている
            }

            // イベントが来なくする。
            device.FreezeEvents = true;

            // すでに入っているイベントを受けられるように待つ
            WaitForEventHandlerReturned(sessionContext);

            // デバイスをクローズする。
            device.Close();

            // イベントハンドルを削除する
            device.DirectIOEvent -= sessionContext.DeviceDirectIOEventHandler;
            // The handlers are removed only after Close, once the events that were already queued
            // have been handled.
            device.ErrorEvent -= sessionContext.DeviceErrorEventHandler;
            device.OutputCompleteEvent -= sessionContext.DeviceOutputCompleteEventHandler;
            device.StatusUpdateEvent -= sessionContext.DeviceStatusUpdateEventHandler;

            // The data handler is removed as well, so all five handlers that the session keeps are
            // detached from the device.
            device.DataEvent -= sessionContext.DeviceDataEventHandler;

            // デバイスを解放する
            sessionContext.Device = null;

            // 一時ファイルも削除する。
            DeleteAsyncTemporaryFiles(sessionContext);
        }

        /// <summary>
        /// デバイスのプロパティ等をConcretization（記述）する。（実機ごとのクラスにキャストする）
        /// </summary>
        protected virtual Microsoft.PointOfService.ElectronicJournal ConcretizationDevice(PosDevice device)
        {
            // A null device is reported to the consumer as a Closed fault rather than as a null
            // reference.
            if (device == null)
            {
                UposException exception = new UposException();
                exception.ErrorCode = ErrorCode.Closed;
                FaultCode faultCode = new FaultCode("Server");
                throw new FaultException<UposException>(exception, "Closed", faultCode);
            }

            // The as cast gives null, not an exception, when the device is some other PosDevice
            // type.
            return device as Microsoft.PointOfService.ElectronicJournal;
        }

        /// <summary>
        /// コンシューマイベントポート用のイベントにキャストする。
        /// </summary>
        protected virtual UnifiedPOS.ElectronicJournalEvents.V1_4.ElectronicJournalEvent ConcretizationConsumerEventPort(object deviceEvent)
        {
            // The as cast gives null for any object that is not this service event type.
            return deviceEvent as UnifiedPOS.ElectronicJournalEvents.V1_4.ElectronicJournalEvent;
        }
    }
}
