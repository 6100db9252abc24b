/*
 * Exposes a POS for .NET PosKeyboard device as a WS-POS POSKeyboard service. Each public member
 * takes a ConsumerID, resolves that consumer's session context, and runs the device call on the
 * session's DeviceThread through ExecuteOnWorkerThread. The static Convert and EventConvert tables
 * map POS for .NET enums to UPOS enums in both directions. A PosControlException becomes a
 * FaultException carrying a UposException with the mapped error code. Device events reach the
 * SessionContext_Service*Event overrides, which either push them to the consumer's event endpoint,
 * retrying on network timeouts, or park them in the session, where PollForUPOSEvent collects them
 * and SetEventResponse answers them. A session must be opened before any other call, and a device
 * opened before device members work; until then those members answer with a Closed fault from
 * ConcretizationDevice.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using TorteRo.Common;
using POS_Keyboard_1_4 = Microsoft.PointOfService.PosKeyboard;
using UnifiedPOS.POSKeyboard.V1_4;
using POSKeyboardEvents = UnifiedPOS.POSKeyboardEvents;

namespace TorteRo.POSKeyboard
{
    #region POSKeyboardServiceProviderBehaviorCore

    /// <summary>
    /// Behavior class for POSKeyboard Service provider that is built by wrapping with .Net 4.x and wrapping with .Net C# POS for .NET
    /// </summary>
    public class POSKeyboardServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.POSKeyboard.V1_4.POSKeyboard, System.IDisposable
    {
        /// <summary>
        /// Text returned by GetDeviceControlDescription. Only the constructor assigns it and it is
        /// never read from the device, so it is available to a session before OpenDevice.
        /// </summary>
        private string _deviceControlDescription;
        /// <summary>
        /// Returned unchanged by GetDeviceControlVersion. Only the constructor assigns it.
        /// </summary>
        private UnifiedPOS.POSKeyboard.V1_4.UposVersion _deviceControlVersion;
        /// <summary>
        /// Answer for GetWSPOSVersion, which takes no ConsumerID and reads no session state.
        /// </summary>
        private UnifiedPOS.POSKeyboard.V1_4.UposVersion _wsposVersion;

        /// <summary>
        /// Private, so an instance can only be built through the public constructor, which supplies
        /// the version data and hands the session timeout check period to the base class.
        /// </summary>
        private POSKeyboardServiceProviderBehaviorCore()
        {
        }

        /// <summary>Constructor which receives version information and timeout period to monitor Provider sessions as parameters.</summary>
        /// <param name="deviceControlDescription">Description of the device control. This is read-only for Consumer methods.</param>
        /// <param name="deviceControlVersion">version information of device control. This is read-only for Consumer methods.</param>
        /// <param name="wsposVersion">version information implemented by this WS-POS Service Provider.</param>
        /// <param name="providerSessionTimeoutCheckPeriod">The timeout period to monitor Provider sessions.</param>
        /// <since>1.0.0</since>
        public POSKeyboardServiceProviderBehaviorCore(string deviceControlDescription, UnifiedPOS.POSKeyboard.V1_4.UposVersion deviceControlVersion, UnifiedPOS.POSKeyboard.V1_4.UposVersion wsposVersion, int providerSessionTimeoutCheckPeriod)
            : base(providerSessionTimeoutCheckPeriod)
        {
            // Stored as given, without checks, so a null description comes back as null from
            // GetDeviceControlDescription.
            this._deviceControlDescription = deviceControlDescription;
            this._deviceControlVersion = deviceControlVersion;
            // Kept apart from the device control version. This one is the version of the WS-POS
            // interface the provider implements, and GetWSPOSVersion returns it.
            this._wsposVersion = wsposVersion;
        }

        /// <summary>Gets the number of data events enqueued by the service.</summary>
        /// <param name="ConsumerID">consumer ID.this id usually sets by GenerateConsumerID method.</param>
        /// <returns>number of data that the Service has obtained from the device.</returns>
        /// <since>1.3.0</since>
        public virtual int GetDataCount(string ConsumerID)
        {
            // Nearly every device member below has this shape: resolve the session, run the device
            // access on the session's DeviceThread, then translate failures in the two catch
            // blocks.
            try
            {
                // The anonymous delegate captures this local and the method reads it after
                // ExecuteOnWorkerThread returns, so the delegate must have run by then. If the
                // delegate never assigns it, 0 is returned.
                int value = 0;
                // The session context bundles the opened device, its worker thread and the event
                // settings read in OpenSession.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // The device is not touched on the WCF request thread. The delegate goes to the
                // session's worker thread holder, and the catch blocks here expect exceptions
                // raised inside it to reach this method.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                {
                    // If OpenDevice has not set a device for this session, ConcretizationDevice
                    // throws a Closed fault, so DataCount is never read through a null reference.
                    value = ConcretizationDevice(sessionContext.Device).DataCount;
                }));
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                // Logs with the reflected MethodBase of this getter, so the log entry names
                // GetDataCount.
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                // The POS for .NET ErrorCode is the key into Convert; for example,
                // ErrorCode.Disabled yields the boxed UPOS ErrorCode.Disabled, which the cast
                // unboxes. A code with no entry makes the Dictionary indexer throw
                // KeyNotFoundException from inside this catch block.
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                // ErrorCodeExtended is device-specific and has no mapping, so it is copied
                // verbatim; for example, 201 stays 201.
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                // The typed fault lets a WCF consumer catch FaultException<UposException> and read
                // the UPOS code. ex.Message becomes the fault reason text.
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                // Every other exception, including the Closed fault from ConcretizationDevice, is
                // logged and re-thrown with a bare throw, which keeps its type and stack trace.
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Gets whether data events are delivered to the consumer.</summary>
        /// <param name="ConsumerID">consumer ID.this id usually sets by GenerateConsumerID method.</param>
        /// <returns>"true" if data events are enabled, otherwise "false".</returns>
        /// <since>1.3.0</since>
        public virtual bool GetDataEventEnabled(string ConsumerID)
        {
            // The flag is read from the device on every call; the session keeps no copy.
            try
            {
                // false is returned only if the delegate never assigns the local.
                bool value = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                {
                    // Besides consumers setting it, SessionContext_ServiceDataEvent turns this
                    // flag back on when the consumer's reply to a data event asks for
                    // SetDataEventEnabled.
                    value = ConcretizationDevice(sessionContext.Device).DataEventEnabled;
                }));
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                // A PosControlException raised here, for example one with ErrorCode.Closed,
                // reaches the consumer as a fault with UPOS ErrorCode.Closed.
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                // Non-POS exceptions pass through unchanged after logging.
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Sets whether data events are delivered to the consumer.</summary>
        /// <param name="ConsumerID">consumer ID.this id usually sets by GenerateConsumerID method.</param>
        /// <param name="DataEventEnabled">"true" to enable data events, "false" to disable them.</param>
        /// <since>1.3.0</since>
        public virtual void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled)
        {
            try
            {
                // A setter has no result, so no local is captured; success means no exception.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                {
                    // The value is assigned straight to the device. Data events from the device
                    // then travel through the DeviceDataEventHandler that OpenDevice attached.
                    ConcretizationDevice(sessionContext.Device).DataEventEnabled = DataEventEnabled;
                }));
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                // If the device refuses the assignment with a PosControlException, the consumer
                // receives the mapped UPOS code instead of a generic fault.
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Gets whether the device disables itself automatically after receiving input.</summary>
        /// <param name="ConsumerID">consumer ID.this id usually sets by GenerateConsumerID method.</param>
        /// <returns>"true" if the device is disabled automatically after each input, otherwise "false".</returns>
        /// <since>1.2.0</since>
        public virtual bool GetAutoDisable(string ConsumerID)
        {
            try
            {
                // Starts as false and is overwritten with the device's AutoDisable setting.
                bool value = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                {
                    // Reads the device property directly, with no session copy, so the answer
                    // reflects the device at call time.
                    value = ConcretizationDevice(sessionContext.Device).AutoDisable;
                }));
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                // Same translation as in the other members: the device's ErrorCode goes through
                // Convert and ErrorCodeExtended is copied.
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Sets whether the device disables itself automatically after receiving input.</summary>
        /// <param name="ConsumerID">consumer ID.this id usually sets by GenerateConsumerID method.</param>
        /// <param name="AutoDisable">"true" describe that Service manages the operation by automatically setting the DeviceEnabled property to false immediately after receiving an input.
        /// "false" describes that consumer application manages the operation.</param>
        /// <since>1.2.0</since>
        public virtual void SetAutoDisable(string ConsumerID, bool AutoDisable)
        {
            try
            {
                // Resolved outside the delegate, so an unknown ConsumerID fails before any device
                // access.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                {
                    // With true, the device disables itself after each input, so GetDeviceEnabled
                    // can later report false without any SetDeviceEnabled call.
                    ConcretizationDevice(sessionContext.Device).AutoDisable = AutoDisable;
                }));
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Gets whether the device can report key up events.</summary>
        /// <param name="ConsumerID">consumer ID.this id usually sets by GenerateConsumerID method.</param>
        /// <returns>"true" if key up events are supported, otherwise "false".</returns>
        /// <since>1.3.0</since>
        public virtual bool GetCapKeyUp(string ConsumerID)
        {
            try
            {
                // false unless the delegate assigns the device's answer.
                bool value = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                {
                    // A capability, not a setting. It is read from the service object on each
                    // call, and it matters before choosing KeyDownUp in SetEventTypes.
                    value = ConcretizationDevice(sessionContext.Device).CapKeyUp;
                }));
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                // Capability queries go through the same fault translation as setters, so a closed
                // device reports as UPOS Closed here too.
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Gets the key event types that are reported.</summary>
        /// <param name="ConsumerID">consumer ID.this id usually sets by GenerateConsumerID method.</param>
        /// <returns>Event type combination that is currently set.</returns>
        /// <since>1.3.0</since>
        public virtual UnifiedPOS.POSKeyboard.V1_4.KeyboardEventType GetEventTypes(string ConsumerID)
        {
            try
            {
                // Begins at the enum's zero value and is replaced by the converted device value.
                UnifiedPOS.POSKeyboard.V1_4.KeyboardEventType value = (UnifiedPOS.POSKeyboard.V1_4.KeyboardEventType)0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                {
                    // Two steps. The POS for .NET KeyboardEventType is the Convert key (for
                    // example KeyboardEventType.KeyDownUp), which returns the boxed UPOS
                    // KeyboardEventType.KeyDownUp; the cast then unboxes it to the return type.
                    value = (UnifiedPOS.POSKeyboard.V1_4.KeyboardEventType)POSKeyboardServiceProviderBehaviorCore.Convert[ConcretizationDevice(sessionContext.Device).EventTypes];
                }));
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                // A failure while reading EventTypes is translated with the same table as every
                // other member.
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Sets the key event types that are reported.</summary>
        /// <param name="ConsumerID">consumer ID.this id usually sets by GenerateConsumerID method.</param>
        /// <param name="EventTypes">Event type to be set.KeyDown or KeyDownUp.</param>
        /// <since>1.3.0</since>
        public virtual void SetEventTypes(string ConsumerID, UnifiedPOS.POSKeyboard.V1_4.KeyboardEventType EventTypes)
        {
            try
            {
                // The session is looked up before the value is converted, so a bad ConsumerID is
                // reported before any conversion.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                {
                    // Reverse lookup in the same table: here the UPOS value is the key, so UPOS
                    // KeyDown returns Microsoft KeyboardEventType.KeyDown. Both directions fit in
                    // one dictionary because boxed enums of different types never compare equal.
                    ConcretizationDevice(sessionContext.Device).EventTypes = (Microsoft.PointOfService.KeyboardEventType)POSKeyboardServiceProviderBehaviorCore.Convert[EventTypes];
                }));
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Gets the key code of the most recent key input.</summary>
        /// <param name="ConsumerID">consumer ID.this id usually sets by GenerateConsumerID method.</param>
        /// <returns>the POSKeyCode value of the most recent key input.it is available after the DataEvent occured by key input.</returns>
        /// <since>1.3.0</since>
        public virtual int GetPOSKeyData(string ConsumerID)
        {
            try
            {
                // 0 is returned if the delegate never assigns the local.
                int value = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                {
                    // Read from the device at call time rather than taken from a stored event, so
                    // it reports the device's current PosKeyData.
                    value = ConcretizationDevice(sessionContext.Device).PosKeyData;
                }));
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Gets the event type of the most recent key input.</summary>
        /// <param name="ConsumerID">consumer ID.this id usually sets by GenerateConsumerID method.</param>
        /// <returns>event type of the most recent key result.it is equal to the enumerations of KeyDown or KeyUp.</returns>
        /// <since>1.3.0</since>
        public virtual UnifiedPOS.POSKeyboard.V1_4.KeyEvent GetPOSKeyEventType(string ConsumerID)
        {
            try
            {
                // Zero value of the UPOS enum until the delegate assigns the converted one.
                UnifiedPOS.POSKeyboard.V1_4.KeyEvent value = (UnifiedPOS.POSKeyboard.V1_4.KeyEvent)0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                {
                    // The two enums name their members differently: Microsoft KeyEvent.KeyDown and
                    // KeyUp against UPOS KeyEvent.Down and Up. The table pairs them by meaning, so
                    // KeyUp becomes Up.
                    value = (UnifiedPOS.POSKeyboard.V1_4.KeyEvent)POSKeyboardServiceProviderBehaviorCore.Convert[ConcretizationDevice(sessionContext.Device).PosKeyEventType];
                }));
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Gets the power reporting capability of the device.</summary>
        /// <param name="ConsumerID">consumer ID.this id usually sets by GenerateConsumerID method.</param>
        /// <returns>Describes whether Service of device support the capability of reporting power state changes.</returns>
        /// <since>1.3.0</since>
        public virtual UnifiedPOS.POSKeyboard.V1_4.PowerReporting GetCapPowerReporting(string ConsumerID)
        {
            try
            {
                // Zero value of the UPOS enum until the converted device value replaces it.
                UnifiedPOS.POSKeyboard.V1_4.PowerReporting value = (UnifiedPOS.POSKeyboard.V1_4.PowerReporting)0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                {
                    // Convert holds three pairs for this enum: None, Standard and Advanced each
                    // map to the UPOS member of the same name; for example, Microsoft Advanced
                    // becomes UPOS Advanced.
                    value = (UnifiedPOS.POSKeyboard.V1_4.PowerReporting)POSKeyboardServiceProviderBehaviorCore.Convert[ConcretizationDevice(sessionContext.Device).CapPowerReporting];
                }));
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Gets whether the device can report statistics.</summary>
        /// <param name="ConsumerID">consumer ID.this id usually sets by GenerateConsumerID method.</param>
        /// <returns>Describes whether Service of device support the capability of reporting statistic.this value is "false" if not support and "true" if support .</returns>
        /// <since>1.3.0</since>
        public virtual bool GetCapStatisticsReporting(string ConsumerID)
        {
            try
            {
                // false unless the device reports support.
                bool value = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                {
                    // Gate for the statistics members below. They call the device whatever this
                    // reports and leave any refusal to the device.
                    value = ConcretizationDevice(sessionContext.Device).CapStatisticsReporting;
                }));
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Gets whether the device statistics can be updated.</summary>
        /// <param name="ConsumerID">consumer ID.this id usually sets by GenerateConsumerID method.</param>
        /// <returns>"true" if statistics can be updated, otherwise "false".</returns>
        /// <since>1.3.0</since>
        public virtual bool GetCapUpdateStatistics(string ConsumerID)
        {
            try
            {
                // false unless the device reports support.
                bool value = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                {
                    // Nothing in this class checks this value; UpdateStatistics calls the device
                    // whatever it says.
                    value = ConcretizationDevice(sessionContext.Device).CapUpdateStatistics;
                }));
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Gets the human-readable text that describes the result of the most recent CheckHealth call.</summary>
        /// <param name="ConsumerID">consumer id.ID set by the GenerateConsumerID method.</param>
        /// <returns>string with result of CheckHealth() execution.</returns>
        /// <since>1.3.0</since>
        public virtual string GetCheckHealthText(string ConsumerID)
        {
            try
            {
                // null is returned if the delegate never assigns the local.
                string value = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                {
                    // Holds the device's text from its most recent health check, such as one run
                    // through CheckHealth.
                    value = ConcretizationDevice(sessionContext.Device).CheckHealthText;
                }));
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Gets whether the device is claimed.</summary>
        /// <param name="ConsumerID">consumer id.ID set by the GenerateConsumerID method.</param>
        /// <returns>Whether the application holds an exclusive claim to a UPOS device.</returns>
        /// <since>1.0.0</since>
        public virtual bool GetClaimed(string ConsumerID)
        {
            try
            {
                // false unless the device reports a claim for this session.
                bool value = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                {
                    // Per-session view of the claim. GetEncryptedClaimedConsumerID reads this same
                    // property for each session to find which consumer holds the device.
                    value = ConcretizationDevice(sessionContext.Device).Claimed;
                }));
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Gets whether the device is enabled.</summary>
        /// <param name="ConsumerID">consumer id.ID set by the GenerateConsumerID method.</param>
        /// <returns>Whether the device is enabled or disabled.</returns>
        /// <since>1.0.0</since>
        public virtual bool GetDeviceEnabled(string ConsumerID)
        {
            try
            {
                // false unless the delegate assigns the device value.
                bool value = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                {
                    // When AutoDisable is true, this can turn false without a SetDeviceEnabled
                    // call.
                    value = ConcretizationDevice(sessionContext.Device).DeviceEnabled;
                }));
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Sets Unified POS the device is enabled or disabled.</summary>
        /// <param name="ConsumerID">consumer id.ID set by the GenerateConsumerID method.</param>
        /// <param name="DeviceEnabled">"true" means the device is enabled. "false" means the device is disable.</param>
        /// <since>1.0.0</since>
        public virtual void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                {
                    // If the device refuses, for instance because it is not claimed, the
                    // PosControlException becomes a fault with the mapped code, such as UPOS
                    // NotClaimed.
                    ConcretizationDevice(sessionContext.Device).DeviceEnabled = DeviceEnabled;
                }));
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Gets whether event generation of the UPOS device is frozen.</summary>
        /// <param name="ConsumerID">consumer id.ID set by the GenerateConsumerID method.</param>
        /// <returns>"true"means event generation is frozen. "false" means event generation is free.</returns>
        /// <since>1.0.0</since>
        public virtual bool GetFreezeEvents(string ConsumerID)
        {
            try
            {
                // false unless the delegate assigns the device value.
                bool value = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                {
                    // Release sets this to true while it runs and then restores it, and
                    // DisposeDevice sets it to true before closing, so a read during either call
                    // can see true.
                    value = ConcretizationDevice(sessionContext.Device).FreezeEvents;
                }));
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Freezes or releases event generation of the UPOS device.</summary>
        /// <param name="ConsumerID">consumer id.ID set by the GenerateConsumerID method.</param>
        /// <param name="FreezeEvents">"true"means event generation is frozen. "false" means event generation is free.</param>
        /// <since>1.0.0</since>
        public virtual void SetFreezeEvents(string ConsumerID, bool FreezeEvents)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                {
                    // The same flag that Release and DisposeDevice set before waiting for running
                    // handlers. A consumer that freezes events here holds device events back from
                    // the handlers in this class.
                    ConcretizationDevice(sessionContext.Device).FreezeEvents = FreezeEvents;
                }));
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Gets the current setting for power state change notification.</summary>
        /// <param name="ConsumerID">consumer id.ID set by the GenerateConsumerID method.</param>
        /// <returns><see cref="UnifiedPOS.POSKeyboard.V1_4.PowerNotification"/>The power state change notification that has been set.</returns>
        /// <since>1.0.0</since>
        public virtual UnifiedPOS.POSKeyboard.V1_4.PowerNotification GetPowerNotify(string ConsumerID)
        {
            try
            {
                // Starts at the enum's zero value until the delegate assigns the mapped device
                // value.
                UnifiedPOS.POSKeyboard.V1_4.PowerNotification value = (UnifiedPOS.POSKeyboard.V1_4.PowerNotification)0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                {
                    // Enabled and Disabled are the only two pairs in Convert for this enum; for
                    // example, Microsoft Enabled yields UPOS Enabled.
                    value = (UnifiedPOS.POSKeyboard.V1_4.PowerNotification)POSKeyboardServiceProviderBehaviorCore.Convert[ConcretizationDevice(sessionContext.Device).PowerNotify];
                }));
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Sets the current setting for power state change notification.</summary>
        /// <param name="ConsumerID">consumer id.ID set by the GenerateConsumerID method.</param>
        /// <param name="PowerNotify">The power state change notification to be set.</param>
        /// <since>1.0.0</since>
        public virtual void SetPowerNotify(string ConsumerID, UnifiedPOS.POSKeyboard.V1_4.PowerNotification PowerNotify)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                {
                    // The UPOS value is converted to the POS for .NET value before assignment; for
                    // example, UPOS Disabled becomes Microsoft PowerNotification.Disabled.
                    ConcretizationDevice(sessionContext.Device).PowerNotify = (Microsoft.PointOfService.PowerNotification)POSKeyboardServiceProviderBehaviorCore.Convert[PowerNotify];
                }));
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Gets the current power state, as reported by the Service.</summary>
        /// <param name="ConsumerID">consumer id.ID set by the GenerateConsumerID method.</param>
        /// <returns>The current power state,as reported by the Service.</returns>
        /// <since>1.3.0</since>
        public virtual UnifiedPOS.POSKeyboard.V1_4.PowerState GetPowerState(string ConsumerID)
        {
            try
            {
                // Zero value of the UPOS enum until overwritten.
                UnifiedPOS.POSKeyboard.V1_4.PowerState value = (UnifiedPOS.POSKeyboard.V1_4.PowerState)0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                {
                    // Five states map by name: Online, Off, Offline, OffOffline and Unknown. For
                    // example, Microsoft OffOffline becomes UPOS OffOffline.
                    value = (UnifiedPOS.POSKeyboard.V1_4.PowerState)POSKeyboardServiceProviderBehaviorCore.Convert[ConcretizationDevice(sessionContext.Device).PowerState];
                }));
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Gets the current state of the UPOS device.</summary>
        /// <param name="ConsumerID">consumer id.ID set by the GenerateConsumerID method.</param>
        /// <returns><see cref="UnifiedPOS.POSKeyboard.V1_4.ControlState"/>The current state of the UPOS device.</returns>
        /// <since>1.0.0</since>
        public virtual UnifiedPOS.POSKeyboard.V1_4.ControlState GetState(string ConsumerID)
        {
            try
            {
                // Zero value of the UPOS enum until overwritten.
                UnifiedPOS.POSKeyboard.V1_4.ControlState value = (UnifiedPOS.POSKeyboard.V1_4.ControlState)0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                {
                    // Closed, Idle, Busy and Error map by name. DisposeDevice reads the same State
                    // property to skip closing a device that is already Closed.
                    value = (UnifiedPOS.POSKeyboard.V1_4.ControlState)POSKeyboardServiceProviderBehaviorCore.Convert[ConcretizationDevice(sessionContext.Device).State];
                }));
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Gets whether the device can compare its firmware version with a firmware file.</summary>
        /// <param name="ConsumerID">consumer ID.this id usually sets by GenerateConsumerID method.</param>
        /// <returns>If Service of device don't support comparing Firmware version, this value is "false",If it supported, "true".</returns>
        /// <since>1.3.0</since>
        public virtual bool GetCapCompareFirmwareVersion(string ConsumerID)
        {
            try
            {
                // false unless the device reports support.
                bool value = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                {
                    // Describes support for CompareFirmwareVersion, which calls the device
                    // regardless of this answer.
                    value = ConcretizationDevice(sessionContext.Device).CapCompareFirmwareVersion;
                }));
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Gets whether the device firmware can be updated.</summary>
        /// <param name="ConsumerID">consumer ID.this id usually sets by GenerateConsumerID method.</param>
        /// <returns>"true" if the device supports the UpdateFirmware method, otherwise "false".</returns>
        /// <since>1.3.0</since>
        public virtual bool GetCapUpdateFirmware(string ConsumerID)
        {
            try
            {
                // false unless the device reports support.
                bool value = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                {
                    // Describes support for UpdateFirmware, which does not check this value before
                    // calling the device.
                    value = ConcretizationDevice(sessionContext.Device).CapUpdateFirmware;
                }));
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Gets the description of the device control.</summary>
        /// <param name="ConsumerID">consumer ID.this id usually sets by GenerateConsumerID method.</param>
        /// <returns>Description of the device control given to the constructor.</returns>
        /// <since>1.0.0</since>
        public virtual string GetDeviceControlDescription(string ConsumerID)
        {
            // The lookup's result is discarded. The call matters only for what GetSessionContext
            // does with an unknown ConsumerID, and no device access follows, so this works before
            // OpenDevice.
            GetSessionContext(ConsumerID);
            // Comes from the constructor, not from the device.
            return this._deviceControlDescription;
        }

        /// <summary>Gets the version of the device control.</summary>
        /// <param name="ConsumerID">consumer ID.this id usually sets by GenerateConsumerID method.</param>
        /// <returns>Version of the device control given to the constructor.</returns>
        /// <since>1.0.0</since>
        public virtual UnifiedPOS.POSKeyboard.V1_4.UposVersion GetDeviceControlVersion(string ConsumerID)
        {
            // As with the description, the session lookup gates the call and the constructor's
            // value is returned.
            GetSessionContext(ConsumerID);
            return this._deviceControlVersion;
        }

        /// <summary>Gets the description of the device service.</summary>
        /// <param name="ConsumerID">consumer ID.this id usually sets by GenerateConsumerID method.</param>
        /// <returns>The text that describes the Service object of the device.</returns>
        /// <since>1.0.0</since>
        public virtual string GetDeviceServiceDescription(string ConsumerID)
        {
            try
            {
                // null unless the delegate assigns the device's text.
                string value = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                {
                    // Comes from the POS for .NET service object, unlike
                    // GetDeviceControlDescription, which returns the constructor's text.
                    value = ConcretizationDevice(sessionContext.Device).ServiceObjectDescription;
                }));
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Gets the version of the device service.</summary>
        /// <param name="ConsumerID">consumer ID.this id usually sets by GenerateConsumerID method.</param>
        /// <returns>Service object version of the device.</returns>
        /// <since>1.0.0</since>
        public virtual UnifiedPOS.POSKeyboard.V1_4.UposVersion GetDeviceServiceVersion(string ConsumerID)
        {
            try
            {
                // Holds the device's ServiceObjectVersion. The caller receives 0.0.0 if the
                // delegate does not replace it.
                System.Version value = new System.Version(0, 0, 0);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                {
                    // System.Version is copied out of the delegate here and split into UPOS fields
                    // below.
                    value = ConcretizationDevice(sessionContext.Device).ServiceObjectVersion;
                }));
                return new UposVersion
                {
                    Build = value.Build,
                    Major = value.Major,
                    Minor = value.Minor,
                };
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Gets the description of the physical device.</summary>
        /// <param name="ConsumerID">Consumer ID.This id usually sets by GenerateConsumerID method.</param>
        /// <returns>Physical device description.The text that describes the device, typically the manufacturer, model name, and hardware revision level.</returns>
        /// <since>1.0.0</since>
        public virtual string GetPhysicalDeviceDescription(string ConsumerID)
        {
            try
            {
                // null unless the delegate assigns the device's text.
                string value = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                {
                    // Text supplied by the device itself, typically identifying the hardware.
                    value = ConcretizationDevice(sessionContext.Device).DeviceDescription;
                }));
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Gets the name of the physical device.</summary>
        /// <param name="ConsumerID">consumer ID.this id usually sets by GenerateConsumerID method.</param>
        /// <returns>The name of the physical device.</returns>
        /// <since>1.0.0</since>
        public virtual string GetPhysicalDeviceName(string ConsumerID)
        {
            try
            {
                // null unless the delegate assigns the device's name.
                string value = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                {
                    // Read from the opened device. It is separate from the session's DeviceName
                    // that OpenDevice used to find the device, and nothing here requires the two
                    // to match.
                    value = ConcretizationDevice(sessionContext.Device).DeviceName;
                }));
                return value;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }


        /// <summary>Sets the event's request properties which are sent with UPOS events.If the list is null, no properties are sent with UPOS events.</summary>
        /// <param name="ConsumerID">consumer id.ID set by the GenerateConsumerID method.</param>
        /// <param name="list"><see cref="UnifiedPOS.POSKeyboard.V1_4.PropertyNameList"/>Event request property names.A name the device does not have results in an error.</param>
        /// <since>1.0.0</since>
        public void SetEventRequestProperties(string ConsumerID, UnifiedPOS.POSKeyboard.V1_4.PropertyNameList list)
        {
            // Only the validation path touches the device; clearing the list does not go through
            // the worker thread.
            try
            {
                // The session is resolved before the null check, so a bad ConsumerID fails even
                // when clearing.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                if (list is null)
                {
                    // With the list cleared, data events go back to plain DataEvent. The callback
                    // and polling paths both test EventRequestProperties for null to choose
                    // DataEvent over DataContainedEvent.
                    sessionContext.EventRequestProperties = null;
                }
                else
                {
                    // Validation needs the device's runtime type, so it runs on the worker thread
                    // and fails with a Closed fault if no device is open.
                    sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                    {
                        POS_Keyboard_1_4 device = ConcretizationDevice(sessionContext.Device);
                        // Uses the concrete service object type, so public properties that the
                        // service object adds beyond PosKeyboard are accepted too.
                        Type type = device.GetType();
                        // A fresh list replaces any previous one before the names are checked.
                        sessionContext.EventRequestProperties = new List<string>();
                        // Names are kept in the consumer's order and duplicates are not filtered
                        // here.
                        foreach (string propertyName in list)
                        {
                            // Type.GetProperty(string) matches public properties by exact,
                            // case-sensitive name, so "poskeydata" does not find PosKeyData.
                            var pi = type.GetProperty(propertyName);
                            if (pi is null)
                            {
                                // The whole list is dropped at the first unknown name, including
                                // names that already passed; for example, ["PosKeyData", "Nope"]
                                // leaves EventRequestProperties null.
                                sessionContext.EventRequestProperties = null;
                                // ArgumentException is not a PosControlException, so the second
                                // catch logs it and re-throws it unchanged.
                                throw new System.ArgumentException("Device does not have the specified property:" + propertyName);
                            }
                            // Recorded only after the device type proved to have the property,
                            // which is why the event paths can call GetProperty on these names
                            // without a null check.
                            sessionContext.EventRequestProperties.Add(propertyName);
                        }
                    }));
                }
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Returns the Consumer ID that is currently claiming the device lock.</summary>
        /// <remarks>There is a possibility to have two sessions with the same consumer ID but only one of those sessions can claim the device lock anytime.</remarks>
        /// <returns>Encrypted Consumer ID that is currently claiming the device lock.
        /// If the device is not claimed, the return value is null.</returns>
        /// <since>1.0.0</since>
        public virtual string GetEncryptedClaimedConsumerID()
        {
            // Searches the sessions for the one whose device reports Claimed, querying each
            // session's device on that session's own worker thread.
            try
            {
                // Fetched once; each restart enumerates this same collection object again.
                ICollection<string> sessionIDs = GetAllSessionIDs();
                // Stays null unless a session's device reports Claimed; the first match wins.
                string claimedConsumerID = null;
                // IDs whose lookup raised InvalidOperationException. Later passes skip them, so
                // every restart makes progress.
                HashSet<string> failedIDs = new HashSet<string>();
                // Each restart adds one new ID to failedIDs, so with n sessions there are at most
                // n + 1 passes.
                bool restart;
                do
                {
                    restart = false;
                    foreach (string id in sessionIDs)
                    {
                        // Skips IDs that already failed once in an earlier pass.
                        if (failedIDs.Contains(id)) continue;
                        // A session is passed over without restarting when its lookup throws
                        // KeyNotFoundException, its device throws a PosControlException, or it has
                        // no device and ConcretizationDevice raises the Closed fault.
                        try
                        {
                            // Checked at the top of the next iteration, so the scan stops one step
                            // after a match; for example, with sessions A, B and C where B is
                            // claimed, C is never queried.
                            if (claimedConsumerID != null) break;
                            // Each ID has its own session context, so the device is reached
                            // through that session's DeviceThread.
                            ISessionContext sessionContext = GetSessionContext(id);
                            sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                            {
                                // The first session whose device reports Claimed is taken as the
                                // holder.
                                if (ConcretizationDevice(sessionContext.Device).Claimed)
                                {
                                    claimedConsumerID = id;
                                }
                            }));
                        }
                        catch (KeyNotFoundException)
                        { }
                        catch (InvalidOperationException)
                        {
                            // Marks this ID and restarts the scan from the first ID. For example,
                            // an exception at A leads to a second pass that checks only B and C.
                            failedIDs.Add(id);
                            restart = true;
                            break;
                        }
                        catch (Microsoft.PointOfService.PosControlException)
                        { }
                        catch (System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>)
                        { }
                    }
                } while (restart);
                // The result is known once the do-while loop ends without a restart.
                if (claimedConsumerID != null)
                {
                    // This method returns only the encrypted form of the claiming ID, never the
                    // plain ID.
                    return EncryptConsumerID(claimedConsumerID);
                }
                else
                {
                    // No session reports a claim, which includes the case of no sessions at all.
                    return null;
                }
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                // PosControlExceptions from inside the per-ID try are absorbed above. One reaching
                // here comes from outside that try, for example from GetAllSessionIDs or
                // EncryptConsumerID.
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }

        }

        /// <summary>Creates and opens a session to enable communication between the UPOS Service Object and the UPOS Consumer.</summary>
        /// <remarks>In OpenSession, a session is created and configuration values are read from the endpoint's configuration.</remarks>
        /// <param name="ConsumerID">ID created by the application or GenerateConsumerID method.</param>
        /// <param name="EndpointAddress">Url for the event sink in the consumer application.If null, polling mode.</param>
        /// <since>1.0.0</since>
        public virtual void OpenSession(string ConsumerID, string EndpointAddress)
        {
            try
            {
                // Stays null when no EndpointAddress is given. A null event port is what later
                // selects polling mode in the event handlers, PollForUPOSEvent and
                // SetEventResponse.
                POSKeyboardEvents.V1_4.POSKeyboardEvent eventConsumer = null;
                if (EndpointAddress != null)
                {
                    // The binding comes from the client endpoint configuration named
                    // POSKeyboardEventPort; only the address is taken from the consumer's request.
                    var eventCallbackFactory = new ChannelFactory<POSKeyboardEvents.V1_4.POSKeyboardEvent>("POSKeyboardEventPort", new System.ServiceModel.EndpointAddress(EndpointAddress));
                    // A proxy to the consumer's event sink. Creating a WCF channel does not
                    // contact the consumer, so a wrong address first shows up as
                    // EndpointNotFoundException when an event is sent, and the handlers retry on
                    // that exception.
                    eventConsumer = eventCallbackFactory.CreateChannel();
                }
                // The session context is built with the event port, before the endpoint settings
                // below are applied.
                ISessionContext sessionContext = CreateSessionContext(ConsumerID, eventConsumer);
                // Each session event is wired to the matching override in this class.
                // CloseSessionResources hands the same handler methods to CloseSessionBase.
                sessionContext.ServiceDirectIOEvent += new EventHandler<Microsoft.PointOfService.DirectIOEventArgs>(SessionContext_ServiceDirectIOEvent);
                sessionContext.ServiceDataEvent += new EventHandler<Microsoft.PointOfService.DataEventArgs>(SessionContext_ServiceDataEvent);
                sessionContext.ServiceErrorEvent += new EventHandler<Microsoft.PointOfService.DeviceErrorEventArgs>(SessionContext_ServiceErrorEvent);
                sessionContext.ServiceOutputCompleteEvent += new EventHandler<Microsoft.PointOfService.OutputCompleteEventArgs>(SessionContext_ServiceOutputCompleteEvent);
                sessionContext.ServiceStatusUpdateEvent += new EventHandler<Microsoft.PointOfService.StatusUpdateEventArgs>(SessionContext_ServiceStatusUpdateEvent);
                // Looks through the host's endpoints for the one this OpenSession request arrived
                // on, so each endpoint's settings apply to the sessions opened through it.
                foreach (var se in OperationContext.Current.Host.Description.Endpoints)
                {
                    // Compares endpoint addresses. If none matches, or the match has no
                    // ConfigDeviceBehavior, the values set by CreateSessionContext stay. The loop
                    // does not break, so with several matches the last one that has the behavior
                    // wins.
                    if (se.Address.Equals(OperationContext.Current.Channel.LocalAddress))
                    {
                        var cdb = se.Behaviors.Find<ConfigDeviceBehavior>();
                        if (cdb != null)
                        {
                            // The device name that OpenDevice passes to PosExplorer.GetDevice.
                            sessionContext.DeviceName = cdb.deviceName;
                            // Copied unchanged, unlike the two timeouts below.
                            sessionContext.ProviderSessionTimeout = cdb.providerSessionTimeout;
                            // Positive values are multiplied by 1000, so 30 becomes 30000, which
                            // PollForUPOSEvent uses as its wait limit. Zero and negative values
                            // pass through unchanged, so -1 stays -1 rather than becoming -1000.
                            sessionContext.EventPollingTimeout = cdb.eventPollingTimeout > 0 ? cdb.eventPollingTimeout * 1000 : cdb.eventPollingTimeout;
                            // Same scaling for how long an event handler in polling mode waits for
                            // SetEventResponse; for example, 5 becomes 5000.
                            sessionContext.EventResponseTimeout = cdb.eventResponseTimeout > 0 ? cdb.eventResponseTimeout * 1000 : cdb.eventResponseTimeout;
                            // Passed to the string conversions in DirectIO, the DirectIO event
                            // handler and PollForUPOSEvent.
                            sessionContext.CodePageConversion = cdb.codePageConversion;
                        }
                    }
                }
                // Registered last, so if anything above throws, no session is added under this ID.
                AddSession(ConsumerID, sessionContext);
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Opens the UPOS device.Opening a device: Creates a device object、registers user callback
        /// for the DirectIOEvent event、registers user callback for ErrorEvent event、registers user callback for
        /// the StatusUpdateEvent event、registers user callback for the DataEvent event.</summary>
        /// <param name="ConsumerID">ID created by the application or GenerateConsumerID method.</param>
        /// <since>1.0.0</since>
        public virtual void OpenDevice(string ConsumerID)
        {
            try
            {
                {
                    // Resolved outside the delegate, so an unknown ConsumerID fails before
                    // PosExplorer is created.
                    ISessionContext sessionContext = GetSessionContext(ConsumerID);
                    // Creation, opening and event hookup all run on the session's worker thread,
                    // the same path the other members use for device access.
                    sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                    {
                        // The device is found by the DeviceName taken from endpoint configuration.
                        Microsoft.PointOfService.PosExplorer posExplorer = new Microsoft.PointOfService.PosExplorer();
                        // PosExplorer looks up the PosKeyboard entry for the configured
                        // DeviceName, and the created instance is cast straight to PosKeyboard.
                        POS_Keyboard_1_4 device = (POS_Keyboard_1_4)posExplorer.CreateInstance(posExplorer.GetDevice(Microsoft.PointOfService.DeviceType.PosKeyboard, sessionContext.DeviceName));
                        // The device is opened before any event handlers are attached.
                        device.Open();
                        // Each device event goes to the session's own handler. DisposeDevice
                        // detaches these same four handlers after closing the device.
                        device.DirectIOEvent += new Microsoft.PointOfService.DirectIOEventHandler(sessionContext.DeviceDirectIOEventHandler);
                        device.ErrorEvent += new Microsoft.PointOfService.DeviceErrorEventHandler(sessionContext.DeviceErrorEventHandler);
                        device.StatusUpdateEvent += new Microsoft.PointOfService.StatusUpdateEventHandler(sessionContext.DeviceStatusUpdateEventHandler);
                        device.DataEvent += new Microsoft.PointOfService.DataEventHandler(sessionContext.DeviceDataEventHandler);
                        // Assigned last. If CreateInstance or Open throws, Device keeps its
                        // earlier value, so with no earlier device the device members keep
                        // answering with the Closed fault.
                        sessionContext.Device = device;
                    }));
                }
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Closes the UPOS device.Closes the physical device and unlocks it so that it may be used by other applications.
        /// Releases the UPOS device object and unregisters the user callbacks for the device events.</summary>
        /// <param name="ConsumerID">ID created by the application or GenerateConsumerID method.</param>
        /// <since>1.0.0</since>
        public virtual void CloseDevice(string ConsumerID)
        {
            try
            {
                {
                    // Resolved outside the delegate, so an unknown ConsumerID fails without
                    // touching the worker thread.
                    ISessionContext sessionContext = GetSessionContext(ConsumerID);
                    sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                    {
                        // DisposeDevice returns early when no device is set or the device is
                        // already Closed, so a second CloseDevice does nothing.
                        DisposeDevice(sessionContext);
                    }));
                }
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Closes a session. Close session connection between UPOS Service Object and UPOS Consumer.</summary>
        /// <param name="ConsumerID">ID created by the application or GenerateConsumerID method.</param>
        /// <since>1.0.0</since>
        public virtual void CloseSession(string ConsumerID)
        {
            try
            {
                // The session must exist; its context is needed to release the device and the
                // session's resources.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Device cleanup and session teardown come before removal. If they throw,
                // RemoveSessionContext is not reached and the session stays registered.
                CloseSessionResources(sessionContext);
                // Removed only after its resources are closed.
                RemoveSessionContext(ConsumerID);
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Clears all device input that has been buffered.</summary>
        /// <param name="ConsumerID">consumer ID.this id usually sets by GenerateConsumerID method.</param>
        /// <since>1.3.0</since>
        public virtual void ClearInput(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                {
                    // Discards input buffered at the device, so GetDataCount afterwards reflects
                    // the emptied buffer.
                    ConcretizationDevice(sessionContext.Device).ClearInput();
                }));
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Checks the health of the UPOS device.</summary>
        /// <param name="ConsumerID">consumer id.ID set by the GenerateConsumerID method.</param>
        /// <param name="Level"><see cref="UnifiedPOS.POSKeyboard.V1_4.HealthCheckLevel"/>type of health check performed.</param>
        /// <since>1.0.0</since>
        public virtual void CheckHealth(string ConsumerID, UnifiedPOS.POSKeyboard.V1_4.HealthCheckLevel Level)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                {
                    // The UPOS HealthCheckLevel is mapped to POS for .NET; for example, UPOS
                    // Interactive becomes Microsoft Interactive. The resulting text can then be
                    // read with GetCheckHealthText.
                    ConcretizationDevice(sessionContext.Device).CheckHealth((Microsoft.PointOfService.HealthCheckLevel)POSKeyboardServiceProviderBehaviorCore.Convert[Level]);
                }));
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Claims exclusive-use of the UPOS device.</summary>
        /// <param name="ConsumerID">id used for identifying the consumer,it is ID set by the GenerateConsumerID method</param>
        /// <param name="Timeout">time out of claiming the device.
        /// 0&lt;=Timeout:the maximum time in milliseconds before the claim fails.
        /// Timeout=FOREVER:The method will not return until the claim is successful.</param>
        /// <since>1.0.0</since>
        public virtual void Claim(string ConsumerID, int Timeout)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                {
                    // Timeout goes to the device unchanged. This request does not return until the
                    // device's Claim returns or throws.
                    ConcretizationDevice(sessionContext.Device).Claim(Timeout);
                }));
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                // A claim that fails with ErrorCode.Timeout reaches the consumer as UPOS
                // ErrorCode.Timeout.
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Sends a device-specific command to the UPOS device.</summary>
        /// <param name="ConsumerID">id used for identifying the consumer,it is ID set by the GenerateConsumerID method.</param>
        /// <param name="Command">The method specific command to be executed.</param>
        /// <param name="Data">Additional data that is used for the command. Configurable.</param>
        /// <param name="Obj">Additional data used for the command. Configurable.</param>
        /// <returns><see cref="UnifiedPOS.POSKeyboard.V1_4.DirectIOData"/>The additional data returned by the command.</returns>
        /// <since>1.0.0</since>
        public virtual UnifiedPOS.POSKeyboard.V1_4.DirectIOData DirectIO(string ConsumerID, int Command, int Data, object Obj)
        {
            try
            {
                // The initial object is replaced by the device's result; it is read after the
                // worker call to build the reply.
                Microsoft.PointOfService.DirectIOData dirData;
                dirData = new Microsoft.PointOfService.DirectIOData();
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                {
                    // Obj must be a string. Any other type makes the cast throw
                    // InvalidCastException, which the second catch logs and re-throws.
                    string paramStr = (string)Obj;
                    // Converts the wire form of Obj into the device's string form according to the
                    // session's IsLegacySO and CodePageConversion settings.
                    string deviceText = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, paramStr);
                    // Command and Data go to the device unchanged.
                    dirData = ConcretizationDevice(sessionContext.Device).DirectIO(Command, Data, deviceText);
                }));
                // The reply applies the inverse conversion to the returned Object, which is also
                // cast to string, so text travels the same way in both directions. Data is copied
                // unchanged.
                return new UnifiedPOS.POSKeyboard.V1_4.DirectIOData
                {
                    Data = dirData.Data,
                    Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)dirData.Object),
                };
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Releases exclusive-use of the UPOS device, making it available to other applications.</summary>
        /// <remarks>Events are frozen while the device is released and the previous FreezeEvents setting is restored afterwards.</remarks>
        /// <param name="ConsumerID">consumer id.ID set by the GenerateConsumerID method.</param>
        /// <since>1.0.0</since>
        public virtual void Release(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                {
                    // Remembers the consumer's freeze setting so it can be restored whether or not
                    // Release succeeds.
                    bool prevFreezeEvents = ConcretizationDevice(sessionContext.Device).FreezeEvents;
                    // Freezing first keeps new events from starting handlers while the device is
                    // released.
                    ConcretizationDevice(sessionContext.Device).FreezeEvents = true;
                    // Then waits for a handler that is already running, which in polling mode may
                    // be waiting on SetEventResponse, before calling the device.
                    WaitForEventHandlerReturned(sessionContext);
                    try
                    {
                        // If Release throws, the temporary-file cleanup on the next line is
                        // skipped, but the finally block still restores the freeze setting.
                        ConcretizationDevice(sessionContext.Device).Release();
                        // Runs only after the device's Release returned normally.
                        DeleteAsyncTemporaryFiles(sessionContext);
                    }
                    finally
                    {
                        // Restores the earlier value; for example, a consumer that had
                        // FreezeEvents false gets false back after Release.
                        ConcretizationDevice(sessionContext.Device).FreezeEvents = prevFreezeEvents;
                    }
                }));
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Resets the specified statistics to defaults.Takes an array of single statistic names and resets all of those statistics.</summary>
        /// <param name="ConsumerID">consumer id.ID set by the GenerateConsumerID method.</param>
        /// <param name="StatisticsBuffer">Statistic buffer</param>
        /// <since>1.0.0</since>
        public virtual void ResetStatistics(string ConsumerID, UnifiedPOS.POSKeyboard.V1_4.StatisticList StatisticsBuffer)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                {
                    // Resolved once inside the delegate and used by every branch of the switch.
                    POS_Keyboard_1_4 device = ConcretizationDevice(sessionContext.Device);
                    // Only the names of the UPOS Statistic entries are used; their values do not
                    // matter for a reset.
                    List<string> names = new List<string>();
                    foreach (Statistic st in StatisticsBuffer)
                    {
                        names.Add(st.Name);
                    }
                    // The count picks the device overload: no names, one name or category, or
                    // several names.
                    switch (names.Count)
                    {
                        // An empty list calls the ResetStatistics overload that takes no
                        // arguments.
                        case 0:
                            device.ResetStatistics();
                            break;
                        // A single name is either a category selector or one statistic name.
                        case 1:
                            string name = names[0];
                            switch (name)
                            {
                                // An empty name selects StatisticCategories.All.
                                case "":
                                    device.ResetStatistics(Microsoft.PointOfService.StatisticCategories.All);
                                    break;
                                // "M_" on its own selects the manufacturer category.
                                case "M_":
                                    device.ResetStatistics(Microsoft.PointOfService.StatisticCategories.Manufacturer);
                                    break;
                                // "U_" on its own selects the UPOS-defined category.
                                case "U_":
                                    device.ResetStatistics(Microsoft.PointOfService.StatisticCategories.Upos);
                                    break;
                                // Any other single name resets just that statistic.
                                default:
                                    device.ResetStatistic(name);
                                    break;
                            }
                            break;
                        // Two or more names go to the array overload, and category selectors are
                        // not interpreted here, so ["M_", "U_"] is passed as two plain names.
                        default:
                            device.ResetStatistics(names.ToArray());
                            break;
                    }
                }));
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Retrieves the specified statistics.Takes an array of single statistic names and returns those statistics.Takes a category of statistics and returns all statistics of that category.</summary>
        /// <param name="ConsumerID">consumer id.ID set by the GenerateConsumerID method.</param>
        /// <param name="StatisticsBuffer">Statistic buffer</param>
        /// <returns>string with requested statistics in UPOS XML format.</returns>
        /// <since>1.0.0</since>
        public virtual string RetrieveStatistics(string ConsumerID, UnifiedPOS.POSKeyboard.V1_4.StatisticList StatisticsBuffer)
        {
            try
            {
                // Receives the device's XML result from whichever overload the switch picks.
                string res = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                {
                    POS_Keyboard_1_4 device = ConcretizationDevice(sessionContext.Device);
                    List<string> names = new List<string>();
                    foreach (Statistic st in StatisticsBuffer)
                    {
                        names.Add(st.Name);
                    }
                    // Same selection rules as ResetStatistics, so the same name list picks the
                    // matching retrieve overload.
                    switch (names.Count)
                    {
                        // No names: the overload without arguments.
                        case 0:
                            res = device.RetrieveStatistics();
                            break;
                        case 1:
                            string name = names[0];
                            switch (name)
                            {
                                // An empty single name retrieves the All category.
                                case "":
                                    res = device.RetrieveStatistics(Microsoft.PointOfService.StatisticCategories.All);
                                    break;
                                case "M_":
                                    res = device.RetrieveStatistics(Microsoft.PointOfService.StatisticCategories.Manufacturer);
                                    break;
                                case "U_":
                                    res = device.RetrieveStatistics(Microsoft.PointOfService.StatisticCategories.Upos);
                                    break;
                                // Any other single name retrieves just that one statistic.
                                default:
                                    res = device.RetrieveStatistic(name);
                                    break;
                            }
                            break;
                        // Several names use the array overload, taken literally.
                        default:
                            res = device.RetrieveStatistics(names.ToArray());
                            break;
                    }
                }));
                // Whatever the device returned, as the UPOS XML text.
                return res;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Updates the specified statistics with the supplied values.</summary>
        /// <param name="ConsumerID">consumer id.ID set by the GenerateConsumerID method.</param>
        /// <param name="StatisticsBuffer">Statistics to be updated with their new values.</param>
        /// <since>1.0.0</since>
        public virtual void UpdateStatistics(string ConsumerID, UnifiedPOS.POSKeyboard.V1_4.StatisticList StatisticsBuffer)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                {
                    POS_Keyboard_1_4 device = ConcretizationDevice(sessionContext.Device);
                    // Unlike reset and retrieve, the values matter here, so each UPOS entry
                    // becomes a POS for .NET Statistic that carries both name and value.
                    var stList = new List<Microsoft.PointOfService.Statistic>();
                    foreach (UnifiedPOS.POSKeyboard.V1_4.Statistic st in StatisticsBuffer)
                    {
                        stList.Add(new Microsoft.PointOfService.Statistic(st.Name, st.Value));
                    }
                    switch (stList.Count)
                    {
                        // An empty list still calls the device, with an empty array, rather than
                        // being skipped.
                        case 0:
                            device.UpdateStatistics(stList.ToArray());
                            break;
                        case 1:
                            Microsoft.PointOfService.Statistic st = stList[0];
                            switch (st.Name)
                            {
                                // A single entry with an empty name applies its value to the All
                                // category.
                                case "":
                                    device.UpdateStatistics(Microsoft.PointOfService.StatisticCategories.All, st.Value);
                                    break;
                                // "M_" applies the single value to the manufacturer category and
                                // "U_" below to the UPOS category.
                                case "M_":
                                    device.UpdateStatistics(Microsoft.PointOfService.StatisticCategories.Manufacturer, st.Value);
                                    break;
                                case "U_":
                                    device.UpdateStatistics(Microsoft.PointOfService.StatisticCategories.Upos, st.Value);
                                    break;
                                // A single named entry updates just that statistic with its value.
                                default:
                                    device.UpdateStatistic(st.Name, st.Value);
                                    break;
                            }
                            break;
                        // Several entries go to the array overload as name-value pairs.
                        default:
                            device.UpdateStatistics(stList.ToArray());
                            break;
                    }
                }));
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Compares the firmware version of the UPOS device to the firmware version of the indicated firmware file.</summary>
        /// <param name="ConsumerID">consumer id.it is usually a ID set by the GenerateConsumerID method.</param>
        /// <param name="FirmwareFileName">URI to a firmware file.</param>
        /// <returns><see cref="UnifiedPOS.POSKeyboard.V1_4.CompareFirmwareResult"/>.The result of the comparison.</returns>
        /// <since>1.0.0</since>
        public virtual UnifiedPOS.POSKeyboard.V1_4.CompareFirmwareResult CompareFirmwareVersion(string ConsumerID, string FirmwareFileName)
        {
            try
            {
                // Unknown is returned if the delegate below never assigns a result.
                UnifiedPOS.POSKeyboard.V1_4.CompareFirmwareResult result = UnifiedPOS.POSKeyboard.V1_4.CompareFirmwareResult.Unknown;
                // The helper supplies a temporary file name for the URI and calls the delegate
                // with it. The boolean argument is true here, while UpdateFirmware passes false.
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName, true, delegate (string tempFileName)
                {
                    // The session is resolved inside the callback, so it is looked up only once
                    // the helper has a file name.
                    ISessionContext sessionContext = GetSessionContext(ConsumerID);
                    sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                    {
                        // The temporary file name is added to the session's list before the device
                        // call, so it is recorded even if the comparison throws.
                        sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                        // Microsoft CompareFirmwareResult maps by name; for example, Newer becomes
                        // UPOS Newer.
                        result = (UnifiedPOS.POSKeyboard.V1_4.CompareFirmwareResult)POSKeyboardServiceProviderBehaviorCore.Convert[ConcretizationDevice(sessionContext.Device).CompareFirmwareVersion(tempFileName)];
                    }));
                });
                // Assigned inside two nested delegates and read here, so both must have run before
                // this line.
                return result;
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Updates the firmware of the device with the indicated firmware file.</summary>
        /// <param name="ConsumerID">consumer ID.this id usually sets by GenerateConsumerID method.</param>
        /// <param name="FirmwareFileName">URI that refer to the firmware file.</param>
        /// <since>1.3.0</since>
        public virtual void UpdateFirmware(string ConsumerID, string FirmwareFileName)
        {
            try
            {
                // Same flow as CompareFirmwareVersion, but the helper's flag is false and there is
                // no result.
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(FirmwareFileName, false, delegate (string tempFileName)
                {
                    ISessionContext sessionContext = GetSessionContext(ConsumerID);
                    sessionContext.DeviceThread.ExecuteOnWorkerThread(new WorkerThreadHolder.TargetMethod(delegate()
                    {
                        // Recorded before the update starts, so a failed update still leaves the
                        // name in the list.
                        sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                        // The device receives the local temporary file name, not the consumer's
                        // URI.
                        ConcretizationDevice(sessionContext.Device).UpdateFirmware(tempFileName);
                    }));
                });
            }
            catch (Microsoft.PointOfService.PosControlException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                UnifiedPOS.POSKeyboard.V1_4.UposException uposException = new UposException();
                uposException.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.Convert[ex.ErrorCode];
                uposException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(uposException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Gets WS-POS version.</summary>
        /// <returns>Version supported by Provider.</returns>
        /// <since>1.0.0</since>
        public virtual UnifiedPOS.POSKeyboard.V1_4.UposVersion GetWSPOSVersion()
        {
            // Needs no session and no device.
            return this._wsposVersion;
        }

#region HandlingforPOS.NETEvent
        /// <summary>Processing at the time of receiving Data Event in PosKeyboard.</summary>
        /// <param name="sender">Object that generates event.</param>
        /// <param name="e">Event ARG.</param>
        /// <since>1.0.0</since>
        protected override void SessionContext_ServiceDataEvent(object sender, Microsoft.PointOfService.DataEventArgs e)
        {
            try
            {
                // The sender is the session context that raised the event, not the device, and all
                // state for this event is read from it.
                ISessionContext sessionContext = sender as ISessionContext;
                // Set while the handler runs and cleared in the finally block. Release and
                // DisposeDevice call WaitForEventHandlerReturned after freezing events.
                sessionContext.UPOSEventHandlingOnGoing = true;
                // A non-null event port means OpenSession received an EndpointAddress, so the
                // event is pushed to the consumer; otherwise it is parked for PollForUPOSEvent.
                if (sessionContext.ConsumerEventPort != null)
                {
                    // The notify loop runs on a new thread that the handler joins, so the handler
                    // does not return until delivery succeeds, gives up, or the session closes.
                    var thread = new System.Threading.Thread(delegate()
                    {
                        // Typed proxy for the consumer's event service, created once per event and
                        // reused across retries.
                        POSKeyboardEvents.V1_4.POSKeyboardEvent eventConsumer = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool retry = false;
                        do
                        {
                            // Cleared at the start of each pass, so only a timeout-type failure
                            // below causes another attempt.
                            retry = false;
                            try
                            {
                                // With request properties set, the consumer gets a
                                // DataContainedEvent carrying their current values instead of a
                                // plain DataEvent.
                                if (sessionContext.EventRequestProperties != null)
                                {
                                    POS_Keyboard_1_4 device = ConcretizationDevice(sessionContext.Device);
                                    Type type = device.GetType();
                                    POSKeyboardEvents.V1_4.ParameterList parameterList = new POSKeyboardEvents.V1_4.ParameterList();
                                    foreach (string propertyName in sessionContext.EventRequestProperties)
                                    {
                                        // SetEventRequestProperties checked each name, and the
                                        // value is read from the device at send time.
                                        object obj = type.GetProperty(propertyName).GetValue(device, null);
                                        parameterList.Add(propertyName, obj);
                                    }
                                    // The source string is the device's ToString(). The response
                                    // carries the consumer's follow-up requests for this event.
                                    POSKeyboardEvents.V1_4.DataContainedEventData response = eventConsumer.DataContainedEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.Status, parameterList);

                                    if (response.CallClearInputProperties)
                                    {
                                    }
                                    if (response.SetDataEventEnabled)
                                    {
                                        // Turns data events back on when the consumer asks for it
                                        // in its response.
                                        device.DataEventEnabled = true;
                                    }
                                }
                                else
                                {
                                    // A plain DataEvent carries only the status, and its return
                                    // value is not used.
                                    eventConsumer.DataEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.Status);
                                }
                            }
                            catch (Exception ex)
                            {
                                // Only TimeoutException and EndpointNotFoundException count as
                                // network trouble worth retrying.
                                if (ex is System.TimeoutException || ex is System.ServiceModel.EndpointNotFoundException)
                                {
                                    retry = true;
                                    // A closed session ends the retry loop; otherwise the same
                                    // notification is sent again right away.
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(System.Reflection.MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        // Leaves the do-while, so the thread ends and Join
                                        // returns.
                                        break;
                                    }
                                    else
                                    {
                                        LogWriteLineMessage(System.Reflection.MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                    }
                                }
                                else
                                {
                                    // Any other exception ends the loop on its first occurrence
                                    // and is not rethrown from the thread.
                                    break;
                                }
                            }
                        } while (retry);
                    });
                    // The notify thread is started for this one event.
                    thread.Start();
                    // Join blocks the thread that raised the event until the consumer call has
                    // finished.
                    thread.Join();
                }
                else
                {
                    // Polling mode: the event is parked in the session for PollForUPOSEvent to
                    // collect.
                    sessionContext.DeviceEventArgs = e;
                    // Wakes a PollForUPOSEvent call that is waiting on DeviceEventHappened.
                    sessionContext.DeviceEventHappened.Signal();
                    // Waits up to EventResponseTimeout for SetEventResponse. If the wait times
                    // out, nothing further is applied.
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        // The consumer's flags are applied only when request properties were set,
                        // which matches the DataContainedEventResponse branch of SetEventResponse
                        // that stores them.
                        if (sessionContext.EventRequestProperties != null)
                        {
                            if (sessionContext.CallClearInputProperties)
                            {
                            }
                            if (sessionContext.SetDataEventEnabled)
                            {
                                // The flag was stored by SetEventResponse from the
                                // DataContainedEventResponse.
                                ConcretizationDevice(sessionContext.Device).DataEventEnabled = true;
                            }
                        }
                    }
                }
            }
            catch (System.ObjectDisposedException ex)
            {
                // Neither catch rethrows, so a failure stays inside the handler and is only
                // logged.
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                //forget
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                //forget
            }
            finally
            {
                // Taken again from sender because the try block's local is out of scope in
                // finally.
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }
        /// <summary>Processing at the time of receiving DirectIO Event in PosKeyboard.</summary>
        /// <remarks>In polling mode the event is passed to the consumer, and the service waits up to EventResponseTimeout for the consumer's response.</remarks>
        /// <param name="sender">Object that generates event.</param>
        /// <param name="e">Object that has arguments on the event</param>
        /// <since>1.0.0</since>

        protected override void SessionContext_ServiceDirectIOEvent(object sender, Microsoft.PointOfService.DirectIOEventArgs e)
        {
            try
            {
                // The sender is the session context, as in the data event handler.
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                // Same split between callback and polling delivery as in the data event handler.
                if (sessionContext.ConsumerEventPort != null)
                {
                    var thread = new System.Threading.Thread(delegate()
                    {
                        POSKeyboardEvents.V1_4.POSKeyboardEvent eventConsumer = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool retry = false;
                        do
                        {
                            retry = false;
                            try
                            {
                                // The device's Object must be a string; it is converted to the
                                // wire form before sending.
                                string paramStr = (string)e.Object;
                                string artsBinary = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, paramStr);
                                // EventNumber and Data go out as they are, and the consumer's
                                // reply may change both of them and the object.
                                POSKeyboardEvents.V1_4.DirectIOData response = eventConsumer.DirectIOEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.EventNumber, e.Data, artsBinary);
                                // Writing back into e gives the device the consumer's answer in
                                // the event arguments once the handler returns.
                                e.Data = response.Data;
                                // The returned object is converted back to the device's string
                                // form with the same session settings.
                                e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)response.Obj);
                            }
                            catch (Exception ex)
                            {
                                if (ex is System.TimeoutException || ex is System.ServiceModel.EndpointNotFoundException)
                                {
                                    retry = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(System.Reflection.MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        // Leaves the loop; e keeps whatever Data and Object it
                                        // held before.
                                        break;
                                    }
                                    else
                                    {
                                        LogWriteLineMessage(System.Reflection.MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        } while (retry);
                    });
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    // Parked for PollForUPOSEvent, which returns it as a DirectIOEvent.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // If the consumer does not answer within EventResponseTimeout, e keeps the
                    // device's original Data and Object.
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        // SetEventResponse stored here the DirectIOData from the consumer's
                        // DirectIOEventResponse.
                        UnifiedPOS.POSKeyboard.V1_4.DirectIOData dd = sessionContext.DeviceEventResponse as UnifiedPOS.POSKeyboard.V1_4.DirectIOData;
                        e.Data = dd.Data;
                        // The reverse of the conversion PollForUPOSEvent applied when it handed
                        // the object out.
                        e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)dd.Obj);
                    }
                }
            }
            catch (System.ObjectDisposedException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                //forget
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                //forget
            }
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>Processing at the time of receiving Error Event in PosKeyboard.</summary>
        /// <param name="sender">Object that generates event.</param>
        /// <param name="e">Event ARG.</param>
        /// <since>1.0.0</since>
        protected override void SessionContext_ServiceErrorEvent(object sender, Microsoft.PointOfService.DeviceErrorEventArgs e)
        {
            try
            {
                // The sender is the session context, as in the other handlers.
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (sessionContext.ConsumerEventPort != null)
                {
                    var thread = new System.Threading.Thread(delegate()
                    {
                        POSKeyboardEvents.V1_4.POSKeyboardEvent eventConsumer = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool retry = false;
                        do
                        {
                            retry = false;
                            try
                            {
                                // ErrorCode, ErrorLocus and ErrorResponse are translated through
                                // EventConvert into the event contract's enums; for example,
                                // Microsoft ErrorResponse.ContinueInput becomes the event
                                // contract's ErrorResponse.Continue.
                                POSKeyboardEvents.V1_4.ErrorResponse response = eventConsumer.ErrorEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, (POSKeyboardEvents.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.EventConvert[e.ErrorCode], e.ErrorCodeExtended, (POSKeyboardEvents.V1_4.ErrorLocus)POSKeyboardServiceProviderBehaviorCore.EventConvert[e.ErrorLocus], (POSKeyboardEvents.V1_4.ErrorResponse)POSKeyboardServiceProviderBehaviorCore.EventConvert[e.ErrorResponse]);
                                // The consumer's chosen response is mapped back and written into
                                // e; for example, the event contract's Retry becomes Microsoft
                                // ErrorResponse.Retry.
                                e.ErrorResponse = (Microsoft.PointOfService.ErrorResponse)POSKeyboardServiceProviderBehaviorCore.EventConvert[response];
                            }
                            catch (Exception ex)
                            {
                                if (ex is System.TimeoutException || ex is System.ServiceModel.EndpointNotFoundException)
                                {
                                    retry = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(System.Reflection.MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        // If the session closed during retries, the response is
                                        // set to Clear before the loop ends.
                                        e.ErrorResponse = Microsoft.PointOfService.ErrorResponse.Clear;
                                        break;
                                    }
                                    else
                                    {
                                        LogWriteLineMessage(System.Reflection.MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                    }
                                }
                                else
                                {
                                    // Other failures leave e.ErrorResponse at whatever value the
                                    // device supplied.
                                    break;
                                }
                            }
                        } while (retry);
                    });
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    // Parked for PollForUPOSEvent, which returns it as an ErrorEvent with the
                    // mapped fields.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        // SetEventResponse stored the UPOS ErrorResponse from the consumer's
                        // ErrorEventResponse. EventConvert has entries for this enum type too; for
                        // example, UPOS Continue maps to Microsoft ContinueInput.
                        var response = (UnifiedPOS.POSKeyboard.V1_4.ErrorResponse)sessionContext.DeviceEventResponse;
                        e.ErrorResponse = (Microsoft.PointOfService.ErrorResponse)POSKeyboardServiceProviderBehaviorCore.EventConvert[response];
                    }
                    else
                    {
                        // No answer within EventResponseTimeout also means Clear.
                        e.ErrorResponse = Microsoft.PointOfService.ErrorResponse.Clear;
                    }
                }
            }
            catch (System.ObjectDisposedException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                //forget
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                //forget
            }
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>Processing at the time of receiving Output Complete Event in PosKeyboard.</summary>
        /// <param name="sender">Object that generates event.</param>
        /// <param name="e">Event ARG.</param>
        /// <since>1.0.0</since>
        protected override void SessionContext_ServiceOutputCompleteEvent(object sender, Microsoft.PointOfService.OutputCompleteEventArgs e)
        {
            try
            {
                // The sender is the session context, as in the other handlers.
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (sessionContext.ConsumerEventPort != null)
                {
                    var thread = new System.Threading.Thread(delegate()
                    {
                        POSKeyboardEvents.V1_4.POSKeyboardEvent eventConsumer = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool retry = false;
                        do
                        {
                            try
                            {
                            }
                            catch (Exception ex)
                            {
                                if (ex is System.TimeoutException || ex is System.ServiceModel.EndpointNotFoundException)
                                {
                                    retry = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(System.Reflection.MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    else
                                    {
                                        LogWriteLineMessage(System.Reflection.MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        } while (retry);
                    });
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    // Parked for PollForUPOSEvent, which answers an output complete event with an
                    // empty POSKeyboardEvent.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // This event carries no reply, so the wait result is not checked; the wait
                    // only holds the handler until SetEventResponse or the timeout.
                    sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
                }
            }
            catch (System.ObjectDisposedException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                //forget
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                //forget
            }
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>Processing at the time of receiving Status Update Event in PosKeyboard.</summary>
        /// <param name="sender">Object that generates event.</param>
        /// <param name="e">Event ARG.</param>
        /// <since>1.0.0</since>
        protected override void SessionContext_ServiceStatusUpdateEvent(object sender, Microsoft.PointOfService.StatusUpdateEventArgs e)
        {
            try
            {
                // The sender is the session context, as in the other handlers.
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (sessionContext.ConsumerEventPort != null)
                {
                    var thread = new System.Threading.Thread(delegate()
                    {
                        POSKeyboardEvents.V1_4.POSKeyboardEvent eventConsumer = ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool retry = false;
                        do
                        {
                            retry = false;
                            try
                            {
                                // Status only, with no reply expected and no return value.
                                eventConsumer.StatusUpdateEvent(sessionContext.ConsumerID, sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.Status);
                            }
                            catch (Exception ex)
                            {
                                if (ex is System.TimeoutException || ex is System.ServiceModel.EndpointNotFoundException)
                                {
                                    retry = true;
                                    if (sessionContext.IsClosed)
                                    {
                                        LogWriteLineMessage(System.Reflection.MethodBase.GetCurrentMethod(), "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    else
                                    {
                                        LogWriteLineMessage(System.Reflection.MethodBase.GetCurrentMethod(), "Network timeout when event notify, then retry.");
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        } while (retry);
                    });
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    // Parked for PollForUPOSEvent, which returns it as a StatusUpdateEvent.
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();
                    // As with output complete, the wait result is ignored. For this event type,
                    // SetEventResponse only checks the EventID.
                    sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout);
                }
            }
            catch (System.ObjectDisposedException ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                //forget
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                //forget
            }
            finally
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }
#endregion
        /// <summary>Waits for the next device event in polling mode and returns it as a UPOS event.</summary>
        /// <remarks>The event generated by the POS for .NET device is converted to the UPOS event type.</remarks>
        /// <param name="ConsumerID">id used for identifying the consumer, it is ID set by the GenerateConsumerID method.</param>
        /// <returns><see cref="UnifiedPOS.POSKeyboard.V1_4.POSKeyboardEvent"/>the converted event, or null on timeout or when another poll call aborted this one.</returns>
        /// <since>1.0.0</since>
        public virtual UnifiedPOS.POSKeyboard.V1_4.POSKeyboardEvent PollForUPOSEvent(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Polling is allowed only for sessions opened without an event endpoint.
                if (sessionContext.ConsumerEventPort != null)
                {
                    throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(
new UnifiedPOS.POSKeyboard.V1_4.UposException { ErrorCode = UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Illegal },
"bi-direction mode.", new FaultCode("Server"));
                }
                // The lock lets one caller at a time test IsPollingNow and, if a poll is running,
                // ask it to give up and wait for it to finish.
                lock (sessionContext)
                {
                    if (sessionContext.IsPollingNow)
                    {
                        // This signal is meant to end the running poll's WaitForAny at index 1,
                        // which makes that poll return null.
                        sessionContext.OtherPollForUPOSEventCalled.Signal();
                        // Waits up to EventPollingTimeout for the previous poll's finally block to
                        // signal. The result is not checked, so this poll goes on either way.
                        sessionContext.PreviousPollForUPOSEventEnded.Wait(sessionContext.EventPollingTimeout);
                    }
                }
                // Set after the lock is left, once any takeover has been handled.
                sessionContext.IsPollingNow = true;
                // Order matters: index 0 is a device event and index 1 is a takeover by another
                // poll, and the checks below rely on these positions.
                IEventWait[] waitEvents = new IEventWait[2];
                waitEvents[0] = sessionContext.DeviceEventHappened;
                waitEvents[1] = sessionContext.OtherPollForUPOSEventCalled;
                // Blocks until a device handler signals, another poll signals, or
                // EventPollingTimeout passes.
                int waitedEventIndex = sessionContext.DeviceEventHappened.WaitForAny(waitEvents, sessionContext.EventPollingTimeout);
                try
                {
                    // Any index other than 0 means there is no device event to report.
                    if (waitedEventIndex != 0)
                    {
                        LogWriteLineMessage(System.Reflection.MethodBase.GetCurrentMethod(), "PollForUPOSEvent aborted by timeout or other PollForUPOSEvent call.");
                        // null is the answer for both a timeout and a takeover.
                        return null;
                    }
                    // DeviceEventArgs holds whichever event a handler parked last, and its runtime
                    // type decides the shape of the reply.
                    if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DirectIOEventArgs)
                    {
                        Microsoft.PointOfService.DirectIOEventArgs e = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DirectIOEventArgs;
                        UnifiedPOS.POSKeyboard.V1_4.POSKeyboardEvent eventResult = new UnifiedPOS.POSKeyboard.V1_4.POSKeyboardEvent();
                        eventResult.DirectIOEvent = new UnifiedPOS.POSKeyboard.V1_4.DirectIOEvent();
                        // Source is the device's ToString(), the same as in the callback path.
                        eventResult.DirectIOEvent.Source = sessionContext.Device.ToString();
                        eventResult.DirectIOEvent.EventID = e.EventId;
                        eventResult.DirectIOEvent.TimeStamp = e.TimeStamp;
                        eventResult.DirectIOEvent.EventNumber = e.EventNumber;
                        eventResult.DirectIOEvent.Data = e.Data;
                        // Obj is converted to the wire form with the session's conversion
                        // settings, as in the callback path.
                        eventResult.DirectIOEvent.Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO, sessionContext.CodePageConversion, (string)e.Object);
                        return eventResult;
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DataEventArgs)
                    {
                        Microsoft.PointOfService.DataEventArgs e = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DataEventArgs;
                        UnifiedPOS.POSKeyboard.V1_4.POSKeyboardEvent eventResult = new UnifiedPOS.POSKeyboard.V1_4.POSKeyboardEvent();
                        // Without request properties a plain DataEvent is returned; with them, a
                        // DataContainedEvent carries the listed property values.
                        if (sessionContext.EventRequestProperties == null)
                        {
                            eventResult.DataEvent = new UnifiedPOS.POSKeyboard.V1_4.DataEvent();
                            eventResult.DataEvent.Source = sessionContext.Device.ToString();
                            eventResult.DataEvent.EventID = e.EventId;
                            eventResult.DataEvent.TimeStamp = e.TimeStamp;
                            eventResult.DataEvent.Status = e.Status;
                        }
                        else
                        {
                            // Property values are read here at poll time, not when the event was
                            // raised.
                            POS_Keyboard_1_4 device = ConcretizationDevice(sessionContext.Device);
                            Type type = device.GetType();
                            UnifiedPOS.POSKeyboard.V1_4.ParameterList parameterList = new UnifiedPOS.POSKeyboard.V1_4.ParameterList();
                            foreach (string propertyName in sessionContext.EventRequestProperties)
                            {
                                // Each name was checked against the device type when
                                // SetEventRequestProperties stored it.
                                object obj = type.GetProperty(propertyName).GetValue(device, null);
                                parameterList.Add(propertyName, obj);
                            }
                            eventResult.DataContainedEvent = new UnifiedPOS.POSKeyboard.V1_4.DataContainedEvent();
                            eventResult.DataContainedEvent.Source = sessionContext.Device.ToString();
                            eventResult.DataContainedEvent.EventID = e.EventId;
                            eventResult.DataContainedEvent.TimeStamp = e.TimeStamp;
                            eventResult.DataContainedEvent.Status = e.Status;
                            // The same parameter list shape that the callback path sends with
                            // DataContainedEvent.
                            eventResult.DataContainedEvent.Parameters = parameterList;
                        }
                        return eventResult;
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.DeviceErrorEventArgs)
                    {
                        Microsoft.PointOfService.DeviceErrorEventArgs e = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DeviceErrorEventArgs;
                        UnifiedPOS.POSKeyboard.V1_4.POSKeyboardEvent eventResult = new UnifiedPOS.POSKeyboard.V1_4.POSKeyboardEvent();
                        eventResult.ErrorEvent = new UnifiedPOS.POSKeyboard.V1_4.ErrorEvent();
                        eventResult.ErrorEvent.Source = sessionContext.Device.ToString();
                        eventResult.ErrorEvent.EventID = e.EventId;
                        eventResult.ErrorEvent.TimeStamp = e.TimeStamp;
                        // Error fields go through EventConvert into the event contract's enums,
                        // and the boxed result is then cast to the POSKeyboard contract's enum of
                        // the same name.
                        eventResult.ErrorEvent.ErrorCode = (UnifiedPOS.POSKeyboard.V1_4.ErrorCode)POSKeyboardServiceProviderBehaviorCore.EventConvert[e.ErrorCode];
                        eventResult.ErrorEvent.ErrorCodeExtended = e.ErrorCodeExtended;
                        eventResult.ErrorEvent.ErrorLocus = (UnifiedPOS.POSKeyboard.V1_4.ErrorLocus)POSKeyboardServiceProviderBehaviorCore.EventConvert[e.ErrorLocus];
                        // The device's default response is reported, and the consumer may change
                        // it through SetEventResponse.
                        eventResult.ErrorEvent.ErrorResponse = (UnifiedPOS.POSKeyboard.V1_4.ErrorResponse)POSKeyboardServiceProviderBehaviorCore.EventConvert[e.ErrorResponse];
                        return eventResult;
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.OutputCompleteEventArgs)
                    {
                        // This contract has no fields for output complete, so an empty event
                        // object is returned.
                        return new UnifiedPOS.POSKeyboard.V1_4.POSKeyboardEvent();
                    }
                    else if (sessionContext.DeviceEventArgs is Microsoft.PointOfService.StatusUpdateEventArgs)
                    {
                        // Status is copied unchanged; no table is involved.
                        Microsoft.PointOfService.StatusUpdateEventArgs e = sessionContext.DeviceEventArgs as Microsoft.PointOfService.StatusUpdateEventArgs;
                        UnifiedPOS.POSKeyboard.V1_4.POSKeyboardEvent eventResult = new UnifiedPOS.POSKeyboard.V1_4.POSKeyboardEvent();
                        eventResult.StatusUpdateEvent = new UnifiedPOS.POSKeyboard.V1_4.StatusUpdateEvent();
                        eventResult.StatusUpdateEvent.Source = sessionContext.Device.ToString();
                        eventResult.StatusUpdateEvent.EventID = e.EventId;
                        eventResult.StatusUpdateEvent.TimeStamp = e.TimeStamp;
                        eventResult.StatusUpdateEvent.Status = e.Status;
                        return eventResult;
                    }
                    else
                    {
                        // Any other parked type, or no parked event at all, produces a Failure
                        // fault.
                        throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(
                        new UnifiedPOS.POSKeyboard.V1_4.UposException { ErrorCode = UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Failure },
                        "Invalid Device Event type.", new FaultCode("Server"));
                    }
                }
                finally
                {
                    // The polling flag is always cleared. The ended signal is raised when this
                    // poll was aborted by another poll, or when another poll signalled after this
                    // one had already woken, because that poll is the one waiting for it. Wait(0)
                    // also clears that takeover signal.
                    sessionContext.IsPollingNow = false;
                    if (waitedEventIndex == 1 || sessionContext.OtherPollForUPOSEventCalled.Wait(0))
                    {
                        sessionContext.PreviousPollForUPOSEventEnded.Signal();
                    }
                }
            }
            catch (Exception ex)
            {
                // Faults raised above, including the Illegal and Failure ones, are logged and
                // re-thrown unchanged.
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>Passes the consumer's response to the most recent polled event back to the device event handling.</summary>
        /// <param name="ConsumerID">id used for identifying the consumer, it is ID set by the GenerateConsumerID method.</param>
        /// <param name="Response"><see cref="UnifiedPOS.POSKeyboard.V1_4.POSKeyboardEventResponse"/>response to the event returned by PollForUPOSEvent.</param>
        /// <since>1.0.0</since>
        public virtual void SetEventResponse(string ConsumerID, UnifiedPOS.POSKeyboard.V1_4.POSKeyboardEventResponse Response)
        {
            try
            {
                // The session must exist; the parked event and the wait handles live on it.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Responses only make sense in polling mode, where a handler waits for them.
                if (sessionContext.ConsumerEventPort != null)
                {
                    throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(
new UnifiedPOS.POSKeyboard.V1_4.UposException { ErrorCode = UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Illegal },
"bi-direction mode.", new FaultCode("Server"));
                }
                // The response members are checked in this order and the first non-null one is
                // used; a response with several members set is handled by the first in this chain.
                if (Response.DirectIOEventResponse != null)
                {
                    // The parked event must have the matching type, otherwise the call is Illegal.
                    Microsoft.PointOfService.DirectIOEventArgs e = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DirectIOEventArgs;
                    if (e == null)
                    {
                        throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(
                        new UnifiedPOS.POSKeyboard.V1_4.UposException { ErrorCode = UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Illegal },
                        "Invalid Operation.", new FaultCode("Server"));
                    }
                    // The EventID must match the parked event. For example, a reply for event 11
                    // while event 12 is parked is rejected, and the handler keeps waiting until
                    // its timeout.
                    if (Response.DirectIOEventResponse.EventID != e.EventId)
                    {
                        throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(
                        new UnifiedPOS.POSKeyboard.V1_4.UposException { ErrorCode = UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Illegal },
                        "Invalid EventID.", new FaultCode("Server"));
                    }
                    // Stored for SessionContext_ServiceDirectIOEvent to copy into the device's
                    // event arguments.
                    sessionContext.DeviceEventResponse = Response.DirectIOEventResponse.DirectIOData;
                }
                else if (Response.DataEventResponse != null)
                {
                    // A plain DataEvent response is only validated; nothing from it is stored.
                    Microsoft.PointOfService.DataEventArgs e = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DataEventArgs;
                    if (e == null)
                    {
                        throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(
                        new UnifiedPOS.POSKeyboard.V1_4.UposException { ErrorCode = UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Illegal },
                        "Invalid Operation.", new FaultCode("Server"));
                    }
                    if (Response.DataEventResponse.EventID != e.EventId)
                    {
                        throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(
                        new UnifiedPOS.POSKeyboard.V1_4.UposException { ErrorCode = UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Illegal },
                        "Invalid EventID.", new FaultCode("Server"));
                    }
                }
                else if (Response.DataContainedEventResponse != null)
                {
                    // DataContainedEvent responses are also checked against a DataEventArgs,
                    // because both event shapes come from the same device data event.
                    Microsoft.PointOfService.DataEventArgs e = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DataEventArgs;
                    if (e == null)
                    {
                        throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(
                        new UnifiedPOS.POSKeyboard.V1_4.UposException { ErrorCode = UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Illegal },
                        "Invalid Operation.", new FaultCode("Server"));
                    }
                    if (Response.DataContainedEventResponse.EventID != e.EventId)
                    {
                        throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(
                        new UnifiedPOS.POSKeyboard.V1_4.UposException { ErrorCode = UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Illegal },
                        "Invalid EventID.", new FaultCode("Server"));
                    }
                    // Both flags are read by the data event handler after its wait succeeds.
                    sessionContext.CallClearInputProperties = Response.DataContainedEventResponse.CallClearInputProperties;
                    sessionContext.SetDataEventEnabled = Response.DataContainedEventResponse.SetDataEventEnabled;
                }
                else if (Response.ErrorEventResponse != null)
                {
                    // Error responses must answer a parked DeviceErrorEventArgs.
                    Microsoft.PointOfService.DeviceErrorEventArgs e = sessionContext.DeviceEventArgs as Microsoft.PointOfService.DeviceErrorEventArgs;
                    if (e == null)
                    {
                        throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(
                        new UnifiedPOS.POSKeyboard.V1_4.UposException { ErrorCode = UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Illegal },
                        "Invalid Operation.", new FaultCode("Server"));
                    }
                    if (Response.ErrorEventResponse.EventID != e.EventId)
                    {
                        throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(
                        new UnifiedPOS.POSKeyboard.V1_4.UposException { ErrorCode = UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Illegal },
                        "Invalid EventID.", new FaultCode("Server"));
                    }
                    // The chosen UPOS ErrorResponse, which the error handler converts through
                    // EventConvert.
                    sessionContext.DeviceEventResponse = Response.ErrorEventResponse.ErrorResponse;
                }
                else if (Response.StatusUpdateEventResponse != null)
                {
                    // Status updates, like plain data events, only need a matching EventID.
                    Microsoft.PointOfService.StatusUpdateEventArgs e = sessionContext.DeviceEventArgs as Microsoft.PointOfService.StatusUpdateEventArgs;
                    if (e == null)
                    {
                        throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(
                        new UnifiedPOS.POSKeyboard.V1_4.UposException { ErrorCode = UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Illegal },
                        "Invalid Operation.", new FaultCode("Server"));
                    }
                    if (Response.StatusUpdateEventResponse.EventID != e.EventId)
                    {
                        throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(
                        new UnifiedPOS.POSKeyboard.V1_4.UposException { ErrorCode = UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Illegal },
                        "Invalid EventID.", new FaultCode("Server"));
                    }
                }
                else
                {
                    // A response with no member set is rejected.
                    throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(
                    new UnifiedPOS.POSKeyboard.V1_4.UposException { ErrorCode = UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Illegal },
                    "Invalid EventResponse argument.", new FaultCode("Server"));
                }
                // Reached only after validation succeeds, and it releases the waiting event
                // handler.
                sessionContext.SetEventResponseCalled.Signal();
            }
            catch (Exception ex)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// IDisposable's method
        /// </summary>
        public override void Dispose()
        {
            // This class adds no cleanup of its own to base.Dispose.
            base.Dispose();
        }
#region private method
        /// <summary>
        /// Validate sessionID
        /// </summary>
        /// <param name="consumerID">checkingconsumer ID</param>
        /// <param name="throwWhenExistId">while checking
        /// if this argument is true, no exists is correct
        /// if this argument is false, exists is correct
        /// </param>
        protected override void ValidateSessionID(string consumerID, bool throwWhenExistId)
        {
            // The format check through IsValidSessionID comes first, whether or not a session
            // exists.
            if (!IsValidSessionID(consumerID))
            {
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(
                    new UnifiedPOS.POSKeyboard.V1_4.UposException { ErrorCode = UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Illegal },
                    "Invalid sessionID.", new FaultCode("Server"));
            }
            // throwWhenExistId selects the rule. true rejects an ID that already has a session
            // ("Duplicated sessionID"); false rejects one that has none ("Not Active sessionID").
            // All three failures use ErrorCode.Illegal.
            if (throwWhenExistId)
            {
                if (IsExistSession(consumerID))
                {
                    throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(
                            new UnifiedPOS.POSKeyboard.V1_4.UposException { ErrorCode = UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Illegal },
                            "Duplicated sessionID.", new FaultCode("Server"));
                }
            }
            else
            {
                if (!IsExistSession(consumerID))
                {
                    throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(
                            new UnifiedPOS.POSKeyboard.V1_4.UposException { ErrorCode = UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Illegal },
                            "Not Active sessionID.", new FaultCode("Server"));
                }
            }
        }
        /// <summary>
        /// close all the session resource
        /// occurring when close the session
        /// </summary>
        /// <param name="sessionContext">session resource context</param>
        protected override void CloseSessionResources(ISessionContext sessionContext)
        {
            // The device goes first, so its events are frozen and a running handler has finished
            // before the session's event wiring is torn down.
            DisposeDevice(sessionContext);
            // The new delegates for the same methods compare equal to the ones OpenSession added,
            // because delegate equality is by target and method.
            CloseSessionBase(sessionContext,
                null,
                new EventHandler<Microsoft.PointOfService.DirectIOEventArgs>(SessionContext_ServiceDirectIOEvent),
                new EventHandler<Microsoft.PointOfService.DeviceErrorEventArgs>(SessionContext_ServiceErrorEvent),
                new EventHandler<Microsoft.PointOfService.OutputCompleteEventArgs>(SessionContext_ServiceOutputCompleteEvent),
                new EventHandler<Microsoft.PointOfService.StatusUpdateEventArgs>(SessionContext_ServiceStatusUpdateEvent)
                );
        }
        /// <summary>
        /// occurring when close device
        /// </summary>
        /// <param name="sessionContext">session resource context</param>
        protected virtual void DisposeDevice(ISessionContext sessionContext)
        {
            // No device means nothing to do, so CloseDevice followed by CloseSession does not
            // close the device twice.
            if (sessionContext.Device == null) return;
            POS_Keyboard_1_4 device = ConcretizationDevice(sessionContext.Device);
            // A device already in Closed state is left untouched.
            if (device.State == Microsoft.PointOfService.ControlState.Closed) return;
            // Freeze, wait, close: new events stop, a running handler finishes, then the device
            // closes.
            device.FreezeEvents = true;
            WaitForEventHandlerReturned(sessionContext);
            // Closed before the handlers are detached.
            device.Close();
            // Removing a new delegate works because it compares equal to the one OpenDevice added
            // for the same session method.
            device.DirectIOEvent -= new Microsoft.PointOfService.DirectIOEventHandler(sessionContext.DeviceDirectIOEventHandler);
            device.ErrorEvent -= new Microsoft.PointOfService.DeviceErrorEventHandler(sessionContext.DeviceErrorEventHandler);
            device.StatusUpdateEvent -= new Microsoft.PointOfService.StatusUpdateEventHandler(sessionContext.DeviceStatusUpdateEventHandler);
            device.DataEvent -= new Microsoft.PointOfService.DataEventHandler(sessionContext.DeviceDataEventHandler);
            // With Device cleared, later device members answer with the Closed fault from
            // ConcretizationDevice.
            sessionContext.Device = null;
            // Runs after the device reference is cleared, as the last step.
            DeleteAsyncTemporaryFiles(sessionContext);
        }
        /// <summary>
        /// cast the POS device to PosKeyboard instance.
        /// </summary>
        /// <returns>PosKeyboard device instance．</returns>
        /// <param name="device">POS．device instance for concretization convert.</param>
        protected virtual POS_Keyboard_1_4 ConcretizationDevice(Microsoft.PointOfService.PosDevice device)
        {
            // A session without an open device is reported as UPOS Closed.
            if (device == null)
            {
                throw new System.ServiceModel.FaultException<UnifiedPOS.POSKeyboard.V1_4.UposException>(
                                new UnifiedPOS.POSKeyboard.V1_4.UposException { ErrorCode = UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Closed },
                                "Closed",
                                new FaultCode("Server"));
            }
            // The as cast yields null for a device that is not a PosKeyboard.
            return device as POS_Keyboard_1_4;
        }
        /// <summary>
        /// cast the consumer event port to POSKeyboardEvent instance.
        /// </summary>
        /// <returns>POSKeyboardEvent instance.</returns>
        /// <param name="deviceEvent">consumer event port.</param>
        protected virtual UnifiedPOS.POSKeyboardEvents.V1_4.POSKeyboardEvent ConcretizationConsumerEventPort(object deviceEvent)
        {
            // The session stores the event port untyped, and the as cast yields null for any other
            // type.
            return deviceEvent as UnifiedPOS.POSKeyboardEvents.V1_4.POSKeyboardEvent;
        }
#endregion

#region static field
        /// <summary>Convert table between POS for .NET enumeration types and UPOS enumeration types.</summary>
        protected static System.Collections.Generic.Dictionary<System.Enum, System.Enum> Convert = new System.Collections.Generic.Dictionary<System.Enum, System.Enum> { 
            //POS.NET->UPOS
            {Microsoft.PointOfService.PowerReporting.Advanced,UnifiedPOS.POSKeyboard.V1_4.PowerReporting.Advanced},
            {Microsoft.PointOfService.PowerReporting.None,UnifiedPOS.POSKeyboard.V1_4.PowerReporting.None},
            {Microsoft.PointOfService.PowerReporting.Standard,UnifiedPOS.POSKeyboard.V1_4.PowerReporting.Standard },
            //UPOS->POS.NET
            {UnifiedPOS.POSKeyboard.V1_4.PowerReporting.Advanced,Microsoft.PointOfService.PowerReporting.Advanced},
            {UnifiedPOS.POSKeyboard.V1_4.PowerReporting.None,Microsoft.PointOfService.PowerReporting.None},
            {UnifiedPOS.POSKeyboard.V1_4.PowerReporting.Standard,Microsoft.PointOfService.PowerReporting.Standard },
            //POS.NET->UPOS
            {Microsoft.PointOfService.PowerNotification.Disabled,UnifiedPOS.POSKeyboard.V1_4.PowerNotification.Disabled},
            {Microsoft.PointOfService.PowerNotification.Enabled,UnifiedPOS.POSKeyboard.V1_4.PowerNotification.Enabled},
            //UPOS->POS.NET
            {UnifiedPOS.POSKeyboard.V1_4.PowerNotification.Disabled,Microsoft.PointOfService.PowerNotification.Disabled},
            {UnifiedPOS.POSKeyboard.V1_4.PowerNotification.Enabled,Microsoft.PointOfService.PowerNotification.Enabled},
            //POS.NET->UPOS
            {Microsoft.PointOfService.PowerState.Off,UnifiedPOS.POSKeyboard.V1_4.PowerState.Off},
            {Microsoft.PointOfService.PowerState.Offline,UnifiedPOS.POSKeyboard.V1_4.PowerState.Offline},
            {Microsoft.PointOfService.PowerState.OffOffline,UnifiedPOS.POSKeyboard.V1_4.PowerState.OffOffline},
            {Microsoft.PointOfService.PowerState.Online,UnifiedPOS.POSKeyboard.V1_4.PowerState.Online},
            {Microsoft.PointOfService.PowerState.Unknown,UnifiedPOS.POSKeyboard.V1_4.PowerState.Unknown},
            //UPOS->POS.NET
            {UnifiedPOS.POSKeyboard.V1_4.PowerState.Off,Microsoft.PointOfService.PowerState.Off},
            {UnifiedPOS.POSKeyboard.V1_4.PowerState.Offline,Microsoft.PointOfService.PowerState.Offline},
            {UnifiedPOS.POSKeyboard.V1_4.PowerState.OffOffline,Microsoft.PointOfService.PowerState.OffOffline},
            {UnifiedPOS.POSKeyboard.V1_4.PowerState.Online,Microsoft.PointOfService.PowerState.Online},
            {UnifiedPOS.POSKeyboard.V1_4.PowerState.Unknown,Microsoft.PointOfService.PowerState.Unknown},
            //POS.NET->UPOS
            {Microsoft.PointOfService.ControlState.Busy,UnifiedPOS.POSKeyboard.V1_4.ControlState.Busy},
            {Microsoft.PointOfService.ControlState.Closed,UnifiedPOS.POSKeyboard.V1_4.ControlState.Closed},
            {Microsoft.PointOfService.ControlState.Error,UnifiedPOS.POSKeyboard.V1_4.ControlState.Error},
            {Microsoft.PointOfService.ControlState.Idle,UnifiedPOS.POSKeyboard.V1_4.ControlState.Idle},
            //UPOS->POS.NET
            {UnifiedPOS.POSKeyboard.V1_4.ControlState.Busy,Microsoft.PointOfService.ControlState.Busy},
            {UnifiedPOS.POSKeyboard.V1_4.ControlState.Closed,Microsoft.PointOfService.ControlState.Closed},
            {UnifiedPOS.POSKeyboard.V1_4.ControlState.Error,Microsoft.PointOfService.ControlState.Error},
            {UnifiedPOS.POSKeyboard.V1_4.ControlState.Idle,Microsoft.PointOfService.ControlState.Idle},
            //POS.NET->UPOS
            {Microsoft.PointOfService.HealthCheckLevel.External,UnifiedPOS.POSKeyboard.V1_4.HealthCheckLevel.External},
            {Microsoft.PointOfService.HealthCheckLevel.Interactive,UnifiedPOS.POSKeyboard.V1_4.HealthCheckLevel.Interactive},
            {Microsoft.PointOfService.HealthCheckLevel.Internal,UnifiedPOS.POSKeyboard.V1_4.HealthCheckLevel.Internal},
            //UPOS->POS.NET
            {UnifiedPOS.POSKeyboard.V1_4.HealthCheckLevel.External,Microsoft.PointOfService.HealthCheckLevel.External},
            {UnifiedPOS.POSKeyboard.V1_4.HealthCheckLevel.Interactive,Microsoft.PointOfService.HealthCheckLevel.Interactive},
            {UnifiedPOS.POSKeyboard.V1_4.HealthCheckLevel.Internal,Microsoft.PointOfService.HealthCheckLevel.Internal},
            //POS.NET->UPOS
            {Microsoft.PointOfService.CompareFirmwareResult.Different,UnifiedPOS.POSKeyboard.V1_4.CompareFirmwareResult.Different},
            {Microsoft.PointOfService.CompareFirmwareResult.Newer,UnifiedPOS.POSKeyboard.V1_4.CompareFirmwareResult.Newer},
            {Microsoft.PointOfService.CompareFirmwareResult.Older,UnifiedPOS.POSKeyboard.V1_4.CompareFirmwareResult.Older},
            {Microsoft.PointOfService.CompareFirmwareResult.Same,UnifiedPOS.POSKeyboard.V1_4.CompareFirmwareResult.Same},
            {Microsoft.PointOfService.CompareFirmwareResult.Unknown,UnifiedPOS.POSKeyboard.V1_4.CompareFirmwareResult.Unknown},
            //UPOS->POS.NET
            {UnifiedPOS.POSKeyboard.V1_4.CompareFirmwareResult.Different,Microsoft.PointOfService.CompareFirmwareResult.Different},
            {UnifiedPOS.POSKeyboard.V1_4.CompareFirmwareResult.Newer,Microsoft.PointOfService.CompareFirmwareResult.Newer},
            {UnifiedPOS.POSKeyboard.V1_4.CompareFirmwareResult.Older,Microsoft.PointOfService.CompareFirmwareResult.Older},
            {UnifiedPOS.POSKeyboard.V1_4.CompareFirmwareResult.Same,Microsoft.PointOfService.CompareFirmwareResult.Same},
            {UnifiedPOS.POSKeyboard.V1_4.CompareFirmwareResult.Unknown,Microsoft.PointOfService.CompareFirmwareResult.Unknown},
            //POS.NET->UPOS
            {Microsoft.PointOfService.ErrorCode.Busy,UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Busy},
            {Microsoft.PointOfService.ErrorCode.Claimed,UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Claimed},
            {Microsoft.PointOfService.ErrorCode.Closed,UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Closed},
            {Microsoft.PointOfService.ErrorCode.Deprecated,UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Deprecated},
            {Microsoft.PointOfService.ErrorCode.Disabled,UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Disabled},
            {Microsoft.PointOfService.ErrorCode.Exists,UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Exists},
            {Microsoft.PointOfService.ErrorCode.Extended,UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Extended},
            {Microsoft.PointOfService.ErrorCode.Failure,UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Failure},
            {Microsoft.PointOfService.ErrorCode.Illegal,UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Illegal},
            {Microsoft.PointOfService.ErrorCode.NoExist,UnifiedPOS.POSKeyboard.V1_4.ErrorCode.NoExist},
            {Microsoft.PointOfService.ErrorCode.NoHardware,UnifiedPOS.POSKeyboard.V1_4.ErrorCode.NoHardware},
            {Microsoft.PointOfService.ErrorCode.NoService,UnifiedPOS.POSKeyboard.V1_4.ErrorCode.NoService},
            {Microsoft.PointOfService.ErrorCode.NotClaimed,UnifiedPOS.POSKeyboard.V1_4.ErrorCode.NotClaimed},
            {Microsoft.PointOfService.ErrorCode.Offline,UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Offline},
            {Microsoft.PointOfService.ErrorCode.Timeout,UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Timeout},
            //UPOS->POS.NET
            {UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Busy,Microsoft.PointOfService.ErrorCode.Busy},
            {UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Claimed,Microsoft.PointOfService.ErrorCode.Claimed},
            {UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Closed,Microsoft.PointOfService.ErrorCode.Closed},
            {UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Deprecated,Microsoft.PointOfService.ErrorCode.Deprecated},
            {UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Disabled,Microsoft.PointOfService.ErrorCode.Disabled},
            {UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Exists,Microsoft.PointOfService.ErrorCode.Exists},
            {UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Extended,Microsoft.PointOfService.ErrorCode.Extended},
            {UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Failure,Microsoft.PointOfService.ErrorCode.Failure},
            {UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Illegal,Microsoft.PointOfService.ErrorCode.Illegal},
            {UnifiedPOS.POSKeyboard.V1_4.ErrorCode.NoExist,Microsoft.PointOfService.ErrorCode.NoExist},
            {UnifiedPOS.POSKeyboard.V1_4.ErrorCode.NoHardware,Microsoft.PointOfService.ErrorCode.NoHardware},
            {UnifiedPOS.POSKeyboard.V1_4.ErrorCode.NoService,Microsoft.PointOfService.ErrorCode.NoService},
            {UnifiedPOS.POSKeyboard.V1_4.ErrorCode.NotClaimed,Microsoft.PointOfService.ErrorCode.NotClaimed},
            {UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Offline,Microsoft.PointOfService.ErrorCode.Offline},
            {UnifiedPOS.POSKeyboard.V1_4.ErrorCode.Timeout,Microsoft.PointOfService.ErrorCode.Timeout},
            //POS.NET->UPOS
            {Microsoft.PointOfService.KeyboardEventType.KeyDown,UnifiedPOS.POSKeyboard.V1_4.KeyboardEventType.KeyDown},
            {Microsoft.PointOfService.KeyboardEventType.KeyDownUp,UnifiedPOS.POSKeyboard.V1_4.KeyboardEventType.KeyDownUp},
            //UPOS->POS.NET
            {UnifiedPOS.POSKeyboard.V1_4.KeyboardEventType.KeyDown,Microsoft.PointOfService.KeyboardEventType.KeyDown},
            {UnifiedPOS.POSKeyboard.V1_4.KeyboardEventType.KeyDownUp,Microsoft.PointOfService.KeyboardEventType.KeyDownUp},
            //POS.NET->UPOS
            {Microsoft.PointOfService.KeyEvent.KeyDown,UnifiedPOS.POSKeyboard.V1_4.KeyEvent.Down},
            {Microsoft.PointOfService.KeyEvent.KeyUp,UnifiedPOS.POSKeyboard.V1_4.KeyEvent.Up},       
            //UPOS->POS.NET
            {UnifiedPOS.POSKeyboard.V1_4.KeyEvent.Down,Microsoft.PointOfService.KeyEvent.KeyDown},
            {UnifiedPOS.POSKeyboard.V1_4.KeyEvent.Up,Microsoft.PointOfService.KeyEvent.KeyUp}
        };
        
        /// <summary>Convert table between POS for .NET enumeration types and UPOS event enumeration types.</summary>
        protected static System.Collections.Generic.Dictionary<System.Enum, System.Enum> EventConvert = new System.Collections.Generic.Dictionary<System.Enum, System.Enum> {
            //POS.NET->UPOS
            {Microsoft.PointOfService.ErrorCode.Busy,UnifiedPOS.POSKeyboardEvents.V1_4.ErrorCode.Busy},
            {Microsoft.PointOfService.ErrorCode.Claimed,UnifiedPOS.POSKeyboardEvents.V1_4.ErrorCode.Claimed},
            {Microsoft.PointOfService.ErrorCode.Closed,UnifiedPOS.POSKeyboardEvents.V1_4.ErrorCode.Closed},
            {Microsoft.PointOfService.ErrorCode.Deprecated,UnifiedPOS.POSKeyboardEvents.V1_4.ErrorCode.Deprecated},
            {Microsoft.PointOfService.ErrorCode.Disabled,UnifiedPOS.POSKeyboardEvents.V1_4.ErrorCode.Disabled},
            {Microsoft.PointOfService.ErrorCode.Exists,UnifiedPOS.POSKeyboardEvents.V1_4.ErrorCode.Exists},
            {Microsoft.PointOfService.ErrorCode.Extended,UnifiedPOS.POSKeyboardEvents.V1_4.ErrorCode.Extended},
            {Microsoft.PointOfService.ErrorCode.Failure,UnifiedPOS.POSKeyboardEvents.V1_4.ErrorCode.Failure},
            {Microsoft.PointOfService.ErrorCode.Illegal,UnifiedPOS.POSKeyboardEvents.V1_4.ErrorCode.Illegal},
            {Microsoft.PointOfService.ErrorCode.NoExist,UnifiedPOS.POSKeyboardEvents.V1_4.ErrorCode.NoExist},
            {Microsoft.PointOfService.ErrorCode.NoHardware,UnifiedPOS.POSKeyboardEvents.V1_4.ErrorCode.NoHardware},
            {Microsoft.PointOfService.ErrorCode.NoService,UnifiedPOS.POSKeyboardEvents.V1_4.ErrorCode.NoService},
            {Microsoft.PointOfService.ErrorCode.NotClaimed,UnifiedPOS.POSKeyboardEvents.V1_4.ErrorCode.NotClaimed},
            {Microsoft.PointOfService.ErrorCode.Offline,UnifiedPOS.POSKeyboardEvents.V1_4.ErrorCode.Offline},
            {Microsoft.PointOfService.ErrorCode.Timeout,UnifiedPOS.POSKeyboardEvents.V1_4.ErrorCode.Timeout},
            //UPOS->POS.NET
            {UnifiedPOS.POSKeyboardEvents.V1_4.ErrorCode.Busy,Microsoft.PointOfService.ErrorCode.Busy},
            {UnifiedPOS.POSKeyboardEvents.V1_4.ErrorCode.Claimed,Microsoft.PointOfService.ErrorCode.Claimed},
            {UnifiedPOS.POSKeyboardEvents.V1_4.ErrorCode.Closed,Microsoft.PointOfService.ErrorCode.Closed},
            {UnifiedPOS.POSKeyboardEvents.V1_4.ErrorCode.Deprecated,Microsoft.PointOfService.ErrorCode.Deprecated},
            {UnifiedPOS.POSKeyboardEvents.V1_4.ErrorCode.Disabled,Microsoft.PointOfService.ErrorCode.Disabled},
            {UnifiedPOS.POSKeyboardEvents.V1_4.ErrorCode.Exists,Microsoft.PointOfService.ErrorCode.Exists},
            {UnifiedPOS.POSKeyboardEvents.V1_4.ErrorCode.Extended,Microsoft.PointOfService.ErrorCode.Extended},
            {UnifiedPOS.POSKeyboardEvents.V1_4.ErrorCode.Failure,Microsoft.PointOfService.ErrorCode.Failure},
            {UnifiedPOS.POSKeyboardEvents.V1_4.ErrorCode.Illegal,Microsoft.PointOfService.ErrorCode.Illegal},
            {UnifiedPOS.POSKeyboardEvents.V1_4.ErrorCode.NoExist,Microsoft.PointOfService.ErrorCode.NoExist},
            {UnifiedPOS.POSKeyboardEvents.V1_4.ErrorCode.NoHardware,Microsoft.PointOfService.ErrorCode.NoHardware},
            {UnifiedPOS.POSKeyboardEvents.V1_4.ErrorCode.NoService,Microsoft.PointOfService.ErrorCode.NoService},
            {UnifiedPOS.POSKeyboardEvents.V1_4.ErrorCode.NotClaimed,Microsoft.PointOfService.ErrorCode.NotClaimed},
            {UnifiedPOS.POSKeyboardEvents.V1_4.ErrorCode.Offline,Microsoft.PointOfService.ErrorCode.Offline},
            {UnifiedPOS.POSKeyboardEvents.V1_4.ErrorCode.Timeout,Microsoft.PointOfService.ErrorCode.Timeout},
            //POS.NET->UPOS
            {Microsoft.PointOfService.ErrorLocus.Input,UnifiedPOS.POSKeyboardEvents.V1_4.ErrorLocus.Input},
            {Microsoft.PointOfService.ErrorLocus.InputData,UnifiedPOS.POSKeyboardEvents.V1_4.ErrorLocus.InputData},
            {Microsoft.PointOfService.ErrorLocus.Output,UnifiedPOS.POSKeyboardEvents.V1_4.ErrorLocus.Output},
            //UPOS->POS.NET
            {UnifiedPOS.POSKeyboardEvents.V1_4.ErrorLocus.Input,Microsoft.PointOfService.ErrorLocus.Input},
            {UnifiedPOS.POSKeyboardEvents.V1_4.ErrorLocus.InputData,Microsoft.PointOfService.ErrorLocus.InputData},
            {UnifiedPOS.POSKeyboardEvents.V1_4.ErrorLocus.Output,Microsoft.PointOfService.ErrorLocus.Output},
            //POS.NET->UPOS
            {Microsoft.PointOfService.ErrorResponse.Clear,UnifiedPOS.POSKeyboardEvents.V1_4.ErrorResponse.Clear},
            {Microsoft.PointOfService.ErrorResponse.ContinueInput,UnifiedPOS.POSKeyboardEvents.V1_4.ErrorResponse.Continue},
            {Microsoft.PointOfService.ErrorResponse.Retry,UnifiedPOS.POSKeyboardEvents.V1_4.ErrorResponse.Retry},
            //UPOS->POS.NET
            {UnifiedPOS.POSKeyboardEvents.V1_4.ErrorResponse.Clear,Microsoft.PointOfService.ErrorResponse.Clear},
            {UnifiedPOS.POSKeyboardEvents.V1_4.ErrorResponse.Continue,Microsoft.PointOfService.ErrorResponse.ContinueInput},
            {UnifiedPOS.POSKeyboardEvents.V1_4.ErrorResponse.Retry,Microsoft.PointOfService.ErrorResponse.Retry},
            
            {UnifiedPOS.POSKeyboard.V1_4.ErrorResponse.Clear,Microsoft.PointOfService.ErrorResponse.Clear},
            {UnifiedPOS.POSKeyboard.V1_4.ErrorResponse.Continue,Microsoft.PointOfService.ErrorResponse.ContinueInput},
            {UnifiedPOS.POSKeyboard.V1_4.ErrorResponse.Retry,Microsoft.PointOfService.ErrorResponse.Retry}
        };
#endregion
    }
    #endregion
}
