/*
 * Implements the polling half of a UnifiedPOS CheckScanner service for sessions that have no
 * ConsumerEventPort. PollForUPOSEvent waits on the session's signals for a device event stored in
 * sessionContext.DeviceEventArgs and returns it converted to a CheckScannerEvent. The consumer
 * then answers through SetEventResponse, which must match the type and EventID of that same stored
 * event before it signals SetEventResponseCalled. The session context carries the shared state:
 * IsPollingNow plus the OtherPollForUPOSEventCalled and PreviousPollForUPOSEventEnded signals hand
 * the poll over between concurrent callers. The remaining members validate session IDs and drive
 * the device lifecycle: InitializeDevice opens it and attaches four handlers, and DisposeDevice,
 * called from CloseSessionResources, freezes events, closes the device and detaches those
 * handlers.
 */
using System;

using System.ServiceModel;
using System.Reflection;
using TorteRo.Common;
using POS = Microsoft.PointOfService;

namespace TorteRo.CheckScanner
{
    /// <summary>
    /// Service Provider Behavior
    /// </summary>
    public partial class CheckScannerServiceProviderBehaviorCore : ServiceProviderBehavior ,
                                                            UnifiedPOS.CheckScanner.V1_4.CheckScanner
    {
        #region UnifiedPOS.CheckScanner Methods

        /// <summary>
        /// PollForUPOSEvent
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <returns></returns>
        public virtual UnifiedPOS.CheckScanner.V1_4.CheckScannerEvent PollForUPOSEvent(string ConsumerID)
        {
            // Any exception, including the faults raised here, is logged and then rethrown with
            // "throw;" so its stack trace is kept.
            try
            {
                // Every later step reads and writes the state of this one session, so two polls
                // with the same ConsumerID share the same signals.
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                //
                // check binderdirection
                //
                if (sessionContext.ConsumerEventPort != null)
                {
                    // A session with a ConsumerEventPort is treated as bi-directional, and polling
                    // it is refused with ErrorCode Illegal.
                    throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(
                        new UnifiedPOS.CheckScanner.V1_4.UposException() { ErrorCode = UnifiedPOS.CheckScanner.V1_4.ErrorCode.Illegal },
                        "bi-direction mode.",
                        new FaultCode("Server"));
                }
                //
                // check other thread calling this operation
                //
                lock (sessionContext)
                {
                    // If an earlier poll is still waiting, it is told to give up and this call
                    // waits up to EventPollingTimeout for it to finish. The lock is held during
                    // that wait, so a third caller blocks on the lock until the handoff is over.
                    // The Wait result is not checked, so after the timeout this call continues
                    // anyway.
                    if (sessionContext.IsPollingNow == true)
                    {
                        //
                        // other thread calling PollForUPOSEvent now, then signal to previous PollForUPOSEvent
                        //

                        //
                        // signal to previous operation
                        //
                        sessionContext.OtherPollForUPOSEventCalled.Signal();

                        //
                        // wait until previous operation end. 
                        //
                        sessionContext.PreviousPollForUPOSEventEnded.Wait(sessionContext.EventPollingTimeout);
                    }
                }

                // Marks this call as the active poll, so a later caller takes the takeover path
                // above.
                sessionContext.IsPollingNow = true;

                // The result is read as a position in this array: 0 means a device event arrived,
                // 1 means a newer PollForUPOSEvent took over. Any other value, as from the
                // timeout, is also handled as an abort below.
                int waitResult = sessionContext.DeviceEventHappened.WaitForAny(new IEventWait[] 
                                                                { 
                                                                    sessionContext.DeviceEventHappened, 
                                                                    sessionContext.OtherPollForUPOSEventCalled 
                                                                }, sessionContext.EventPollingTimeout);

                #region "between try to finally in this block invokes POS Method so calling timeouts under control"
                // The try/finally guarantees that IsPollingNow is cleared and the handoff signal
                // is checked whether a branch returns, aborts or throws.
                try
                {
                    // An aborted poll returns null rather than a fault, so the consumer receives
                    // no event and may poll again.
                    if (waitResult != 0)
                    {
                        this.LogWriteLineMessage(MethodBase.GetCurrentMethod(), "PollForUPOSEvent aborted by timeout or other PollForUPOSEvent call.");

                        // Returning here still runs the finally block. After a takeover
                        // (waitResult 1), that block releases the waiting newer caller.
                        return null;
                    }

                    // The event is read from the session, not passed in. Each branch of this type
                    // chain fills exactly one member of CheckScannerEvent, and the OutputComplete
                    // branch fills none.
                    if (sessionContext.DeviceEventArgs is POS.DirectIOEventArgs)
                    {
                        POS.DirectIOEventArgs directIO = sessionContext.DeviceEventArgs as POS.DirectIOEventArgs;

                        UnifiedPOS.CheckScanner.V1_4.CheckScannerEvent checkScanner = new UnifiedPOS.CheckScanner.V1_4.CheckScannerEvent();
                        checkScanner.DirectIOEvent = new UnifiedPOS.CheckScanner.V1_4.DirectIOEvent();
                        checkScanner.DirectIOEvent.Source = sessionContext.Device.ToString();
                        checkScanner.DirectIOEvent.EventID = directIO.EventId;
                        checkScanner.DirectIOEvent.TimeStamp = directIO.TimeStamp;
                        checkScanner.DirectIOEvent.EventNumber = directIO.EventNumber;
                        checkScanner.DirectIOEvent.Data = directIO.Data;
                        // directIO.Object must be a string or null, or the cast throws and the
                        // error is logged and rethrown. The conversion depends on the session's
                        // IsLegacySO and CodePageConversion settings.
                        checkScanner.DirectIOEvent.Obj = base.ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)directIO.Object);

                        return checkScanner;
                    }
                    else if (sessionContext.DeviceEventArgs is POS.DataEventArgs)
                    {
                        POS.DataEventArgs dataEvent = sessionContext.DeviceEventArgs as POS.DataEventArgs;

                        UnifiedPOS.CheckScanner.V1_4.CheckScannerEvent checkScanner = new UnifiedPOS.CheckScanner.V1_4.CheckScannerEvent();
                        // Without requested properties the consumer gets a plain DataEvent. With
                        // them it gets a DataContainedEvent that carries the device property
                        // values read at poll time.
                        if (sessionContext.EventRequestProperties == null)
                        {
                            checkScanner.DataEvent = new UnifiedPOS.CheckScanner.V1_4.DataEvent();
                            checkScanner.DataEvent.Source = sessionContext.Device.ToString();
                            checkScanner.DataEvent.EventID = dataEvent.EventId;
                            checkScanner.DataEvent.TimeStamp = dataEvent.TimeStamp;
                            checkScanner.DataEvent.Status = dataEvent.Status;
                        }
                        else
                        {
                            // Throws a Closed fault if the session's device has already been
                            // released.
                            POS.CheckScanner device = ConcretizationDevice(sessionContext.Device);
                            Type deviceType = device.GetType();
                            UnifiedPOS.CheckScanner.V1_4.ParameterList parameters = new UnifiedPOS.CheckScanner.V1_4.ParameterList();
                            foreach (string propertyName in sessionContext.EventRequestProperties)
                            {
                                // Each name must match a public property of the concrete device
                                // type. Otherwise propertyInfo is null and GetValue throws. The
                                // parameters keep list order, so a list of two names yields two
                                // entries in that order.
                                System.Reflection.PropertyInfo propertyInfo = deviceType.GetProperty(propertyName);
                                object value = propertyInfo.GetValue(device, null);
                                parameters.Add(propertyName, value);
                            }

                            checkScanner.DataContainedEvent = new UnifiedPOS.CheckScanner.V1_4.DataContainedEvent();
                            checkScanner.DataContainedEvent.Source = sessionContext.Device.ToString();
                            checkScanner.DataContainedEvent.EventID = dataEvent.EventId;
                            checkScanner.DataContainedEvent.TimeStamp = dataEvent.TimeStamp;
                            checkScanner.DataContainedEvent.Status = dataEvent.Status;
                            checkScanner.DataContainedEvent.Parameters = parameters;
                        }

                        return checkScanner;
                    }
                    else if (sessionContext.DeviceEventArgs is POS.DeviceErrorEventArgs)
                    {
                        POS.DeviceErrorEventArgs errorEvent = sessionContext.DeviceEventArgs as POS.DeviceErrorEventArgs;

                        UnifiedPOS.CheckScanner.V1_4.CheckScannerEvent checkScanner = new UnifiedPOS.CheckScanner.V1_4.CheckScannerEvent();
                        checkScanner.ErrorEvent = new UnifiedPOS.CheckScanner.V1_4.ErrorEvent();
                        checkScanner.ErrorEvent.Source = sessionContext.Device.ToString();
                        checkScanner.ErrorEvent.EventID = errorEvent.EventId;
                        checkScanner.ErrorEvent.TimeStamp = errorEvent.TimeStamp;
                        // The three enum fields are looked up in EventConvert by their POS for
                        // .NET value, and the result is cast to the matching UnifiedPOS enum.
                        checkScanner.ErrorEvent.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)EventConvert[errorEvent.ErrorCode];
                        checkScanner.ErrorEvent.ErrorCodeExtended = errorEvent.ErrorCodeExtended;
                        checkScanner.ErrorEvent.ErrorLocus = (UnifiedPOS.CheckScanner.V1_4.ErrorLocus)EventConvert[errorEvent.ErrorLocus];
                        checkScanner.ErrorEvent.ErrorResponse = (UnifiedPOS.CheckScanner.V1_4.ErrorResponse)EventConvert[errorEvent.ErrorResponse];

                        return checkScanner;
                    }
                    else if (sessionContext.DeviceEventArgs is POS.OutputCompleteEventArgs)
                    {
                        POS.OutputCompleteEventArgs outputEvent = sessionContext.DeviceEventArgs as POS.OutputCompleteEventArgs;

                        // An OutputComplete event reaches the consumer as a CheckScannerEvent with
                        // no member set.
                        UnifiedPOS.CheckScanner.V1_4.CheckScannerEvent checkScanner = new UnifiedPOS.CheckScanner.V1_4.CheckScannerEvent();
                        return checkScanner;
                    }
                    else if (sessionContext.DeviceEventArgs is POS.StatusUpdateEventArgs)
                    {
                        POS.StatusUpdateEventArgs statusUpdateEvent = sessionContext.DeviceEventArgs as POS.StatusUpdateEventArgs;

                        UnifiedPOS.CheckScanner.V1_4.CheckScannerEvent checkScanner = new UnifiedPOS.CheckScanner.V1_4.CheckScannerEvent();
                        checkScanner.StatusUpdateEvent = new UnifiedPOS.CheckScanner.V1_4.StatusUpdateEvent();
                        checkScanner.StatusUpdateEvent.Source = sessionContext.Device.ToString();
                        checkScanner.StatusUpdateEvent.EventID = statusUpdateEvent.EventId;
                        checkScanner.StatusUpdateEvent.TimeStamp = statusUpdateEvent.TimeStamp;
                        checkScanner.StatusUpdateEvent.Status = statusUpdateEvent.Status;
                        return checkScanner;
                    }
                    else
                    {
                        // An unrecognised event type becomes a Failure fault. The finally block
                        // still runs before it propagates.
                        throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(
                            new UnifiedPOS.CheckScanner.V1_4.UposException() { ErrorCode = UnifiedPOS.CheckScanner.V1_4.ErrorCode.Failure },
                            "Invalid Device Event type.",
                            new FaultCode("Server"));
                    }
                }
                finally
                {
                    // Cleared before PreviousPollForUPOSEventEnded is signalled, so the released
                    // newer caller can set it to true without this line overwriting it afterwards.
                    sessionContext.IsPollingNow = false;

                    // A poll that was superseded signals PreviousPollForUPOSEventEnded. So does a
                    // poll that returned an event or timed out if a newer caller signalled it in
                    // the meantime; Wait(0) also clears that takeover signal.
                    if (waitResult == 1 || sessionContext.OtherPollForUPOSEventCalled.Wait(0))
                    {
                        //
                        // Signal to next PollForUPOSEvent operation
                        //
                        sessionContext.PreviousPollForUPOSEventEnded.Signal();
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // Logs the failure under this method's name before rethrowing.
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// SetEventResponse
        /// </summary>
        /// <param name="ConsumerID"></param>
        /// <param name="Response"></param>
        public virtual void SetEventResponse(string ConsumerID, UnifiedPOS.CheckScanner.V1_4.CheckScannerEventResponse Response)
        {
            // Uses the same log-and-rethrow wrapper as PollForUPOSEvent.
            try
            {
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);

                //
                // check binderdirection
                //
                if (sessionContext.ConsumerEventPort != null)
                {
                    // Responses are only accepted in polling mode, just as polls are.
                    throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(
                        new UnifiedPOS.CheckScanner.V1_4.UposException() { ErrorCode = UnifiedPOS.CheckScanner.V1_4.ErrorCode.Illegal },
                        "bi-direction mode.",
                        new FaultCode("Server"));
                }

                // The first non-null member of Response, checked in this order, picks the branch;
                // a null Response throws and is logged. In each branch, the event currently stored
                // in the session must have the matching type and EventID, or the call fails with
                // Illegal.
                if (Response.DirectIOEventResponse != null)
                {
                    POS.DirectIOEventArgs directIO = sessionContext.DeviceEventArgs as POS.DirectIOEventArgs;
                    if (directIO == null)
                    {
                        throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(
                            new UnifiedPOS.CheckScanner.V1_4.UposException() { ErrorCode = UnifiedPOS.CheckScanner.V1_4.ErrorCode.Illegal },
                            "Invalid Operation.",
                            new FaultCode("Server"));
                    }

                    // For example, if the polled event had EventID 7, a response carrying 8 is
                    // rejected as "Invalid EventID."
                    if (Response.DirectIOEventResponse.EventID != directIO.EventId)
                    {
                        throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(
                            new UnifiedPOS.CheckScanner.V1_4.UposException() { ErrorCode = UnifiedPOS.CheckScanner.V1_4.ErrorCode.Illegal },
                            "Invalid EventID.",
                            new FaultCode("Server"));
                    }

                    // The DirectIO data is stored in DeviceEventResponse, the same field the error
                    // branch fills.
                    sessionContext.DeviceEventResponse = Response.DirectIOEventResponse.DirectIOData;
                }
                else if (Response.DataEventResponse != null)
                {
                    POS.DataEventArgs dataEvent = sessionContext.DeviceEventArgs as POS.DataEventArgs;
                    if (dataEvent == null)
                    {
                        throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(
                            new UnifiedPOS.CheckScanner.V1_4.UposException() { ErrorCode = UnifiedPOS.CheckScanner.V1_4.ErrorCode.Illegal },
                            "Invalid Operation.",
                            new FaultCode("Server"));
                    }

                    // A DataEventResponse is only checked; nothing from it is stored before the
                    // signal.
                    if (Response.DataEventResponse.EventID != dataEvent.EventId)
                    {
                        throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(
                            new UnifiedPOS.CheckScanner.V1_4.UposException() { ErrorCode = UnifiedPOS.CheckScanner.V1_4.ErrorCode.Illegal },
                            "Invalid EventID.",
                            new FaultCode("Server"));
                    }
                }
                else if (Response.DataContainedEventResponse != null)
                {
                    POS.DataEventArgs dataEvent = sessionContext.DeviceEventArgs as POS.DataEventArgs;
                    if (dataEvent == null)
                    {
                        throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(
                            new UnifiedPOS.CheckScanner.V1_4.UposException() { ErrorCode = UnifiedPOS.CheckScanner.V1_4.ErrorCode.Illegal },
                            "Invalid Operation.",
                            new FaultCode("Server"));
                    }

                    if (Response.DataContainedEventResponse.EventID != dataEvent.EventId)
                    {
                        throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(
                            new UnifiedPOS.CheckScanner.V1_4.UposException() { ErrorCode = UnifiedPOS.CheckScanner.V1_4.ErrorCode.Illegal },
                            "Invalid EventID.",
                            new FaultCode("Server"));
                    }

                    // Both flags are copied from the consumer's response into the session.
                    sessionContext.CallClearInputProperties = Response.DataContainedEventResponse.CallClearInputProperties;
                    sessionContext.SetDataEventEnabled = Response.DataContainedEventResponse.SetDataEventEnabled;
                }
                else if (Response.ErrorEventResponse != null)
                {
                    POS.DeviceErrorEventArgs errorEvent = sessionContext.DeviceEventArgs as POS.DeviceErrorEventArgs;
                    if (errorEvent == null)
                    {
                        throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(
                            new UnifiedPOS.CheckScanner.V1_4.UposException() { ErrorCode = UnifiedPOS.CheckScanner.V1_4.ErrorCode.Illegal },
                            "Invalid Operation.",
                            new FaultCode("Server"));
                    }

                    if (Response.ErrorEventResponse.EventID != errorEvent.EventId)
                    {
                        throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(
                            new UnifiedPOS.CheckScanner.V1_4.UposException() { ErrorCode = UnifiedPOS.CheckScanner.V1_4.ErrorCode.Illegal },
                            "Invalid EventID.",
                            new FaultCode("Server"));
                    }

                    // The consumer's chosen ErrorResponse goes into DeviceEventResponse.
                    sessionContext.DeviceEventResponse = Response.ErrorEventResponse.ErrorResponse;
                }
                else if (Response.StatusUpdateEventResponse != null)
                {
                    POS.StatusUpdateEventArgs statusUpdateEvent = sessionContext.DeviceEventArgs as POS.StatusUpdateEventArgs;
                    if (statusUpdateEvent == null)
                    {
                        throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(
                            new UnifiedPOS.CheckScanner.V1_4.UposException() { ErrorCode = UnifiedPOS.CheckScanner.V1_4.ErrorCode.Illegal },
                            "Invalid Operation.",
                            new FaultCode("Server"));
                    }

                    // A StatusUpdateEventResponse is checked but stores nothing.
                    if (Response.StatusUpdateEventResponse.EventID != statusUpdateEvent.EventId)
                    {
                        throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(
                            new UnifiedPOS.CheckScanner.V1_4.UposException() { ErrorCode = UnifiedPOS.CheckScanner.V1_4.ErrorCode.Illegal },
                            "Invalid EventID.",
                            new FaultCode("Server"));
                    }
                }
                else
                {
                    // Reached when every response member is null.
                    throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(
                        new UnifiedPOS.CheckScanner.V1_4.UposException() { ErrorCode = UnifiedPOS.CheckScanner.V1_4.ErrorCode.Illegal },
                        "Invalid EventResponse argument.",
                        new FaultCode("Server"));
                }

                // Signalled only after validation passes. A rejected response leaves
                // SetEventResponseCalled unsignalled, so the consumer can correct it and call
                // again.
                sessionContext.SetEventResponseCalled.Signal();
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        #endregion // UnifiedPOS.CheckScanner Methods

        public override void Dispose()
        {
            base.Dispose();
        }


        /// <summary>
        /// throwWhenExistId true requires a new, unused ID, while false requires an ID that already
        /// has a session. The format check runs first in both cases, and each failure is an Illegal
        /// fault.
        /// </summary>
        protected override void ValidateSessionID(string consumerID, bool throwWhenExistId)
        {
            if (!IsValidSessionID(consumerID))
            {
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(
                    new UnifiedPOS.CheckScanner.V1_4.UposException() { ErrorCode = UnifiedPOS.CheckScanner.V1_4.ErrorCode.Illegal },
                    "Invalid sessionID.",
                    new FaultCode("Server"));
            }

            if (throwWhenExistId)
            {
                if (IsExistSession(consumerID))
                {
                    throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(
                        new UnifiedPOS.CheckScanner.V1_4.UposException() { ErrorCode = UnifiedPOS.CheckScanner.V1_4.ErrorCode.Illegal },
                        "Duplicated sessionID.",
                        new FaultCode("Server"));
                }
            }
            else
            {
                if (!IsExistSession(consumerID))
                {
                    throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(
                        new UnifiedPOS.CheckScanner.V1_4.UposException() { ErrorCode = UnifiedPOS.CheckScanner.V1_4.ErrorCode.Illegal },
                        "Not Active sessionID.",
                        new FaultCode("Server"));
                }
            }
        }

        /// <summary>
        /// The device is shut down, and its handlers detached, before CloseSessionBase receives the
        /// session's service event handlers.
        /// </summary>
        protected override void CloseSessionResources(ISessionContext sessionContext)
        {
            this.DisposeDevice(sessionContext);
            this.CloseSessionBase(sessionContext, null, SessionContext_ServiceDirectIOEvent,
                                                SessionContext_ServiceErrorEvent, SessionContext_ServiceOutputCompleteEvent, SessionContext_ServiceStatusUpdateEvent);
        }

        protected virtual void DisposeDevice(ISessionContext sessionContext)
        {
            // A session whose device was never opened, or was already released, returns here, so a
            // second call does nothing.
            if (sessionContext.Device == null)
            {
                return;
            }

            POS.CheckScanner device = ConcretizationDevice(sessionContext.Device);

            // Only a device that is not Closed is shut down. A Closed device is left in
            // sessionContext.Device, and the later steps are skipped.
            if (device.State != POS.ControlState.Closed)
            {
                // Events are frozen first so no new event starts. WaitForEventHandlerReturned then
                // lets any running handler finish before Close.
                device.FreezeEvents = true;
                WaitForEventHandlerReturned(sessionContext);

                device.Close();

                // These are the same delegate instances InitializeDevice attached, so each removal
                // matches its earlier addition.
                device.DirectIOEvent -= sessionContext.DeviceDirectIOEventHandler;
                device.ErrorEvent -= sessionContext.DeviceErrorEventHandler;
                device.StatusUpdateEvent -= sessionContext.DeviceStatusUpdateEventHandler;
                device.DataEvent -= sessionContext.DeviceDataEventHandler;

                // Clearing the reference makes later ConcretizationDevice calls raise a Closed
                // fault and makes a repeated DisposeDevice return early.
                sessionContext.Device = null;

                // Temporary files are removed only after the device is closed and released.
                this.DeleteAsyncTemporaryFiles(sessionContext);
            }
        }

        /// <summary>
        /// Creates the configured device, opens it and attaches the four handlers DisposeDevice
        /// detaches.
        /// </summary>
        protected virtual void InitializeDevice(ISessionContext sessionContext)
        {
            // The next line reads sessionContext.Device, so this call must have stored the created
            // device there; otherwise ConcretizationDevice throws Closed.
            OpenDeviceInSessionContext(sessionContext, POS.DeviceType.CheckScanner, sessionContext.DeviceName);
            POS.CheckScanner device = ConcretizationDevice(sessionContext.Device);
            // The device is opened before any handler is attached. It is neither claimed nor
            // enabled here.
            device.Open();
            device.DirectIOEvent += sessionContext.DeviceDirectIOEventHandler;
            device.ErrorEvent += sessionContext.DeviceErrorEventHandler;
            device.StatusUpdateEvent += sessionContext.DeviceStatusUpdateEventHandler;
            device.DataEvent += sessionContext.DeviceDataEventHandler;
        }

        /// <summary>
        /// WaitForEventHandlerReturned signals SetEventResponseCalled to free a handler waiting
        /// for a polled response; when none was waiting, the signal is taken back so that the next
        /// event waits for its own response.
        /// </summary>
        protected virtual void StartProcessingDeviceEvents(ISessionContext sessionContext)
        {
            // In event-port mode the signal is left untouched here.
            if (sessionContext.ConsumerEventPort == null)
            {
                sessionContext.SetEventResponseCalled.NonSignal();
            }
        }

        /// <summary>
        /// A null device becomes a Closed fault. A non-null device of another type comes back as
        /// null because of the "as" cast.
        /// </summary>
        protected virtual POS.CheckScanner ConcretizationDevice(POS.PosDevice device)
        {
            if(device == null)
            {
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(
                                   new UnifiedPOS.CheckScanner.V1_4.UposException() { ErrorCode = UnifiedPOS.CheckScanner.V1_4.ErrorCode.Closed },
                                   "Closed",
                                   new FaultCode("Server"));
            }
                               

            return device as POS.CheckScanner; 
        }

        /// <summary>
        /// Returns null when the object is not the CheckScannerEvents contract type.
        /// </summary>
        protected virtual UnifiedPOS.CheckScannerEvents.V1_4.CheckScannerEvent ConcretizationConsumerEventPort(object deviceEvent)
        {
            return deviceEvent as UnifiedPOS.CheckScannerEvents.V1_4.CheckScannerEvent;
        }
    }
}
