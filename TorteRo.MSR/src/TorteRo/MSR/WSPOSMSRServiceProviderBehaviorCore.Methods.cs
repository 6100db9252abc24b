/*
 * Exposes a magnetic stripe reader as WCF service operations by forwarding each call, keyed by a
 * ConsumerID, to a Microsoft.PointOfService Msr device stored in that consumer's session context.
 * Each device access written here runs as a delegate through the session's
 * DeviceThread.ExecuteOnWorkerThread, and getters carry their result back in a local captured by
 * that delegate. A session is set up by OpenSession (context, event subscriptions, endpoint
 * settings), then OpenDevice creates and opens the device by its configured name, and CloseDevice
 * and CloseSession tear it down. A library PosControlException becomes a
 * FaultException<UposException> carrying a mapped error code, while any other exception is logged
 * and rethrown unchanged. GetEncryptedClaimedConsumerID scans every session to find the one whose
 * device is claimed.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Reflection;
using Microsoft.PointOfService;
using UnifiedPOS.MSR.V1_4;
using TorteRo.Common;

namespace TorteRo.MSR
{
    public partial class MSRServiceProviderBehaviorCore
    {
        #region MSR implementetion members

        #region DeviceEnabled

        /// <summary>
        /// Writes DeviceEnabled on the consumer's device. The new value is captured by the
        /// anonymous delegate and assigned on the session's worker thread, not on the thread that
        /// carries the WCF call.
        /// </summary>
        public virtual void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled)
        {
            try
            {
                // GetSessionContext sits inside the try, so anything it throws for this ConsumerID
                // goes through one of the catch blocks below and is logged before it leaves the
                // method.
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);

                // ConcretizationDevice yields the Msr instance, as SetEventRequestProperties
                // shows, and the cast to PosCommon reaches the properties that all UnifiedPOS
                // devices share.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ((PosCommon)(ConcretizationDevice(sessionContext.Device))).DeviceEnabled = DeviceEnabled;
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                // A library error is logged with the current method and then rebuilt as the
                // contract's UposException, so WCF can return it to the client as a typed fault
                // instead of a generic one.
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);

                UnifiedPOS.MSR.V1_4.UposException pe = new UnifiedPOS.MSR.V1_4.UposException();
                // Convert maps the library ErrorCode onto the contract's ErrorCode enum. The
                // extended code is copied unchanged, and the original message becomes the fault
                // reason.
                pe.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[ex.ErrorCode];
                pe.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UnifiedPOS.MSR.V1_4.UposException>(pe, ex.Message);
            }
            catch (Exception ex)
            {
                // Any other exception is logged and rethrown with a bare throw, which keeps its
                // stack trace. It reaches WCF untranslated, with no UposException attached.
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        #endregion

        #region FreezeEvents

        /// <summary>
        /// Reads FreezeEvents. The local starts at false and is assigned inside the delegate, and
        /// that captured local is the only way the device value leaves the worker-thread call.
        /// </summary>
        public virtual bool GetFreezeEvents(string ConsumerID)
        {
            try
            {
                bool value = default(bool);
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ((Microsoft.PointOfService.PosCommon)(ConcretizationDevice(sessionContext.Device))).FreezeEvents;
                });
                // The value read on the worker thread is returned here, after
                // ExecuteOnWorkerThread has come back.
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.MSR.V1_4.UposException pe = new UnifiedPOS.MSR.V1_4.UposException();
                pe.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[ex.ErrorCode];
                pe.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UnifiedPOS.MSR.V1_4.UposException>(pe, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Writes FreezeEvents on the worker thread. Its error handling is the same two-step
        /// pattern used in SetDeviceEnabled.
        /// </summary>
        public virtual void SetFreezeEvents(string ConsumerID, bool FreezeEvents)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ((Microsoft.PointOfService.PosCommon)(ConcretizationDevice(sessionContext.Device))).FreezeEvents = FreezeEvents;
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);

                UnifiedPOS.MSR.V1_4.UposException pe = new UnifiedPOS.MSR.V1_4.UposException();
                pe.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[ex.ErrorCode];
                pe.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UnifiedPOS.MSR.V1_4.UposException>(pe, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        #endregion

        #region PowerNotify

        /// <summary>
        /// Reads PowerNotify. Convert turns the library's PowerNotification into the contract enum
        /// inside the delegate, so the conversion also runs on the worker thread.
        /// </summary>
        public virtual UnifiedPOS.MSR.V1_4.PowerNotification GetPowerNotify(string ConsumerID)
        {
            try
            {
                UnifiedPOS.MSR.V1_4.PowerNotification value = default(UnifiedPOS.MSR.V1_4.PowerNotification);
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // A cast straight from one enum to the other would only copy the numeric
                    // value, whereas Convert maps each value by meaning.
                    value = (UnifiedPOS.MSR.V1_4.PowerNotification)Convert[((Microsoft.PointOfService.PosCommon)(ConcretizationDevice(sessionContext.Device))).PowerNotify];
                });
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.MSR.V1_4.UposException pe = new UnifiedPOS.MSR.V1_4.UposException();
                pe.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[ex.ErrorCode];
                pe.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UnifiedPOS.MSR.V1_4.UposException>(pe, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Writes PowerNotify, converting in the opposite direction from the getter: the contract
        /// value is mapped to Microsoft.PointOfService.PowerNotification before it is assigned.
        /// Convert is used both ways throughout this file.
        /// </summary>
        public virtual void SetPowerNotify(string ConsumerID, UnifiedPOS.MSR.V1_4.PowerNotification PowerNotify)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ((Microsoft.PointOfService.PosCommon)(ConcretizationDevice(sessionContext.Device))).PowerNotify = (Microsoft.PointOfService.PowerNotification)Convert[PowerNotify];
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);

                UnifiedPOS.MSR.V1_4.UposException pe = new UnifiedPOS.MSR.V1_4.UposException();
                pe.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[ex.ErrorCode];
                pe.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UnifiedPOS.MSR.V1_4.UposException>(pe, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Read-only. The device's PowerState is mapped to the contract enum in the same way as
        /// PowerNotify.
        /// </summary>
        public virtual UnifiedPOS.MSR.V1_4.PowerState GetPowerState(string ConsumerID)
        {
            try
            {
                UnifiedPOS.MSR.V1_4.PowerState value = default(UnifiedPOS.MSR.V1_4.PowerState);
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = (UnifiedPOS.MSR.V1_4.PowerState)Convert[((Microsoft.PointOfService.PosCommon)(ConcretizationDevice(sessionContext.Device))).PowerState];
                });
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.MSR.V1_4.UposException pe = new UnifiedPOS.MSR.V1_4.UposException();
                pe.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[ex.ErrorCode];
                pe.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UnifiedPOS.MSR.V1_4.UposException>(pe, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's control State, converted through Convert to the contract's
        /// ControlState.
        /// </summary>
        public virtual UnifiedPOS.MSR.V1_4.ControlState GetState(string ConsumerID)
        {
            try
            {
                UnifiedPOS.MSR.V1_4.ControlState value = default(UnifiedPOS.MSR.V1_4.ControlState);
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = (UnifiedPOS.MSR.V1_4.ControlState)Convert[((Microsoft.PointOfService.PosCommon)(ConcretizationDevice(sessionContext.Device))).State];
                });
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.MSR.V1_4.UposException pe = new UnifiedPOS.MSR.V1_4.UposException();
                pe.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[ex.ErrorCode];
                pe.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UnifiedPOS.MSR.V1_4.UposException>(pe, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        #endregion

        #region Caps

        /// <summary>
        /// A capability flag read straight from the device; a bool needs no enum conversion.
        /// </summary>
        public virtual bool GetCapCompareFirmwareVersion(string ConsumerID)
        {
            try
            {
                bool value = default(bool);
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ((Microsoft.PointOfService.PosCommon)(ConcretizationDevice(sessionContext.Device))).CapCompareFirmwareVersion;
                });
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.MSR.V1_4.UposException pe = new UnifiedPOS.MSR.V1_4.UposException();
                pe.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[ex.ErrorCode];
                pe.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UnifiedPOS.MSR.V1_4.UposException>(pe, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Same shape as GetCapCompareFirmwareVersion, reading CapUpdateFirmware instead.
        /// </summary>
        public virtual bool GetCapUpdateFirmware(string ConsumerID)
        {
            try
            {
                bool value = default(bool);
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ((Microsoft.PointOfService.PosCommon)(ConcretizationDevice(sessionContext.Device))).CapUpdateFirmware;
                });
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);

                UnifiedPOS.MSR.V1_4.UposException pe = new UnifiedPOS.MSR.V1_4.UposException();
                pe.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[ex.ErrorCode];
                pe.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UnifiedPOS.MSR.V1_4.UposException>(pe, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        #endregion

        #region Description & Version

        /// <summary>
        /// Unlike the other getters, this one returns the stored _deviceControlDescription field
        /// and never touches the device or its worker thread. GetSessionContext is still called,
        /// but its result is discarded. With no try/catch here, anything it throws is neither
        /// logged nor turned into a UposException.
        /// </summary>
        public virtual string GetDeviceControlDescription(string ConsumerID)
        {
            this.GetSessionContext(ConsumerID);
            return this._deviceControlDescription;
        }

        /// <summary>
        /// Same shape as GetDeviceControlDescription, returning the stored _deviceControlVersion
        /// without asking the device.
        /// </summary>
        public virtual UnifiedPOS.MSR.V1_4.UposVersion GetDeviceControlVersion(string ConsumerID)
        {
            this.GetSessionContext(ConsumerID);
            return this._deviceControlVersion;
        }

        /// <summary>
        /// The service object's description comes from the device on the worker thread. The local
        /// starts as null and is returned as null if the delegate does not assign it.
        /// </summary>
        public virtual string GetDeviceServiceDescription(string ConsumerID)
        {
            try
            {
                string value = null;
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ((Microsoft.PointOfService.PosCommon)(ConcretizationDevice(sessionContext.Device))).ServiceObjectDescription;
                });
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);

                UnifiedPOS.MSR.V1_4.UposException pe = new UnifiedPOS.MSR.V1_4.UposException();
                pe.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[ex.ErrorCode];
                pe.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UnifiedPOS.MSR.V1_4.UposException>(pe, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        public virtual UnifiedPOS.MSR.V1_4.UposVersion GetDeviceServiceVersion(string ConsumerID)
        {
            try
            {
                // Starts at 0.0.0, so a version is available to convert even before the device's
                // ServiceObjectVersion replaces it.
                Version value = new Version(0, 0, 0);
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ((Microsoft.PointOfService.PosCommon)(ConcretizationDevice(sessionContext.Device))).ServiceObjectVersion;
                });
                return new UnifiedPOS.MSR.V1_4.UposVersion() { Build = value.Build, Major = value.Major, Minor = value.Minor };
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);

                UnifiedPOS.MSR.V1_4.UposException pe = new UnifiedPOS.MSR.V1_4.UposException();
                pe.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[ex.ErrorCode];
                pe.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UnifiedPOS.MSR.V1_4.UposException>(pe, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the physical device's DeviceDescription, read on the worker thread. It follows
        /// the same null-initialised pattern as GetDeviceServiceDescription.
        /// </summary>
        public virtual string GetPhysicalDeviceDescription(string ConsumerID)
        {
            try
            {
                string value = null;
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ((Microsoft.PointOfService.PosCommon)(ConcretizationDevice(sessionContext.Device))).DeviceDescription;
                });
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.MSR.V1_4.UposException pe = new UnifiedPOS.MSR.V1_4.UposException();
                pe.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[ex.ErrorCode];
                pe.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UnifiedPOS.MSR.V1_4.UposException>(pe, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the physical DeviceName reported by the open device. This can differ from
        /// sessionContext.DeviceName, which is the configured lookup name used by OpenDevice.
        /// </summary>
        public virtual string GetPhysicalDeviceName(string ConsumerID)
        {
            try
            {
                string value = null;
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    value = ((Microsoft.PointOfService.PosCommon)(ConcretizationDevice(sessionContext.Device))).DeviceName;
                });
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.MSR.V1_4.UposException pe = new UnifiedPOS.MSR.V1_4.UposException();
                pe.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[ex.ErrorCode];
                pe.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UnifiedPOS.MSR.V1_4.UposException>(pe, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        #endregion

        #region EventRequestProperties

        /// <summary>
        /// Replaces the session's list of property names. Each name is checked against the device's
        /// runtime type by reflection before it is accepted.
        /// </summary>
        public void SetEventRequestProperties(String ConsumerID, UnifiedPOS.MSR.V1_4.PropertyNameList list)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);

                // A null list clears the setting directly, without touching the device or the
                // worker thread.
                if (list == null)
                {
                    sessionContext.EventRequestProperties = null;
                }
                else
                {
                    sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                    {
                        Microsoft.PointOfService.Msr device = this.ConcretizationDevice(sessionContext.Device);
                        // GetType gives the concrete service object class, so properties declared
                        // only on that class also pass the check. GetProperty with just a name
                        // finds public properties only and matches case-sensitively.
                        System.Type type = device.GetType();

                        // The old list is replaced before validation starts, so while the loop
                        // runs the session holds a partly built list.
                        sessionContext.EventRequestProperties = new List<string>();
                        // Names are kept in the given order, and a name that appears twice is
                        // added twice.
                        foreach (string pName in (List<string>)list)
                        {
                            PropertyInfo p = type.GetProperty(pName);
                            if (p == null)
                            {
                                // On the first unknown name the session's list becomes null,
                                // rather than staying partial or going back to the earlier list.
                                // For example, ["DeviceEnabled", "Foo"] ends with
                                // EventRequestProperties set to null, not ["DeviceEnabled"].
                                sessionContext.EventRequestProperties = null;
                                // This ArgumentException is not a PosControlException. If it
                                // surfaces from ExecuteOnWorkerThread, it takes the general catch
                                // below: it is logged and rethrown, not sent as a UposException
                                // fault.
                                throw new ArgumentException("Device does not have the specified property:" + pName);
                            }

                            sessionContext.EventRequestProperties.Add(pName);
                        }
                    });
                }
            }
            catch (PosControlException pex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), pex);
                UnifiedPOS.MSR.V1_4.UposException pe = new UnifiedPOS.MSR.V1_4.UposException();
                pe.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[pex.ErrorCode];
                pe.ErrorCodeExtended = pex.ErrorCodeExtended;

                throw new FaultException<UnifiedPOS.MSR.V1_4.UposException>(pe, pex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        #endregion

        #region Encrypted Claimed ConsumerID


        /// <summary>
        /// Takes no ConsumerID. It probes every session's device for Claimed and returns the first
        /// matching ConsumerID passed through EncryptConsumerID, or null when no probed device is
        /// claimed.
        /// </summary>
        public virtual string GetEncryptedClaimedConsumerID()
        {
            try
            {
                // The ID list is taken again before each restart. IDs whose probe already failed
                // with an InvalidOperationException are not probed again.
                ICollection<String> sessionIDs = this.GetAllSessionIDs();
                // Holds the IDs whose probe threw InvalidOperationException. It lives outside the
                // while loop, so it persists across restarts.
                List<string> failedIDs = new List<string>();

                // Also acts as the stop signal: once it is set, the scan ends.
                string claimedConsumerID = null;

                // Interruption occurs when the number of PosCommon objects is increasing.
                // The PosCommon objects to be increased are ignored. 
                // In such a case, the claimed nonSharable device cannot be obtained.
                while (true)
                {
                    // Set only by the InvalidOperationException branch. It decides whether the
                    // while loop runs again with a fresh ID list.
                    bool restart = false;

                    // Trace: with IDs [A, B, C], suppose B's probe throws
                    // InvalidOperationException. B is recorded, the foreach is left, and the list
                    // is fetched again, say as [A, B, C, D]. A is probed again, B is skipped, and
                    // C and D are probed; if C is claimed, "C" is encrypted and returned.
                    foreach (string id in sessionIDs)
                    {
                        try
                        {
                            // After a match, the next iteration leaves the foreach. Because
                            // restart is still false, the while loop ends as well, so the first
                            // claimed session in enumeration order wins.
                            if (!(claimedConsumerID == null))
                            {
                                break;
                            }

                            if (failedIDs.Contains(id))
                            {
                                continue;
                            }

                            // Each ID gets its own context, and its Claimed flag is read on that
                            // session's own worker thread.
                            TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(id);

                            sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                            {
                                if (((Microsoft.PointOfService.PosCommon)(ConcretizationDevice(sessionContext.Device))).Claimed)
                                {
                                    // Only a true Claimed sets the result. IDs whose devices are
                                    // not claimed leave it null, and the scan moves on.
                                    claimedConsumerID = id;
                                }
                            });
                        }
                        catch (KeyNotFoundException)
                        {
                        }
                        catch (InvalidOperationException)
                        {
                            // KeyNotFoundException, PosControlException and the fault type are
                            // swallowed so that one session's failure does not stop the scan. Only
                            // InvalidOperationException marks the ID as failed and forces a
                            // restart.
                            failedIDs.Add(id);
                            restart = true;
                            break;
                        }
                        catch (Microsoft.PointOfService.PosControlException)
                        {
                        }
                        catch (FaultException<UnifiedPOS.MSR.V1_4.UposException>)
                        {
                        }
                    }

                    if (!restart)
                    {
                        break;
                    }

                    // The ID list is fetched again before the next pass, so sessions added in the
                    // meantime are included.
                    sessionIDs = this.GetAllSessionIDs();
                }

                // EncryptConsumerID is called only when a claimed session was found; otherwise the
                // method returns null without encrypting anything.
                if (claimedConsumerID != null)
                    return this.EncryptConsumerID(claimedConsumerID);
                return null;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);

                UnifiedPOS.MSR.V1_4.UposException pe = new UnifiedPOS.MSR.V1_4.UposException();
                pe.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[ex.ErrorCode];
                pe.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UnifiedPOS.MSR.V1_4.UposException>(pe, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        #endregion

        #region Implemention of UnifiedPOS Methods

        /// <summary>
        /// Creates and registers the session for ConsumerID. It subscribes the service-side event
        /// handlers and copies device and timeout settings from the configuration of the endpoint
        /// that received this call.
        /// </summary>
        public virtual void OpenSession(string ConsumerID, string EndpointAddress)
        {
            try
            {
                UnifiedPOS.MSREvents.V1_4.MSREvent callbackObject = null;
                // With a null EndpointAddress no callback channel is built, and the context is
                // created with a null callback object.
                if (EndpointAddress != null)
                {
                    ChannelFactory<UnifiedPOS.MSREvents.V1_4.MSREvent> callbackFactory;
                    UnifiedPOS.MSREvents.V1_4.MSREvent callbackServiceClient;

                    // "MSREventPort" names an endpoint configuration for the MSREvent contract.
                    // The address the client supplied takes the place of the address in that
                    // configuration.
                    callbackFactory = new ChannelFactory<UnifiedPOS.MSREvents.V1_4.MSREvent>("MSREventPort", new EndpointAddress(EndpointAddress));
                    callbackServiceClient = callbackFactory.CreateChannel();
                    callbackObject = callbackServiceClient;
                }

                TorteRo.Common.ISessionContext sessionContext = base.CreateSessionContext(ConsumerID, callbackObject);
                // The context raises these service events; subscribing here routes them to this
                // class's SessionContext_* handlers, which are declared elsewhere in the class.
                sessionContext.ServiceDirectIOEvent += new EventHandler<Microsoft.PointOfService.DirectIOEventArgs>(this.SessionContext_ServiceDirectIOEvent);
                sessionContext.ServiceDataEvent += new EventHandler<Microsoft.PointOfService.DataEventArgs>(this.SessionContext_ServiceDataEvent);
                sessionContext.ServiceErrorEvent += new EventHandler<Microsoft.PointOfService.DeviceErrorEventArgs>(this.SessionContext_ServiceErrorEvent);
                sessionContext.ServiceOutputCompleteEvent += new EventHandler<Microsoft.PointOfService.OutputCompleteEventArgs>(this.SessionContext_ServiceOutputCompleteEvent);
                sessionContext.ServiceStatusUpdateEvent += new EventHandler<Microsoft.PointOfService.StatusUpdateEventArgs>(this.SessionContext_ServiceStatusUpdateEvent);

                // Looks for the host endpoint whose address equals the local address of the
                // current channel, meaning the endpoint that is serving this call.
                foreach (ServiceEndpoint se in OperationContext.Current.Host.Description.Endpoints)
                {
                    if (se.Address.Equals(OperationContext.Current.Channel.LocalAddress))
                    {
                        // If no endpoint matches or the matching one has no ConfigDeviceBehavior,
                        // DeviceName and the timeouts stay at whatever CreateSessionContext gave
                        // them.
                        Common.ConfigDeviceBehavior behavior = se.Behaviors.Find<Common.ConfigDeviceBehavior>();
                        if (behavior != null)
                        {
                            sessionContext.DeviceName = behavior.deviceName;
                            sessionContext.ProviderSessionTimeout = behavior.providerSessionTimeout;
                            // Positive timeouts are multiplied by 1000; zero and negative values
                            // pass through unchanged. For example, 30 becomes 30000, while 0 and
                            // -1 stay 0 and -1.
                            sessionContext.EventPollingTimeout = behavior.eventPollingTimeout > 0 ? behavior.eventPollingTimeout * 1000 : behavior.eventPollingTimeout;
                            sessionContext.EventResponseTimeout = behavior.eventResponseTimeout > 0 ? behavior.eventResponseTimeout * 1000 : behavior.eventResponseTimeout;
                            sessionContext.CodePageConversion = behavior.codePageConversion;
                        }
                    }
                }
                
                // The context is registered only after it is fully configured, so if any step
                // above throws, no session is added.
                this.AddSession(ConsumerID, sessionContext);
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);

                UnifiedPOS.MSR.V1_4.UposException pe = new UnifiedPOS.MSR.V1_4.UposException();
                pe.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[ex.ErrorCode];
                pe.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UnifiedPOS.MSR.V1_4.UposException>(pe, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Creates the Msr device for the session and opens it. It relies on DeviceName having been
        /// set by OpenSession.
        /// </summary>
        public virtual void OpenDevice(string ConsumerID)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // The device is created on the session's worker thread, and every later access
                    // to it goes through that same thread. It is found by the DeviceName taken
                    // from the endpoint configuration.
                    PosExplorer posExplorer = new PosExplorer();
                    // PosExplorer looks the device up by type Msr and the configured DeviceName.
                    // The instance is created and stored on the session from inside the worker
                    // thread.
                    DeviceInfo deviceInfo = posExplorer.GetDevice(Microsoft.PointOfService.DeviceType.Msr, sessionContext.DeviceName);
                    sessionContext.Device = posExplorer.CreateInstance(deviceInfo);
                    // The device is opened before its four events are connected to the session's
                    // device-level handlers.
                    ConcretizationDevice(sessionContext.Device).Open();
                    ConcretizationDevice(sessionContext.Device).DirectIOEvent += sessionContext.DeviceDirectIOEventHandler;
                    ConcretizationDevice(sessionContext.Device).ErrorEvent += sessionContext.DeviceErrorEventHandler;
                    ConcretizationDevice(sessionContext.Device).StatusUpdateEvent += sessionContext.DeviceStatusUpdateEventHandler;
                    ConcretizationDevice(sessionContext.Device).DataEvent += sessionContext.DeviceDataEventHandler;
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);

                UnifiedPOS.MSR.V1_4.UposException pe = new UnifiedPOS.MSR.V1_4.UposException();
                pe.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[ex.ErrorCode];
                pe.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UnifiedPOS.MSR.V1_4.UposException>(pe, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Releases the session's device through DisposeDevice on the worker thread, the same
        /// thread OpenDevice created it on. The session itself stays registered.
        /// </summary>
        public virtual void CloseDevice(string ConsumerID)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    this.DisposeDevice(sessionContext);
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);

                UnifiedPOS.MSR.V1_4.UposException pe = new UnifiedPOS.MSR.V1_4.UposException();
                pe.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[ex.ErrorCode];
                pe.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UnifiedPOS.MSR.V1_4.UposException>(pe, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Releases the session's resources first and only then removes the context, so
        /// CloseSessionResources still works on a registered session.
        /// </summary>
        public virtual void CloseSession(string ConsumerID)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);

                this.CloseSessionResources(sessionContext);

                this.RemoveSessionContext(ConsumerID);
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);

                UnifiedPOS.MSR.V1_4.UposException pe = new UnifiedPOS.MSR.V1_4.UposException();
                pe.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[ex.ErrorCode];
                pe.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UnifiedPOS.MSR.V1_4.UposException>(pe, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }


        /// <summary>
        /// Calls ClearInput on the device through the worker thread, with the same error
        /// translation used by every other operation here.
        /// </summary>
        public virtual void ClearInput(string ConsumerID)
        {
            try
            {
                TorteRo.Common.ISessionContext sessionContext = this.GetSessionContext(ConsumerID);

                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    ConcretizationDevice(sessionContext.Device).ClearInput();
                });

            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);

                UnifiedPOS.MSR.V1_4.UposException pe = new UnifiedPOS.MSR.V1_4.UposException();
                pe.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)Convert[ex.ErrorCode];
                pe.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UnifiedPOS.MSR.V1_4.UposException>(pe, ex.Message);
            }
            catch (Exception ex)
            {
                this.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }


        #endregion

        #endregion
    }
}
