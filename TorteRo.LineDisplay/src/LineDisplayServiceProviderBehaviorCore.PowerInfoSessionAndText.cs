using System;
using System.Collections.Generic;
using System.ServiceModel;
using UnifiedPOS.LineDisplay.V1_4;
using UnifiedPOS.LineDisplayEvents.V1_4;
using TorteRo.Common;

namespace TorteRo.LineDisplay
{
    /// <summary>
    /// It provides a LineDisplay service provider behavior of POS specification standard.
    /// </summary>
    public partial class LineDisplayServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.LineDisplay.V1_4.LineDisplay, IDisposable
    {
        #region Get the value

        #region PowerNotify

        /// <summary>
        /// [en]
        /// It is a wrapper function of PowerNotify property.
        /// 
        /// It allows the Control to react to Online/Off-line status changes.
        /// It indicates the enable state for power state change notifications 
        /// from the Control to the application. 
        /// This field applies to all power states, not just Online and off-line states. 
        /// Online/off-line transitions can be detected only if service support online/off-line detectionProps. 
        /// If PowerState is equal 
        /// to Unknown, the read-only PowerState value is undefined.
        /// 
        /// [ja]
        /// PowerNotifyプロパティの中継プロパティです。
        /// It allows the Control to react to Online/Off-line status changes.
        /// It indicates the enable state for power state change notifications 
        /// from the Control to the application. 
        /// This field applies to all power states, not just Online and off-line states. 
        /// Online/off-line transitions can be detected only if service support online/off-line detectionProps. 
        /// If PowerState is equal 
        /// to Unknown, the read-only PowerState value is undefined.
        /// </summary>
        public virtual PowerNotification GetPowerNotify(string ConsumerID)
        {
            // Every device-facing method follows the same pattern. The device is accessed on the
            // session's worker thread. A PosControlException becomes a
            // FaultException<UposException> carrying the converted error code, the extended code
            // and the message. Any other exception is logged and rethrown unchanged.
            try
            {
                PowerNotification retValue = new PowerNotification();
                ISessionContext session = GetSessionContext(ConsumerID);

                session.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {

                    // The result is assigned inside the delegate, so returning it afterwards
                    // assumes ExecuteOnWorkerThread has finished running the delegate before it
                    // returns.
                    retValue = (PowerNotification)Convert[ConcretizationDevice(session.Device).PowerNotify];

                });
                return retValue;
            }
            catch (Microsoft.PointOfService.PosControlException posEx)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);

                UposException uposEx = new UposException();
                // The POS for .NET error code is mapped to the UnifiedPOS ErrorCode through the
                // Convert table. ErrorCodeExtended is copied unchanged.
                uposEx.ErrorCode = (ErrorCode)Convert[posEx.ErrorCode];
                uposEx.ErrorCodeExtended = posEx.ErrorCodeExtended;

