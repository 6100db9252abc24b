/*
 * Serves the ElectronicValueRW operations a client calls on its session and relays the device's
 * events back to that client. Most calls look up the session by ConsumerID, run the device work
 * inside ExecuteOnWorkerThread on that session's DeviceThread, and turn a PosControlException into
 * a FaultException carrying a contract UposException; other exceptions are logged and rethrown.
 * OpenSession builds and registers the session, OpenDevice creates and opens the device on it, and
 * CloseDevice and CloseSession undo those steps, so a session must exist before any other call and
 * an opened device before the device calls. The five SessionContext_Service handlers either push
 * each event to the client's event port on a separate, joined thread that retries on timeouts, or
 * park it on the session for a poller and wait on SetEventResponseCalled.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;
using Microsoft.PointOfService;
using TorteRo.Common;

namespace TorteRo.ElectronicValueRW
{
    /// <summary>
    /// The operations every sibling Core serves (session and device management, claim, DirectIO,
    /// statistics, firmware) and the device-event handlers, written after the Scanner Core. Events
    /// go to the client's event service when OpenSession names one, and to PollForUPOSEvent
    /// otherwise.
    /// </summary>
    public partial class ElectronicValueRWServiceProviderBehaviorCore
    {
        #region UPOS Methods for Item Properties

        /// <summary>
        /// The capability is read from the device object on the session's worker thread. res is
        /// captured by the delegate and returned right after ExecuteOnWorkerThread, so the result
        /// depends on that call having run the delegate to completion before it returns; false is
        /// returned only if the delegate never assigns res.
        /// </summary>
        public virtual bool GetCapUpdateFirmware(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                bool res = false;
                // The session lookup sits inside the try, so a failure to find the session goes
                // through the same two catch blocks as a failure of the device itself.
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = ConcretizationDevice(sessionContext.Device).CapUpdateFirmware;
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                // A PosControlException is logged and reshaped into the contract's UposException.
                // Convert maps the library error code to the contract ErrorCode, ErrorCodeExtended
                // is copied unchanged, and the exception message becomes the fault reason, so the
                // client receives a typed fault rather than an untyped error.
                UnifiedPOS.ElectronicValueRW.V1_4.UposException fault = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                // Any other exception is logged and rethrown with a bare throw, which keeps its
                // stack trace; it is not mapped to a UposException.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The description and version come from the constructor, not the device. They work before
        /// OpenDevice, and the call only checks that the session exists.
        /// </summary>
        public virtual string GetDeviceControlDescription(string ConsumerID)
        {
            // The session context is fetched only as an existence check and then discarded. There
            // is no try block here, so an unknown ConsumerID surfaces as whatever
            // GetSessionContext throws, with no logging and no UposException fault.
            GetSessionContext(ConsumerID);
            return _deviceControlDescription;
        }

        /// <summary>
        /// Like the description getter, this returns a value fixed outside the device and has no
        /// try block, so an error from the session lookup reaches the caller unlogged and
        /// untranslated.
        /// </summary>
        public virtual UnifiedPOS.ElectronicValueRW.V1_4.UposVersion GetDeviceControlVersion(string ConsumerID)
        {
            GetSessionContext(ConsumerID);
            return _deviceControlVersion;
        }

        /// <summary>
        /// Unlike the control description, the service description is asked of the device instance
        /// on each call, on the session's worker thread.
        /// </summary>
        public virtual string GetDeviceServiceDescription(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                string res = null;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = ConcretizationDevice(sessionContext.Device).ServiceObjectDescription;
                    });

                // res is null only if the delegate did not reach the assignment; a null
                // ServiceObjectDescription from the device is also passed through as null.
                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException fault = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The service version comes from the device each time, whereas the control version is the
        /// fixed value held by this class.
        /// </summary>
        public virtual UnifiedPOS.ElectronicValueRW.V1_4.UposVersion GetDeviceServiceVersion(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                // This default is replaced by the device's version whenever the worker call
                // succeeds.
                Version res = new Version(0, 0, 0);
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = ConcretizationDevice(sessionContext.Device).ServiceObjectVersion;
                    });

                // Only Major, Minor and Build are passed on; the Revision part of the Version is
                // dropped.
                return new UnifiedPOS.ElectronicValueRW.V1_4.UposVersion() { Build = res.Build, Major = res.Major, Minor = res.Minor };
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException fault = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// DeviceDescription is read on the worker thread, the same way as the other device-backed
        /// getters; res stays null if the delegate leaves it unset.
        /// </summary>
        public virtual string GetPhysicalDeviceDescription(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                string res = null;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = ConcretizationDevice(sessionContext.Device).DeviceDescription;
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException fault = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// DeviceName is the name the opened device reports about itself, not the DeviceName the
        /// session took from endpoint configuration, although the two may hold the same text.
        /// </summary>
        public virtual string GetPhysicalDeviceName(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                string res = null;
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        res = ConcretizationDevice(sessionContext.Device).DeviceName;
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException fault = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The stored list decides which kind of data event this session produces. A non-null
        /// EventRequestProperties makes SessionContext_ServiceDataEvent send DataContainedEvent
        /// carrying those property values, and a null one makes it send a plain DataEvent.
        /// </summary>
        public void SetEventRequestProperties(string ConsumerID, UnifiedPOS.ElectronicValueRW.V1_4.PropertyNameList list)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);

                // Passing null switches the session back to plain data events.
                if (list == null)
                {
                    // The null case touches only the session, not the device, so it bypasses the
                    // device thread and does not need an opened device.
                    sessionContext.EventRequestProperties = null;
                }
                else
                {
                    sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        Microsoft.PointOfService.ElectronicValueRW device = ConcretizationDevice(sessionContext.Device);
                        // Reflection uses the runtime type of the device instance, so a property
                        // declared only on the concrete service object type is accepted as well as
                        // those on the ElectronicValueRW base.
                        Type tp = device.GetType();

                        // A fresh list replaces any earlier one, so each call sets the whole
                        // selection rather than adding to it. An empty list passed in leaves an
                        // empty, non-null list, which still selects DataContainedEvent, with no
                        // parameters.
                        sessionContext.EventRequestProperties = new List<string>();
                        // Every name must be a public property of the actual device type. One
                        // unknown name throws and resets the list to null, so a partly valid list
                        // is never kept. The session then goes back to plain data events.
                        foreach (string setPropertyName in list)
                        {
                            // Type.GetProperty with only a name matches public properties
                            // case-sensitively, so each name must use the property's exact casing.
                            // A name given twice is stored twice.
                            PropertyInfo info = tp.GetProperty(setPropertyName);
                            if (info == null)
                            {
                                sessionContext.EventRequestProperties = null;
                                // This is an ArgumentException, not a PosControlException, so the
                                // first catch below does not map it to a UposException fault; only
                                // the general catch can see it.
                                throw new ArgumentException("Device does not have the specified property:" + setPropertyName);
                            }
                            sessionContext.EventRequestProperties.Add(setPropertyName);
                        }
                    });
                }
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException fault = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        #endregion

        #region UPOS Methods for Service Connection Management

        /// <summary>
        /// This method reports which session, if any, currently has the device claimed. It takes no
        /// ConsumerID, so it looks at every open session.
        /// </summary>
        public virtual string GetEncryptedClaimedConsumerID()
        {
            // The id set is read once, before the scan, and the same collection is walked by every
            // retry pass.
            ICollection<string> ids;

            try
            {
                ids = GetAllSessionIDs();
                string claimedConsumerID = null;
                // failedIDs holds ids whose check threw InvalidOperationException; they are
                // skipped on every later pass. Each retry adds an id not already in the set, so
                // for a fixed set of n ids the scan makes at most n + 1 passes. For example, three
                // ids where the second fails once give two passes.
                var failedIDs = new HashSet<string>();

                // The scan restarts from the first id whenever an InvalidOperationException
                // escapes an iteration. Enumerating a collection that changes underneath the
                // foreach raises this exception. A retry restarts the whole walk, but a consumer
                // already found ends it at once.
                bool retry = true;
                while (retry)
                {
                    retry = false;
                    foreach (string id in ids)
                    {
                        // A failed id is skipped without a second check, so the session behind it
                        // is treated as not holding the claim.
                        if (failedIDs.Contains(id)) continue;
                        try
                        {
                            // The first claimed session found wins. Once claimedConsumerID is set,
                            // every later pass and retry stops immediately.
                            if (claimedConsumerID != null)
                            {
                                // break leaves only the foreach. retry is still false on this
                                // pass, since it is set only by the InvalidOperationException
                                // catch, which breaks at once, so the while loop ends too.
                                break;
                            }

                            // Each id is checked on its own session's device thread, because each
                            // session has its own device object and Claimed is read from it.
                            ISessionContext sessionContext = GetSessionContext(id);
                            sessionContext.DeviceThread.ExecuteOnWorkerThread(
                                delegate()
                                {
                                    // Only the session whose own device reports Claimed as true is
                                    // taken. A session whose check throws KeyNotFoundException,
                                    // PosControlException or the UposException fault is passed
                                    // over silently, and the scan moves to the next id.
                                    if (ConcretizationDevice(sessionContext.Device).Claimed == true)
                                    {
                                        claimedConsumerID = id;
                                    }
                                });
                        }
                        catch (KeyNotFoundException)
                        {
                        }
                        catch (InvalidOperationException)
                        {
                            // The failing id is remembered and the foreach is left, so the while
                            // loop starts a new pass from the first id and skips every id in
                            // failedIDs.
                            failedIDs.Add(id);
                            retry = true;
                            break;
                        }
                        catch (PosControlException)
                        {
                        }
                        catch (FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>)
                        {
                        }
                    }
                }

                if (claimedConsumerID != null)
                {
                    // Only the encrypted form of the consumer ID is returned. The client never
                    // sees the raw ID of another session. When no session holds the claim, the
                    // method returns null.
                    return EncryptConsumerID(claimedConsumerID);
                }

                // null here means that no session checked during the scan reported its device as
                // claimed, including the case where there are no sessions at all.
                return null;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException fault = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// ConsumerID is passed to CreateSessionContext and is also the key under which AddSession
        /// registers the finished session, so later calls must pass the same value.
        /// </summary>
        public virtual void OpenSession(string ConsumerID, string EndpointAddress)
        {
            try
            {
                // eventPort is the proxy that the session stores as ConsumerEventPort; every event
                // handler below tests that value to choose between push delivery and polling.
                UnifiedPOS.ElectronicValueRWEvents.V1_4.ElectronicValueRWEvent eventPort = null;

                // A null EndpointAddress puts the session in polling mode: ConsumerEventPort stays
                // null. PollForUPOSEvent and SetEventResponse work only in that mode. When an
                // address is given, events are pushed to the client instead.
                if (EndpointAddress != null)
                {
                    // The "ElectronicValueRWEventPort" client endpoint configuration must exist. Only the
                    // address comes from the caller; binding and behaviours come from
                    // configuration.
                    ChannelFactory<UnifiedPOS.ElectronicValueRWEvents.V1_4.ElectronicValueRWEvent> channelFactory =
                        new ChannelFactory<UnifiedPOS.ElectronicValueRWEvents.V1_4.ElectronicValueRWEvent>(
                            "ElectronicValueRWEventPort",
                            new EndpointAddress(EndpointAddress));

                    // CreateChannel only builds the proxy and sends no message, so an unreachable
                    // client is noticed only when the first event is delivered, where the handlers
                    // retry on EndpointNotFoundException. Only the channel is handed on; the
                    // factory is not stored.
                    eventPort = channelFactory.CreateChannel();
                }

                // CreateSessionContext receives the proxy, or null in polling mode, and supplies
                // the defaults that the endpoint configuration below may overwrite.
                ISessionContext sessionContext = CreateSessionContext(ConsumerID, eventPort);

                // The session's service events are wired before the session is registered. By the
                // time a device is opened on it, the handlers below are in place.
                sessionContext.ServiceDirectIOEvent += this.SessionContext_ServiceDirectIOEvent;
                sessionContext.ServiceDataEvent += this.SessionContext_ServiceDataEvent;
                sessionContext.ServiceErrorEvent += this.SessionContext_ServiceErrorEvent;
                sessionContext.ServiceOutputCompleteEvent += this.SessionContext_ServiceOutputCompleteEvent;
                sessionContext.ServiceStatusUpdateEvent += this.SessionContext_ServiceStatusUpdateEvent;

                // Only the endpoint that received this OpenSession call supplies configuration. If
                // no ConfigDeviceBehavior is attached, DeviceName and the timeouts keep the
                // defaults set by CreateSessionContext.
                foreach (var endpoint in OperationContext.Current.Host.Description.Endpoints)
                {
                    // The match uses EndpointAddress.Equals against the local address of the
                    // channel that carried this call. If no configured endpoint matches, nothing
                    // is applied and the session keeps its defaults.
                    if (endpoint.Address.Equals(OperationContext.Current.Channel.LocalAddress))
                    {
                        ConfigDeviceBehavior cfg = endpoint.Behaviors.Find<ConfigDeviceBehavior>();

                        if (cfg != null)
                        {
                            sessionContext.DeviceName = cfg.deviceName;
                            // ProviderSessionTimeout is copied as configured, without the
                            // seconds-to-milliseconds conversion applied to the two event timeouts
                            // below.
                            sessionContext.ProviderSessionTimeout = cfg.providerSessionTimeout;
                            // The configuration is in seconds and the session uses milliseconds.
                            // For example, 30 becomes 30000. Zero or negative values are passed
                            // through unchanged, so their meaning is left to the waits that use
                            // them.
                            sessionContext.EventPollingTimeout = cfg.eventPollingTimeout > 0 ? (cfg.eventPollingTimeout * 1000) : cfg.eventPollingTimeout;
                            sessionContext.EventResponseTimeout = cfg.eventResponseTimeout > 0 ? (cfg.eventResponseTimeout * 1000) : cfg.eventResponseTimeout;
                            // CodePageConversion is later used by DirectIO and the DirectIO event
                            // handler when converting the object between the ARTS binary form and
                            // the device's string form.
                            sessionContext.CodePageConversion = cfg.codePageConversion;
                        }
                    }
                }

                // The session is registered last, after the event wiring and the endpoint
                // configuration. If anything before this throws, no session is left behind under
                // this ConsumerID.
                AddSession(ConsumerID, sessionContext);
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException fault = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Needs a session from OpenSession, which supplied DeviceName. The whole creation and
        /// opening runs in one delegate on the session's device thread, so later device calls for
        /// the session run on the thread that opened the device.
        /// </summary>
        public virtual void OpenDevice(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // GetDevice looks the device up by type ElectronicValueRW and the
                        // configured logical name; CreateInstance then builds the service object
                        // from the DeviceInfo it returns.
                        PosExplorer posExplorer = new PosExplorer();
                        // The device is found by the DeviceName taken from endpoint configuration,
                        // not by anything the client sends. CreateInstance, Open and the event
                        // wiring all run on the session's own device thread.
                        DeviceInfo deviceInfo = posExplorer.GetDevice(Microsoft.PointOfService.DeviceType.ElectronicValueRW, sessionContext.DeviceName);
                        // CreateInstance returns the common device base type; every later access
                        // goes through ConcretizationDevice to reach the ElectronicValueRW
                        // members.
                        sessionContext.Device = posExplorer.CreateInstance(deviceInfo);
                        // Open comes before the device events are subscribed. The session handlers
                        // receive events only from an opened device.
                        ConcretizationDevice(sessionContext.Device).Open();
                        // Device events are routed to handlers owned by the session context, not
                        // directly to this class. The session handlers were wired to this class's
                        // SessionContext_Service handlers when OpenSession ran.
                        ConcretizationDevice(sessionContext.Device).DirectIOEvent += sessionContext.DeviceDirectIOEventHandler;
                        ConcretizationDevice(sessionContext.Device).ErrorEvent += sessionContext.DeviceErrorEventHandler;
                        ConcretizationDevice(sessionContext.Device).OutputCompleteEvent += sessionContext.DeviceOutputCompleteEventHandler;
                        ConcretizationDevice(sessionContext.Device).StatusUpdateEvent += sessionContext.DeviceStatusUpdateEventHandler;
                        ConcretizationDevice(sessionContext.Device).DataEvent += sessionContext.DeviceDataEventHandler;
                    });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException fault = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The session stays registered after this call. DisposeDevice runs on the same device
        /// thread as every other device call made for the session.
        /// </summary>
        public virtual void CloseDevice(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // Closing the device leaves the session open, so OpenDevice can be called
                        // again on it.
                        DisposeDevice(sessionContext);
                    });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException fault = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// An unknown ConsumerID fails at GetSessionContext, before anything is released or
        /// removed.
        /// </summary>
        public virtual void CloseSession(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Resources are released before the session is removed from the table.
                CloseSessionResources(sessionContext);
                // RemoveSessionContext runs only if CloseSessionResources returned without
                // throwing. After a failure the session stays registered under ConsumerID, and the
                // exception is logged and rethrown or mapped to a fault.
                RemoveSessionContext(ConsumerID);
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException fault = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        #endregion UPOS Methods for Service Connection Management

        #region UPOS Methods for Methods

        /// <summary>
        /// A pass-through to the device's ClearInput on the session's device thread; apart from the
        /// thread hop, it only adds the exception translation shared with its neighbours.
        /// </summary>
        public virtual void ClearInput(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        ConcretizationDevice(sessionContext.Device).ClearInput();
                    });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException fault = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Type is a contract enum that Convert turns into the library's BeginDetectionType.
        /// Timeout reaches the device unchanged, so its units and special values are those of the
        /// device's BeginDetection.
        /// </summary>
        public virtual void BeginDetection(string ConsumerID, UnifiedPOS.ElectronicValueRW.V1_4.BeginDetectionType Type, int Timeout)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        ConcretizationDevice(sessionContext.Device).BeginDetection((BeginDetectionType)Convert[Type], Timeout);
                    });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException fault = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// SequenceNumber and Timeout reach the device unchanged; no conversion or range check is
        /// done here.
        /// </summary>
        public virtual void AddValue(string ConsumerID, int SequenceNumber, int Timeout)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        ConcretizationDevice(sessionContext.Device).AddValue(SequenceNumber, Timeout);
                    });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException fault = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// ClearOutput goes straight to the device on its thread. Any output-complete or error
        /// events that follow arrive through the handlers at the end of this class.
        /// </summary>
        public virtual void ClearOutput(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        ConcretizationDevice(sessionContext.Device).ClearOutput();
                    });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException fault = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The data-event handlers also call ClearInputProperties when the client asks for it in
        /// its reply; this is the form a client calls directly.
        /// </summary>
        public virtual void ClearInputProperties(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        ConcretizationDevice(sessionContext.Device).ClearInputProperties();
                    });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException fault = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Level is mapped through Convert to the library's HealthCheckLevel. The method returns
        /// nothing, so any health text the device records is not passed back by this call.
        /// </summary>
        public virtual void CheckHealth(string ConsumerID, UnifiedPOS.ElectronicValueRW.V1_4.HealthCheckLevel Level)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        ConcretizationDevice(sessionContext.Device).CheckHealth((HealthCheckLevel)Convert[Level]);
                    });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException fault = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Timeout goes to the device's Claim unchanged. Once a Claim succeeds,
        /// GetEncryptedClaimedConsumerID reports this session, since it checks each session's
        /// device for Claimed.
        /// </summary>
        public virtual void Claim(string ConsumerID, int Timeout)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        ConcretizationDevice(sessionContext.Device).Claim(Timeout);
                    });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException fault = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Obj travels in the ARTS binary form used by the contract. It is turned into the device's
        /// string form on the way in and back on the way out, using the session's IsLegacySO and
        /// CodePageConversion settings both times.
        /// </summary>
        public virtual UnifiedPOS.ElectronicValueRW.V1_4.DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj)
        {
            ISessionContext sessionContext;
            try
            {
                Microsoft.PointOfService.DirectIOData res;
                // This placeholder is replaced by the device's result; it is returned only if the
                // worker delegate never assigns res.
                res = new Microsoft.PointOfService.DirectIOData();
                // The session lookup comes after res is set, so a lookup failure skips the device
                // call entirely and goes to the catch blocks.
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // Obj must be a string or null. Anything else fails the cast. The text is
                        // converted to the device's form according to the session's legacy and
                        // code-page settings.
                        string str = (string)Obj;
                        string deviceObj = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, str);

                        // Command and Data go to the device unchanged; only the object argument is
                        // converted.
                        res = ConcretizationDevice(sessionContext.Device).DirectIO(Command, Data, deviceObj);
                    });

                // The reply conversion runs on the calling thread after the worker has finished.
                // res.Object is also expected to be a string.
                return new UnifiedPOS.ElectronicValueRW.V1_4.DirectIOData()
                {
                    Data = res.Data,
                    Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)res.Object),
                };
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException fault = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Runs the whole release sequence in one delegate on the device thread, so other calls for
        /// this session cannot interleave with it on that thread.
        /// </summary>
        public virtual void Release(string ConsumerID)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // FreezeEvents is forced on before Release so that no new event handler
                        // starts while the claim is dropped. The caller's own setting is put back
                        // afterwards, also when Release throws.
                        bool save_FreezeEvents = ConcretizationDevice(sessionContext.Device).FreezeEvents;
                        ConcretizationDevice(sessionContext.Device).FreezeEvents = true;

                        // This waits for any event handler already running to return before
                        // Release. A handler can still be calling the client or waiting for
                        // SetEventResponse.
                        WaitForEventHandlerReturned(sessionContext);
                        try
                        {
                            ConcretizationDevice(sessionContext.Device).Release();
                            // DeleteAsyncTemporaryFiles runs only when Release returned without
                            // throwing; after a failed Release, it is skipped.
                            DeleteAsyncTemporaryFiles(sessionContext);
                        }
                        finally
                        {
                            // If setting FreezeEvents here throws, that exception replaces any
                            // exception from Release, following the usual rule for a finally
                            // block.
                            ConcretizationDevice(sessionContext.Device).FreezeEvents = save_FreezeEvents;
                        }
                    });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException fault = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Only the Name of each entry in StatisticsBuffer is read; any Value carried in the list
        /// is ignored by a reset.
        /// </summary>
        public virtual void ResetStatistics(string ConsumerID, UnifiedPOS.ElectronicValueRW.V1_4.StatisticList StatisticsBuffer)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        Microsoft.PointOfService.ElectronicValueRW device = ConcretizationDevice(sessionContext.Device);

                        System.Collections.Generic.List<string> statsList = new System.Collections.Generic.List<string>();
                        // A null StatisticsBuffer makes this foreach throw NullReferenceException
                        // on the device thread.
                        foreach (UnifiedPOS.ElectronicValueRW.V1_4.Statistic _stat in StatisticsBuffer)
                        {
                            statsList.Add(_stat.Name);
                        }
                        // The number of names chooses the call. Zero names means the parameterless
                        // form. One name is checked for the category selectors "", "M_" and "U_",
                        // or else taken as a single statistic. Two or more are passed as a list.
                        switch (statsList.Count)
                        {
                            case 0:
                                device.ResetStatistics();
                                break;
                            case 1:
                                string name = statsList[0];

                                switch (name)
                                {
                                    // An empty name selects all categories. "M_" and "U_" are
                                    // matched as exact names, not as prefixes.
                                    case "":
                                        device.ResetStatistics(StatisticCategories.All);
                                        break;
                                    case "M_":
                                        device.ResetStatistics(StatisticCategories.Manufacturer);
                                        break;
                                    case "U_":
                                        device.ResetStatistics(StatisticCategories.Upos);
                                        break;
                                    default:
                                        device.ResetStatistic(name);
                                        break;
                                }
                                break;
                            default:
                                // Two or more names go to the array overload as plain names,
                                // without the category mapping done above. For example, a list
                                // holding "M_" alone resets the manufacturer category, while a
                                // list holding "M_" and "U_" is passed as those two name strings.
                                device.ResetStatistics(statsList.ToArray());
                                break;
                        }
                    });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException fault = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The device returns its statistics as one string, which is passed back to the client
        /// unchanged; null is returned only if the delegate never assigns res.
        /// </summary>
        public virtual string RetrieveStatistics(string ConsumerID, UnifiedPOS.ElectronicValueRW.V1_4.StatisticList StatisticsBuffer)
        {
            ISessionContext sessionContext;
            try
            {
                string res = null;
                sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        Microsoft.PointOfService.ElectronicValueRW device = ConcretizationDevice(sessionContext.Device);

                        System.Collections.Generic.List<string> statsList = new System.Collections.Generic.List<string>();
                        // As in ResetStatistics, only names are collected, and a null
                        // StatisticsBuffer makes this loop throw.
                        foreach (UnifiedPOS.ElectronicValueRW.V1_4.Statistic _stat in StatisticsBuffer)
                        {
                            statsList.Add(_stat.Name);
                        }

                        // The name selection is the same as in ResetStatistics, so the two methods
                        // treat a given StatisticList alike.
                        switch (statsList.Count)
                        {
                            case 0:
                                res = device.RetrieveStatistics();
                                break;
                            case 1:
                                string name = statsList[0];

                                switch (name)
                                {
                                    case "":
                                        res = device.RetrieveStatistics(StatisticCategories.All);
                                        break;
                                    case "M_":
                                        res = device.RetrieveStatistics(StatisticCategories.Manufacturer);
                                        break;
                                    case "U_":
                                        res = device.RetrieveStatistics(StatisticCategories.Upos);
                                        break;
                                    default:
                                        res = device.RetrieveStatistic(name);
                                        break;
                                }
                                break;
                            default:
                                // For example, a list holding the two names "A" and "B" goes to
                                // the array overload as those two names and yields one string
                                // covering both.
                                res = device.RetrieveStatistics(statsList.ToArray());
                                break;
                        }
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException fault = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Unlike reset and retrieve, each entry's Value is carried along, paired with its Name in
        /// a library Statistic.
        /// </summary>
        public virtual void UpdateStatistics(string ConsumerID, UnifiedPOS.ElectronicValueRW.V1_4.StatisticList StatisticsBuffer)
        {
            ISessionContext sessionContext;
            try
            {
                sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        Microsoft.PointOfService.ElectronicValueRW device = ConcretizationDevice(sessionContext.Device);
                        System.Collections.Generic.List<Microsoft.PointOfService.Statistic> statsList = new System.Collections.Generic.List<Microsoft.PointOfService.Statistic>();
                        foreach (UnifiedPOS.ElectronicValueRW.V1_4.Statistic _stat in StatisticsBuffer)
                        {
                            // The contract Statistic is copied into a library Statistic, so later
                            // changes to StatisticsBuffer do not reach the device call.
                            statsList.Add(new Microsoft.PointOfService.Statistic(_stat.Name, _stat.Value));
                        }
                        switch (statsList.Count)
                        {
                            case 0:
                                // With no entries, an empty array is passed, because
                                // UpdateStatistics has no parameterless form.
                                device.UpdateStatistics(statsList.ToArray());
                                break;
                            case 1:
                                Microsoft.PointOfService.Statistic _statistic = statsList[0];
                                // A single entry uses the same category selectors as reset and
                                // retrieve, with its Value applied to the whole category.
                                switch (_statistic.Name)
                                {
                                    case "":
                                        device.UpdateStatistics(StatisticCategories.All, _statistic.Value);
                                        break;
                                    case "M_":
                                        device.UpdateStatistics(StatisticCategories.Manufacturer, _statistic.Value);
                                        break;
                                    case "U_":
                                        device.UpdateStatistics(StatisticCategories.Upos, _statistic.Value);
                                        break;
                                    default:
                                        device.UpdateStatistic(_statistic.Name, _statistic.Value);
                                        break;
                                }
                                break;
                            default:
                                // For example, two entries named "A" and "B" with values 1 and 2
                                // go to the array overload as two Statistic objects, each applying
                                // its value to its own name.
                                device.UpdateStatistics(statsList.ToArray());
                                break;
                        }
                    });

            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException fault = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The result is mapped from the library's comparison result to the contract enum through
        /// Convert; it is read only after UriToTempFileExecuteTargetMethod returns.
        /// </summary>
        public virtual UnifiedPOS.ElectronicValueRW.V1_4.CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName)
        {
            ISessionContext sessionContext;
            try
            {
                // Unknown is returned only if the delegate never sets a result.
                UnifiedPOS.ElectronicValueRW.V1_4.CompareFirmwareResult res = UnifiedPOS.ElectronicValueRW.V1_4.CompareFirmwareResult.Unknown;

                // The firmware URI is fetched to a local temporary file first. The device only
                // accepts a file name, and the rest of the work happens in the delegate.
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(
                    FirmwareFileName,
                    true,
                    delegate(string tempFileName)
                    {
                        // The session lookup happens inside the callback, after the file has been
                        // fetched, so an unknown ConsumerID is found only at that point.
                        // sessionContext is the outer local, set here and read by the nested
                        // delegate.
                        sessionContext = GetSessionContext(ConsumerID);

                        sessionContext.DeviceThread.ExecuteOnWorkerThread(
                            delegate()
                            {
                                // The temporary file name is recorded on the session before use.
                                // It is then deleted when the device is released or closed, even
                                // if the comparison throws.
                                sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                                res = (UnifiedPOS.ElectronicValueRW.V1_4.CompareFirmwareResult)Convert[ConcretizationDevice(sessionContext.Device).CompareFirmwareVersion(tempFileName)];
                            });
                    });

                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException fault = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The method returns nothing; a failure reaches the caller only as an exception,
        /// translated as in the other methods.
        /// </summary>
        public virtual void UpdateFirmware(string ConsumerID, string FirmwareFileName)
        {
            ISessionContext sessionContext;
            try
            {
                // The false argument is the only difference from the call in
                // CompareFirmwareVersion; the rest of the flow matches it.
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(
                    FirmwareFileName,
                    false,
                    delegate(string tempFileName)
                    {
                        // As in CompareFirmwareVersion, the session is looked up only once the
                        // helper calls back with the local file name.
                        sessionContext = GetSessionContext(ConsumerID);

                        sessionContext.DeviceThread.ExecuteOnWorkerThread(
                            delegate()
                            {
                                // The file is registered on the device thread before
                                // UpdateFirmware runs, as in CompareFirmwareVersion.
                                sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                                // UpdateFirmware gets the local temporary file name, never the
                                // name or URI the client sent.
                                ConcretizationDevice(sessionContext.Device).UpdateFirmware(tempFileName);
                            });
                    });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException fault = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(fault, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }

        #endregion UPOS Methods for Methods

        #region WSPOS Extend Method

        /// <summary>
        /// No ConsumerID is taken; the same configured version is reported to every caller.
        /// </summary>
        public virtual UnifiedPOS.ElectronicValueRW.V1_4.UposVersion GetWSPOSVersion()
        {
            // There is no try block and no session lookup, so this call works without any session
            // and logs nothing.
            return _wsposVersion;
        }

        #endregion WSPOS Extend Method

        #region UPOS Event Handlers
        
        /// <summary>
        /// Runs on the thread that raises the device's data event and does not return until the
        /// client has been told, or in polling mode until a response arrives or the timeout passes,
        /// so the device waits for the whole exchange.
        /// </summary>
        protected override void SessionContext_ServiceDataEvent(object sender, Microsoft.PointOfService.DataEventArgs e)
        {
            try
            {
                // sender is the session context whose device raised the event; the session, not
                // the device, is the event source seen here.
                ISessionContext sessionContext = sender as ISessionContext;
                // UPOSEventHandlingOnGoing marks a handler in progress. The finally block clears
                // it on every exit path, including after a logged exception.
                sessionContext.UPOSEventHandlingOnGoing = true;

                if (sessionContext.ConsumerEventPort != null)
                {
                    // The callback to the client runs on a dedicated thread, and Join then blocks
                    // the device-event thread until it ends. A client answer written into the
                    // event args (ErrorResponse, DirectIO Data/Object) is therefore in place
                    // before the handler returns to the device.
                    Thread thread = new Thread(
                        delegate()
                        {
                            // ConcretizationConsumerEventPort gives the typed client proxy for the
                            // port stored on the session by OpenSession.
                            var eventPort = ConcretizationConsumerEventPort(
                                sessionContext.ConsumerEventPort);

                            bool tryAgain = false;
                            do
                            {
                                // tryAgain is cleared at the top of each attempt, so only a
                                // timeout or unreachable endpoint in the current attempt causes
                                // another attempt.
                                tryAgain = false;
                                try
                                {
                                    // When event request properties were set, the client gets a
                                    // DataContainedEvent carrying those property values. Its reply
                                    // can ask for ClearInputProperties and for DataEventEnabled to
                                    // be turned back on. Without those properties, a plain
                                    // DataEvent is sent and nothing is done with the reply.
                                    if (sessionContext.EventRequestProperties != null)
                                    {
                                        // Device properties are read here on the callback thread,
                                        // not through the session's DeviceThread.
                                        Microsoft.PointOfService.ElectronicValueRW device = ConcretizationDevice(sessionContext.Device);
                                        Type tp = device.GetType();

                                        UnifiedPOS.ElectronicValueRWEvents.V1_4.ParameterList parameters = new UnifiedPOS.ElectronicValueRWEvents.V1_4.ParameterList();
                                        foreach (string requestPropertyName in sessionContext.EventRequestProperties)
                                        {
                                            // Property names were checked against the device type
                                            // when SetEventRequestProperties stored them, so
                                            // GetProperty is expected to find each one here.
                                            object prop = tp.GetProperty(requestPropertyName).GetValue(device, null);
                                            // Values are added in the order the names were given
                                            // to SetEventRequestProperties, each under its
                                            // property name.
                                            parameters.Add(requestPropertyName, prop);
                                        }

                                        // Device.ToString() is sent as the device identifier,
                                        // along with the device's EventId, TimeStamp and Status
                                        // unchanged.
                                        UnifiedPOS.ElectronicValueRWEvents.V1_4.DataContainedEventData data =
                                            eventPort.DataContainedEvent(
                                            sessionContext.ConsumerID,
                                            sessionContext.Device.ToString(),
                                            e.EventId,
                                            e.TimeStamp,
                                            e.Status,
                                            parameters);

                                        // ClearInputProperties is called before DataEventEnabled
                                        // is set again. Re-enabling first could let the next data
                                        // event fire before the previous input was cleared.
                                        if (data.CallClearInputProperties == true)
                                        {
                                            device.ClearInputProperties();
                                        }
                                        if (data.SetDataEventEnabled == true)
                                        {
                                            device.DataEventEnabled = true;
                                        }
                                    }
                                    else
                                    {
                                        // A plain DataEvent returns nothing, so the device's
                                        // data-event state is left as it is after delivery.
                                        eventPort.DataEvent(
                                            sessionContext.ConsumerID,
                                            sessionContext.Device.ToString(),
                                            e.EventId,
                                            e.TimeStamp,
                                            e.Status);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Only timeouts and an unreachable endpoint are retried, with
                                    // no limit and no delay, for as long as the session stays
                                    // open. Any other exception ends delivery of this event
                                    // silently. The exception is not logged or rethrown.
                                    if (ex is TimeoutException || ex is System.ServiceModel.EndpointNotFoundException)
                                    {
                                        tryAgain = true;

                                        // Closing the session is the only way out of the retry
                                        // loop while the client stays unreachable.
                                        if (sessionContext.IsClosed)
                                        {
                                            LogWriteLineMessage(MethodInfo.GetCurrentMethod(),
                                                "Network timeout when event notify, and session closed.");
                                            break;
                                        }

                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(),
                                            "Network timeout when event notify, then retry.");
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            } while (tryAgain);
                        }
                        );

                    // If the client keeps timing out and the session stays open, the retry loop
                    // does not end, and Join keeps this device-event thread blocked until it does.
                    thread.Start();
                    thread.Join();  // Wait callback completed.
                }
                else
                {
                    // Polling mode: the event args are stored on the session for the poller to
                    // pick up, and DeviceEventHappened is signalled to wake a waiting poller.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // Polling mode: this device-event thread stays blocked until the client
                    // answers through SetEventResponse or EventResponseTimeout runs out. The
                    // follow-up actions run only when an answer arrived in time. On a timeout,
                    // ClearInputProperties is not called and DataEventEnabled is not set again.
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        // CallClearInputProperties and SetDataEventEnabled are read from the
                        // session, where the client's answer is stored; they are acted on only
                        // while request properties are set.
                        if (sessionContext.EventRequestProperties != null)
                        {
                            if (sessionContext.CallClearInputProperties == true)
                            {
                                ConcretizationDevice(sessionContext.Device).ClearInputProperties();
                            }
                            if (sessionContext.SetDataEventEnabled == true)
                            {
                                ConcretizationDevice(sessionContext.Device).DataEventEnabled = true;
                            }
                        }
                    }
                }
            }
            catch (ObjectDisposedException ex)
            {
                // ObjectDisposedException and every other exception are logged and swallowed, so
                // the device's event call returns normally whatever happened during delivery.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            finally
            {
                // sender is cast again because the variable from the try block is not in scope
                // here.
                ISessionContext sessionContext = sender as ISessionContext;
                // The flag is cleared even when delivery failed.
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// Unlike the data event, this handler carries a reply back to the device: the client's
        /// Data and Object overwrite the values in e before the handler returns.
        /// </summary>
        protected override void SessionContext_ServiceDirectIOEvent(object sender, Microsoft.PointOfService.DirectIOEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;

                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread thread = new Thread(
                        delegate()
                        {
                            var eventPort = ConcretizationConsumerEventPort(
                                sessionContext.ConsumerEventPort);

                            bool tryAgain = false;
                            do
                            {
                                tryAgain = false;
                                try
                                {
                                    // e.Object must be a string or null for this cast. It is
                                    // converted to the ARTS binary form for sending, and the reply
                                    // is converted back with the same session settings.
                                    string str = (string)e.Object;
                                    string artsBinaryObj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, str);

                                    // EventNumber, Data and the converted object are sent along
                                    // with the event id and time stamp.
                                    UnifiedPOS.ElectronicValueRWEvents.V1_4.DirectIOData res =
                                        eventPort.DirectIOEvent(
                                            sessionContext.ConsumerID,
                                            sessionContext.Device.ToString(),
                                            e.EventId,
                                            e.TimeStamp,
                                            e.EventNumber,
                                            e.Data,
                                            artsBinaryObj);

                                    // The client's DirectIO result is written back into the event
                                    // args. The device sees the reply once this handler returns.
                                    e.Data = res.Data;
                                    e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)res.Obj);
                                }
                                catch (Exception ex)
                                {
                                    if (ex is TimeoutException || ex is System.ServiceModel.EndpointNotFoundException)
                                    {
                                        tryAgain = true;

                                        if (sessionContext.IsClosed)
                                        {
                                            LogWriteLineMessage(MethodInfo.GetCurrentMethod(),
                                                "Network timeout when event notify, and session closed.");
                                            break;
                                        }

                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(),
                                            "Network timeout when event notify, then retry.");
                                    }
                                    else
                                    {
                                        // On a non-timeout error, or a closed session above, e
                                        // keeps the values the device raised, since the
                                        // assignments to e.Data and e.Object were not reached.
                                        break;
                                    }
                                }
                            } while (tryAgain);
                        }
                        );

                    thread.Start();
                    thread.Join();  // Wait callback completed.
                }
                else
                {
                    // The args are parked for the poller; the reply, if any, is read back after
                    // the wait below.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        // In polling mode the reply was stored by SetEventResponse as an ElectronicValueRW
                        // DirectIOData and is written back into the event args. When the wait
                        // times out, the event args are left as the device raised them.
                        UnifiedPOS.ElectronicValueRW.V1_4.DirectIOData res = sessionContext.DeviceEventResponse as UnifiedPOS.ElectronicValueRW.V1_4.DirectIOData;
                        // Data is taken from the reply as is, while the object goes through the
                        // same ARTS-binary-to-string conversion as the push path.
                        e.Data = res.Data;
                        e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)res.Obj);
                    }
                }
            }
            catch (ObjectDisposedException ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// The device's proposed ErrorResponse is sent to the client and the client's choice is
        /// written back, so the device acts on what the client, or a fallback below, decides.
        /// </summary>
        protected override void SessionContext_ServiceErrorEvent(object sender, Microsoft.PointOfService.DeviceErrorEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;

                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread thread = new Thread(
                        delegate()
                        {
                            var eventPort = ConcretizationConsumerEventPort(
                                sessionContext.ConsumerEventPort);

                            bool tryAgain = false;
                            do
                            {
                                tryAgain = false;
                                try
                                {
                                    // ErrorCode, ErrorLocus and ErrorResponse are each mapped
                                    // through EventConvert into the event contract's enums;
                                    // ErrorCodeExtended goes unchanged.
                                    UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorResponse res =
                                        eventPort.ErrorEvent(
                                            sessionContext.ConsumerID,
                                            sessionContext.Device.ToString(),
                                            e.EventId,
                                            e.TimeStamp,
                                            (UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorCode)EventConvert[e.ErrorCode],
                                            e.ErrorCodeExtended,
                                            (UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorLocus)EventConvert[e.ErrorLocus],
                                            (UnifiedPOS.ElectronicValueRWEvents.V1_4.ErrorResponse)EventConvert[e.ErrorResponse]);
                                    // The client's ErrorResponse replaces the one the device
                                    // proposed, translated through EventConvert.
                                    e.ErrorResponse = (ErrorResponse)EventConvert[res];
                                }
                                catch (Exception ex)
                                {
                                    if (ex is TimeoutException || ex is System.ServiceModel.EndpointNotFoundException)
                                    {
                                        tryAgain = true;

                                        if (sessionContext.IsClosed)
                                        {
                                            LogWriteLineMessage(MethodInfo.GetCurrentMethod(),
                                                "Network timeout when event notify, and session closed.");
                                            // When the session is closed while the client cannot
                                            // be reached, the error is answered with Clear.
                                            e.ErrorResponse = ErrorResponse.Clear;
                                            break;
                                        }

                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(),
                                            "Network timeout when event notify, then retry.");
                                    }
                                    else
                                    {
                                        // On any other exception the loop ends with
                                        // e.ErrorResponse still the device's own proposal; in push
                                        // mode only the closed-session path forces Clear.
                                        break;
                                    }
                                }
                            } while (tryAgain);
                        }
                        );

                    thread.Start();
                    thread.Join();  // Wait callback completed.
                }
                else
                {
                    // In polling mode the error args are parked for the poller, which sees the
                    // proposed ErrorResponse before answering.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        // SetEventResponse stored the reply as a ElectronicValueRW ErrorResponse.
                        // EventConvert carries keys of that type for this lookup.
                        UnifiedPOS.ElectronicValueRW.V1_4.ErrorResponse res = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorResponse)sessionContext.DeviceEventResponse;
                        // The stored reply is cast directly to the contract ErrorResponse, unlike
                        // the as-cast used for DirectIO data.
                        e.ErrorResponse = (ErrorResponse)EventConvert[res];
                    }
                    else
                    {
                        // In polling mode, if no SetEventResponse arrives within
                        // EventResponseTimeout, the error is answered with Clear. The device's own
                        // proposal is not kept.
                        e.ErrorResponse = ErrorResponse.Clear;
                    }
                }
            }
            catch (ObjectDisposedException ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// Sends the device's OutputId to the client; the reply carries nothing, so nothing is
        /// written back into e.
        /// </summary>
        protected override void SessionContext_ServiceOutputCompleteEvent(object sender, Microsoft.PointOfService.OutputCompleteEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;

                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread thread = new Thread(
                        delegate()
                        {
                            var eventPort = ConcretizationConsumerEventPort(
                                sessionContext.ConsumerEventPort);

                            bool tryAgain = false;
                            do
                            {
                                tryAgain = false;
                                try
                                {
                                    // Only the event id, time stamp and OutputId are sent with the
                                    // session id and device identifier.
                                    eventPort.OutputCompleteEvent(
                                            sessionContext.ConsumerID,
                                            sessionContext.Device.ToString(),
                                            e.EventId,
                                            e.TimeStamp,
                                            e.OutputId);
                                }
                                catch (Exception ex)
                                {
                                    if (ex is TimeoutException || ex is System.ServiceModel.EndpointNotFoundException)
                                    {
                                        tryAgain = true;

                                        if (sessionContext.IsClosed)
                                        {
                                            LogWriteLineMessage(MethodInfo.GetCurrentMethod(),
                                                "Network timeout when event notify, and session closed.");
                                            break;
                                        }

                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(),
                                            "Network timeout when event notify, then retry.");
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            } while (tryAgain);
                        }
                        );

                    thread.Start();
                    thread.Join();  // Wait callback completed.
                }
                else
                {
                    // The args are parked and the poller is woken the same way as for the other
                    // events.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // OutputComplete events need no data from the client. The wait only holds the
                    // device-event thread until the poller acknowledges or the timeout passes.
                    sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
                }
            }
            catch (ObjectDisposedException ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// Follows the same pattern as the output-complete handler but forwards the status code in
        /// e.Status; the client has nothing to return.
        /// </summary>
        protected override void SessionContext_ServiceStatusUpdateEvent(object sender, Microsoft.PointOfService.StatusUpdateEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;

                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread thread = new Thread(
                        delegate()
                        {
                            var eventPort = ConcretizationConsumerEventPort(
                                sessionContext.ConsumerEventPort);

                            bool tryAgain = false;
                            do
                            {
                                tryAgain = false;
                                try
                                {
                                    // The status is sent as the raw integer from e.Status, with no
                                    // EventConvert mapping, unlike the error handler's codes.
                                    eventPort.StatusUpdateEvent(
                                            sessionContext.ConsumerID,
                                            sessionContext.Device.ToString(),
                                            e.EventId,
                                            e.TimeStamp,
                                            e.Status);
                                }
                                catch (Exception ex)
                                {
                                    if (ex is TimeoutException || ex is System.ServiceModel.EndpointNotFoundException)
                                    {
                                        tryAgain = true;

                                        if (sessionContext.IsClosed)
                                        {
                                            LogWriteLineMessage(MethodInfo.GetCurrentMethod(),
                                                "Network timeout when event notify, and session closed.");
                                            break;
                                        }

                                        LogWriteLineMessage(MethodInfo.GetCurrentMethod(),
                                            "Network timeout when event notify, then retry.");
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                            } while (tryAgain);
                        }
                        );

                    thread.Start();
                    thread.Join();  // Wait callback completed.
                }
                else
                {
                    // As with the other handlers, the args are parked on the session and the
                    // poller is woken before the wait.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // The result of Wait is ignored, since a status update needs no reply; the
                    // call only holds the device-event thread until the poller responds or
                    // EventResponseTimeout passes.
                    sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
                }
            }
            catch (ObjectDisposedException ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                // The flag is cleared on every exit path, the same as in the other four handlers.
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        #endregion UPOS Event Handlers
    }
}
