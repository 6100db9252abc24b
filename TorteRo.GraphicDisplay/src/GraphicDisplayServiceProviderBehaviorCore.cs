/*
 * Serves a UnifiedPOS GraphicDisplay web service contract by forwarding each operation, keyed by a
 * consumer ID, to a POS for .NET device object held in that consumer's session context. A typical
 * call resolves the session, runs the device access through the session's DeviceThread, maps enum
 * values through the static Convert table, and turns a PosControlException into a UposException
 * fault. A consumer calls OpenSession, then OpenDevice, then the device members, and ends with
 * CloseDevice and CloseSession; while a session holds no device, device calls fail with a Closed
 * fault. Device events reach the session handlers, which either call the consumer's event endpoint
 * or hold the event for PollForUPOSEvent and wait for SetEventResponse. Those three methods share
 * per-session signals and the DeviceEventArgs slot, so the order of their calls across threads
 * matters.
 */
using Microsoft.PointOfService;
using UnifiedPOS.GraphicDisplayEvents.V1_4;

namespace TorteRo.GraphicDisplay
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reflection;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Threading;
    using UnifiedPOS;
    using UnifiedPOS.GraphicDisplay.V1_4;
    using UposException = UnifiedPOS.GraphicDisplay.V1_4.UposException;
    using TorteRo.Common;

    /// <summary>
    /// Maps each web service operation onto a POS for .NET device for one consumer session. It
    /// pushes device events to a callback endpoint, or holds them for polling, until the consumer
    /// replies.
    /// </summary>
    public class GraphicDisplayServiceProviderBehaviorCore : ServiceProviderBehavior, GraphicDisplay, IDisposable
    {
        #region private

        /// <summary>
        /// The shown code writes these three values only in the public constructor and never
        /// changes them afterwards. Every session served by one instance therefore reports the same
        /// control description, control version and service contract version, whatever device it
        /// opens.
        /// </summary>
        string _deviceControlDescription = null;
        UposVersion _deviceControlVersion = null;
        UposVersion _wsposVersion = null;
        #endregion

        #region constructor/destructor

        /// <summary>
        /// This constructor is private, so outside code can only create the provider through the
        /// public constructor. An instance made with this one would keep all three fields null, and
        /// the version getters would then return null.
        /// </summary>
        GraphicDisplayServiceProviderBehaviorCore() : base() { }

        /// <summary>
        /// The description and versions passed here are returned as they stand by the version
        /// getters. The timeout check period goes to the base session management.
        /// </summary>
        public GraphicDisplayServiceProviderBehaviorCore(string deviceControlDescription, UposVersion deviceControlVersion, UposVersion wsposVersion, int providerSessionTimeoutCheckPeriod) : base(providerSessionTimeoutCheckPeriod)
        {
            _deviceControlDescription = deviceControlDescription;
            _deviceControlVersion = deviceControlVersion;
            _wsposVersion = wsposVersion;
        }
        #endregion

        #region Device common properties

        public virtual int GetDataCount(string ConsumerID)
        {
            try
            {
                // Declared outside the lambda so the code running on the worker thread can assign
                // it through the closure. If that code never assigns it, the method returns 0, the
                // default for int.
                int retValue = default(int);
                // GetSessionContext resolves the consumer ID before any device work starts. A
                // malformed or unknown ID therefore fails here, and the worker thread is never
                // used for that call.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Device access always runs on the session's own worker thread, so the device
                // object is touched by only one thread. Exceptions raised on that thread reach the
                // catch blocks below.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // ConcretizationDevice throws a Closed FaultException when the session holds
                    // no device. That fault is not a PosControlException, so it skips the
                    // conversion below. The general catch logs it and rethrows it as it stands,
                    // and the consumer still receives ErrorCode Closed.
                    retValue = ConcretizationDevice(sessionContext.Device).DataCount;
                }));
                // By the time this line runs, the worker call has returned, so retValue holds
                // whatever the lambda wrote on the worker thread.
                return retValue;
            }
            catch (PosControlException e)
            {
                // Device errors are turned into a typed UposException fault that keeps ErrorCode
                // and ErrorCodeExtended. All other exceptions are logged and rethrown unchanged.
                // Every method in this class follows this same pattern.
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                // UposException here is the service contract's type, chosen by the alias at the
                // top of the file, not a library exception. Only ErrorCode and ErrorCodeExtended
                // are filled in, and e.Message becomes the reason text of the fault.
                UposException wcfException = new UposException();
                // If an error code is missing from Convert, a KeyNotFoundException is thrown here
                // from inside the catch block and is not logged by this method.
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                // Example: a device error with ErrorCode.NotClaimed and ErrorCodeExtended 0
                // reaches the consumer as FaultException<UposException>. The fault carries
                // ErrorCode NotClaimed, ErrorCodeExtended 0 and the device's message as its
                // reason.
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                // A bare throw keeps the original stack trace, so the exception the host sees is
                // the same object that was just logged.
                throw;
            }
        }

        public virtual bool GetDataEventEnabled(string ConsumerID)
        {
            try
            {
                bool retValue = default(bool);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // This reads the device object's own flag. In polling mode the data event
                    // handler can set it back to true after a reply, so two reads of this property
                    // may differ even though the consumer wrote nothing in between.
                    retValue = ConcretizationDevice(sessionContext.Device).DataEventEnabled;
                }));
                return retValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                 {
                     // Only the device property is written here. The session's SetDataEventEnabled
                     // flag, which the polling data handler checks before it re-enables data
                     // events, is not touched by this line.
                     ConcretizationDevice(sessionContext.Device).DataEventEnabled = DataEventEnabled;
                 }));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual int GetOutputID(string ConsumerID)
        {
            try
            {
                int retValue = default(int);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // OutputId is read as a plain int. The OutputComplete handlers later send
                    // e.OutputId under the same name, which lets a consumer pair a finished output
                    // with the ID it read here.
                    retValue = ConcretizationDevice(sessionContext.Device).OutputId;
                }));
                return retValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual PowerReporting GetCapPowerReporting(string ConsumerID)
        {
            try
            {
                // If the library returns a value with no entry in Convert, the indexer throws
                // KeyNotFoundException on the worker thread. That exception takes the general
                // catch, so it is logged and rethrown instead of becoming a UposException.
                PowerReporting retValue = default(PowerReporting);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // Enum values cross between the library's types and the service's types only
                    // through the Convert table.
                    retValue = (PowerReporting)Convert[ConcretizationDevice(sessionContext.Device).CapPowerReporting];
                }));
                return retValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }    
            
        public virtual bool GetCapStatisticsReporting(string ConsumerID)
        {
            try
            {
                bool retValue = default(bool);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // The flag is returned without conversion. The statistics methods further down
                    // call the device without consulting it, so the device's own response decides
                    // what happens when statistics are not supported.
                    retValue = ConcretizationDevice(sessionContext.Device).CapStatisticsReporting;
                }));
                return retValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual bool GetCapUpdateStatistics(string ConsumerID)
        {
            try
            {
                bool retValue = default(bool);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // The code here only requires that the session holds a device object. It adds
                    // no claim or enable check of its own before it reads the capability.
                    retValue = ConcretizationDevice(sessionContext.Device).CapUpdateStatistics;
                }));
                return retValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
 
        public virtual string GetCheckHealthText(string ConsumerID)
        {
            try
            {
                string retValue = default(string);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // Only the property is read. This getter does not call CheckHealth, so it
                    // returns whatever text the device holds at that moment.
                    retValue = ConcretizationDevice(sessionContext.Device).CheckHealthText;
                }));
                return retValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual bool GetClaimed(string ConsumerID)
        {
            try
            {
                bool retValue = default(bool);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // Claimed belongs to one device object, so it answers only for this consumer's
                    // session. GetEncryptedClaimedConsumerID reads the same property across every
                    // session to find the one that holds the claim.
                    retValue = ConcretizationDevice(sessionContext.Device).Claimed;
                }));
                return retValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual bool GetDeviceEnabled(string ConsumerID)
        {
            try
            {
                bool retValue = default(bool);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // The value comes straight from the device object. The code here keeps no
                    // session-level copy of the enable state, so the device is the only source for
                    // it.
                    retValue = ConcretizationDevice(sessionContext.Device).DeviceEnabled;
                }));
                return retValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // Any refusal from the device, for example a PosControlException with
                    // ErrorCode NotClaimed, becomes a fault whose ErrorCode is the matching
                    // service value found in Convert.
                    ConcretizationDevice(sessionContext.Device).DeviceEnabled = DeviceEnabled;
                }));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual bool GetFreezeEvents(string ConsumerID)
        {
            try
            {
                bool retValue = default(bool);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // This returns the device flag itself. Release forces it to true while it
                    // drains handlers and then puts the earlier value back. DisposeDevice forces
                    // it to true and leaves it that way before closing.
                    retValue = ConcretizationDevice(sessionContext.Device).FreezeEvents;
                }));
                return retValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual void SetFreezeEvents(string ConsumerID, bool FreezeEvents)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // With FreezeEvents true, POS for .NET holds device events back. Neither the
                    // callback handlers nor PollForUPOSEvent then see new events until the flag is
                    // cleared again.
                    ConcretizationDevice(sessionContext.Device).FreezeEvents = FreezeEvents;
                }));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual PowerNotification GetPowerNotify(string ConsumerID)
        {
            try
            {
                PowerNotification retValue = default(PowerNotification);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // Convert maps the library's Disabled or Enabled to the service member of the
                    // same name. Any other value throws KeyNotFoundException, which the general
                    // catch logs and rethrows.
                    retValue = (PowerNotification)Convert[ConcretizationDevice(sessionContext.Device).PowerNotify];
                }));
                return retValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // The consumer's value is mapped to the library's enum before it is assigned.
                    // Values missing from the table throw KeyNotFoundException.
                    ConcretizationDevice(sessionContext.Device).PowerNotify = (Microsoft.PointOfService.PowerNotification)Convert[PowerNotify];
                }));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual PowerState GetPowerState(string ConsumerID)
        {
            try
            {
                PowerState retValue = default(PowerState);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // Convert covers the five library power states Off, Offline, OffOffline,
                    // Online and Unknown. For example, library PowerState.Online is returned as
                    // the service's PowerState.Online.
                    retValue = (PowerState)Convert[ConcretizationDevice(sessionContext.Device).PowerState];
                }));
                return retValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual ControlState GetState(string ConsumerID)
        {
            try
            {
                ControlState retValue = default(ControlState);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // Closed, Idle, Busy and Error each map to the service member of the same
                    // name. A session with no device object never reaches this line, because
                    // ConcretizationDevice throws the Closed fault first instead of reporting a
                    // Closed state.
                    retValue = (ControlState)Convert[ConcretizationDevice(sessionContext.Device).State];
                }));
                return retValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual bool GetCapCompareFirmwareVersion(string ConsumerID)
        {
            try
            {
                bool retValue = default(bool);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // CompareFirmwareVersion further down does not consult this flag. It downloads
                    // the file and calls the device whether the flag is true or false.
                    retValue = ConcretizationDevice(sessionContext.Device).CapCompareFirmwareVersion;
                }));
                return retValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual bool GetCapUpdateFirmware(string ConsumerID)
        {
            try
            {
                bool retValue = default(bool);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // Returned as the device reports it. UpdateFirmware still fetches the file and
                    // calls the device when this flag is false, so the device's own response
                    // decides what happens.
                    retValue = ConcretizationDevice(sessionContext.Device).CapUpdateFirmware;
                }));
                return retValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual string GetDeviceControlDescription(string ConsumerID)
        {
            // This call is made only to validate the consumer ID. The value returned comes from
            // the constructor and never from the device.
            GetSessionContext(ConsumerID);
            return _deviceControlDescription;
        }

        public virtual UposVersion GetDeviceControlVersion(string ConsumerID)
        {
            // As above, the session check runs first, and the version given to the constructor is
            // returned.
            GetSessionContext(ConsumerID);
            return _deviceControlVersion;
        }

        public virtual string GetDeviceServiceDescription(string ConsumerID)
        {
            try
            {
                string retValue = default(string);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // This value comes from the device's service object.
                    // GetDeviceControlDescription differs: it returns the value given to the
                    // constructor and does not touch the device.
                    retValue = ConcretizationDevice(sessionContext.Device).ServiceObjectDescription;
                }));
                return retValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual UposVersion GetDeviceServiceVersion(string ConsumerID)
        {
            try
            {
                // If the worker call never assigns the value, the result is 0.0.0. Revision is not
                // carried into UposVersion.
                System.Version retValue = new System.Version(0, 0, 0);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    retValue = ConcretizationDevice(sessionContext.Device).ServiceObjectVersion;
                }));
                // Example: a ServiceObjectVersion of 1.14.3 gives Major 1, Minor 14 and Build 3. A
                // two-part System.Version such as 1.14 has Build -1, and that -1 is passed on
                // unchanged.
                return new UposVersion()
                {
                    Build = retValue.Build,
                    Major = retValue.Major,
                    Minor = retValue.Minor,
                };
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual string GetPhysicalDeviceDescription(string ConsumerID)
        {
            try
            {
                string retValue = default(string);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // The contract's physical device description is the library's
                    // DeviceDescription, returned without change.
                    retValue = ConcretizationDevice(sessionContext.Device).DeviceDescription;
                }));
                return retValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual string GetPhysicalDeviceName(string ConsumerID)
        {
            try
            {
                string retValue = default(string);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // This is the device object's own name. It is separate from
                    // sessionContext.DeviceName, the configured key OpenDevice passed to
                    // PosExplorer.GetDevice to find the device.
                    retValue = ConcretizationDevice(sessionContext.Device).DeviceName;
                }));
                return retValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// From here on, the GraphicDisplay members are not virtual, unlike the common members
        /// above, so a subclass cannot override them. All of them reach the device through
        /// ConcretizationGraphicDisplay instead of ConcretizationDevice.
        /// </summary>
        public string GetCapAssociatedHardTotalsDevice(string ConsumerID)
        {
            try
            {
                string retValue = default(string);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // ConcretizationGraphicDisplay runs the Closed check first and the interface
                    // check second. A session with no device therefore gets a Closed fault, while
                    // a device without the extension interface gets a PosControlException with
                    // Illegal, which the first catch converts.
                    retValue = ConcretizationGraphicDisplay(sessionContext.Device).CapAssociatedHardTotalsDevice;
                }));
                return retValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public bool GetCapBrightness(string ConsumerID)
        {
            try
            {
                bool retValue = default(bool);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // SetBrightness below forwards its value even when this flag is false. The
                    // code here makes no capability check before it writes.
                    retValue = ConcretizationGraphicDisplay(sessionContext.Device).CapBrightness;
                }));
                return retValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public bool GetCapImageType(string ConsumerID)
        {
            try
            {
                bool retValue = default(bool);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // This is only a bool capability. The names of the supported image types are
                    // read separately through GetImageTypeList.
                    retValue = ConcretizationGraphicDisplay(sessionContext.Device).CapImageType;
                }));
                return retValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public CapStorage GetCapStorage(string ConsumerID)
        {
            try
            {
                CapStorage retValue = default(CapStorage);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // No Convert entry is used here. The device value is cast straight to the
                    // service enum, so the result is the member with the same underlying number.
                    // C# allows such a cast for any number, even one that no member names, so an
                    // unexpected device value passes through without an exception.
                    retValue = (CapStorage)ConcretizationGraphicDisplay(sessionContext.Device).CapStorage;
                }));
                return retValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public bool GetCapURLBack(string ConsumerID)
        {
            try
            {
                bool retValue = default(bool);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // GoURLBack further down calls the device whatever this flag says. The flag is
                    // only reported here.
                    retValue = ConcretizationGraphicDisplay(sessionContext.Device).CapURLBack;
                }));
                return retValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public bool GetCapURLForward(string ConsumerID)
        {
            try
            {
                bool retValue = default(bool);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // Reported as it stands. GoURLForward below does not read it before calling
                    // the device.
                    retValue = ConcretizationGraphicDisplay(sessionContext.Device).CapURLForward;
                }));
                return retValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public bool GetCapVideoType(string ConsumerID)
        {
            try
            {
                bool retValue = default(bool);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // PlayVideo, SetVideoType and GetVideoTypeList below do not check this flag
                    // before they call the device.
                    retValue = ConcretizationGraphicDisplay(sessionContext.Device).CapVideoType;
                }));
                return retValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public bool GetCapVolume(string ConsumerID)
        {
            try
            {
                bool retValue = default(bool);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // Read without conversion. SetVolume below forwards its value without checking
                    // this flag.
                    retValue = ConcretizationGraphicDisplay(sessionContext.Device).CapVolume;
                }));
                return retValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public int GetBrightness(string ConsumerID)
        {
            try
            {
                // Starts at 0, the value returned if the lambda does not assign it. On success it
                // holds the device's brightness as a plain int.
                int retValue = default(int);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    retValue = ConcretizationGraphicDisplay(sessionContext.Device).Brightness;
                }));
                return retValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public void SetBrightness(string ConsumerID, int Brightness)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // The int is passed as given, with no range check in this code. If the device
                    // rejects it with a PosControlException, the consumer gets a UposException
                    // fault with the converted ErrorCode and the device's ErrorCodeExtended.
                    ConcretizationGraphicDisplay(sessionContext.Device).Brightness = Brightness;
                }));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public DisplayMode GetDisplayMode(string ConsumerID)
        {
            try
            {
                DisplayMode retValue = default(DisplayMode);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // This is the same numeric cast as in GetCapStorage. The device's number
                    // becomes the DisplayMode member with that value, without a table lookup.
                    retValue = (DisplayMode)ConcretizationGraphicDisplay(sessionContext.Device).DisplayMode;
                }));
                return retValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public void SetDisplayMode(string ConsumerID, DisplayMode DisplayMode)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // This is the reverse direction. The service enum is cast to its underlying
                    // number for the device, so a member whose value is 2 is sent as 2.
                    ConcretizationGraphicDisplay(sessionContext.Device).DisplayMode = (int)DisplayMode;
                }));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public string GetImageType(string ConsumerID)
        {
            try
            {
                string retValue = default(string);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // The image type string is returned exactly as the device gives it, including
                    // null.
                    retValue = ConcretizationGraphicDisplay(sessionContext.Device).ImageType;
                }));
                return retValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public void SetImageType(string ConsumerID, string ImageType)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // The string is forwarded unchanged, including an empty string or null. No
                    // check against GetImageTypeList is made in this code before the device sees
                    // it.
                    ConcretizationGraphicDisplay(sessionContext.Device).ImageType = ImageType;
                }));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public ImageTypeList GetImageTypeList(string ConsumerID)
        {
            try
            {
                ImageTypeList retValue = default(ImageTypeList);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // The list is created inside the lambda. If reading the device list throws,
                    // the exception path runs and no partly filled list is returned to the
                    // consumer.
                    retValue = new ImageTypeList();
                    retValue.AddRange(ConcretizationGraphicDisplay(sessionContext.Device).ImageTypeList);
                }));
                return retValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public LoadStatus GetLoadStatus(string ConsumerID)
        {
            try
            {
                LoadStatus retValue = default(LoadStatus);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // Numeric cast, as for DisplayMode: a device value of 1 becomes the LoadStatus
                    // member whose value is 1.
                    retValue = (LoadStatus)ConcretizationGraphicDisplay(sessionContext.Device).LoadStatus;
                }));
                return retValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public Storage GetStorage(string ConsumerID)
        {
            try
            {
                Storage retValue = default(Storage);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // Numeric cast from the device's storage value to the service's Storage member
                    // with the same number.
                    retValue = (Storage)ConcretizationGraphicDisplay(sessionContext.Device).Storage;
                }));
                return retValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public void SetStorage(string ConsumerID, Storage Storage)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // The service enum is sent as its underlying number, the inverse of the cast
                    // in GetStorage.
                    ConcretizationGraphicDisplay(sessionContext.Device).Storage = (int)Storage;
                }));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public string GetURL(string ConsumerID)
        {
            try
            {
                string retValue = default(string);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // Returned as the device reports it. This provider keeps no URL of its own, so
                    // each call asks the device.
                    retValue = ConcretizationGraphicDisplay(sessionContext.Device).URL;
                }));
                return retValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public string GetVideoType(string ConsumerID)
        {
            try
            {
                string retValue = default(string);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // Returned as the device reports it. SetVideoType below writes the same device
                    // property.
                    retValue = ConcretizationGraphicDisplay(sessionContext.Device).VideoType;
                }));
                return retValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public void SetVideoType(string ConsumerID, string VideoType)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // Forwarded unchanged. No check against GetVideoTypeList is made here before
                    // the device sees the value.
                    ConcretizationGraphicDisplay(sessionContext.Device).VideoType = VideoType;
                }));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public VideoTypeList GetVideoTypeList(string ConsumerID)
        {
            try
            {
                VideoTypeList retValue = default(VideoTypeList);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    retValue = new VideoTypeList();
                    // Built the same way as GetImageTypeList: a new VideoTypeList is created on
                    // the worker thread and filled from the device's list.
                    retValue.AddRange(ConcretizationGraphicDisplay(sessionContext.Device).VideoTypeList);
                }));
                return retValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public int GetVolume(string ConsumerID)
        {
            try
            {
                int retValue = default(int);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // Starts at 0 and is replaced by the device's volume on the worker thread.
                    retValue = ConcretizationGraphicDisplay(sessionContext.Device).Volume;
                }));
                return retValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public void SetVolume(string ConsumerID, int Volume)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // The volume is forwarded as given. Any range rejection comes back from the
                    // device as a PosControlException and becomes a UposException fault.
                    ConcretizationGraphicDisplay(sessionContext.Device).Volume = Volume;
                }));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        #endregion

        #region Device common methods

        /// <summary>
        /// This is an explicit interface member, so the service contract reaches the base
        /// implementation without it being public on this class.
        /// </summary>
        string GraphicDisplay.GenerateConsumerID()
        {
            return base.GenerateConsumerID();
        }

        public virtual string GetEncryptedClaimedConsumerID()
        {
            try
            {
                // The collection is fetched once. A retry enumerates this same collection object
                // again instead of asking for a fresh list of IDs.
                ICollection<string> sessionIDs = GetAllSessionIDs();
                string claimedConsumerID = null;
                // IDs whose check ran into InvalidOperationException are kept here. The restarted
                // scan then passes over them and does not stop on them again.
                var failedIDs = new HashSet<string>();
                // Sessions can be removed on other threads while this loop enumerates them. A
                // changed collection throws InvalidOperationException, and the scan then starts
                // over from the beginning. Sessions that have vanished or whose devices are
                // disposed are skipped.
                bool retryLoop;
                do
                {
                    retryLoop = false;
                    foreach (string id in sessionIDs)
                    {
                        // Example: with sessions A, B and C, if checking B throws
                        // InvalidOperationException, B is added to failedIDs and the scan
                        // restarts. The second pass checks A again, skips B and goes on to C.
                        if (failedIDs.Contains(id)) continue;
                        try
                        {
                            // The first session found with Claimed set wins, and later sessions
                            // are not queried. Only one session can hold the claim on the device.
                            if (claimedConsumerID != null)
                            {
                                // This break leaves only the foreach. retryLoop is still false at
                                // that point, so the do-while ends as well and the search stops.
                                break;
                            }
                            ISessionContext sessionContext = GetSessionContext(id);
                            sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                            {
                                // Each session is queried through its own DeviceThread, not the
                                // thread that called this method. A session whose Device is null
                                // throws the Closed fault, and the FaultException catch below
                                // skips that session.
                                if (ConcretizationDevice(sessionContext.Device).Claimed)
                                    claimedConsumerID = id;
                            }));
                        }
                        catch (KeyNotFoundException)
                        {
                            //KeyNOtFoundException casused by removing SessionContext in other thread, just ignore.
                        }
                        catch (InvalidOperationException)
                        {
                            //InvalidOperationException casused by removing element while iteration, retry loop.
                            failedIDs.Add(id);
                            retryLoop = true;
                            break;
                        }
                        catch (PosControlException)
                        {
                            //PosControlException casused by getting claimedConsumerID when device is disposed. just ignore.
                        }
                        catch (FaultException<UposException>)
                        {
                            //FaultException caused by a session whose device is not opened or already closed. just ignore.
                        }
                    }
                }
                while (retryLoop);
                // With no claiming session the result is null, and nothing is encrypted.
                if (claimedConsumerID != null)
                {
                    // Only the encrypted form of the ID leaves this method. The plain consumer ID
                    // of the claiming session is never returned.
                    return EncryptConsumerID(claimedConsumerID);
                }
                else
                {
                    return null;
                }
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Creates the per-consumer session and picks the event delivery mode. The device itself is
        /// opened later by OpenDevice.
        /// </summary>
        public virtual void OpenSession(string ConsumerID, string EndpointAddress)
        {
            try
            {
                // Stays null when no endpoint address is given. The event handlers,
                // PollForUPOSEvent and SetEventResponse later test ConsumerEventPort against null
                // to tell callback sessions from polling sessions.
                UnifiedPOS.GraphicDisplayEvents.V1_4.GraphicDisplayEvent consumerEventPort = null;
                // A null EndpointAddress opens the session in polling mode. Otherwise events are
                // pushed to the consumer through a channel built from the
                // "GraphicDisplayEventPort" client configuration.
                if (EndpointAddress != null)
                {
                    // The named client endpoint configuration supplies the binding and contract,
                    // while the address is the one the consumer passed. If that configuration is
                    // absent, ChannelFactory throws here, and the general catch rethrows the
                    // exception before any session is created.
                    ChannelFactory<UnifiedPOS.GraphicDisplayEvents.V1_4.GraphicDisplayEvent> eventPortFactory = new ChannelFactory<UnifiedPOS.GraphicDisplayEvents.V1_4.GraphicDisplayEvent>("GraphicDisplayEventPort", new EndpointAddress(EndpointAddress));
                    // CreateChannel returns a proxy typed as the event contract. The handlers
                    // recover that type again through ConcretizationConsumerEventPort before they
                    // call it.
                    consumerEventPort = eventPortFactory.CreateChannel();
                }
                ISessionContext sessionContext = CreateSessionContext(ConsumerID, consumerEventPort);
                // Each subscription holds a delegate to a method of this instance, so the session
                // context keeps this provider reachable for as long as the subscriptions remain.
                sessionContext.ServiceDirectIOEvent += new EventHandler<DirectIOEventArgs>(this.SessionContext_ServiceDirectIOEvent);
                sessionContext.ServiceDataEvent += new EventHandler<Microsoft.PointOfService.DataEventArgs>(this.SessionContext_ServiceDataEvent);
                sessionContext.ServiceErrorEvent += new EventHandler<DeviceErrorEventArgs>(this.SessionContext_ServiceErrorEvent);
                sessionContext.ServiceOutputCompleteEvent += new EventHandler<OutputCompleteEventArgs>(this.SessionContext_ServiceOutputCompleteEvent);
                sessionContext.ServiceStatusUpdateEvent += new EventHandler<Microsoft.PointOfService.StatusUpdateEventArgs>(this.SessionContext_ServiceStatusUpdateEvent);
                // The device settings come from the ConfigDeviceBehavior on the endpoint this
                // request arrived on. If no endpoint matches, or it has no such behavior, the
                // session keeps its defaults.
                foreach (var ep in OperationContext.Current.Host.Description.Endpoints)
                {
                    // Several endpoints can match. Each match applies its settings in turn, so the
                    // last matching endpoint that carries a ConfigDeviceBehavior decides the
                    // values.
                    if (ep.Address.Equals(OperationContext.Current.Channel.LocalAddress))
                    {
                        var configBehavior = ep.Behaviors.Find<ConfigDeviceBehavior>();
                        if (configBehavior != null)
                        {
                            // DeviceName is the key OpenDevice later passes to
                            // PosExplorer.GetDevice for the GraphicDisplay device type.
                            sessionContext.DeviceName = configBehavior.deviceName;
                            // Copied as configured, with no seconds-to-milliseconds scaling,
                            // unlike the two event timeouts below.
                            sessionContext.ProviderSessionTimeout = configBehavior.providerSessionTimeout;
                            // The configured timeouts are in seconds and are stored in
                            // milliseconds. For example, 30 becomes 30000. Zero and negative
                            // values are kept unchanged, so they keep their meaning as wait
                            // values.
                            sessionContext.EventPollingTimeout = (configBehavior.eventPollingTimeout > 0) ? configBehavior.eventPollingTimeout * 1000 : configBehavior.eventPollingTimeout;
                            // The same scaling applies to the time a device event handler waits
                            // for SetEventResponse. For example, 10 becomes 10000.
                            sessionContext.EventResponseTimeout = (configBehavior.eventResponseTimeout > 0) ? configBehavior.eventResponseTimeout * 1000 : configBehavior.eventResponseTimeout;
                            // This setting is applied to the device in OpenDevice. It also drives
                            // the string conversion in DirectIO and in both DirectIO event paths.
                            sessionContext.CodePageConversion = configBehavior.codePageConversion;
                        }
                    }
                }
                // The session is registered only after handlers and settings are in place. A
                // failure earlier in this method leaves no session behind.
                AddSession(ConsumerID, sessionContext);
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual void OpenDevice(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    Microsoft.PointOfService.PosExplorer posExplorer = new Microsoft.PointOfService.PosExplorer();
                    // A new PosExplorer is created on the session's worker thread for each open.
                    // The device is looked up by the configured DeviceName. All later device
                    // access for this session runs on that same worker thread.
                    sessionContext.Device = posExplorer.CreateInstance(posExplorer.GetDevice(Microsoft.PointOfService.DeviceType.GraphicDisplay, sessionContext.DeviceName));
                    // ConcretizationDevice also acts as the Closed check here: it throws if the
                    // assignment above stored null.
                    var device = ConcretizationDevice(sessionContext.Device);
                    // These handlers are paired with the removals in DisposeDevice. Opening the
                    // device twice without closing it would attach them again.
                    device.DirectIOEvent += new DirectIOEventHandler(sessionContext.DeviceDirectIOEventHandler);
                    device.ErrorEvent += new DeviceErrorEventHandler(sessionContext.DeviceErrorEventHandler);
                    device.OutputCompleteEvent += new OutputCompleteEventHandler(sessionContext.DeviceOutputCompleteEventHandler);
                    device.StatusUpdateEvent += new Microsoft.PointOfService.StatusUpdateEventHandler(sessionContext.DeviceStatusUpdateEventHandler);
                    device.DataEvent += new Microsoft.PointOfService.DataEventHandler(sessionContext.DeviceDataEventHandler);
                    // CodePageConversion is applied before Open, while the device object is still
                    // unopened.
                    device.CodePageConversion = sessionContext.CodePageConversion;
                    // Open runs last, after the handlers are attached. If it throws, Device
                    // already holds the created object, so later calls on this session do not get
                    // the Closed fault for a null device.
                    device.Open();
                }));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual void CloseDevice(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // DisposeDevice runs inside the worker lambda here. The freeze, the drain,
                    // Close and the handler removal therefore all happen on the thread that did
                    // the session's other device access.
                    DisposeDevice(sessionContext);
                }));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// The device is disposed and the handlers detached before the session is dropped. No event
        /// can then reach a session that no longer exists.
        /// </summary>
        public virtual void CloseSession(string ConsumerID)
        {
            try
            {
                // GetSessionContext checks the ID first, so closing an unknown ID fails before any
                // device or session cleanup begins.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // If this step throws, the session is not removed and remains registered.
                CloseSessionResources(sessionContext);
                // Reached only after CloseSessionResources has returned, so the session's device
                // is already disposed when the ID is removed.
                RemoveSessionContext(ConsumerID);
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual void ClearInput(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // Forwarded to the device with no arguments and no result. A device error
                    // comes back as a UposException fault through the first catch.
                    ConcretizationDevice(sessionContext.Device).ClearInput();
                }));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual void ClearOutput(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // Forwarded to the device in the same way as ClearInput. Any device error
                    // becomes a UposException fault through the first catch.
                    ConcretizationDevice(sessionContext.Device).ClearOutput();
                }));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual void CheckHealth(string ConsumerID, HealthCheckLevel Level)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // Level is mapped through Convert: Internal, External or Interactive becomes
                    // the library member of the same name. The text the check produces can then be
                    // read with GetCheckHealthText.
                    ConcretizationDevice(sessionContext.Device).CheckHealth((Microsoft.PointOfService.HealthCheckLevel)Convert[Level]);
                }));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual void Claim(string ConsumerID, int Timeout)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // Timeout is passed as given, with no scaling, unlike the configured session
                    // timeouts that OpenSession multiplies by 1000.
                    ConcretizationDevice(sessionContext.Device).Claim(Timeout);
                }));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj)
        {
            try
            {
                // This is the library's DirectIOData. After the worker call, its Data and Object
                // are turned into the service's DirectIOData below.
                Microsoft.PointOfService.DirectIOData retValue = default(Microsoft.PointOfService.DirectIOData);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // Obj is cast to string, so any other type throws InvalidCastException. It is
                    // converted with the session's code page settings before it is sent to the
                    // device.
                    string objStr = (string)Obj;
                    // The session's IsLegacySO and CodePageConversion settings select the
                    // conversion. The same pair is used again for the reply below, so the request
                    // and the reply are converted the same way.
                    string objectWork = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, objStr);
                    // Command and Data pass through unchanged; only the object argument is
                    // converted.
                    retValue = ConcretizationDevice(sessionContext.Device).DirectIO(Command, Data, objectWork);
                }));
                // The result is converted after the worker call has returned, on the request
                // thread. retValue.Object is expected to be a string.
                var returnObject = new DirectIOData()
                {
                    Data = retValue.Data,
                    Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)retValue.Object),
                };
                return returnObject;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual void Release(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // Release first freezes events and waits for any running handler to return, so
                    // no callback or poll reply is in flight while the claim is dropped. The
                    // consumer's own FreezeEvents value is then restored.
                    bool freezeEvents = ConcretizationDevice(sessionContext.Device).FreezeEvents;
                    ConcretizationDevice(sessionContext.Device).FreezeEvents = true;
                    WaitForEventHandlerReturned(sessionContext);
                    try
                    {
                        ConcretizationDevice(sessionContext.Device).Release();
                        // Temporary firmware files are removed only after Release succeeds. If Release
                        // throws, these files stay in place.
                        DeleteAsyncTemporaryFiles(sessionContext);
                    }
                    finally
                    {
                        // The finally restores the flag whether Release succeeds or throws. A
                        // PosControlException from Release still reaches the outer catch after the
                        // flag has been restored.
                        ConcretizationDevice(sessionContext.Device).FreezeEvents = freezeEvents;
                    }
                }));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual void ResetStatistics(string ConsumerID, StatisticList StatisticsBuffer)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    var device = ConcretizationDevice(sessionContext.Device);
                    List<string> statsNames = new List<string>();
                    // Only each entry's Name is used here, and any Value in the buffer is ignored.
                    // UpdateStatistics differs: it passes Value on.
                    foreach (UnifiedPOS.GraphicDisplay.V1_4.Statistic stat in StatisticsBuffer)
                    {
                        statsNames.Add(stat.Name);
                    }
                    // Statistics dispatch. An empty list acts on all statistics. A single name is
                    // either a category selector ("" for all, "M_" for manufacturer, "U_" for
                    // UPOS) or one statistic name. Two or more names are passed as a list.
                    switch (statsNames.Count)
                    {
                        case 0:
                            device.ResetStatistics();
                            break;
                        case 1:
                            // Example: a buffer holding only "U_" resets the UPOS category. "U_"
                            // together with another name goes into the array in the default case
                            // and is sent as a literal name.
                            string statsName = statsNames[0];
                            switch (statsName)
                            {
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
                                    device.ResetStatistic(statsName);
                                    break;
                            }
                            break;
                        default:
                            // Names keep the buffer's order, and duplicates are passed on as they
                            // are.
                            device.ResetStatistics(statsNames.ToArray());
                            break;
                    }
                }));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual string RetrieveStatistics(string ConsumerID, StatisticList StatisticsBuffer)
        {
            try
            {
                // Whatever string the device returns is passed back unchanged. If the lambda never
                // assigns it, the result is null.
                string res = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    var device = ConcretizationDevice(sessionContext.Device);
                    List<string> statsNames = new List<string>();
                    foreach (UnifiedPOS.GraphicDisplay.V1_4.Statistic stat in StatisticsBuffer)
                    {
                        statsNames.Add(stat.Name);
                    }
                    // This uses the same three-way dispatch as ResetStatistics. Example: a buffer
                    // with the names A and B calls RetrieveStatistics with an array of those two
                    // names, and the device's string becomes the reply.
                    switch (statsNames.Count)
                    {
                        case 0:
                            res = device.RetrieveStatistics();
                            break;
                        case 1:
                            string statsName = statsNames[0];
                            switch (statsName)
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
                                    // A single plain name uses the single-statistic call,
                                    // RetrieveStatistic, not the array overload.
                                    res = device.RetrieveStatistic(statsName);
                                    break;
                            }
                            break;
                        default:
                            res = device.RetrieveStatistics(statsNames.ToArray());
                            break;
                    }
                }));
                return res;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual void UpdateStatistics(string ConsumerID, StatisticList StatisticsBuffer)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    var device = ConcretizationDevice(sessionContext.Device);
                    List<Microsoft.PointOfService.Statistic> Stats = new List<Microsoft.PointOfService.Statistic>();
                    foreach (UnifiedPOS.GraphicDisplay.V1_4.Statistic stat in StatisticsBuffer)
                    {
                        // Both Name and Value go into the library's Statistic, and the entries
                        // keep their buffer order.
                        Stats.Add(new Microsoft.PointOfService.Statistic(stat.Name, stat.Value));
                    }
                    switch (Stats.Count)
                    {
                        // An empty list is passed as an empty array instead of being routed to a
                        // category.
                        case 0:
                            device.UpdateStatistics(Stats.ToArray());
                            break;
                        case 1:
                            // With a single entry, the category selectors take the entry's Value
                            // for every statistic in that category.
                            Microsoft.PointOfService.Statistic stat = Stats[0];
                            switch (stat.Name)
                            {
                                case "":
                                    device.UpdateStatistics(StatisticCategories.All, stat.Value);
                                    break;
                                case "M_":
                                    device.UpdateStatistics(StatisticCategories.Manufacturer, stat.Value);
                                    break;
                                case "U_":
                                    device.UpdateStatistics(StatisticCategories.Upos, stat.Value);
                                    break;
                                default:
                                    // Example: a single entry named X with Value 5 calls
                                    // UpdateStatistic for X with 5.
                                    device.UpdateStatistic(stat.Name, stat.Value);
                                    break;
                            }
                            break;
                        default:
                            device.UpdateStatistics(Stats.ToArray());
                            break;
                    }
                }));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, String FirmwareFileName)
        {
            try
            {
                // If the callback never runs, Unknown is returned.
                var returnValue = CompareFirmwareResult.Unknown;
                // The downloaded firmware file is added to the session's deletion list before the
                // device uses it. It is removed when the device is released or disposed.
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName, true, (tempFileName) =>
                {
                    ISessionContext sessionContext = GetSessionContext(ConsumerID);
                    sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                    {
                        sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                        // The library result goes through Convert. For example, library Newer is
                        // returned as the service's Newer.
                        returnValue = (CompareFirmwareResult)Convert[ConcretizationDevice(sessionContext.Device).CompareFirmwareVersion(tempFileName)];
                    }));
                });
                return returnValue;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public virtual void UpdateFirmware(string ConsumerID, String FirmwareFileName)
        {
            try
            {
                // The session is looked up inside the callback, so an invalid consumer ID shows up
                // only after the file has been fetched.
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName, false, (tempFileName) =>
                {
                    ISessionContext sessionContext = GetSessionContext(ConsumerID);
                    sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                    {
                        sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                        // The temporary file is registered for deletion before the device reads
                        // it, so it is still queued for removal if UpdateFirmware throws.
                        ConcretizationDevice(sessionContext.Device).UpdateFirmware(tempFileName);
                    }));
                });
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// This needs no session and returns the version given to the constructor.
        /// </summary>
        public virtual UposVersion GetWSPOSVersion()
        {
            return _wsposVersion;
        }

        public void CancelURLLoading(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // Forwarded with no arguments. Nothing in this provider tracks whether a URL
                    // load is in progress.
                    ConcretizationGraphicDisplay(sessionContext.Device).CancelURLLoading();
                }));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public void GoURLBack(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // Navigation is forwarded as it stands; this provider keeps no history of its
                    // own.
                    ConcretizationGraphicDisplay(sessionContext.Device).GoURLBack();
                }));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public void GoURLForward(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // Forwarded in the same way as GoURLBack. A device refusal arrives as a
                    // PosControlException and becomes a UposException fault.
                    ConcretizationGraphicDisplay(sessionContext.Device).GoURLForward();
                }));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public void LoadImage(string ConsumerID, string FileName)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // FileName is passed to the device as given. Unlike the firmware methods, it
                    // is not fetched into a temporary file first, so the name must be one the
                    // device itself can open.
                    ConcretizationGraphicDisplay(sessionContext.Device).LoadImage(FileName);
                }));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public void LoadURL(string ConsumerID, string URL)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // The URL goes to the device unchanged. This provider does not fetch or check
                    // it.
                    ConcretizationGraphicDisplay(sessionContext.Device).LoadURL(URL);
                }));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public void PlayVideo(string ConsumerID, string FileName, bool Loop)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // FileName and Loop are forwarded unchanged. As with LoadImage, the file is
                    // not fetched into a temporary file first.
                    ConcretizationGraphicDisplay(sessionContext.Device).PlayVideo(FileName, Loop);
                }));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public void StopVideo(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // Stops playback on the device. There is no video state in this provider to
                    // reset.
                    ConcretizationGraphicDisplay(sessionContext.Device).StopVideo();
                }));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        public void UpdateURLPage(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(() =>
                {
                    // Forwarded to the device with no arguments. A device that lacks the
                    // GraphicDisplay interface gets the Illegal PosControlException from
                    // ConcretizationGraphicDisplay, which is converted like any other device
                    // error.
                    ConcretizationGraphicDisplay(sessionContext.Device).UpdateURLPage();
                }));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException wcfException = new UposException();
                wcfException.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)Convert[e.ErrorCode];
                wcfException.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UposException>(wcfException, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        #endregion

        #region UPOS Event Handler

        /// <summary>
        /// Handles a data event for one session and picks callback or polling by whether the
        /// session has a consumer event port. Every path returns normally, because exceptions are
        /// logged and not rethrown.
        /// </summary>
        protected override void SessionContext_ServiceDataEvent(Object sender, Microsoft.PointOfService.DataEventArgs e)
        {
            try
            {
                // The session context is the sender. The same cast is repeated in the finally
                // block because the variable declared here is out of scope there.
                ISessionContext sessionContext = sender as ISessionContext;
                // UPOSEventHandlingOnGoing stays true while a handler is in progress. The finally
                // block always clears it, even after an exception, which matters for
                // WaitForEventHandlerReturned in Release and DisposeDevice.
                sessionContext.UPOSEventHandlingOnGoing = true;
                // A non-null port means the session was opened with an endpoint address, so events
                // go out by callback. Null means the session polls.
                if (sessionContext.ConsumerEventPort != null)
                {
                    // The callback runs on its own thread, but Join blocks the device event thread
                    // until it ends. Event delivery therefore stays ordered, and reply values
                    // written into e are in place before the handler returns.
                    Thread eventHandlingThread = new Thread(() =>
                    {
                        UnifiedPOS.GraphicDisplayEvents.V1_4.GraphicDisplayEvent eventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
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
                                    // Timeouts and unreachable endpoints are retried for as long
                                    // as the session stays open. Once the session is closed, the
                                    // loop stops. Any other exception ends the loop after a single
                                    // attempt.
                                    retry = true;
                                    if (sessionContext.IsClosed)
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
                        }
                        while (retry);
                    });
                    eventHandlingThread.Start();
                    eventHandlingThread.Join();
                }
                else
                {
                    // Polling mode. The handler publishes the args for PollForUPOSEvent, wakes the
                    // poller, and then blocks the device's event thread. It stays blocked until
                    // SetEventResponse is called or EventResponseTimeout runs out.
                    sessionContext.DeviceEventArgs = e;
                    // DeviceEventArgs is written before the signal, so a poller woken by
                    // DeviceEventHappened reads this event and not an earlier one.
                    sessionContext.DeviceEventHappened.Signal();
                    // If the wait times out, no response is applied.
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        // When EventRequestProperties is null, the device's DataEventEnabled is
                        // left as it was after the event.
                        if (sessionContext.EventRequestProperties != null)
                        {
                            // In polling mode, DataEventEnabled is re-enabled after the reply only
                            // when the consumer asked for it through SetDataEventEnabled on the
                            // session.
                            if (sessionContext.SetDataEventEnabled)
                            {
                                ConcretizationDevice(sessionContext.Device).DataEventEnabled = true;
                            }
                        }
                    }
                }
            }
            catch (ObjectDisposedException ex)
            {
                // Exceptions are logged and swallowed, so a failed delivery never propagates into
                // the service object's event thread.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
            }
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// Delivers a DirectIO event and writes the consumer's reply into e. The service object
        /// that raised the event then receives the consumer's Data and Object.
        /// </summary>
        protected override void SessionContext_ServiceDirectIOEvent(Object sender, Microsoft.PointOfService.DirectIOEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread eventHandlingThread = new Thread(() =>
                    {
                        UnifiedPOS.GraphicDisplayEvents.V1_4.GraphicDisplayEvent eventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool retry = false;
                        do
                        {
                            // Cleared at the start of each pass, so only a timeout or an
                            // unreachable endpoint in this pass sets it again and causes another
                            // attempt.
                            retry = false;
                            try
                            {
                                // e.Object must be a string. Any other type throws
                                // InvalidCastException, which is neither a timeout nor an
                                // unreachable endpoint, so the loop ends after one attempt and e
                                // stays unchanged.
                                string objStr = (string)e.Object;
                                string artsBinaryObj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, objStr);
                                // The source sent to the consumer is the device object's ToString
                                // text, the same value PollForUPOSEvent puts into Source.
                                UnifiedPOS.GraphicDisplayEvents.V1_4.DirectIOData retValue = eventPort.DirectIOEvent(sessionContext.ConsumerID,
                                   sessionContext.Device.ToString(), e.EventId, e.TimeStamp,
                                   e.EventNumber, e.Data, artsBinaryObj);
                                // The consumer's reply is copied into the device's event args.
                                // After the Join above returns, the service object sees the new
                                // Data and Object.
                                e.Data = retValue.Data;
                                e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)retValue.Obj);
                            }
                            catch (Exception ex)
                            {
                                if (ex is TimeoutException || ex is EndpointNotFoundException)
                                {
                                    retry = true;
                                    if (sessionContext.IsClosed)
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
                        }
                        while (retry);
                    });
                    // Start then Join: the device's event thread waits here for the whole retry
                    // loop. That loop has no attempt limit while the session stays open.
                    eventHandlingThread.Start();
                    eventHandlingThread.Join();
                }
                else
                {
                    // The reply to a DirectIO event is written into e.Data and e.Object, so the
                    // service object reads the consumer's values once this handler returns. On a
                    // timeout the values the device sent are left unchanged.
                    sessionContext.DeviceEventArgs = e;
                    // In polling mode the reply is taken from DeviceEventResponse, which
                    // SetEventResponse fills with the consumer's DirectIOData before it signals.
                    sessionContext.DeviceEventHappened.Signal();
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        // Example: a consumer reply with Data 5 and an Obj string leaves e.Data at
                        // 5. e.Object holds that string after it is converted back with the
                        // session's code page settings.
                        DirectIOData eventResponse = sessionContext.DeviceEventResponse as DirectIOData;
                        e.Data = eventResponse.Data;
                        e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)eventResponse.Obj);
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
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// Delivers an error event and sets e.ErrorResponse from the consumer's answer. It uses
        /// Clear when no answer comes in polling mode, or when the session has closed during
        /// callback retries.
        /// </summary>
        protected override void SessionContext_ServiceErrorEvent(Object sender, DeviceErrorEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread eventHandlingThread = new Thread(() =>
                    {
                        UnifiedPOS.GraphicDisplayEvents.V1_4.GraphicDisplayEvent eventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool retry = false;
                        do
                        {
                            retry = false;
                            try
                            {
                                // Code, locus and response are all mapped through EventConvert
                                // into the event contract's enums, and ErrorCodeExtended is passed
                                // as a plain int. For example, library ErrorCode.Offline is sent
                                // as the event contract's ErrorCode.Offline.
                                UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorResponse retValue = eventPort.ErrorEvent(sessionContext.ConsumerID,
                                    sessionContext.Device.ToString(), e.EventId, e.TimeStamp,
                                    (UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorCode)EventConvert[e.ErrorCode],
                                    e.ErrorCodeExtended,
                                    (UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorLocus)EventConvert[e.ErrorLocus],
                                    (UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorResponse)EventConvert[e.ErrorResponse]);
                                // The consumer's ErrorResponse is mapped back through
                                // EventConvert. A value missing from the table throws
                                // KeyNotFoundException and ends the attempt without a retry.
                                e.ErrorResponse = (Microsoft.PointOfService.ErrorResponse)EventConvert[retValue];
                            }
                            catch (Exception ex)
                            {
                                if (ex is TimeoutException || ex is EndpointNotFoundException)
                                {
                                    retry = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        // If delivery fails after the session has closed, the
                                        // error is answered with Clear so the device is not left
                                        // with an unanswered error.
                                        e.ErrorResponse = Microsoft.PointOfService.ErrorResponse.Clear;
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
                        }
                        while (retry);
                    });
                    eventHandlingThread.Start();
                    eventHandlingThread.Join();
                }
                else
                {
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // The consumer's ErrorResponse is written into e.ErrorResponse, which tells
                    // the device how to proceed.
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        // Example: a polled reply of Retry becomes the library's
                        // ErrorResponse.Retry in e, and a reply of Clear becomes
                        // ErrorResponse.Clear.
                        ErrorResponse eventResponse = (ErrorResponse)sessionContext.DeviceEventResponse;
                        e.ErrorResponse = (Microsoft.PointOfService.ErrorResponse)EventConvert[eventResponse];
                    }
                    else
                    {
                        // With no reply within EventResponseTimeout, the error is answered with
                        // Clear.
                        e.ErrorResponse = Microsoft.PointOfService.ErrorResponse.Clear;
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
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// Delivers an OutputComplete event. Neither mode writes anything back into e.
        /// </summary>
        protected override void SessionContext_ServiceOutputCompleteEvent(Object sender, OutputCompleteEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread eventHandlingThread = new Thread(() =>
                    {
                        UnifiedPOS.GraphicDisplayEvents.V1_4.GraphicDisplayEvent eventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool retry = false;
                        do
                        {
                            retry = false;
                            try
                            {
                                // Nothing the call returns is used, so only a delivery failure
                                // affects the retry logic below.
                                eventPort.OutputCompleteEvent(sessionContext.ConsumerID,
                                    sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.OutputId);
                            }
                            catch (Exception ex)
                            {
                                if (ex is TimeoutException || ex is EndpointNotFoundException)
                                {
                                    retry = true;
                                    if (sessionContext.IsClosed)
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
                        }
                        while (retry);
                    });
                    eventHandlingThread.Start();
                    // Joined like the other handlers, so the next device event is not handled
                    // until this delivery has finished, including all its retries.
                    eventHandlingThread.Join();
                }
                else
                {
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // OutputComplete and StatusUpdate carry no reply data. The wait only holds the
                    // device's event thread until the consumer acknowledges the event or the
                    // timeout runs out.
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
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>
        /// Delivers a StatusUpdate event. As with OutputComplete, the consumer's answer carries
        /// nothing back into e.
        /// </summary>
        protected override void SessionContext_ServiceStatusUpdateEvent(Object sender, Microsoft.PointOfService.StatusUpdateEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (sessionContext.ConsumerEventPort != null)
                {
                    Thread eventHandlingThread = new Thread(() =>
                    {
                        UnifiedPOS.GraphicDisplayEvents.V1_4.GraphicDisplayEvent eventPort = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool retry = false;
                        do
                        {
                            retry = false;
                            try
                            {
                                // e.Status is forwarded as a raw int with no table mapping, unlike
                                // the error codes in the error event.
                                eventPort.StatusUpdateEvent(sessionContext.ConsumerID,
                                    sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.Status);
                            }
                            catch (Exception ex)
                            {
                                if (ex is TimeoutException || ex is EndpointNotFoundException)
                                {
                                    retry = true;
                                    if (sessionContext.IsClosed)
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
                        }
                        while (retry);
                    });
                    eventHandlingThread.Start();
                    eventHandlingThread.Join();
                }
                else
                {
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // The result of Wait is ignored. Whether the consumer answered or the timeout
                    // ran out, the handler ends the same way.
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
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }
        #endregion

        #region UPOS Event Methods

        /// <summary>
        /// Returns the next device event for a polling session. It returns null after
        /// EventPollingTimeout, or when a newer poll takes over.
        /// </summary>
        public virtual UnifiedPOS.GraphicDisplay.V1_4.GraphicDisplayEvent PollForUPOSEvent(String ConsumerID)
        {
            try
            {
                // The session lookup runs first, so an invalid consumer ID fails before any
                // polling state is touched.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // A session opened with a callback endpoint receives events by callback. Polling
                // on it is refused with Illegal. SetEventResponse applies the same rule.
                if (sessionContext.ConsumerEventPort != null)
                {
                    // Example: every poll on a session opened with an endpoint address ends here.
                    // A session opened with a null address goes on to wait.
                    throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.GraphicDisplay.V1_4.ErrorCode.Illegal },
                        "bi-direction mode.", new FaultCode("Server"));
                }
                // Polling handoff. Only one PollForUPOSEvent may wait per session. A second call
                // signals OtherPollForUPOSEventCalled to release the earlier waiter. It then
                // waits, up to EventPollingTimeout, for that waiter to report back through
                // PreviousPollForUPOSEventEnded before it starts waiting itself.
                IEventWait[] waitEvents = new IEventWait[2];
                // The lock makes the IsPollingNow check and the signal to the earlier poller one
                // step, so two new callers cannot both signal the same waiter.
                lock (sessionContext)
                {
                    if (sessionContext.IsPollingNow)
                    {
                        sessionContext.OtherPollForUPOSEventCalled.Signal();
                        sessionContext.PreviousPollForUPOSEventEnded.Wait(sessionContext.EventPollingTimeout);
                    }
                }
                // IsPollingNow is set outside the lock, after any earlier poller has ended or the
                // handoff wait has timed out.
                sessionContext.IsPollingNow = true;
                waitEvents[0] = sessionContext.DeviceEventHappened;
                waitEvents[1] = sessionContext.OtherPollForUPOSEventCalled;
                // The result is the index into waitEvents: 0 means a device event arrived, 1 means
                // a newer poll took over, and any other value is taken as a timeout. Only 0 leads
                // to an event being returned.
                int res = sessionContext.DeviceEventHappened.WaitForAny(waitEvents, sessionContext.EventPollingTimeout);
                try
                {
                    // On a timeout or a takeover the caller gets null rather than a fault, so a
                    // null reply means "no event yet".
                    if (res != 0)
                    {
                        LogWriteLineMessage(MethodBase.GetCurrentMethod(), "PollForUPOSEvent aborted by timeout or other PollForUPOSEvent call.");
                        return null;
                    }
                    // DeviceEventArgs holds only the most recent event that the device thread
                    // stored before signalling DeviceEventHappened. It is mapped by its runtime
                    // type to one member of the reply.
                    if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DirectIOEventArgs)
                    {
                        Microsoft.PointOfService.DirectIOEventArgs args = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DirectIOEventArgs;
                        UnifiedPOS.GraphicDisplay.V1_4.GraphicDisplayEvent retValue = new UnifiedPOS.GraphicDisplay.V1_4.GraphicDisplayEvent();
                        retValue.DirectIOEvent = new UnifiedPOS.GraphicDisplay.V1_4.DirectIOEvent();
                        // Source is the device object's ToString text in each of the four event
                        // kinds built below.
                        retValue.DirectIOEvent.Source = sessionContext.Device.ToString();
                        retValue.DirectIOEvent.EventID = args.EventId;
                        retValue.DirectIOEvent.TimeStamp = args.TimeStamp;
                        // EventNumber and Data are copied as plain ints; only Obj goes through
                        // conversion.
                        retValue.DirectIOEvent.EventNumber = args.EventNumber;
                        retValue.DirectIOEvent.Data = args.Data;
                        // DirectIO Obj goes back through the code page conversion using the
                        // session's IsLegacySO and CodePageConversion settings. This is the same
                        // conversion DirectIO itself applies to its result.
                        retValue.DirectIOEvent.Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)args.Object);
                        return retValue;
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DeviceErrorEventArgs)
                    {
                        var args = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DeviceErrorEventArgs;
                        var retValue = new UnifiedPOS.GraphicDisplay.V1_4.GraphicDisplayEvent();
                        retValue.ErrorEvent = new UnifiedPOS.GraphicDisplay.V1_4.ErrorEvent();
                        retValue.ErrorEvent.Source = sessionContext.Device.ToString();
                        retValue.ErrorEvent.EventID = args.EventId;
                        retValue.ErrorEvent.TimeStamp = args.TimeStamp;
                        retValue.ErrorEvent.ErrorCode = (UnifiedPOS.GraphicDisplay.V1_4.ErrorCode)EventConvert[args.ErrorCode];
                        // ErrorCodeExtended is passed as a plain int. The code, locus and response
                        // around it go through EventConvert.
                        retValue.ErrorEvent.ErrorCodeExtended = args.ErrorCodeExtended;
                        retValue.ErrorEvent.ErrorLocus = (UnifiedPOS.GraphicDisplay.V1_4.ErrorLocus)EventConvert[args.ErrorLocus];
                        retValue.ErrorEvent.ErrorResponse = (UnifiedPOS.GraphicDisplay.V1_4.ErrorResponse)EventConvert[args.ErrorResponse];
                        return retValue;
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.OutputCompleteEventArgs)
                    {
                        var args = sessionContext.DeviceEventArgs as Microsoft.PointOfService.OutputCompleteEventArgs;
                        var retValue = new UnifiedPOS.GraphicDisplay.V1_4.GraphicDisplayEvent();
                        retValue.OutputCompleteEvent = new UnifiedPOS.GraphicDisplay.V1_4.OutputCompleteEvent();
                        retValue.OutputCompleteEvent.Source = sessionContext.Device.ToString();
                        retValue.OutputCompleteEvent.EventID = args.EventId;
                        retValue.OutputCompleteEvent.TimeStamp = args.TimeStamp;
                        // OutputID is the value a consumer can match against what GetOutputID
                        // returned earlier.
                        retValue.OutputCompleteEvent.OutputID = args.OutputId;
                        return retValue;
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.StatusUpdateEventArgs)
                    {
                        var args = sessionContext.DeviceEventArgs as Microsoft.PointOfService.StatusUpdateEventArgs;
                        var retValue = new UnifiedPOS.GraphicDisplay.V1_4.GraphicDisplayEvent();
                        retValue.StatusUpdateEvent = new UnifiedPOS.GraphicDisplay.V1_4.StatusUpdateEvent();
                        retValue.StatusUpdateEvent.Source = sessionContext.Device.ToString();
                        retValue.StatusUpdateEvent.EventID = args.EventId;
                        retValue.StatusUpdateEvent.TimeStamp = args.TimeStamp;
                        // Status is copied as a raw int, the same as in the callback path.
                        retValue.StatusUpdateEvent.Status = args.Status;
                        return retValue;
                    }
                    // The event args match none of the four event kinds handled above. The caller
                    // gets a Failure fault instead of an empty event.
                    throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.GraphicDisplay.V1_4.ErrorCode.Failure },
                        "Invalid Device Event type.", new FaultCode("Server"));
                }
                finally
                {
                    // This runs on every exit path, including the returns and the fault thrown
                    // below. The finished poll therefore always clears IsPollingNow.
                    sessionContext.IsPollingNow = false;
                    // A poll displaced by a newer call (res == 1) signals
                    // PreviousPollForUPOSEventEnded. That is the signal the newer call waits on
                    // above. A poll that a newer call signalled after it had already woken on a
                    // device event or a timeout signals it too; Wait(0) also clears that takeover
                    // signal.
                    if (res == 1 || sessionContext.OtherPollForUPOSEventCalled.Wait(0))
                    {
                        sessionContext.PreviousPollForUPOSEventEnded.Signal();
                    }
                }
            }
            catch (Exception e)
            {
                // This method has only the general catch, so a PosControlException would be logged
                // and rethrown without conversion. The faults thrown above pass through unchanged.
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Checks a polled reply against the event last handed out. Only if it matches does it
        /// store any reply value and release the device thread waiting in the matching handler.
        /// </summary>
        public virtual void SetEventResponse(String ConsumerID, GraphicDisplayEventResponse Response)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Callback sessions get Illegal here, as in PollForUPOSEvent, because their
                // handlers never wait on SetEventResponseCalled.
                if (sessionContext.ConsumerEventPort != null)
                {
                    throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.GraphicDisplay.V1_4.ErrorCode.Illegal },
                        "bi-direction mode.", new FaultCode("Server"));
                }
                // The reply must match the kind and EventID of the event last handed out by
                // polling. Otherwise it is refused with Illegal, and the device thread keeps
                // waiting until EventResponseTimeout.
                if (Response.DirectIOEventResponse != null)
                {
                    // Only the first non-null response member is examined, in the order DirectIO,
                    // Error, OutputComplete, StatusUpdate. Any other members set in the same reply
                    // are ignored.
                    Microsoft.PointOfService.DirectIOEventArgs args = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DirectIOEventArgs;
                    if (args == null)
                    {
                        throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.GraphicDisplay.V1_4.ErrorCode.Illegal },
                            "Invalid Operation.", new FaultCode("Server"));
                    }
                    // Example: with a pending DirectIO event whose EventId is 12, a reply with
                    // EventID 12 is stored and signalled. A reply with EventID 11 is refused with
                    // Invalid EventID.
                    if (Response.DirectIOEventResponse.EventID != args.EventId)
                    {
                        throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.GraphicDisplay.V1_4.ErrorCode.Illegal },
                            "Invalid EventID.", new FaultCode("Server"));
                    }
                    // Only DirectIO and Error replies carry data back to the device.
                    // OutputComplete and StatusUpdate replies are only checked, and then release
                    // the waiting handler.
                    sessionContext.DeviceEventResponse = Response.DirectIOEventResponse.DirectIOData;
                }
                else if (Response.ErrorEventResponse != null)
                {
                    // The as-cast gives null when the pending event is of another kind, for
                    // example a StatusUpdate, and that leads to the Invalid Operation fault.
                    Microsoft.PointOfService.DeviceErrorEventArgs args = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DeviceErrorEventArgs;
                    if (args == null)
                    {
                        throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.GraphicDisplay.V1_4.ErrorCode.Illegal },
                            "Invalid Operation.", new FaultCode("Server"));
                    }
                    if (Response.ErrorEventResponse.EventID != args.EventId)
                    {
                        throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.GraphicDisplay.V1_4.ErrorCode.Illegal },
                            "Invalid EventID.", new FaultCode("Server"));
                    }
                    // The service's ErrorResponse is stored as it stands. The polling error
                    // handler maps it to the library's value through EventConvert.
                    sessionContext.DeviceEventResponse = Response.ErrorEventResponse.ErrorResponse;
                }
                else if (Response.OutputCompleteEventResponse != null)
                {
                    Microsoft.PointOfService.OutputCompleteEventArgs args = sessionContext.DeviceEventArgs as Microsoft.PointOfService.OutputCompleteEventArgs;
                    if (args == null)
                    {
                        throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.GraphicDisplay.V1_4.ErrorCode.Illegal },
                            "Invalid Operation.", new FaultCode("Server"));
                    }
                    if (Response.OutputCompleteEventResponse.EventID != args.EventId)
                    {
                        throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.GraphicDisplay.V1_4.ErrorCode.Illegal },
                            "Invalid EventID.", new FaultCode("Server"));
                    }
                }
                else if (Response.StatusUpdateEventResponse != null)
                {
                    Microsoft.PointOfService.StatusUpdateEventArgs args = sessionContext.DeviceEventArgs as Microsoft.PointOfService.StatusUpdateEventArgs;
                    if (args == null)
                    {
                        throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.GraphicDisplay.V1_4.ErrorCode.Illegal },
                            "Invalid Operation.", new FaultCode("Server"));
                    }
                    if (Response.StatusUpdateEventResponse.EventID != args.EventId)
                    {
                        throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.GraphicDisplay.V1_4.ErrorCode.Illegal },
                            "Invalid EventID.", new FaultCode("Server"));
                    }
                }
                else
                {
                    // No response member was set, so there is nothing to match against the pending
                    // event.
                    throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.GraphicDisplay.V1_4.ErrorCode.Illegal },
                        "Invalid EventResponse argument.", new FaultCode("Server"));
                }
                // This releases the device thread that is blocked in a ServiceXxxEvent handler on
                // SetEventResponseCalled. It is reached only after the reply passes validation.
                sessionContext.SetEventResponseCalled.Signal();
            }
            catch (Exception e)
            {
                // Validation faults are logged here as well before they go back to the consumer.
                LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        #endregion

        #region Dispose

        /// <summary>
        /// There is nothing to release here beyond what the base class owns.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
        }
        #endregion

        #region protected method

        /// <summary>
        /// With throwWhenExistId true, the consumer ID must not exist yet, as when a session is
        /// opened. With it false, the ID must refer to a live session. Both cases first require a
        /// well-formed ID.
        /// </summary>
        protected override void ValidateSessionID(string consumerID, bool throwWhenExistId)
        {
            // The format check comes first, so a malformed ID gets Invalid sessionID before
            // session existence is looked at.
            if (!base.IsValidSessionID(consumerID))
            {
                // All three failures use ErrorCode Illegal with no ErrorCodeExtended set. Only the
                // message text tells them apart.
                throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.GraphicDisplay.V1_4.ErrorCode.Illegal },
                    "Invalid sessionID.", new FaultCode("Server"));
            }
            if (throwWhenExistId)
            {
                if (base.IsExistSession(consumerID))
                {
                    throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.GraphicDisplay.V1_4.ErrorCode.Illegal },
                        "Duplicated sessionID.", new FaultCode("Server"));
                }
            }
            else
            {
                if (!base.IsExistSession(consumerID))
                {
                    throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.GraphicDisplay.V1_4.ErrorCode.Illegal },
                        "Not Active sessionID.", new FaultCode("Server"));
                }
            }
        }

        /// <summary>
        /// The null is passed where the DataEvent handler would be. The other four handlers are
        /// passed so that CloseSessionBase can detach them.
        /// </summary>
        protected override void CloseSessionResources(ISessionContext sessionContext)
        {
            // DisposeDevice returns at once when the session holds no device, so a session closed
            // after CloseDevice goes straight to the base cleanup.
            DisposeDevice(sessionContext);
            base.CloseSessionBase(sessionContext
                , null
                , SessionContext_ServiceDirectIOEvent
                , SessionContext_ServiceErrorEvent
                , SessionContext_ServiceOutputCompleteEvent
                , SessionContext_ServiceStatusUpdateEvent);
        }

        protected virtual void DisposeDevice(ISessionContext sessionContext)
        {
            // A session whose device was never opened, or was already disposed, needs no cleanup.
            // This makes CloseDevice followed by CloseSession harmless.
            if (sessionContext.Device == null)
            {
                return;
            }
            var device = ConcretizationDevice(sessionContext.Device);
            // Teardown order matters. Events are frozen and running handlers drained before Close,
            // and handlers are detached after it. Device is set to null before the temporary files
            // are removed, so later calls on this session fail with Closed.
            if (device.State != Microsoft.PointOfService.ControlState.Closed)
            {
                // When the device already reports Closed, this whole block is skipped. Device then
                // keeps its reference, and this call deletes no temporary files.
                device.FreezeEvents = true;
                WaitForEventHandlerReturned(sessionContext);
                device.Close();
                // Each removal builds a new delegate for the same session method. .NET event
                // removal matches delegates by target and method, so these lines detach the
                // handlers OpenDevice attached.
                device.DirectIOEvent -= new DirectIOEventHandler(sessionContext.DeviceDirectIOEventHandler);
                device.ErrorEvent -= new DeviceErrorEventHandler(sessionContext.DeviceErrorEventHandler);
                device.OutputCompleteEvent -= new OutputCompleteEventHandler(sessionContext.DeviceOutputCompleteEventHandler);
                device.StatusUpdateEvent -= new Microsoft.PointOfService.StatusUpdateEventHandler(sessionContext.DeviceStatusUpdateEventHandler);
                device.DataEvent -= new Microsoft.PointOfService.DataEventHandler(sessionContext.DeviceDataEventHandler);
                sessionContext.Device = null;
                DeleteAsyncTemporaryFiles(sessionContext);
            }
        }

        /// <summary>
        /// Every device call goes through here. A null device (never opened, or closed) becomes an
        /// ErrorCode.Closed fault instead of a NullReferenceException.
        /// </summary>
        protected virtual Microsoft.PointOfService.RemoteOrderDisplay ConcretizationDevice(Microsoft.PointOfService.PosDevice device)
        {
            if (device == null)
            {
                // Example: GetClaimed after CloseDevice finds Device null and fails with this
                // Closed fault, which the general catch logs and rethrows.
                throw new FaultException<UposException>(new UposException() { ErrorCode = UnifiedPOS.GraphicDisplay.V1_4.ErrorCode.Closed },
                    "Closed", new FaultCode("Server"));
            }
            // The "as" cast yields null if the created instance is not a RemoteOrderDisplay.
            return device as Microsoft.PointOfService.RemoteOrderDisplay;
        }

        /// <summary>
        /// The GraphicDisplay members live on the OpenPOS.Extension interface. A device without it
        /// gets Illegal, the UnifiedPOS code for an unsupported property or method.
        /// </summary>
        protected virtual OpenPOS.Extension.IGraphicDisplay116 ConcretizationGraphicDisplay(Microsoft.PointOfService.PosDevice device)
        {
            // The device is first narrowed to RemoteOrderDisplay, and a second as-cast then tests
            // it for the extension interface.
            OpenPOS.Extension.IGraphicDisplay116 graphicDisplay = ConcretizationDevice(device) as OpenPOS.Extension.IGraphicDisplay116;
            if (graphicDisplay == null)
            {
                // ErrorCodeExtended is 0. The first catch in each caller converts this into a
                // UposException with ErrorCode Illegal and ErrorCodeExtended 0.
                throw new PosControlException("Not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
            }
            return graphicDisplay;
        }

        /// <summary>
        /// A null or non-matching port object yields null.
        /// </summary>
        protected virtual UnifiedPOS.GraphicDisplayEvents.V1_4.GraphicDisplayEvent ConcretizationConsumerEventPort(object deviceEvent)
        {
            return deviceEvent as UnifiedPOS.GraphicDisplayEvents.V1_4.GraphicDisplayEvent;
        }

        #endregion

        #region Enum convert

        /// <summary>
        /// This dictionary converts in both directions. Each enum value is a key mapping to its
        /// counterpart in the other enum family. Boxed enums of different types never collide as
        /// keys, even when their names match.
        /// </summary>
        protected static Dictionary<Enum, Enum> Convert = new Dictionary<Enum, Enum>
        {
            { Microsoft.PointOfService.PowerReporting.Advanced, PowerReporting.Advanced },
            { Microsoft.PointOfService.PowerReporting.None, PowerReporting.None },
            { Microsoft.PointOfService.PowerReporting.Standard, PowerReporting.Standard },
            { PowerReporting.Advanced, Microsoft.PointOfService.PowerReporting.Advanced },
            { PowerReporting.None, Microsoft.PointOfService.PowerReporting.None },
            { PowerReporting.Standard, Microsoft.PointOfService.PowerReporting.Standard },

            { Microsoft.PointOfService.PowerNotification.Disabled, PowerNotification.Disabled },
            { Microsoft.PointOfService.PowerNotification.Enabled, PowerNotification.Enabled },
            { PowerNotification.Disabled, Microsoft.PointOfService.PowerNotification.Disabled },
            { PowerNotification.Enabled, Microsoft.PointOfService.PowerNotification.Enabled },

            { Microsoft.PointOfService.PowerState.Off, PowerState.Off},
            { Microsoft.PointOfService.PowerState.Offline, PowerState.Offline},
            { Microsoft.PointOfService.PowerState.OffOffline, PowerState.OffOffline},
            { Microsoft.PointOfService.PowerState.Online, PowerState.Online},
            { Microsoft.PointOfService.PowerState.Unknown, PowerState.Unknown},
            { PowerState.Off, Microsoft.PointOfService.PowerState.Off},
            { PowerState.Offline, Microsoft.PointOfService.PowerState.Offline},
            { PowerState.OffOffline, Microsoft.PointOfService.PowerState.OffOffline},
            { PowerState.Online, Microsoft.PointOfService.PowerState.Online},
            { PowerState.Unknown, Microsoft.PointOfService.PowerState.Unknown},

            { Microsoft.PointOfService.ControlState.Busy, ControlState.Busy },
            { Microsoft.PointOfService.ControlState.Closed, ControlState.Closed },
            { Microsoft.PointOfService.ControlState.Error, ControlState.Error },
            { Microsoft.PointOfService.ControlState.Idle, ControlState.Idle },
            { ControlState.Busy, Microsoft.PointOfService.ControlState.Busy },
            { ControlState.Closed, Microsoft.PointOfService.ControlState.Closed },
            { ControlState.Error, Microsoft.PointOfService.ControlState.Error },
            { ControlState.Idle, Microsoft.PointOfService.ControlState.Idle },

            { Microsoft.PointOfService.HealthCheckLevel.External, HealthCheckLevel.External },
            { Microsoft.PointOfService.HealthCheckLevel.Interactive, HealthCheckLevel.Interactive },
            { Microsoft.PointOfService.HealthCheckLevel.Internal, HealthCheckLevel.Internal },
            { HealthCheckLevel.External, Microsoft.PointOfService.HealthCheckLevel.External },
            { HealthCheckLevel.Interactive, Microsoft.PointOfService.HealthCheckLevel.Interactive },
            { HealthCheckLevel.Internal, Microsoft.PointOfService.HealthCheckLevel.Internal },

            { Microsoft.PointOfService.CompareFirmwareResult.Different, CompareFirmwareResult.Different },
            { Microsoft.PointOfService.CompareFirmwareResult.Newer, CompareFirmwareResult.Newer },
            { Microsoft.PointOfService.CompareFirmwareResult.Older, CompareFirmwareResult.Older },
            { Microsoft.PointOfService.CompareFirmwareResult.Same, CompareFirmwareResult.Same },
            { Microsoft.PointOfService.CompareFirmwareResult.Unknown, CompareFirmwareResult.Unknown },
            { CompareFirmwareResult.Different, Microsoft.PointOfService.CompareFirmwareResult.Different },
            { CompareFirmwareResult.Newer, Microsoft.PointOfService.CompareFirmwareResult.Newer },
            { CompareFirmwareResult.Older, Microsoft.PointOfService.CompareFirmwareResult.Older },
            { CompareFirmwareResult.Same, Microsoft.PointOfService.CompareFirmwareResult.Same },
            { CompareFirmwareResult.Unknown, Microsoft.PointOfService.CompareFirmwareResult.Unknown },

            { Microsoft.PointOfService.ErrorCode.Busy, ErrorCode.Busy },
            { Microsoft.PointOfService.ErrorCode.Claimed, ErrorCode.Claimed },
            { Microsoft.PointOfService.ErrorCode.Closed, ErrorCode.Closed },
            { Microsoft.PointOfService.ErrorCode.Deprecated, ErrorCode.Deprecated },
            { Microsoft.PointOfService.ErrorCode.Disabled, ErrorCode.Disabled },
            { Microsoft.PointOfService.ErrorCode.Exists, ErrorCode.Exists },
            { Microsoft.PointOfService.ErrorCode.Extended, ErrorCode.Extended },
            { Microsoft.PointOfService.ErrorCode.Failure, ErrorCode.Failure },
            { Microsoft.PointOfService.ErrorCode.Illegal, ErrorCode.Illegal },
            { Microsoft.PointOfService.ErrorCode.NoExist, ErrorCode.NoExist },
            { Microsoft.PointOfService.ErrorCode.NoHardware, ErrorCode.NoHardware },
            { Microsoft.PointOfService.ErrorCode.NoService, ErrorCode.NoService },
            { Microsoft.PointOfService.ErrorCode.NotClaimed, ErrorCode.NotClaimed },
            { Microsoft.PointOfService.ErrorCode.Offline, ErrorCode.Offline },
            { Microsoft.PointOfService.ErrorCode.Timeout, ErrorCode.Timeout },
            { ErrorCode.Busy, Microsoft.PointOfService.ErrorCode.Busy },
            { ErrorCode.Claimed, Microsoft.PointOfService.ErrorCode.Claimed },
            { ErrorCode.Closed, Microsoft.PointOfService.ErrorCode.Closed },
            { ErrorCode.Deprecated, Microsoft.PointOfService.ErrorCode.Deprecated },
            { ErrorCode.Disabled, Microsoft.PointOfService.ErrorCode.Disabled },
            { ErrorCode.Exists, Microsoft.PointOfService.ErrorCode.Exists },
            { ErrorCode.Extended, Microsoft.PointOfService.ErrorCode.Extended },
            { ErrorCode.Failure, Microsoft.PointOfService.ErrorCode.Failure },
            { ErrorCode.Illegal, Microsoft.PointOfService.ErrorCode.Illegal },
            { ErrorCode.NoExist, Microsoft.PointOfService.ErrorCode.NoExist },
            { ErrorCode.NoHardware, Microsoft.PointOfService.ErrorCode.NoHardware },
            { ErrorCode.NoService, Microsoft.PointOfService.ErrorCode.NoService },
            { ErrorCode.NotClaimed, Microsoft.PointOfService.ErrorCode.NotClaimed },
            { ErrorCode.Offline, Microsoft.PointOfService.ErrorCode.Offline },
            { ErrorCode.Timeout, Microsoft.PointOfService.ErrorCode.Timeout },
        };

        /// <summary>
        /// This table is used for event traffic. It also maps the service's ErrorResponse values,
        /// as stored by SetEventResponse, to the library's values for the polling error path.
        /// </summary>
        protected static Dictionary<Enum, Enum> EventConvert = new Dictionary<Enum, Enum>
        {
            { Microsoft.PointOfService.ErrorCode.Busy, UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorCode.Busy},
            { Microsoft.PointOfService.ErrorCode.Claimed, UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorCode.Claimed},
            { Microsoft.PointOfService.ErrorCode.Closed, UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorCode.Closed},
            { Microsoft.PointOfService.ErrorCode.Deprecated, UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorCode.Deprecated},
            { Microsoft.PointOfService.ErrorCode.Disabled, UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorCode.Disabled},
            { Microsoft.PointOfService.ErrorCode.Exists, UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorCode.Exists},
            { Microsoft.PointOfService.ErrorCode.Extended, UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorCode.Extended},
            { Microsoft.PointOfService.ErrorCode.Failure, UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorCode.Failure},
            { Microsoft.PointOfService.ErrorCode.Illegal, UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorCode.Illegal},
            { Microsoft.PointOfService.ErrorCode.NoExist, UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorCode.NoExist},
            { Microsoft.PointOfService.ErrorCode.NoHardware, UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorCode.NoHardware},
            { Microsoft.PointOfService.ErrorCode.NoService, UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorCode.NoService},
            { Microsoft.PointOfService.ErrorCode.NotClaimed, UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorCode.NotClaimed},
            { Microsoft.PointOfService.ErrorCode.Offline, UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorCode.Offline},
            { Microsoft.PointOfService.ErrorCode.Timeout, UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorCode.Timeout},
            { UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorCode.Busy, Microsoft.PointOfService.ErrorCode.Busy},
            { UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorCode.Claimed, Microsoft.PointOfService.ErrorCode.Claimed},
            { UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorCode.Closed, Microsoft.PointOfService.ErrorCode.Closed},
            { UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorCode.Deprecated, Microsoft.PointOfService.ErrorCode.Deprecated},
            { UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorCode.Disabled, Microsoft.PointOfService.ErrorCode.Disabled},
            { UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorCode.Exists, Microsoft.PointOfService.ErrorCode.Exists},
            { UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorCode.Extended, Microsoft.PointOfService.ErrorCode.Extended},
            { UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorCode.Failure, Microsoft.PointOfService.ErrorCode.Failure},
            { UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorCode.Illegal, Microsoft.PointOfService.ErrorCode.Illegal},
            { UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorCode.NoExist, Microsoft.PointOfService.ErrorCode.NoExist},
            { UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorCode.NoHardware, Microsoft.PointOfService.ErrorCode.NoHardware},
            { UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorCode.NoService, Microsoft.PointOfService.ErrorCode.NoService},
            { UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorCode.NotClaimed, Microsoft.PointOfService.ErrorCode.NotClaimed},
            { UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorCode.Offline, Microsoft.PointOfService.ErrorCode.Offline},
            { UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorCode.Timeout, Microsoft.PointOfService.ErrorCode.Timeout},

            { Microsoft.PointOfService.ErrorLocus.Output, UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorLocus.Output },
            { UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorLocus.Output, Microsoft.PointOfService.ErrorLocus.Output },

            { Microsoft.PointOfService.ErrorResponse.Clear, UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorResponse.Clear },
            { Microsoft.PointOfService.ErrorResponse.Retry, UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorResponse.Retry },
            { UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorResponse.Clear, Microsoft.PointOfService.ErrorResponse.Clear },
            { UnifiedPOS.GraphicDisplayEvents.V1_4.ErrorResponse.Retry, Microsoft.PointOfService.ErrorResponse.Retry },

            { UnifiedPOS.GraphicDisplay.V1_4.ErrorResponse.Clear, Microsoft.PointOfService.ErrorResponse.Clear },
            { UnifiedPOS.GraphicDisplay.V1_4.ErrorResponse.Retry, Microsoft.PointOfService.ErrorResponse.Retry },
        };
        #endregion
    }
}
