/*
 * Serves the polling side of the PointCardRW service, where a consumer without a registered event
 * port pulls device events and sends back its answers. It also checks session IDs and tears down a
 * session's device. PollForUPOSEvent blocks until the session context holds a device event, or
 * until a newer poll or the timeout cuts it short, then copies the pending DeviceEventArgs into
 * the matching wire event. SetEventResponse checks the consumer's reply against that same pending
 * DeviceEventArgs by type and EventID, stores any reply data in the context and then signals
 * SetEventResponseCalled. Closing a session disposes the device first (freeze events, wait for
 * handlers, close, detach handlers) and only then releases the base session resources.
 */
using System;
using System.Linq;
using TorteRo.Common;
using Microsoft.PointOfService;
using UnifiedPOS.PointCardRW.V1_4;
using System.ServiceModel;
using System.Reflection;
using ErrorCode = UnifiedPOS.PointCardRW.V1_4.ErrorCode;

namespace TorteRo.PointCardRW
{
    public partial class PointCardRWServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.PointCardRW.V1_4.PointCardRW
    {
        /// <summary>
        /// Gets events synchronously from provider to consumer on request basis.
        /// </summary>
        /// <param name="consumerID">SessionID.</param>
        /// <returns>Events.</returns>
        public virtual UnifiedPOS.PointCardRW.V1_4.PointCardRWEvent PollForUPOSEvent(string ConsumerID)
        {
            // Every failure, including the faults thrown inside, is logged with the method name
            // and rethrown unchanged, so the consumer still receives the original fault.
            try
            {
                // The session context is the state shared across calls: it holds the pending
                // DeviceEventArgs and the signals that order competing polls.
                var sessionContext = GetSessionContext(ConsumerID);

                // 双方向の場合
                if (sessionContext.ConsumerEventPort != null)
                {
                    // Polling is only allowed when no consumer event port is set; a session with a
                    // port is bi-directional, and a poll from it is refused with Illegal.
                    throw new FaultException<UposException>(
                            new UposException() { ErrorCode = ErrorCode.Illegal },
                            "bi-direction mode.",
                            new FaultCode("Server"));
                }

                // The lock makes the check of IsPollingNow and the takeover handshake happen for
                // one caller at a time, so two new polls cannot both displace the same waiting
                // poll.
                lock (sessionContext)
                {
                    // A second poll replaces the one still waiting. For example, poll A is blocked
                    // in WaitForAny when poll B arrives. B signals OtherPollForUPOSEventCalled, A
                    // wakes with index 1, returns null and signals PreviousPollForUPOSEventEnded,
                    // and B then continues into its own wait.
                    if (sessionContext.IsPollingNow == true)
                    {
                        sessionContext.OtherPollForUPOSEventCalled.Signal();
                        // The wait is bounded by EventPollingTimeout. If the earlier poll does not
                        // report its end in time, this call goes ahead anyway.
                        sessionContext.PreviousPollForUPOSEventEnded.Wait(sessionContext.EventPollingTimeout);
                    }
                }
                // This is set outside the lock, after any earlier poll has been released, so the
                // next caller to take the lock sees this call as the active poll.
                sessionContext.IsPollingNow = true;

                // The returned index says which signal fired: 0 means a device event is pending, 1
                // means a newer poll took over. The method treats any other value, including the
                // timeout result, the same way as 1.
                var result = sessionContext.DeviceEventHappened.WaitForAny(
                    new[] { sessionContext.DeviceEventHappened, sessionContext.OtherPollForUPOSEventCalled },
                    sessionContext.EventPollingTimeout);
                // The finally block runs on every exit, including the fault for an unknown event
                // type and exceptions while the event is built, so IsPollingNow is always cleared.
                try
                {
                    // For the consumer, a null result means there is no event in this round, and
                    // it may simply poll again.
                    if (result != 0) // PollForUPOSEventが終了した
                    {
                        // The log does not say which of the two causes, timeout or takeover, ended
                        // the wait.
                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "PollForUPOSEvent aborted by timeout or other PollForUPOSEvent call.");
                        return null;
                    }

                    // The wire shape is chosen by the runtime type of the pending DeviceEventArgs.
                    // Each branch fills one member of a new PointCardRWEvent and leaves the others
                    // unset.
                    if (sessionContext.DeviceEventArgs is DirectIOEventArgs)
                    {
                        DirectIOEventArgs e = sessionContext.DeviceEventArgs as DirectIOEventArgs;

                        UnifiedPOS.PointCardRW.V1_4.PointCardRWEvent pollEvent = new UnifiedPOS.PointCardRW.V1_4.PointCardRWEvent();
                        pollEvent.DirectIOEvent = new DirectIOEvent();
                        // Source is the device's ToString text. It is used the same way in every
                        // branch, so all event shapes identify the device alike.
                        pollEvent.DirectIOEvent.Source = sessionContext.Device.ToString();
                        pollEvent.DirectIOEvent.EventID = e.EventId;
                        pollEvent.DirectIOEvent.TimeStamp = e.TimeStamp;
                        pollEvent.DirectIOEvent.EventNumber = e.EventNumber;
                        pollEvent.DirectIOEvent.Data = e.Data;
                        // The event's Object is cast to string before conversion. A non-string
                        // object makes the cast throw, which reaches the outer catch. The
                        // converted form depends on the session's IsLegacySO and
                        // CodePageConversion settings.
                        pollEvent.DirectIOEvent.Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)e.Object);
                        return pollEvent;
                    }
                    else if (sessionContext.DeviceEventArgs is DataEventArgs)
                    {
                        DataEventArgs e = sessionContext.DeviceEventArgs as DataEventArgs;

                        UnifiedPOS.PointCardRW.V1_4.PointCardRWEvent pollEvent = new UnifiedPOS.PointCardRW.V1_4.PointCardRWEvent();
                        // With no requested property names, a plain DataEvent is sent. Otherwise a
                        // DataContainedEvent is sent that also carries the current value of each
                        // named device property.
                        if (sessionContext.EventRequestProperties == null)
                        {
                            pollEvent.DataEvent = new DataEvent();
                            pollEvent.DataEvent.Source = sessionContext.Device.ToString();
                            pollEvent.DataEvent.EventID = e.EventId;
                            pollEvent.DataEvent.TimeStamp = e.TimeStamp;
                            pollEvent.DataEvent.Status = e.Status;
                        }
                        else
                        {
                            // This throws the Closed fault if the session's Device has already
                            // been cleared.
                            var physicalDevice = ConcretizationDevice(sessionContext.Device);
                            var objectType = physicalDevice.GetType();

                            ParameterList paramList = new ParameterList();
                            foreach (var eventAttributes in sessionContext.EventRequestProperties)
                            {
                                // Each name is looked up by reflection on the concrete device type
                                // at the moment of polling. A name that is not a public property
                                // makes GetProperty return null, and the call that follows throws.
                                var eventAttributesValue = objectType.GetProperty(eventAttributes).GetValue(physicalDevice, null);
                                // Parameters are added in the order of EventRequestProperties. A
                                // duplicate name is passed to ParameterList.Add as it stands.
                                paramList.Add(eventAttributes, eventAttributesValue);
                            }
                            pollEvent.DataContainedEvent = new DataContainedEvent();
                            pollEvent.DataContainedEvent.Source = sessionContext.Device.ToString();
                            pollEvent.DataContainedEvent.EventID = e.EventId;
                            pollEvent.DataContainedEvent.TimeStamp = e.TimeStamp;
                            pollEvent.DataContainedEvent.Status = e.Status;
                            pollEvent.DataContainedEvent.Parameters = paramList;
                        }
                        return pollEvent;
                    }
                    else if (sessionContext.DeviceEventArgs is DeviceErrorEventArgs)
                    {
                        DeviceErrorEventArgs e = sessionContext.DeviceEventArgs as DeviceErrorEventArgs;

                        UnifiedPOS.PointCardRW.V1_4.PointCardRWEvent pollEvent = new UnifiedPOS.PointCardRW.V1_4.PointCardRWEvent();
                        pollEvent.ErrorEvent = new ErrorEvent();
                        pollEvent.ErrorEvent.Source = sessionContext.Device.ToString();
                        pollEvent.ErrorEvent.EventID = e.EventId;
                        pollEvent.ErrorEvent.TimeStamp = e.TimeStamp;
                        // The device's error code, locus and response each go through EventConvert
                        // and are then cast to the wire enums, so the values the consumer sees
                        // come from that mapping, not from the raw device values.
                        pollEvent.ErrorEvent.ErrorCode = (UnifiedPOS.PointCardRW.V1_4.ErrorCode)EventConvert[e.ErrorCode];
                        pollEvent.ErrorEvent.ErrorCodeExtended = e.ErrorCodeExtended;
                        pollEvent.ErrorEvent.ErrorLocus = (UnifiedPOS.PointCardRW.V1_4.ErrorLocus)EventConvert[e.ErrorLocus];
                        pollEvent.ErrorEvent.ErrorResponse = (UnifiedPOS.PointCardRW.V1_4.ErrorResponse)EventConvert[e.ErrorResponse];
                        return pollEvent;
                    }
                    else if (sessionContext.DeviceEventArgs is OutputCompleteEventArgs)
                    {
                        OutputCompleteEventArgs e = sessionContext.DeviceEventArgs as OutputCompleteEventArgs;

                        UnifiedPOS.PointCardRW.V1_4.PointCardRWEvent pollEvent = new UnifiedPOS.PointCardRW.V1_4.PointCardRWEvent();
                        pollEvent.OutputCompleteEvent = new OutputCompleteEvent();
                        pollEvent.OutputCompleteEvent.Source = sessionContext.Device.ToString();
                        pollEvent.OutputCompleteEvent.EventID = e.EventId;
                        pollEvent.OutputCompleteEvent.TimeStamp = e.TimeStamp;
                        pollEvent.OutputCompleteEvent.OutputID = e.OutputId;
                        return pollEvent;
                    }
                    else if (sessionContext.DeviceEventArgs is StatusUpdateEventArgs)
                    {
                        StatusUpdateEventArgs e = sessionContext.DeviceEventArgs as StatusUpdateEventArgs;

                        UnifiedPOS.PointCardRW.V1_4.PointCardRWEvent pollEvent = new UnifiedPOS.PointCardRW.V1_4.PointCardRWEvent();
                        pollEvent.StatusUpdateEvent = new StatusUpdateEvent();
                        pollEvent.StatusUpdateEvent.Source = sessionContext.Device.ToString();
                        pollEvent.StatusUpdateEvent.EventID = e.EventId;
                        pollEvent.StatusUpdateEvent.TimeStamp = e.TimeStamp;
                        pollEvent.StatusUpdateEvent.Status = e.Status;
                        return pollEvent;
                    }
                    else
                    {
                        // Any other event args type, such as an unset DeviceEventArgs, is reported
                        // as Failure rather than returned as an empty event.
                        throw new FaultException<UposException>(
                                new UposException() { ErrorCode = ErrorCode.Failure },
                                "Invalid Device Event type.",
                                new FaultCode("Server"));
                    }
                }
                finally
                {
                    // Clearing the flag before the release lets the newer poll, which is waiting
                    // in the lock, set it again for itself.
                    sessionContext.IsPollingNow = false;
                    // A poll that was displaced by another call (index 1) releases the waiting
                    // caller. So does one that a newer call signalled after it had already woken
                    // on a device event or a timeout; Wait(0) also clears that takeover signal.
                    if (result == 1 || sessionContext.OtherPollForUPOSEventCalled.Wait(0))
                    {
                        sessionContext.PreviousPollForUPOSEventEnded.Signal(); // 次のPollForUPOSEvent()の呼び出しに対し、IsPollingNow == true のブロックのロックを許可する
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
        /// Returns response to event.
        /// </summary>
        /// <param name="consumerID">SessionID.</param>
        /// <param name="Response">Response to Event.</param>
        public virtual void SetEventResponse(string ConsumerID, PointCardRWEventResponse Response)
        {
            // Failures are logged and rethrown here just as in PollForUPOSEvent.
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);

                // 双方向の場合
                if (sessionContext.ConsumerEventPort != null)
                {
                    // Responses are only accepted in polling mode, the same rule that
                    // PollForUPOSEvent applies.
                    throw new FaultException<UposException>(
                            new UposException() { ErrorCode = ErrorCode.Illegal },
                            "bi-direction mode.",
                            new FaultCode("Server"));
                }

                // Only the first non-null response member is used, in this order: DirectIO, Data,
                // DataContained, Error, OutputComplete, StatusUpdate. Each branch requires the
                // pending DeviceEventArgs to be of the matching type and to have the same EventID,
                // otherwise Illegal is thrown.
                if (Response.DirectIOEventResponse != null)
                {
                    Microsoft.PointOfService.DirectIOEventArgs deviceEventArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DirectIOEventArgs;
                    if (deviceEventArgs == null)
                    {
                        // This fires when the consumer answers an event kind that is not the one
                        // pending, or when no event is pending at all.
                        throw new FaultException<UposException>(
                            new UposException() { ErrorCode = ErrorCode.Illegal },
                            "Invalid Operation.",
                            new FaultCode("Server"));
                    }
                    else if (Response.DirectIOEventResponse.EventID != deviceEventArgs.EventId)
                    {
                        // This catches replies to an older event after a newer one has replaced
                        // DeviceEventArgs.
                        throw new FaultException<UposException>(
                            new UposException() { ErrorCode = ErrorCode.Illegal },
                            "Invalid EventID.",
                            new FaultCode("Server"));
                    }
                    // The DirectIO answer is its DirectIOData, stored in the shared
                    // DeviceEventResponse field.
                    sessionContext.DeviceEventResponse = Response.DirectIOEventResponse.DirectIOData;
                }
                else if (Response.DataEventResponse != null)
                {
                    // A plain data event response carries nothing to store. It is only checked,
                    // and it still triggers the signal at the end.
                    Microsoft.PointOfService.DataEventArgs deviceEventArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DataEventArgs;
                    if (deviceEventArgs == null)
                    {
                        throw new FaultException<UposException>(
                            new UposException() { ErrorCode = ErrorCode.Illegal },
                            "Invalid Operation.",
                            new FaultCode("Server"));
                    }
                    else if (Response.DataEventResponse.EventID != deviceEventArgs.EventId)
                    {
                        throw new FaultException<UposException>(
                            new UposException() { ErrorCode = ErrorCode.Illegal },
                            "Invalid EventID.",
                            new FaultCode("Server"));
                    }
                }
                else if (Response.DataContainedEventResponse != null)
                {
                    // A DataContained response also answers DataEventArgs, because
                    // PollForUPOSEvent builds both the DataEvent and the DataContainedEvent from
                    // that one args type.
                    Microsoft.PointOfService.DataEventArgs deviceEventArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DataEventArgs;
                    if (deviceEventArgs == null)
                    {
                        throw new FaultException<UposException>(
                            new UposException() { ErrorCode = ErrorCode.Illegal },
                            "Invalid Operation.",
                            new FaultCode("Server"));
                    }
                    else if (Response.DataContainedEventResponse.EventID != deviceEventArgs.EventId)
                    {
                        throw new FaultException<UposException>(
                            new UposException() { ErrorCode = ErrorCode.Illegal },
                            "Invalid EventID.",
                            new FaultCode("Server"));
                    }
                    // These two flags are copied from the reply and left in the context for later
                    // use.
                    sessionContext.CallClearInputProperties = Response.DataContainedEventResponse.CallClearInputProperties;
                    sessionContext.SetDataEventEnabled = Response.DataContainedEventResponse.SetDataEventEnabled;
                }
                else if (Response.ErrorEventResponse != null)
                {
                    Microsoft.PointOfService.DeviceErrorEventArgs deviceEventArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DeviceErrorEventArgs;
                    if (deviceEventArgs == null)
                    {
                        throw new FaultException<UposException>(
                            new UposException() { ErrorCode = ErrorCode.Illegal },
                            "Invalid Operation.",
                            new FaultCode("Server"));
                    }
                    else if (Response.ErrorEventResponse.EventID != deviceEventArgs.EventId)
                    {
                        throw new FaultException<UposException>(
                            new UposException() { ErrorCode = ErrorCode.Illegal },
                            "Invalid EventID.",
                            new FaultCode("Server"));
                    }
                    // The error answer uses the same DeviceEventResponse field as the DirectIO
                    // answer. Only one of them can apply, because there is only one pending event.
                    sessionContext.DeviceEventResponse = Response.ErrorEventResponse.ErrorResponse;
                }
                else if (Response.OutputCompleteEventResponse != null)
                {
                    // Output complete and status update responses are only checked against the
                    // pending event. No data is stored for them.
                    Microsoft.PointOfService.OutputCompleteEventArgs deviceEventArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.OutputCompleteEventArgs;
                    if (deviceEventArgs == null)
                    {
                        throw new FaultException<UposException>(
                            new UposException() { ErrorCode = ErrorCode.Illegal },
                            "Invalid Operation.",
                            new FaultCode("Server"));
                    }
                    else if (Response.OutputCompleteEventResponse.EventID != deviceEventArgs.EventId)
                    {
                        throw new FaultException<UposException>(
                            new UposException() { ErrorCode = ErrorCode.Illegal },
                            "Invalid EventID.",
                            new FaultCode("Server"));
                    }
                }
                else if (Response.StatusUpdateEventResponse != null)
                {
                    Microsoft.PointOfService.StatusUpdateEventArgs deviceEventArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.StatusUpdateEventArgs;
                    if (deviceEventArgs == null)
                    {
                        throw new FaultException<UposException>(
                            new UposException() { ErrorCode = ErrorCode.Illegal },
                            "Invalid Operation.",
                            new FaultCode("Server"));
                    }
                    else if (Response.StatusUpdateEventResponse.EventID != deviceEventArgs.EventId)
                    {
                        throw new FaultException<UposException>(
                            new UposException() { ErrorCode = ErrorCode.Illegal },
                            "Invalid EventID.",
                            new FaultCode("Server"));
                    }
                }
                else
                {
                    // A response with no member set is refused, and SetEventResponseCalled is not
                    // signalled.
                    throw new FaultException<UposException>(
                            new UposException() { ErrorCode = ErrorCode.Illegal },
                            "Invalid EventResponse argument.",
                            new FaultCode("Server"));
                }
                // This is reached only after a branch has passed its checks. Any refused response
                // leaves the signal unset.
                sessionContext.SetEventResponseCalled.Signal();
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Dispose the service provider behavior when service is stopped.
        /// </summary>
        public override void Dispose()
        {
            // No extra cleanup is done here; disposal is left entirely to the base class.
            base.Dispose();
        }
        #region virtual method
        /// <summary>
        /// Verifying the session ID. To treat the case where two or more session information associated with the session ID exists,
        /// the validity operation in that case specified by the throwWhenExistId parameter is selected.
        /// </summary>
        /// <param name="consumerID">Session ID.</param>
        /// <param name="throwWhenExistId">True:Thrown on exist valid session ID, False:Thrown on not exist valid session ID.</param>
        protected override void ValidateSessionID(string consumerID, bool throwWhenExistId)
        {
            // The ID's own validity is checked first, with IsValidSessionID, and only then whether
            // a session exists for it. A malformed ID therefore always gets "Invalid sessionID".
            if (!IsValidSessionID(consumerID))
            {
                throw new FaultException<UposException>(
                    new UposException() { ErrorCode = ErrorCode.Illegal },
                    "Invalid sessionID.",
                    new FaultCode("Server"));
            }
            // When true, the ID must not already have a session, so an existing one is refused as
            // a duplicate. When false, a session must already exist.
            if (throwWhenExistId == true)
            {
                if (IsExistSession(consumerID))
                {
                    throw new FaultException<UposException>(
                        new UposException() { ErrorCode = ErrorCode.Illegal },
                        "Duplicated sessionID.",
                        new FaultCode("Server"));
                }
            }
            else
            {
                if (!IsExistSession(consumerID))
                {
                    throw new FaultException<UposException>(
                        new UposException() { ErrorCode = ErrorCode.Illegal },
                        "Not Active sessionID.",
                        new FaultCode("Server"));
                }
            }
        }

        /// <summary>
        /// Releases the resources to provide a service for one client.
        /// </summary>
        /// <param name="sessionContext">Session information.</param>
        protected override void CloseSessionResources(ISessionContext sessionContext)
        {
            // The device is disposed before CloseSessionBase runs, so its events are frozen and
            // its handlers detached before the base releases the rest of the session, which
            // includes the four service event handlers passed here.
            DisposeDevice(sessionContext);
            CloseSessionBase(sessionContext, null, SessionContext_ServiceDirectIOEvent, SessionContext_ServiceErrorEvent,
                SessionContext_ServiceOutputCompleteEvent, SessionContext_ServiceStatusUpdateEvent);
        }

        /// <summary>
        /// Release the device device resources that are stored in the session context.
        /// </summary>
        /// <param name="sessionContext">Session context.</param>
        protected virtual void DisposeDevice(ISessionContext sessionContext)
        {
            // A session whose device was never opened, or was already cleared, has nothing to
            // dispose.
            if (sessionContext.Device == null)
            {
                return;
            }
            var physicalDevice = ConcretizationDevice(sessionContext.Device);
            // The teardown only runs for a device that is not in the Closed state.
            if (physicalDevice.State != Microsoft.PointOfService.ControlState.Closed)
            {
                // Freezing events first stops new deliveries. The wait that follows lets any
                // handler that is already running return before the device is closed under it.
                physicalDevice.FreezeEvents = true;
                WaitForEventHandlerReturned(sessionContext);
                physicalDevice.Close();
                // All five device handlers stored in the context are removed, so the closed device
                // object no longer holds references into this session.
                physicalDevice.DirectIOEvent -= sessionContext.DeviceDirectIOEventHandler;
                physicalDevice.ErrorEvent -= sessionContext.DeviceErrorEventHandler;
                physicalDevice.OutputCompleteEvent -= sessionContext.DeviceOutputCompleteEventHandler;
                physicalDevice.StatusUpdateEvent -= sessionContext.DeviceStatusUpdateEventHandler;
                physicalDevice.DataEvent -= sessionContext.DeviceDataEventHandler;
                // After this, ConcretizationDevice throws the Closed fault for this session.
                // Pending polls that read Device will fail the same way.
                sessionContext.Device = null;

                // The temporary files are deleted only after the device is closed and cleared from
                // the session.
                DeleteAsyncTemporaryFiles(sessionContext);
            }
        }

        /// <summary>
        /// Convert from the device to the appropriate device objects.
        /// </summary>
        /// <param name="device">Device objects.</param>
        /// <returns>The converted device objects.</returns>
        protected virtual Microsoft.PointOfService.PointCardRW ConcretizationDevice(Microsoft.PointOfService.PosDevice device)
        {
            // A cleared device is reported to the consumer as Closed, not as a null reference.
            if (device == null)
                throw new FaultException<UposException>(
                    new UposException() { ErrorCode = ErrorCode.Closed },
                    "Closed",
                    new FaultCode("Server"));
            // A device of another type gives null here rather than an exception, so callers see
            // the failure only when they use the result.
            return device as Microsoft.PointOfService.PointCardRW;
        }
        /// <summary>
        /// Convert from the device event to the appropriate consumer event port.
        /// </summary>
        /// <param name="deviceEvent">Consumer event port.</param>
        /// <returns>The converted consumer event port.</returns>
        protected virtual UnifiedPOS.PointCardRWEvents.V1_4.PointCardRWEvent ConcretizationConsumerEventPort(object deviceEvent)
        {
            // The same as-cast rule applies here: an object of another type gives null.
            return deviceEvent as UnifiedPOS.PointCardRWEvents.V1_4.PointCardRWEvent;
        }
        #endregion
    }
}
