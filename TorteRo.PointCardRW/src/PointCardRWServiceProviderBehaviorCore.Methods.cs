/*
 * Exposes point card reader/writer operations as a WCF service and forwards each call to a
 * Microsoft.PointOfService device held in a session keyed by consumer ID. OpenSession creates and
 * registers the session, optionally with an event callback channel, and copies device settings
 * from the endpoint's configuration. OpenDevice then opens the device and stores it in
 * session.Device, which every later operation reads. Each operation looks up its session, runs the
 * device call inside session.DeviceThread.ExecuteOnWorkerThread, and turns a PosControlException
 * into a FaultException<UposException>; any other exception is logged and rethrown. String
 * payloads are converted between wire form and device strings using the session's IsLegacySO and
 * CodePageConversion settings.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Versioning;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using Microsoft.PointOfService;
using UposEvent = UnifiedPOS.PointCardRWEvents.V1_4;
using UnifiedPOS.PointCardRW.V1_4;
using ErrorCode = UnifiedPOS.PointCardRW.V1_4.ErrorCode;
using PointCardAreas = UnifiedPOS.PointCardRW.V1_4.PointCardAreas;
using Rotation = UnifiedPOS.PointCardRW.V1_4.Rotation;
using HealthCheckLevel = UnifiedPOS.PointCardRW.V1_4.HealthCheckLevel;
using DirectIOData = UnifiedPOS.PointCardRW.V1_4.DirectIOData;
using TorteRo.Common;

namespace TorteRo.PointCardRW
{
    #region Behavior Classes

    #region ServiceBehavior

    public partial class PointCardRWServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.PointCardRW.V1_4.PointCardRW, IDisposable
    {
        /// <summary>
        /// Scans all sessions and returns the encrypted consumer ID of the first session whose
        /// device reports Claimed, or null if there is none. Each device's Claimed flag is read
        /// inside that session's own ExecuteOnWorkerThread call rather than on the calling thread.
        /// </summary>
        public virtual string GetEncryptedClaimedConsumerID()
        {
            try
            {
                // GetAllSessionIDs supplies the IDs to scan, and the same collection is walked
                // again on each restart.
                var consumerIDs = GetAllSessionIDs();
                string claimedConsumerID = null;
                // Holds the IDs whose query raised InvalidOperationException, so a restarted pass
                // skips them; this is what bounds the number of restarts.
                var failedIDs = new HashSet<string>();
                // The whole scan is restarted from the first session whenever an
                // InvalidOperationException escapes the inner try. A foreach over a collection
                // that changed while it was being walked raises that exception. A session that
                // raised it is not queried again, so the loop ends once a pass completes without
                // a new one.
                while (true)
                {
                    var restart = false;
                    foreach (var consumerID in consumerIDs)
                    {
                        // Skipping here rather than inside the try means a recorded ID is never
                        // looked up again.
                        if (failedIDs.Contains(consumerID)) continue;
                        try
                        {
                            // Once a claimed consumer is found, this break ends the foreach with
                            // restart still false, so the outer loop ends as well. Because
                            // claimedConsumerID survives a restart, a pass that starts with a
                            // value already set ends at its first iteration.
                            if (claimedConsumerID != null) break;

                            // The lambda writes claimedConsumerID, which is read by the check
                            // above on the next iteration and by the return statement.
                            var session = GetSessionContext(consumerID);
                            session.DeviceThread.ExecuteOnWorkerThread(() =>
                            {
                                if (ConcretizationDevice(session.Device).Claimed)
                                {
                                    claimedConsumerID = consumerID;
                                }
                            });
                        }
                        catch (KeyNotFoundException)
                        {
                            // noop
                        }
                        catch (InvalidOperationException)
                        {
                            // Unlike the other caught exceptions, this one does more than move on
                            // to the next ID: the ID is recorded and the whole scan starts again
                            // from the first session. A KeyNotFoundException, a
                            // PosControlException or a FaultException<UposException> only skips
                            // the current ID, and that ID can be queried again on a later pass.
                            failedIDs.Add(consumerID);
                            restart = true;
                            break;
                        }
                        catch (Microsoft.PointOfService.PosControlException)
                        {
                            // noop
                        }
                        catch (FaultException<UposException>)
                        {
                        }
                    }
                    // A restart re-enters the while loop and begins a fresh foreach. Any other way
                    // out of the foreach, whether the walk completed or a claimed ID was found,
                    // leaves the loop.
                    if (restart) continue;
                    break;
                }

                // With no sessions, or with no claimed device, the result is null and
                // EncryptConsumerID is not called.
                return claimedConsumerID != null ? EncryptConsumerID(claimedConsumerID) : null;
            }
            catch (PosControlException exception)
            {
                // The PosControlException is logged and turned into a SOAP fault. Its ErrorCode is
                // mapped through the Convert indexer to the service's ErrorCode enum,
                // ErrorCodeExtended is copied unchanged, and the exception message becomes the
                // fault reason. Every operation below repeats this same mapping.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                var fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[exception.ErrorCode];
                fault.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, exception.Message);
            }
            catch (System.Exception exception)
            {
                // Any other exception is logged and rethrown with a bare throw, so its original
                // stack trace is kept.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }

        /// <summary>
        /// Builds the session for ConsumerID, subscribes this class's handlers to the session's
        /// five service events and fills in device settings from the endpoint the request arrived
        /// on. The session is registered with AddSession only after all of these steps.
        /// </summary>
        public virtual void OpenSession(string ConsumerID, string EndpointAddress)
        {
            try
            {
                UposEvent.PointCardRWEvent uposEvent = null;
                // A null EndpointAddress leaves uposEvent null, so the session is created without
                // an event callback channel. Otherwise a client channel is built from the endpoint
                // configuration named "PointCardRWEventPort", pointed at the address the consumer
                // supplied.
                if (EndpointAddress != null)
                {
                    var eventFactory = new ChannelFactory<UposEvent.PointCardRWEvent>("PointCardRWEventPort", new EndpointAddress(EndpointAddress));
                    uposEvent = eventFactory.CreateChannel();
                }
                var session = CreateSessionContext(ConsumerID, uposEvent);
                // These five subscriptions connect the session's service-side events to the
                // SessionContext_* handlers of this class.
                session.ServiceDirectIOEvent += new EventHandler<DirectIOEventArgs>(SessionContext_ServiceDirectIOEvent);
                session.ServiceDataEvent += new EventHandler<DataEventArgs>(SessionContext_ServiceDataEvent);
                session.ServiceErrorEvent += new EventHandler<DeviceErrorEventArgs>(SessionContext_ServiceErrorEvent);
                session.ServiceOutputCompleteEvent += new EventHandler<OutputCompleteEventArgs>(SessionContext_ServiceOutputCompleteEvent);
                session.ServiceStatusUpdateEvent += new EventHandler<StatusUpdateEventArgs>(SessionContext_ServiceStatusUpdateEvent);

                // Each endpoint of the current service host is compared with the local address of
                // the channel that carried this request, so the settings come from the endpoint
                // the client actually called. If no endpoint matches, or the match has no
                // ConfigDeviceBehavior, the session keeps whatever values CreateSessionContext
                // gave it.
                foreach (var ep in OperationContext.Current.Host.Description.Endpoints)
                {
                    if (ep.Address.Equals(OperationContext.Current.Channel.LocalAddress))
                    {
                        var posBehavior = ep.Behaviors.Find<ConfigDeviceBehavior>();
                        if (posBehavior != null)
                        {
                            session.DeviceName = posBehavior.deviceName;
                            session.ProviderSessionTimeout = posBehavior.providerSessionTimeout;
                            // Configured timeouts are multiplied by 1000 only when they are
                            // positive. For example, 30 becomes 30000, while 0 and negative values
                            // such as -1 pass through unchanged.
                            session.EventPollingTimeout = posBehavior.eventPollingTimeout > 0 ? posBehavior.eventPollingTimeout * 1000 : posBehavior.eventPollingTimeout;
                            session.EventResponseTimeout = posBehavior.eventResponseTimeout > 0 ? posBehavior.eventResponseTimeout * 1000 : posBehavior.eventResponseTimeout;
                            session.CodePageConversion = posBehavior.codePageConversion;
                        }
                    }
                }

                // Because registration comes last, an exception in any earlier step means
                // AddSession is never reached for this ConsumerID.
                AddSession(ConsumerID, session);
            }
            catch (PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                var fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[exception.ErrorCode];
                fault.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, exception.Message);
            }
            catch (System.Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }

        /// <summary>
        /// Opens the device on the session's worker thread, using the DeviceName that OpenSession
        /// copied from the endpoint configuration.
        /// </summary>
        public virtual void OpenDevice(string ConsumerID)
        {
            try
            {
                var session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    try
                    {
                        var deviceName = session.DeviceName;

                        // session.Device is read right after OpenDeviceInSessionContext.
                        // ConcretizationDevice gives the PointCardRW-typed view whose events and
                        // methods are used here.
                        OpenDeviceInSessionContext(session, DeviceType.PointCardRW, deviceName);
                        var pcrw = ConcretizationDevice(session.Device);
                        // The device's five events are wired to the session's handlers before Open
                        // is called, so events raised from Open onward already reach the session.
                        pcrw.StatusUpdateEvent += session.DeviceStatusUpdateEventHandler;
                        pcrw.DirectIOEvent += session.DeviceDirectIOEventHandler;
                        pcrw.DataEvent += session.DeviceDataEventHandler;
                        pcrw.ErrorEvent += session.DeviceErrorEventHandler;
                        pcrw.OutputCompleteEvent += session.DeviceOutputCompleteEventHandler;

                        // The concretized reference is stored back so later operations find it
                        // through session.Device.
                        session.Device = pcrw;

                        pcrw.Open();
                    }
                    catch(Exception e)
                    {
                        // On any failure the device is disposed and session.Device is set to null
                        // before the exception is rethrown to the outer catch blocks. Later calls
                        // on this session therefore do not see a half-opened device.
                        DisposeDevice(session);
                        session.Device = null;
                        throw e;
                    }
                });
            }
            catch (PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                var fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[exception.ErrorCode];
                fault.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, exception.Message);
            }
            catch (System.Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }

        /// <summary>
        /// Disposes the session's device on its worker thread. The session itself stays registered
        /// until CloseSession is called.
        /// </summary>
        public virtual void CloseDevice(string ConsumerID)
        {
            try
            {
                var session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    DisposeDevice(session);
                });
            }
            catch (PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                var fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[exception.ErrorCode];
                fault.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, exception.Message);
            }
            catch (System.Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }

        /// <summary>
        /// Session resources are freed before the session is removed. If CloseSessionResources
        /// throws, RemoveSessionContext is not reached and the session stays registered under
        /// ConsumerID.
        /// </summary>
        public virtual void CloseSession(string ConsumerID)
        {
            try
            {
                var session = GetSessionContext(ConsumerID);
                CloseSessionResources(session);
                RemoveSessionContext(ConsumerID);
            }
            catch (PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                var fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[exception.ErrorCode];
                fault.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, exception.Message);
            }
            catch (System.Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }

        /// <summary>
        /// Like the operations below it, this method finds the session, takes session.Device as a
        /// point card device and calls the matching device method on the worker thread.
        /// </summary>
        public virtual void ClearInput(string ConsumerID)
        {
            try
            {
                var session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var pcrw = ConcretizationDevice(session.Device);
                    pcrw.ClearInput();
                });
              }
            catch (PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                var fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[exception.ErrorCode];
                fault.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, exception.Message);
            }
            catch (System.Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }

        /// <summary>
        /// Forwards ClearInputProperties to the device. No arguments are involved, and error
        /// mapping is the same as in the other operations.
        /// </summary>
        public virtual void ClearInputProperties(string ConsumerID)
        {
            try
            {
                var session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var pcrw = ConcretizationDevice(session.Device);
                    pcrw.ClearInputProperties();
                });
              }
            catch (PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                var fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[exception.ErrorCode];
                fault.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, exception.Message);
            }
            catch (System.Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }

        /// <summary>
        /// Forwards ClearOutput to the device on the session's worker thread.
        /// </summary>
        public virtual void ClearOutput(string ConsumerID)
        {
            try
            {
                var session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var pcrw = ConcretizationDevice(session.Device);
                    pcrw.ClearOutput();
                });
               }
            catch (PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                var fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[exception.ErrorCode];
                fault.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, exception.Message);
            }
            catch (System.Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }

        /// <summary>
        /// Timeout is passed to the device unchanged, with no unit conversion or range check here.
        /// </summary>
        public virtual void BeginInsertion(string ConsumerID, int Timeout)
        {
            try
            {
                var session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var pcrw = ConcretizationDevice(session.Device);
                    pcrw.BeginInsertion(Timeout);
                });
             }
            catch (PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                var fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[exception.ErrorCode];
                fault.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, exception.Message);
            }
            catch (System.Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }

        /// <summary>
        /// Same as BeginInsertion: Timeout goes to the device's BeginRemoval unchanged.
        /// </summary>
        public virtual void BeginRemoval(string ConsumerID, int Timeout)
        {
            try
            {
                var session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var pcrw = ConcretizationDevice(session.Device);
                    pcrw.BeginRemoval(Timeout);
                });
            }
            catch (PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                var fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[exception.ErrorCode];
                fault.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, exception.Message);
            }
            catch (System.Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }

        /// <summary>
        /// Forwards CleanCard to the device. Failures reach the caller only through the shared
        /// catch blocks.
        /// </summary>
        public virtual void CleanCard(string ConsumerID)
        {
            try
            {
                var session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var pcrw = ConcretizationDevice(session.Device);
                    pcrw.CleanCard();
                });
                }
            catch (PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                var fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[exception.ErrorCode];
                fault.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, exception.Message);
            }
            catch (System.Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }
             
        /// <summary>
        /// Kind is mapped from the service's PointCardAreas to
        /// Microsoft.PointOfService.PointCardAreas through the Convert indexer. Positions and sizes
        /// are passed unchanged.
        /// </summary>
        public virtual void ClearPrintWrite(string ConsumerID, PointCardAreas Kind, int HPosition, int VPosition, int Width, int Height)
        {
            try
            {
                var session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var pcrw = ConcretizationDevice(session.Device);
                    pcrw.ClearPrintWrite((Microsoft.PointOfService.PointCardAreas)Convert[Kind], HPosition, VPosition, Width, Height);
                });
             }
            catch (PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                var fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[exception.ErrorCode];
                fault.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, exception.Message);
            }
            catch (System.Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }

        public virtual void PrintWrite(string ConsumerID, PointCardAreas Kind, int HPosition, int VPosition, string Data)
        {
            try
            {
                var session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // Data is first decoded from its wire form with ConvertARTSBinaryToString,
                    // using the session's IsLegacySO and CodePageConversion settings.
                    // ProcessEscapeSequence is then applied before the device receives the string.
                    // Both steps run on the worker thread, inside the same call as the device
                    // write.
                    var tdata = ConvertARTSBinaryToString(session.IsLegacySO, session.CodePageConversion, Data);
                              
                    var pcrw = ConcretizationDevice(session.Device);
                    pcrw.PrintWrite((Microsoft.PointOfService.PointCardAreas)Convert[Kind], HPosition, VPosition, ProcessEscapeSequence(tdata));
                });
            }
            catch (PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                var fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[exception.ErrorCode];
                fault.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, exception.Message);
            }
            catch (System.Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }

        /// <summary>
        /// The requested Rotation is mapped to the Microsoft.PointOfService Rotation enum through
        /// the Convert indexer before it is passed on.
        /// </summary>
        public virtual void RotatePrint(string ConsumerID, Rotation Rotation)
        {
            try
            {
                var session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var pcrw = ConcretizationDevice(session.Device);
                    pcrw.RotatePrint((Microsoft.PointOfService.Rotation)Convert[Rotation]);
                });
            }
            catch (PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                var fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[exception.ErrorCode];
                fault.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, exception.Message);
            }
            catch (System.Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }

        public virtual void ValidateData(string ConsumerID, string Data)
        {
            try
            {
                var session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // The same decoding and escape processing as PrintWrite is applied, so
                    // validation sees exactly the string a PrintWrite with the same Data would
                    // send.
                    var tdata = ConvertARTSBinaryToString(session.IsLegacySO, session.CodePageConversion, Data);
                    
                    var pcrw = ConcretizationDevice(session.Device);
                    pcrw.ValidateData(ProcessEscapeSequence(tdata));
                });
            }
            catch (PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                var fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[exception.ErrorCode];
                fault.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, exception.Message);
            }
            catch (System.Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }

        /// <summary>
        /// Forwards EndInsertion to the device on the worker thread.
        /// </summary>
        public virtual void EndInsertion(string ConsumerID)
        {
            try
            {
                var session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var pcrw = ConcretizationDevice(session.Device);
                    pcrw.EndInsertion();
                });
              }
            catch (PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                var fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[exception.ErrorCode];
                fault.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, exception.Message);
            }
            catch (System.Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }

        /// <summary>
        /// Forwards EndRemoval to the device on the worker thread.
        /// </summary>
        public virtual void EndRemoval(string ConsumerID)
        {
            try
            {
                var session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var pcrw = ConcretizationDevice(session.Device);
                    pcrw.EndRemoval();
                });
            }
            catch (PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                var fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[exception.ErrorCode];
                fault.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, exception.Message);
            }
            catch (System.Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }

        /// <summary>
        /// Level is mapped to Microsoft.PointOfService.HealthCheckLevel through the Convert indexer
        /// before CheckHealth runs on the device.
        /// </summary>
        public virtual void CheckHealth(string ConsumerID, HealthCheckLevel Level)
        {
            try
            {
                var session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var pcrw = ConcretizationDevice(session.Device);
                    pcrw.CheckHealth((Microsoft.PointOfService.HealthCheckLevel)Convert[Level]);
                });
           }
            catch (PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                var fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[exception.ErrorCode];
                fault.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, exception.Message);
            }
            catch (System.Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }

        /// <summary>
        /// Claims the device of this session with the caller's Timeout.
        /// GetEncryptedClaimedConsumerID later finds this session through the device's Claimed
        /// flag.
        /// </summary>
        public virtual void Claim(string ConsumerID, int Timeout)
        {
            try
            {
                var session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    var pcrw = ConcretizationDevice(session.Device);
                    pcrw.Claim(Timeout);
                });
            }
            catch (PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                var fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[exception.ErrorCode];
                fault.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, exception.Message);
            }
            catch (System.Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }

        /// <summary>
        /// Sends a DirectIO command and returns the device's reply converted back to wire form. Obj
        /// must be a string or null: a cast of any other type throws InvalidCastException inside
        /// the lambda.
        /// </summary>
        public virtual DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj)
        {
            DirectIOData rData = null;
            try
            {
                // pdata is declared outside the lambda so the device's reply written inside it can
                // be read after ExecuteOnWorkerThread returns.
                Microsoft.PointOfService.DirectIOData pdata = default(Microsoft.PointOfService.DirectIOData);

                var session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    string inputdata = (string)Obj;
                    // The input string is decoded with the session's IsLegacySO and
                    // CodePageConversion settings before the device sees it. Command and Data are
                    // passed through unchanged.
                    string eData = ConvertARTSBinaryToString(session.IsLegacySO, session.CodePageConversion, inputdata);

                    var pcrw = ConcretizationDevice(session.Device);
                    pdata = pcrw.DirectIO(Command, Data, eData);
                });

                // Data is copied as is, while the reply's Object is cast to string and encoded
                // back with ConvertStringToARTSBinary using the same session settings. This step
                // runs on the calling thread, not on the worker thread.
                rData = new DirectIOData() { Data = pdata.Data, Obj = ConvertStringToARTSBinary(session.IsLegacySO, session.CodePageConversion, (string)pdata.Object) };
            }
            catch (PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                var fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[exception.ErrorCode];
                fault.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, exception.Message);
            }
            catch (System.Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
            // rData is returned only when no exception escaped; every failure path above throws
            // instead.
            return rData;
        }

        public virtual void Release(string ConsumerID)
        {
            try
            {
                var session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    // The current FreezeEvents value is saved so the finally block can put it back
                    // after the release sequence.
                    var FreezeEvents = ConcretizationDevice(session.Device).FreezeEvents;
                    // Events are frozen while resources are released, so device events are not
                    // delivered in the middle of the release sequence. The saved value is put
                    // back even if Release throws.
                    ConcretizationDevice(session.Device).FreezeEvents = true;
                    // WaitForEventHandlerReturned runs after events are frozen and before Release
                    // is called.
                    WaitForEventHandlerReturned(session);
                    try
                    {
                        ConcretizationDevice(session.Device).Release();
                        // DeleteAsyncTemporaryFiles runs only if Release returned normally; if
                        // Release throws, the finally block still restores FreezeEvents.
                        DeleteAsyncTemporaryFiles(session);
                    }
                    finally
                    {
                        ConcretizationDevice(session.Device).FreezeEvents = FreezeEvents;
                    }
                });
            }
            catch (PosControlException exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                var fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[exception.ErrorCode];
                fault.ErrorCodeExtended = exception.ErrorCodeExtended;
                throw new FaultException<UposException>(fault, exception.Message);
            }
            catch (System.Exception exception)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), exception);
                throw;
            }
        }
    }
    #endregion
         
    #endregion
}
