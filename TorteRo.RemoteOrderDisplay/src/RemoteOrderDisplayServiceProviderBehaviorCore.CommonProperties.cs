using System;
using System.Collections.Generic;
using UnifiedPOS.RemoteOrderDisplay.V1_4;

namespace TorteRo.RemoteOrderDisplay
{
    public partial class RemoteOrderDisplayServiceProviderBehaviorCore : Common.ServiceProviderBehavior, UnifiedPOS.RemoteOrderDisplay.V1_4.RemoteOrderDisplay, IDisposable
    {
        #region Method
        /// <summary>
        /// Get the state of the device.  When this property is true, the device is enabled for use. When it is false, the device has been disabled. A disabled device cannot be controlled or queried. The disabling and enabling of a device is done in software and allows the application to retain control during situations such as recharging the terminal. By default, the control is set to true after it has been opened.
        /// </summary>
        /// <param name="ConsumerID">The ID of consumer (Obtained from the OpenSession)</param>
        /// <returns>Device State [false: Disable, true: Enable]</returns>
        public virtual bool GetDeviceEnabled(string ConsumerID)
        {
            // The lambda writes this captured local on the device worker thread; it is read only
            // after ExecuteOnWorkerThread returns, so the default false is what a caller sees if
            // the lambda never assigns it.
            bool retVal;
            try
            {
                bool temp =  false;
                // GetSessionContext resolves the consumer's session first, so an unknown
                // ConsumerID fails here before the device is touched.
                var sessionContext = GetSessionContext(ConsumerID);
                // Device access goes through the session's worker thread, never the calling WCF
                // thread; every getter and setter in this class follows the same rule.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                    temp = (ConcretizationDevice(sessionContext.Device)).DeviceEnabled
                );
                retVal =  temp;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                // A PosControlException is logged and then turned into a typed SOAP fault, so the
                // client receives a UposException instead of a generic fault.
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                var uposEx = new UposException();
                // Convert maps the device library's error code onto the service contract's
                // ErrorCode; the extended code and message are passed through unchanged.
                uposEx.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                // Any other exception is logged and rethrown with "throw;", which keeps the
                // original stack trace; WCF then reports it as an untyped fault.
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return retVal;
        }

        /// <summary>
        /// Set the state of the device.
        /// </summary>
        /// <param name="ConsumerID">The ID of consumer (Obtained from the OpenSession)</param>
        /// <param name="DeviceEnabled">Device State [false: Disable, true: Enable]</param>
        public virtual void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                // The setter runs on the same worker thread as the getter, so a read and a write
                // for one session never touch the device at the same time from different threads.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                   (ConcretizationDevice(sessionContext.Device)).DeviceEnabled = DeviceEnabled
                );
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                var uposEx = new UposException();
                uposEx.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Get whether or not events are to be enabled in Provider
        /// </summary>
        /// <param name="ConsumerID">The ID of consumer (Obtained from the OpenSession)</param>
        /// <returns>Freeze event disable flag</returns>
        public virtual bool GetFreezeEvents(string ConsumerID)
        {
            bool retVal;
            try
            {
                bool temp =  false;
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                    temp = (ConcretizationDevice(sessionContext.Device)).FreezeEvents
                );
                retVal =  temp;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                var uposEx = new UposException();
                uposEx.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return retVal;
        }

