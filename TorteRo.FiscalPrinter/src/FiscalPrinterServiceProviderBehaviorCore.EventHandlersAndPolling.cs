/*
 * Passes fiscal printer device events from POS for .NET to remote consumers of a UnifiedPOS web
 * service, in one of two modes per session, chosen by whether ConsumerEventPort is set. With a
 * callback port, each handler calls the consumer on a worker thread and retries on timeouts until
 * the call succeeds or the session closes, then copies the consumer's answer back into the event
 * arguments. Without a port, the handler stores the event in the session context and blocks while
 * the consumer fetches it with PollForUPOSEvent and answers with SetEventResponse. The three meet
 * through DeviceEventArgs, DeviceEventHappened, SetEventResponseCalled and DeviceEventResponse.
 */
namespace TorteRo.FiscalPrinter
{
    using System;
    using Microsoft.PointOfService;
    using System.ServiceModel;
    using System.Threading;
    using TorteRo.Common;
    using UnifiedPOS.FiscalPrinter.V1_4;
    using UNIFIEDPOS_FISCALPRINTER_V1_4 = UnifiedPOS.FiscalPrinter.V1_4;
    using UnifiedPOS.FiscalPrinterEvents.V1_4;
    using UNIFIEDPOS_FISCALPRINTEREVENTS_V1_4 = UnifiedPOS.FiscalPrinterEvents.V1_4;
    using System.Reflection;

    /// <summary>
    /// FiscalPrinter service provider class
    /// </summary>
    public partial class FiscalPrinterServiceProviderBehaviorCore : Common.ServiceProviderBehavior, UNIFIEDPOS_FISCALPRINTER_V1_4.FiscalPrinter
    {
        //########################################################################
        //#                            EVENT HANDLER                             #
        //########################################################################

