/*
 * Serves a UnifiedPOS line display to remote consumers: firmware updates, delivery of device
 * events, polled event retrieval, event responses, session ID checks and device teardown. Device
 * events reach the consumer in one of two ways. When the session has a consumer event port, a
 * helper thread calls the port and retries on TimeoutException or EndpointNotFoundException until
 * the call succeeds or the session closes. Otherwise the handler stores the event args on the
 * session context, signals DeviceEventHappened, and blocks until SetEventResponse signals
 * SetEventResponseCalled or EventResponseTimeout passes; PollForUPOSEvent is the consumer's side
 * of that exchange. Errors reach callers as FaultException carrying a UposException, and teardown
 * freezes events, waits for running handlers, then closes the device.
 */
namespace TorteRo.LineDisplay
{
    using Microsoft.PointOfService;
    using System;
    using System.Linq;
    using System.Reflection;
    using System.ServiceModel;
    using System.Threading;

    /// <summary>
    /// Service Provider for UnifiedPOS LineDisplay
    /// </summary>
    public partial class LineDisplayServiceProviderBehaviorCore : TorteRo.Common.ServiceProviderBehavior, UnifiedPOS.LineDisplay.V1_4.LineDisplay
    {
        /// <summary>
        /// Downloads and updates the firmware.
        /// </summary>
        /// <param name="ConsumerID">A currently open consumer</param>
        /// <param name="FirmwareFileName">The full path or a URI to firmware file</param>
        /// <exception cref="FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>">The value of the response</exception>
        public virtual void UpdateFirmware(string ConsumerID, string FirmwareFileName)
        {
            try
            {
                // The helper is given FirmwareFileName and calls the delegate with a file name,
                // tempFileName, which is what the device actually receives; the device work
                // happens inside that callback.
                TorteRo.Common.UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName, false,
                    delegate(string tempFileName)
                    {
                        // The session is looked up inside the callback, so it is resolved only
                        // when the helper invokes the delegate, not before.
                        TorteRo.Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                        // The device call is marshalled onto the session's device worker thread
                        // rather than run on the service call thread.
                        sessionContext.DeviceThread.ExecuteOnWorkerThread(
                            delegate
                            {
                                // The name is added before the device call, so it is already on
                                // the session's list even if UpdateFirmware throws.
                                sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                                // ConcretizationDevice throws a Closed fault when the session no
                                // longer has a device.
                                ConcretizationDevice(sessionContext.Device).UpdateFirmware(tempFileName);
                            });
                    });
            }
            catch (PosControlException e)
            {
                // A PosControlException from the device is logged and then translated into a WSPOS
                // fault below.
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);

                UnifiedPOS.LineDisplay.V1_4.UposException posException = new UnifiedPOS.LineDisplay.V1_4.UposException();
                // Convert maps the device error code to the WSPOS ErrorCode enum; the extended
                // code is copied unchanged, and the exception message becomes the fault reason.
                posException.ErrorCode = (UnifiedPOS.LineDisplay.V1_4.ErrorCode)LineDisplayServiceProviderBehaviorCore.Convert[e.ErrorCode];
                posException.ErrorCodeExtended = e.ErrorCodeExtended;

                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(posException, e.Message);
            }
            catch (Exception e)
            {
                // Any other exception, including faults already built deeper in the call, is
                // logged and rethrown with its original stack by the bare throw.
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);

