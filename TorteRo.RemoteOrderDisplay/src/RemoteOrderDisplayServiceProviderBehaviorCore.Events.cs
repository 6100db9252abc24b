/*
 * Bridges device events from a Microsoft.PointOfService remote order display to remote consumers
 * of a UnifiedPOS service. Each session uses one of two modes, chosen by whether it has a consumer
 * event port. With a port, the status update handler pushes the event to the consumer on a worker
 * thread and waits until that push ends. Without one, the handler parks the event args in the
 * session context and waits for the consumer to fetch them with PollForUPOSEvent and acknowledge
 * them with SetEventResponse. These three methods hand off through signals on the session context:
 * DeviceEventHappened wakes the poller, SetEventResponseCalled releases the handler, and
 * OtherPollForUPOSEventCalled and PreviousPollForUPOSEventEnded let a newer poll displace an older
 * one.
 */
using System;
using System.Reflection;
using System.ServiceModel;
using Microsoft.PointOfService;
using System.ServiceModel.Channels;
using TorteRo.Common;
using UnifiedPOS.RemoteOrderDisplay.V1_4;
using UnifiedPOS.RemoteOrderDisplayEvents.V1_4;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace TorteRo.RemoteOrderDisplay
{
    using ErrorCode = UnifiedPOS.RemoteOrderDisplay.V1_4.ErrorCode;
    using ErrorLocus = UnifiedPOS.RemoteOrderDisplay.V1_4.ErrorLocus;
    using ErrorResponse = UnifiedPOS.RemoteOrderDisplay.V1_4.ErrorResponse;

    public partial class RemoteOrderDisplayServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.RemoteOrderDisplay.V1_4.RemoteOrderDisplay, IDisposable
    {
        /// <summary>
        /// Runs for each status update the session raises, and the sender must be the session
        /// context. UPOSEventHandlingOnGoing stays true for the whole call, including the wait for
        /// delivery or acknowledgement, and the finally block clears it on every path.
        /// </summary>
        protected override void SessionContext_ServiceStatusUpdateEvent(object sender, StatusUpdateEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;

                // A non-null consumer event port marks a bi-directional session, where events are
                // pushed to the consumer. A session without a port has its events fetched by
                // polling.
                if (sessionContext.ConsumerEventPort != null)
                {
                    // Delivery runs on its own thread, but Join right after Start means this
                    // handler does not return until the push has finished or been given up.
                    Thread thread = new Thread(() =>
                    {
                        UnifiedPOS.RemoteOrderDisplayEvents.V1_4.RemoteOrderDisplayEvent deviceEvent = this.ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool retry;
                        // Retries happen only on TimeoutException or EndpointNotFoundException,
                        // and only while the session is open. For example, a timeout on an open
                        // session logs and calls again, while a timeout after the session closed
                        // logs and stops.
                        do
                        {
                            retry = false;
                            try
                            {
                                // Sends the consumer ID, the device's string form as the source,
                                // and the event's ID, time stamp and status.
                                deviceEvent.StatusUpdateEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.Status);
                            }
                            catch (Exception wse)
                            {
                                if (wse is TimeoutException || wse is EndpointNotFoundException)
                                {
                                    retry = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(),
                                            "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    else
                                    {
                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(),
                                            "Network timeout when event notify, then retry.");
                                    }
                                }
                                else
                                {
                                    // Exceptions other than the two network failures end the loop
                                    // here with no retry and no log entry.
                                    break;
                                }
                            }
                        } while (retry);
                    });
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    // Polling mode stores the args before signalling, so the poll woken by
                    // DeviceEventHappened reads this event.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // Blocks until SetEventResponse signals or EventResponseTimeout passes. Either
                    // way the handler then returns, so a consumer that never answers holds the
                    // device's event only for that timeout.
                    sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
                }
            }
            catch (ObjectDisposedException ex)
            {
                // Both catch blocks log and swallow the exception, so the device's event dispatch
                // never receives an exception thrown in the try block.
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            finally
            {
                // The session is looked up again because the try block's variable is out of scope
                // here.
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// Returns the next device event for a polling consumer, or null when the wait ends by
        /// timeout or because a newer poll arrived from the same consumer. It faults with Illegal
        /// for sessions that have a consumer event port, because those sessions get their events
        /// pushed. Any exception is logged and rethrown.
        /// </summary>
        public virtual UnifiedPOS.RemoteOrderDisplay.V1_4.RemoteOrderDisplayEvent PollForUPOSEvent(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                if (sessionContext.ConsumerEventPort != null)
                {
                    throw new FaultException<UposException>(
                        new UposException { ErrorCode = ErrorCode.Illegal }, "bi-direction mode.", new FaultCode("Server"));
                }

                // The lock serializes polls that arrive while one is running. The newcomer signals
                // the running poll to give up, then waits up to EventPollingTimeout for it to
                // confirm that it ended. A third caller blocks on the lock until that handover is
                // done.
                lock (sessionContext)
                {
                    if (sessionContext.IsPollingNow)
                    {
                        sessionContext.OtherPollForUPOSEventCalled.Signal();
                        sessionContext.PreviousPollForUPOSEventEnded.Wait(sessionContext.EventPollingTimeout);
                    }
                }

                // This flag is set outside the lock, and a later caller that sees it true will
                // take over this poll.
                sessionContext.IsPollingNow = true;
                // WaitForAny returns the position of the wait that fired in this array: 0 for a
                // device event and 1 for a newer poll. Every result other than 0 is handled below
                // as an abort.
                int i = sessionContext.DeviceEventHappened.WaitForAny(
                    new IEventWait[] { sessionContext.DeviceEventHappened, sessionContext.OtherPollForUPOSEventCalled },
                    sessionContext.EventPollingTimeout);

                try
                {

                    if (i != 0)
                    { // Timeout or other PollForUPOSEvent call.
                        this.LogWriteLineMessage(MethodInfo.GetCurrentMethod(),
                            "PollForUPOSEvent aborted by timeout or other PollForUPOSEvent call.");
                        return null;
                    }
                    else if (sessionContext.DeviceEventArgs is DirectIOEventArgs)
                    {
                        // The device's Object payload is cast to string, so it must be a string or
                        // null. The text is then turned into binary according to the session's
                        // legacy and code page settings.
                        DirectIOEventArgs pea = sessionContext.DeviceEventArgs as DirectIOEventArgs;
                        UnifiedPOS.RemoteOrderDisplay.V1_4.RemoteOrderDisplayEvent response = new UnifiedPOS.RemoteOrderDisplay.V1_4.RemoteOrderDisplayEvent
                        {
                            DirectIOEvent = new DirectIOEvent
                            {
                                Source = sessionContext.Device.ToString(),
                                EventID = pea.EventId,
                                TimeStamp = pea.TimeStamp,
                                EventNumber = pea.EventNumber,
                                Data = pea.Data,
                                Obj = this.ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)pea.Object),
                            }
                        };
                        return response;
                    }
                    else if (sessionContext.DeviceEventArgs is DataEventArgs)
                    {
                        DataEventArgs pea = sessionContext.DeviceEventArgs as DataEventArgs;
                        UnifiedPOS.RemoteOrderDisplay.V1_4.RemoteOrderDisplayEvent response = new UnifiedPOS.RemoteOrderDisplay.V1_4.RemoteOrderDisplayEvent();
                        // Without EventRequestProperties the consumer gets a plain DataEvent. With
                        // them, it gets a DataContainedEvent carrying the current value of each
                        // named device property, read by reflection.
                        if (sessionContext.EventRequestProperties == null)
                        {
                            response.DataEvent = new DataEvent
                            {
                                Source = sessionContext.Device.ToString(),
                                EventID = pea.EventId,
                                TimeStamp = pea.TimeStamp,
                                Status = pea.Status,
                            };
                        }
                        else
                        {
                            Microsoft.PointOfService.RemoteOrderDisplay device = this.ConcretizationDevice(sessionContext.Device);
                            Type type = device.GetType();
                            UnifiedPOS.RemoteOrderDisplay.V1_4.ParameterList parameters = new UnifiedPOS.RemoteOrderDisplay.V1_4.ParameterList();
                            foreach (string name in sessionContext.EventRequestProperties)
                            {
                                // Each name must be a public property of the device's runtime
                                // type; for any other name GetProperty returns null and this line
                                // throws. Entries are added in list order, so two names give a
                                // two-entry parameter list.
                                object value = type.GetProperty(name).GetValue(device, null);
                                parameters.Add(name, value);
                            }
                            response.DataContainedEvent = new DataContainedEvent
                            {
                                Source = sessionContext.Device.ToString(),
                                EventID = pea.EventId,
                                TimeStamp = pea.TimeStamp,
                                Status = pea.Status,
                                Parameters = parameters,
                            };
                        }
                        return response;
                    }
                    else if (sessionContext.DeviceEventArgs is DeviceErrorEventArgs)
                    {
                        // The error code, locus and response are each looked up in EventConvert
                        // and then cast to the service's enum types.
                        DeviceErrorEventArgs pea = sessionContext.DeviceEventArgs as DeviceErrorEventArgs;
                        UnifiedPOS.RemoteOrderDisplay.V1_4.RemoteOrderDisplayEvent response = new UnifiedPOS.RemoteOrderDisplay.V1_4.RemoteOrderDisplayEvent
                        {
                            ErrorEvent = new ErrorEvent
                            {
                                Source = sessionContext.Device.ToString(),
                                EventID = pea.EventId,
                                TimeStamp = pea.TimeStamp,
                                ErrorCode = (ErrorCode)EventConvert[pea.ErrorCode],
                                ErrorCodeExtended = pea.ErrorCodeExtended,
                                ErrorLocus = (ErrorLocus)EventConvert[pea.ErrorLocus],
                                ErrorResponse = (ErrorResponse)EventConvert[pea.ErrorResponse],
                            }
                        };
                        return response;
                    }
                    else if (sessionContext.DeviceEventArgs is OutputCompleteEventArgs)
                    {
                        OutputCompleteEventArgs pea = sessionContext.DeviceEventArgs as OutputCompleteEventArgs;
                        UnifiedPOS.RemoteOrderDisplay.V1_4.RemoteOrderDisplayEvent response = new UnifiedPOS.RemoteOrderDisplay.V1_4.RemoteOrderDisplayEvent
                        {
                            OutputCompleteEvent = new OutputCompleteEvent
                            {
                                Source = sessionContext.Device.ToString(),
                                EventID = pea.EventId,
                                TimeStamp = pea.TimeStamp,
                                OutputID = pea.OutputId,
                            }
                        };
                        return response;
                    }
                    else if (sessionContext.DeviceEventArgs is StatusUpdateEventArgs)
                    {
                        StatusUpdateEventArgs pea = sessionContext.DeviceEventArgs as StatusUpdateEventArgs;
                        UnifiedPOS.RemoteOrderDisplay.V1_4.RemoteOrderDisplayEvent response = new UnifiedPOS.RemoteOrderDisplay.V1_4.RemoteOrderDisplayEvent
                        {
                            StatusUpdateEvent = new StatusUpdateEvent
                            {
                                Source = sessionContext.Device.ToString(),
                                EventID = pea.EventId,
                                TimeStamp = pea.TimeStamp,
                                Status = pea.Status,
                            }
                        };
                        return response;
                    }
                    // Reached when the stored args are none of the five handled types, and also
                    // when they are null, because every is check fails on null.
                    throw new FaultException<UposException>(
                        new UposException { ErrorCode = ErrorCode.Failure }, "Invalid Device Event type.", new FaultCode("Server"));
                }
                finally
                {
                    // Cleared first, so a poll entering after this point finds no running poll and
                    // does not wait.
                    sessionContext.IsPollingNow = false;
                    // An interrupted poll signals, since a newer poll is blocked waiting for it to
                    // end. So does one that a newer poll signalled after it had already woken on a
                    // device event or a timeout; Wait(0) also clears that takeover signal.
                    if (i == 1 || sessionContext.OtherPollForUPOSEventCalled.Wait(0)) // Other PollForUPOSEvent call.
                    {
                        sessionContext.PreviousPollForUPOSEventEnded.Signal();
                    }
                }
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Acknowledges the event last handed to a polling consumer and releases the device handler
        /// that is waiting for it. The first non-null response member decides the branch. Each
        /// branch requires the stored args to be of the matching type and the response EventID to
        /// equal the stored event's ID, otherwise it faults with Illegal. When no member is set it
        /// also faults, and in every faulting case the handler stays blocked until its timeout.
        /// </summary>
        public virtual void SetEventResponse(string ConsumerID, RemoteOrderDisplayEventResponse Response)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Bi-directional sessions have no parked event to acknowledge, so this call is
                // refused for them as it is in PollForUPOSEvent.
                if (sessionContext.ConsumerEventPort != null)
                {
                    throw new FaultException<UposException>(
                        new UposException { ErrorCode = ErrorCode.Illegal }, "bi-direction mode.", new FaultCode("Server"));
                }

                // Only the DirectIO and error branches pass a value back through
                // DeviceEventResponse: the DirectIO data or the chosen error response.
                if (Response.DirectIOEventResponse != null)
                {
                    DirectIOEventArgs pea = sessionContext.DeviceEventArgs as DirectIOEventArgs;
                    if (pea == null)
                    {
                        throw new FaultException<UposException>(new UposException { ErrorCode = ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
                    }
                    if (Response.DirectIOEventResponse.EventID != pea.EventId)
                    {
                        throw new FaultException<UposException>(new UposException { ErrorCode = ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
                    }
                    sessionContext.DeviceEventResponse = Response.DirectIOEventResponse.DirectIOData;
                }
                else if (Response.DataEventResponse != null)
                {
                    DataEventArgs pea = sessionContext.DeviceEventArgs as DataEventArgs;
                    if (pea == null)
                    {
                        throw new FaultException<UposException>(new UposException { ErrorCode = ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
                    }
                    if (Response.DataEventResponse.EventID != pea.EventId)
                    {
                        throw new FaultException<UposException>(new UposException { ErrorCode = ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
                    }
                }
                else if (Response.DataContainedEventResponse != null)
                {
                    // Both data response kinds match DataEventArgs, because a data event reaches
                    // the poller as either DataEvent or DataContainedEvent depending on
                    // EventRequestProperties. Only the contained form passes back the two flags
                    // stored below.
                    DataEventArgs pea = sessionContext.DeviceEventArgs as DataEventArgs;
                    if (pea == null)
                    {
                        throw new FaultException<UposException>(new UposException { ErrorCode = ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
                    }
                    if (Response.DataContainedEventResponse.EventID != pea.EventId)
                    {
                        throw new FaultException<UposException>(new UposException { ErrorCode = ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
                    }

                    sessionContext.CallClearInputProperties = Response.DataContainedEventResponse.CallClearInputProperties;
                    sessionContext.SetDataEventEnabled = Response.DataContainedEventResponse.SetDataEventEnabled;
                }
                else if (Response.ErrorEventResponse != null)
                {
                    DeviceErrorEventArgs pea = sessionContext.DeviceEventArgs as DeviceErrorEventArgs;
                    if (pea == null)
                    {
                        throw new FaultException<UposException>(new UposException { ErrorCode = ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
                    }
                    if (Response.ErrorEventResponse.EventID != pea.EventId)
                    {
                        throw new FaultException<UposException>(new UposException { ErrorCode = ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
                    }

                    sessionContext.DeviceEventResponse = Response.ErrorEventResponse.ErrorResponse;
                }
                else if (Response.OutputCompleteEventResponse != null)
                {
                    // Output-complete and status-update acknowledgements carry nothing back; they
                    // only check the type and ID before the signal.
                    OutputCompleteEventArgs pea = sessionContext.DeviceEventArgs as OutputCompleteEventArgs;
                    if (pea == null)
                    {
                        throw new FaultException<UposException>(new UposException { ErrorCode = ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
                    }
                    if (Response.OutputCompleteEventResponse.EventID != pea.EventId)
                    {
                        throw new FaultException<UposException>(new UposException { ErrorCode = ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
                    }
                }
                else if (Response.StatusUpdateEventResponse != null)
                {
                    StatusUpdateEventArgs pea = sessionContext.DeviceEventArgs as StatusUpdateEventArgs;
                    if (pea == null)
                    {
                        throw new FaultException<UposException>(new UposException { ErrorCode = ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
                    }
                    if (Response.StatusUpdateEventResponse.EventID != pea.EventId)
                    {
                        throw new FaultException<UposException>(new UposException { ErrorCode = ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
                    }
                }
                else
                {
                    throw new FaultException<UposException>(new UposException { ErrorCode = ErrorCode.Illegal }, "Invalid EventResponse argument.", new FaultCode("Server"));
                }

                // Signalled only after validation succeeds, so the values stored above are in
                // place before the waiting handler resumes.
                sessionContext.SetEventResponseCalled.Signal();
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Adds nothing to the base disposal.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
        }

        /// <summary>
        /// Faults with Illegal when the ID fails IsValidSessionID. Then, with throwWhenExistId
        /// true, it also faults when a session already uses the ID, and with it false, when no
        /// session has the ID. For example, an ID for a new session passes only if it is well
        /// formed and unused.
        /// </summary>
        protected override void ValidateSessionID(string consumerID, bool throwWhenExistId)
        {
            if (!IsValidSessionID(consumerID))
            {
                throw new FaultException<UposException>(
                    new UposException { ErrorCode = ErrorCode.Illegal }, "Invalid sessionID.", new FaultCode("Server"));
            }
            if (throwWhenExistId)
            {
                if (IsExistSession(consumerID))
                {
                    throw new FaultException<UposException>(
                        new UposException { ErrorCode = ErrorCode.Illegal }, "Duplicated sessionID.", new FaultCode("Server"));
                }
            }
            else
            {
                if (!IsExistSession(consumerID))
                {
                    throw new FaultException<UposException>(
                        new UposException { ErrorCode = ErrorCode.Illegal }, "Not Active sessionID.", new FaultCode("Server"));
                }
            }
        }

        /// <summary>
        /// Closes the device and detaches its handlers before the base release of the session. In
        /// the CloseSessionBase call, null takes the first handler position, ahead of this class's
        /// DirectIO, error, output-complete and status-update handlers.
        /// </summary>
        protected override void CloseSessionResources(ISessionContext sessionContext)
        {
            DisposeDevice(sessionContext);
            CloseSessionBase(sessionContext,
                null,
                SessionContext_ServiceDirectIOEvent,
                SessionContext_ServiceErrorEvent,
                SessionContext_ServiceOutputCompleteEvent,
                SessionContext_ServiceStatusUpdateEvent);
        }

        /// <summary>
        /// Does nothing when the session has no device or the device is already closed. In the
        /// already-closed case, Device stays set and no handler is detached.
        /// </summary>
        protected virtual void DisposeDevice(ISessionContext sessionContext)
        {
            if (sessionContext.Device == null)
            {
                return;
            }

            Microsoft.PointOfService.RemoteOrderDisplay device = ConcretizationDevice(sessionContext.Device);
            if (device.State != Microsoft.PointOfService.ControlState.Closed)
            {
                // Events are frozen before the wait, so no new handler starts while in-flight ones
                // finish, and the device is closed only after that wait.
                device.FreezeEvents = true;
                WaitForEventHandlerReturned(sessionContext);
                device.Close();
                // Detaches the five handlers the session holds, then clears the session's device
                // and deletes the session's asynchronous temporary files.
                device.DirectIOEvent -= sessionContext.DeviceDirectIOEventHandler;
                device.ErrorEvent -= sessionContext.DeviceErrorEventHandler;
                device.OutputCompleteEvent -= sessionContext.DeviceOutputCompleteEventHandler;
                device.StatusUpdateEvent -= sessionContext.DeviceStatusUpdateEventHandler;
                device.DataEvent -= sessionContext.DeviceDataEventHandler;
                sessionContext.Device = null;
                DeleteAsyncTemporaryFiles(sessionContext);
            }
        }

        /// <summary>
        /// Faults with Closed when the session has no device. A device of another type gives null
        /// through the as cast instead of an exception.
        /// </summary>
        protected virtual Microsoft.PointOfService.RemoteOrderDisplay ConcretizationDevice(PosDevice device)
        {
            if (device == null)
            {
                throw new FaultException<UposException>(new UposException
                {
                    ErrorCode = ErrorCode.Closed
                }
                    , "Closed", new FaultCode("Server"));
            }
            return device as Microsoft.PointOfService.RemoteOrderDisplay;
        }

        /// <summary>
        /// Returns null, with no exception, when the port object does not implement the events
        /// contract, and callers get that null as it is.
        /// </summary>
        protected virtual UnifiedPOS.RemoteOrderDisplayEvents.V1_4.RemoteOrderDisplayEvent ConcretizationConsumerEventPort(object deviceEvent)
        {
            return deviceEvent as UnifiedPOS.RemoteOrderDisplayEvents.V1_4.RemoteOrderDisplayEvent;
        }
    }
}