        /// <summary>
        /// Set whether or not events are to be blocked in Provider
        /// </summary>
        /// <param name="ConsumerID">The ID of consumer (Obtained from the OpenSession)</param>
        /// <param name="FreezeEvents">Freeze event disable flag</param>
        public virtual void SetFreezeEvents(string ConsumerID, bool FreezeEvents)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                   (ConcretizationDevice(sessionContext.Device)).FreezeEvents = FreezeEvents
                );
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                var uposEx = new UposException();
                uposEx.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Indicates the type of notification the device provides for power loss and recovery.
        /// </summary>
        /// <param name="ConsumerID">The ID of consumer (Obtained from the OpenSession)</param>
        /// <returns>Power management state</returns>
        public virtual PowerNotification GetPowerNotify(string ConsumerID)
        {
            PowerNotification retVal;
            try
            {
                PowerNotification temp =  0;
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                    temp = (PowerNotification)Convert[(ConcretizationDevice(sessionContext.Device)).PowerNotify]
                );
                retVal =  temp;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                var uposEx = new UposException();
                uposEx.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return retVal;
        }

        /// <summary>
        /// Set the type of notification the device provides for power loss and recovery.
        /// </summary>
        /// <param name="ConsumerID">The ID of consumer (Obtained from the OpenSession)</param>
        /// <param name="PowerNotify">Power management state</param>
        public virtual void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify)
        {
            try
            {
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                   (ConcretizationDevice(sessionContext.Device)).PowerNotify = (Microsoft.PointOfService.PowerNotification)Convert[PowerNotify]
                );
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                var uposEx = new UposException();
                uposEx.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Indicates the status of the power to the device.
        /// </summary>
        /// <param name="ConsumerID">The ID of consumer (Obtained from the OpenSession)</param>
        /// <returns>Power status of device</returns>
        public virtual PowerState GetPowerState(string ConsumerID)
        {
            PowerState retVal;
            try
            {
                PowerState temp =  0;
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                    temp = (PowerState)Convert[(ConcretizationDevice(sessionContext.Device)).PowerState]
                );
                retVal =  temp;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                var uposEx = new UposException();
                uposEx.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return retVal;
        }

        /// <summary>
        /// Get the current state of the control.
        /// </summary>
        /// <param name="ConsumerID">The ID of consumer (Obtained from the OpenSession)</param>
        /// <returns>Control state</returns>
        public virtual ControlState GetState(string ConsumerID)
        {
            ControlState retVal;
            try
            {
                ControlState temp =  0;
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                    temp = (ControlState)Convert[(ConcretizationDevice(sessionContext.Device)).State]
                );
                retVal =  temp;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                var uposEx = new UposException();
                uposEx.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return retVal;
        }

        /// <summary>
        /// Indicates whether firmware version of the device can be retrieved.
        /// </summary>
        /// <param name="ConsumerID">The ID of consumer (Obtained from the OpenSession)</param>
        /// <returns>Whether or not CompareFirmwareVersion method is supported</returns>
        public virtual bool GetCapCompareFirmwareVersion(string ConsumerID)
        {
            bool retVal;
            try
            {
                bool temp =  false;
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                    temp = (ConcretizationDevice(sessionContext.Device)).CapCompareFirmwareVersion
                );
                retVal =  temp;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                var uposEx = new UposException();
                uposEx.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return retVal;
        }

        /// <summary>
        /// Indicates whether the firmware of the device can be updated.
        /// </summary>
        /// <param name="ConsumerID">The ID of consumer (Obtained from the OpenSession)</param>
        /// <returns>Whether or not UpdateFirmware method is supported</returns>
        public virtual bool GetCapUpdateFirmware(string ConsumerID)
        {
            bool retVal;
            try
            {
                bool temp =  false;
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                    temp = (ConcretizationDevice(sessionContext.Device)).CapUpdateFirmware
                );
                retVal =  temp;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                var uposEx = new UposException();
                uposEx.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return retVal;
        }

        /// <summary>
        /// Get a brief description of the device control.
        /// </summary>
        /// <param name="ConsumerID">The ID of consumer (Obtained from the OpenSession)</param>
        /// <returns>Description of device control</returns>
        public virtual string GetDeviceControlDescription(string ConsumerID)
        {
            // The session lookup is kept only to reject an unknown ConsumerID; its result is not
            // used, and the cached description is returned without going through the worker
            // thread.
            GetSessionContext(ConsumerID);
            return _deviceControlDescription;
        }

        /// <summary>
        /// Get the version of the device control. The least significant two digits are the service release level, the next two digits are the minor version level; the remaining digits are the major version level. For version 1.x, an unsupported address should return a x.0.0.0 value where x is the major version number.
        /// </summary>
        /// <param name="ConsumerID">The ID of consumer (Obtained from the OpenSession)</param>
        /// <returns>The version of the device control</returns>
        public virtual UposVersion GetDeviceControlVersion(string ConsumerID)
        {
            // As with the description, the lookup only validates the consumer; the version comes
            // from a field and does not query the device.
            GetSessionContext(ConsumerID);
            return _deviceControlVersion;
        }

        /// <summary>
        /// Get a brief description of the device-specific Service Object.
        /// </summary>
        /// <returns>Used for queries for device specific information.</returns>
        public virtual string GetDeviceServiceDescription(string ConsumerID)
        {
            string retVal;
            try
            {
                string temp =  null;
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                    temp = (ConcretizationDevice(sessionContext.Device)).ServiceObjectDescription
                );
                retVal =  temp;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                var uposEx = new UposException();
                uposEx.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return retVal;
        }

        /// <summary>
        /// Get the device-specific Service Object version. The least significant two digits are the service release level, the next two digits are the minor version level; the remaining digits are the major version level. For version 1.x, an unsupported address should return a x.0.0.0 value where x is the major version number.
        /// </summary>
        /// <returns>Used for queries for device specific information.</returns>
        public virtual UposVersion GetDeviceServiceVersion(string ConsumerID)
        {
            UposVersion retVal;
            try
            {
                // Starting from 0.0.0 gives a non-null Version, so the mapping below still works
                // if the lambda does not assign temp.
                System.Version temp =  new System.Version(0,0,0);
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                    temp = (ConcretizationDevice(sessionContext.Device)).ServiceObjectVersion
                );
                retVal = new UposVersion(){ Build = temp.Build, Major = temp.Major, Minor = temp.Minor };
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                var uposEx = new UposException();
                uposEx.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return retVal;
        }

        /// <summary>
        /// This is brief of the peripheral device(punch number etc). Please refer to the device instruction manual.
        /// </summary>
        /// <returns>This is brief of the peripheral device (punch number etc). Please refer to the device instruction manual.</returns>
        public virtual string GetPhysicalDeviceDescription(string ConsumerID)
        {
            string retVal;
            try
            {
                string temp =  null;
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                    temp = (ConcretizationDevice(sessionContext.Device)).DeviceDescription
                );
                retVal =  temp;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                var uposEx = new UposException();
                uposEx.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return retVal;
        }

        /// <summary>
        /// This is the peripheral device name written on manuals or cardboards etc.
        /// </summary>
        /// <returns>Returns the peripheral device name.</returns>
        public virtual string GetPhysicalDeviceName(string ConsumerID)
        {
            string retVal;
            try
            {
                string temp =  null;
                var sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                    temp = (ConcretizationDevice(sessionContext.Device)).DeviceName
                );
                retVal =  temp;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                var uposEx = new UposException();
                uposEx.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return retVal;
        }
      
        /// <summary>
        /// Sets the properties that the Event Sink will request when SDK events are fired from the device.
        /// </summary>
        /// <param name="ConsumerID">The ID of consumer (Obtained from the OpenSession)</param>
        /// <param name="list">The names of the properties to be sent when events are fired</param>
        public void SetEventRequestProperties(string ConsumerID, PropertyNameList list)
        {
            try 
            {
                Common.ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // A null list clears the request properties for this session only, without
                // touching the device or the worker thread.
                if (list == null)
                {
                    sessionContext.EventRequestProperties = null;
                }
                else
                {
                    sessionContext.DeviceThread.ExecuteOnWorkerThread(() =>
                    {    
                        // Property names are checked by reflection against the runtime type of the
                        // device, so they must match public property names exactly, including
                        // case.
                        Microsoft.PointOfService.RemoteOrderDisplay device = ConcretizationDevice(sessionContext.Device);            
                        Type type = device.GetType();
                        // The session's list is replaced before validation starts. An empty input
                        // list leaves an empty list, not null.
                        sessionContext.EventRequestProperties = new List<string>();
                        foreach (string property in list)
                        {
                            System.Reflection.PropertyInfo info = type.GetProperty(property);
                            if (info == null)
                            {
                                // An unknown name clears the whole setting to null instead of
                                // keeping the names accepted so far or the previous list. The
                                // ArgumentException then reaches the caller through the general
                                // catch below.
                                sessionContext.EventRequestProperties = null;
                                throw new ArgumentException("Device does not have the specified property:"+property);
                            }
                            else
                            {
                                // Duplicate names are not filtered, so a name given twice is
                                // stored twice.
                                sessionContext.EventRequestProperties.Add(property);
                            }
                        }                    
                    }                
                    );
                }
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                var uposEx = new UposException();
                uposEx.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
    
        /// <summary>
        /// Get the encrypted ID of the consumer that has claimed the device.
        /// </summary>
        /// <returns>Encrypted consumer ID, or null when no consumer has claimed the device</returns>
        public virtual string GetEncryptedClaimedConsumerID()
        {
            // Only the claim state is checked; the result is the first session whose device
            // reports Claimed, not a list of all of them.
            string retVal;
            try
            {
                // The session IDs are read once at the start; sessions opened or closed during the
                // scan are handled by the catches inside the loop.
                ICollection<string> consumerIDs = GetAllSessionIDs();
                string claimedConsumerID = null;
                var failedIDs = new HashSet<string>();
                bool retry = true;
                while (retry)
                {
                    // The flag is cleared on each pass, so the scan repeats only when an
                    // InvalidOperationException occurred in that pass.
                    retry = false;
                    foreach (string temp in consumerIDs)
                    {                   
                        if (failedIDs.Contains(temp)) continue;
                        try
                        {
                            // Once a claimant has been found, the remaining IDs are skipped. On a
                            // retry pass this check also stops the loop right away.
                            if (claimedConsumerID != null) break;
                            // A session listed earlier may have been closed since; the
                            // KeyNotFoundException from this lookup is swallowed and the scan
                            // moves on to the next ID.
                            var sessionContext = GetSessionContext(temp);
                            // Each session's device is queried on that session's own worker
                            // thread, the same as every other device access.
                            sessionContext.DeviceThread.ExecuteOnWorkerThread(() => 
                            {                           
                                if ((ConcretizationDevice(sessionContext.Device)).Claimed)
                                    claimedConsumerID = temp;
                            });
                        }
                        catch (KeyNotFoundException)
                        {}
                        catch (InvalidOperationException)
                        {
                            // An InvalidOperationException leaves the foreach and starts the scan
                            // again from the first ID; any claimant already found is kept.
                            failedIDs.Add(temp);
                            retry = true;
                            break;
                        }
                        catch (Microsoft.PointOfService.PosControlException)
                        {}
                        catch (System.ServiceModel.FaultException<UposException>)
                        {}
                    }
                }

                // Only a found ID is encrypted; when no session holds the claim, null is returned
                // rather than an encrypted empty value.
                if (claimedConsumerID != null)
                    retVal = EncryptConsumerID(claimedConsumerID);
                else 
                    retVal = null;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                var uposEx = new UposException();
                uposEx.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return retVal;
        }

        /// <summary>
        /// Open a session for the consumer and register its event endpoint.
        /// </summary>
        /// <param name="ConsumerID">The ID of consumer</param>
        /// <param name="EndpointAddress">Address of the consumer's event endpoint, or null when no events are to be delivered</param>
        public virtual void OpenSession(string ConsumerID, string EndpointAddress)
        {
            try
            {
                // A null EndpointAddress leaves the event channel null, and the session is created
                // without any callback channel.
                UnifiedPOS.RemoteOrderDisplayEvents.V1_4.RemoteOrderDisplayEvent eventChannel = null;
                Common.ISessionContext sessionContext;
                if (EndpointAddress != null)
                {
                    // The channel factory takes its binding from the client endpoint configuration
                    // named "RemoteOrderDisplayEventPort", so that entry must exist in the
                    // service's config; only the address comes from the caller.
                    var factory = new System.ServiceModel.ChannelFactory<UnifiedPOS.RemoteOrderDisplayEvents.V1_4.RemoteOrderDisplayEvent>("RemoteOrderDisplayEventPort", new System.ServiceModel.EndpointAddress(EndpointAddress));
                    eventChannel = factory.CreateChannel();
                }
                sessionContext = CreateSessionContext(ConsumerID, eventChannel);
                // The event handlers are attached before the session is added, so the session can
                // forward events as soon as it is registered.
                sessionContext.ServiceDirectIOEvent += SessionContext_ServiceDirectIOEvent;
                sessionContext.ServiceDataEvent += SessionContext_ServiceDataEvent;
                sessionContext.ServiceErrorEvent += SessionContext_ServiceErrorEvent;
                sessionContext.ServiceOutputCompleteEvent += SessionContext_ServiceOutputCompleteEvent;
                sessionContext.ServiceStatusUpdateEvent += SessionContext_ServiceStatusUpdateEvent;
                // This reads OperationContext.Current, so OpenSession must run inside a WCF
                // operation. The settings are taken from the host endpoint whose address matches
                // the one this call came in on.
                foreach (System.ServiceModel.Description.ServiceEndpoint endpoint in System.ServiceModel.OperationContext.Current.Host.Description.Endpoints)
                {
                    if (endpoint.Address.Equals(System.ServiceModel.OperationContext.Current.Channel.LocalAddress))
                    {
                        // An endpoint without a ConfigDeviceBehavior leaves the session's defaults
                        // in place.
                        Common.ConfigDeviceBehavior config = endpoint.Behaviors.Find<Common.ConfigDeviceBehavior>();
                        if (config != null)
                        {
                            sessionContext.DeviceName = config.deviceName;
                            sessionContext.ProviderSessionTimeout = config.providerSessionTimeout;
                            // Positive timeouts are configured in seconds and stored in
                            // milliseconds, so 30 becomes 30000. A value of zero or below is kept
                            // unchanged and not scaled.
                            sessionContext.EventPollingTimeout = config.eventPollingTimeout > 0 ? config.eventPollingTimeout * 1000 : config.eventPollingTimeout;
                            sessionContext.EventResponseTimeout = config.eventResponseTimeout > 0 ? config.eventResponseTimeout * 1000 : config.eventResponseTimeout;
                            sessionContext.CodePageConversion = config.codePageConversion;
                        }
                    }
                }
                // The session is registered only after it has been fully configured, so other
                // calls never see it half set up. If any step above throws, it is never added.
                AddSession(ConsumerID, sessionContext);
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                var uposEx = new UposException();
                uposEx.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                uposEx.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UposException>(uposEx, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        #endregion
    }
}
