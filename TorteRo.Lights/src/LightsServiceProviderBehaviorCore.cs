/*
 * Serves a Microsoft.PointOfService Lights device to remote consumers, one session per ConsumerID,
 * through the UnifiedPOS.Lights.V1_4 contract. Each operation looks up the session's
 * ISessionContext from the base ServiceProviderBehavior, runs the device call on that session's
 * DeviceThread worker, and maps enums between the library and the contract through the shared
 * Convert table. A session normally goes through OpenSession, OpenDevice, Claim and the light
 * operations, then Release, CloseDevice and CloseSession. Device events either go out on the
 * consumer callback channel (bi-direction mode) or wait to be collected by PollForUPOSEvent and
 * answered by SetEventResponse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using TorteRo.Common;
using Microsoft.PointOfService;
using UnifiedPOS.Lights.V1_4;
using OpenPOS.Extension;
using ErrorCode = UnifiedPOS.Lights.V1_4.ErrorCode;

namespace TorteRo.Lights
{
    /// <summary>
    /// Public operations are virtual and helpers are protected virtual, so a derived provider can
    /// replace one of them without touching the rest. Per-consumer state lives in the
    /// ISessionContext objects that the base class holds, not in fields of this class. The three
    /// fields below are fixed when the object is built and are shared by every session. The private
    /// parameterless constructor means outside code and subclasses can only use the four-argument
    /// constructor.
    /// </summary>
    public class LightsServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.Lights.V1_4.Lights, IDisposable
    {
        /// <summary>
        /// Returned unchanged by GetDeviceControlDescription to every consumer. It is never read
        /// from the device, unlike the service description, which comes from
        /// ServiceObjectDescription on each call.
        /// </summary>
        private string _deviceControlDescription;
        /// <summary>
        /// Returned by GetDeviceControlVersion. The device service version is instead read from the
        /// device each time GetDeviceServiceVersion is called, so the two can differ.
        /// </summary>
        private UnifiedPOS.Lights.V1_4.UposVersion _deviceControlVersion;
        /// <summary>
        /// Returned by GetWSPOSVersion. That getter takes no ConsumerID and does no session lookup,
        /// so this value is available even when no session exists.
        /// </summary>
        private UnifiedPOS.Lights.V1_4.UposVersion _wsposVersion;

        #region Initialization
        /// <summary>
        /// Leaves the three fields at their defaults. Because it is private, neither callers nor
        /// subclasses can create an instance through it.
        /// </summary>
        private LightsServiceProviderBehaviorCore()
        {
        }

        /// <summary>
        /// providerSessionTimeoutCheckPeriod goes straight to the base ServiceProviderBehavior
        /// constructor, so its unit and effect are decided there. The other three arguments are
        /// stored and later handed back unchanged by the version and description getters.
        /// </summary>
        public LightsServiceProviderBehaviorCore(string deviceControlDescription,
                                                 UnifiedPOS.Lights.V1_4.UposVersion deviceControlVersion,
                                                 UnifiedPOS.Lights.V1_4.UposVersion wsposVersion,
                                                 int providerSessionTimeoutCheckPeriod) : base(providerSessionTimeoutCheckPeriod)
        {
            this._deviceControlDescription = deviceControlDescription;
            this._deviceControlVersion = deviceControlVersion;
            this._wsposVersion = wsposVersion;
        }

        /// <summary>
        /// This explicit interface implementation can be reached only through a Lights-typed
        /// reference. It delegates to the base class's GenerateConsumerID and adds nothing.
        /// </summary>
        string UnifiedPOS.Lights.V1_4.Lights.GenerateConsumerID()
        {
            return base.GenerateConsumerID();
        }
        #endregion
        #region Lights Specific
        /// <summary>
        /// Shows the pattern that most getters below follow. It looks up the session, reads the
        /// property inside a lambda on the session's worker thread, and returns the captured local
        /// after ExecuteOnWorkerThread returns. The returned value is therefore correct only if
        /// that call finishes the lambda before it returns. The local's starting value is returned
        /// only when the lambda does not assign it.
        /// </summary>
        public virtual int GetCapAlarm(string ConsumerID)
        {
            try
            {
                int propertyValue = 0;

                // Looks up the context that OpenSession registered for this ConsumerID through
                // AddSession. Any failure here is handled by the same catch blocks as failures in
                // device calls.
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                // Device access in this class goes through the session's DeviceThread, so calls
                // for one session run on its worker rather than on the WCF request thread. The
                // exception is CloseSession, whose DisposeDevice call runs on the caller's thread.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => 
                { 
                    // CapAlarm is a library enum, and the int cast sends its raw numeric value to
                    // the client. SwitchOn and SwitchOnPattern cast the client's int Alarm back to
                    // LightAlarms, so both sides use the same numbering and Convert is not
                    // involved.
                    propertyValue = (int)(this.ConcretizationDevice(sessionContext.Device).CapAlarm);
                });

                return propertyValue;
            }
            catch (PosControlException ex)
            {
                // A library failure becomes a typed SOAP fault. The library ErrorCode is looked up
                // in Convert to get the UnifiedPOS ErrorCode, ErrorCodeExtended is copied
                // unchanged, and the exception message becomes the fault reason. The same block
                // ends most operations in this file.
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                // Convert is keyed by boxed enum values, so a Microsoft.PointOfService.ErrorCode
                // such as Claimed matches only the library-side entry and yields UnifiedPOS
                // ErrorCode.Claimed. That result is then cast back from System.Enum.
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                // Any other exception is logged and rethrown with throw;, which keeps its type and
                // stack trace. This includes the FaultException that ConcretizationDevice raises
                // for a missing device, which is not a PosControlException and so reaches WCF
                // unchanged.
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// CapBlink is already a bool, so it is returned without any cast or Convert lookup. The
        /// false starting value is only a placeholder until the worker assigns it.
        /// </summary>
        public virtual bool GetCapBlink(string ConsumerID)
        {
            try
            {
                bool propertyValue = false;

                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => 
                { 
                    propertyValue = this.ConcretizationDevice(sessionContext.Device).CapBlink;
                });

                return propertyValue;
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// The color capability is a library enum returned as its numeric value, just like
        /// CapAlarm. SwitchOn and SwitchOnMultiple cast the client's int Color straight back to
        /// LightColors, so the client has to use the numbers returned here.
        /// </summary>
        public virtual int GetCapColor(string ConsumerID)
        {
            try
            {
                int propertyValue = 0;

                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => 
                { 
                   propertyValue = (int)(this.ConcretizationDevice(sessionContext.Device).CapColor);
                });

                return propertyValue;
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// MaxLights is a plain int and is returned as is. SwitchOn, SwitchOff and SwitchOnMultiple
        /// never compare a light number against it, so any range check is left to the device, which
        /// reports a rejection as a PosControlException.
        /// </summary>
        public virtual int GetMaxLights(string ConsumerID)
        {
            try
            {
                int propertyValue = 0;

                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => 
                { 
                    propertyValue = this.ConcretizationDevice(sessionContext.Device).MaxLights;
                });

                return propertyValue;
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Pattern support is available only when the device object also implements ILights116 from
        /// OpenPOS.Extension. For any other device, this getter ends in an Illegal fault rather
        /// than returning a default value.
        /// </summary>
        public virtual int GetCapPattern(string ConsumerID)
        {
            try
            {
                int propertyValue = 0;

                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => 
                { 
                    // ConcretizationDevice is called twice, once for the type test and once for
                    // the cast. Both calls return the same session device because both run inside
                    // the same worker lambda.
                    if (this.ConcretizationDevice(sessionContext.Device) is ILights116)
                    {
                        propertyValue = (int)((ILights116)this.ConcretizationDevice(sessionContext.Device)).CapPattern;
                    }
                    else
                    {
                        // The PosControlException uses ErrorCode.Illegal and an extended code of
                        // 0. Once it reaches the handler below, the client receives an Illegal
                        // UposException with the text 'Property not supported.'
                        throw new Microsoft.PointOfService.PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });

                return propertyValue;
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Power reporting is not cast to int. The two enum types are distinct, so the value is
        /// translated through Convert by its entry. For example, library PowerReporting.Standard
        /// maps to UnifiedPOS PowerReporting.Standard.
        /// </summary>
        public virtual UnifiedPOS.Lights.V1_4.PowerReporting GetCapPowerReporting(string ConsumerID)
        {
            try
            {
                UnifiedPOS.Lights.V1_4.PowerReporting propertyValue = UnifiedPOS.Lights.V1_4.PowerReporting.None;

                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => 
                { 
                    propertyValue = (UnifiedPOS.Lights.V1_4.PowerReporting)LightsServiceProviderBehaviorCore.Convert[this.ConcretizationDevice(sessionContext.Device).CapPowerReporting];
                });

                return propertyValue;
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// The statistics methods further down do not check this flag. They forward every request
        /// to the device whatever this getter would report.
        /// </summary>
        public virtual bool GetCapStatisticsReporting(string ConsumerID)
        {
            try
            {
                bool propertyValue = false;

                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => 
                { 
                    propertyValue = this.ConcretizationDevice(sessionContext.Device).CapStatisticsReporting;
                });

                return propertyValue;
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// As with CapStatisticsReporting, UpdateStatistics does not consult this flag first. The
        /// device itself decides whether an update is accepted.
        /// </summary>
        public virtual bool GetCapUpdateStatistics(string ConsumerID)
        {
            try
            {
                bool propertyValue = false;

                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => 
                { 
                    propertyValue = this.ConcretizationDevice(sessionContext.Device).CapUpdateStatistics;
                });

                return propertyValue;
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// The text is returned as a plain string with no ARTS binary or code page conversion,
        /// unlike the Object payloads of DirectIO. A null from the device reaches the client as
        /// null.
        /// </summary>
        public virtual string GetCheckHealthText(string ConsumerID)
        {
            try
            {
                string propertyValue = null;

                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => 
                { 
                    propertyValue = this.ConcretizationDevice(sessionContext.Device).CheckHealthText;
                });

                return propertyValue;
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Reports the claim flag of this session's own device instance.
        /// GetEncryptedClaimedConsumerID reads the same property on every session to find which one
        /// holds the claim.
        /// </summary>
        public virtual bool GetClaimed(string ConsumerID)
        {
            try
            {
                bool propertyValue = false;

                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => 
                { 
                    propertyValue = this.ConcretizationDevice(sessionContext.Device).Claimed;
                });

                return propertyValue;
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// OpenDevice sets this property to true right after Open, so a freshly opened device
        /// reports true here unless SetDeviceEnabled has changed it since.
        /// </summary>
        public virtual bool GetDeviceEnabled(string ConsumerID)
        {
            try
            {
                bool propertyValue = false;

                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => 
                { 
                    propertyValue = this.ConcretizationDevice(sessionContext.Device).DeviceEnabled;
                });

                return propertyValue;
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// After OpenDevice, this call is needed only to change the enabled state that OpenDevice
        /// already set to true. The assignment runs on the session's worker like every other device
        /// access.
        /// </summary>
        public virtual void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => 
                { 
                    this.ConcretizationDevice(sessionContext.Device).DeviceEnabled = DeviceEnabled;
                });
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Reads the library's FreezeEvents flag. Release sets it to true only for the duration of
        /// that call, so this getter normally returns the client's own setting.
        /// </summary>
        public virtual bool GetFreezeEvents(string ConsumerID)
        {
            try
            {
                bool propertyValue = false;

                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => 
                { 
                    propertyValue = this.ConcretizationDevice(sessionContext.Device).FreezeEvents;
                });

                return propertyValue;
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Release and DisposeDevice both force FreezeEvents to true while they wait for event
        /// handlers. Release puts back the value it found, so a value set here survives Release.
        /// DisposeDevice leaves it true before calling Close.
        /// </summary>
        public virtual void SetFreezeEvents(string ConsumerID, bool FreezeEvents)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => 
                { 
                    this.ConcretizationDevice(sessionContext.Device).FreezeEvents = FreezeEvents;
                });
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// The library PowerNotification value is translated through Convert. For example, library
        /// Enabled maps to UnifiedPOS Enabled, and Disabled is only the starting value of the
        /// local.
        /// </summary>
        public virtual UnifiedPOS.Lights.V1_4.PowerNotification GetPowerNotify(string ConsumerID)
        {
            try
            {
                UnifiedPOS.Lights.V1_4.PowerNotification propertyValue = UnifiedPOS.Lights.V1_4.PowerNotification.Disabled;

                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => 
                { 
                    propertyValue = (UnifiedPOS.Lights.V1_4.PowerNotification)LightsServiceProviderBehaviorCore.Convert[this.ConcretizationDevice(sessionContext.Device).PowerNotify];
                });

                return propertyValue;
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// This is the reverse lookup of GetPowerNotify. The UnifiedPOS value is used as the key,
        /// so UnifiedPOS Enabled finds library Enabled before the device property is set. A value
        /// without an entry raises KeyNotFoundException, which the second catch logs and rethrows.
        /// </summary>
        public virtual void SetPowerNotify(string ConsumerID, UnifiedPOS.Lights.V1_4.PowerNotification PowerNotify)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => 
                { 
                    this.ConcretizationDevice(sessionContext.Device).PowerNotify = (Microsoft.PointOfService.PowerNotification)LightsServiceProviderBehaviorCore.Convert[PowerNotify];
                });
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// PowerState is mapped through Convert in the library-to-UnifiedPOS direction. All five
        /// states (Off, Offline, OffOffline, Online and Unknown) have an entry.
        /// </summary>
        public virtual UnifiedPOS.Lights.V1_4.PowerState GetPowerState(string ConsumerID)
        {
            try
            {
                UnifiedPOS.Lights.V1_4.PowerState propertyValue = UnifiedPOS.Lights.V1_4.PowerState.Unknown;

                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => 
                { 
                   propertyValue = (UnifiedPOS.Lights.V1_4.PowerState)LightsServiceProviderBehaviorCore.Convert[this.ConcretizationDevice(sessionContext.Device).PowerState];
                });

                return propertyValue;
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Closed is only the local's starting value. A session whose device was never opened,
        /// failed to open, or was closed makes ConcretizationDevice throw a Closed fault instead,
        /// so a closed device is reported through a fault rather than through a Closed return
        /// value.
        /// </summary>
        public virtual UnifiedPOS.Lights.V1_4.ControlState GetState(string ConsumerID)
        {
            try
            {
                UnifiedPOS.Lights.V1_4.ControlState propertyValue = UnifiedPOS.Lights.V1_4.ControlState.Closed;

                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => 
                { 
                    propertyValue = (UnifiedPOS.Lights.V1_4.ControlState)LightsServiceProviderBehaviorCore.Convert[this.ConcretizationDevice(sessionContext.Device).State];
                });

                return propertyValue;
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// CompareFirmwareVersion does not check this flag before calling the device. It is
        /// returned only for the client to consult.
        /// </summary>
        public virtual bool GetCapCompareFirmwareVersion(string ConsumerID)
        {
            try
            {
                bool propertyValue = false;

                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => 
                { 
                    propertyValue = this.ConcretizationDevice(sessionContext.Device).CapCompareFirmwareVersion;
                });

                return propertyValue;
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// UpdateFirmware calls the device whatever this flag says, so the device decides whether a
        /// firmware update is accepted.
        /// </summary>
        public virtual bool GetCapUpdateFirmware(string ConsumerID)
        {
            try
            {
                bool propertyValue = false;

                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => 
                { 
                    propertyValue = this.ConcretizationDevice(sessionContext.Device).CapUpdateFirmware;
                });

                return propertyValue;
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// The session lookup is done only for its effect and its result is thrown away, so an
        /// unknown ConsumerID is handled as GetSessionContext handles it. There is no try/catch
        /// here, so nothing is logged by this method and no PosControlException mapping applies.
        /// </summary>
        public virtual string GetDeviceControlDescription(string ConsumerID)
        {
            base.GetSessionContext(ConsumerID);
            return (this._deviceControlDescription);
        }
        /// <summary>
        /// Works like GetDeviceControlDescription: a discarded session lookup, then the value fixed
        /// by the constructor.
        /// </summary>
        public virtual UnifiedPOS.Lights.V1_4.UposVersion GetDeviceControlVersion(string ConsumerID)
        {
            base.GetSessionContext(ConsumerID);
            return (this._deviceControlVersion);
        }
        /// <summary>
        /// Reports the description supplied by the loaded device. It can differ from
        /// GetDeviceControlDescription, which returns the value given to the constructor.
        /// </summary>
        public virtual string GetDeviceServiceDescription(string ConsumerID)
        {
            try
            {
                string propertyValue = null;

                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => 
                { 
                    propertyValue = this.ConcretizationDevice(sessionContext.Device).ServiceObjectDescription;
                });

                return propertyValue;
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        public virtual UnifiedPOS.Lights.V1_4.UposVersion GetDeviceServiceVersion(string ConsumerID)
        {
            try
            {
                Version ARTSVersion = new System.Version(0, 0, 0);
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => 
                { 
                    ARTSVersion = this.ConcretizationDevice(sessionContext.Device).ServiceObjectVersion;
                });

                // The copy into UposVersion runs on the calling thread after the worker has
                // finished, outside the lambda.
                UnifiedPOS.Lights.V1_4.UposVersion upos112Version = new UnifiedPOS.Lights.V1_4.UposVersion();
                upos112Version.Build = ARTSVersion.Build;
                upos112Version.Major = ARTSVersion.Major;
                upos112Version.Minor = ARTSVersion.Minor;
                return (upos112Version);
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Returns the device's DeviceDescription unchanged. A closed or missing device ends in the
        /// Closed fault from ConcretizationDevice.
        /// </summary>
        public virtual string GetPhysicalDeviceDescription(string ConsumerID)
        {
            try
            {
                string propertyValue = null;

                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => 
                { 
                    propertyValue = this.ConcretizationDevice(sessionContext.Device).DeviceDescription;
                });

                return propertyValue;
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Returns the DeviceName reported by the opened device. This may differ from
        /// sessionContext.DeviceName, the configured name that OpenDevice passed to PosExplorer.
        /// </summary>
        public virtual string GetPhysicalDeviceName(string ConsumerID)
        {
            try
            {
                string propertyValue = null;

                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => 
                { 
                    propertyValue = this.ConcretizationDevice(sessionContext.Device).DeviceName;
                });

                return propertyValue;
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Finds the session whose device reports Claimed and returns its ConsumerID encrypted by
        /// the base class, or null when no session holds a claim. It takes no ConsumerID, so it
        /// inspects every session, each on its own worker thread. A session that disappears
        /// (KeyNotFoundException), or whose device raises a PosControlException or a UposException
        /// fault, such as a closed device, is skipped silently.
        /// </summary>
        public virtual string GetEncryptedClaimedConsumerID()
        {
            try
            {
                // The base class returns a copy of the session IDs.
                ICollection<string> idList = base.GetAllSessionIDs();
                // Assigned inside the worker lambda. Once it is set, the check at the top of the
                // next iteration ends the pass, so the first claimed session found is the one
                // returned.
                string claimedConsumerID = null;
                // Holds the ids that raised InvalidOperationException, and later passes skip them.
                // Each restart adds a new id to this set and idList does not change, so the outer
                // loop runs at most one pass more than the number of ids.
                var failedIDs = new HashSet<string>();

                // For example, with ids A, B and C, where B throws InvalidOperationException: the
                // first pass checks A, fails on B and restarts. The second pass checks A again,
                // skips B, checks C, and ends without a restart.
                while (true)
                {
                    bool restart = false;
                    foreach (var id in idList)
                    {
                        if (failedIDs.Contains(id)) continue;
                        try
                        {
                            // This check comes before the next lookup. A claimed id found on the
                            // last element ends the pass when the foreach finishes instead.
                            if (claimedConsumerID != null)
                            {
                                break;
                            }


                            ISessionContext sessionContext = base.GetSessionContext(id);
                            sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                            {
                                // The assignment happens on the session's worker thread. The check
                                // at the top of the loop reads it only after ExecuteOnWorkerThread
                                // has returned.
                                if (this.ConcretizationDevice(sessionContext.Device).Claimed == true)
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
                            // Only this exception restarts the scan from the first id. The other
                            // caught exceptions just move on to the next id, and an uncaught type
                            // leaves the loop and reaches the outer handlers.
                            failedIDs.Add(id);
                            restart = true;
                            break;
                        }
                        catch (PosControlException)
                        {
                        }
                        catch (FaultException<UnifiedPOS.Lights.V1_4.UposException>)
                        {
                        }
                    }

                    // The loop exits only after a pass with no new InvalidOperationException (an id
                    // that raised one is skipped), or when a claimed id stops the pass early.
                    if (!restart)
                    {
                        break;
                    }
                }

                // null goes back unencrypted, so a caller can tell 'no claimer' apart from an
                // encrypted id.
                if (claimedConsumerID == null)
                {
                    return null;
                }
                else
                {
                    // Only the id that was found passes through EncryptConsumerID. Plain session
                    // ids are never returned by this method.
                    return (base.EncryptConsumerID(claimedConsumerID));
                }
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        #endregion
        #region UPOS Methods
        /// <summary>
        /// Builds the session context, subscribes this class's five handlers, copies per-endpoint
        /// settings, and registers the session with AddSession only as the last step. The device
        /// itself is not opened here; that is left to OpenDevice.
        /// </summary>
        public virtual void OpenSession(string ConsumerID, string EndpointAddress)
        {
            try
            {
                // A null EndpointAddress leaves this null and puts the session in polling mode.
                // The event handlers then store events for PollForUPOSEvent instead of calling the
                // consumer, and PollForUPOSEvent and SetEventResponse reject sessions that do have
                // a port.
                UnifiedPOS.LightsEvents.V1_4.LightsEvent consumerEventPort = null;
                if (EndpointAddress != null)
                {
                    // This ChannelFactory constructor takes the binding and other settings from
                    // the client endpoint configuration named LightsEventPort, and the caller
                    // supplies only the address. A missing configuration entry makes this line
                    // throw, and that exception is logged and rethrown.
                    ChannelFactory<UnifiedPOS.LightsEvents.V1_4.LightsEvent> channelFactory = new ChannelFactory<UnifiedPOS.LightsEvents.V1_4.LightsEvent>("LightsEventPort",
                                                                                                new EndpointAddress(EndpointAddress));
                    consumerEventPort = channelFactory.CreateChannel();
                }

                // CreateSessionContext is called on this, so a derived class can override it. The
                // channel created above is stored in the context, where
                // ConcretizationConsumerEventPort later retrieves it.
                ISessionContext sessionContext = this.CreateSessionContext(ConsumerID, consumerEventPort);
                // When the session ends, CloseSessionResources hands these handler methods to
                // CloseSessionBase.
                sessionContext.ServiceDirectIOEvent += new EventHandler<Microsoft.PointOfService.DirectIOEventArgs>(this.SessionContext_ServiceDirectIOEvent);
                sessionContext.ServiceDataEvent += new EventHandler<Microsoft.PointOfService.DataEventArgs>(this.SessionContext_ServiceDataEvent);
                sessionContext.ServiceErrorEvent += new EventHandler<Microsoft.PointOfService.DeviceErrorEventArgs>(this.SessionContext_ServiceErrorEvent);
                sessionContext.ServiceOutputCompleteEvent += new EventHandler<Microsoft.PointOfService.OutputCompleteEventArgs>(this.SessionContext_ServiceOutputCompleteEvent);
                sessionContext.ServiceStatusUpdateEvent += new EventHandler<Microsoft.PointOfService.StatusUpdateEventArgs>(this.SessionContext_ServiceStatusUpdateEvent);

                // Settings come from the ConfigDeviceBehavior on whichever service endpoint
                // received this call, found by comparing each endpoint's address with the
                // channel's local address. This depends on running inside a WCF operation, where
                // OperationContext.Current is set. With no matching endpoint or no behavior, the
                // context keeps whatever CreateSessionContext gave it.
                foreach (var managedEndpoint in OperationContext.Current.Host.Description.Endpoints)
                {
                    if (managedEndpoint.Address.Equals(OperationContext.Current.Channel.LocalAddress))
                    {
                        ConfigDeviceBehavior configDeviceBehavior = managedEndpoint.Behaviors.Find<ConfigDeviceBehavior>();
                        if (configDeviceBehavior != null)
                        {
                            sessionContext.DeviceName = configDeviceBehavior.deviceName;
                            sessionContext.ProviderSessionTimeout = configDeviceBehavior.providerSessionTimeout;
                            // Zero and negative values pass through unchanged, while positive
                            // values are multiplied by 1000. For example, 30 becomes 30000, and 0
                            // or -1 stay 0 or -1. These are the timeouts that PollForUPOSEvent and
                            // the event handlers later pass to their Wait calls.
                            sessionContext.EventPollingTimeout = configDeviceBehavior.eventPollingTimeout <= 0 ? configDeviceBehavior.eventPollingTimeout : configDeviceBehavior.eventPollingTimeout * 1000;
                            sessionContext.EventResponseTimeout = configDeviceBehavior.eventResponseTimeout <= 0 ? configDeviceBehavior.eventResponseTimeout : configDeviceBehavior.eventResponseTimeout * 1000;
                            sessionContext.CodePageConversion = configDeviceBehavior.codePageConversion;
                        }
                    }
                }
                this.AddSession(ConsumerID, sessionContext);
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Creates and opens the device only when the session has none, so a second OpenDevice on
        /// the same session does nothing and does not report an error. Device lookup uses the
        /// DeviceName taken from the endpoint configuration in OpenSession.
        /// </summary>
        public virtual void OpenDevice(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    if (sessionContext.Device == null)
                    {
                        PosExplorer posExplorer = new PosExplorer();
                        // PosExplorer finds the Lights device registered under the configured
                        // name, and CreateInstance builds the device object that the rest of the
                        // class casts to Lights.
                        DeviceInfo lightsInfo = posExplorer.GetDevice(DeviceType.Lights, sessionContext.DeviceName);
                        sessionContext.Device = posExplorer.CreateInstance(lightsInfo);
                        // Only DirectIO and StatusUpdate are wired from the device to handlers on
                        // the session context. DisposeDevice removes these same two subscriptions
                        // after Close.
                        sessionContext.Device.DirectIOEvent += new Microsoft.PointOfService.DirectIOEventHandler(sessionContext.DeviceDirectIOEventHandler);
                        sessionContext.Device.StatusUpdateEvent += new Microsoft.PointOfService.StatusUpdateEventHandler(sessionContext.DeviceStatusUpdateEventHandler);

                        // If Open throws, both subscriptions are removed and Device is reset to
                        // null before rethrowing. The session then looks unopened, and a later
                        // OpenDevice starts again from scratch.
                        try
                        {
                            this.ConcretizationDevice(sessionContext.Device).Open();
                        }
                        catch
                        {
                            sessionContext.Device.DirectIOEvent -= new Microsoft.PointOfService.DirectIOEventHandler(sessionContext.DeviceDirectIOEventHandler);
                            sessionContext.Device.StatusUpdateEvent -= new Microsoft.PointOfService.StatusUpdateEventHandler(sessionContext.DeviceStatusUpdateEventHandler);
                            sessionContext.Device = null;
                            throw;
                        }
                        // Enabling comes right after a successful Open, so the device reaches the
                        // client already enabled. An exception here propagates with Device still
                        // set.
                        this.ConcretizationDevice(sessionContext.Device).DeviceEnabled = true;
                    }
                });
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Runs DisposeDevice on the session's worker thread. The session stays registered, so
        /// OpenDevice can later create a fresh device for it.
        /// </summary>
        public virtual void CloseDevice(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    this.DisposeDevice(sessionContext);
                });
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Frees the device and event wiring before removing the session, so the session can still
        /// be found while its device is being closed. Unlike CloseDevice, this path calls
        /// DisposeDevice on the calling thread rather than through ExecuteOnWorkerThread.
        /// </summary>
        public virtual void CloseSession(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                this.CloseSessionResources(sessionContext);
                base.RemoveSessionContext(ConsumerID);
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                // The unqualified Convert resolves to this class's static field, not to
                // System.Convert, because member lookup finds the field first. It is the same
                // table used elsewhere.
                le.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// LightNumber reaches the device unchanged, and no range check against MaxLights happens
        /// here.
        /// </summary>
        public virtual void SwitchOff(string ConsumerID, int LightNumber)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => 
                { 
                    this.ConcretizationDevice(sessionContext.Device).SwitchOff(LightNumber);
                });
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Color and Alarm arrive as ints and are cast straight to LightColors and LightAlarms
        /// without using Convert. A C# enum cast accepts any int, even one with no named member, so
        /// any value check is left to the device.
        /// </summary>
        public virtual void SwitchOn(string ConsumerID, int LightNumber, int BlinkOnCycle, int BlinkOffCycle, int Color, int Alarm)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => 
                { 
                    this.ConcretizationDevice(sessionContext.Device).SwitchOn(LightNumber, BlinkOnCycle, BlinkOffCycle, (Microsoft.PointOfService.LightColors)Color, (Microsoft.PointOfService.LightAlarms)Alarm);
                });
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// This method works only through ILights116. Any other device gets an Illegal fault with
        /// the message 'Method not supported.', produced the same way as in GetCapPattern.
        /// </summary>
        public virtual void SwitchOffPattern(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => 
                { 
                    if (this.ConcretizationDevice(sessionContext.Device) is ILights116)
                    {
                        ((ILights116)this.ConcretizationDevice(sessionContext.Device)).SwitchOffPattern();
                    }
                    else
                    {
                        throw new Microsoft.PointOfService.PosControlException("Method not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// LightNumbers is a comma-separated list parsed with Int32.Parse, so "1,3,4" becomes 1, 3
        /// and 4, and spaces around a number are accepted. An empty item, as in "1,,3", throws
        /// FormatException, which is logged and rethrown unmapped. The Select is lazy, so parsing
        /// happens only when the device enumerates the sequence.
        /// </summary>
        public virtual void SwitchOnMultiple(string ConsumerID, string LightNumbers, int BlinkOnCycle, int BlinkOffCycle, int Color, int Alarm)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    if (this.ConcretizationDevice(sessionContext.Device) is ILights116)
                    {
                        ((ILights116)this.ConcretizationDevice(sessionContext.Device)).SwitchOnMultiple(LightNumbers.Split(',').Select(x => Int32.Parse(x)), BlinkOnCycle, BlinkOffCycle, (Microsoft.PointOfService.LightColors)Color, (Microsoft.PointOfService.LightAlarms)Alarm);
                    }
                    else
                    {
                        throw new Microsoft.PointOfService.PosControlException("Method not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Enum.ToObject behaves like a cast and accepts any int, even one that LightPatterns does
        /// not name. Alarm is cast to LightAlarms as in SwitchOn, so neither value is checked
        /// before it reaches the device.
        /// </summary>
        public virtual void SwitchOnPattern(string ConsumerID, int Pattern, int Alarm)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => 
                { 
                    if (this.ConcretizationDevice(sessionContext.Device) is ILights116)
                    {
                        ((ILights116)this.ConcretizationDevice(sessionContext.Device)).SwitchOnPattern((OpenPOS.Extension.LightPatterns)Enum.ToObject(typeof(OpenPOS.Extension.LightPatterns), Pattern), (Microsoft.PointOfService.LightAlarms)Alarm);
                    }
                    else
                    {
                        throw new Microsoft.PointOfService.PosControlException("Method not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                    }
                });
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Level is translated through Convert from the UnifiedPOS enum to the library's
        /// HealthCheckLevel. Internal, External and Interactive are mapped; any other value raises
        /// KeyNotFoundException, which the second catch logs and rethrows.
        /// </summary>
        public virtual void CheckHealth(string ConsumerID, UnifiedPOS.Lights.V1_4.HealthCheckLevel Level)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => 
                { 
                    this.ConcretizationDevice(sessionContext.Device).CheckHealth((Microsoft.PointOfService.HealthCheckLevel)LightsServiceProviderBehaviorCore.Convert[Level]);
                });
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Timeout goes to the library unchanged, so the library's rules decide what it means,
        /// including any special values. A claim failure arrives as a PosControlException and is
        /// mapped below.
        /// </summary>
        public virtual void Claim(string ConsumerID, int Timeout)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => 
                { 
                    this.ConcretizationDevice(sessionContext.Device).Claim(Timeout);
                });
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Obj is cast to string on the worker, so a non-string argument throws
        /// InvalidCastException there. The base class converts the string from its ARTS binary form
        /// using the session's IsLegacySO and CodePageConversion settings. The device's reply goes
        /// back through the reverse conversion with the same settings.
        /// </summary>
        public virtual UnifiedPOS.Lights.V1_4.DirectIOData DirectIO(string ConsumerID, int Command, int Data, Object Obj)
        {
            try
            {
                Microsoft.PointOfService.DirectIOData directIOData;
                // The empty DirectIOData is only a placeholder, which the device's result replaces
                // inside the lambda.
                directIOData = new Microsoft.PointOfService.DirectIOData();

                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() => 
                { 
                    string artsBinaryObj = (string)Obj;
                    string deviceObj = base.ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, artsBinaryObj);
                    directIOData = this.ConcretizationDevice(sessionContext.Device).DirectIO(Command, Data, deviceObj);
                });

                // Built on the calling thread after the worker returns. The reply's Object is cast
                // to string here, so a device that returns a non-string object fails at this point
                // rather than on the worker.
                UnifiedPOS.Lights.V1_4.DirectIOData duposDirectIOData = new UnifiedPOS.Lights.V1_4.DirectIOData();
                duposDirectIOData.Data = directIOData.Data;
                duposDirectIOData.Obj = base.ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)directIOData.Object);
                return (duposDirectIOData);
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Before releasing, events are frozen and WaitForEventHandlerReturned waits for handlers
        /// already running. The finally block restores the FreezeEvents value found on entry, even
        /// when Release throws. Temporary files are removed only when Release succeeds.
        /// </summary>
        public virtual void Release(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    bool preFreezeEvents = this.ConcretizationDevice(sessionContext.Device).FreezeEvents;
                    this.ConcretizationDevice(sessionContext.Device).FreezeEvents = true;

                    this.WaitForEventHandlerReturned(sessionContext);

                    try
                    {
                        this.ConcretizationDevice(sessionContext.Device).Release();

                        // CompareFirmwareVersion and UpdateFirmware add their temporary file names
                        // to the session, and this base call runs here and in DisposeDevice.
                        this.DeleteAsyncTemporaryFiles(sessionContext);
                    }
                    finally
                    {
                        this.ConcretizationDevice(sessionContext.Device).FreezeEvents = preFreezeEvents;
                    }
                });
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// The number of names picks the library overload. An empty list uses the parameterless
        /// reset, a single name is checked against the category markers below, and two or more
        /// names go to the array overload. For example, ["U_"] resets the Upos category, ["A"]
        /// resets statistic A, and ["A","B"] resets both by name.
        /// </summary>
        public virtual void ResetStatistics(string ConsumerID, UnifiedPOS.Lights.V1_4.StatisticList StatisticsBuffer)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    Microsoft.PointOfService.Lights concretizationDevice = this.ConcretizationDevice(sessionContext.Device);

                    List<string> statisticNameList = new List<string>();

                    foreach (var statistic in StatisticsBuffer)
                    {
                        statisticNameList.Add(statistic.Name);
                    }

                    switch (statisticNameList.Count)
                    {
                        case 0:
                            concretizationDevice.ResetStatistics();
                            break;
                        case 1:
                            // An empty name selects All, "M_" selects Manufacturer and "U_"
                            // selects Upos. Any other single name goes to ResetStatistic. A marker
                            // has this meaning only as the sole entry; in a longer list it is
                            // passed along as an ordinary name.
                            string name = statisticNameList[0];
                            switch (name)
                            {
                                case "":
                                    concretizationDevice.ResetStatistics(Microsoft.PointOfService.StatisticCategories.All);
                                    break;

                                case "M_":
                                    concretizationDevice.ResetStatistics(Microsoft.PointOfService.StatisticCategories.Manufacturer);
                                    break;

                                case "U_":
                                    concretizationDevice.ResetStatistics(Microsoft.PointOfService.StatisticCategories.Upos);
                                    break;

                                default:
                                    concretizationDevice.ResetStatistic(name);
                                    break;
                            }

                            break;
                        default:
                            concretizationDevice.ResetStatistics(statisticNameList.ToArray());
                            break;
                    }
                });
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Uses the same overload selection as ResetStatistics and returns the device's string
        /// unchanged. Both an empty list and a single empty name retrieve everything, through
        /// different library overloads.
        /// </summary>
        public virtual string RetrieveStatistics(string ConsumerID, UnifiedPOS.Lights.V1_4.StatisticList StatisticsBuffer)
        {
            try
            {
                string result = null;

                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    Microsoft.PointOfService.Lights concretizationDevice = this.ConcretizationDevice(sessionContext.Device);

                    List<string> statisticNameList = new List<string>();

                    foreach (var statistic in StatisticsBuffer)
                    {
                        statisticNameList.Add(statistic.Name);
                    }

                    switch (statisticNameList.Count)
                    {
                        case 0:
                            result = concretizationDevice.RetrieveStatistics();
                            break;
                        case 1:
                            string name = statisticNameList[0];
                            switch (name)
                            {
                                case "":
                                    result = concretizationDevice.RetrieveStatistics(Microsoft.PointOfService.StatisticCategories.All);
                                    break;

                                case "M_":
                                    result = concretizationDevice.RetrieveStatistics(Microsoft.PointOfService.StatisticCategories.Manufacturer);
                                    break;

                                case "U_":
                                    result = (concretizationDevice.RetrieveStatistics(Microsoft.PointOfService.StatisticCategories.Upos));
                                    break;

                                default:
                                    result = concretizationDevice.RetrieveStatistic(name);
                                    break;
                            }

                            break;
                        default:
                            // With two or more names, the category markers lose their special
                            // meaning. ["U_","A"] asks the device for statistics literally named
                            // "U_" and "A".
                            result = concretizationDevice.RetrieveStatistics(statisticNameList.ToArray());
                            break;
                    }
                });

                return (result);
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Each entry becomes a library Statistic holding its name and value, and the overload is
        /// chosen by count as in ResetStatistics. An empty list differs from the other two methods:
        /// it goes to the array overload with an empty array.
        /// </summary>
        public virtual void UpdateStatistics(string ConsumerID, UnifiedPOS.Lights.V1_4.StatisticList StatisticsBuffer)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                {
                    Microsoft.PointOfService.Lights concretizationDevice = this.ConcretizationDevice(sessionContext.Device);

                    List<Microsoft.PointOfService.Statistic> statisticList = new List<Microsoft.PointOfService.Statistic>();

                    foreach (var statistic in StatisticsBuffer)
                    {
                        statisticList.Add(new Microsoft.PointOfService.Statistic(statistic.Name, statistic.Value));
                    }

                    switch (statisticList.Count)
                    {
                        case 0:
                            concretizationDevice.UpdateStatistics(statisticList.ToArray());
                            break;
                        case 1:
                            // A single entry whose name is a category marker sends its value with
                            // that category. For example, ("M_", v) becomes
                            // UpdateStatistics(Manufacturer, v), while ("A", v) becomes
                            // UpdateStatistic("A", v).
                            Microsoft.PointOfService.Statistic statistic1 = statisticList[0];
                            switch (statistic1.Name)
                            {
                                case "":
                                    concretizationDevice.UpdateStatistics(Microsoft.PointOfService.StatisticCategories.All, statistic1.Value);
                                    break;

                                case "M_":
                                    concretizationDevice.UpdateStatistics(Microsoft.PointOfService.StatisticCategories.Manufacturer, statistic1.Value);
                                    break;

                                case "U_":
                                    concretizationDevice.UpdateStatistics(Microsoft.PointOfService.StatisticCategories.Upos, statistic1.Value);
                                    break;

                                default:
                                    concretizationDevice.UpdateStatistic(statistic1.Name, statistic1.Value);
                                    break;
                            }

                            break;
                        default:
                            concretizationDevice.UpdateStatistics(statisticList.ToArray());
                            break;
                    }
                });
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// UriToTempFileHelper turns FirmwareFileName into a local temporary file and calls the
        /// lambda with that path. Compared with UpdateFirmware, the only difference in the helper
        /// call is the true flag. The session lookup runs inside the callback, after the helper has
        /// done its work.
        /// </summary>
        public virtual UnifiedPOS.Lights.V1_4.CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName)
        {
            try
            {
                UnifiedPOS.Lights.V1_4.CompareFirmwareResult result = UnifiedPOS.Lights.V1_4.CompareFirmwareResult.Unknown;

                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName, true, (tempFileName) =>
                {
                    ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                    sessionContext.DeviceThread.ExecuteOnWorkerThread(() => 
                    {
                        // The file name is added to the session before the device call, so Release
                        // or DisposeDevice can remove it later even if the comparison throws.
                        sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);

                        // The library CompareFirmwareResult is mapped through Convert. The Unknown
                        // starting value remains if the callback never runs.
                        result = (UnifiedPOS.Lights.V1_4.CompareFirmwareResult)LightsServiceProviderBehaviorCore.Convert[this.ConcretizationDevice(sessionContext.Device).CompareFirmwareVersion(tempFileName)];
                    });
                });

                return result;
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Follows the same flow as CompareFirmwareVersion with false as the helper flag. The
        /// temporary file is added to the session before the device call, so it is removed later
        /// even when the update fails.
        /// </summary>
        public virtual void UpdateFirmware(string ConsumerID, string FirmwareFileName)
        {
            try
            {
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName, false, (tempFileName) =>
                {
                    ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                    sessionContext.DeviceThread.ExecuteOnWorkerThread(() => 
                    { 
                        sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);

                        this.ConcretizationDevice(sessionContext.Device).UpdateFirmware(tempFileName);
                    });
                });
            }
            catch (PosControlException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                UnifiedPOS.Lights.V1_4.UposException le = new UnifiedPOS.Lights.V1_4.UposException();
                le.ErrorCode = (ErrorCode)LightsServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                le.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(le, ex.Message);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Needs no session and has no error handling. It returns the version given to the
        /// constructor.
        /// </summary>
        public virtual UnifiedPOS.Lights.V1_4.UposVersion GetWSPOSVersion()
        {
            return (this._wsposVersion);
        }
        /// <summary>
        /// UPOSEventHandlingOnGoing is true for the whole handler and is cleared in finally
        /// whatever happens. In bi-direction mode the handler starts a worker thread and joins it
        /// at once. In polling mode it stores the args, signals DeviceEventHappened for
        /// PollForUPOSEvent, and blocks for up to EventResponseTimeout.
        /// </summary>
        protected override void SessionContext_ServiceDataEvent(object sender, Microsoft.PointOfService.DataEventArgs e)
        {
            #region notify UPOS popup event
            try
            {
                ISessionContext deviceSessionContext = sender as ISessionContext;
                deviceSessionContext.UPOSEventHandlingOnGoing = true;

                if (deviceSessionContext.ConsumerEventPort != null)
                {    // bi-direction mode, notify callback event to consumer
                    // The handler joins this thread right after starting it, so the device's event
                    // delivery stays blocked until the thread ends.
                    Thread consumerCallThread = new Thread(new ThreadStart(delegate()
                    {
                        UnifiedPOS.LightsEvents.V1_4.LightsEvent consumerEventPort = this.ConcretizationConsumerEventPort(deviceSessionContext.ConsumerEventPort);
                        bool retry = false;
                        do
                        {
                            try
                            {
                            }
                            catch (Exception ex)
                            {
                                // Only TimeoutException and EndpointNotFoundException are retried,
                                // and only while the session is open. A closed session or any
                                // other exception ends the loop, and retries follow each other
                                // with no pause and no count limit.
                                if (ex is TimeoutException || ex is EndpointNotFoundException)
                                {
                                    retry = true;
                                    if (deviceSessionContext.IsClosed)
                                    {
                                        base.LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    else
                                    {
                                        base.LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        } while (retry == true);
                    }));
                    consumerCallThread.Start();
                    consumerCallThread.Join();
                }
                else
                {
                    deviceSessionContext.DeviceEventArgs = e;   // store UPOS Device event args
                    deviceSessionContext.DeviceEventHappened.Signal();    // notify UPOS event to polling thread or bi-direction thread
                    // The result of the wait is ignored. The handler returns either when
                    // SetEventResponseCalled is signalled or after EventResponseTimeout.
                    deviceSessionContext.SetEventResponseCalled.Wait(deviceSessionContext.EventResponseTimeout);
                }
            }
            catch (ObjectDisposedException ex)
            {
                // Handled the same as the general catch below: the exception is logged and
                // swallowed, so a failure here does not propagate back to whatever raised the
                // event.
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            finally
            {
                ISessionContext deviceSessionContext = sender as ISessionContext;
                deviceSessionContext.UPOSEventHandlingOnGoing = false;
            }
            #endregion
        }

        /// <summary>
        /// The consumer's answer is written back into e.Data and e.Object, which is how a DirectIO
        /// reply reaches the device. In bi-direction mode it comes from the consumer's
        /// DirectIOEvent return value. In polling mode it comes from the DirectIOData stored by
        /// SetEventResponse, and only if that arrives within EventResponseTimeout; otherwise e
        /// keeps the device's values.
        /// </summary>
        protected override void SessionContext_ServiceDirectIOEvent(object sender, Microsoft.PointOfService.DirectIOEventArgs e)
        {
            #region notify UPOS popup event
            try
            {
                ISessionContext deviceSessionContext = sender as ISessionContext;
                deviceSessionContext.UPOSEventHandlingOnGoing = true;

                if (deviceSessionContext.ConsumerEventPort != null)
                {    // bi-direction mode, notify callback event to consumer
                    Thread consumerCallThread = new Thread(new ThreadStart(delegate()
                    {
                        UnifiedPOS.LightsEvents.V1_4.LightsEvent consumerEventPort = this.ConcretizationConsumerEventPort(deviceSessionContext.ConsumerEventPort);
                        bool retry = false;
                        do
                        {
                            try
                            {
                                // Reset at the start of every attempt, so a success after a
                                // timeout ends the loop.
                                retry = false;
                                string deviceObj = (string)e.Object;
                                // Object goes out in the base class's ARTS binary string form, and
                                // the consumer's reply is converted back with the same IsLegacySO
                                // and CodePageConversion settings.
                                string artsBinaryObj = base.ConvertStringToARTSBinary(deviceSessionContext.IsLegacySO, deviceSessionContext.CodePageConversion, deviceObj);
                                // The source is sent as Device.ToString(), the same value
                                // PollForUPOSEvent puts in Source for polled events.
                                UnifiedPOS.LightsEvents.V1_4.DirectIOData duposDirectIOData = consumerEventPort.DirectIOEvent(deviceSessionContext.ConsumerID,
                                                                                                 deviceSessionContext.Device.ToString(),
                                                                                                 e.EventId,
                                                                                                 e.TimeStamp,
                                                                                                 e.EventNumber,
                                                                                                 e.Data,
                                                                                                 artsBinaryObj);
                                e.Data = duposDirectIOData.Data;
                                e.Object = base.ConvertARTSBinaryToString(deviceSessionContext.IsLegacySO, deviceSessionContext.CodePageConversion, (string)duposDirectIOData.Obj);
                            }
                            catch (Exception ex)
                            {
                                if (ex is TimeoutException || ex is EndpointNotFoundException)
                                {
                                    retry = true;
                                    if (deviceSessionContext.IsClosed)
                                    {
                                        base.LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    else
                                    {
                                        base.LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        } while (retry == true);
                    }));
                    consumerCallThread.Start();
                    consumerCallThread.Join();
                }
                else
                {
                    deviceSessionContext.DeviceEventArgs = e;   // store UPOS Device event args
                    deviceSessionContext.DeviceEventHappened.Signal();    // notify UPOS event to polling thread or bi-direction thread
                    // true means SetEventResponse signalled in time. Its DirectIO branch has by
                    // then checked the EventID against these args and stored DeviceEventResponse.
                    if (deviceSessionContext.SetEventResponseCalled.Wait(deviceSessionContext.EventResponseTimeout))
                    {
                        // The as cast expects the DirectIOData stored by that branch, and its Data
                        // and converted Obj replace the values in e.
                        UnifiedPOS.Lights.V1_4.DirectIOData duposData = deviceSessionContext.DeviceEventResponse as UnifiedPOS.Lights.V1_4.DirectIOData;
                        e.Data = duposData.Data;
                        e.Object = base.ConvertARTSBinaryToString(deviceSessionContext.IsLegacySO, deviceSessionContext.CodePageConversion, (string)duposData.Obj);
                    }
                }
            }
            catch (ObjectDisposedException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            finally
            {
                ISessionContext deviceSessionContext = sender as ISessionContext;
                deviceSessionContext.UPOSEventHandlingOnGoing = false;
            }
            #endregion
        }

        /// <summary>
        /// Follows the same two-mode flow as the other handlers. In polling mode, the outcome of
        /// the wait decides ErrorResponse.
        /// </summary>
        protected override void SessionContext_ServiceErrorEvent(object sender, Microsoft.PointOfService.DeviceErrorEventArgs e)
        {
            #region notify UPOS popup event
            try
            {
                ISessionContext deviceSessionContext = sender as ISessionContext;
                deviceSessionContext.UPOSEventHandlingOnGoing = true;

                if (deviceSessionContext.ConsumerEventPort != null)
                {    // bi-direction mode, notify callback event to consumer
                    Thread consumerCallThread = new Thread(new ThreadStart(delegate()
                    {
                        UnifiedPOS.LightsEvents.V1_4.LightsEvent consumerEventPort = this.ConcretizationConsumerEventPort(deviceSessionContext.ConsumerEventPort);
                        bool retry = false;
                        do
                        {
                            try
                            {
                            }
                            catch (Exception ex)
                            {
                                if (ex is TimeoutException || ex is EndpointNotFoundException)
                                {
                                    retry = true;
                                    if (deviceSessionContext.IsClosed)
                                    {
                                        base.LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        e.ErrorResponse = Microsoft.PointOfService.ErrorResponse.Clear;
                                        break;
                                    }
                                    else
                                    {
                                        base.LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        } while (retry == true);
                    }));
                    consumerCallThread.Start();
                    consumerCallThread.Join();
                }
                else
                {
                    deviceSessionContext.DeviceEventArgs = e;   // store UPOS Device event args
                    deviceSessionContext.DeviceEventHappened.Signal();    // notify UPOS event to polling thread or bi-direction thread
                    if (deviceSessionContext.SetEventResponseCalled.Wait(deviceSessionContext.EventResponseTimeout))
                    {
                    }
                    else
                    {
                        // If no response arrives within EventResponseTimeout, e.ErrorResponse is
                        // set to Clear. When SetEventResponseCalled is signalled in time, e is
                        // left as the device set it.
                        e.ErrorResponse = Microsoft.PointOfService.ErrorResponse.Clear;
                    }
                }
            }
            catch (ObjectDisposedException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            finally
            {
                ISessionContext deviceSessionContext = sender as ISessionContext;
                deviceSessionContext.UPOSEventHandlingOnGoing = false;
            }
            #endregion
        }

        /// <summary>
        /// Follows the same two-mode flow as the data handler. The result of the polling-mode wait
        /// is not used, and e is never changed.
        /// </summary>
        protected override void SessionContext_ServiceOutputCompleteEvent(object sender, Microsoft.PointOfService.OutputCompleteEventArgs e)
        {
            #region notify UPOS popup event
            try
            {
                ISessionContext deviceSessionContext = sender as ISessionContext;
                deviceSessionContext.UPOSEventHandlingOnGoing = true;

                if (deviceSessionContext.ConsumerEventPort != null)
                {    // bi-direction mode, notify callback event to consumer
                    Thread consumerCallThread = new Thread(new ThreadStart(delegate()
                    {
                        UnifiedPOS.LightsEvents.V1_4.LightsEvent consumerEventPort = this.ConcretizationConsumerEventPort(deviceSessionContext.ConsumerEventPort);
                        bool retry = false;
                        do
                        {
                            try
                            {
                            }
                            catch (Exception ex)
                            {
                                if (ex is TimeoutException || ex is EndpointNotFoundException)
                                {
                                    retry = true;
                                    if (deviceSessionContext.IsClosed)
                                    {
                                        base.LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    else
                                    {
                                        base.LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        } while (retry == true);
                    }));
                    consumerCallThread.Start();
                    consumerCallThread.Join();
                }
                else
                {
                    deviceSessionContext.DeviceEventArgs = e;   // store UPOS Device event args
                    deviceSessionContext.DeviceEventHappened.Signal();    // notify UPOS event to polling thread or bi-direction thread
                    deviceSessionContext.SetEventResponseCalled.Wait(deviceSessionContext.EventResponseTimeout);
                }
            }
            catch (ObjectDisposedException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            finally
            {
                ISessionContext deviceSessionContext = sender as ISessionContext;
                deviceSessionContext.UPOSEventHandlingOnGoing = false;
            }
            #endregion
        }

        /// <summary>
        /// In bi-direction mode it sends ConsumerID, source, EventId, TimeStamp and Status to the
        /// consumer's StatusUpdateEvent with the same retry loop, and copies nothing back. In
        /// polling mode it waits for SetEventResponse, whose status-update branch checks the
        /// EventID and stores nothing.
        /// </summary>
        protected override void SessionContext_ServiceStatusUpdateEvent(object sender, Microsoft.PointOfService.StatusUpdateEventArgs e)
        {
            #region notify UPOS popup event
            try
            {
                ISessionContext deviceSessionContext = sender as ISessionContext;
                deviceSessionContext.UPOSEventHandlingOnGoing = true;

                if (deviceSessionContext.ConsumerEventPort != null)
                {    // bi-direction mode, notify callback event to consumer
                    Thread consumerCallThread = new Thread(new ThreadStart(delegate()
                    {
                        UnifiedPOS.LightsEvents.V1_4.LightsEvent consumerEventPort = this.ConcretizationConsumerEventPort(deviceSessionContext.ConsumerEventPort);
                        bool retry = false;
                        do
                        {
                            try
                            {
                                retry = false;
                                consumerEventPort.StatusUpdateEvent(deviceSessionContext.ConsumerID,
                                                                    deviceSessionContext.Device.ToString(),
                                                                    e.EventId,
                                                                    e.TimeStamp,
                                                                    e.Status);
                            }
                            catch (Exception ex)
                            {
                                if (ex is TimeoutException || ex is EndpointNotFoundException)
                                {
                                    retry = true;
                                    if (deviceSessionContext.IsClosed)
                                    {
                                        base.LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    else
                                    {
                                        base.LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        } while (retry == true);
                    }));
                    consumerCallThread.Start();
                    consumerCallThread.Join();
                }
                else
                {
                    deviceSessionContext.DeviceEventArgs = e;   // store UPOS Device event args
                    deviceSessionContext.DeviceEventHappened.Signal();    // notify UPOS event to polling thread or bi-direction thread
                    deviceSessionContext.SetEventResponseCalled.Wait(deviceSessionContext.EventResponseTimeout);
                }
            }
            catch (ObjectDisposedException ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
            }
            finally
            {
                ISessionContext deviceSessionContext = sender as ISessionContext;
                deviceSessionContext.UPOSEventHandlingOnGoing = false;
            }
            #endregion
        }

        /// <summary>
        /// Long-polling entry for sessions without a callback port. It blocks for up to
        /// EventPollingTimeout until a handler signals DeviceEventHappened, then converts the
        /// stored args into a LightsEvent. Only one poll per session runs at a time: a newer poll
        /// signals the running one to stop and waits for it to finish.
        /// </summary>
        public virtual LightsEvent PollForUPOSEvent(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                if (sessionContext.ConsumerEventPort != null)
                {
                    throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(new UnifiedPOS.Lights.V1_4.UposException { ErrorCode = ErrorCode.Illegal }, "bi-direction mode.", new FaultCode("Server"));
                }

                // The lock serializes the takeover check among concurrent polls on one session. It
                // stays held while the newer poll waits, at most EventPollingTimeout, for
                // PreviousPollForUPOSEventEnded, so a third poll blocks on the lock until that
                // wait ends.
                lock (sessionContext)
                {
                    if (sessionContext.IsPollingNow)
                    {
                        sessionContext.OtherPollForUPOSEventCalled.Signal();
                        sessionContext.PreviousPollForUPOSEventEnded.Wait(sessionContext.EventPollingTimeout);
                    }
                }

                // Set outside the lock, after any takeover wait, so the next poll to take the lock
                // sees this one as running.
                sessionContext.IsPollingNow = true;
                // WaitForAny returns the index of the signalled entry in the array: 0 for a device
                // event and 1 when another poll took over. Any other result, such as a timeout,
                // also leads to the null return below.
                int response = sessionContext.DeviceEventHappened.WaitForAny(new IEventWait[] { sessionContext.DeviceEventHappened, sessionContext.OtherPollForUPOSEventCalled }, sessionContext.EventPollingTimeout);
                try
                {
                    if (response != 0)
                    {
                        base.LogWriteLineMessage(MethodInfo.GetCurrentMethod(), "PollForUPOSEvent aborted by timeout or other PollForUPOSEvent call.");
                        // null, not a fault, is what the client receives after a timeout or a
                        // takeover. The event itself, if one arrives later, is still waiting in
                        // the context.
                        return null;
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DirectIOEventArgs)
                    {
                        // DirectIO args are copied field by field into the DirectIOEvent member.
                        // Obj is converted to the ARTS binary form with the session's settings,
                        // the same way the bi-direction path does.
                        Microsoft.PointOfService.DirectIOEventArgs artsEventArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DirectIOEventArgs;
                        LightsEvent upos112LightsEvent = new LightsEvent();
                        upos112LightsEvent.DirectIOEvent = new DirectIOEvent();
                        upos112LightsEvent.DirectIOEvent.Source = sessionContext.Device.ToString();
                        upos112LightsEvent.DirectIOEvent.EventID = artsEventArgs.EventId;
                        upos112LightsEvent.DirectIOEvent.TimeStamp = artsEventArgs.TimeStamp;
                        upos112LightsEvent.DirectIOEvent.EventNumber = artsEventArgs.EventNumber;
                        upos112LightsEvent.DirectIOEvent.Data = artsEventArgs.Data;
                        upos112LightsEvent.DirectIOEvent.Obj = base.ConvertStringToARTSBinary(sessionContext.IsLegacySO, 
                                                                                              sessionContext.CodePageConversion, 
                                                                                              (string)artsEventArgs.Object);
                        return (upos112LightsEvent);
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DataEventArgs)
                    {
                        Microsoft.PointOfService.DataEventArgs artsEventArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DataEventArgs;
                        LightsEvent upos112LightsEvent = new LightsEvent();
                        return (upos112LightsEvent);
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DeviceErrorEventArgs)
                    {
                        Microsoft.PointOfService.DeviceErrorEventArgs artsEventArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DeviceErrorEventArgs;
                        LightsEvent upos112LightsEvent = new LightsEvent();
                        return (upos112LightsEvent);
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.OutputCompleteEventArgs)
                    {
                        Microsoft.PointOfService.OutputCompleteEventArgs artsEventArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.OutputCompleteEventArgs;
                        LightsEvent upos112LightsEvent = new LightsEvent();
                        return (upos112LightsEvent);
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.StatusUpdateEventArgs)
                    {
                        // StatusUpdate args are copied into the StatusUpdateEvent member, with
                        // Source taken from Device.ToString() as in the bi-direction path.
                        Microsoft.PointOfService.StatusUpdateEventArgs artsEventArgs = sessionContext.DeviceEventArgs as Microsoft.PointOfService.StatusUpdateEventArgs;
                        LightsEvent upos112LightsEvent = new LightsEvent();
                        upos112LightsEvent.StatusUpdateEvent = new StatusUpdateEvent();
                        upos112LightsEvent.StatusUpdateEvent.Source = sessionContext.Device.ToString();
                        upos112LightsEvent.StatusUpdateEvent.EventID = artsEventArgs.EventId;
                        upos112LightsEvent.StatusUpdateEvent.TimeStamp = artsEventArgs.TimeStamp;
                        upos112LightsEvent.StatusUpdateEvent.Status = artsEventArgs.Status;
                        return (upos112LightsEvent);
                    }
                    else
                    {
                        // Any other args value, including null, produces a Failure fault. The
                        // generic catch logs it and rethrows it.
                        throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(new UnifiedPOS.Lights.V1_4.UposException { ErrorCode = ErrorCode.Failure }, "Invalid Device Event type.", new FaultCode("Server"));
                    }
                }
                finally
                {
                    // Cleared before the takeover check, so a poll that arrives after this point
                    // sees no running poll and skips its wait.
                    sessionContext.IsPollingNow = false;
                    // A poll that was cut short by another caller signals
                    // PreviousPollForUPOSEventEnded, because that caller is waiting for the signal.
                    // So does one that a newer call signalled after it had already woken on a real
                    // event or a timeout; Wait(0) also clears that takeover signal.
                    if (response == 1 || sessionContext.OtherPollForUPOSEventCalled.Wait(0))
                    {
                        sessionContext.PreviousPollForUPOSEventEnded.Signal();
                    }
                }
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        /// <summary>
        /// Completes a polling-mode event. It checks that the response kind matches the args stored
        /// by the handler and that the EventIDs are equal, stores DirectIO data for the handler to
        /// copy back, and signals the waiting handler. A mismatch throws an Illegal fault without
        /// signalling, so the handler waits until EventResponseTimeout.
        /// </summary>
        public virtual void SetEventResponse(string ConsumerID, UnifiedPOS.Lights.V1_4.LightsEventResponse Response)
        {
            try
            {
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);
                if (sessionContext.ConsumerEventPort != null)
                {
                    throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(new UnifiedPOS.Lights.V1_4.UposException { ErrorCode = ErrorCode.Illegal }, "bi-direction mode.", new FaultCode("Server"));
                }

                // determine Response
                if (Response.DirectIOEventResponse != null)
                {
                    // DeviceEventArgs holds the event most recently stored by a handler. A
                    // DirectIO response to any other kind of event is rejected as 'Invalid
                    // Operation.'
                    Microsoft.PointOfService.DirectIOEventArgs directIOEvent = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DirectIOEventArgs;
                    if (directIOEvent == null)
                    {
                        throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(new UnifiedPOS.Lights.V1_4.UposException { ErrorCode = ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
                    }
                    if (Response.DirectIOEventResponse.EventID != directIOEvent.EventId)
                    {
                        throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(new UnifiedPOS.Lights.V1_4.UposException { ErrorCode = ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
                    }
                    // Stored before the signal below, so the DirectIO handler finds it as soon as
                    // its Wait returns.
                    sessionContext.DeviceEventResponse = Response.DirectIOEventResponse.DirectIOData;   // store UPOS Device event response
                }
                else if (Response.StatusUpdateEventResponse != null)
                {
                    // For status updates only the type and EventID are checked. No response value
                    // is stored, and the handler copies nothing back.
                    Microsoft.PointOfService.StatusUpdateEventArgs statusUpdateEvent = sessionContext.DeviceEventArgs as Microsoft.PointOfService.StatusUpdateEventArgs;
                    if (statusUpdateEvent == null)
                    {
                        throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(new UnifiedPOS.Lights.V1_4.UposException { ErrorCode = ErrorCode.Illegal }, "Invalid Operation.", new FaultCode("Server"));
                    }
                    if (Response.StatusUpdateEventResponse.EventID != statusUpdateEvent.EventId)
                    {
                        throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(new UnifiedPOS.Lights.V1_4.UposException { ErrorCode = ErrorCode.Illegal }, "Invalid EventID.", new FaultCode("Server"));
                    }
                }
                else
                {
                    // A response with neither member set is rejected, and the waiting handler is
                    // not signalled.
                    throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(new UnifiedPOS.Lights.V1_4.UposException { ErrorCode = ErrorCode.Illegal }, "Invalid EventResponse argument.", new FaultCode("Server"));
                }

                sessionContext.SetEventResponseCalled.Signal();  // notify UPOS Event Response result from consumer
            }
            catch (Exception ex)
            {
                base.LogWriteLineException(MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }
        #endregion
        #region WSPOS Methods
        /// <summary>
        /// Only calls the base class's Dispose.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
        }
        #endregion
        #region User-defined method
        /// <summary>
        /// Checks the ID format with IsValidSessionID first, then existence. throwWhenExistId true
        /// requires an ID that is not yet in use; false requires an active session. Each failure
        /// throws an Illegal fault with its own message.
        /// </summary>
        protected override void ValidateSessionID(string consumerID, bool throwWhenExistId)
        {
            if (!base.IsValidSessionID(consumerID))
            {
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(new UnifiedPOS.Lights.V1_4.UposException { ErrorCode = ErrorCode.Illegal }, "Invalid sessionID.", new FaultCode("Server"));
            }

            if (throwWhenExistId == true)
            {
                if (base.IsExistSession(consumerID) == true)
                {
                    throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(new UnifiedPOS.Lights.V1_4.UposException { ErrorCode = ErrorCode.Illegal }, "Duplicated sessionID.", new FaultCode("Server"));
                }
            }
            else
            {
                if (base.IsExistSession(consumerID) == false)
                {
                    throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(new UnifiedPOS.Lights.V1_4.UposException { ErrorCode = ErrorCode.Illegal }, "Not Active sessionID.", new FaultCode("Server"));
                }
            }
        }

        /// <summary>
        /// DisposeDevice freezes events, waits for running handlers and closes the device before
        /// CloseSessionBase gets the handler methods. This order ensures the device is closed
        /// before the session's event wiring is handed to the base class.
        /// </summary>
        protected override void CloseSessionResources(ISessionContext sessionContext)
        {
            this.DisposeDevice(sessionContext);

            base.CloseSessionBase(sessionContext, null, this.SessionContext_ServiceDirectIOEvent, this.SessionContext_ServiceErrorEvent, this.SessionContext_ServiceOutputCompleteEvent, this.SessionContext_ServiceStatusUpdateEvent);
        }

        /// <summary>
        /// Returns early when there is no device or it is already Closed. A second call, as
        /// CloseSession makes after CloseDevice, therefore returns at once.
        /// </summary>
        protected virtual void DisposeDevice(ISessionContext sessionContext)
        {
            if (sessionContext.Device == null)
            {
                return;
            }

            Microsoft.PointOfService.Lights concretizationDevice = ConcretizationDevice(sessionContext.Device);
            if (concretizationDevice.State == Microsoft.PointOfService.ControlState.Closed)
            {
                return;
            }

            // Events are frozen and running handlers awaited before Close, so no handler is still
            // working against a closing device. Unlike Release, this path does not restore the
            // previous FreezeEvents value.
            concretizationDevice.FreezeEvents = true;

            this.WaitForEventHandlerReturned(sessionContext);

            concretizationDevice.Close();
            // The two device subscriptions added by OpenDevice are removed after Close. Device is
            // then cleared, so ConcretizationDevice reports Closed and OpenDevice will create a
            // new instance.
            concretizationDevice.DirectIOEvent -= new Microsoft.PointOfService.DirectIOEventHandler(sessionContext.DeviceDirectIOEventHandler);
            concretizationDevice.StatusUpdateEvent -= new Microsoft.PointOfService.StatusUpdateEventHandler(sessionContext.DeviceStatusUpdateEventHandler);
            sessionContext.Device = null;

            // Runs after the device is closed, removing the temporary files added by the firmware
            // methods.
            this.DeleteAsyncTemporaryFiles(sessionContext);
        }

        /// <summary>
        /// Gate for device access in this class. A null device (never opened, failed to open, or
        /// closed) becomes a Closed UposException fault. That fault is not a PosControlException,
        /// so it passes through the generic catch blocks without mapping.
        /// </summary>
        protected virtual Microsoft.PointOfService.Lights ConcretizationDevice(PosDevice device)
        {
            if (device == null)
            {
                throw new FaultException<UnifiedPOS.Lights.V1_4.UposException>(new UnifiedPOS.Lights.V1_4.UposException { ErrorCode = ErrorCode.Closed }, "Closed", new FaultCode("Server"));
            }
            else
            {
                return (device as Microsoft.PointOfService.Lights);
            }
        }

        /// <summary>
        /// Retrieves the typed callback channel from the context's untyped ConsumerEventPort, which
        /// OpenSession passed to CreateSessionContext.
        /// </summary>
        protected virtual UnifiedPOS.LightsEvents.V1_4.LightsEvent ConcretizationConsumerEventPort(object deviceEvent)
        {
            return (deviceEvent as UnifiedPOS.LightsEvents.V1_4.LightsEvent);
        }
        #endregion

        #region Constant Management
        /// <summary>
        /// One table serves both directions. Keys are boxed enum values, and enum equality includes
        /// the enum type, so library PowerState.Off and UnifiedPOS PowerState.Off are separate
        /// keys. For example, Convert[Microsoft.PointOfService.ControlState.Idle] gives UnifiedPOS
        /// Idle, and the reverse lookup gives the library value back. A missing value raises
        /// KeyNotFoundException from the indexer.
        /// </summary>
        private static Dictionary<System.Enum, System.Enum> Convert =
            new Dictionary<System.Enum, System.Enum>()
            {
                {Microsoft.PointOfService.PowerReporting.Advanced, UnifiedPOS.Lights.V1_4.PowerReporting.Advanced},
                {Microsoft.PointOfService.PowerReporting.None, UnifiedPOS.Lights.V1_4.PowerReporting.None},
                {Microsoft.PointOfService.PowerReporting.Standard, UnifiedPOS.Lights.V1_4.PowerReporting.Standard},
                {UnifiedPOS.Lights.V1_4.PowerReporting.Advanced, Microsoft.PointOfService.PowerReporting.Advanced},
                {UnifiedPOS.Lights.V1_4.PowerReporting.None, Microsoft.PointOfService.PowerReporting.None},
                {UnifiedPOS.Lights.V1_4.PowerReporting.Standard, Microsoft.PointOfService.PowerReporting.Standard},
                {Microsoft.PointOfService.PowerNotification.Disabled, UnifiedPOS.Lights.V1_4.PowerNotification.Disabled},
                {Microsoft.PointOfService.PowerNotification.Enabled, UnifiedPOS.Lights.V1_4.PowerNotification.Enabled},
                {UnifiedPOS.Lights.V1_4.PowerNotification.Disabled, Microsoft.PointOfService.PowerNotification.Disabled},
                {UnifiedPOS.Lights.V1_4.PowerNotification.Enabled, Microsoft.PointOfService.PowerNotification.Enabled},
                {Microsoft.PointOfService.PowerState.Off, UnifiedPOS.Lights.V1_4.PowerState.Off},
                {Microsoft.PointOfService.PowerState.Offline, UnifiedPOS.Lights.V1_4.PowerState.Offline},
                {Microsoft.PointOfService.PowerState.OffOffline, UnifiedPOS.Lights.V1_4.PowerState.OffOffline},
                {Microsoft.PointOfService.PowerState.Online, UnifiedPOS.Lights.V1_4.PowerState.Online},
                {Microsoft.PointOfService.PowerState.Unknown, UnifiedPOS.Lights.V1_4.PowerState.Unknown},
                {UnifiedPOS.Lights.V1_4.PowerState.Off, Microsoft.PointOfService.PowerState.Off},
                {UnifiedPOS.Lights.V1_4.PowerState.Offline, Microsoft.PointOfService.PowerState.Offline},
                {UnifiedPOS.Lights.V1_4.PowerState.OffOffline, Microsoft.PointOfService.PowerState.OffOffline},
                {UnifiedPOS.Lights.V1_4.PowerState.Online, Microsoft.PointOfService.PowerState.Online},
                {UnifiedPOS.Lights.V1_4.PowerState.Unknown, Microsoft.PointOfService.PowerState.Unknown},
                {Microsoft.PointOfService.ControlState.Busy, UnifiedPOS.Lights.V1_4.ControlState.Busy},
                {Microsoft.PointOfService.ControlState.Closed, UnifiedPOS.Lights.V1_4.ControlState.Closed},
                {Microsoft.PointOfService.ControlState.Error, UnifiedPOS.Lights.V1_4.ControlState.Error},
                {Microsoft.PointOfService.ControlState.Idle, UnifiedPOS.Lights.V1_4.ControlState.Idle},
                {UnifiedPOS.Lights.V1_4.ControlState.Busy, Microsoft.PointOfService.ControlState.Busy},
                {UnifiedPOS.Lights.V1_4.ControlState.Closed, Microsoft.PointOfService.ControlState.Closed},
                {UnifiedPOS.Lights.V1_4.ControlState.Error, Microsoft.PointOfService.ControlState.Error},
                {UnifiedPOS.Lights.V1_4.ControlState.Idle, Microsoft.PointOfService.ControlState.Idle},
                {Microsoft.PointOfService.HealthCheckLevel.External, UnifiedPOS.Lights.V1_4.HealthCheckLevel.External},
                {Microsoft.PointOfService.HealthCheckLevel.Interactive, UnifiedPOS.Lights.V1_4.HealthCheckLevel.Interactive},
                {Microsoft.PointOfService.HealthCheckLevel.Internal, UnifiedPOS.Lights.V1_4.HealthCheckLevel.Internal},
                {UnifiedPOS.Lights.V1_4.HealthCheckLevel.External, Microsoft.PointOfService.HealthCheckLevel.External},
                {UnifiedPOS.Lights.V1_4.HealthCheckLevel.Interactive, Microsoft.PointOfService.HealthCheckLevel.Interactive},
                {UnifiedPOS.Lights.V1_4.HealthCheckLevel.Internal, Microsoft.PointOfService.HealthCheckLevel.Internal},
                {Microsoft.PointOfService.CompareFirmwareResult.Different, UnifiedPOS.Lights.V1_4.CompareFirmwareResult.Different},
                {Microsoft.PointOfService.CompareFirmwareResult.Newer, UnifiedPOS.Lights.V1_4.CompareFirmwareResult.Newer},
                {Microsoft.PointOfService.CompareFirmwareResult.Older, UnifiedPOS.Lights.V1_4.CompareFirmwareResult.Older},
                {Microsoft.PointOfService.CompareFirmwareResult.Same, UnifiedPOS.Lights.V1_4.CompareFirmwareResult.Same},
                {Microsoft.PointOfService.CompareFirmwareResult.Unknown, UnifiedPOS.Lights.V1_4.CompareFirmwareResult.Unknown},
                {UnifiedPOS.Lights.V1_4.CompareFirmwareResult.Different, Microsoft.PointOfService.CompareFirmwareResult.Different},
                {UnifiedPOS.Lights.V1_4.CompareFirmwareResult.Newer, Microsoft.PointOfService.CompareFirmwareResult.Newer},
                {UnifiedPOS.Lights.V1_4.CompareFirmwareResult.Older, Microsoft.PointOfService.CompareFirmwareResult.Older},
                {UnifiedPOS.Lights.V1_4.CompareFirmwareResult.Same, Microsoft.PointOfService.CompareFirmwareResult.Same},
                {UnifiedPOS.Lights.V1_4.CompareFirmwareResult.Unknown, Microsoft.PointOfService.CompareFirmwareResult.Unknown},
                {Microsoft.PointOfService.ErrorCode.Busy, UnifiedPOS.Lights.V1_4.ErrorCode.Busy},
                {Microsoft.PointOfService.ErrorCode.Claimed, UnifiedPOS.Lights.V1_4.ErrorCode.Claimed},
                {Microsoft.PointOfService.ErrorCode.Closed, UnifiedPOS.Lights.V1_4.ErrorCode.Closed},
                {Microsoft.PointOfService.ErrorCode.Deprecated, UnifiedPOS.Lights.V1_4.ErrorCode.Deprecated},
                {Microsoft.PointOfService.ErrorCode.Disabled, UnifiedPOS.Lights.V1_4.ErrorCode.Disabled},
                {Microsoft.PointOfService.ErrorCode.Exists, UnifiedPOS.Lights.V1_4.ErrorCode.Exists},
                {Microsoft.PointOfService.ErrorCode.Extended, UnifiedPOS.Lights.V1_4.ErrorCode.Extended},
                {Microsoft.PointOfService.ErrorCode.Failure, UnifiedPOS.Lights.V1_4.ErrorCode.Failure},
                {Microsoft.PointOfService.ErrorCode.Illegal, UnifiedPOS.Lights.V1_4.ErrorCode.Illegal},
                {Microsoft.PointOfService.ErrorCode.NoExist, UnifiedPOS.Lights.V1_4.ErrorCode.NoExist},
                {Microsoft.PointOfService.ErrorCode.NoHardware, UnifiedPOS.Lights.V1_4.ErrorCode.NoHardware},
                {Microsoft.PointOfService.ErrorCode.NoService, UnifiedPOS.Lights.V1_4.ErrorCode.NoService},
                {Microsoft.PointOfService.ErrorCode.NotClaimed, UnifiedPOS.Lights.V1_4.ErrorCode.NotClaimed},
                {Microsoft.PointOfService.ErrorCode.Offline, UnifiedPOS.Lights.V1_4.ErrorCode.Offline},
                {Microsoft.PointOfService.ErrorCode.Timeout, UnifiedPOS.Lights.V1_4.ErrorCode.Timeout},
                {UnifiedPOS.Lights.V1_4.ErrorCode.Busy, Microsoft.PointOfService.ErrorCode.Busy},
                {UnifiedPOS.Lights.V1_4.ErrorCode.Claimed, Microsoft.PointOfService.ErrorCode.Claimed},
                {UnifiedPOS.Lights.V1_4.ErrorCode.Closed, Microsoft.PointOfService.ErrorCode.Closed},
                {UnifiedPOS.Lights.V1_4.ErrorCode.Deprecated, Microsoft.PointOfService.ErrorCode.Deprecated},
                {UnifiedPOS.Lights.V1_4.ErrorCode.Disabled, Microsoft.PointOfService.ErrorCode.Disabled},
                {UnifiedPOS.Lights.V1_4.ErrorCode.Exists, Microsoft.PointOfService.ErrorCode.Exists},
                {UnifiedPOS.Lights.V1_4.ErrorCode.Extended, Microsoft.PointOfService.ErrorCode.Extended},
                {UnifiedPOS.Lights.V1_4.ErrorCode.Failure, Microsoft.PointOfService.ErrorCode.Failure},
                {UnifiedPOS.Lights.V1_4.ErrorCode.Illegal, Microsoft.PointOfService.ErrorCode.Illegal},
                {UnifiedPOS.Lights.V1_4.ErrorCode.NoExist, Microsoft.PointOfService.ErrorCode.NoExist},
                {UnifiedPOS.Lights.V1_4.ErrorCode.NoHardware, Microsoft.PointOfService.ErrorCode.NoHardware},
                {UnifiedPOS.Lights.V1_4.ErrorCode.NoService, Microsoft.PointOfService.ErrorCode.NoService},
                {UnifiedPOS.Lights.V1_4.ErrorCode.NotClaimed, Microsoft.PointOfService.ErrorCode.NotClaimed},
                {UnifiedPOS.Lights.V1_4.ErrorCode.Offline, Microsoft.PointOfService.ErrorCode.Offline},
                {UnifiedPOS.Lights.V1_4.ErrorCode.Timeout, Microsoft.PointOfService.ErrorCode.Timeout}
            };
        protected static Dictionary<System.Enum, System.Enum> EventConvert =
            new Dictionary<System.Enum, System.Enum>()
            {
                // none needed
            };
        #endregion
    }
}
