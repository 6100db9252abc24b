/*
 * Implements the operations of the check scanner service contract. Each call names a consumer
 * session, looks up its session context, and forwards the request to that session's POS for .NET
 * device on the session's device thread. OpenSession builds and registers the context, with an
 * optional event callback channel, event handlers and per-endpoint settings. OpenDevice and
 * CloseDevice run InitializeDevice and DisposeDevice on it, and CloseSession frees it and removes
 * it. The other methods look the session up by ConsumerID, so OpenSession must come first. Every
 * method turns a PosControlException into a FaultException with a mapped UposException, and logs
 * and rethrows any other exception.
 */
using System;
using System.Collections.Generic;
using Microsoft.PointOfService;
using System.ServiceModel;
using System.Reflection;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ComponentModel;
using UnifiedPOS.CheckScannerEvents.V1_4;
using TorteRo.Common;

namespace TorteRo.CheckScanner
{
    public partial class CheckScannerServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.CheckScanner.V1_4.CheckScanner, IDisposable
    {
        /// <summary>
        /// Returns the encrypted ConsumerID of the first session, in the order GetAllSessionIDs
        /// gives, whose device reports Claimed. It returns null when no session is claimed or there
        /// are no sessions. Example: for IDs A, B, C where B's lookup throws
        /// InvalidOperationException, the first pass checks A and then restarts. The second pass
        /// checks A again, skips B and checks C.
        /// </summary>
        public virtual string GetEncryptedClaimedConsumerID()
        {
            ICollection<string> sessionIDs;
            try
            {
                // The ID list is read once. A restart walks this same collection again instead of
                // fetching a new one, so a session opened during the scan is not seen.
                sessionIDs = GetAllSessionIDs();

                string claimedConsumerID = null;
                // This set grows by one ID on each restart, and an ID in it is never queried
                // again. The outer loop therefore runs at most one more time than there are
                // session IDs.
                var failedIDs = new HashSet<string>();

                // Each pass either finishes the list, so restart stays false and the loop ends, or
                // stops at the first InvalidOperationException and starts over from the first ID.
                while (true)
                {
                    var restart = false;

                    foreach (string id in sessionIDs)
                    {
                        // A session whose lookup or Claimed read already threw
                        // InvalidOperationException is not queried again after a restart.
                        if (failedIDs.Contains(id))
                        {
                            continue;
                        }

                        // Per-ID failures are absorbed by the handlers below. A missing session
                        // (KeyNotFoundException), a PosControlException or a UposException fault
                        // just skips that ID. An InvalidOperationException marks the ID as failed
                        // and restarts the scan.
                        try
                        {
                            // Once an earlier ID has been found claimed, the scan stops here
                            // before looking up another session, so the first claimed ID in list
                            // order wins and later sessions are not touched.
                            if (claimedConsumerID != null)
                            {
                                break;
                            }

                            var sessionContext = GetSessionContext(id);

                            // claimedConsumerID is written inside the delegate. The check at the
                            // top of the next iteration depends on that write having happened by
                            // the time ExecuteOnWorkerThread returns.
                            sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                            {
                                if (ConcretizationDevice(sessionContext.Device).Claimed)
                                {
                                    claimedConsumerID = id;
                                }
                            });
                        }
                        catch (KeyNotFoundException) { }
                        catch (InvalidOperationException) { failedIDs.Add(id); restart = true; break; }
                        catch (PosControlException) { }
                        catch (FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>) { }
                    }

                    if (!restart)
                    {
                        break;
                    }
                }

                // A null scan result is returned as null without calling EncryptConsumerID.
                if (claimedConsumerID != null)
                {
                    return EncryptConsumerID(claimedConsumerID);
                }
                else
                {
                    return null;
                }
            }
            catch (PosControlException ex)
            {
                // Per-ID PosControlExceptions are swallowed inside the loop, so this handler sees
                // those raised by the calls outside it, such as GetAllSessionIDs or
                // EncryptConsumerID.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                var fault = new UnifiedPOS.CheckScanner.V1_4.UposException();
                // The unboxing cast needs the mapped value to be the contract ErrorCode or its
                // underlying integer type. Anything else throws
                // InvalidCastException from inside this handler.
                fault.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                // The extended code is copied unchanged; only the main error code goes through
                // Convert.
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                // The device's message becomes the fault reason, so a WCF client receives a typed
                // UposException fault instead of an untyped service error.
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                // Any other exception is logged and rethrown with a bare throw, which keeps its
                // original stack trace. The PosControlException handler has to stay above this one
                // because it catches the more specific type.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }


        /// <summary>
        /// Builds the session context for ConsumerID and registers it with AddSession as the last
        /// step, so registration is reached only after channel creation, handler wiring and
        /// configuration have all succeeded.
        /// </summary>
        public virtual void OpenSession(string ConsumerID, string EndpointAddress)
        {
            try
            {
                CheckScannerEvent eventSinkChan = null;

                // With a null EndpointAddress the session gets no event callback channel, and
                // eventSinkChan is passed to CreateSessionContext as null.
                if (EndpointAddress != null)
                {
                    // The first argument names a client endpoint configuration, so the callback's
                    // binding and contract settings come from the application configuration under
                    // that name. Only the address comes from the caller.
                    ChannelFactory<CheckScannerEvent> factory = new ChannelFactory<CheckScannerEvent>("CheckScannerEventPort", new EndpointAddress(EndpointAddress));
                    eventSinkChan = factory.CreateChannel();
                }

                ISessionContext sessionContext = CreateSessionContext(ConsumerID, eventSinkChan);
                // The five service event handlers are attached before the context is registered,
                // so it is fully wired when AddSession makes it available under ConsumerID.
                sessionContext.ServiceDirectIOEvent += SessionContext_ServiceDirectIOEvent;
                sessionContext.ServiceDataEvent += SessionContext_ServiceDataEvent;
                sessionContext.ServiceErrorEvent += SessionContext_ServiceErrorEvent;
                sessionContext.ServiceOutputCompleteEvent += SessionContext_ServiceOutputCompleteEvent;
                sessionContext.ServiceStatusUpdateEvent += SessionContext_ServiceStatusUpdateEvent;

                // OperationContext.Current is only set while a WCF operation is executing, so this
                // code must run inside a service call. The loop picks the host endpoint whose
                // address equals the one this request arrived on, which lets each endpoint carry
                // its own device settings.
                foreach (ServiceEndpoint endpoint in OperationContext.Current.Host.Description.Endpoints)
                {
                    if (endpoint.Address.Equals(OperationContext.Current.Channel.LocalAddress))
                    {
                        // If no endpoint matches, or the matching one has no ConfigDeviceBehavior,
                        // the context keeps whatever values CreateSessionContext gave it. If
                        // several endpoints match, the values from the last one win.
                        var cfg = endpoint.Behaviors.Find<ConfigDeviceBehavior>();

                        if (cfg != null)
                        {
                            sessionContext.DeviceName = cfg.deviceName;
                            // DeviceName, ProviderSessionTimeout and CodePageConversion are copied
                            // as configured. Unlike the two event timeouts below, the session
                            // timeout is not scaled.
                            sessionContext.ProviderSessionTimeout = cfg.providerSessionTimeout;
                            // Positive timeouts are multiplied by 1000 before they are stored,
                            // while zero and negative values pass through unscaled. For example, 5
                            // becomes 5000, 0 stays 0 and -1 stays -1.
                            sessionContext.EventPollingTimeout = cfg.eventPollingTimeout > 0 ? cfg.eventPollingTimeout * 1000 : cfg.eventPollingTimeout;
                            sessionContext.EventResponseTimeout = cfg.eventResponseTimeout > 0 ? cfg.eventResponseTimeout * 1000 : cfg.eventResponseTimeout;
                            sessionContext.CodePageConversion = cfg.codePageConversion;
                        }
                    }
                }

                // Registration is keyed by the caller's ConsumerID, which every later operation
                // uses to find this context again.
                AddSession(ConsumerID, sessionContext);
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                var fault = new UnifiedPOS.CheckScanner.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Runs InitializeDevice for an already opened session on that session's device thread. The
        /// session lookup happens on the calling thread before any work is handed to the device
        /// thread.
        /// </summary>
        public virtual void OpenDevice(string ConsumerID)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    InitializeDevice(sessionContext);
                });
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                var fault = new UnifiedPOS.CheckScanner.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Runs DisposeDevice on the session's device thread. The session context itself stays
        /// registered until CloseSession removes it.
        /// </summary>
        public virtual void CloseDevice(string ConsumerID)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    DisposeDevice(sessionContext);
                });
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                var fault = new UnifiedPOS.CheckScanner.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }


        public virtual void CloseSession(string ConsumerID)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                // Resources are freed before the context is removed. If CloseSessionResources
                // throws, RemoveSessionContext is skipped and the session stays registered under
                // ConsumerID.
                CloseSessionResources(sessionContext);

                RemoveSessionContext(ConsumerID);
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                var fault = new UnifiedPOS.CheckScanner.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }


        /// <summary>
        /// This and the device methods after it share one pattern. Each looks up the session on the
        /// calling thread, runs a single ConcretizationDevice call on the session's device thread,
        /// and maps a PosControlException into a UposException fault.
        /// </summary>
        public virtual void ClearInput(string ConsumerID)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).ClearInput();
                });
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                var fault = new UnifiedPOS.CheckScanner.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Forwards the device's ClearInputProperties with no arguments and no result.
        /// </summary>
        public virtual void ClearInputProperties(string ConsumerID)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).ClearInputProperties();
                });
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                var fault = new UnifiedPOS.CheckScanner.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Timeout is passed to the device unchanged, with no range check here.
        /// </summary>
        public virtual void BeginInsertion(string ConsumerID, int Timeout)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).BeginInsertion(Timeout);
                });
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                var fault = new UnifiedPOS.CheckScanner.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Timeout is forwarded as given, as in BeginInsertion.
        /// </summary>
        public virtual void BeginRemoval(string ConsumerID, int Timeout)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).BeginRemoval(Timeout);
                });
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                var fault = new UnifiedPOS.CheckScanner.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// By is a contract enum. The Convert indexer maps it to the POS for .NET CheckImageClear,
        /// and the cast requires the mapped value to be that enum or its underlying integer type.
        /// </summary>
        public virtual void ClearImage(string ConsumerID, UnifiedPOS.CheckScanner.V1_4.CheckImageClear By)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).ClearImage((CheckImageClear)Convert[By]);
                });
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                var fault = new UnifiedPOS.CheckScanner.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// The crop area ID and the X, Y, CX, CY rectangle are forwarded unchanged, with no range
        /// checks in this method.
        /// </summary>
        public virtual void DefineCropArea(string ConsumerID, int CropAreaID, int X, int Y, int CX, int CY)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).DefineCropArea(CropAreaID, X, Y, CX, CY);
                });
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                var fault = new UnifiedPOS.CheckScanner.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Ends the insertion started by BeginInsertion, on the same session's device thread.
        /// </summary>
        public virtual void EndInsertion(string ConsumerID)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).EndInsertion();
                });
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                var fault = new UnifiedPOS.CheckScanner.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Ends the removal started by BeginRemoval, on the same session's device thread.
        /// </summary>
        public virtual void EndRemoval(string ConsumerID)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).EndRemoval();
                });
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                var fault = new UnifiedPOS.CheckScanner.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// CropAreaID is forwarded unchanged to the device's RetrieveImage.
        /// </summary>
        public virtual void RetrieveImage(string ConsumerID, int CropAreaID)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).RetrieveImage(CropAreaID);
                });
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                var fault = new UnifiedPOS.CheckScanner.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// By is mapped through Convert into the POS for .NET CheckImageLocate. The cast requires
        /// the mapped value to be that enum or its underlying integer type.
        /// </summary>
        public virtual void RetrieveMemory(string ConsumerID, UnifiedPOS.CheckScanner.V1_4.CheckImageLocate By)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).RetrieveMemory((CheckImageLocate)Convert[By]);
                });
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                var fault = new UnifiedPOS.CheckScanner.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// CropAreaID is forwarded unchanged to the device's StoreImage.
        /// </summary>
        public virtual void StoreImage(string ConsumerID, int CropAreaID)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).StoreImage(CropAreaID);
                });
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                var fault = new UnifiedPOS.CheckScanner.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// The health check runs on the session's device thread, like the other device calls.
        /// </summary>
        public virtual void CheckHealth(string ConsumerID, UnifiedPOS.CheckScanner.V1_4.HealthCheckLevel Level)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);

                // Convert maps the level into HealthCheckLevel.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).CheckHealth((HealthCheckLevel)Convert[Level]);
                });
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                var fault = new UnifiedPOS.CheckScanner.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// A successful Claim sets the device's Claimed flag, which is what
        /// GetEncryptedClaimedConsumerID scans for.
        /// </summary>
        public virtual void Claim(string ConsumerID, int Timeout)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    ConcretizationDevice(sessionContext.Device).Claim(Timeout);
                });
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                var fault = new UnifiedPOS.CheckScanner.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Forwards a DirectIO command whose object payload travels over the contract as a string.
        /// Obj must be a string or null, or the cast inside the delegate throws
        /// InvalidCastException. The same holds for the object the device returns.
        /// </summary>
        public virtual UnifiedPOS.CheckScanner.V1_4.DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj)
        {
            try
            {
                // res is replaced inside the delegate. Reading res.Data and res.Object below
                // relies on the delegate having completed when ExecuteOnWorkerThread returns.
                var res = new Microsoft.PointOfService.DirectIOData();
                var sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // The incoming string is converted using the session's IsLegacySO and
                    // CodePageConversion values. The reply is converted back with the same two
                    // values, so both directions use the same settings.
                    var innerObj = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)Obj);

                    res = ConcretizationDevice(sessionContext.Device).DirectIO(Command, Data, innerObj);
                });

                // Data is returned exactly as the device produced it; only the object goes through
                // ConvertStringToARTSBinary.
                return new UnifiedPOS.CheckScanner.V1_4.DirectIOData() { Data = res.Data, Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)res.Object) } ;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                var fault = new UnifiedPOS.CheckScanner.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Releases the device with events frozen, and puts the event state back afterwards whether
        /// or not Release succeeds.
        /// </summary>
        public virtual void Release(string ConsumerID)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // The current FreezeEvents value is saved so that the caller's own setting,
                    // true or false, is restored at the end.
                    var freezeEvents = ConcretizationDevice(sessionContext.Device).FreezeEvents;
                    // With FreezeEvents true the device holds new events.
                    // WaitForEventHandlerReturned is called next, before Release runs.
                    ConcretizationDevice(sessionContext.Device).FreezeEvents = true;

                    WaitForEventHandlerReturned(sessionContext);
                    // The finally block runs even when Release throws, so
                    // StartProcessingDeviceEvents and the flag restore happen on both paths. The
                    // exception then still reaches the handlers below.
                    try
                    {
                        ConcretizationDevice(sessionContext.Device).Release();
                    }
                    finally
                    {
                        StartProcessingDeviceEvents(sessionContext);

                        // The saved flag is restored last, so events the caller had frozen before
                        // Release stay frozen afterwards.
                        ConcretizationDevice(sessionContext.Device).FreezeEvents = freezeEvents;
                    }
                });
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                var fault = new UnifiedPOS.CheckScanner.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.CheckScanner.V1_4.ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.CheckScanner.V1_4.UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
    }
}