                throw new FaultException<UposException>(uposEx, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                // Exceptions other than PosControlException are not turned into UposException
                // faults. They are logged and propagate to WCF as they are.
                throw;
            }
        }

        /// <summary>
        /// [en]
        /// It is a wrapper function of PowerNotify property.
        /// 
        /// It allows the Control to react to Online/Off-line status changes.
        /// It indicates the enable state for power state change notifications 
        /// from the Control to the application. 
        /// This field applies to all power states, not just Online and off-line states. 
        /// Online/off-line transitions can be detected only if service support online/off-line detectionProps. 
        /// If PowerState is equal 
        /// to Unknown, the read-only PowerState value is undefined.
        /// 
        /// [ja]
        /// PowerNotifyプロパティの中継プロパティです。
        /// It allows the Control to react to Online/Off-line status changes.
        /// It indicates the enable state for power state change notifications 
        /// from the Control to the application. 
        /// This field applies to all power states, not just Online and off-line states. 
        /// Online/off-line transitions can be detected only if service support online/off-line detectionProps. 
        /// If PowerState is equal 
        /// to Unknown, the read-only PowerState value is undefined.
        /// </summary>
        public virtual void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify)
        {
            try
            {
                ISessionContext session = GetSessionContext(ConsumerID);

                // The WCF enum is mapped to the POS for .NET PowerNotification through Convert.
                // Setting the value is a device call, so it runs on the worker thread like the
                // getters.
                session.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    ConcretizationDevice(session.Device).PowerNotify
                        = (Microsoft.PointOfService.PowerNotification)Convert[PowerNotify];
                });
            }
            catch (Microsoft.PointOfService.PosControlException posEx)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);

                UposException uposEx = new UposException();
                uposEx.ErrorCode = (ErrorCode)Convert[posEx.ErrorCode];
                uposEx.ErrorCodeExtended = posEx.ErrorCodeExtended;

                throw new FaultException<UposException>(uposEx, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        #endregion

        #region PowerState

        /// <summary>
        /// [en]
        /// It is a wrapper function of PowerState property.
        /// 
        /// It allows the application to react to Online/Off-line status changes. 
        /// This field applie to all power state-not just to Online and off-line states. 
        /// Online/off-line transitions can be detected only if service support online/off-line 
        /// detectionProps. 
        /// If PowerState is equal to Unknown, the read-only PowerState value is undefined.
        /// 
        /// [ja]
        /// PowerStateプロパティの中継プロパティです。
        /// It allows the application to react to Online/Off-line status changes. 
        /// This field applie to all power state-not just to Online and off-line states. 
        /// Online/off-line transitions can be detected only if service support online/off-line 
        /// detectionProps. 
        /// If PowerState is equal to Unknown, the read-only PowerState value is undefined.
        /// </summary>
        public virtual PowerState GetPowerState(string ConsumerID)
        {
            try
            {
                PowerState retValue = new PowerState();
                ISessionContext session = GetSessionContext(ConsumerID);

                session.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {

                    // PowerState is read from the device each time it is requested. It is not
                    // cached.
                    retValue = (PowerState)Convert[ConcretizationDevice(session.Device).PowerState];

                });
                return retValue;
            }
            catch (Microsoft.PointOfService.PosControlException posEx)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);

                UposException uposEx = new UposException();
                uposEx.ErrorCode = (ErrorCode)Convert[posEx.ErrorCode];
                uposEx.ErrorCodeExtended = posEx.ErrorCodeExtended;

                throw new FaultException<UposException>(uposEx, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        #endregion



        #region State

        /// <summary>
        /// [en]
        /// It is a wrapper function of State property.
        /// 
        /// It is the current state of the Control. The type of State is Integer. 
        /// When the Control instance is created, its state should be Closed.
        /// 
        /// [ja]
        /// Stateプロパティの中継プロパティです。
        /// It is the current state of the Control. The type of State is Integer. 
        /// When the Control instance is created, its state should be Closed.
        /// </summary>
        public virtual ControlState GetState(string ConsumerID)
        {
            try
            {
                ControlState retValue = new ControlState();
                ISessionContext session = GetSessionContext(ConsumerID);

                session.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {

                    // The POS for .NET ControlState is mapped to the UnifiedPOS ControlState
                    // through the same Convert table used for error codes.
                    retValue = (ControlState)Convert[ConcretizationDevice(session.Device).State];

                });
                return retValue;
            }
            catch (Microsoft.PointOfService.PosControlException posEx)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);

                UposException uposEx = new UposException();
                uposEx.ErrorCode = (ErrorCode)Convert[posEx.ErrorCode];
                uposEx.ErrorCodeExtended = posEx.ErrorCodeExtended;

                throw new FaultException<UposException>(uposEx, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        #endregion

        #region CapCompareFirmwareVersion

        /// <summary>
        /// [en]
        /// It is a wrapper function of CapCompareFirmwareVersion property.
        /// 
        /// It indicates whether or not the firmware version can be compared.
        /// 
        /// [ja]
        /// CapCompareFirmwareVersionプロパティの中継プロパティです。
        /// It indicates whether or not the firmware version can be compared.
        /// </summary>
        public virtual bool GetCapCompareFirmwareVersion(string ConsumerID)
        {
            try
            {
                bool retValue = false;
                ISessionContext session = GetSessionContext(ConsumerID);

                session.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {

                    retValue = ConcretizationDevice(session.Device).CapCompareFirmwareVersion;

                });
                return retValue;
            }
            catch (Microsoft.PointOfService.PosControlException posEx)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);

                UposException uposEx = new UposException();
                uposEx.ErrorCode = (ErrorCode)Convert[posEx.ErrorCode];
                uposEx.ErrorCodeExtended = posEx.ErrorCodeExtended;

                throw new FaultException<UposException>(uposEx, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        #endregion

        
        #region CapUpdateFirmware

        /// <summary>
        /// [en]
        /// It is a wrapper function of CapUpdateFirmware.
        /// 
        /// It indicates whether or not the firmware can be updated.
        /// 
        /// [ja]
        /// CapUpdateFirmwareプロパティの中継プロパティです。
        /// It indicates whether or not the firmware can be updated.
        /// </summary>
        public virtual bool GetCapUpdateFirmware(string ConsumerID)
        {
            try
            {
                bool retValue = false;
                ISessionContext session = GetSessionContext(ConsumerID);

                session.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {

                    retValue = ConcretizationDevice(session.Device).CapUpdateFirmware;

                });
                return retValue;
            }
            catch (Microsoft.PointOfService.PosControlException posEx)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);

                UposException uposEx = new UposException();
                uposEx.ErrorCode = (ErrorCode)Convert[posEx.ErrorCode];
                uposEx.ErrorCodeExtended = posEx.ErrorCodeExtended;

                throw new FaultException<UposException>(uposEx, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        #endregion
        
        #region DeviceControlDescription

        /// <summary>
        /// [en]
        /// It is a wrapper function of DeviceControlDescription property.
        /// It makes it possible to refer to version information of a Control 
        /// when malfunction etc occurs.
        /// 
        /// [ja]
        /// DeviceControlDescriptionプロパティの中継プロパティです。
        /// When there is a fault, it enables this  version information testing.
        /// </summary>
        public virtual string GetDeviceControlDescription(string ConsumerID)
        {
            // This property is not read from the device. The call only checks that ConsumerID
            // names an existing session, then returns the stored description.
            GetSessionContext(ConsumerID);

            // This property returns a string specific to the OPOS Control. 
            return _deviceControlDescription;
        }

        #endregion

        #region DeviceControlVersion

        /// <summary>
        /// [en]
        /// It is a wrapper function of DeviceControlVersion property.
        /// It makes it possible to refer to version information of a Control 
        /// when malfunction etc occurs.
        /// 
        /// [ja]
        /// DeviceControlVersionプロパティの中継プロパティです。
        /// When there is a fault, it enables this  version information testing.
        /// </summary>
        public virtual UposVersion GetDeviceControlVersion(string ConsumerID)
        {
            // As with the description, only the session is validated here. The version comes from
            // a stored field, not from the device.
            GetSessionContext(ConsumerID);

            // This property returns a version specific to the Control. 
            return _deviceControlVersion;    
        }

        #endregion

        #region DeviceServiceDescription

        /// <summary>
        /// [en]
        /// It is a wrapper function of DeviceServiceDescription property.
        /// It makes it possible to refer to the version information of a service
        /// when malfunction etc occurs.
        /// 
        /// [ja]
        /// DeviceServiceDescriptionプロパティの中継プロパティです。
        /// When there is a fault, it enables this  version information testing.
        /// </summary>
        public virtual string GetDeviceServiceDescription(string ConsumerID)
        {
            try
            {
                string retValue = null;
                ISessionContext session = GetSessionContext(ConsumerID);

                session.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {

                    retValue = ConcretizationDevice(session.Device).ServiceObjectDescription;

                });
                return retValue;
            }
            catch (Microsoft.PointOfService.PosControlException posEx)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);

                UposException uposEx = new UposException();
                uposEx.ErrorCode = (ErrorCode)Convert[posEx.ErrorCode];
                uposEx.ErrorCodeExtended = posEx.ErrorCodeExtended;

                throw new FaultException<UposException>(uposEx, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        #endregion

        #region DeviceServiceVersion

        /// <summary>
        /// [en]
        /// It is a wrapper function of DeviceServiceVersion property.
        /// It makes it possible to refer to the version information of a service
        /// when malfunction etc occurs.
        /// 
        /// [ja]
        /// DeviceServiceVersionプロパティの中継プロパティです。
        /// When there is a fault, it enables this  version information testing.
        /// </summary>
        public virtual UposVersion GetDeviceServiceVersion(string ConsumerID)
        {
            try
            {
                // The 0.0.0 placeholder is returned only if the worker delegate does not assign a
                // value. Only Major, Minor and Build are copied to UposVersion; Revision is
                // dropped.
                Version retValue = new Version(0, 0, 0);
                ISessionContext session = GetSessionContext(ConsumerID);

                session.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {

                    retValue = ConcretizationDevice(session.Device).ServiceObjectVersion;

                });
                return new UposVersion() { Build = retValue.Build, Major = retValue.Major, Minor = retValue.Minor };
            }
            catch (Microsoft.PointOfService.PosControlException posEx)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);

                UposException uposEx = new UposException();
                uposEx.ErrorCode = (ErrorCode)Convert[posEx.ErrorCode];
                uposEx.ErrorCodeExtended = posEx.ErrorCodeExtended;

                throw new FaultException<UposException>(uposEx, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        #endregion

        #region PhysicalDeviceDescription

        /// <summary>
        /// [en]
        /// It is a wrapper function of PhysicalDeviceDescription property.
        /// 
        /// It makes it possible to refer to the version information of a device
        /// when malfunction etc occurs.
        /// 
        /// [ja]
        /// PhysicalDeviceDescriptionプロパティの中継プロパティです。
        /// When there is a fault, it enables this  version information testing.
        /// </summary>
        public virtual string GetPhysicalDeviceDescription(string ConsumerID)
        {
            try
            {
                string retValue = null;
                ISessionContext session = GetSessionContext(ConsumerID);

                session.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {

                    retValue = ConcretizationDevice(session.Device).DeviceDescription;

                });
                return retValue;
            }
            catch (Microsoft.PointOfService.PosControlException posEx)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);

                UposException uposEx = new UposException();
                uposEx.ErrorCode = (ErrorCode)Convert[posEx.ErrorCode];
                uposEx.ErrorCodeExtended = posEx.ErrorCodeExtended;

                throw new FaultException<UposException>(uposEx, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        #endregion

        #region PhysicalDeviceName

        /// <summary>
        /// [en]
        /// It is a wrapper function of PhysicalDeviceName property.
        /// It makes it possible to refer to the version information of a device
        /// when malfunction etc occurs.
        /// 
        /// [ja]
        /// PhysicalDeviceNameプロパティの中継プロパティです。
        /// When there is a fault, it enables this  version information testing.
        /// </summary>
        public virtual string GetPhysicalDeviceName(string ConsumerID)
        {
            try
            {
                String retValue = null;
                ISessionContext session = GetSessionContext(ConsumerID);

                session.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {

                    retValue = ConcretizationDevice(session.Device).DeviceName;

                });
                return retValue;
            }
            catch (Microsoft.PointOfService.PosControlException posEx)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);

                UposException uposEx = new UposException();
                uposEx.ErrorCode = (ErrorCode)Convert[posEx.ErrorCode];
                uposEx.ErrorCodeExtended = posEx.ErrorCodeExtended;

                throw new FaultException<UposException>(uposEx, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }


        #endregion
        

        #endregion

        #region Method

        #region Session mangement

        /// <summary>
        /// [en]
        /// It is specification confirmation (Claimed=True) and
        /// it returns the encrypted ConsumerID during a session.
        /// This method returns null if no session has claimed the device.
        ///
        /// [ja]
        /// 基本的にはClaimed=Trueを実行し、そのセッションのConsumerIDを暗号化して返します。
        /// デバイスをClaimしているセッションが無い場合は、nullを返します。
        /// </summary>
        /// <returns>Encrypted ConsumerID</returns>
        public virtual string GetEncryptedClaimedConsumerID()
        {
            try
            {
                //OPOSで言うところのClaimed=Trueを探す
                //※ServicprovidierとClientの間でのデバイス占有を管理しているが、
                //StaticVariableからDevice.Claimedを確認できるようであれば、、その必要は無い。
                ICollection<string> sessionIDs = GetAllSessionIDs();
                // Scans every session for the one whose device reports Claimed. Only the first
                // match is kept, and the id is encrypted before it is returned. If no session has
                // a claimed device, the result is null.
                string claimedConsumerID = null;
                HashSet<string> failedIDs = new HashSet<string>();
                bool retry = true;
                while (retry)
                {
                    // If enumerating the session collection throws InvalidOperationException, the
                    // session list changed during the scan. The whole scan then restarts from the
                    // first id. A claimed id already found stops the next pass at its first step.
                    retry = false;
                    foreach (string id in sessionIDs)
                    {
                        if (failedIDs.Contains(id)) continue;
                        try
                        {
                            // Once a claimed session has been found, the rest of the ids are
                            // skipped. This keeps the first match found in enumeration order.
                            if (claimedConsumerID != null) break;
                            // The session may have been removed after the id list was taken. The
                            // KeyNotFoundException that follows is ignored, and that id is treated
                            // as unclaimed.
                            ISessionContext session = GetSessionContext(id);
                            session.DeviceThread.ExecuteOnWorkerThread(delegate ()
                            {
                                // The Claimed check runs on the session's device worker thread,
                                // like every other device access in this class. A
                                // PosControlException from this read only means the session is
                                // skipped; it does not fail the whole lookup.
                                if (ConcretizationDevice(session.Device).Claimed)
                                    claimedConsumerID = id;
                            });
                        }
                        catch (KeyNotFoundException)
                        {
                            //ClaimしているConsumerIDを探すだけなのでスルー
                        }
                        catch (System.InvalidOperationException)
                        {
                            //セッション一覧が変更されたので最初から探し直す
                            failedIDs.Add(id);
                            retry = true;
                            // Breaking out with retry set restarts the scan. The id that threw is
                            // not queried again, so each restart needs a new failing id and the
                            // loop ends.
                            break;
                        }
                        catch (Microsoft.PointOfService.PosControlException)
                        {
                            //ClaimしているConsumerIDを探すだけなのでスルー
                        }
                        catch (FaultException<UposException>)
                        {
                            //ClaimしているConsumerIDを探すだけなのでスルー
                        }
                    }
                }
                // Only the encrypted form of the consumer id ever leaves this method.
                if (claimedConsumerID != null) return EncryptConsumerID(claimedConsumerID);
                else return null;
            }
            catch (Microsoft.PointOfService.PosControlException posEx)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);

                UposException uposEx = new UposException();
                uposEx.ErrorCode = (ErrorCode)Convert[posEx.ErrorCode];
                uposEx.ErrorCodeExtended = posEx.ErrorCodeExtended;

                throw new FaultException<UposException>(uposEx, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }


        #endregion

        #region Open / Close


        /// <summary>
        /// [en]
        /// It is a wrapper function of OpenSession method.
        ///
        /// [ja]
        /// OpenSessionメソッドの中継メソッドです。
        /// </summary>
        public virtual void OpenSession(string ConsumerID, string EndpointAddress)
        {
            try
            {

                // A null EndpointAddress opens the session without an event callback channel. In
                // that case the event port passed to CreateSessionContext stays null.
                UnifiedPOS.LineDisplayEvents.V1_4.LineDisplayEvent eventPort = null;
                if (EndpointAddress != null)
                {
                    // The channel is built from the client endpoint configuration named
                    // "LineDisplayEventPort", with its address replaced by the one the caller
                    // supplied.
                    ChannelFactory<UnifiedPOS.LineDisplayEvents.V1_4.LineDisplayEvent> factory = new ChannelFactory<UnifiedPOS.LineDisplayEvents.V1_4.LineDisplayEvent>("LineDisplayEventPort", new EndpointAddress(EndpointAddress));
                    eventPort = factory.CreateChannel();
                }
                ISessionContext context = CreateSessionContext(ConsumerID, eventPort);

                // The session's device events are routed to this service's handlers before the
                // session is registered. This way no event raised after AddSession is missed.
                context.ServiceDirectIOEvent += new EventHandler<Microsoft.PointOfService.DirectIOEventArgs>(SessionContext_ServiceDirectIOEvent);
                context.ServiceDataEvent += new EventHandler<Microsoft.PointOfService.DataEventArgs>(SessionContext_ServiceDataEvent);
                context.ServiceErrorEvent += new EventHandler<Microsoft.PointOfService.DeviceErrorEventArgs>(SessionContext_ServiceErrorEvent);
                context.ServiceOutputCompleteEvent += new EventHandler<Microsoft.PointOfService.OutputCompleteEventArgs>(SessionContext_ServiceOutputCompleteEvent);
                context.ServiceStatusUpdateEvent += new EventHandler<Microsoft.PointOfService.StatusUpdateEventArgs>(SessionContext_ServiceStatusUpdateEvent);


                // Device settings come from the ConfigDeviceBehavior of the host endpoint that
                // received this call. If no endpoint matches, or the matching endpoint has no such
                // behavior, the context keeps its defaults.
                foreach (var endpoint in OperationContext.Current.Host.Description.Endpoints)
                {
                    if (endpoint.Address.Equals(OperationContext.Current.Channel.LocalAddress))
                    {
                        var deviceConfig = endpoint.Behaviors.Find<ConfigDeviceBehavior>();
                        if (deviceConfig != null)
                        {
                            context.DeviceName = deviceConfig.deviceName;
                            context.ProviderSessionTimeout = deviceConfig.providerSessionTimeout;
                            // Positive timeouts are configured in seconds and stored in
                            // milliseconds. For example, 5 becomes 5000. Zero and negative values
                            // are copied unchanged, so any special meaning they carry is kept.
                            context.EventPollingTimeout = deviceConfig.eventPollingTimeout > 0 ? deviceConfig.eventPollingTimeout * 1000 : deviceConfig.eventPollingTimeout;
                            context.EventResponseTimeout = deviceConfig.eventResponseTimeout > 0 ? deviceConfig.eventResponseTimeout * 1000 : deviceConfig.eventResponseTimeout;
                            context.CodePageConversion = deviceConfig.codePageConversion;
                        }
                    }
                }

                // The session becomes visible to GetSessionContext only here, after it is fully
                // configured. If any earlier step throws, no session is added.
                AddSession(ConsumerID, context);
            }
            catch (Microsoft.PointOfService.PosControlException posEx)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);

                UposException uposEx = new UposException();
                uposEx.ErrorCode = (ErrorCode)Convert[posEx.ErrorCode];
                uposEx.ErrorCodeExtended = posEx.ErrorCodeExtended;

                throw new FaultException<UposException>(uposEx, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }




        /// <summary>
        /// [en]
        /// It is a wrapper function of OpenDevice method.
        ///
        /// [ja]
        /// OpenDeviceメソッドの中継メソッドです。
        /// </summary>
        public virtual void OpenDevice(string ConsumerID)
        {
            try
            {
                ISessionContext session = GetSessionContext(ConsumerID);
                // The whole open sequence runs on the session's device worker thread. Every later
                // call for this session also reaches the device on that thread.
                session.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    // The device is found by the DeviceName of the endpoint configuration, created
                    // and opened; the client claims and enables it with its own calls.
                    Microsoft.PointOfService.PosExplorer posExplorer = new Microsoft.PointOfService.PosExplorer();
                    Microsoft.PointOfService.DeviceInfo deviceInfo = posExplorer.GetDevice(Microsoft.PointOfService.DeviceType.LineDisplay, session.DeviceName);
                    session.Device = posExplorer.CreateInstance(deviceInfo);
                    var device = ConcretizationDevice(session.Device);
                    device.Open();
                    device.DirectIOEvent += session.DeviceDirectIOEventHandler;
                    device.StatusUpdateEvent += session.DeviceStatusUpdateEventHandler;
                });

            }
            catch (Microsoft.PointOfService.PosControlException posEx)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);

                UposException uposEx = new UposException();
                uposEx.ErrorCode = (ErrorCode)Convert[posEx.ErrorCode];
                uposEx.ErrorCodeExtended = posEx.ErrorCodeExtended;

                throw new FaultException<UposException>(uposEx, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }



        /// <summary>
        /// [en]
        /// It is a wrapper function of CloseDevice method.
        ///
        /// [ja]
        /// CloseDeviceメソッドの中継メソッドです。
        /// </summary>
        public virtual void CloseDevice(string ConsumerID)
        {
            try
            {
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    // Closing the device leaves the session registered. The client can call
                    // OpenDevice again, or call CloseSession afterwards.
                    DisposeDevice(session);
                });
            }
            catch (Microsoft.PointOfService.PosControlException posEx)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);

                UposException uposEx = new UposException();
                uposEx.ErrorCode = (ErrorCode)Convert[posEx.ErrorCode];
                uposEx.ErrorCodeExtended = posEx.ErrorCodeExtended;

                throw new FaultException<UposException>(uposEx, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }



        /// <summary>
        /// [en]
        /// It is a wrapper function of CloseSession method.
        ///
        /// [ja]
        /// CloseSessionメソッドの中継メソッドです。
        /// </summary>
        public virtual void CloseSession(string ConsumerID)
        {
            try
            {
                // GetSessionContext runs before anything else. An unknown ConsumerID therefore
                // fails here, before any resources are released.
                ISessionContext session = GetSessionContext(ConsumerID);

                //現在のConsumerIDがOpenした際のリソースをCloseする
                CloseSessionResources(session);

                // The session is removed only after its resources are closed. If closing throws,
                // the session stays registered and CloseSession can be called again.
                RemoveSessionContext(ConsumerID);
            }
            catch (Microsoft.PointOfService.PosControlException posEx)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);

                UposException uposEx = new UposException();
                uposEx.ErrorCode = (ErrorCode)Convert[posEx.ErrorCode];
                uposEx.ErrorCodeExtended = posEx.ErrorCodeExtended;

                throw new FaultException<UposException>(uposEx, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        #endregion

        #region LineDisplay

        /// <summary>
        /// Clears text in the line display.
        /// Clears all of the Attribute text on a line display and returns the cursor to the home position.
        /// </summary>
        /// <exception cref="System.ServiceModel.FaultException&lt;T&gt;">Unified POS original exception information</exception>
        public virtual void ClearText(string ConsumerID)
        {
            try
            {
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                ConcretizationDevice(session.Device).ClearText();
                });
            }
            catch (Microsoft.PointOfService.PosControlException posEx)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);

                UposException uposEx = new UposException();
                uposEx.ErrorCode = (ErrorCode)Convert[posEx.ErrorCode];
                uposEx.ErrorCodeExtended = posEx.ErrorCodeExtended;

                throw new FaultException<UposException>(uposEx, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }



        /// <summary>
        /// Output data to the display.
        /// Displays character string data as specified by Data on the display according to the value of Attribute.
        /// </summary>
        /// <param name="ConsumerID">Monitor ID which a Provider uses to identify the session.</param>
        /// <param name="Data">UTF-8 character string (the maximum number of characters that can be displayed is specified by MaximumX and MaximumY)</param>
        /// <param name="Attribute">Display property which is described in DisplayTextMode.</param>
        /// <exception cref="System.ServiceModel.FaultException&lt;T&gt;">Unified POS original exception information</exception>
        public virtual void DisplayText(string ConsumerID, string Data, DisplayTextMode Attribute)
        {
            try
            {
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    // Text is converted according to the session's code page setting and whether
                    // it uses a legacy service object. AddStringBackSlash is then applied to the
                    // converted string. The same order is used in DisplayTextAt.
                    string conv = ConvertARTSBinaryToString(session.IsLegacySO, session.CodePageConversion, Data);
                    ConcretizationDevice(session.Device).DisplayText(AddStringBackSlash(conv), (Microsoft.PointOfService.DisplayTextMode)Convert[Attribute]);
                });
            }
            catch (Microsoft.PointOfService.PosControlException posEx)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);

                UposException uposEx = new UposException();
                uposEx.ErrorCode = (ErrorCode)Convert[posEx.ErrorCode];
                uposEx.ErrorCodeExtended = posEx.ErrorCodeExtended;

                throw new FaultException<UposException>(uposEx, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Display data from the specified cursor position (outputs character string data at the current cursor position).
        /// </summary>
        /// <param name="ConsumerID">Monitor ID which a Provider uses to identify the session.</param>
        /// <param name="Row">Vertical cursor position (position row number "0".)</param>
        /// <param name="Column">Horizontal cursor position (position column number "0".)</param>
        /// <param name="Data">UTF-8 character string.</param>
        /// <param name="Attribute">Display property which is described in DisplayTextMode.</param>
        /// <exception cref="System.ServiceModel.FaultException&lt;T&gt;">Unified POS original exception information</exception>
        public virtual void DisplayTextAt(string ConsumerID, int Row, int Column, string Data, DisplayTextMode Attribute)
        {
            try
            {
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    string conv = ConvertARTSBinaryToString(session.IsLegacySO, session.CodePageConversion, Data);
                    // Row and Column are passed through unchecked. The device checks their range
                    // and reports any error as a PosControlException, which becomes a fault.
                    ConcretizationDevice(session.Device).DisplayTextAt(Row, Column, AddStringBackSlash(conv), (Microsoft.PointOfService.DisplayTextMode)Convert[Attribute]);
                });
            }
            catch (Microsoft.PointOfService.PosControlException posEx)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);

                UposException uposEx = new UposException();
                uposEx.ErrorCode = (ErrorCode)Convert[posEx.ErrorCode];
                uposEx.ErrorCodeExtended = posEx.ErrorCodeExtended;

                throw new FaultException<UposException>(uposEx, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }


        /// <summary>
        /// Screen scroll is executed in a direction and the specified number of characters.
        /// This method scrolls the character display window the number of characters specified by Units in the direction specified by Direction.
        /// </summary>
        /// <param name="ConsumerID">Monitor ID which a Provider uses to identify the session.</param>
        /// <param name="Direction">Scroll direction (clockwise or counter-clockwise).</param>
        /// <param name="Units">Number of cells displayed to scroll the display (0 specifies the entire display region.)</param>
        /// <exception cref="System.ServiceModel.FaultException&lt;T&gt;">Unified POS original exception information</exception>
        public virtual void ScrollText(string ConsumerID, DisplayScrollText Direction, int Units)
        {
            try
            {
                ISessionContext session = GetSessionContext(ConsumerID);
                session.DeviceThread.ExecuteOnWorkerThread(delegate ()
                {
                    // Units is passed through unchanged. As the parameter note says, 0 means the
                    // entire display region.
                    ConcretizationDevice(session.Device).ScrollText((Microsoft.PointOfService.DisplayScrollText)Convert[Direction], Units);
                });
            }
            catch (Microsoft.PointOfService.PosControlException posEx)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), posEx);

                UposException uposEx = new UposException();
                uposEx.ErrorCode = (ErrorCode)Convert[posEx.ErrorCode];
                uposEx.ErrorCodeExtended = posEx.ErrorCodeExtended;

                throw new FaultException<UposException>(uposEx, posEx.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodInfo.GetCurrentMethod(), ex);
                throw;
            }
        }

        #endregion

        #endregion

    }
}