        //************************************************************************
        //*<Summary>  DirectIOEvent Event handler function                       *
        //*<Parameter> Arg1 : Event publish origin                               *
        //*            Arg2 : Event detail infomation                            *
        //*<Return> Nothing                                                      *
        //************************************************************************
        protected override void SessionContext_ServiceDirectIOEvent(object sender, DirectIOEventArgs e)
        {
            // The device's DirectIO event is answered by the consumer: Data and Object in e are
            // replaced by the consumer's values before this handler returns, so whatever raised
            // the event sees the reply in the same arguments object. Every failure is logged and
            // swallowed here, so nothing is thrown back into the device.
            try
            {
                // The sender is taken to be the session context that owns the device. The flag set
                // below stays true for the whole exchange with the consumer, including the
                // blocking waits, and only the finally block clears it.
                ISessionContext sessionContext = sender as ISessionContext;
                // UPOS occuring Event notification state
                sessionContext.UPOSEventHandlingOnGoing = true;

                // A non-null ConsumerEventPort means the session has a callback channel and the
                // consumer is called directly. A null port means the consumer must poll, and
                // PollForUPOSEvent and SetEventResponse both refuse to run when the port is set.
                if (sessionContext.ConsumerEventPort != null)
                {
                    // The callback runs on its own thread, but Start followed at once by Join
                    // keeps the handler synchronous: it does not return until the loop inside has
                    // ended.
                    Thread job = new Thread(() =>
                    {
                        // The stored port is cast to the fiscal printer event contract on each
                        // event; ConcretizationConsumerEventPort gives null if the object is of
                        // another type.
                        UNIFIEDPOS_FISCALPRINTEREVENTS_V1_4.FiscalPrinterEvent callbackCore = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        // The loop repeats the same call while retry is true. Only a timeout or a
                        // missing endpoint sets it, and there is no delay between tries.
                        bool retry = false;
                        do
                        {
                            try
                            {
                                // The event's Object is assumed to hold a string. It is encoded
                                // for transport according to the session's legacy flag and code
                                // page setting, and the reply's Obj is decoded with the reverse
                                // conversion further down.
                                string setObject = (String)e.Object;
                                string artsBinaryObject = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, setObject);
                                // The consumer's DirectIOData carries the values that replace the
                                // device's Data and Object.
                                UNIFIEDPOS_FISCALPRINTEREVENTS_V1_4.DirectIOData DirectIOEventResult = callbackCore.DirectIOEvent(
                                    sessionContext.ConsumerID,
                                    sessionContext.Device.ToString(),
                                    e.EventId,
                                    e.TimeStamp,
                                    e.EventNumber,
                                    e.Data,
                                    artsBinaryObject);
                                // Writing into e is how the answer reaches the device side,
                                // because the event arguments are read again after the handler
                                // returns.
                                e.Data = DirectIOEventResult.Data;
                                e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (String)DirectIOEventResult.Obj);
                                // Success clears the flag so the do-while ends after one good
                                // call.
                                retry = false;
                            }
                            catch (Exception exp)
                            {
                                // Only these two exception types count as transient. Any other
                                // exception, such as a fault returned by the consumer, breaks out
                                // of the loop without logging and leaves e as the device raised
                                // it.
                                if ((exp is System.TimeoutException) ||
                                    (exp is System.ServiceModel.EndpointNotFoundException))
                                {
                                    // Retrying is the default for a transient failure, but it is
                                    // checked against the session state first, so a closed session
                                    // stops the loop instead of retrying forever.
                                    retry = true;
                                    // IsClosed is read on each failed try, so a session closed
                                    // while the thread is retrying ends the loop on the next
                                    // timeout.
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        // Leaving here keeps e unchanged; the device gets back the
                                        // Data and Object it raised.
                                        break;
                                    }
                                    else
                                    {
                                        // The loop goes round again with retry still true.
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                    }
                                }
                                else { break; }
                            }
                        } while (retry);
                    });
                    // Once started, the thread is joined at once, so the calling thread waits
                    // through all retries.
                    job.Start();
                    // After Join, e holds either the consumer's reply or the original values if
                    // the call failed or the session closed.
                    job.Join();
                }
                else
                {
                    // Polling mode: the pending event is published in the session context for
                    // PollForUPOSEvent to read. Only one event is held at a time, so a new event
                    // replaces the previous one.
                    sessionContext.DeviceEventArgs = e;
                    // This wakes a PollForUPOSEvent call that is waiting on DeviceEventHappened,
                    // or lets the next call return at once.
                    sessionContext.DeviceEventHappened.Signal();
                    // The handler blocks here until SetEventResponse signals or
                    // EventResponseTimeout passes. On timeout the else branch keeps e as raised.
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        // SetEventResponse stores a DirectIOData here for DirectIO answers, and it
                        // has already checked that the pending event is a DirectIO event with the
                        // same EventID.
                        UNIFIEDPOS_FISCALPRINTER_V1_4.DirectIOData result = sessionContext.DeviceEventResponse as UNIFIEDPOS_FISCALPRINTER_V1_4.DirectIOData;
                        e.Data = result.Data;
                        e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (String)result.Obj);
                    }
                    else
                    {
                        // no process : All EventArgument Parameter do not change.
                    }
                }
            }
            catch (ObjectDisposedException exp)
            {
                // A disposed wait handle or session object during shutdown ends up here. It is
                // logged and not rethrown, so the device does not see an exception.
                LogWriteLineException(MethodBase.GetCurrentMethod(), exp);
                // no process.
            }
            catch (Exception exp)
            {
                // Any other failure, including a failed cast of the reply, is logged and
                // swallowed. e then keeps whatever values it had reached.
                LogWriteLineException(MethodBase.GetCurrentMethod(), exp);
                // no process.
            }
            finally
            {
                // The flag is cleared on every path, including early exits and exceptions, so code
                // waiting on it is not left blocked.
                ISessionContext sessionContext = sender as ISessionContext;
                // UPOS ended to occure Event notification state
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        //************************************************************************
        //*<Summary>  ErrorEvent Event handler function                          *
        //*<Parameter> Arg1 : Event publish origin                               *
        //*            Arg2 : Event detail infomation                            *
        //*<Return> Nothing                                                      *
        //************************************************************************
        protected override void SessionContext_ServiceErrorEvent(object sender, DeviceErrorEventArgs e)
        {
            // The device error event is handled the same way as DirectIO. Here the consumer's
            // answer is the error response that tells the device how to proceed, and it is written
            // to e.ErrorResponse.
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                // UPOS occuring Event notification state
                sessionContext.UPOSEventHandlingOnGoing = true;

                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread job = new Thread(() =>
                    {
                        UNIFIEDPOS_FISCALPRINTEREVENTS_V1_4.FiscalPrinterEvent callbackCore = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool retry = false;
                        do
                        {
                            try
                            {
                                // Each of the three enum arguments is mapped through EventConvert
                                // from the POS for .NET type to the contract type, and the reply
                                // is mapped back. A value missing from that table throws, which
                                // ends the loop through the non-transient branch.
                                UNIFIEDPOS_FISCALPRINTEREVENTS_V1_4.ErrorResponse responseParam = callbackCore.ErrorEvent(
                                    sessionContext.ConsumerID,
                                    sessionContext.Device.ToString(),
                                    e.EventId,
                                    e.TimeStamp,
                                    (UNIFIEDPOS_FISCALPRINTEREVENTS_V1_4.ErrorCode)EventConvert[e.ErrorCode],
                                    e.ErrorCodeExtended,
                                    (UNIFIEDPOS_FISCALPRINTEREVENTS_V1_4.ErrorLocus)EventConvert[e.ErrorLocus],
                                    (UNIFIEDPOS_FISCALPRINTEREVENTS_V1_4.ErrorResponse)EventConvert[e.ErrorResponse]);
                                // The mapped response replaces the device's proposed
                                // ErrorResponse.
                                e.ErrorResponse = (Microsoft.PointOfService.ErrorResponse)EventConvert[responseParam];
                                retry = false;
                            }
                            catch (Exception exp)
                            {
                                if ((exp is System.TimeoutException) ||
                                    (exp is System.ServiceModel.EndpointNotFoundException))
                                {
                                    retry = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        // Unlike the other handlers, a closed session does not
                                        // leave e as raised: the response is forced to Clear.
                                        e.ErrorResponse = Microsoft.PointOfService.ErrorResponse.Clear;
                                        break;
                                    }
                                    else
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                    }
                                }
                                else { break; }
                            }
                        } while (retry);
                    });
                    // As in the DirectIO handler, the thread is joined at once, so the device
                    // waits for the consumer's error response.
                    job.Start();
                    job.Join();
                }
                else
                {
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // SetEventResponse stores the consumer's ErrorResponse enum value in
                    // DeviceEventResponse. It is cast directly and then mapped back to the POS for
                    // .NET enum.
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        UNIFIEDPOS_FISCALPRINTER_V1_4.ErrorResponse errorResponse = (UnifiedPOS.FiscalPrinter.V1_4.ErrorResponse)sessionContext.DeviceEventResponse;
                        // For example, a consumer that answers with the contract's Retry value
                        // sets e.ErrorResponse to the matching POS for .NET Retry, if EventConvert
                        // maps it that way.
                        e.ErrorResponse = (Microsoft.PointOfService.ErrorResponse)EventConvert[errorResponse];
                    }
                    else
                    {
                        // ErrorResponse is set to Clear when timeout occured.
                        e.ErrorResponse = Microsoft.PointOfService.ErrorResponse.Clear;
                    }
                }
            }
            catch (ObjectDisposedException exp)
            {
                // Exceptions are logged and swallowed as in the DirectIO handler. In that case
                // e.ErrorResponse keeps the value it had, not Clear.
                LogWriteLineException(MethodBase.GetCurrentMethod(), exp);
                // no process.
            }
            catch (Exception exp)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exp);
                // no process.
            }
            finally
            {
                // Cleared on every path, as in the other handlers.
                ISessionContext sessionContext = sender as ISessionContext;
                // UPOS ended to occure Event notification state
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        //************************************************************************
        //*<Summary>  OutputCompleteEvent Event handler function                 *
        //*<Parameter> Arg1 : Event publish origin                               *
        //*            Arg2 : Event detail infomation                            *
        //*<Return> Nothing                                                      *
        //************************************************************************
        protected override void SessionContext_ServiceOutputCompleteEvent(object sender, OutputCompleteEventArgs e)
        {
            // The output complete event needs no answer from the consumer. The handler still
            // blocks until the consumer has been told, or in polling mode until it responds or
            // EventResponseTimeout passes.
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                // UPOS occuring Event notification state
                sessionContext.UPOSEventHandlingOnGoing = true;

                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread job = new Thread(() =>
                    {
                        UNIFIEDPOS_FISCALPRINTEREVENTS_V1_4.FiscalPrinterEvent callbackCore = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool retry = false;
                        do
                        {
                            try
                            {
                                // The call returns nothing, so nothing is copied back into e.
                                callbackCore.OutputCompleteEvent(
                                    sessionContext.ConsumerID,
                                    sessionContext.Device.ToString(),
                                    e.EventId,
                                    e.TimeStamp,
                                    e.OutputId);
                                retry = false;
                            }
                            catch (Exception exp)
                            {
                                if ((exp is System.TimeoutException) ||
                                    (exp is System.ServiceModel.EndpointNotFoundException))
                                {
                                    retry = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    else
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                    }
                                }
                                else { break; }
                            }
                        } while (retry);
                    });
                    // Joined at once, like the other handlers.
                    job.Start();
                    job.Join();
                }
                else
                {
                    // Polling mode publishes the event like the other handlers, but the result of
                    // the wait is ignored: it only paces the handler until SetEventResponse
                    // confirms the EventID or the timeout ends.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // SetEventResponse stores no response for this event type, so only the signal
                    // matters here.
                    sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
                }
            }
            catch (ObjectDisposedException exp)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exp);
                // no process.
            }
            catch (Exception exp)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exp);
                // no process.
            }
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                // UPOS ended to occure Event notification state
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        //************************************************************************
        //*<Summary>  StatusUpdateEvent Event handler function                   *
        //*<Parameter> Arg1 : Event publish origin                               *
        //*            Arg2 : Event detail infomation                            *
        //*<Return> Nothing                                                      *
        //************************************************************************
        protected override void SessionContext_ServiceStatusUpdateEvent(object sender, StatusUpdateEventArgs e)
        {
            // The status update event follows the output complete pattern: the consumer is
            // notified, nothing flows back into e, and the handler blocks until the notification
            // ends.
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                // UPOS occuring Event notification state
                sessionContext.UPOSEventHandlingOnGoing = true;

                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread job = new Thread(() =>
                    {
                        UNIFIEDPOS_FISCALPRINTEREVENTS_V1_4.FiscalPrinterEvent callbackCore = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool retry = false;
                        do
                        {
                            try
                            {
                                // The status value from the device is passed on unchanged.
                                callbackCore.StatusUpdateEvent(
                                    sessionContext.ConsumerID,
                                    sessionContext.Device.ToString(),
                                    e.EventId,
                                    e.TimeStamp,
                                    e.Status);
                                retry = false;
                            }
                            catch (Exception exp)
                            {
                                if ((exp is System.TimeoutException) ||
                                    (exp is System.ServiceModel.EndpointNotFoundException))
                                {
                                    retry = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    else
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                    }
                                }
                                else { break; }
                            }
                        } while (retry);
                    });
                    // Joined at once, like the other handlers.
                    job.Start();
                    job.Join();
                }
                else
                {
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // As with output complete, the wait only holds the handler until the consumer
                    // acknowledges or the timeout passes.
                    sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
                }
            }
            catch (ObjectDisposedException exp)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exp);
                // no process.
            }
            catch (Exception exp)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), exp);
                // no process.
            }
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                // UPOS ended to occure Event notification state
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        //########################################################################
        //#         UPOS METHOD ONLY For WEB-SERVICE DOMAIN                      #
        //########################################################################
        #region WEB-SERVICE DOMAIN UPOS METHOD

        //************************************************************************
        //*<Summary>  PollForUPOSEvent member function                           *
        //*<Parameter> Arg1 : Identification of the session owner                *
        //*<Return> Device event informations                                    *
        //*<Exception> If an error occurs, exception object                      *
        //************************************************************************
        public virtual UNIFIEDPOS_FISCALPRINTER_V1_4.FiscalPrinterEvent PollForUPOSEvent(String ConsumerID)
        {
            // A long poll for consumers without a callback port. It waits up to
            // EventPollingTimeout for the next device event and returns it as a contract event, or
            // returns null if nothing arrives or a newer poll takes over. Only one poll per
            // session waits at a time.
            try
            {
                // The session is looked up by the caller's ID before anything else.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);

                // Polling is rejected with Illegal when the session uses a callback port, because
                // events are pushed to the consumer instead.
                if (sessionContext.ConsumerEventPort != null)
                {
                    throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(
                        new UnifiedPOS.FiscalPrinter.V1_4.UposException() { ErrorCode = UnifiedPOS.FiscalPrinter.V1_4.ErrorCode.Illegal },
                        "bi-direction mode.", new FaultCode("Server"));
                }

                // The lock makes concurrent new polls take turns, so only one at a time can
                // displace the running poll.
                lock (sessionContext)
                {
                    // A poll already waiting is told to give up. The new call then waits, up to
                    // EventPollingTimeout, for it to signal that it has finished.
                    if (sessionContext.IsPollingNow)
                    {
                        sessionContext.OtherPollForUPOSEventCalled.Signal();
                        sessionContext.PreviousPollForUPOSEventEnded.Wait(sessionContext.EventPollingTimeout);
                    }
                }
                // This is set outside the lock, after any older poll has ended or the wait for it
                // has timed out.
                sessionContext.IsPollingNow = true;

                // WaitForAny returns the index of the signalled wait: 0 for a device event, 1 when
                // a newer poll asks this one to give up.
                int result = sessionContext.DeviceEventHappened.WaitForAny(new IEventWait[] { sessionContext.DeviceEventHappened, sessionContext.OtherPollForUPOSEventCalled }, sessionContext.EventPollingTimeout);
                try
                {
                    // Any result other than 0 returns null, so a poll that was taken over or found
                    // no event gives the consumer no event.
                    if (result != 0)
                    {
                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "PollForUPOSEvent aborted by timeout or other PollForUPOSEvent call.");
                        return null;
                    }

                    // The stored event arguments are matched by runtime type, and each type fills
                    // only its own member of the returned event.
                    if (sessionContext.DeviceEventArgs is DirectIOEventArgs)
                    {
                        DirectIOEventArgs arg = sessionContext.DeviceEventArgs as DirectIOEventArgs;
                        var evArg = new UNIFIEDPOS_FISCALPRINTER_V1_4.FiscalPrinterEvent();
                        evArg.DirectIOEvent = new UNIFIEDPOS_FISCALPRINTER_V1_4.DirectIOEvent();
                        evArg.DirectIOEvent.Source = sessionContext.Device.ToString();
                        evArg.DirectIOEvent.EventID = arg.EventId;
                        evArg.DirectIOEvent.TimeStamp = arg.TimeStamp;
                        evArg.DirectIOEvent.EventNumber = arg.EventNumber;
                        evArg.DirectIOEvent.Data = arg.Data;
                        // The object is encoded the same way as in the callback path, so both
                        // modes deliver Obj in the same form.
                        evArg.DirectIOEvent.Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (String)arg.Object);
                        return evArg;
                    }
                    else if (sessionContext.DeviceEventArgs is DataEventArgs)
                    {
                        // A data event returns an empty event with no member set, because the
                        // contract for this version has no data event.
                        DataEventArgs arg = sessionContext.DeviceEventArgs as DataEventArgs;
                        var evArg = new UNIFIEDPOS_FISCALPRINTER_V1_4.FiscalPrinterEvent();
                        // It does not belong to FiscalPrinter V1.4.0.
                        return evArg;
                    }
                    else if (sessionContext.DeviceEventArgs is DeviceErrorEventArgs)
                    {
                        DeviceErrorEventArgs arg = sessionContext.DeviceEventArgs as DeviceErrorEventArgs;
                        var evArg = new UNIFIEDPOS_FISCALPRINTER_V1_4.FiscalPrinterEvent();
                        evArg.ErrorEvent = new UNIFIEDPOS_FISCALPRINTER_V1_4.ErrorEvent();
                        evArg.ErrorEvent.Source = sessionContext.Device.ToString();
                        evArg.ErrorEvent.EventID = arg.EventId;
                        evArg.ErrorEvent.TimeStamp = arg.TimeStamp;
                        // The three enums are mapped through EventConvert as in the error handler,
                        // so a value missing from that table throws and reaches the outer catch.
                        evArg.ErrorEvent.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)EventConvert[arg.ErrorCode];
                        evArg.ErrorEvent.ErrorCodeExtended = arg.ErrorCodeExtended;
                        evArg.ErrorEvent.ErrorLocus = (UnifiedPOS.FiscalPrinter.V1_4.ErrorLocus)EventConvert[arg.ErrorLocus];
                        evArg.ErrorEvent.ErrorResponse = (UnifiedPOS.FiscalPrinter.V1_4.ErrorResponse)EventConvert[arg.ErrorResponse];
                        return evArg;
                    }
                    else if (sessionContext.DeviceEventArgs is OutputCompleteEventArgs)
                    {
                        // Output complete carries only its output ID besides the common fields.
                        OutputCompleteEventArgs arg = sessionContext.DeviceEventArgs as OutputCompleteEventArgs;
                        var evArg = new UNIFIEDPOS_FISCALPRINTER_V1_4.FiscalPrinterEvent();
                        evArg.OutputCompleteEvent = new UNIFIEDPOS_FISCALPRINTER_V1_4.OutputCompleteEvent();
                        evArg.OutputCompleteEvent.Source = sessionContext.Device.ToString();
                        evArg.OutputCompleteEvent.EventID = arg.EventId;
                        evArg.OutputCompleteEvent.TimeStamp = arg.TimeStamp;
                        evArg.OutputCompleteEvent.OutputID = arg.OutputId;
                        return evArg;
                    }
                    else if (sessionContext.DeviceEventArgs is StatusUpdateEventArgs)
                    {
                        // Status update carries only the status value besides the common fields.
                        StatusUpdateEventArgs arg = sessionContext.DeviceEventArgs as StatusUpdateEventArgs;
                        var evArg = new UNIFIEDPOS_FISCALPRINTER_V1_4.FiscalPrinterEvent();
                        evArg.StatusUpdateEvent = new UNIFIEDPOS_FISCALPRINTER_V1_4.StatusUpdateEvent();
                        evArg.StatusUpdateEvent.Source = sessionContext.Device.ToString();
                        evArg.StatusUpdateEvent.EventID = arg.EventId;
                        evArg.StatusUpdateEvent.TimeStamp = arg.TimeStamp;
                        evArg.StatusUpdateEvent.Status = arg.Status;
                        return evArg;
                    }
                    else
                    {
                        // Any other stored type, or no stored event at all, is reported as a
                        // Failure fault. The finally block still runs first.
                        throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(
                            new UnifiedPOS.FiscalPrinter.V1_4.UposException() { ErrorCode = UnifiedPOS.FiscalPrinter.V1_4.ErrorCode.Failure },
                            "Invalid Device Event type.", new FaultCode("Server"));
                    }
                }
                finally
                {
                    // The poll is marked as ended before any waiting successor is released, so the
                    // successor sees a consistent state when it continues.
                    sessionContext.IsPollingNow = false;
                    if (result == 1 || sessionContext.OtherPollForUPOSEventCalled.Wait(0))
                    {
                        // A superseded call signals this, and so does one that a newer call
                        // superseded after it had already woken on an event or a timeout; Wait(0)
                        // also clears that takeover signal. Either way a newer caller is waiting
                        // on PreviousPollForUPOSEventEnded.
                        sessionContext.PreviousPollForUPOSEventEnded.Signal();
                    }
                }
            }
            catch (Exception exp)
            {
                // Faults and other errors are logged and rethrown to the web service caller
                // unchanged.
                LogWriteLineException(MethodBase.GetCurrentMethod(), exp);
                throw;
            }
        }

        //************************************************************************
        //*<Summary>  SetEventResponse member function                           *
        //*<Parameter> Arg1 : Identification of the session owner                *
        //*            Arg2 : Consumer returned value                            *
        //*<Return> Nothing                                                      *
        //*<Exception> If an error occurs, exception object                      *
        //************************************************************************
        public virtual void SetEventResponse(String ConsumerID, UNIFIEDPOS_FISCALPRINTER_V1_4.FiscalPrinterEventResponse Response)
        {
            // Takes the consumer's answer to the event last returned by PollForUPOSEvent and
            // releases the device handler that is waiting on SetEventResponseCalled.
            try
            {
                // The session is looked up by the caller's ID before anything else.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);

                // Like polling, responding is Illegal when the session has a callback port.
                if (sessionContext.ConsumerEventPort != null)
                {
                    throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(
                        new UnifiedPOS.FiscalPrinter.V1_4.UposException() { ErrorCode = UnifiedPOS.FiscalPrinter.V1_4.ErrorCode.Illegal },
                        "bi-direction mode.", new FaultCode("Server"));
                }
                // Only the first non-null response member is used, checked in the order DirectIO,
                // error, output complete, status update.
                if (Response.DirectIOEventResponse != null)
                {
                    // The response kind must match the type of the event now pending, otherwise
                    // the call is Illegal with "Invalid Operation".
                    DirectIOEventArgs arg = sessionContext.DeviceEventArgs as DirectIOEventArgs;
                    if (arg == null)
                    {
                        throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(
                            new UnifiedPOS.FiscalPrinter.V1_4.UposException() { ErrorCode = UnifiedPOS.FiscalPrinter.V1_4.ErrorCode.Illegal },
                            "Invalid Operation.", new FaultCode("Server"));
                    }
                    // The EventID must equal the pending event's ID. For example, an answer for
                    // event 5 while event 6 is pending is rejected, and no signal is sent.
                    if (Response.DirectIOEventResponse.EventID != arg.EventId)
                    {
                        throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(
                            new UnifiedPOS.FiscalPrinter.V1_4.UposException() { ErrorCode = UnifiedPOS.FiscalPrinter.V1_4.ErrorCode.Illegal },
                            "Invalid EventID.", new FaultCode("Server"));
                    }
                    // The DirectIO handler reads this value as DirectIOData and copies its Data
                    // and Obj back into the device event.
                    sessionContext.DeviceEventResponse = Response.DirectIOEventResponse.DirectIOData;
                }
                else if (Response.ErrorEventResponse != null)
                {
                    DeviceErrorEventArgs arg = sessionContext.DeviceEventArgs as DeviceErrorEventArgs;
                    if (arg == null)
                    {
                        throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(
                            new UnifiedPOS.FiscalPrinter.V1_4.UposException() { ErrorCode = UnifiedPOS.FiscalPrinter.V1_4.ErrorCode.Illegal },
                            "Invalid Operation.", new FaultCode("Server"));
                    }
                    if (Response.ErrorEventResponse.EventID != arg.EventId)
                    {
                        throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(
                            new UnifiedPOS.FiscalPrinter.V1_4.UposException() { ErrorCode = UnifiedPOS.FiscalPrinter.V1_4.ErrorCode.Illegal },
                            "Invalid EventID.", new FaultCode("Server"));
                    }
                    // The error handler casts this to the contract ErrorResponse enum and maps it
                    // back to the device's enum.
                    sessionContext.DeviceEventResponse = Response.ErrorEventResponse.ErrorResponse;
                }
                else if (Response.OutputCompleteEventResponse != null)
                {
                    // Output complete needs no payload, so after validation only the signal below
                    // is sent.
                    OutputCompleteEventArgs arg = sessionContext.DeviceEventArgs as OutputCompleteEventArgs;
                    if (arg == null)
                    {
                        throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(
                            new UnifiedPOS.FiscalPrinter.V1_4.UposException() { ErrorCode = UnifiedPOS.FiscalPrinter.V1_4.ErrorCode.Illegal },
                            "Invalid Operation.", new FaultCode("Server"));
                    }
                    // Same EventID rule as the other response kinds.
                    if (Response.OutputCompleteEventResponse.EventID != arg.EventId)
                    {
                        throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(
                            new UnifiedPOS.FiscalPrinter.V1_4.UposException() { ErrorCode = UnifiedPOS.FiscalPrinter.V1_4.ErrorCode.Illegal },
                            "Invalid EventID.", new FaultCode("Server"));
                    }
                }
                else if (Response.StatusUpdateEventResponse != null)
                {
                    // Status update, like output complete, is only validated. DeviceEventResponse
                    // keeps its earlier value.
                    StatusUpdateEventArgs arg = sessionContext.DeviceEventArgs as StatusUpdateEventArgs;
                    if (arg == null)
                    {
                        throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(
                            new UnifiedPOS.FiscalPrinter.V1_4.UposException() { ErrorCode = UnifiedPOS.FiscalPrinter.V1_4.ErrorCode.Illegal },
                            "Invalid Operation.", new FaultCode("Server"));
                    }
                    if (Response.StatusUpdateEventResponse.EventID != arg.EventId)
                    {
                        throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(
                            new UnifiedPOS.FiscalPrinter.V1_4.UposException() { ErrorCode = UnifiedPOS.FiscalPrinter.V1_4.ErrorCode.Illegal },
                            "Invalid EventID.", new FaultCode("Server"));
                    }
                }
                else
                {
                    // A response with no member set is Illegal, and the waiting handler is not
                    // released.
                    throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(
                        new UnifiedPOS.FiscalPrinter.V1_4.UposException() { ErrorCode = UnifiedPOS.FiscalPrinter.V1_4.ErrorCode.Illegal },
                        "Invalid EventResponse argument.", new FaultCode("Server"));
                }

                // Reached only after validation passes. This wakes the device handler, which then
                // reads DeviceEventResponse where its event type uses one.
                sessionContext.SetEventResponseCalled.Signal();
            }
            catch (Exception exp)
            {
                // Validation faults are logged and rethrown to the consumer.
                LogWriteLineException(MethodBase.GetCurrentMethod(), exp);
                throw;
            }
        }

        #endregion WEB-SERVICE DOMAIN UPOS METHOD

        //################################ end UPOS Method ################################

        //########################################################################
        //#                    DEVICE CATEGORY-SPECIFIC METHOD                   #
        //########################################################################

        /// <summary>
        /// Dispose the provider and release resources.
        /// </summary>
        public override void Dispose()
        {
            //Base Class Dispose Processing
            base.Dispose();
        }

        /// <summary>
        /// Validate ConsumerID to call method.
        /// </summary>
        /// <param name="consumerID">Consumer ID</param>
        /// <param name="throwWhenExistId">If specified Id already exists, then throw error value</param>
        protected override void ValidateSessionID(string consumerID, bool throwWhenExistId)
        {
            // The ID format is checked first, so a malformed ID fails with "Invalid sessionID"
            // whatever the flag says.
            if (!IsValidSessionID(consumerID))
            {
                throw new FaultException<UNIFIEDPOS_FISCALPRINTER_V1_4.UposException>(
                    new UNIFIEDPOS_FISCALPRINTER_V1_4.UposException() { ErrorCode = UNIFIEDPOS_FISCALPRINTER_V1_4.ErrorCode.Illegal },
                    "Invalid sessionID.", new FaultCode("Server"));
            }
            // The flag chooses which way the session check goes: true requires that no session
            // exists with this ID, false requires that one does.
            if (throwWhenExistId)
            {
                // With throwWhenExistId true, an ID already in use fails with "Duplicated
                // sessionID".
                if (IsExistSession(consumerID))
                {
                    throw new FaultException<UNIFIEDPOS_FISCALPRINTER_V1_4.UposException>(
                        new UNIFIEDPOS_FISCALPRINTER_V1_4.UposException() { ErrorCode = UNIFIEDPOS_FISCALPRINTER_V1_4.ErrorCode.Illegal },
                        "Duplicated sessionID.", new FaultCode("Server"));
                }
            }
            else
            {
                // With throwWhenExistId false, an ID with no session fails with "Not Active
                // sessionID".
                if (!IsExistSession(consumerID))
                {
                    throw new FaultException<UNIFIEDPOS_FISCALPRINTER_V1_4.UposException>(
                        new UNIFIEDPOS_FISCALPRINTER_V1_4.UposException() { ErrorCode = UNIFIEDPOS_FISCALPRINTER_V1_4.ErrorCode.Illegal },
                        "Not Active sessionID.", new FaultCode("Server"));
                }
            }
        }

        /// <summary>
        /// Close the device and release the resources of a device.
        /// </summary>
        /// <param name="sessionContext">SessionContext of the session that should be closed.</param>
        protected override void CloseSessionResources(ISessionContext sessionContext)
        {
            //######################## BASIC PROCESSING ########################
            // device dispose
            DisposeDevice(sessionContext);

            // base close session.
            base.CloseSessionBase(
                sessionContext: sessionContext,
                serviceDataEventHandler: null,
                serviceDirectIOEventHandler: this.SessionContext_ServiceDirectIOEvent,
                serviceErrorEventHandler: this.SessionContext_ServiceErrorEvent,
                serviceOutputCompleteEventHandler: this.SessionContext_ServiceOutputCompleteEvent,
                serviceStatusUpdateEventHandler: this.SessionContext_ServiceStatusUpdateEvent);
        }

        /// <summary>
        /// Method to close the device and release the resources of a device.
        /// </summary>
        protected virtual void DisposeDevice(ISessionContext sessionContext)
        {
            // A null Device means an earlier close has already released it, so a second close does
            // nothing.
            if (sessionContext.Device == null)
            {
                // Conducted close beforehand.
                return;
            }

            // The cast throws a Closed fault if Device is null, but that case has already returned
            // above.
            Microsoft.PointOfService.FiscalPrinter device = ConcretizationDevice(sessionContext.Device);

            // Teardown runs only while the device is not in the Closed state. If it is already
            // Closed, Device stays set and the temporary files are not deleted here.
            if (device.State != Microsoft.PointOfService.ControlState.Closed)
            {
                //############ PERFORM PROVIDER SPECIFIC PROPERTY&EVENT SETTINGS ############
                device.FreezeEvents = true;
                // Events are frozen first, and then the base waits, before Close runs, so Close is
                // not reached until this wait returns.
                base.WaitForEventHandlerReturned(sessionContext);

                // Handlers are unsubscribed after Close. Removing a new delegate works because
                // delegates compare equal when they share target and method.
                device.Close();

                //###################### UNRIGISTER FROM EVENT #######################
                device.DirectIOEvent -= new DirectIOEventHandler(sessionContext.DeviceDirectIOEventHandler);
                // Each removal matches the session context handler that was added for the same
                // event.
                device.ErrorEvent -= new DeviceErrorEventHandler(sessionContext.DeviceErrorEventHandler);
                device.OutputCompleteEvent -= new OutputCompleteEventHandler(sessionContext.DeviceOutputCompleteEventHandler);
                device.StatusUpdateEvent -= new StatusUpdateEventHandler(sessionContext.DeviceStatusUpdateEventHandler);

                // Release device
                sessionContext.Device = null;

                // Delete the temporary files of asynchronous method execution.
                base.DeleteAsyncTemporaryFiles(sessionContext);
            }
        }

        /// <summary>
        /// Extended to the type of device that is subject to the providing.
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        protected virtual Microsoft.PointOfService.FiscalPrinter ConcretizationDevice(PosDevice device)
        {
            // A missing device is reported to the caller as a Closed fault.
            if (device == null)
            {
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(
                    new UnifiedPOS.FiscalPrinter.V1_4.UposException() { ErrorCode = UnifiedPOS.FiscalPrinter.V1_4.ErrorCode.Closed },
                    "Closed", new FaultCode("Server"));
            }
            // The as cast gives null when the device is not a FiscalPrinter.
            return device as Microsoft.PointOfService.FiscalPrinter;
        }

        /// <summary>
        /// Extended to the type of device that is subject to the providing.
        /// </summary>
        /// <param name="deviceEvent"></param>
        /// <returns></returns>
        protected virtual UNIFIEDPOS_FISCALPRINTEREVENTS_V1_4.FiscalPrinterEvent ConcretizationConsumerEventPort(Object deviceEvent)
        {
            // The as cast gives null for a port of another type, and the handlers call through the
            // result without checking it.
            return deviceEvent as UNIFIEDPOS_FISCALPRINTEREVENTS_V1_4.FiscalPrinterEvent;
        }
    }
}
