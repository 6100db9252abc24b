/*
 * Serves the VideoCapture 1.4 operations of a WCF service provider, each keyed by a ConsumerID
 * that selects a session context. OpenSession builds the context, wires its service events, copies
 * endpoint configuration into it and registers it; every later call looks the context up with
 * GetSessionContext. Device work runs in a delegate passed to the session's
 * DeviceThread.ExecuteOnWorkerThread, on the device object obtained through ConcretizationDevice.
 * Calls are expected in the order OpenSession, OpenDevice, then Claim and the device operations,
 * with CloseDevice and CloseSession at the end. Each method turns a PosControlException into a
 * FaultException<UposException> carrying the mapped error code, while other exceptions are logged
 * and rethrown unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Description;

using UnifiedPOS.VideoCapture.V1_4;
using UnifiedPOS.VideoCaptureEvents.V1_4;
using Microsoft.PointOfService;
using TorteRo.Common;

namespace TorteRo.VideoCapture
{
    public partial class VideoCaptureServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.VideoCapture.V1_4.VideoCapture
    {
        #region [VideoCapture 1.4 Service Object Interface]
        /// <summary>
        /// Sets the resolution string on devices that implement the IVideoCapture116 extension; any
        /// other device is rejected with ErrorCode.Illegal.
        /// </summary>
        public void SetVideoResolution(
            String ConsumerID,
            String VideoResolution)
        {
            try
            {
                // Looked up before the worker-thread call, so a ConsumerID without an open session
                // fails here and never reaches the device thread.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate
                    {
                        // The device is resolved inside the delegate, so both the type check and
                        // the property write happen on the session's worker thread.
                        ImageScanner Device = ConcretizationDevice(sessionContext.Device);

                        // The extension interface is the only route to the video properties; a
                        // base ImageScanner without it has no such property.
                        if (Device is OpenPOS.Extension.IVideoCapture116)
                        {
                            ((OpenPOS.Extension.IVideoCapture116)Device).VideoResolution = VideoResolution;
                        }
                        else
                        {
                            //Message : Property not supported.(Not a valid property on the device.)
                            throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal);
                        }
                    });
            }
            catch (PosControlException pe)
            {
                // The failing method's name is logged before translation, so the log records the
                // device's own exception rather than the fault built from it.
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                UposException uposEx = new UposException();
                // The PosControl error code is looked up in the Convert table, and the result is
                // cast to the VideoCapture contract's ErrorCode, so the client receives a value
                // from its own enumeration.
                uposEx.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pe.ErrorCode];
                uposEx.ErrorCodeExtended = pe.ErrorCodeExtended;
                // The original message becomes the fault reason, and the UposException detail
                // carries both codes to the WCF client.
                throw new System.ServiceModel.FaultException<UposException>(uposEx, pe.Message);
            }
            catch (Exception ex)
            {
                // Anything other than a PosControlException, including a failed session lookup, is
                // logged and rethrown with throw; so its stack trace is kept.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the resolutions the extension device reports, copied into a contract
        /// VideoResolutionList.
        /// </summary>
        public VideoResolutionList GetVideoResolutionList(
            String ConsumerID)
        {
            try
            {
                // Created outside the delegate so the worker-thread code can fill it through the
                // captured variable.
                VideoResolutionList VideoResolutionList = new VideoResolutionList();

                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate
                    {
                        ImageScanner Device = ConcretizationDevice(sessionContext.Device);

                        if (Device is OpenPOS.Extension.IVideoCapture116)
                        {
                            // AddRange copies the device's entries, so the list returned to the
                            // client is a separate object from the device's own collection.
                            VideoResolutionList.AddRange(((OpenPOS.Extension.IVideoCapture116)Device).VideoResolutionList);
                        }
                        else
                        {
                            //Message : Property not supported.(Not a valid property on the device.)
                            throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal);
                        }
                    });

                // Returned after ExecuteOnWorkerThread comes back; if the device lacks the
                // extension, control goes to the catch instead and no list is returned.
                return VideoResolutionList;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                UposException uposEx = new UposException();
                uposEx.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pe.ErrorCode];
                uposEx.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposEx, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Reads the current video type string from an IVideoCapture116 device.
        /// </summary>
        public String GetVideoType(
            String ConsumerID)
        {
            try
            {
                // Starts as null and is assigned only inside the delegate, so null is returned if
                // the delegate never reaches the assignment.
                String VideoType = null;

                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate
                    {
                        ImageScanner Device = ConcretizationDevice(sessionContext.Device);

                        if (Device is OpenPOS.Extension.IVideoCapture116)
                        {
                            VideoType = ((OpenPOS.Extension.IVideoCapture116)Device).VideoType;
                        }
                        else
                        {
                            //Message : Property not supported.(Not a valid property on the device.)
                            throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal);
                        }
                    });

                // The captured local is read here once the worker-thread call has returned.
                return VideoType;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                UposException uposEx = new UposException();
                uposEx.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pe.ErrorCode];
                uposEx.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposEx, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Writes the video type on an IVideoCapture116 device, with the same rejection path as
        /// SetVideoResolution.
        /// </summary>
        public void SetVideoType(
            String ConsumerID,
            String VideoType)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate
                    {
                        ImageScanner Device = ConcretizationDevice(sessionContext.Device);

                        // The value is passed through unchanged; any check of whether the type is
                        // allowed is left to the device.
                        if (Device is OpenPOS.Extension.IVideoCapture116)
                        {
                            ((OpenPOS.Extension.IVideoCapture116)Device).VideoType = VideoType;
                        }
                        else
                        {
                            //Message : Property not supported.(Not a valid property on the device.)
                            throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal);
                        }
                    });
            }
            catch (PosControlException pe)
            {
                // Same translation as the other operations: the mapped code plus ErrorCodeExtended
                // inside a FaultException<UposException>.
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                UposException uposEx = new UposException();
                uposEx.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pe.ErrorCode];
                uposEx.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposEx, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Lists the video types the extension device offers, for use with SetVideoType.
        /// </summary>
        public VideoTypeList GetVideoTypeList(
            String ConsumerID)
        {
            try
            {
                VideoTypeList VideoTypeList = new VideoTypeList();

                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate
                    {
                        ImageScanner Device = ConcretizationDevice(sessionContext.Device);

                        if (Device is OpenPOS.Extension.IVideoCapture116)
                        {
                            // Copies the device's entries into the contract list that was created
                            // before the worker-thread call.
                            VideoTypeList.AddRange(((OpenPOS.Extension.IVideoCapture116)Device).VideoTypeList);
                        }
                        else
                        {
                            //Message : Property not supported.(Not a valid property on the device.)
                            throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal);
                        }
                    });

                // Returned only when the device check succeeded; an unsupported device leaves
                // through the PosControlException catch.
                return VideoTypeList;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                UposException uposEx = new UposException();
                uposEx.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pe.ErrorCode];
                uposEx.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposEx, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        #endregion[VideoCapture 1.4 Service Object Interface]


        #region [VideoCapture 1.4 CCO Operations]
        /// <summary>
        /// Scans the open sessions for the one whose device reports Claimed and returns its ID
        /// passed through EncryptConsumerID, or null when no session holds the claim.
        /// </summary>
        public virtual string GetEncryptedClaimedConsumerID()
        {
            try
            {
                // A snapshot of the session IDs, taken once; the same collection is walked again
                // on every restart below.
                ICollection<string> sessionIDCollection = GetAllSessionIDs();
                string claimedConsumerID = null;
                // IDs whose check threw InvalidOperationException, skipped on later passes so the
                // same session cannot trigger another restart.
                var failedIDs = new HashSet<string>();
                // Starts true so the while body runs at least once; each pass clears it and only
                // the InvalidOperationException handler sets it again.
                bool restart = true;

                while (restart)
                {
                    restart = false;

                    // Example with IDs A, B and C where B throws InvalidOperationException: pass
                    // one checks A, fails on B, and restarts; pass two checks A again, skips B,
                    // and checks C.
                    foreach (var sessionID in sessionIDCollection)
                    {
                        // Because a failing ID is always one not yet in failedIDs, each restart
                        // adds a new ID, so a fixed set of n IDs gives at most n + 1 passes.
                        if (failedIDs.Contains(sessionID)) continue;
                        try
                        {
                            // The check sits at the top of the next iteration, so the session
                            // after a match is never queried and the first claimed session in
                            // enumeration order wins.
                            if (claimedConsumerID != null)
                            {
                                break;
                            }

                            ISessionContext sessionContext = GetSessionContext(sessionID);
                            sessionContext.DeviceThread.ExecuteOnWorkerThread(
                                delegate
                                {
                                    // Claimed is read on the owning session's worker thread, as
                                    // every other device access in this class is.
                                    if (ConcretizationDevice(sessionContext.Device).Claimed)
                                    {
                                        // Written from inside the delegate and read by the loop on
                                        // the next iteration and after the loop.
                                        claimedConsumerID = sessionID;
                                    }
                                });
                        }
                        catch (KeyNotFoundException)
                        {
                        }
                        catch (InvalidOperationException)// clear after foreach in Session
                        {
                            // Recorded before the break so the next pass skips this ID instead of
                            // failing on it again.
                            failedIDs.Add(sessionID);
                            // Leaving the foreach and starting over, rather than continuing,
                            // restarts enumeration from the first ID.
                            restart = true;
                            break;
                        }
                        catch (PosControlException)
                        {
                        }
                        catch (FaultException<UposException>)
                        {
                        }
                    }
                }

                // A matching ID is encrypted before it leaves the service; the plain ConsumerID is
                // never returned.
                if (claimedConsumerID != null)
                {
                    return EncryptConsumerID(claimedConsumerID);
                }

                // Also reached when every session was skipped because of lookup, device or fault
                // exceptions, which the loop swallows.
                return null;
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                UposException uposEx = new UposException();
                uposEx.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pe.ErrorCode];
                uposEx.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposEx, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Creates the session for a ConsumerID, with an optional event callback channel to the
        /// client, and must run before any other operation that takes that ConsumerID.
        /// </summary>
        public virtual void OpenSession(
            String ConsumerID,
            String EndpointAddress)
        {
            try
            {
                //for Event Delegatee
                UnifiedPOS.VideoCaptureEvents.V1_4.VideoCaptureEvent VideoCaptureEventServiceObject = null;
                // A null EndpointAddress opens a session with no event channel, and
                // CreateSessionContext then receives null for the event service object.
                if (EndpointAddress != null)
                {
                    // Create Event Delegatee
                    ChannelFactory<UnifiedPOS.VideoCaptureEvents.V1_4.VideoCaptureEvent> videoCaptureEventChannelFactory = new ChannelFactory<UnifiedPOS.VideoCaptureEvents.V1_4.VideoCaptureEvent>("VideoCaptureEventPort", new EndpointAddress(EndpointAddress));
                    // The channel uses the client endpoint named "VideoCaptureEventPort" in
                    // configuration, with its address replaced by the one the client supplied.
                    VideoCaptureEventServiceObject = videoCaptureEventChannelFactory.CreateChannel();
                }

                // create new session context
                ISessionContext sessionContext = CreateSessionContext(ConsumerID, VideoCaptureEventServiceObject);

                // set ServiceEvent
                sessionContext.ServiceDirectIOEvent += new EventHandler<DirectIOEventArgs>(SessionContext_ServiceDirectIOEvent);
                // Each service event of the context is routed to a handler in this class; these
                // subscriptions are made once per session here and nowhere else in this code.
                sessionContext.ServiceDataEvent += new EventHandler<DataEventArgs>(SessionContext_ServiceDataEvent);
                sessionContext.ServiceErrorEvent += new EventHandler<DeviceErrorEventArgs>(SessionContext_ServiceErrorEvent);
                sessionContext.ServiceOutputCompleteEvent += new EventHandler<OutputCompleteEventArgs>(SessionContext_ServiceOutputCompleteEvent);
                sessionContext.ServiceStatusUpdateEvent += new EventHandler<StatusUpdateEventArgs>(SessionContext_ServiceStatusUpdateEvent);

                // The host's endpoints are copied to an array before the loop, so the loop walks a
                // fixed copy of the collection.
                ServiceEndpoint[] array = OperationContext.Current.Host.Description.Endpoints.ToArray();
                foreach (ServiceEndpoint endpoint in array)
                {
                    // Only the endpoint this request arrived on supplies settings, so one host can
                    // expose several devices through endpoints with different ConfigDeviceBehavior
                    // values.
                    if (endpoint.Address.Equals(OperationContext.Current.Channel.LocalAddress))
                    {
                        // Without a ConfigDeviceBehavior on the matching endpoint, the context
                        // keeps whatever defaults CreateSessionContext gave it, including
                        // DeviceName.
                        ConfigDeviceBehavior configDeviceBehavior = endpoint.Behaviors.Find<ConfigDeviceBehavior>();
                        if (configDeviceBehavior != null)
                        {
                            sessionContext.DeviceName = configDeviceBehavior.deviceName;
                            sessionContext.ProviderSessionTimeout = configDeviceBehavior.providerSessionTimeout;
                            // Positive values are multiplied by 1000, so a configured 30 is stored
                            // as 30000, while 0 or a negative value is stored unchanged.
                            sessionContext.EventPollingTimeout = (configDeviceBehavior.eventPollingTimeout > 0) ? configDeviceBehavior.eventPollingTimeout * 1000 : configDeviceBehavior.eventPollingTimeout;
                            // Same rule as the polling timeout: 5 becomes 5000, and a value of
                            // zero or below passes through as it is.
                            sessionContext.EventResponseTimeout = (configDeviceBehavior.eventResponseTimeout > 0) ? configDeviceBehavior.eventResponseTimeout * 1000 : configDeviceBehavior.eventResponseTimeout;
                            sessionContext.CodePageConversion = configDeviceBehavior.codePageConversion;
                        }
                    }
                }

                // Registered last, so a failure in any step above leaves no session under this
                // ConsumerID.
                AddSession(ConsumerID, sessionContext);
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                UposException uposEx = new UposException();
                uposEx.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pe.ErrorCode];
                uposEx.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposEx, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Opens the session's device, replacing any device the session already held.
        /// </summary>
        public virtual void OpenDevice(
            String ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Dispose, create, open and subscribe all run in one delegate, so the worker
                // thread handles no other request for this session between those steps.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate
                    {
                        //Close Port
                        DisposeDevice(sessionContext);

                        //Create Device
                        OpenDeviceInSessionContext(sessionContext, Microsoft.PointOfService.DeviceType.VideoCapture, sessionContext.DeviceName);

                        //Open Port
                        ConcretizationDevice(sessionContext.Device).Open();

                        // The four handlers DisposeDevice detaches.
                        ConcretizationDevice(sessionContext.Device).DirectIOEvent += sessionContext.DeviceDirectIOEventHandler;
                        // Handlers are attached only after Open succeeds; if Open throws, the new
                        // device has no session event handlers attached.
                        ConcretizationDevice(sessionContext.Device).ErrorEvent += sessionContext.DeviceErrorEventHandler;
                        ConcretizationDevice(sessionContext.Device).StatusUpdateEvent += sessionContext.DeviceStatusUpdateEventHandler;
                        ConcretizationDevice(sessionContext.Device).DataEvent += sessionContext.DeviceDataEventHandler;
                    });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                UposException uposEx = new UposException();
                uposEx.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pe.ErrorCode];
                uposEx.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposEx, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Disposes the device but keeps the session registered, so OpenDevice can later be called
        /// again with the same ConsumerID.
        /// </summary>
        public virtual void CloseDevice(
            String ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate
                    {
                        //Close Port
                        DisposeDevice(sessionContext);
                    });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                UposException uposEx = new UposException();
                uposEx.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pe.ErrorCode];
                uposEx.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposEx, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Ends a session: releases its resources, then drops it from the session table.
        /// </summary>
        public virtual void CloseSession(
            String ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);

                // Runs on the calling thread, not through ExecuteOnWorkerThread like the device
                // operations.
                CloseSessionResources(sessionContext);

                // Removal comes after cleanup, so if CloseSessionResources throws, the session is
                // still registered.
                RemoveSessionContext(ConsumerID);
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                UposException uposEx = new UposException();
                uposEx.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pe.ErrorCode];
                uposEx.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposEx, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Passes ClearInput to the device on the session's worker thread; the device's own
        /// exceptions come back as faults.
        /// </summary>
        public virtual void ClearInput(
            String ConsumerID)
        {   
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate
                    {
                        ConcretizationDevice(sessionContext.Device).ClearInput();
                    });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                UposException uposEx = new UposException();
                uposEx.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pe.ErrorCode];
                uposEx.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposEx, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Forwards ClearInputProperties to the device, with the same thread and error handling as
        /// ClearInput.
        /// </summary>
        public virtual void ClearInputProperties(
            String ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate
                    {
                        ConcretizationDevice(sessionContext.Device).ClearInputProperties();
                    });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                UposException uposEx = new UposException();
                uposEx.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pe.ErrorCode];
                uposEx.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposEx, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Runs the device's health check at the requested level.
        /// </summary>
        public virtual void CheckHealth(
            String ConsumerID,
            UnifiedPOS.VideoCapture.V1_4.HealthCheckLevel Level)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate
                    {
                        // The contract's HealthCheckLevel is looked up in the Convert table and
                        // cast to the PointOfService HealthCheckLevel the device expects.
                        ConcretizationDevice(sessionContext.Device).CheckHealth((Microsoft.PointOfService.HealthCheckLevel)Convert[Level]);
                    });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                UposException uposEx = new UposException();
                uposEx.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pe.ErrorCode];
                uposEx.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposEx, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Claims the device for this session, waiting up to the given timeout.
        /// </summary>
        public virtual void Claim(
            String ConsumerID,
            Int32 Timeout)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate
                    {
                        // Timeout is passed through unchanged, so its meaning, including zero or
                        // negative values, is whatever the device's Claim defines.
                        ConcretizationDevice(sessionContext.Device).Claim(Timeout);
                    });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                UposException uposEx = new UposException();
                uposEx.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pe.ErrorCode];
                uposEx.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposEx, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        
        /// <summary>
        /// Sends a vendor DirectIO command, converting the string payload in both directions
        /// between the service contract and the device.
        /// </summary>
        public virtual UnifiedPOS.VideoCapture.V1_4.DirectIOData DirectIO(
            String ConsumerID,
            Int32 Command,
            Int32 Data,
            Object Obj)
        {
            try
            {
                // Replaced by the device's result inside the delegate; the value returned is built
                // from that result.
                Microsoft.PointOfService.DirectIOData directIOData = new Microsoft.PointOfService.DirectIOData();

                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate
                    {
                        // Obj must be a string or null; any other type throws
                        // InvalidCastException, which the general catch logs and rethrows.
                        string strObj = (string)Obj;
                        // The conversion depends on the session's IsLegacySO and
                        // CodePageConversion settings, so both directions use the same session
                        // values.
                        string deviceObj = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, strObj); ;

                        // Command and Data go to the device as received; only the object payload
                        // is converted.
                        directIOData = ConcretizationDevice(sessionContext.Device).DirectIO(Command, Data, deviceObj);
                    });

                // Data is copied as it is, while the returned object goes through the reverse
                // conversion before it is sent to the client.
                return new UnifiedPOS.VideoCapture.V1_4.DirectIOData()
                {
                    Data = directIOData.Data,
                    Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)directIOData.Object)
                };
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                UposException uposEx = new UposException();
                uposEx.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pe.ErrorCode];
                uposEx.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposEx, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Events are frozen while the device is released, and the caller's FreezeEvents value is
        /// restored at the end.
        /// </summary>
        public virtual void Release(
            String ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate
                    {
                        // The caller's setting is saved first, so the finally block below can put
                        // it back.
                        bool FreezeEvents = ConcretizationDevice(sessionContext.Device).FreezeEvents;
                        ConcretizationDevice(sessionContext.Device).FreezeEvents = true;

                        // Running event handlers return before the claim is dropped.
                        WaitForEventHandlerReturned(sessionContext);

                        // The finally restores FreezeEvents even when Release or the file cleanup
                        // throws.
                        try
                        {
                            ConcretizationDevice(sessionContext.Device).Release();

                            // Temporary files are deleted only after Release succeeds; if Release
                            // throws, the files are left in place.
                            DeleteAsyncTemporaryFiles(sessionContext);
                        }
                        finally
                        {
                            // Restores the value read before freezing, so a caller that had events
                            // frozen keeps them frozen.
                            ConcretizationDevice(sessionContext.Device).FreezeEvents = FreezeEvents;
                        }
                    });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                UposException uposEx = new UposException();
                uposEx.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pe.ErrorCode];
                uposEx.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposEx, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Resets device statistics, picking the device overload from how many names were given and
        /// what the single name is.
        /// </summary>
        public virtual void ResetStatistics(
            String ConsumerID,
            StatisticList StatisticsBuffer)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate
                    {
                        ImageScanner Device = ConcretizationDevice(sessionContext.Device);

                        // Only the Name of each entry is used; a null StatisticsBuffer makes the
                        // foreach throw inside the delegate.
                        List<string> StatisticNameList = new List<string>();
                        foreach (var Statistic in StatisticsBuffer)
                        {
                            StatisticNameList.Add(Statistic.Name);
                        }

                        // Example: no entries calls the parameterless reset, one entry named "U_"
                        // resets the UPOS category, and two named entries reset exactly those two.
                        switch (StatisticNameList.Count)
                        {
                            // An empty buffer resets through the overload that takes no arguments.
                            case 0:
                                Device.ResetStatistics();
                                break;
                            case 1:
                                switch (StatisticNameList[0])
                                {
                                    // A single empty name resets every category.
                                    case "":
                                        Device.ResetStatistics(StatisticCategories.All);
                                        break;
                                    // The "M_" and "U_" prefixes on their own select a whole
                                    // category instead of one named statistic.
                                    case "M_":
                                        Device.ResetStatistics(StatisticCategories.Manufacturer);
                                        break;
                                    case "U_":
                                        Device.ResetStatistics(StatisticCategories.Upos);
                                        break;
                                    default:
                                        // Any other single name resets only that statistic.
                                        Device.ResetStatistic(StatisticNameList[0]);
                                        break;
                                }
                                break;
                            default:
                                // Two or more names go to the device together as one array, in
                                // buffer order.
                                Device.ResetStatistics(StatisticNameList.ToArray());
                                break;
                        }
                    });
            }
            catch (PosControlException pe)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pe);
                UposException uposEx = new UposException();
                uposEx.ErrorCode = (UnifiedPOS.VideoCapture.V1_4.ErrorCode)Convert[pe.ErrorCode];
                uposEx.ErrorCodeExtended = pe.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposEx, pe.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        #endregion [VideoCapture 1.4 CCO Operations]
    }
}
