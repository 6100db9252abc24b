/*
 * Delivers POS printer device events to web-service consumers in one of two modes, and tears
 * sessions down. When a session has a consumer event port, the device event handlers push each
 * event to the consumer from a separate thread and block until delivery ends, retrying on
 * timeouts. Otherwise they park the event on the session context, signal DeviceEventHappened and
 * wait. The consumer then calls PollForUPOSEvent to receive the parked event as a WS event, and
 * SetEventResponse with the matching EventID to release the blocked handler. The remaining members
 * check session IDs, close the device, detach its handlers and cast stored objects to their
 * printer types.
 */
using System;
using System.Linq;
using System.Threading;
using System.Reflection;
using System.ServiceModel;

using TorteRo.Common;

namespace TorteRo.POSPrinter
{
    #region POSPrinterServiceProviderBehaviorCore
    public partial class POSPrinterServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.POSPrinter.V1_4.POSPrinter
    {
        #region Service device event handler

        /// <summary>
        /// Relays one output-complete event from the device to the consumer of the session that
        /// raised it. The session context comes from sender, and the flag UPOSEventHandlingOnGoing
        /// stays raised for the whole handling. No exception leaves this method: every failure is
        /// logged and swallowed, so the device side never sees a delivery error.
        /// </summary>
        protected override void SessionContext_ServiceOutputCompleteEvent(object sender, Microsoft.PointOfService.OutputCompleteEventArgs e)
        {
            ISessionContext sessionContext = sender as ISessionContext;

            try
            {
                // Raised before any delivery work and lowered in the finally block, so it drops
                // again even when delivery throws.
                sessionContext.UPOSEventHandlingOnGoing = true;
                // A non-null event port means bi-direction mode, where events are pushed to the
                // consumer. A null port means polling mode, where the consumer must fetch the
                // event through PollForUPOSEvent.
                if (sessionContext.ConsumerEventPort != null)
                {
                    // The delivery loop runs on its own thread, but Join below makes this handler
                    // wait until that thread ends, including every retry.
                    Thread notifyThread = new Thread(
                        delegate()
                        {
                            // If the port is not a POSPrinterEvent, callback is null. The call
                            // below then throws a NullReferenceException, which is not a retry
                            // case, so the loop ends and nothing is delivered.
                            UnifiedPOS.POSPrinterEvents.V1_4.POSPrinterEvent callback = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                            bool needRetry = false;
                            do
                            {
                                // Cleared at the start of each pass so that a successful call ends
                                // the loop.
                                needRetry = false;
                                try
                                {
                                    callback.OutputCompleteEvent(
                                        sessionContext.ConsumerID,
                                        sessionContext.Device.ToString(), 
                                        e.EventId,
                                        e.TimeStamp,
                                        e.OutputId);
                                }
                                catch (Exception ex)
                                {
                                    // Only network timeouts and an unreachable endpoint are
                                    // retried. The call is repeated with no pause until it
                                    // succeeds, the session is closed, or another exception type
                                    // occurs.
                                    if (ex is TimeoutException ||
                                        ex is EndpointNotFoundException)
                                    {
                                        needRetry = true;
                                        // Checked only after a failed call, so a closed session
                                        // still gets exactly one delivery attempt per pass before
                                        // the loop gives up.
                                        if (sessionContext.IsClosed == true)
                                        {
                                            LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                            break;
                                        }
                                        else
                                        {
                                            LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                        }
                                    }
                                    else
                                    {
                                        // Any other exception ends delivery at once, without
                                        // logging and without retry.
                                        break;
                                    }
                                }
                            } while (needRetry);
                        });
                    notifyThread.Start();
                    // Blocks the device event thread until the consumer call has succeeded or been
                    // abandoned.
                    notifyThread.Join();
                }
                else
                {
                    // save UPOSEvent
                    sessionContext.DeviceEventArgs = e;

                    // Signal
                    sessionContext.DeviceEventHappened.Signal();

                    // Wait for SetEventResponse called
                    sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
                }
            }
            catch (ObjectDisposedException ex)
            {
                // Logged the same way as every other exception; it is caught separately but
                // handled identically.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
            }
            finally
            {
                ISessionContext apSessionContext = sender as ISessionContext;
                // The sender is cast again here, so the flag reset does not rely on the variable
                // assigned inside the try block.
                apSessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// Same two-mode delivery as the output-complete handler, but for status updates: the
        /// Status value is pushed to the event port with retries on timeouts, or parked for
        /// PollForUPOSEvent until SetEventResponse is called or EventResponseTimeout passes.
        /// </summary>
        protected override void SessionContext_ServiceStatusUpdateEvent(object sender, Microsoft.PointOfService.StatusUpdateEventArgs e)
        {
            ISessionContext sessionContext = sender as ISessionContext;

            try
            {
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread notifyThread = new Thread(
                        delegate()
                        {
                            // A port that is not a POSPrinterEvent yields null here, and the
                            // resulting NullReferenceException ends the loop without retry.
                            UnifiedPOS.POSPrinterEvents.V1_4.POSPrinterEvent callback = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                            bool needRetry = false;
                            do
                            {
                                needRetry = false;
                                try
                                {
                                    callback.StatusUpdateEvent(
                                        sessionContext.ConsumerID,
                                        sessionContext.Device.ToString(), 
                                        e.EventId,
                                        e.TimeStamp,
                                        e.Status);
                                }
                                catch (Exception ex)
                                {
                                    if (ex is TimeoutException ||
                                        ex is EndpointNotFoundException)
                                    {
                                        needRetry = true;
                                        // A timeout on a closed session stops the retries; on an
                                        // open session the loop repeats the call.
                                        if (sessionContext.IsClosed == true)
                                        {
                                            LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                            break;
                                        }
                                        else
                                        {
                                            LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                        }
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            } while (needRetry);
                        });
                    notifyThread.Start();
                    // The handler returns only after the consumer call has finished or been given
                    // up.
                    notifyThread.Join();
                }
                else
                {
                    // save UPOSEvent
                    sessionContext.DeviceEventArgs = e;

                    // Signal
                    sessionContext.DeviceEventHappened.Signal();

                    // Wait for SetEventResponse called
                    sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
                }
            }
            catch (ObjectDisposedException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
            }
            finally
            {
                ISessionContext apSessionContext = sender as ISessionContext;
                // Lowered in finally so the flag is cleared even if delivery or the wait failed.
                apSessionContext.UPOSEventHandlingOnGoing = false;
            }
        }
        #endregion

        /// <summary>
        /// Polling-mode fetch of the next device event for a consumer. It waits up to
        /// EventPollingTimeout for DeviceEventHappened, then converts the parked DeviceEventArgs
        /// into the WS event type. It returns null when the wait times out or when a newer poll
        /// displaces this one. Calling it does not release the device handler; only
        /// SetEventResponse does that.
        /// </summary>
        public virtual UnifiedPOS.POSPrinter.V1_4.POSPrinterEvent PollForUPOSEvent(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);

                // Sessions in bi-direction mode receive pushed events, so polling there is refused
                // with an Illegal fault.
                if (sessionContext.ConsumerEventPort != null)
                {
                    throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(
                            new UnifiedPOS.POSPrinter.V1_4.UposException() { ErrorCode = UnifiedPOS.POSPrinter.V1_4.ErrorCode.Illegal },
                            "bi-direction mode.",
                            new FaultCode("Server"));
                }

                // Only one poll may wait per session. A second caller wakes the running poll
                // through OtherPollForUPOSEventCalled and waits up to EventPollingTimeout for it
                // to finish. The caller then goes on even if that wait timed out.
                lock (sessionContext)
                {
                    if (sessionContext.IsPollingNow == true)
                    {
                        // Signal
                        sessionContext.OtherPollForUPOSEventCalled.Signal();

                        // Wait for the previous PollForUPOSEvent to end
                        sessionContext.PreviousPollForUPOSEventEnded.Wait(sessionContext.EventPollingTimeout);
                    }
                }

                // PollForUPOSEvent started
                sessionContext.IsPollingNow = true;

                // Wait until the device event occurs
                int index = sessionContext.DeviceEventHappened.WaitForAny(
                    new IEventWait[] { sessionContext.DeviceEventHappened, sessionContext.OtherPollForUPOSEventCalled },
                    sessionContext.EventPollingTimeout);
                
                try
                {
                    // Return null, when Timeout.
                    if (index != 0)
                    {
                        LogWriteLineMessage(MethodBase.GetCurrentMethod(),"PollForUPOSEvent aborted by timeout or other PollForUPOSEvent call.");
                        // Both a timeout and displacement by a newer poll give the consumer null
                        // rather than a fault.
                        return null;
                    }

                    // Convert to WS data type and return
                    if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DirectIOEventArgs)
                    {
                        Microsoft.PointOfService.DirectIOEventArgs args = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DirectIOEventArgs;

                        UnifiedPOS.POSPrinter.V1_4.POSPrinterEvent evt = new UnifiedPOS.POSPrinter.V1_4.POSPrinterEvent();

                        evt.DirectIOEvent = new UnifiedPOS.POSPrinter.V1_4.DirectIOEvent();
                        evt.DirectIOEvent.Source = sessionContext.Device.ToString();
                        evt.DirectIOEvent.EventID = args.EventId;
                        evt.DirectIOEvent.TimeStamp = args.TimeStamp;

                        evt.DirectIOEvent.EventNumber = args.EventNumber;
                        evt.DirectIOEvent.Data = args.Data;
                        // args.Object must be a string or null, since the explicit cast throws
                        // InvalidCastException for any other type. The outer catch then logs that
                        // exception and rethrows it.
                        evt.DirectIOEvent.Obj = ConvertStringToARTSBinary(
                                                                            sessionContext.IsLegacySO,
                                                                            sessionContext.CodePageConversion,
                                                                            (string) args.Object);

                        // No Error
                        return evt;
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DataEventArgs)
                    {

                        // No Error
                        return new UnifiedPOS.POSPrinter.V1_4.POSPrinterEvent();
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DeviceErrorEventArgs)
                    {
                        Microsoft.PointOfService.DeviceErrorEventArgs args = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DeviceErrorEventArgs;

                        UnifiedPOS.POSPrinter.V1_4.POSPrinterEvent evt = new UnifiedPOS.POSPrinter.V1_4.POSPrinterEvent();

                        evt.ErrorEvent = new UnifiedPOS.POSPrinter.V1_4.ErrorEvent();
                        evt.ErrorEvent.Source = sessionContext.Device.ToString();
                        evt.ErrorEvent.EventID = args.EventId;
                        evt.ErrorEvent.TimeStamp = args.TimeStamp;

                        // Code, locus and response are each looked up in EventConvert by their
                        // device-side value, and the result is cast to the matching WS enum.
                        evt.ErrorEvent.ErrorCode = ((UnifiedPOS.POSPrinter.V1_4.ErrorCode)EventConvert[args.ErrorCode]);
                        evt.ErrorEvent.ErrorCodeExtended = args.ErrorCodeExtended;
                        evt.ErrorEvent.ErrorLocus = ((UnifiedPOS.POSPrinter.V1_4.ErrorLocus)EventConvert[args.ErrorLocus]);
                        evt.ErrorEvent.ErrorResponse = ((UnifiedPOS.POSPrinter.V1_4.ErrorResponse)EventConvert[args.ErrorResponse]);

                        // No Error
                        return evt;
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.OutputCompleteEventArgs)
                    {
                        Microsoft.PointOfService.OutputCompleteEventArgs args = sessionContext.DeviceEventArgs as Microsoft.PointOfService.OutputCompleteEventArgs;

                        UnifiedPOS.POSPrinter.V1_4.POSPrinterEvent evt = new UnifiedPOS.POSPrinter.V1_4.POSPrinterEvent();

                        evt.OutputCompleteEvent = new UnifiedPOS.POSPrinter.V1_4.OutputCompleteEvent();
                        evt.OutputCompleteEvent.Source = sessionContext.Device.ToString();
                        evt.OutputCompleteEvent.EventID = args.EventId;
                        evt.OutputCompleteEvent.TimeStamp = args.TimeStamp;

                        evt.OutputCompleteEvent.OutputID = args.OutputId;

                        // No Error
                        return evt;
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.StatusUpdateEventArgs)
                    {
                        Microsoft.PointOfService.StatusUpdateEventArgs args = sessionContext.DeviceEventArgs as Microsoft.PointOfService.StatusUpdateEventArgs;

                        UnifiedPOS.POSPrinter.V1_4.POSPrinterEvent evt = new UnifiedPOS.POSPrinter.V1_4.POSPrinterEvent();

                        evt.StatusUpdateEvent = new UnifiedPOS.POSPrinter.V1_4.StatusUpdateEvent();
                        evt.StatusUpdateEvent.Source = sessionContext.Device.ToString();
                        evt.StatusUpdateEvent.EventID = args.EventId;
                        evt.StatusUpdateEvent.TimeStamp = args.TimeStamp;

                        evt.StatusUpdateEvent.Status = args.Status;

                        // No Error
                        return evt;
                    }
                    else
                    {
                        // A parked event of any other argument type is reported to the consumer as
                        // a Failure fault.
                        throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(
                              new UnifiedPOS.POSPrinter.V1_4.UposException() { ErrorCode = UnifiedPOS.POSPrinter.V1_4.ErrorCode.Failure },
                              "Invalid Device Event type.",
                              new FaultCode("Server"));
                    }
                }
                finally
                {
                    // PollForUPOSEvent ended
                    sessionContext.IsPollingNow = false;

                    // Signal when this call was aborted by another PollForUPOSEvent call, even one
                    // that came after it had already woken; Wait(0) also clears that signal.
                    if(index == 1 || sessionContext.OtherPollForUPOSEventCalled.Wait(0))
                    {
                        // Releases a newer PollForUPOSEvent that is waiting in the lock block
                        // above for this call to end.
                        sessionContext.PreviousPollForUPOSEventEnded.Signal();
                    }
                }
            }
            catch (Exception ex)
            {
                // Every exception, including the UPOS faults built above, is logged and then
                // rethrown unchanged to the web-service caller.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Completes the polling handshake. The response must match the parked event in both kind
        /// and EventID, and a matching response signals SetEventResponseCalled so the blocked
        /// device handler can return. Example: the parked event is an OutputCompleteEventArgs with
        /// EventId 7. A response with OutputCompleteEventResponse.EventID 7 passes; EventID 8 gives
        /// Invalid EventID; a response carrying only ErrorEventResponse gives Invalid Operation.
        /// </summary>
        public virtual void SetEventResponse(
            string ConsumerID,
            UnifiedPOS.POSPrinter.V1_4.POSPrinterEventResponse Response)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);

                // Event responses exist only in polling mode; bi-direction sessions get an Illegal
                // fault.
                if (sessionContext.ConsumerEventPort != null)
                {
                    throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(
                            new UnifiedPOS.POSPrinter.V1_4.UposException() { ErrorCode = UnifiedPOS.POSPrinter.V1_4.ErrorCode.Illegal },
                            "bi-direction mode.",
                            new FaultCode("Server"));
                }

                // The response members are tested in a fixed order (DirectIO, Error,
                // OutputComplete, StatusUpdate), so if more than one is set, only the first
                // non-null one is checked and used.
                if (Response.DirectIOEventResponse != null)
                {
                    Microsoft.PointOfService.DirectIOEventArgs args = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DirectIOEventArgs;

                    // A null cast result means the parked event is of another kind, or no event is
                    // parked at all.
                    if (args == null)
                    {
                        throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(
                                new UnifiedPOS.POSPrinter.V1_4.UposException() { ErrorCode = UnifiedPOS.POSPrinter.V1_4.ErrorCode.Illegal },
                                "Invalid Operation.",
                                new FaultCode("Server"));
                    }

                    if (Response.DirectIOEventResponse.EventID != args.EventId)
                    {
                        throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(
                                new UnifiedPOS.POSPrinter.V1_4.UposException() { ErrorCode = UnifiedPOS.POSPrinter.V1_4.ErrorCode.Illegal },
                                "Invalid EventID.",
                                new FaultCode("Server"));
                    }

                    // save event response
                    sessionContext.DeviceEventResponse = Response.DirectIOEventResponse.DirectIOData;
                }
                else if (Response.ErrorEventResponse != null)
                {
                    Microsoft.PointOfService.DeviceErrorEventArgs args = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DeviceErrorEventArgs;

                    if (args == null)
                    {
                        throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(
                                new UnifiedPOS.POSPrinter.V1_4.UposException() { ErrorCode = UnifiedPOS.POSPrinter.V1_4.ErrorCode.Illegal },
                                "Invalid Operation.",
                                new FaultCode("Server"));
                    }

                    if (Response.ErrorEventResponse.EventID != args.EventId)
                    {
                        throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(
                                new UnifiedPOS.POSPrinter.V1_4.UposException() { ErrorCode = UnifiedPOS.POSPrinter.V1_4.ErrorCode.Illegal },
                                "Invalid EventID.",
                                new FaultCode("Server"));
                    }

                    // save event response
                    sessionContext.DeviceEventResponse = Response.ErrorEventResponse.ErrorResponse;
                }
                else if (Response.OutputCompleteEventResponse != null)
                {
                    Microsoft.PointOfService.OutputCompleteEventArgs args = sessionContext.DeviceEventArgs as Microsoft.PointOfService.OutputCompleteEventArgs;

                    if (args == null)
                    {
                        throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(
                                new UnifiedPOS.POSPrinter.V1_4.UposException() { ErrorCode = UnifiedPOS.POSPrinter.V1_4.ErrorCode.Illegal },
                                "Invalid Operation.",
                                new FaultCode("Server"));
                    }

                    if (Response.OutputCompleteEventResponse.EventID != args.EventId)
                    {
                        throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(
                                new UnifiedPOS.POSPrinter.V1_4.UposException() { ErrorCode = UnifiedPOS.POSPrinter.V1_4.ErrorCode.Illegal },
                                "Invalid EventID.",
                                new FaultCode("Server"));
                    }
                }
                else if (Response.StatusUpdateEventResponse != null)
                {
                    Microsoft.PointOfService.StatusUpdateEventArgs args = sessionContext.DeviceEventArgs as Microsoft.PointOfService.StatusUpdateEventArgs;

                    if (args == null)
                    {
                        throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(
                                new UnifiedPOS.POSPrinter.V1_4.UposException() { ErrorCode = UnifiedPOS.POSPrinter.V1_4.ErrorCode.Illegal },
                                "Invalid Operation.",
                                new FaultCode("Server"));
                    }

                    if (Response.StatusUpdateEventResponse.EventID != args.EventId)
                    {
                        throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(
                                new UnifiedPOS.POSPrinter.V1_4.UposException() { ErrorCode = UnifiedPOS.POSPrinter.V1_4.ErrorCode.Illegal },
                                "Invalid EventID.",
                                new FaultCode("Server"));
                    }
                }
                else
                {
                    // A response with none of the four members set is refused, and the handler is
                    // not signalled.
                    throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(
                                new UnifiedPOS.POSPrinter.V1_4.UposException() { ErrorCode = UnifiedPOS.POSPrinter.V1_4.ErrorCode.Illegal },
                                "Invalid EventResponse argument.",
                                new FaultCode("Server"));
                }

                // Signal
                sessionContext.SetEventResponseCalled.Signal();
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        #region Protected Members
        public override void Dispose()
        {
            base.Dispose();
        }

        /// <summary>
        /// Checks a consumer ID in two steps: first its form through IsValidSessionID, then its
        /// existence. With throwWhenExistId true, as when opening a session, the ID must not
        /// already exist. With it false, the ID must belong to an active session. Each failure
        /// throws an Illegal fault with its own message.
        /// </summary>
        protected override void ValidateSessionID(string consumerID, bool throwWhenExistId)
        {
            if (IsValidSessionID(consumerID) == false)
            {
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(
                            new UnifiedPOS.POSPrinter.V1_4.UposException() { ErrorCode = UnifiedPOS.POSPrinter.V1_4.ErrorCode.Illegal },
                            "Invalid sessionID.",
                            new FaultCode("Server"));
            }

            if (throwWhenExistId)
            {
                if (IsExistSession(consumerID))
                {
                    throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(
                            new UnifiedPOS.POSPrinter.V1_4.UposException() { ErrorCode = UnifiedPOS.POSPrinter.V1_4.ErrorCode.Illegal },
                            "Duplicated sessionID.",
                            new FaultCode("Server"));
                }
            }
            else
            {
                if (IsExistSession(consumerID) == false)
                {
                    throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(
                            new UnifiedPOS.POSPrinter.V1_4.UposException() { ErrorCode = UnifiedPOS.POSPrinter.V1_4.ErrorCode.Illegal },
                            "Not Active sessionID.",
                            new FaultCode("Server"));
                }
            }
        }

        /// <summary>
        /// Closes and detaches the device first, then lets CloseSessionBase finish the session with
        /// this class's handlers. Null is passed for the data event handler, which this printer
        /// class does not handle.
        /// </summary>
        protected override void CloseSessionResources(ISessionContext sessionContext)
        {
            DisposeDevice(sessionContext);

            CloseSessionBase(
                sessionContext,
                (EventHandler<Microsoft.PointOfService.DataEventArgs>)null,
                new EventHandler<Microsoft.PointOfService.DirectIOEventArgs>(SessionContext_ServiceDirectIOEvent),
                new EventHandler<Microsoft.PointOfService.DeviceErrorEventArgs>(SessionContext_ServiceErrorEvent),
                new EventHandler<Microsoft.PointOfService.OutputCompleteEventArgs>(SessionContext_ServiceOutputCompleteEvent),
                new EventHandler<Microsoft.PointOfService.StatusUpdateEventArgs>(SessionContext_ServiceStatusUpdateEvent));
        }

        /// <summary>
        /// Shuts down the session's printer, if one is open. It returns at once when there is no
        /// device or the device is already Closed; in the Closed case, Device stays set on the
        /// context and the temporary files are not deleted.
        /// </summary>
        protected virtual void DisposeDevice(ISessionContext sessionContext)
        {
            if (sessionContext.Device == null) { return; }

            Microsoft.PointOfService.PosPrinter device =
                ConcretizationDevice(sessionContext.Device);

            if (device.State == Microsoft.PointOfService.ControlState.Closed) { return; }

            // Freezing events before the wait stops the device from raising new events while the
            // running handlers finish.
            device.FreezeEvents = true;

            // wait for EventHandler Returned.
            WaitForEventHandlerReturned(sessionContext);

            // The device is closed only after the running event handlers have returned.
            device.Close();

            // Removes the four handler delegates that were stored on the session context, so this
            // device raises no more events into the service.
            device.DirectIOEvent -= sessionContext.DeviceDirectIOEventHandler;
            device.ErrorEvent -= sessionContext.DeviceErrorEventHandler;
            device.OutputCompleteEvent -= sessionContext.DeviceOutputCompleteEventHandler;
            device.StatusUpdateEvent -= sessionContext.DeviceStatusUpdateEventHandler;

            // Clearing Device makes a later call return at the first check, and makes
            // ConcretizationDevice report Closed.
            sessionContext.Device = null;

            DeleteAsyncTemporaryFiles(sessionContext);
        }

        /// <summary>
        /// Casts the stored device to PosPrinter. A null device means the session has no open
        /// device, and a Closed fault is thrown. A device of any other type returns null.
        /// </summary>
        protected virtual Microsoft.PointOfService.PosPrinter ConcretizationDevice(Microsoft.PointOfService.PosDevice device)
        {
            if (device == null)
            {
                throw new FaultException<UnifiedPOS.POSPrinter.V1_4.UposException>(
                        new UnifiedPOS.POSPrinter.V1_4.UposException() { ErrorCode = UnifiedPOS.POSPrinter.V1_4.ErrorCode.Closed },
                        "Closed",
                        new FaultCode("Server"));
            }

            return device as Microsoft.PointOfService.PosPrinter;
        }

        /// <summary>
        /// Casts the stored consumer event port to the printer event callback type. Any object of
        /// another type, or null, yields null.
        /// </summary>
        protected virtual UnifiedPOS.POSPrinterEvents.V1_4.POSPrinterEvent ConcretizationConsumerEventPort(object deviceEvent)
        {
            return deviceEvent as UnifiedPOS.POSPrinterEvents.V1_4.POSPrinterEvent;
        }
        #endregion
    }
    #endregion
}