                throw;
            }
        }

        /// <summary>
        /// This method returns the WSPOS version number of the service implementation (long return type)<br/>
        /// <br/>
        /// <b> [Version 1.10]</b><br/>
        /// <b> Huge change. Please refer to WSPOS CCO Specification document.</b><br/>
        /// <br/>
        /// </summary>
        public virtual UnifiedPOS.LineDisplay.V1_4.UposVersion GetWSPOSVersion()
        {
            // Returns the stored version object as is; nothing is computed here.
            return this._wsposVersion;
        }

        /// <summary>
        /// Notify the UPOS event to the consumer.
        /// </summary>
        /// <param name="sender">sender of this event, this parameter is a SessionContext object.</param>
        /// <param name="e">event parameter</param>
        protected override void SessionContext_ServiceDataEvent(object sender, DataEventArgs e)
        {
            try
            {
                UnifiedPOS.LineDisplayEvents.V1_4.LineDisplayEvent consumerEventPort;
                TorteRo.Common.ISessionContext sessionContext = sender as TorteRo.Common.ISessionContext;

                // The flag stays true for the whole handler, on both delivery paths, and is
                // cleared only in the finally block.
                sessionContext.UPOSEventHandlingOnGoing = true;

                if (sessionContext.ConsumerEventPort != null)
                {
                    // Delivery runs on a new thread that is joined at once, so this handler still
                    // blocks until delivery and all retries end.
                    Thread thread = new Thread(
                        delegate()
                        {
                            // The as cast inside ConcretizationConsumerEventPort yields null when
                            // the stored port is not of the LineDisplayEvents type.
                            consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);

                            // Only TimeoutException and EndpointNotFoundException set retryOn; any
                            // other exception breaks out at once, and a closed session stops the
                            // retries. There is no delay between attempts.
                            bool retryOn = false;
                            do
                            {
                                try
                                {
                                }
                                catch (Exception ex)
                                {
                                    if (ex is TimeoutException || ex is EndpointNotFoundException)
                                    {
                                        retryOn = true;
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
                            } while (retryOn == true);
                        });
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    // Polling mode: the args are stored for PollForUPOSEvent, DeviceEventHappened
                    // wakes a waiting poll, and the handler then waits for SetEventResponse. The
                    // wait result is ignored, so a timeout just lets the handler return.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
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
                TorteRo.Common.ISessionContext sessionContext = sender as TorteRo.Common.ISessionContext;

                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// Notify the UPOS event to the consumer.
        /// </summary>
        /// <param name="sender">sender of this event, this parameter is a SessionContext object.</param>
        /// <param name="e">event parameter</param>
        protected override void SessionContext_ServiceDirectIOEvent(object sender, DirectIOEventArgs e)
        {
            try
            {
                UnifiedPOS.LineDisplayEvents.V1_4.LineDisplayEvent consumerEventPort;

                TorteRo.Common.ISessionContext sessionContext = sender as TorteRo.Common.ISessionContext;

                // Set before either delivery path starts and reset in finally, so it covers the
                // full time this handler runs.
                sessionContext.UPOSEventHandlingOnGoing = true;

                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread thread = new Thread(
                        delegate()
                        {
                            // The port is resolved on the delivery thread, once, before the retry
                            // loop begins.
                            consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                            bool retryOn = false;
                            do
                            {
                                try
                                {
                                    // Reset at the start of each attempt, so a success after a
                                    // timed-out attempt ends the loop.
                                    retryOn = false;
                                    // The device object is expected to be a string; it is
                                    // converted to the ARTS binary form using the session's
                                    // IsLegacySO and CodePageConversion settings before it is
                                    // sent.
                                    string deviceObj = (string)e.Object;
                                    string artsBinaryObj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, deviceObj);
                                    // The consumer's DirectIOData reply carries the values that
                                    // are written back into the event.
                                    UnifiedPOS.LineDisplayEvents.V1_4.DirectIOData response = consumerEventPort.DirectIOEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.EventNumber, e.Data, artsBinaryObj);

                                    // The reply is written back into e, the same args object the
                                    // event was raised with, and the returned object is converted
                                    // back from ARTS binary form with the same settings.
                                    e.Data = response.Data;
                                    e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)response.Obj);
                                }
                                catch (Exception ex)
                                {
                                    if (ex is TimeoutException || ex is EndpointNotFoundException)
                                    {
                                        retryOn = true;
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
                            } while (retryOn == true);
                        });
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    // Polling mode for DirectIO: the args wait for PollForUPOSEvent, and
                    // SetEventResponse supplies the reply.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // The reply is applied only when SetEventResponse signalled within
                    // EventResponseTimeout; on a timeout, e keeps the values it was raised with.
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout) == true)
                    {
                        // SetEventResponse stores DeviceEventResponse as the DirectIOData of the
                        // consumer's DirectIOEventResponse, after checking that its EventID
                        // matches these args.
                        UnifiedPOS.LineDisplay.V1_4.DirectIOData _response = sessionContext.DeviceEventResponse as UnifiedPOS.LineDisplay.V1_4.DirectIOData;
                        e.Data = _response.Data;
                        // The object is turned back from ARTS binary form, mirroring the
                        // conversion PollForUPOSEvent applied when it handed the event out.
                        e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)_response.Obj); ;
                    }
                }
            }
            catch (ObjectDisposedException ex)
            {
                // ObjectDisposedException is caught and logged separately from other failures; the
                // handler then returns normally in both cases.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
            }
            finally
            {
                // The session is cast again here because the one declared in the try block is out
                // of scope in finally.
                TorteRo.Common.ISessionContext sessionContext = sender as TorteRo.Common.ISessionContext;

                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// Notify the UPOS event to the consumer.
        /// </summary>
        /// <param name="sender">sender of this event, this parameter is a SessionContext object.</param>
        /// <param name="e">event parameter</param>
        protected override void SessionContext_ServiceErrorEvent(object sender, DeviceErrorEventArgs e)
        {
            try
            {
                UnifiedPOS.LineDisplayEvents.V1_4.LineDisplayEvent consumerEventPort;
                TorteRo.Common.ISessionContext sessionContext = sender as TorteRo.Common.ISessionContext;

                // Marks an error event as in progress for the length of this handler.
                sessionContext.UPOSEventHandlingOnGoing = true;

                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread thread = new Thread(
                        delegate()
                        {
                            consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                            bool retryOn = false;
                            do
                            {
                                try
                                {
                                }
                                catch (Exception ex)
                                {
                                    if (ex is TimeoutException || ex is EndpointNotFoundException)
                                    {
                                        retryOn = true;
                                        if (sessionContext.IsClosed == true)
                                        {
                                            LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                            // When the session has closed during retries, the
                                            // error response is forced to Clear before the loop
                                            // ends.
                                            e.ErrorResponse = ErrorResponse.Clear;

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
                            } while (retryOn == true);
                        });
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // Polling mode: the args wait for PollForUPOSEvent, and the result of waiting
                    // for SetEventResponse decides the error response.
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout) == true)
                    {
                    }
                    else
                    {
                        // If no SetEventResponse arrives within EventResponseTimeout, the error
                        // response is set to Clear.
                        e.ErrorResponse = ErrorResponse.Clear;
                    }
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
                TorteRo.Common.ISessionContext sessionContext = sender as TorteRo.Common.ISessionContext;

                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// Notify the UPOS event to the consumer.
        /// </summary>
        /// <param name="sender">sender of this event, this parameter is a SessionContext object.</param>
        /// <param name="e">event parameter</param>
        protected override void SessionContext_ServiceOutputCompleteEvent(object sender, OutputCompleteEventArgs e)
        {
            try
            {
                UnifiedPOS.LineDisplayEvents.V1_4.LineDisplayEvent consumerEventPort;
                TorteRo.Common.ISessionContext sessionContext = sender as TorteRo.Common.ISessionContext;

                // Marks an output-complete event as in progress for the length of this handler.
                sessionContext.UPOSEventHandlingOnGoing = true;

                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread thread = new Thread(
                        delegate()
                        {
                            consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                            bool retryOn = false;
                            do
                            {
                                try
                                {
                                }
                                catch (Exception ex)
                                {
                                    if (ex is TimeoutException || ex is EndpointNotFoundException)
                                    {
                                        retryOn = true;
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
                            } while (retryOn == true);
                        });
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    // Polling mode: the args wait for PollForUPOSEvent; as in the other handlers,
                    // the wait result is not used.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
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
                TorteRo.Common.ISessionContext sessionContext = sender as TorteRo.Common.ISessionContext;

                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// Notify the UPOS event to the consumer.
        /// </summary>
        /// <param name="sender">sender of this event, this parameter is a SessionContext object.</param>
        /// <param name="e">event parameter</param>
        protected override void SessionContext_ServiceStatusUpdateEvent(object sender, StatusUpdateEventArgs e)
        {
            try
            {
                UnifiedPOS.LineDisplayEvents.V1_4.LineDisplayEvent consumerEventPort;
                TorteRo.Common.ISessionContext sessionContext = sender as TorteRo.Common.ISessionContext;

                // Marks a status-update event as in progress for the length of this handler.
                sessionContext.UPOSEventHandlingOnGoing = true;

                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread thread = new Thread(
                        delegate()
                        {
                            consumerEventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);

                            bool retryOn = false;
                            do
                            {
                                try
                                {
                                    // Reset on each attempt, so a later success after a timeout
                                    // stops the retries.
                                    retryOn = false;
                                    // The status and event identifiers are forwarded as raised,
                                    // and the device's ToString value is used as the event source.
                                    consumerEventPort.StatusUpdateEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.Status);
                                }
                                catch (Exception ex)
                                {
                                    if (ex is TimeoutException || ex is EndpointNotFoundException)
                                    {
                                        retryOn = true;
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
                            } while (retryOn == true);
                        });
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    // Polling mode: the args wait for PollForUPOSEvent. SetEventResponse only
                    // validates a status response, so here the signal alone releases the wait.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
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
                TorteRo.Common.ISessionContext sessionContext = sender as TorteRo.Common.ISessionContext;

                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// Polling the UPOSEvent from this provider.
        /// </summary>
        /// <param name="ConsumerID">A currently open consumer</param>
        /// <returns>UPOS defined event</returns>
        /// <exception cref="FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>">The value of the response</exception>
        public virtual UnifiedPOS.LineDisplay.V1_4.LineDisplayEvent PollForUPOSEvent(string ConsumerID)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);

                // Polling is allowed only when the session has no consumer event port; in
                // bidirectional mode the call fails with Illegal.
                if (sessionContext.ConsumerEventPort != null)
                {
                    throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(
                        new UnifiedPOS.LineDisplay.V1_4.UposException { ErrorCode = UnifiedPOS.LineDisplay.V1_4.ErrorCode.Illegal },
                        "bi-direction mode.",
                        new FaultCode("Server"));
                }

                // If another poll is still waiting, it is told to stop and this call waits up to
                // EventPollingTimeout for it to finish. Because that wait happens inside the lock,
                // a third concurrent poll blocks on the lock until then.
                lock (sessionContext)
                {
                    if (sessionContext.IsPollingNow)
                    {
                        sessionContext.OtherPollForUPOSEventCalled.Signal();
                        sessionContext.PreviousPollForUPOSEventEnded.Wait(sessionContext.EventPollingTimeout);
                    }
                }

                // Set outside the lock, after any earlier poll has been dealt with, so the next
                // poll to arrive can see that this one is waiting.
                sessionContext.IsPollingNow = true;

                // The result is the index of whichever wait object fired: 0 means a device event
                // arrived and 1 means a newer poll took over; any other value is handled like 1.
                // For example, poll A is waiting and poll B arrives: B signals
                // OtherPollForUPOSEventCalled, A wakes with result 1, returns null, and its
                // finally block signals PreviousPollForUPOSEventEnded so B can continue.
                int result = sessionContext.DeviceEventHappened.WaitForAny(new TorteRo.Common.IEventWait[] { sessionContext.DeviceEventHappened, sessionContext.OtherPollForUPOSEventCalled }, sessionContext.EventPollingTimeout);

                ///////// Return
                try
                {
                    if (result != 0)
                    {
                        // A takeover or a timeout returns null instead of an event.
                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "PollForUPOSEvent aborted by timeout or other PollForUPOSEvent call.");

                        return null;
                    }

                    // The stored args are sent back in a form chosen by their runtime type. The
                    // first type that matches wins, and any type not listed falls through to the
                    // Failure fault below.
                    if (sessionContext.DeviceEventArgs is DirectIOEventArgs)
                    {
                        DirectIOEventArgs e = sessionContext.DeviceEventArgs as DirectIOEventArgs;

                        UnifiedPOS.LineDisplay.V1_4.LineDisplayEvent args = new UnifiedPOS.LineDisplay.V1_4.LineDisplayEvent();
                        args.DirectIOEvent = new UnifiedPOS.LineDisplay.V1_4.DirectIOEvent();
                        // The device's ToString value is used as the event source, the same value
                        // the bidirectional handlers send.
                        args.DirectIOEvent.Source = sessionContext.Device.ToString();
                        args.DirectIOEvent.EventID = e.EventId;
                        args.DirectIOEvent.TimeStamp = e.TimeStamp;
                        args.DirectIOEvent.EventNumber = e.EventNumber;
                        args.DirectIOEvent.Data = e.Data;
                        // The string object is encoded into ARTS binary form; the handler decodes
                        // the consumer's reply with the same session settings.
                        args.DirectIOEvent.Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)e.Object);

                        return args;
                    }
                    else if (sessionContext.DeviceEventArgs is DataEventArgs)
                    {
                        DataEventArgs e = sessionContext.DeviceEventArgs as DataEventArgs;

                        UnifiedPOS.LineDisplay.V1_4.LineDisplayEvent args = new UnifiedPOS.LineDisplay.V1_4.LineDisplayEvent();

                        return args;
                    }
                    else if (sessionContext.DeviceEventArgs is DeviceErrorEventArgs)
                    {
                        DeviceErrorEventArgs e = sessionContext.DeviceEventArgs as DeviceErrorEventArgs;

                        UnifiedPOS.LineDisplay.V1_4.LineDisplayEvent args = new UnifiedPOS.LineDisplay.V1_4.LineDisplayEvent();

                        return args;
                    }
                    else if (sessionContext.DeviceEventArgs is OutputCompleteEventArgs)
                    {
                        OutputCompleteEventArgs e = sessionContext.DeviceEventArgs as OutputCompleteEventArgs;

                        UnifiedPOS.LineDisplay.V1_4.LineDisplayEvent args = new UnifiedPOS.LineDisplay.V1_4.LineDisplayEvent();

                        return args;
                    }
                    else if (sessionContext.DeviceEventArgs is StatusUpdateEventArgs)
                    {
                        StatusUpdateEventArgs e = sessionContext.DeviceEventArgs as StatusUpdateEventArgs;

                        UnifiedPOS.LineDisplay.V1_4.LineDisplayEvent args = new UnifiedPOS.LineDisplay.V1_4.LineDisplayEvent();
                        // Status events carry their ID, timestamp and status, so SetEventResponse
                        // can check the EventID against the stored args.
                        args.StatusUpdateEvent = new UnifiedPOS.LineDisplay.V1_4.StatusUpdateEvent();
                        args.StatusUpdateEvent.Source = sessionContext.Device.ToString();
                        args.StatusUpdateEvent.EventID = e.EventId;
                        args.StatusUpdateEvent.TimeStamp = e.TimeStamp;
                        args.StatusUpdateEvent.Status = e.Status;

                        return args;
                    }
                    else
                    {
                        // This fault is caught by the outer catch, which logs it and rethrows it.
                        // The finally block below still runs first.
                        throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(
                            new UnifiedPOS.LineDisplay.V1_4.UposException { ErrorCode = UnifiedPOS.LineDisplay.V1_4.ErrorCode.Failure },
                            "Invalid Device Event type.",
                            new FaultCode("Server"));
                    }
                }
                finally
                {
                    // Cleared on every exit from the block, whether it returns an event, returns
                    // null or throws.
                    sessionContext.IsPollingNow = false;
                    // PreviousPollForUPOSEventEnded is signalled when this poll was cut short by a
                    // newer one (result 1), or when a newer poll signalled after this one had
                    // already woken on a timeout or a real event; in both cases a newer poll is
                    // blocked waiting for it. Wait(0) also clears that takeover signal.
                    if (result == 1 || sessionContext.OtherPollForUPOSEventCalled.Wait(0))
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
        /// Sets the response to an event.
        /// </summary>
        /// <param name="ConsumerID">A currently open consumer</param>
        /// <param name="Response">the response to an event accssociated the <bold>Response</bold> class</param>
        /// <exception cref="FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>">The value of the response</exception>
        public virtual void SetEventResponse(string ConsumerID, UnifiedPOS.LineDisplay.V1_4.LineDisplayEventResponse Response)
        {
            try
            {
                // GetSessionContext resolves the consumer's session; the checks below compare the
                // response against the event args stored on it.
                TorteRo.Common.ISessionContext sessionContext = base.GetSessionContext(ConsumerID);

                // Responses are accepted only in polling mode; in bidirectional mode the consumer
                // replies through the event port call instead.
                if (sessionContext.ConsumerEventPort != null)
                {
                    throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(
                        new UnifiedPOS.LineDisplay.V1_4.UposException { ErrorCode = UnifiedPOS.LineDisplay.V1_4.ErrorCode.Illegal },
                        "bi-direction mode.",
                        new FaultCode("Server"));
                }

                // Only one response member is honoured, with DirectIO checked first. A response
                // with neither member set fails with Illegal.
                if (Response.DirectIOEventResponse != null)
                {
                    // The response must match the type of the stored event and its EventID.
                    // Otherwise the call fails with Illegal and no signal is sent, so the waiting
                    // handler runs until EventResponseTimeout.
                    DirectIOEventArgs e = sessionContext.DeviceEventArgs as DirectIOEventArgs;
                    if (e == null) throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(
                        new UnifiedPOS.LineDisplay.V1_4.UposException { ErrorCode = UnifiedPOS.LineDisplay.V1_4.ErrorCode.Illegal },
                        "Invalid Operation.",
                        new FaultCode("Server"));

                    if (Response.DirectIOEventResponse.EventID != e.EventId) throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(
                        new UnifiedPOS.LineDisplay.V1_4.UposException { ErrorCode = UnifiedPOS.LineDisplay.V1_4.ErrorCode.Illegal },
                        "Invalid EventID.",
                        new FaultCode("Server"));

                    // Stored for the DirectIO handler, which copies Data and Obj back into the
                    // device's event args once it is signalled.
                    sessionContext.DeviceEventResponse = Response.DirectIOEventResponse.DirectIOData;
                }
                else if (Response.StatusUpdateEventResponse != null)
                {
                    // A status response is only validated; nothing is stored, so the signal below
                    // is all the handler receives.
                    StatusUpdateEventArgs e = sessionContext.DeviceEventArgs as StatusUpdateEventArgs;
                    if (e == null) throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(
                        new UnifiedPOS.LineDisplay.V1_4.UposException { ErrorCode = UnifiedPOS.LineDisplay.V1_4.ErrorCode.Illegal },
                        "Invalid Operation.",
                        new FaultCode("Server"));

                    if (Response.StatusUpdateEventResponse.EventID != e.EventId) throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(
                        new UnifiedPOS.LineDisplay.V1_4.UposException { ErrorCode = UnifiedPOS.LineDisplay.V1_4.ErrorCode.Illegal },
                        "Invalid EventID.",
                        new FaultCode("Server"));
                }
                else
                {
                    throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(
                        new UnifiedPOS.LineDisplay.V1_4.UposException { ErrorCode = UnifiedPOS.LineDisplay.V1_4.ErrorCode.Illegal },
                        "Invalid EventResponse argument.",
                        new FaultCode("Server"));
                }

                // Reached only when validation succeeds; this releases the event handler blocked
                // on SetEventResponseCalled.
                sessionContext.SetEventResponseCalled.Signal();
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

                throw;
            }
        }

        /// <summary>
        /// Releases resources 
        /// </summary>
        public override void Dispose()
        {
            // No cleanup of its own; everything is left to the base class.
            base.Dispose();
        }

        /// <summary>
        /// Evaluation of consumerID.
        /// </summary>
        /// <param name="consumerID">Session ID to evaluate</param>
        /// <param name="throwWhenExistId"><br>"true": exception when same session id is exist.</br><br>"false": exception when same session id is not exist</br> </param>
        protected override void ValidateSessionID(string consumerID, bool throwWhenExistId)
        {
            // The ID must pass the base validity check before its existence is tested in either
            // mode.
            if (this.IsValidSessionID(consumerID) == false)
            {
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(
                    new UnifiedPOS.LineDisplay.V1_4.UposException { ErrorCode = UnifiedPOS.LineDisplay.V1_4.ErrorCode.Illegal },
                    "Invalid sessionID.",
                    new FaultCode("Server"));
            }

            // When throwWhenExistId is true, the ID must be new and an existing session gives
            // "Duplicated sessionID"; when it is false, the ID must name a live session or "Not
            // Active sessionID" is thrown.
            if (throwWhenExistId)
            {
                if (this.IsExistSession(consumerID) == true)
                {
                    throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(
                        new UnifiedPOS.LineDisplay.V1_4.UposException { ErrorCode = UnifiedPOS.LineDisplay.V1_4.ErrorCode.Illegal },
                        "Duplicated sessionID.",
                        new FaultCode("Server"));
                }
            }
            else
            {
                if (this.IsExistSession(consumerID) == false)
                {
                    throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(
                        new UnifiedPOS.LineDisplay.V1_4.UposException { ErrorCode = UnifiedPOS.LineDisplay.V1_4.ErrorCode.Illegal },
                        "Not Active sessionID.",
                        new FaultCode("Server"));
                }
            }
        }

        /// <summary>
        /// Closes the session resources.(override method)
        /// </summary>
        /// <param name="sessionContext">ISessionContext</param>
        protected override void CloseSessionResources(TorteRo.Common.ISessionContext sessionContext)
        {
            // The device is closed first, then CloseSessionBase runs with the service event
            // handlers of this class.
            this.DisposeDevice(sessionContext);
            this.CloseSessionBase(sessionContext, null, SessionContext_ServiceDirectIOEvent, SessionContext_ServiceErrorEvent, SessionContext_ServiceOutputCompleteEvent, SessionContext_ServiceStatusUpdateEvent);
        }

        /// <summary>
        /// Dispose of device resources.(Virtual method)
        /// </summary>
        /// <param name="sessionContext">ISessionContext</param>
        protected virtual void DisposeDevice(TorteRo.Common.ISessionContext sessionContext)
        {
            // A session whose device is already gone needs no device teardown.
            if (sessionContext.Device == null)
            {
                return;
            }

            LineDisplay device = this.ConcretizationDevice(sessionContext.Device);
            // Only a device that is not already Closed is torn down; a Closed device keeps its
            // reference and temporary files.
            if (device.State != ControlState.Closed)
            {
                // Events are frozen first so no new handler starts, and any handler already
                // running finishes before Close is called.
                device.FreezeEvents = true;
                base.WaitForEventHandlerReturned(sessionContext);

                device.Close();

                // Only the DirectIO and StatusUpdate handlers stored on the session are detached
                // here, after the device has been closed.
                device.DirectIOEvent -= sessionContext.DeviceDirectIOEventHandler;
                device.StatusUpdateEvent -= sessionContext.DeviceStatusUpdateEventHandler;

                // With Device null, later calls through ConcretizationDevice fail with a Closed
                // fault.
                sessionContext.Device = null;

                base.DeleteAsyncTemporaryFiles(sessionContext);
            }
        }

        /// <summary>
        /// Concrete class Casting(Virtual method)
        /// </summary>
        /// <param name="device">PosDevice</param>
        /// <returns>Concrete class of PosDevice</returns> 
        protected virtual LineDisplay ConcretizationDevice(PosDevice device)
        {
            // A missing device is reported to the caller as a Closed fault rather than a null
            // reference error.
            if (device == null)
            {
                throw new FaultException<UnifiedPOS.LineDisplay.V1_4.UposException>(
                    new UnifiedPOS.LineDisplay.V1_4.UposException { ErrorCode = UnifiedPOS.LineDisplay.V1_4.ErrorCode.Closed },
                    "Closed",
                    new FaultCode("Server"));
            }
            // The as cast returns null when the device is not a LineDisplay.
            return device as LineDisplay;
        }

        /// <summary>
        /// Concrete class Casting(Virtual method)
        /// </summary>
        /// <param name="deviceEvent">consumer event port</param>
        /// <returns>Concrete class of the consumer event port</returns> 
        protected virtual UnifiedPOS.LineDisplayEvents.V1_4.LineDisplayEvent ConcretizationConsumerEventPort(object deviceEvent)
        {
            // Returns null when the stored port does not implement the LineDisplayEvents contract;
            // no error is raised here.
            return deviceEvent as UnifiedPOS.LineDisplayEvents.V1_4.LineDisplayEvent;
        }
    }
}
