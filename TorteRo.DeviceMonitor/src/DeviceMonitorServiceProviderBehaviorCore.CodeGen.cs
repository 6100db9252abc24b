/*
 * Exposes a point-of-service device monitor to remote clients through a service contract, with one
 * session per consumer id. Each contract call looks up the caller's session context and runs the
 * library call in a delegate on that session's worker thread. A PosControlException is turned into
 * a UposException fault through the Convert table, and every other exception is logged and
 * rethrown. OpenSession has to run before OpenDevice, and CloseDevice or CloseSession give the
 * device back. Device events reach the session handlers, which either push them to the consumer's
 * callback channel on a helper thread or park them in the session for PollForUPOSEvent and then
 * wait for SetEventResponse. The handlers, Release and DisposeDevice share the
 * UPOSEventHandlingOnGoing flag and FreezeEvents, so a device is not released or closed while a
 * handler is still running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;
using System.Reflection;
using Microsoft.PointOfService;

using TorteRo.Common;

namespace TorteRo.DeviceMonitor
{
    /// <summary>
    /// This class is the service-side behaviour for the DeviceMonitor contract. Each contract call
    /// finds the caller's session by ConsumerID and runs the device operation on that session's
    /// worker thread. It then returns library errors as UposException faults. Device events are
    /// pushed to a callback endpoint in bi-directional mode, or handed over through
    /// PollForUPOSEvent and SetEventResponse in one-way mode.
    /// </summary>
    public class DeviceMonitorServiceProviderBehaviorCore : ServiceProviderBehavior,
        UnifiedPOS.DeviceMonitor.V1_4.DeviceMonitor, IDisposable
    {
        /// <summary>
        /// Only the public constructor assigns this field. GetDeviceControlDescription returns it
        /// after nothing more than a session check, so every session gets the same text, and it can
        /// be read before OpenDevice has run or after CloseDevice.
        /// </summary>
        private string _deviceControlDescription;
        /// <summary>
        /// Returned by GetDeviceControlVersion exactly as the host passed it in.
        /// GetDeviceServiceVersion, by contrast, asks the opened device for its service object
        /// version.
        /// </summary>
        private UnifiedPOS.DeviceMonitor.V1_4.UposVersion _deviceControlVersion;
        /// <summary>
        /// GetWSPOSVersion returns this value without a consumer id. It is the only contract answer
        /// here that needs neither a session nor a device.
        /// </summary>
        private UnifiedPOS.DeviceMonitor.V1_4.UposVersion _wsposVersion;

        /// <summary>
        /// This constructor is private, so instances cannot be created without the description,
        /// versions and timeout check period.
        /// </summary>
        private DeviceMonitorServiceProviderBehaviorCore()
        {
        }

        /// <summary>コンストラクタ。</summary>
        /// <param name="deviceControlDescription">DeviceControlDescriptionの値。</param>
        /// <param name="deviceControlVersion">DeviceControlVersionの値。</param>
        /// <param name="wsposVersion">WSPOSのバージョン。</param>
        /// <param name="providerSessionTimeoutCheckPeriod">セッションタイムアウトのチェック周期。</param>
        public DeviceMonitorServiceProviderBehaviorCore(string deviceControlDescription,
            UnifiedPOS.DeviceMonitor.V1_4.UposVersion deviceControlVersion,
            UnifiedPOS.DeviceMonitor.V1_4.UposVersion wsposVersion,
            int providerSessionTimeoutCheckPeriod)
            : base(providerSessionTimeoutCheckPeriod)
        {
            // These values are fixed for the lifetime of the service and are returned as-is,
            // without touching the device.
            _deviceControlDescription = deviceControlDescription;
            // No argument is checked before it is stored. A null description is kept and later
            // returned to clients as null, and the timeout check period goes unchanged to the base
            // constructor.
            _deviceControlVersion = deviceControlVersion;
            _wsposVersion = wsposVersion;
        }

        #region Service Contract

        /// <summary>コンシューマ側に一意なSessionIDを生成して返す。</summary>
        /// <returns>生成したSessionID</returns>
        string UnifiedPOS.DeviceMonitor.V1_4.DeviceMonitor.GenerateConsumerID()
        {
            // Implemented explicitly, so this is reachable only through the contract interface and
            // not as a public member of the class. It needs no existing session, and with no try
            // block an exception from the base call reaches the caller without being logged or
            // turned into a fault.
            return base.GenerateConsumerID();
        }

        /// <summary>OPOSのプロパティDataCountの値を返す。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <returns>プロパティDataCountの値。</returns>
        public virtual int GetDataCount(string ConsumerID)
        {
            try
            {
                // The delegate below captures this local, so the assignment made on the worker
                // thread updates this same variable. The 0 is only a starting value, and a
                // successful device read replaces it.
                int result = 0;
                // The context is fetched once and captured by the delegate. The worker call
                // therefore uses this session object even if the id is removed from the session
                // table before the delegate runs.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // All device access runs through the session's worker thread, so the device object
                // is only ever used from one thread. The delegate writes result, and
                // ExecuteOnWorkerThread returns before result is read.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            // ConcretizationDevice throws a Closed fault when the session has no
                            // device, for example before OpenDevice or after CloseDevice. That
                            // FaultException is not a PosControlException, so the second catch
                            // receives it, logs it and rethrows it unchanged.
                            result = ConcretizationDevice(sessionContext.Device).DataCount;
                        }
                        ));
                // The count is returned after the worker call. It is the device's value at the
                // moment of reading, and it can change as soon as further data events arrive.
                return result;
            }
            catch (PosControlException pce)
            {
                // MethodBase.GetCurrentMethod, called inside the catch, names this contract
                // method, so each log entry shows which operation failed without a hand-written
                // name.
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                // Every method converts a PosControlException into a UposException fault that
                // carries the mapped error code and the extended code. Other exceptions, including
                // faults already thrown by session checks, are logged and rethrown unchanged.
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                // The extended code is copied as a raw integer with no table lookup, so
                // vendor-specific values reach the client exactly as the library reported them.
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                // The library message becomes the fault's reason text. The PosControlException
                // itself is not attached, so the client gets only the mapped code, the extended
                // code and this message.
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                // Everything else ends up here, for example a KeyNotFoundException from a Convert
                // lookup, or a FaultException from the session lookup or from
                // ConcretizationDevice, and it is logged once.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                // A bare throw keeps the original stack trace. The exception object reaches the
                // service host unchanged, including faults the code above already shaped for the
                // client.
                throw;
            }
        }

        /// <summary>OPOSのプロパティDataEventEnabledの値を返す。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <returns>プロパティDataEventEnabledの値。</returns>
        public virtual bool GetDataEventEnabled(string ConsumerID)
        {
            try
            {
                // The data-event handlers can set this property back to true when a consumer's
                // DataContained response asks for it. Two reads by the client can therefore differ
                // even though no setter call came in between.
                bool result = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            // The value is read from the device on every call. Nothing is cached
                            // in the session, so this is the only place the service takes it from.
                            result = ConcretizationDevice(sessionContext.Device).DataEventEnabled;
                        }
                        ));
                return result;
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                // Convert is keyed by boxed enum values, and Enum.Equals compares both type and
                // value, so a library code and a contract code with the same number are different
                // keys. Every code appears in both directions, and this lookup picks the
                // library-to-contract entry. For example, the library's Illegal becomes the
                // contract's Illegal.
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>OPOSのプロパティDataEventEnabledに値を設定する。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <param name="DataEventEnabled">プロパティDataEventEnabledに設定する値。</param>
        public virtual void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled)
        {
            try
            {
                // The new value is captured by the delegate straight from the parameter. Nothing
                // is stored in the session, so the device object is the only place this setting
                // lives.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            // If the device rejects the setter, a PosControlException comes back
                            // from the worker call and the first catch maps it to a fault carrying
                            // the device's error code and message.
                            ConcretizationDevice(sessionContext.Device).DataEventEnabled = DataEventEnabled;
                        }
                        ));
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>OPOSのプロパティAutoDisableの値を返す。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <returns>プロパティAutoDisableの値。</returns>
        public virtual bool GetAutoDisable(string ConsumerID)
        {
            try
            {
                // The false default is only a starting value. The device's actual AutoDisable
                // value replaces it when the worker read succeeds.
                bool result = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            // AutoDisable is a plain pass-through. No other method here reads it,
                            // so it only matters to the device and to the client that set it.
                            result = ConcretizationDevice(sessionContext.Device).AutoDisable;
                        }
                        ));
                return result;
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>OPOSのプロパティAutoDisableに値を設定する。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <param name="AutoDisable">プロパティAutoDisableに設定する値。</param>
        public virtual void SetAutoDisable(string ConsumerID, bool AutoDisable)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            // Set on the worker thread and not read back, so a client that wants
                            // to confirm the setting has to call GetAutoDisable afterwards.
                            ConcretizationDevice(sessionContext.Device).AutoDisable = AutoDisable;
                        }
                        ));
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>OPOSのプロパティOutputIDの値を返す。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <returns>プロパティOutputIDの値。</returns>
        public virtual int GetOutputID(string ConsumerID)
        {
            try
            {
                // Starts at 0 and is overwritten by the device's value in the delegate below.
                int result = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            // The library spells this property OutputId and the contract uses
                            // OutputID. The integer is passed on with no conversion.
                            result = ConcretizationDevice(sessionContext.Device).OutputId;
                        }
                        ));
                return result;
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>OPOSのプロパティCapPowerReportingの値を返す。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <returns>プロパティCapPowerReportingの値。</returns>
        public virtual UnifiedPOS.DeviceMonitor.V1_4.PowerReporting GetCapPowerReporting(string ConsumerID)
        {
            try
            {
                // Zero cast to the contract enum is only a placeholder. The delegate replaces it
                // with the mapped value, and it is never returned as a real answer unless the
                // worker read completes.
                UnifiedPOS.DeviceMonitor.V1_4.PowerReporting result = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            // Library enums are mapped to contract enums through the Convert table
                            // instead of a numeric cast, because the two enums differ in both
                            // names and values.
                            result = (UnifiedPOS.DeviceMonitor.V1_4.PowerReporting)Convert[
                                ConcretizationDevice(sessionContext.Device).CapPowerReporting];
                        }
                        ));
                // For example, a device reporting Standard is returned to the client as the
                // contract's Simple, because Convert pairs those two names in both directions.
                return result;
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>OPOSのプロパティCapStatisticsReportingの値を返す。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <returns>プロパティCapStatisticsReportingの値。</returns>
        public virtual bool GetCapStatisticsReporting(string ConsumerID)
        {
            try
            {
                // False is a starting value only. A successful read overwrites it with the
                // device's capability flag.
                bool result = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            // This capability tells the client whether statistics can be retrieved
                            // or reset. RetrieveStatistics and ResetStatistics do not check it
                            // themselves, so any refusal comes from the device as a
                            // PosControlException.
                            result = ConcretizationDevice(sessionContext.Device).CapStatisticsReporting;
                        }
                        ));
                return result;
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>OPOSのプロパティCapUpdateStatisticsの値を返す。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <returns>プロパティCapUpdateStatisticsの値。</returns>
        public virtual bool GetCapUpdateStatistics(string ConsumerID)
        {
            try
            {
                bool result = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            // UpdateStatistics passes requests on without consulting this
                            // capability, so a device that cannot update statistics shows that
                            // only through the exception raised by its own UpdateStatistics call.
                            result = ConcretizationDevice(sessionContext.Device).CapUpdateStatistics;
                        }
                        ));
                return result;
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>OPOSのプロパティCheckHealthTextの値を返す。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <returns>プロパティCheckHealthTextの値。</returns>
        public virtual string GetCheckHealthText(string ConsumerID)
        {
            try
            {
                // Null is the starting value. After a successful read the device's text is
                // returned as it stands, and it may itself be empty.
                string result = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            // This text describes the result of the most recent health check on
                            // the device, which clients start through this class's CheckHealth
                            // method.
                            result = ConcretizationDevice(sessionContext.Device).CheckHealthText;
                        }
                        ));
                return result;
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>OPOSのプロパティClaimedの値を返す。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <returns>プロパティClaimedの値。</returns>
        public virtual bool GetClaimed(string ConsumerID)
        {
            try
            {
                bool result = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            // GetEncryptedClaimedConsumerID reads this same property for every
                            // open session in turn to find the one that holds the claim.
                            result = ConcretizationDevice(sessionContext.Device).Claimed;
                        }
                        ));
                return result;
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>OPOSのプロパティDeviceEnabledの値を返す。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <returns>プロパティDeviceEnabledの値。</returns>
        public virtual bool GetDeviceEnabled(string ConsumerID)
        {
            try
            {
                bool result = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            // A Closed fault from ConcretizationDevice is how a client learns that
                            // OpenDevice has not been called. This class keeps no separate opened
                            // flag.
                            result = ConcretizationDevice(sessionContext.Device).DeviceEnabled;
                        }
                        ));
                return result;
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>OPOSのプロパティDeviceEnabledに値を設定する。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <param name="DeviceEnabled">プロパティDeviceEnabledに設定する値。</param>
        public virtual void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            // The value goes straight to the device. The service does not claim
                            // the device first, so the device's own rules decide whether enabling
                            // succeeds for an unclaimed device.
                            ConcretizationDevice(sessionContext.Device).DeviceEnabled = DeviceEnabled;
                        }
                        ));
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>OPOSのプロパティFreezeEventsの値を返す。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <returns>プロパティFreezeEventsの値。</returns>
        public virtual bool GetFreezeEvents(string ConsumerID)
        {
            try
            {
                bool result = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            // Release forces this property to true while it runs and then restores
                            // the earlier value, so a value set by the client survives a Release.
                            // DisposeDevice also forces true, but it does not restore the value
                            // because the device is then closed.
                            result = ConcretizationDevice(sessionContext.Device).FreezeEvents;
                        }
                        ));
                return result;
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>OPOSのプロパティFreezeEventsに値を設定する。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <param name="FreezeEvents">プロパティFreezeEventsに設定する値。</param>
        public virtual void SetFreezeEvents(string ConsumerID, bool FreezeEvents)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            // Setting true holds device events back, so the session's handlers and
                            // any PollForUPOSEvent waiting on DeviceEventHappened stay idle until
                            // the client sets it false again.
                            ConcretizationDevice(sessionContext.Device).FreezeEvents = FreezeEvents;
                        }
                        ));
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>OPOSのプロパティPowerNotifyの値を返す。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <returns>プロパティPowerNotifyの値。</returns>
        public virtual UnifiedPOS.DeviceMonitor.V1_4.PowerNotification GetPowerNotify(string ConsumerID)
        {
            try
            {
                // The placeholder zero is replaced by the mapped value when the worker read
                // completes.
                UnifiedPOS.DeviceMonitor.V1_4.PowerNotification result = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            // Convert holds Disabled and Enabled in both directions. For example,
                            // the library's Enabled comes back as the contract's Enabled, and any
                            // library value outside those two would throw KeyNotFoundException,
                            // which the second catch logs and rethrows.
                            result = (UnifiedPOS.DeviceMonitor.V1_4.PowerNotification)Convert[
                                ConcretizationDevice(sessionContext.Device).PowerNotify];
                        }
                        ));
                return result;
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>OPOSのプロパティPowerNotifyに値を設定する。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <param name="PowerNotify">プロパティPowerNotifyに設定する値。</param>
        public virtual void SetPowerNotify(string ConsumerID, UnifiedPOS.DeviceMonitor.V1_4.PowerNotification PowerNotify)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            // The contract value is mapped back to the library enum before it is
                            // assigned. An unmapped value throws KeyNotFoundException, which is
                            // rethrown rather than mapped to a fault.
                            ConcretizationDevice(sessionContext.Device).PowerNotify = (PowerNotification)Convert[PowerNotify];
                        }
                        ));
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>OPOSのプロパティPowerStateの値を返す。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <returns>プロパティPowerStateの値。</returns>
        public virtual UnifiedPOS.DeviceMonitor.V1_4.PowerState GetPowerState(string ConsumerID)
        {
            try
            {
                // Zero is a placeholder that is replaced once the device is read.
                UnifiedPOS.DeviceMonitor.V1_4.PowerState result = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            // Five states are mapped one-to-one by name: Off, Offline, OffOffline,
                            // Online and Unknown. A device value outside these five has no entry
                            // and ends as a logged, rethrown KeyNotFoundException.
                            result = (UnifiedPOS.DeviceMonitor.V1_4.PowerState)Convert[
                                ConcretizationDevice(sessionContext.Device).PowerState];
                        }
                        ));
                return result;
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>OPOSのプロパティStateの値を返す。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <returns>プロパティStateの値。</returns>
        public virtual UnifiedPOS.DeviceMonitor.V1_4.ControlState GetState(string ConsumerID)
        {
            try
            {
                // Zero is only a starting value before the worker read.
                UnifiedPOS.DeviceMonitor.V1_4.ControlState result = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            // Busy, Closed, Error and Idle are mapped. DisposeDevice reads this
                            // same State property to decide whether Close still has to be called.
                            result = (UnifiedPOS.DeviceMonitor.V1_4.ControlState)Convert[
                                ConcretizationDevice(sessionContext.Device).State];
                        }
                        ));
                return result;
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>OPOSのプロパティCapCompareFirmwareVersionの値を返す。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <returns>プロパティCapCompareFirmwareVersionの値。</returns>
        public virtual bool GetCapCompareFirmwareVersion(string ConsumerID)
        {
            try
            {
                // False is replaced by the device's flag when the read succeeds.
                bool result = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            // Paired with CompareFirmwareVersion, which hands the request to the
                            // device whatever this capability says.
                            result = ConcretizationDevice(sessionContext.Device).CapCompareFirmwareVersion;
                        }
                        ));
                return result;
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>OPOSのプロパティCapUpdateFirmwareの値を返す。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <returns>プロパティCapUpdateFirmwareの値。</returns>
        public virtual bool GetCapUpdateFirmware(string ConsumerID)
        {
            try
            {
                // The default false only survives if the worker read does not complete, and in
                // that case an exception leaves the method instead.
                bool result = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            // UpdateFirmware does not check this capability either. It turns the
                            // location into a temporary file and passes it to the device, which
                            // decides whether updating is allowed.
                            result = ConcretizationDevice(sessionContext.Device).CapUpdateFirmware;
                        }
                        ));
                return result;
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>OPOSのプロパティDeviceControlDescriptionの値を返す。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <returns>プロパティDeviceControlDescriptionの値。</returns>
        public virtual string GetDeviceControlDescription(string ConsumerID)
        {
            // The session lookup is kept for validation. An unknown id is refused even though the
            // value returned does not depend on the session.
            GetSessionContext(ConsumerID);
            // This method has no try block, so a fault from the session lookup reaches the client
            // without being logged, unlike in the methods that go to the device.
            return _deviceControlDescription;
        }

        /// <summary>OPOSのプロパティDeviceControlVersionの値を返す。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <returns>プロパティDeviceControlVersionの値。</returns>
        public virtual UnifiedPOS.DeviceMonitor.V1_4.UposVersion GetDeviceControlVersion(string ConsumerID)
        {
            // Only the session check happens here. The version returned is the one given to the
            // constructor, not one reported by the device, and it is available before OpenDevice.
            GetSessionContext(ConsumerID);
            return _deviceControlVersion;
        }

        /// <summary>OPOSのプロパティDeviceServiceDescriptionの値を返す。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <returns>プロパティDeviceServiceDescriptionの値。</returns>
        public virtual string GetDeviceServiceDescription(string ConsumerID)
        {
            try
            {
                string result = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            // The library's ServiceObjectDescription is what the contract calls
                            // DeviceServiceDescription. It is read from the opened device each
                            // time.
                            result = ConcretizationDevice(sessionContext.Device).ServiceObjectDescription;
                        }
                        ));
                return result;
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>OPOSのプロパティDeviceServiceVersionの値を返す。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <returns>プロパティDeviceServiceVersionの値。</returns>
        public virtual UnifiedPOS.DeviceMonitor.V1_4.UposVersion GetDeviceServiceVersion(string ConsumerID)
        {
            try
            {
                // The version defaults to 0.0.0 until the worker thread replaces it. Only major,
                // minor and build reach the client, and the revision is dropped.
                Version version = new Version(0, 0, 0);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            version = ConcretizationDevice(sessionContext.Device).ServiceObjectVersion;
                        }
                        ));
                UnifiedPOS.DeviceMonitor.V1_4.UposVersion result = new UnifiedPOS.DeviceMonitor.V1_4.UposVersion()
                    {
                        Build = version.Build,
                        Major = version.Major,
                        Minor = version.Minor,
                    };
                return result;
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>OPOSのプロパティPhysicalDeviceDescriptionの値を返す。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <returns>プロパティPhysicalDeviceDescriptionの値。</returns>
        public virtual string GetPhysicalDeviceDescription(string ConsumerID)
        {
            try
            {
                string result = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            // DeviceDescription on the library object becomes
                            // PhysicalDeviceDescription in the contract, with no change to the
                            // text.
                            result = ConcretizationDevice(sessionContext.Device).DeviceDescription;
                        }
                        ));
                return result;
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>OPOSのプロパティPhysicalDeviceNameの値を返す。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <returns>プロパティPhysicalDeviceNameの値。</returns>
        public virtual string GetPhysicalDeviceName(string ConsumerID)
        {
            try
            {
                string result = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            // This is read from the opened device, not taken from the DeviceName
                            // that OpenSession stored in the session and that OpenDevice used to
                            // open it.
                            result = ConcretizationDevice(sessionContext.Device).DeviceName;
                        }
                        ));
                return result;
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>監視データを取得する。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <returns>監視データ。</returns>
        public UnifiedPOS.DeviceMonitor.V1_4.DeviceDataValue GetDeviceData(string ConsumerID)
        {
            try
            {
                // The result object is created before the session lookup and filled in place by
                // the delegate, so the client receives this instance with Id and Value copied from
                // the device.
                UnifiedPOS.DeviceMonitor.V1_4.DeviceDataValue result = new UnifiedPOS.DeviceMonitor.V1_4.DeviceDataValue();
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            Microsoft.PointOfService.DeviceMonitor device = ConcretizationDevice(sessionContext.Device);
                            // Monitoring data is available only from devices that implement the
                            // monitoring extension. Other devices report Illegal, which the client
                            // sees as a "not supported" fault.
                            if (device is OpenPOS.Extension.IDeviceMonitor116)
                            {
                                // Only Id and Value are copied. The extension's object itself is
                                // not returned, so later changes to it do not reach the client.
                                OpenPOS.Extension.DeviceDataValue info = 
                                    ((OpenPOS.Extension.IDeviceMonitor116)device).DeviceData;
                                result.Id = info.Id;
                                result.Value = info.Value;
                            }
                            else
                            {
                                // Properties and methods from the extension raise the same Illegal
                                // code when it is missing, and only the message text differs. For
                                // a client, an Illegal fault from these calls means the device
                                // type lacks the monitoring extension.
                                throw new PosControlException("Property not supported.", ErrorCode.Illegal);
                            }
                        }
                        ));
                return result;
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>監視可能なデバイスの一覧を取得する。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <returns>監視可能なデバイスの一覧。</returns>
        public UnifiedPOS.DeviceMonitor.V1_4.DeviceInfoValueList GetDeviceList(string ConsumerID)
        {
            try
            {
                // The list starts empty and is filled in place on the worker thread. It is
                // returned only when the whole copy succeeds, since any exception leaves through a
                // catch and the partly filled list is dropped.
                UnifiedPOS.DeviceMonitor.V1_4.DeviceInfoValueList result = 
                    new UnifiedPOS.DeviceMonitor.V1_4.DeviceInfoValueList();
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            Microsoft.PointOfService.DeviceMonitor device = ConcretizationDevice(sessionContext.Device);
                            if (device is OpenPOS.Extension.IDeviceMonitor116)
                            {
                                // If the extension returns a null array, foreach throws
                                // NullReferenceException, which is logged and rethrown rather than
                                // turned into a UposException fault.
                                OpenPOS.Extension.DeviceInfoValue[] infos =
                                    ((OpenPOS.Extension.IDeviceMonitor116)device).DeviceList;
                                // Entries are copied field by field into contract objects in the
                                // device's order. An empty device list gives an empty result, not
                                // a fault.
                                foreach (OpenPOS.Extension.DeviceInfoValue info in infos)
                                {
                                    UnifiedPOS.DeviceMonitor.V1_4.DeviceInfoValue value = 
                                        new UnifiedPOS.DeviceMonitor.V1_4.DeviceInfoValue();
                                    value.Id = info.Id;
                                    value.Type = info.Type;
                                    value.Unit = info.Unit;
                                    // The coefficient is passed on for the client to use.
                                    // GetDeviceValue and GetDeviceData return raw values and do
                                    // not apply it.
                                    value.Coefficient = info.Coefficient;
                                    result.Add(value);
                                }
                            }
                            else
                            {
                                throw new PosControlException("Property not supported.", ErrorCode.Illegal);
                            }
                        }
                        ));
                return result;
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>監視リストを取得する。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <returns>監視リスト。</returns>
        public UnifiedPOS.DeviceMonitor.V1_4.MonitoringDeviceList GetMonitoringDeviceList(string ConsumerID)
        {
            try
            {
                // Filled in place by the delegate in the extension's order, like the device list.
                UnifiedPOS.DeviceMonitor.V1_4.MonitoringDeviceList result =
                    new UnifiedPOS.DeviceMonitor.V1_4.MonitoringDeviceList();
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            Microsoft.PointOfService.DeviceMonitor device = ConcretizationDevice(sessionContext.Device);
                            if (device is OpenPOS.Extension.IDeviceMonitor116)
                            {
                                // The fields copied below match the arguments of
                                // AddMonitoringDevice: device id, mode, boundary, sub-boundary and
                                // interval.
                                OpenPOS.Extension.MonitoringDeviceValue[] values =
                                    ((OpenPOS.Extension.IDeviceMonitor116)device).MonitoringDeviceList;
                                foreach (OpenPOS.Extension.MonitoringDeviceValue value in values)
                                {
                                    UnifiedPOS.DeviceMonitor.V1_4.MonitoringDeviceValue tmpValue = 
                                        new UnifiedPOS.DeviceMonitor.V1_4.MonitoringDeviceValue();
                                    tmpValue.Id = value.Id;
                                    // The mode is assigned without going through Convert, so the
                                    // extension's value is assignable to the contract field as it
                                    // is, unlike the power and state enums above.
                                    tmpValue.MonitoringMode = value.MonitoringMode;
                                    tmpValue.Boundary = value.Boundary;
                                    tmpValue.SubBoundary = value.SubBoundary;
                                    // The device's IntervalTime maps to the contract's Interval.
                                    tmpValue.Interval = value.IntervalTime;
                                    result.Add(tmpValue);
                                }
                            }
                            else
                            {
                                throw new PosControlException("Property not supported.", ErrorCode.Illegal);
                            }
                        }
                        ));
                return result;
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>指定したイベントに含めるデータのプロパティを設定する。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <param name="list">イベントに含めるデータのプロパティ名。</param>
        public void SetEventRequestProperties(string ConsumerID, UnifiedPOS.DeviceMonitor.V1_4.PropertyNameList list)
        {
            try
            {
                // The session is looked up even for a null list, so an unknown id fails before any
                // session state changes.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // A null list switches the session back to plain data events. No device access is
                // needed for that.
                if (list == null)
                {
                    // After clearing, the data-event paths send a plain DataEvent again, and the
                    // one-way handler stops applying the clear-input and re-enable flags from
                    // responses.
                    sessionContext.EventRequestProperties = null;
                }
                else
                {
                    sessionContext.DeviceThread.ExecuteOnWorkerThread(
                        new WorkerThreadHolder.TargetMethod(
                            delegate
                            {
                                // Names are checked by reflection against the concrete device
                                // type, case-sensitively. The event paths later call GetValue
                                // without a null check, relying on this validation.
                                Type type = ConcretizationDevice(sessionContext.Device).GetType();
                                // An empty PropertyNameList gives an empty, non-null list. That
                                // still switches data events to the DataContained form, now with
                                // no parameters.
                                sessionContext.EventRequestProperties = new System.Collections.Generic.List<String>();
                                // Names are stored in the caller's order. A name given twice is
                                // stored twice, and each data event then looks it up twice.
                                foreach (string propName in list)
                                {
                                    PropertyInfo propInfo = type.GetProperty(propName);
                                    if (propInfo == null)
                                    {
                                        // A single unknown name discards the whole list, including
                                        // names already added, and leaves the session with no
                                        // request properties. The ArgumentException is rethrown
                                        // as-is rather than mapped to a UposException fault.
                                        sessionContext.EventRequestProperties = null;
                                        throw new System.ArgumentException(
                                            "Device does not have the specified property:" + propName);
                                    }
                                    sessionContext.EventRequestProperties.Add(propName);
                                }
                            }
                            ));
                }
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>現在Claim中のSessionIDを返す。</summary>
        /// <returns>現在ClaimしているSessionID。</returns>
        public virtual string GetEncryptedClaimedConsumerID()
        {
            try
            {
                // The id collection comes from the base class and covers every open session, not
                // just one. This method takes no consumer id, so any client can ask which session
                // holds the claim.
                ICollection<string> allIds = GetAllSessionIDs();
                string claimedConsumerID = null;
                // Ids whose check was cut off by a change to the collection are remembered here
                // and skipped after each restart. Each restart therefore drops at least one id,
                // which limits how often the scan can start over.
                HashSet<string> failedIDs = new HashSet<string>();

                // The session collection can change while it is being scanned, because other
                // clients open and close sessions. When the enumerator throws, the scan starts
                // again from the first session instead of returning a partial answer.
                while (true)
                {
                    bool restart = false;
                    // allIds is read once before the loop. A restart enumerates the same live
                    // collection again rather than a new snapshot.
                    foreach (string id in allIds)
                    {
                        if (failedIDs.Contains(id)) continue;
                        try
                        {
                            // Once a claiming session is found, the remaining ids are skipped. The
                            // device can be claimed by at most one session, so the first match is
                            // the answer.
                            if (claimedConsumerID != null)
                            {
                                break;
                            }
                            // For example, with session A holding no device and session B holding
                            // the claim, A's check throws a Closed fault that is ignored below,
                            // B's check sets the result, and the next id leaves the loop at the
                            // null test above.
                            ISessionContext sessionContext = GetSessionContext(id);
                            sessionContext.DeviceThread.ExecuteOnWorkerThread(
                                new WorkerThreadHolder.TargetMethod(
                                    delegate
                                    {
                                        // Each session's device is read on that session's own
                                        // worker thread. The sessions are checked one after
                                        // another from this caller's thread.
                                        if (ConcretizationDevice(sessionContext.Device).Claimed)
                                        {
                                            claimedConsumerID = id;
                                        }
                                    }
                                    ));
                        }
                        catch (KeyNotFoundException) { }  // sessionが無くなっても気にしない
                        catch (InvalidOperationException)
                        {
                            // enumeratorの作成後、Collectionが変更されたので先頭から回る。
                            failedIDs.Add(id);
                            restart = true;
                            // The break leaves only the foreach. Because restart is now true, the
                            // surrounding while loop starts the enumeration again from the first
                            // id.
                            break;
                        }
                        catch (PosControlException) { }
                        catch (FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>) { }
                    }
                    if (!restart)
                    {
                        break;
                    }
                }

                // The id is returned only in encrypted form. When no session holds the claim, the
                // result is null.
                if (claimedConsumerID != null)
                {
                    // Only the encrypted form of the claiming session's id leaves this method. Its
                    // plain value is used only inside the scan above.
                    return this.EncryptConsumerID(claimedConsumerID);
                }
                return null;
            }
            catch (PosControlException pce)
            {
                // These catches see errors raised outside the loop, such as from GetAllSessionIDs
                // or EncryptConsumerID, and any per-session exception type that the loop does not
                // swallow.
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>OPOSの Device クラスのオブジェクトを生成して初期化する。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <param name="EndpointAddress">イベントを受け取るコンシューマのエンドポイントアドレス (一方向の場合はnull)。</param>
        public virtual void OpenSession(string ConsumerID, string EndpointAddress)
        {
            try
            {
                // A null port here is what marks the session as one-way for every later call. The
                // event handlers, PollForUPOSEvent and SetEventResponse all branch on whether the
                // stored port is null.
                UnifiedPOS.DeviceMonitorEvents.V1_4.DeviceMonitorEvent consumerEventPort = null;

                // A null endpoint selects one-way mode, where events are fetched with
                // PollForUPOSEvent. A non-null endpoint creates a callback channel from the client
                // endpoint configuration named "DeviceMonitorEventPort". In that mode polling is
                // refused.
                if (EndpointAddress != null)
                {
                    // コンシューマにEndpointAddressで通知したいイベントを
                    // 持つサービスのチャネル作成。
                    ChannelFactory<UnifiedPOS.DeviceMonitorEvents.V1_4.DeviceMonitorEvent> factory = 
                        new ChannelFactory<UnifiedPOS.DeviceMonitorEvents.V1_4.DeviceMonitorEvent>(
                        "DeviceMonitorEventPort", new EndpointAddress(EndpointAddress));
                    // The factory reads binding and contract settings from the named client
                    // endpoint in configuration, with the address replaced by the one the consumer
                    // supplied. The channel is created here and is not used until the first device
                    // event is delivered.
                    consumerEventPort = factory.CreateChannel();
                }
                // AddSession at the end is skipped if any step below throws. A failed OpenSession
                // therefore leaves nothing registered under this id, and the id can be tried
                // again.
                ISessionContext sessionContext = CreateSessionContext(ConsumerID, consumerEventPort);

                // The session forwards device events to these handlers. CloseSessionResources
                // detaches the same handlers, so any handler added here must also be passed there.
                sessionContext.ServiceDirectIOEvent += 
                    new EventHandler<DirectIOEventArgs>(SessionContext_ServiceDirectIOEvent);
                sessionContext.ServiceDataEvent += 
                    new EventHandler<DataEventArgs>(SessionContext_ServiceDataEvent);
                sessionContext.ServiceErrorEvent += 
                    new EventHandler<DeviceErrorEventArgs>(SessionContext_ServiceErrorEvent);
                sessionContext.ServiceOutputCompleteEvent += 
                    new EventHandler<OutputCompleteEventArgs>(SessionContext_ServiceOutputCompleteEvent);
                sessionContext.ServiceStatusUpdateEvent += 
                    new EventHandler<StatusUpdateEventArgs>(SessionContext_ServiceStatusUpdateEvent);

                // Config ファイルからコンフィグ情報を拾ってくる
                foreach (ServiceEndpoint se in OperationContext.Current.Host.Description.Endpoints)
                {
                    // Only the endpoint this request arrived on is used, matched by address. The
                    // loop does not stop at the first match, so if several endpoints share that
                    // address, the last one with a ConfigDeviceBehavior decides the settings.
                    if (se.Address.Equals(OperationContext.Current.Channel.LocalAddress))
                    {
                        // ConfigDeviceBehavior ファイルからコンフィグ情報を拾ってくる
                        ConfigDeviceBehavior configDeviceBehavior = se.Behaviors.Find<ConfigDeviceBehavior>();
                        if (configDeviceBehavior != null)
                        {
                            // When no matching endpoint carries the behaviour, none of these
                            // session settings are assigned here, and OpenDevice later uses
                            // whatever DeviceName the session already holds.
                            sessionContext.DeviceName = configDeviceBehavior.deviceName;
                            // The provider session timeout is copied without the
                            // seconds-to-milliseconds step that is applied to the two event
                            // timeouts below.
                            sessionContext.ProviderSessionTimeout = configDeviceBehavior.providerSessionTimeout;
                            // Both event timeouts are configured in seconds and stored in
                            // milliseconds. For example, 30 becomes 30000. Zero and negative
                            // values are stored unchanged so that their special meaning for the
                            // wait is kept.
                            sessionContext.EventPollingTimeout = configDeviceBehavior.eventPollingTimeout > 0 ?
                                configDeviceBehavior.eventPollingTimeout * 1000 : configDeviceBehavior.eventPollingTimeout;
                            sessionContext.EventResponseTimeout = configDeviceBehavior.eventResponseTimeout > 0 ?
                                configDeviceBehavior.eventResponseTimeout * 1000 : configDeviceBehavior.eventResponseTimeout;
                            // DirectIO and both DirectIO event paths later read this setting,
                            // together with IsLegacySO, when they convert object payloads.
                            sessionContext.CodePageConversion = configDeviceBehavior.codePageConversion;
                        }
                    }
                }
                // The session is registered only after its handlers and settings are in place, so
                // no other call can find a half-configured session.
                AddSession(ConsumerID, sessionContext);
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                // A missing client endpoint named for the callback contract makes the
                // ChannelFactory constructor throw. That arrives here as an ordinary exception and
                // is logged and rethrown, not mapped to a UposException fault.
                throw;
            }

        }

        /// <summary>デバイスをオープンする。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        public virtual void OpenDevice(string ConsumerID)
        {
            try
            {
                // The session has to exist, but no device is needed yet.
                // OpenDeviceInSessionContext runs on the calling thread, before any step on the
                // worker thread.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // The device name comes from the endpoint configuration read in OpenSession, so
                // OpenSession must run first.
                OpenDeviceInSessionContext(sessionContext, Microsoft.PointOfService.DeviceType.DeviceMonitor, sessionContext.DeviceName);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            // Open runs before the handlers are attached. If Open throws, no
                            // handler is attached, and the PosControlException becomes a fault for
                            // the client.
                            ConcretizationDevice(sessionContext.Device).Open();
                            // 事前にイベントを設定しておくことでOPOS内部スレッドセーフ。
                            ConcretizationDevice(sessionContext.Device).DirectIOEvent +=
                                sessionContext.DeviceDirectIOEventHandler;
                            ConcretizationDevice(sessionContext.Device).ErrorEvent +=
                                sessionContext.DeviceErrorEventHandler;
                            ConcretizationDevice(sessionContext.Device).OutputCompleteEvent +=
                                sessionContext.DeviceOutputCompleteEventHandler;
                            ConcretizationDevice(sessionContext.Device).StatusUpdateEvent +=
                                sessionContext.DeviceStatusUpdateEventHandler;
                            ConcretizationDevice(sessionContext.Device).DataEvent +=
                                sessionContext.DeviceDataEventHandler;
                        }
                        ));
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>デバイスをクローズする。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        public virtual void CloseDevice(string ConsumerID)
        {
            try
            {
                // CloseDevice leaves the session registered, so OpenDevice can be called again on
                // the same session. DisposeDevice clears Device, so a second CloseDevice returns
                // at once.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            // DisposeDevice runs on the worker thread here. In
                            // CloseSessionResources it is called directly from the calling thread.
                            DisposeDevice(sessionContext);
                        }
                        ));
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>セッションをクローズする。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        public virtual void CloseSession(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Resources are released before the id is removed, so the session can still be
                // found while its device closes.
                CloseSessionResources(sessionContext);
                // If CloseSessionResources throws, this line is skipped and the id stays
                // registered, so the client can try CloseSession again with the same id.
                RemoveSessionContext(ConsumerID);
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>OPOSのメソッドClearInputを実行する。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        public virtual void ClearInput(string ConsumerID)
        {
            try
            {
                // ClearInput is passed on unchanged. An event already stored in DeviceEventArgs
                // and waiting for a poll is not touched by this call.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            ConcretizationDevice(sessionContext.Device).ClearInput();
                        }
                        ));
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>OPOSのメソッドClearOutputを実行する。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        public virtual void ClearOutput(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            // ClearOutput is passed on unchanged. Any output-complete event
                            // already parked for polling is not withdrawn here.
                            ConcretizationDevice(sessionContext.Device).ClearOutput();
                        }
                        ));
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>OPOSのメソッドClearInputPropertiesを実行する。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        public virtual void ClearInputProperties(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            // The data-event handlers also call ClearInputProperties when a
                            // DataContained response asks for it. They do so directly on their own
                            // thread, not through this worker-thread path.
                            ConcretizationDevice(sessionContext.Device).ClearInputProperties();
                        }
                        ));
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>監視対象を追加する。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <param name="DeviceID">監視対象のデバイスID。</param>
        /// <param name="MonitoringMode">監視モード。</param>
        /// <param name="Boundary">監視する閾値。</param>
        /// <param name="SubBoundary">監視する閾値サブ。</param>
        /// <param name="IntervalTime">監視間隔時間。</param>
        public void AddMonitoringDevice(string ConsumerID, string DeviceID,
            UnifiedPOS.DeviceMonitor.V1_4.MonitoringModeType MonitoringMode,
            int Boundary, int SubBoundary, int IntervalTime)
        {
            try
            {
                // The five monitoring arguments are passed on unchecked, so the extension alone
                // decides which modes, boundaries and intervals it accepts.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            Microsoft.PointOfService.DeviceMonitor device = ConcretizationDevice(sessionContext.Device);
                            // Adding, clearing, deleting and reading monitoring entries use the
                            // same extension check and the same Illegal fault when it is missing.
                            if (device is OpenPOS.Extension.IDeviceMonitor116)
                            {
                                ((OpenPOS.Extension.IDeviceMonitor116)device).AddMonitoringDevice(
                                    DeviceID, MonitoringMode, Boundary, SubBoundary, IntervalTime);
                            }
                            else
                            {
                                throw new PosControlException("Method not supported.", ErrorCode.Illegal);
                            }
                        }
                        ));
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>監視対象をすべて削除する。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        public void ClearMonitoringDevice(string ConsumerID)
        {
            try
            {
                // No device id is taken, so this affects every entry the extension holds for this
                // device object, whichever client added it.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            Microsoft.PointOfService.DeviceMonitor device = ConcretizationDevice(sessionContext.Device);
                            if (device is OpenPOS.Extension.IDeviceMonitor116)
                            {
                                ((OpenPOS.Extension.IDeviceMonitor116)device).ClearMonitoringDevice();
                            }
                            else
                            {
                                throw new PosControlException("Method not supported.", ErrorCode.Illegal);
                            }
                        }
                        ));
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>監視対象を削除する。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <param name="DeviceID">監視対象のデバイスID。</param>
        public void DeleteMonitoringDevice(string ConsumerID, string DeviceID)
        {
            try
            {
                // DeviceID is passed exactly as given. How an id that was never added is handled
                // is up to the extension.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            Microsoft.PointOfService.DeviceMonitor device = ConcretizationDevice(sessionContext.Device);
                            if (device is OpenPOS.Extension.IDeviceMonitor116)
                            {
                                ((OpenPOS.Extension.IDeviceMonitor116)device).DeleteMonitoringDevice(DeviceID);
                            }
                            else
                            {
                                throw new PosControlException("Method not supported.", ErrorCode.Illegal);
                            }
                        }
                        ));
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>監視対象から値を取得する。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <param name="DeviceID">監視対象のデバイスID。</param>
        /// <returns>取得した値。</returns>
        public int GetDeviceValue(string ConsumerID, string DeviceID)
        {
            try
            {
                // The 0 is a starting value. When the extension is missing, an Illegal fault is
                // raised instead, so the client does not receive this 0 for an unsupported device.
                int ret = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            Microsoft.PointOfService.DeviceMonitor device = ConcretizationDevice(sessionContext.Device);
                            if (device is OpenPOS.Extension.IDeviceMonitor116)
                            {
                                ret = ((OpenPOS.Extension.IDeviceMonitor116)device).GetDeviceValue(DeviceID);
                            }
                            else
                            {
                                throw new PosControlException("Method not supported.", ErrorCode.Illegal);
                            }
                        }
                        ));
                return ret;
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>OPOSのメソッドCheckHealthを実行する。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <param name="Level">ヘルスチェックのレベル。</param>
        public virtual void CheckHealth(string ConsumerID, UnifiedPOS.DeviceMonitor.V1_4.HealthCheckLevel Level)
        {
            try
            {
                // Level arrives as the contract enum and is mapped back to the library enum before
                // the call. A level outside the three mapped ones throws KeyNotFoundException,
                // which is logged and rethrown.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            // The health check level goes through Convert. Only External,
                            // Interactive and Internal have entries.
                            ConcretizationDevice(sessionContext.Device).CheckHealth((HealthCheckLevel)Convert[Level]);
                        }
                        ));
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>OPOSのメソッドClaimを実行する。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <param name="Timeout">排他許可状態への移行を試行する時間（ミリセカンド）。</param>
        public virtual void Claim(string ConsumerID, int Timeout)
        {
            try
            {
                // The claim belongs to this session's device object. GetEncryptedClaimedConsumerID
                // later reports which session's device holds it.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            // Timeout is passed through unchanged, in milliseconds, as the doc
                            // comment states.
                            ConcretizationDevice(sessionContext.Device).Claim(Timeout);
                        }
                        ));
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>OPOSのメソッドDirectIOを実行する。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <param name="Command">ベンダ製品特有のコマンド番号。</param>
        /// <param name="Data">コマンド番号に依存した整数値。</param>
        /// <param name="Obj">コマンド番号に依存したオブジェクト。</param>
        /// <returns>コマンド番号に依存した共用体。</returns>
        public virtual UnifiedPOS.DeviceMonitor.V1_4.DirectIOData DirectIO(string ConsumerID, int Command,
            int Data, object Obj)
        {
            try
            {
                // The library result starts at its default value and is overwritten by the
                // delegate. Its Data and Object members are read back after the worker call
                // returns.
                DirectIOData result = default(DirectIOData);
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            // Obj must be a string, or null. Any other type fails the cast. Both
                            // directions use the session's legacy flag and code-page setting, so
                            // the request and the reply are converted the same way.
                            string objString = (string)Obj;
                            // Command and Data go through unchanged, and only the object payload
                            // is converted. The reply's object goes the other way, from string to
                            // the binary form, when the contract result is built below.
                            string codePageObject = ConvertARTSBinaryToString(sessionContext.IsLegacySO,
                                sessionContext.CodePageConversion, objString);
                            result = ConcretizationDevice(sessionContext.Device).DirectIO(Command, Data, codePageObject);
                        }
                        ));
                // sessionContext is read again after the worker call. That is valid because the
                // context object is captured once in this method.
                return new UnifiedPOS.DeviceMonitor.V1_4.DirectIOData()
                {
                    Data = result.Data,
                    Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO,
                        sessionContext.CodePageConversion, (string)result.Object),
                };
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>OPOSのメソッドReleaseを実行する。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        public virtual void Release(string ConsumerID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            // FreezeEvents is held true while the claim is released, so no new
                            // device event starts during Release. Any handler already running is
                            // allowed to finish first. The caller's FreezeEvents value is restored
                            // afterwards, also when Release throws.
                            bool buffFreezeEvents = ConcretizationDevice(sessionContext.Device).FreezeEvents;
                            ConcretizationDevice(sessionContext.Device).FreezeEvents = true;
                            WaitForEventHandlerReturned(sessionContext);
                            try
                            {
                                ConcretizationDevice(sessionContext.Device).Release();
                                // Temporary firmware files from this session are deleted once the
                                // claim is given up.
                                DeleteAsyncTemporaryFiles(sessionContext);
                            }
                            finally
                            {
                                ConcretizationDevice(sessionContext.Device).FreezeEvents = buffFreezeEvents;
                            }
                        }
                        ));
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>OPOSのメソッドResetStatisticsを実行する。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <param name="StatisticsBuffer">リセットする統計項目の名前。</param>
        public virtual void ResetStatistics(string ConsumerID, UnifiedPOS.DeviceMonitor.V1_4.StatisticList StatisticsBuffer)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            Microsoft.PointOfService.DeviceMonitor device = ConcretizationDevice(sessionContext.Device);
                            // Only the Name of each entry is used, and any Value the client sends
                            // is ignored for a reset.
                            List<String> sbList = new List<string>();
                            // A null StatisticsBuffer throws NullReferenceException inside the
                            // worker delegate. That exception is rethrown without being mapped to
                            // a UposException fault.
                            foreach (UnifiedPOS.DeviceMonitor.V1_4.Statistic sv in StatisticsBuffer)
                            {
                                sbList.Add(sv.Name);
                            }

                            // The number of names chosen decides which library overload is used.
                            // No names resets everything. One name may be a category key: "" for
                            // all, "M_" for manufacturer or "U_" for UnifiedPOS. Any other single
                            // name is one statistic, and two or more names are passed as a list.
                            // For example, ["U_"] resets the UnifiedPOS category, while ["U_",
                            // "x"] passes both strings as names.
                            switch (sbList.Count)
                            {
                                case 0:
                                    device.ResetStatistics();
                                    break;
                                case 1:
                                    // Matching is exact and case-sensitive, so "u_" is treated as
                                    // one statistic name, not as the UnifiedPOS category.
                                    string sts = sbList[0];
                                    switch (sts)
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
                                            device.ResetStatistic(sts);
                                            break;
                                    }
                                    break;
                                default:
                                    // The array keeps the client's order and any duplicate names.
                                    // The library receives all of them in one call.
                                    device.ResetStatistics(sbList.ToArray());
                                    break;
                            }

                        }
                        ));
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>OPOSのメソッドRetrieveStatisticsを実行する。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <param name="StatisticsBuffer">取得する統計項目の名前。</param>
        /// <returns>統計の値のXML文字列。</returns>
        public virtual string RetrieveStatistics(string ConsumerID, UnifiedPOS.DeviceMonitor.V1_4.StatisticList StatisticsBuffer)
        {
            try
            {
                // Null is the starting value. After a successful call this holds the XML string
                // returned by whichever library overload was chosen.
                string res = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            Microsoft.PointOfService.DeviceMonitor device = ConcretizationDevice(sessionContext.Device);
                            List<String> sbList = new List<string>();
                            // A null StatisticsBuffer fails here, as in ResetStatistics, before
                            // any library call is made.
                            foreach (UnifiedPOS.DeviceMonitor.V1_4.Statistic sv in StatisticsBuffer)
                            {
                                sbList.Add(sv.Name);
                            }

                            // This uses the same name-count and category-key rules as
                            // ResetStatistics. No names retrieves all statistics.
                            switch (sbList.Count)
                            {
                                case 0:
                                    res = device.RetrieveStatistics();
                                    break;
                                case 1:
                                    string sts = sbList[0];
                                    switch (sts)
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
                                            // RetrieveStatistic is the single-name overload. It
                                            // returns the same kind of XML string as the category
                                            // and list forms.
                                            res = device.RetrieveStatistic(sts);
                                            break;
                                    }
                                    break;
                                default:
                                    res = device.RetrieveStatistics(sbList.ToArray());
                                    break;
                            }
                        }
                        ));
                return res;
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>OPOSのメソッドUpdateStatisticsを実行する。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <param name="StatisticsBuffer">更新する統計項目の名前と値。</param>
        public virtual void UpdateStatistics(string ConsumerID, UnifiedPOS.DeviceMonitor.V1_4.StatisticList StatisticsBuffer)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(
                        delegate
                        {
                            Microsoft.PointOfService.DeviceMonitor device = ConcretizationDevice(sessionContext.Device);
                            // Library Statistic objects are built from each name and value pair,
                            // in the client's order.
                            List<Statistic> sbList = new List<Statistic>();
                            foreach (UnifiedPOS.DeviceMonitor.V1_4.Statistic sv in StatisticsBuffer)
                            {
                                sbList.Add(new Statistic(sv.Name, sv.Value));
                            }

                            // This uses the same category keys as ResetStatistics. With no
                            // entries, an empty array is passed rather than a category, and each
                            // single entry carries its own value.
                            switch (sbList.Count)
                            {
                                case 0:
                                    // With no entries, the empty array goes to the multi-entry
                                    // overload, and the library decides what an empty update
                                    // means.
                                    device.UpdateStatistics(sbList.ToArray());
                                    break;
                                case 1:
                                    Statistic s = sbList[0];
                                    switch (s.Name)
                                    {
                                        case "":
                                            // For a single entry named "", the value goes to every
                                            // statistic. For example, Name "" with Value 0 sets
                                            // all statistics to 0 in one call.
                                            device.UpdateStatistics(StatisticCategories.All, s.Value);
                                            break;
                                        case "M_":
                                            device.UpdateStatistics(StatisticCategories.Manufacturer, s.Value);
                                            break;
                                        case "U_":
                                            device.UpdateStatistics(StatisticCategories.Upos, s.Value);
                                            break;
                                        default:
                                            device.UpdateStatistic(s.Name, s.Value);
                                            break;
                                    }
                                    break;
                                default:
                                    device.UpdateStatistics(sbList.ToArray());
                                    break;
                            }
                        }
                        ));
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>OPOSのメソッドCompareFirmwareVersionを実行する。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <param name="FirmwareFileName">比較対象のファームウェアの情報を含んでいるファイルのパス。</param>
        /// <returns>比較結果。</returns>
        public virtual UnifiedPOS.DeviceMonitor.V1_4.CompareFirmwareResult CompareFirmwareVersion(string ConsumerID,
            string FirmwareFileName)
        {
            try
            {
                // Unknown is only a starting value. The delegate replaces it with the device's
                // mapped answer once the comparison completes.
                UnifiedPOS.DeviceMonitor.V1_4.CompareFirmwareResult result =
                    UnifiedPOS.DeviceMonitor.V1_4.CompareFirmwareResult.Unknown;
                // The firmware location is first turned into a local temporary file. The device
                // only ever sees that temporary path, never the client-supplied name.
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(
                    FirmwareFileName,
                    true, // compareFF
                    new UriToTempFileHelper.TargetMethod(
                        delegate(string tempFileName)
                        {
                            // The session is looked up inside the helper's callback, so the
                            // firmware location has already been turned into a file before an
                            // unknown consumer id is noticed.
                            ISessionContext sessionContext = GetSessionContext(ConsumerID);
                            sessionContext.DeviceThread.ExecuteOnWorkerThread(
                                new WorkerThreadHolder.TargetMethod(
                                    delegate
                                    {
                                        // The temporary file is recorded before the device uses
                                        // it, so it is deleted on Release or Close even when the
                                        // comparison throws.
                                        sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                                        // Different, Newer, Older, Equal and Unknown all have
                                        // entries in Convert. For example, a library Newer is
                                        // returned as the contract's Newer.
                                        result = (UnifiedPOS.DeviceMonitor.V1_4.CompareFirmwareResult)Convert[
                                            ConcretizationDevice(sessionContext.Device).CompareFirmwareVersion(tempFileName)];
                                    }
                                    ));
                        }));
                return result;
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>OPOSのメソッドUpdateFirmwareを実行する。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <param name="FirmwareFileName">更新するファームウェアの情報を含んでいるファイルのパス。</param>
        public virtual void UpdateFirmware(string ConsumerID, string FirmwareFileName)
        {
            try
            {
                // This is the same flow as CompareFirmwareVersion, with the helper's flag set to
                // false and no result to return.
                UriToTempFileHelper.UriToTempFileExecuteTargetMethod(
                    FirmwareFileName,
                    false, // compareFF
                    new UriToTempFileHelper.TargetMethod(
                        delegate(string tempFileName)
                        {
                            ISessionContext sessionContext = GetSessionContext(ConsumerID);
                            sessionContext.DeviceThread.ExecuteOnWorkerThread(
                                new WorkerThreadHolder.TargetMethod(
                                    delegate
                                    {
                                        // The file is recorded before UpdateFirmware runs, so it
                                        // is cleaned up even when the update fails.
                                        sessionContext.TempFileNamesForDeleteWhenCloseDevice.Add(tempFileName);
                                        // The update runs inside the worker delegate, so this
                                        // contract call returns only after the device's
                                        // UpdateFirmware call has returned or thrown.
                                        ConcretizationDevice(sessionContext.Device).UpdateFirmware(tempFileName);
                                    }
                                    ));
                        })
                        );
            }
            catch (PosControlException pce)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), pce);
                UnifiedPOS.DeviceMonitor.V1_4.UposException fault = new UnifiedPOS.DeviceMonitor.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)Convert[pce.ErrorCode];
                fault.ErrorCodeExtended = pce.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(fault, pce.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        #endregion

        #region Service Behavior

        /// <summary>WSPOSのバージョンを返す。</summary>
        /// <returns>WSPOSのバージョン</returns>
        public virtual UnifiedPOS.DeviceMonitor.V1_4.UposVersion GetWSPOSVersion()
        {
            // No session is required for this call.
            return _wsposVersion;
        }

        #endregion

        #region Device Event

        /// <summary>OPOSイベントDataEventのハンドラ。</summary>
        /// <param name="sender">SessionContext。</param>
        /// <param name="e">イベントデータ。</param>
        protected override void SessionContext_ServiceDataEvent(Object sender, DataEventArgs e)
        {
            try
            {
                // A null sender is not checked, so a null would become a NullReferenceException.
                // That exception is logged here, and then the finally block throws again on the
                // same null.
                ISessionContext sessionContext = sender as ISessionContext;
                // UPOSEventHandlingOnGoing stays true for the whole delivery, including the retry
                // loop and the response wait. WaitForEventHandlerReturned depends on this flag
                // before Release and Close.
                sessionContext.UPOSEventHandlingOnGoing = true;
                // A non-null port means the consumer gave an endpoint in OpenSession, and delivery
                // is then a direct call on that channel instead of a handoff to a poll.
                if (sessionContext.ConsumerEventPort != null)
                {
                    // 双方向モードの場合。
                    // 直接イベントを送る。
                    Thread thread = new Thread(delegate()
                    {
                        // The port is cast once per event, and the same channel object is used for
                        // every retry of this event.
                        UnifiedPOS.DeviceMonitorEvents.V1_4.DeviceMonitorEvent consumerEventPort =
                            ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool retry = false;
                        // Delivery is retried with no delay and no retry limit while the failure
                        // is a timeout or a missing endpoint. It stops only once the session is
                        // closed. Every other exception ends delivery after one attempt.
                        do
                        {
                            // retry is reset at the top of each pass, so only a failure in the
                            // current pass can repeat the loop.
                            retry = false;
                            try
                            {
                                if (sessionContext.EventRequestProperties != null)
                                {
                                    // システム的にメソッドの実行がない限りServiceThreadがメソッドと競合することはない。
                                    Microsoft.PointOfService.DeviceMonitor device = ConcretizationDevice(sessionContext.Device);
                                    // Property values are read by reflection on this delivery
                                    // thread, not on the session worker thread.
                                    Type type = device.GetType();
                                    UnifiedPOS.DeviceMonitorEvents.V1_4.ParameterList list =
                                        new UnifiedPOS.DeviceMonitorEvents.V1_4.ParameterList();
                                    foreach (string propName in sessionContext.EventRequestProperties)
                                    {
                                        // The names were checked against the device type when they
                                        // were stored, so GetProperty returns non-null here.
                                        object propValue = type.GetProperty(propName).GetValue(device, null);
                                        list.Add(propName, propValue);
                                    }
                                    // The event goes out with the session's consumer id, the
                                    // device's ToString text as its source, and the event's id,
                                    // time stamp and status. The reply carries the consumer's two
                                    // flags.
                                    UnifiedPOS.DeviceMonitorEvents.V1_4.DataContainedEventData result =
                                    consumerEventPort.DataContainedEvent(sessionContext.ConsumerID,
                                        sessionContext.Device.ToString(), e.EventId, e.TimeStamp,
                                        e.Status, list);
                                    // The consumer's reply decides whether input properties are
                                    // cleared and data events are re-enabled. Neither happens
                                    // unless the consumer asks for it.
                                    if (result.CallClearInputProperties)
                                    {
                                        // This call and the re-enable below run on the delivery
                                        // thread and act on the device directly.
                                        device.ClearInputProperties();
                                    }
                                    if (result.SetDataEventEnabled)
                                    {
                                        device.DataEventEnabled = true;
                                    }
                                }
                                else
                                {
                                    // The plain DataEvent call returns no reply, so the device's
                                    // input properties and DataEventEnabled are left as the device
                                    // set them.
                                    consumerEventPort.DataEvent(sessionContext.ConsumerID,
                                        sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.Status);
                                }
                            }
                            catch (Exception ex)
                            {
                                // TimeoutException and EndpointNotFoundException mean the consumer
                                // could not be reached. Faults returned by the consumer and other
                                // errors are not retried.
                                if (ex is TimeoutException || ex is EndpointNotFoundException)
                                {
                                    retry = true;
                                    // IsClosed is the only exit from a failing retry loop. Closing
                                    // the session is what ends repeated delivery attempts to an
                                    // endpoint that has gone away.
                                    if (sessionContext.IsClosed == true)
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(),
                                            "Network timeout when event notify, and session closed.");
                                        // This break leaves the do-while even though retry was
                                        // just set to true. Without it, a closed session would
                                        // keep the loop running.
                                        break;
                                    }
                                    else
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(),
                                           "Network timeout when event notify, then retry.");
                                    }
                                }
                                else
                                {
                                    // Any other failure, including a fault returned by the
                                    // consumer, ends delivery after this one attempt and is not
                                    // logged here.
                                    break;
                                }
                            }
                        } while (retry == true);
                    }
                    );
                    // Each delivery gets a new thread, and Join keeps the device's handler waiting
                    // until delivery and all retries have finished.
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    // 一方向モードの場合。
                    // コンシューマにイベントを通知する。
                    sessionContext.DeviceEventArgs = e;
                    // DeviceEventArgs is written before the signal, so a poll woken by
                    // DeviceEventHappened reads this event. A later event overwrites it.
                    sessionContext.DeviceEventHappened.Signal();

                    // コンシューマのサービスコントラクトメソッドから SetEventResponse() が
                    // 呼ばれるのを待つ。
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        // システム的にメソッドの実行がない限りServiceThreadがメソッドと競合することはない。
                        if (sessionContext.EventRequestProperties != null)
                        {
                            // These flags come from the most recent DataContained response stored
                            // by SetEventResponse. They are only applied when the wait succeeded.
                            if (sessionContext.CallClearInputProperties)
                            {
                                ConcretizationDevice(sessionContext.Device).ClearInputProperties();
                            }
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
                // A disposed wait handle or channel during shutdown ends up here. It is only
                // logged and does not leave the handler.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
            }
            catch (Exception ex)
            {
                // Every other exception is also logged and swallowed, so a failed delivery is not
                // passed back into the device's event dispatch.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
            }
            finally
            {
                // The context is taken again from sender because the local from the try block is
                // out of scope here.
                ISessionContext sessionContext = sender as ISessionContext;
                // Clearing the flag here, on every exit path, lets a Release or DisposeDevice that
                // is waiting for handlers go on.
                sessionContext.UPOSEventHandlingOnGoing = false;
            }
        }

        /// <summary>OPOSイベントDirectIOEventのハンドラ。</summary>
        /// <param name="sender">SessionContext。</param>
        /// <param name="e">イベントデータ。</param>
        protected override void SessionContext_ServiceDirectIOEvent(Object sender, DirectIOEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                // The mode test is the same as in the data handler. In both modes the consumer's
                // DirectIO reply is written back into e.
                if (sessionContext.ConsumerEventPort != null)
                {
                    // 双方向モードの場合。
                    // 直接イベントを送る。
                    Thread thread = new Thread(delegate()
                    {
                        UnifiedPOS.DeviceMonitorEvents.V1_4.DeviceMonitorEvent consumerEventPort =
                            ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool retry = false;
                        do
                        {
                            retry = false;
                            try
                            {
                                // The object payload must be a string, or null. Any other type
                                // throws InvalidCastException and is logged without delivery.
                                string objString = (string)e.Object;
                                // The outgoing payload uses the string-to-binary direction, the
                                // same one DirectIO uses for the value it returns to the client.
                                string artsBinaryObject = ConvertStringToARTSBinary(sessionContext.IsLegacySO,
                                    sessionContext.CodePageConversion, objString);
                                UnifiedPOS.DeviceMonitorEvents.V1_4.DirectIOData data =
                                    consumerEventPort.DirectIOEvent(sessionContext.ConsumerID,
                                    sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.EventNumber,
                                     e.Data, artsBinaryObject);
                                // Writing back to e passes the consumer's Data and Obj to the
                                // device as the DirectIO event result. If the call fails, the
                                // original values stay.
                                e.Data = data.Data;
                                // The reply object goes the other way, from binary to string,
                                // matching how DirectIO converts a client's request before it
                                // reaches the device.
                                e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO,
                                    sessionContext.CodePageConversion, (string)data.Obj);
                            }
                            catch (Exception ex)
                            {
                                if (ex is TimeoutException || ex is EndpointNotFoundException)
                                {
                                    retry = true;
                                    if (sessionContext.IsClosed == true)
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(),
                                            "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    else
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(),
                                            "Network timeout when event notify, then retry.");
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        } while (retry == true);
                    }
                    );
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    // 一方向モードの場合。
                    // コンシューマにイベントを通知する。
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();

                    // コンシューマのサービスコントラクトメソッドから SetEventResponse() が
                    // 呼ばれるのを待つ。
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        // SetEventResponse stores a DirectIOData here only after checking that the
                        // pending event is a DirectIO event with the same EventID.
                        UnifiedPOS.DeviceMonitor.V1_4.DirectIOData data =
                            sessionContext.DeviceEventResponse as UnifiedPOS.DeviceMonitor.V1_4.DirectIOData;
                        // This value is the DirectIOData stored by SetEventResponse. In this
                        // branch the returned Obj goes through ConvertARTSBinaryToString, as in
                        // the bi-directional branch.
                        e.Data = data.Data;
                        e.Object = ConvertARTSBinaryToString(sessionContext.IsLegacySO,
                            sessionContext.CodePageConversion, (string)data.Obj);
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

        /// <summary>OPOSイベントErrorEventのハンドラ。</summary>
        /// <param name="sender">SessionContext。</param>
        /// <param name="e">イベントデータ。</param>
        protected override void SessionContext_ServiceErrorEvent(Object sender, DeviceErrorEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (sessionContext.ConsumerEventPort != null)
                {
                    // 双方向モードの場合。
                    // 直接イベントを送る。
                    Thread thread = new Thread(delegate()
                    {
                        UnifiedPOS.DeviceMonitorEvents.V1_4.DeviceMonitorEvent consumerEventPort =
                            ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool retry = false;
                        do
                        {
                            retry = false;
                            try
                            {
                                // Error code, locus and response are each mapped through
                                // EventConvert. A device locus other than Input or InputData, or a
                                // response other than Clear or ContinueInput, has no entry and
                                // throws KeyNotFoundException before the call.
                                UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorResponse result =
                                    consumerEventPort.ErrorEvent(sessionContext.ConsumerID,
                                        sessionContext.Device.ToString(), e.EventId, e.TimeStamp,
                                        (UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorCode)EventConvert[e.ErrorCode],
                                        e.ErrorCodeExtended,
                                        (UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorLocus)EventConvert[e.ErrorLocus],
                                        (UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorResponse)EventConvert[e.ErrorResponse]);
                                // The consumer's answer decides how the device recovers from the
                                // error.
                                e.ErrorResponse = (ErrorResponse)EventConvert[result];
                            }
                            catch (Exception ex)
                            {
                                if (ex is TimeoutException || ex is EndpointNotFoundException)
                                {
                                    retry = true;
                                    if (sessionContext.IsClosed == true)
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(),
                                            "Network timeout when event notify, and session closed.");
                                        // When the consumer is unreachable and the session is
                                        // closed, the error is answered with Clear, so the device
                                        // does not keep retrying for a consumer that is gone.
                                        e.ErrorResponse = ErrorResponse.Clear;
                                        break;
                                    }
                                    else
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(),
                                            "Network timeout when event notify, then retry.");
                                    }
                                }
                                else
                                {
                                    // For any other failure, e keeps the ErrorResponse the device
                                    // proposed. It is only overwritten after a successful call or
                                    // when the session is found closed.
                                    break;
                                }
                            }
                        } while (retry == true);
                    }
                    );
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    // 一方向モードの場合。
                    // コンシューマにイベントを通知する。
                    sessionContext.DeviceEventArgs = e;
                    sessionContext.DeviceEventHappened.Signal();

                    // コンシューマのサービスコントラクトメソッドから SetEventResponse() が
                    // 呼ばれるのを待つ。
                    if (sessionContext.SetEventResponseCalled.Wait(sessionContext.EventResponseTimeout))
                    {
                        // EventConvert has DeviceMonitor ErrorResponse keys for Clear, Continue
                        // and Retry, so all three answers from a polling consumer can be mapped.
                        // For the callback enum it has entries only for Clear and Continue. The
                        // two enums are different types, so their entries do not collide.
                        UnifiedPOS.DeviceMonitor.V1_4.ErrorResponse result =
                            (UnifiedPOS.DeviceMonitor.V1_4.ErrorResponse)sessionContext.DeviceEventResponse;
                        // The stored response is the DeviceMonitor ErrorResponse from
                        // SetEventResponse. EventConvert maps it to the device value, with
                        // Continue becoming ContinueInput.
                        e.ErrorResponse = (ErrorResponse)EventConvert[result];
                    }
                    else
                    {
                        // With no response before EventResponseTimeout, the error is cleared by
                        // default.
                        e.ErrorResponse = ErrorResponse.Clear;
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

        /// <summary>OPOSイベントOutputCompleteEventのハンドラ。</summary>
        /// <param name="sender">SessionContext。</param>
        /// <param name="e">イベントデータ。</param>
        protected override void SessionContext_ServiceOutputCompleteEvent(Object sender, OutputCompleteEventArgs e)
        {
            try
            {
                // The mode test decides between a delivery thread that sends nothing and parking
                // the event for a poll.
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (sessionContext.ConsumerEventPort != null)
                {
                    // 双方向モードの場合。
                    Thread thread = new Thread(delegate()
                    {
                        UnifiedPOS.DeviceMonitorEvents.V1_4.DeviceMonitorEvent consumerEventPort =
                            ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool retry = false;
                        do
                        {
                            // This try block has no body, so the loop makes exactly one pass.
                            // Output-complete events are not sent to a bi-directional consumer.
                            try
                            {
                            }
                            catch (Exception ex)
                            {
                                if (ex is TimeoutException || ex is EndpointNotFoundException)
                                {
                                    retry = true;
                                    if (sessionContext.IsClosed == true)
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(),
                                            "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    else
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(),
                                            "Network timeout when event notify, then retry.");
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        } while (retry == true);
                    }
                    );
                    // The thread is still started and joined, so the flag set above and the
                    // finally block behave as they do for the other events.
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    // 一方向モードの場合。
                    // コンシューマにイベントを通知する。
                    sessionContext.DeviceEventArgs = e;
                    // While this wait lasts, DeviceEventArgs holds the output-complete event. A
                    // SetEventResponse for any of the response kinds is then refused as Invalid
                    // Operation, and the wait runs to its timeout.
                    sessionContext.DeviceEventHappened.Signal();

                    // コンシューマのサービスコントラクトメソッドから SetEventResponse() が
                    // 呼ばれるのを待つ。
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

        /// <summary>OPOSイベントStatusUpdateEventのハンドラ。</summary>
        /// <param name="sender">SessionContext。</param>
        /// <param name="e">イベントデータ。</param>
        protected override void SessionContext_ServiceStatusUpdateEvent(Object sender, StatusUpdateEventArgs e)
        {
            try
            {
                ISessionContext sessionContext = sender as ISessionContext;
                sessionContext.UPOSEventHandlingOnGoing = true;
                if (sessionContext.ConsumerEventPort != null)
                {
                    // 双方向モードの場合。
                    // 直接イベントを送る。
                    Thread thread = new Thread(delegate()
                    {
                        UnifiedPOS.DeviceMonitorEvents.V1_4.DeviceMonitorEvent consumerEventPort =
                            ConcretizationConsumerEventPort(sessionContext.ConsumerEventPort);
                        bool retry = false;
                        do
                        {
                            retry = false;
                            try
                            {
                                // StatusUpdateEvent returns nothing, so the device receives no
                                // response for a status event.
                                consumerEventPort.StatusUpdateEvent(sessionContext.ConsumerID,
                                    sessionContext.Device.ToString(), e.EventId, e.TimeStamp, e.Status);
                            }
                            catch (Exception ex)
                            {
                                if (ex is TimeoutException || ex is EndpointNotFoundException)
                                {
                                    retry = true;
                                    if (sessionContext.IsClosed == true)
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(),
                                            "Network timeout when event notify, and session closed.");
                                        break;
                                    }
                                    else
                                    {
                                        LogWriteLineMessage(MethodBase.GetCurrentMethod(),
                                            "Network timeout when event notify, then retry.");
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }
                        } while (retry == true);
                    }
                    );
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    // 一方向モードの場合。
                    // コンシューマにイベントを通知する。
                    sessionContext.DeviceEventArgs = e;
                    // Only the EventID of a StatusUpdate response is checked. Nothing from the
                    // response is applied to e, so the wait only paces the handler.
                    sessionContext.DeviceEventHappened.Signal();

                    // コンシューマのサービスコントラクトメソッドから SetEventResponse() が
                    // 呼ばれるのを待つ。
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

        /// <summary>OPOSイベントをポーリングするメソッド、一方向モードでのみ有効。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <returns>発生したイベント。</returns>
        public virtual UnifiedPOS.DeviceMonitor.V1_4.DeviceMonitorEvent PollForUPOSEvent(string ConsumerID)
        {
            try
            {
                // The session lookup comes before the mode check, so an unknown id fails with a
                // session fault before the bi-directional test.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                if (sessionContext.ConsumerEventPort != null)
                {
                    // This Illegal fault is built directly rather than through Convert. It is
                    // thrown inside the try, so the outer catch logs it before rethrowing.
                    throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(
                        new UnifiedPOS.DeviceMonitor.V1_4.UposException() { ErrorCode = UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Illegal },
                        "bi-direction mode.",
                        new FaultCode("Server"));
                }

                //	複数スレッドからPollForUPOSEventがコールされたときの挙動。
                //	ポーリング待ち続行中にPollForUPOSEventが再度コールされたら、過去のポーリングを打切りする。
                //	同様に、ポーリング待ち中にタイムアウトが発生したら、ポーリングを打ち切りする。

                //	前回のポーリングスレッドが終了するのをタイムアウトまで待機する
                lock (sessionContext)
                {
                    // Holding the session lock means two new callers cannot both signal and wait
                    // on the same earlier poll at once. The wait inside the lock is bounded by
                    // EventPollingTimeout, so a stuck earlier poll delays this caller but does not
                    // block it forever.
                    if (sessionContext.IsPollingNow == true)
                    {
                        // For example, poll A is waiting when poll B arrives. B sees IsPollingNow,
                        // signals OtherPollForUPOSEventCalled and waits here. A wakes with index
                        // 1, returns null and signals PreviousPollForUPOSEventEnded in its finally
                        // block, which lets B go on.
                        sessionContext.OtherPollForUPOSEventCalled.Signal();
                        // The result of this Wait is not checked. If the earlier poll does not
                        // signal within EventPollingTimeout, this caller goes on anyway and starts
                        // its own wait.
                        sessionContext.PreviousPollForUPOSEventEnded.Wait(sessionContext.EventPollingTimeout);
                    }
                }

                // IsPollingNow is set outside the lock. A caller arriving between the lock release
                // and this line sees false and does not cancel this poll.
                sessionContext.IsPollingNow = true;
                // The order of this array fixes the meaning of WaitForAny's return value. Index 0
                // is a device event and index 1 is a newer PollForUPOSEvent call. Any other value
                // is a timeout. The check below and the finally block both rely on this order.
                IEventWait[] otherEventWaits = new IEventWait[2] {
                    sessionContext.DeviceEventHappened,
                    sessionContext.OtherPollForUPOSEventCalled,
                };
                // The wait may end for three reasons. With EventPollingTimeout 30000 (a configured
                // 30 seconds), a call with no device event and no newer poll ends after about 30 s
                // and returns null.
                int ret = sessionContext.DeviceEventHappened.WaitForAny(
                            otherEventWaits,
                            sessionContext.EventPollingTimeout
                            );
                // client は Timeout を認識しないのでここでの Timeout はチェックしない。

                try
                {
                    // デバイスイベント以外で待ちが終わった場合 (タイムアウトまたは他の PollForUPOSEvent のコール)、
                    // このイベントポーリングを無視する。
                    if (ret != 0)
                    {
                        // Both a timeout and a newer poll give null rather than a fault, so the
                        // client cannot tell them apart from this result.
                        LogWriteLineMessage(MethodBase.GetCurrentMethod(),
                            "PollForUPOSEvent aborted by timeout or other PollForUPOSEvent call.");
                        return null;
                    }

                    // DeviceEventArgs was stored by the event handler just before it signalled
                    // DeviceEventHappened. The runtime type of that value selects which member of
                    // the returned event is filled. Exactly one member is set per event.
                    if (sessionContext.DeviceEventArgs is DirectIOEventArgs)
                    {
                        // The cast repeats the type test above. The payload has to be a string or
                        // null, as in the bi-directional DirectIO path.
                        DirectIOEventArgs dioea = sessionContext.DeviceEventArgs as DirectIOEventArgs;
                        UnifiedPOS.DeviceMonitor.V1_4.DeviceMonitorEvent pollEvent =
                            new UnifiedPOS.DeviceMonitor.V1_4.DeviceMonitorEvent();
                        pollEvent.DirectIOEvent = new UnifiedPOS.DeviceMonitor.V1_4.DirectIOEvent();
                        pollEvent.DirectIOEvent.Source = sessionContext.Device.ToString();
                        pollEvent.DirectIOEvent.EventID = dioea.EventId;
                        pollEvent.DirectIOEvent.TimeStamp = dioea.TimeStamp;
                        pollEvent.DirectIOEvent.EventNumber = dioea.EventNumber;
                        pollEvent.DirectIOEvent.Data = dioea.Data;
                        // The object payload goes through the same code-page conversion as the
                        // DirectIO method. That keeps polled and bi-directional events
                        // byte-compatible for the same session settings.
                        pollEvent.DirectIOEvent.Obj = ConvertStringToARTSBinary(sessionContext.IsLegacySO,
                            sessionContext.CodePageConversion, (string)dioea.Object);
                        return pollEvent;
                    }
                    if (sessionContext.DeviceEventArgs is DataEventArgs)
                    {
                        DataEventArgs dea = sessionContext.DeviceEventArgs as DataEventArgs;
                        UnifiedPOS.DeviceMonitor.V1_4.DeviceMonitorEvent pollEvent =
                            new UnifiedPOS.DeviceMonitor.V1_4.DeviceMonitorEvent();
                        // プロパティを設定していない場合。
                        if (sessionContext.EventRequestProperties == null)
                        {
                            // With no requested properties the plain DataEvent member is filled.
                            // This is the same choice the bi-directional handler makes between
                            // DataEvent and DataContainedEvent.
                            pollEvent.DataEvent = new UnifiedPOS.DeviceMonitor.V1_4.DataEvent();
                            pollEvent.DataEvent.Source = sessionContext.Device.ToString();
                            pollEvent.DataEvent.EventID = dea.EventId;
                            pollEvent.DataEvent.TimeStamp = dea.TimeStamp;
                            pollEvent.DataEvent.Status = dea.Status;
                        }
                        else
                        {
                            // システム的にメソッドの実行がない限りServiceThreadがメソッドと競合することはない。
                            Microsoft.PointOfService.DeviceMonitor device = ConcretizationDevice(sessionContext.Device);
                            Type type = device.GetType();
                            UnifiedPOS.DeviceMonitor.V1_4.ParameterList list =
                                new UnifiedPOS.DeviceMonitor.V1_4.ParameterList();
                            foreach (string propName in sessionContext.EventRequestProperties)
                            {
                                // GetProperty is not null-checked here. SetEventRequestProperties
                                // only stores names that it found on the device type.
                                object propValue = type.GetProperty(propName).GetValue(device, null);
                                list.Add(propName, propValue);
                            }
                            pollEvent.DataContainedEvent = new UnifiedPOS.DeviceMonitor.V1_4.DataContainedEvent();
                            pollEvent.DataContainedEvent.Source = sessionContext.Device.ToString();
                            pollEvent.DataContainedEvent.EventID = dea.EventId;
                            pollEvent.DataContainedEvent.TimeStamp = dea.TimeStamp;
                            pollEvent.DataContainedEvent.Status = dea.Status;
                            pollEvent.DataContainedEvent.Parameters = list;
                        }
                        return pollEvent;
                    }
                    if (sessionContext.DeviceEventArgs is DeviceErrorEventArgs)
                    {
                        // The ErrorResponse sent here is the device's proposed response, given so
                        // the consumer can choose. The consumer's choice comes back through
                        // SetEventResponse.
                        DeviceErrorEventArgs debea = sessionContext.DeviceEventArgs as DeviceErrorEventArgs;
                        UnifiedPOS.DeviceMonitor.V1_4.DeviceMonitorEvent pollEvent =
                            new UnifiedPOS.DeviceMonitor.V1_4.DeviceMonitorEvent();
                        pollEvent.ErrorEvent = new UnifiedPOS.DeviceMonitor.V1_4.ErrorEvent();
                        pollEvent.ErrorEvent.Source = sessionContext.Device.ToString();
                        pollEvent.ErrorEvent.EventID = debea.EventId;
                        pollEvent.ErrorEvent.TimeStamp = debea.TimeStamp;
                        // Error fields are mapped through EventConvert. A device value with no
                        // entry there throws KeyNotFoundException, which is logged and rethrown
                        // below.
                        pollEvent.ErrorEvent.ErrorCode = (UnifiedPOS.DeviceMonitor.V1_4.ErrorCode)
                            EventConvert[debea.ErrorCode];
                        pollEvent.ErrorEvent.ErrorCodeExtended = debea.ErrorCodeExtended;
                        pollEvent.ErrorEvent.ErrorLocus = (UnifiedPOS.DeviceMonitor.V1_4.ErrorLocus)
                            EventConvert[debea.ErrorLocus];
                        pollEvent.ErrorEvent.ErrorResponse = (UnifiedPOS.DeviceMonitor.V1_4.ErrorResponse)
                            EventConvert[debea.ErrorResponse];
                        return pollEvent;
                    }
                    if (sessionContext.DeviceEventArgs is StatusUpdateEventArgs)
                    {
                        StatusUpdateEventArgs suea = sessionContext.DeviceEventArgs as StatusUpdateEventArgs;
                        UnifiedPOS.DeviceMonitor.V1_4.DeviceMonitorEvent pollEvent =
                            new UnifiedPOS.DeviceMonitor.V1_4.DeviceMonitorEvent();
                        pollEvent.StatusUpdateEvent = new UnifiedPOS.DeviceMonitor.V1_4.StatusUpdateEvent();
                        pollEvent.StatusUpdateEvent.Source = sessionContext.Device.ToString();
                        pollEvent.StatusUpdateEvent.EventID = suea.EventId;
                        pollEvent.StatusUpdateEvent.TimeStamp = suea.TimeStamp;
                        pollEvent.StatusUpdateEvent.Status = suea.Status;
                        return pollEvent;
                    }
                    // OutputCompleteEventArgs has no branch above. An output-complete event
                    // reaching a poll ends here as a Failure fault, while the handler side still
                    // waits for a response.
                    throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(
                        new UnifiedPOS.DeviceMonitor.V1_4.UposException() { ErrorCode = UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Failure },
                        "Invalid Device Event type.",
                        new FaultCode("Server"));
                }
                finally
                {
                    // This finally runs on every path, including a null return and a fault, so
                    // IsPollingNow never stays set after this call ends.
                    sessionContext.IsPollingNow = false;
                    //	他の PollForUPOSEvent のコールで打ち切られた場合は、待機中のスレッドに終了を知らせる
                    if (ret == 1 || sessionContext.OtherPollForUPOSEventCalled.Wait(0))
                    {
                        // ret 1 means a newer poll cut this one short. Wait(0) tests the cancel
                        // signal without blocking, which also covers a newer poll that signalled
                        // just as a device event ended this wait.
                        sessionContext.PreviousPollForUPOSEventEnded.Signal();
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the contract methods, this catch has no PosControlException mapping.
                // Every exception, including the mode and event-type faults above, is logged and
                // rethrown as it is.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>PollForUPOSEventで受け取ったDeviceEventに対するイベント応答処理を行う、 一方向モードでのみ有効。</summary>
        /// <param name="ConsumerID">SessionID。</param>
        /// <param name="Response">イベント応答に必要なパラメ－タ。</param>
        public virtual void SetEventResponse(string ConsumerID, UnifiedPOS.DeviceMonitor.V1_4.DeviceMonitorEventResponse Response)
        {
            // This is the second half of one-way event delivery. The device-side handler is
            // blocked in SetEventResponseCalled.Wait until this signal arrives or
            // EventResponseTimeout passes.
            try
            {
                // The lookup comes first, so an unknown id is refused before the mode check and
                // before any response field is read.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // In bi-directional mode the response comes back as the return value of the
                // callback, so this entry point is refused.
                if (sessionContext.ConsumerEventPort != null)
                {
                    throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(
                        new UnifiedPOS.DeviceMonitor.V1_4.UposException() { ErrorCode = UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Illegal },
                        "bi-direction mode.",
                        new FaultCode("Server"));
                }

                // Only the first non-null response member is used, checked in this order:
                // DirectIO, Data, DataContained, Error, StatusUpdate. A response with none set is
                // rejected. Any mismatch throws before SetEventResponseCalled is signalled, so the
                // device-side handler keeps waiting until its own timeout.
                if (Response.DirectIOEventResponse != null)
                {
                    // A response is accepted only if its type and EventID match the event last
                    // stored by a handler. A late answer to an older event fails on the EventID
                    // check.
                    DirectIOEventArgs event_ = sessionContext.DeviceEventArgs as DirectIOEventArgs;
                    // A response whose member does not match the pending event's kind is refused
                    // with Illegal, for example a StatusUpdate response while a DirectIO event is
                    // waiting.
                    if (event_ == null)
                    {
                        throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(
                            new UnifiedPOS.DeviceMonitor.V1_4.UposException() { ErrorCode = UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Illegal },
                            "Invalid Operation.",
                            new FaultCode("Server"));
                    }
                    // For example, with event 7 pending, a response carrying EventID 6 is refused
                    // as Invalid EventID, and the handler keeps waiting.
                    if (Response.DirectIOEventResponse.EventID != event_.EventId)
                    {
                        throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(
                            new UnifiedPOS.DeviceMonitor.V1_4.UposException() { ErrorCode = UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Illegal },
                            "Invalid EventID.",
                            new FaultCode("Server"));
                    }
                    // This object is later cast back to the DirectIOData type by the DirectIO
                    // handler, so the types must stay in step.
                    sessionContext.DeviceEventResponse = Response.DirectIOEventResponse.DirectIOData;
                }
                else if (Response.DataEventResponse != null)
                {
                    // A plain DataEventResponse carries no values. It only releases the waiting
                    // handler. The DataContained flags set by an earlier response stay as they
                    // were.
                    DataEventArgs event_ = sessionContext.DeviceEventArgs as DataEventArgs;
                    // DataEventResponse and DataContainedEventResponse both require the pending
                    // event to be DataEventArgs, so either form can answer a data event.
                    if (event_ == null)
                    {
                        throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(
                            new UnifiedPOS.DeviceMonitor.V1_4.UposException() { ErrorCode = UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Illegal },
                            "Invalid Operation.",
                            new FaultCode("Server"));
                    }
                    if (Response.DataEventResponse.EventID != event_.EventId)
                    {
                        throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(
                            new UnifiedPOS.DeviceMonitor.V1_4.UposException() { ErrorCode = UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Illegal },
                            "Invalid EventID.",
                            new FaultCode("Server"));
                    }
                }
                else if (Response.DataContainedEventResponse != null)
                {
                    DataEventArgs event_ = sessionContext.DeviceEventArgs as DataEventArgs;
                    if (event_ == null)
                    {
                        throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(
                            new UnifiedPOS.DeviceMonitor.V1_4.UposException() { ErrorCode = UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Illegal },
                            "Invalid Operation.",
                            new FaultCode("Server"));
                    }
                    if (Response.DataContainedEventResponse.EventID != event_.EventId)
                    {
                        throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(
                            new UnifiedPOS.DeviceMonitor.V1_4.UposException() { ErrorCode = UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Illegal },
                            "Invalid EventID.",
                            new FaultCode("Server"));
                    }
                    // These two flags are read by the data-event handler after the wait. They
                    // apply only while EventRequestProperties is non-null.
                    sessionContext.CallClearInputProperties =
                    Response.DataContainedEventResponse.CallClearInputProperties;
                    sessionContext.SetDataEventEnabled =
                    Response.DataContainedEventResponse.SetDataEventEnabled;
                }
                else if (Response.ErrorEventResponse != null)
                {
                    DeviceErrorEventArgs event_ = sessionContext.DeviceEventArgs as DeviceErrorEventArgs;
                    if (event_ == null)
                    {
                        throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(
                            new UnifiedPOS.DeviceMonitor.V1_4.UposException() { ErrorCode = UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Illegal },
                            "Invalid Operation.",
                            new FaultCode("Server"));
                    }
                    if (Response.ErrorEventResponse.EventID != event_.EventId)
                    {
                        throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(
                            new UnifiedPOS.DeviceMonitor.V1_4.UposException() { ErrorCode = UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Illegal },
                            "Invalid EventID.",
                            new FaultCode("Server"));
                    }
                    // The data-event handler later casts this value straight to the DeviceMonitor
                    // ErrorResponse type and then maps it through EventConvert. Retry is included
                    // there for this direction.
                    sessionContext.DeviceEventResponse = Response.ErrorEventResponse.ErrorResponse;
                }
                else if (Response.StatusUpdateEventResponse != null)
                {
                    StatusUpdateEventArgs event_ = sessionContext.DeviceEventArgs as StatusUpdateEventArgs;
                    if (event_ == null)
                    {
                        throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(
                            new UnifiedPOS.DeviceMonitor.V1_4.UposException() { ErrorCode = UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Illegal },
                            "Invalid Operation.",
                            new FaultCode("Server"));
                    }
                    if (Response.StatusUpdateEventResponse.EventID != event_.EventId)
                    {
                        throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(
                            new UnifiedPOS.DeviceMonitor.V1_4.UposException() { ErrorCode = UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Illegal },
                            "Invalid EventID.",
                            new FaultCode("Server"));
                    }
                }
                else
                {
                    throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(
                        new UnifiedPOS.DeviceMonitor.V1_4.UposException() { ErrorCode = UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Illegal },
                        "Invalid EventResponse argument.",
                        new FaultCode("Server"));
                }
                // This signal is reached only after validation succeeds. It wakes the handler that
                // is blocked on the device event thread.
                sessionContext.SetEventResponseCalled.Signal();
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        #endregion
        /// <summary>
        /// Only passes on to the base class. This class's own instance state is the three
        /// constructor values, and none of them needs releasing.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
        }
        #region CallContract public methods

        /// <summary>プロバイダ用設定情報。</summary>
        protected static Dictionary<Enum, Enum> Convert = new Dictionary<Enum, Enum>(){
            {Microsoft.PointOfService.PowerReporting.Advanced, UnifiedPOS.DeviceMonitor.V1_4.PowerReporting.Advanced},
            {Microsoft.PointOfService.PowerReporting.None, UnifiedPOS.DeviceMonitor.V1_4.PowerReporting.None},
            {Microsoft.PointOfService.PowerReporting.Standard, UnifiedPOS.DeviceMonitor.V1_4.PowerReporting.Simple},
            {UnifiedPOS.DeviceMonitor.V1_4.PowerReporting.Advanced, Microsoft.PointOfService.PowerReporting.Advanced},
            {UnifiedPOS.DeviceMonitor.V1_4.PowerReporting.None, Microsoft.PointOfService.PowerReporting.None},
            {UnifiedPOS.DeviceMonitor.V1_4.PowerReporting.Simple, Microsoft.PointOfService.PowerReporting.Standard},
            {Microsoft.PointOfService.PowerNotification.Disabled, UnifiedPOS.DeviceMonitor.V1_4.PowerNotification.Disabled},
            {Microsoft.PointOfService.PowerNotification.Enabled, UnifiedPOS.DeviceMonitor.V1_4.PowerNotification.Enabled},
            {UnifiedPOS.DeviceMonitor.V1_4.PowerNotification.Disabled, Microsoft.PointOfService.PowerNotification.Disabled},
            {UnifiedPOS.DeviceMonitor.V1_4.PowerNotification.Enabled, Microsoft.PointOfService.PowerNotification.Enabled},
            {Microsoft.PointOfService.PowerState.Off, UnifiedPOS.DeviceMonitor.V1_4.PowerState.Off},
            {Microsoft.PointOfService.PowerState.Offline, UnifiedPOS.DeviceMonitor.V1_4.PowerState.Offline},
            {Microsoft.PointOfService.PowerState.OffOffline, UnifiedPOS.DeviceMonitor.V1_4.PowerState.OffOffline},
            {Microsoft.PointOfService.PowerState.Online, UnifiedPOS.DeviceMonitor.V1_4.PowerState.Online},
            {Microsoft.PointOfService.PowerState.Unknown, UnifiedPOS.DeviceMonitor.V1_4.PowerState.Unknown},
            {UnifiedPOS.DeviceMonitor.V1_4.PowerState.Off, Microsoft.PointOfService.PowerState.Off},
            {UnifiedPOS.DeviceMonitor.V1_4.PowerState.Offline, Microsoft.PointOfService.PowerState.Offline},
            {UnifiedPOS.DeviceMonitor.V1_4.PowerState.OffOffline, Microsoft.PointOfService.PowerState.OffOffline},
            {UnifiedPOS.DeviceMonitor.V1_4.PowerState.Online, Microsoft.PointOfService.PowerState.Online},
            {UnifiedPOS.DeviceMonitor.V1_4.PowerState.Unknown, Microsoft.PointOfService.PowerState.Unknown},
            {Microsoft.PointOfService.ControlState.Busy, UnifiedPOS.DeviceMonitor.V1_4.ControlState.Busy},
            {Microsoft.PointOfService.ControlState.Closed, UnifiedPOS.DeviceMonitor.V1_4.ControlState.Closed},
            {Microsoft.PointOfService.ControlState.Error, UnifiedPOS.DeviceMonitor.V1_4.ControlState.Error},
            {Microsoft.PointOfService.ControlState.Idle, UnifiedPOS.DeviceMonitor.V1_4.ControlState.Idle},
            {UnifiedPOS.DeviceMonitor.V1_4.ControlState.Busy, Microsoft.PointOfService.ControlState.Busy},
            {UnifiedPOS.DeviceMonitor.V1_4.ControlState.Closed, Microsoft.PointOfService.ControlState.Closed},
            {UnifiedPOS.DeviceMonitor.V1_4.ControlState.Error, Microsoft.PointOfService.ControlState.Error},
            {UnifiedPOS.DeviceMonitor.V1_4.ControlState.Idle, Microsoft.PointOfService.ControlState.Idle},
            {Microsoft.PointOfService.HealthCheckLevel.External, UnifiedPOS.DeviceMonitor.V1_4.HealthCheckLevel.External},
            {Microsoft.PointOfService.HealthCheckLevel.Interactive, UnifiedPOS.DeviceMonitor.V1_4.HealthCheckLevel.Interactive},
            {Microsoft.PointOfService.HealthCheckLevel.Internal, UnifiedPOS.DeviceMonitor.V1_4.HealthCheckLevel.Internal},
            {UnifiedPOS.DeviceMonitor.V1_4.HealthCheckLevel.External, Microsoft.PointOfService.HealthCheckLevel.External},
            {UnifiedPOS.DeviceMonitor.V1_4.HealthCheckLevel.Interactive, Microsoft.PointOfService.HealthCheckLevel.Interactive},
            {UnifiedPOS.DeviceMonitor.V1_4.HealthCheckLevel.Internal, Microsoft.PointOfService.HealthCheckLevel.Internal},
            {Microsoft.PointOfService.CompareFirmwareResult.Different, UnifiedPOS.DeviceMonitor.V1_4.CompareFirmwareResult.Different},
            {Microsoft.PointOfService.CompareFirmwareResult.Newer, UnifiedPOS.DeviceMonitor.V1_4.CompareFirmwareResult.Newer},
            {Microsoft.PointOfService.CompareFirmwareResult.Older, UnifiedPOS.DeviceMonitor.V1_4.CompareFirmwareResult.Older},
            {Microsoft.PointOfService.CompareFirmwareResult.Equal, UnifiedPOS.DeviceMonitor.V1_4.CompareFirmwareResult.Equal},
            {Microsoft.PointOfService.CompareFirmwareResult.Unknown, UnifiedPOS.DeviceMonitor.V1_4.CompareFirmwareResult.Unknown},
            {UnifiedPOS.DeviceMonitor.V1_4.CompareFirmwareResult.Different, Microsoft.PointOfService.CompareFirmwareResult.Different},
            {UnifiedPOS.DeviceMonitor.V1_4.CompareFirmwareResult.Newer, Microsoft.PointOfService.CompareFirmwareResult.Newer},
            {UnifiedPOS.DeviceMonitor.V1_4.CompareFirmwareResult.Older, Microsoft.PointOfService.CompareFirmwareResult.Older},
            {UnifiedPOS.DeviceMonitor.V1_4.CompareFirmwareResult.Equal, Microsoft.PointOfService.CompareFirmwareResult.Equal},
            {UnifiedPOS.DeviceMonitor.V1_4.CompareFirmwareResult.Unknown, Microsoft.PointOfService.CompareFirmwareResult.Unknown},
            {Microsoft.PointOfService.ErrorCode.Busy, UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Busy},
            {Microsoft.PointOfService.ErrorCode.Claimed, UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Claimed},
            {Microsoft.PointOfService.ErrorCode.Closed, UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Closed},
            {Microsoft.PointOfService.ErrorCode.Deprecated, UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Deprecated},
            {Microsoft.PointOfService.ErrorCode.Disabled, UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Disabled},
            {Microsoft.PointOfService.ErrorCode.Existing, UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Existing},
            {Microsoft.PointOfService.ErrorCode.Extended, UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Extended},
            {Microsoft.PointOfService.ErrorCode.Failure, UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Failure},
            {Microsoft.PointOfService.ErrorCode.Illegal, UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Illegal},
            {Microsoft.PointOfService.ErrorCode.NoExist, UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.NoExist},
            {Microsoft.PointOfService.ErrorCode.NoHardware, UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.NoHardware},
            {Microsoft.PointOfService.ErrorCode.NoService, UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.NoService},
            {Microsoft.PointOfService.ErrorCode.NotClaimed, UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.NotClaimed},
            {Microsoft.PointOfService.ErrorCode.Offline, UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Offline},
            {Microsoft.PointOfService.ErrorCode.Timeout, UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Timeout},
            {UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Busy, Microsoft.PointOfService.ErrorCode.Busy},
            {UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Claimed, Microsoft.PointOfService.ErrorCode.Claimed},
            {UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Closed, Microsoft.PointOfService.ErrorCode.Closed},
            {UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Deprecated, Microsoft.PointOfService.ErrorCode.Deprecated},
            {UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Disabled, Microsoft.PointOfService.ErrorCode.Disabled},
            {UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Existing, Microsoft.PointOfService.ErrorCode.Existing},
            {UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Extended, Microsoft.PointOfService.ErrorCode.Extended},
            {UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Failure, Microsoft.PointOfService.ErrorCode.Failure},
            {UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Illegal, Microsoft.PointOfService.ErrorCode.Illegal},
            {UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.NoExist, Microsoft.PointOfService.ErrorCode.NoExist},
            {UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.NoHardware, Microsoft.PointOfService.ErrorCode.NoHardware},
            {UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.NoService, Microsoft.PointOfService.ErrorCode.NoService},
            {UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.NotClaimed, Microsoft.PointOfService.ErrorCode.NotClaimed},
            {UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Offline, Microsoft.PointOfService.ErrorCode.Offline},
            {UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Timeout, Microsoft.PointOfService.ErrorCode.Timeout},
        };

        #endregion

        #region Device Event public methods
        /// <summary>プロバイダ用設定情報。</summary>
        protected static Dictionary<Enum, Enum> EventConvert = new Dictionary<Enum, Enum>(){
            {Microsoft.PointOfService.ErrorCode.Busy, UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorCode.Busy},
            {Microsoft.PointOfService.ErrorCode.Claimed, UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorCode.Claimed},
            {Microsoft.PointOfService.ErrorCode.Closed, UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorCode.Closed},
            {Microsoft.PointOfService.ErrorCode.Deprecated, UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorCode.Deprecated},
            {Microsoft.PointOfService.ErrorCode.Disabled, UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorCode.Disabled},
            {Microsoft.PointOfService.ErrorCode.Existing, UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorCode.Existing},
            {Microsoft.PointOfService.ErrorCode.Extended, UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorCode.Extended},
            {Microsoft.PointOfService.ErrorCode.Failure, UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorCode.Failure},
            {Microsoft.PointOfService.ErrorCode.Illegal, UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorCode.Illegal},
            {Microsoft.PointOfService.ErrorCode.NoExist, UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorCode.NoExist},
            {Microsoft.PointOfService.ErrorCode.NoHardware, UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorCode.NoHardware},
            {Microsoft.PointOfService.ErrorCode.NoService, UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorCode.NoService},
            {Microsoft.PointOfService.ErrorCode.NotClaimed, UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorCode.NotClaimed},
            {Microsoft.PointOfService.ErrorCode.Offline, UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorCode.Offline},
            {Microsoft.PointOfService.ErrorCode.Timeout, UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorCode.Timeout},
            {UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorCode.Busy, Microsoft.PointOfService.ErrorCode.Busy},
            {UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorCode.Claimed, Microsoft.PointOfService.ErrorCode.Claimed},
            {UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorCode.Closed, Microsoft.PointOfService.ErrorCode.Closed},
            {UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorCode.Deprecated, Microsoft.PointOfService.ErrorCode.Deprecated},
            {UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorCode.Disabled, Microsoft.PointOfService.ErrorCode.Disabled},
            {UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorCode.Existing, Microsoft.PointOfService.ErrorCode.Existing},
            {UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorCode.Extended, Microsoft.PointOfService.ErrorCode.Extended},
            {UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorCode.Failure, Microsoft.PointOfService.ErrorCode.Failure},
            {UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorCode.Illegal, Microsoft.PointOfService.ErrorCode.Illegal},
            {UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorCode.NoExist, Microsoft.PointOfService.ErrorCode.NoExist},
            {UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorCode.NoHardware, Microsoft.PointOfService.ErrorCode.NoHardware},
            {UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorCode.NoService, Microsoft.PointOfService.ErrorCode.NoService},
            {UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorCode.NotClaimed, Microsoft.PointOfService.ErrorCode.NotClaimed},
            {UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorCode.Offline, Microsoft.PointOfService.ErrorCode.Offline},
            {UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorCode.Timeout, Microsoft.PointOfService.ErrorCode.Timeout},
            {Microsoft.PointOfService.ErrorLocus.Input, UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorLocus.Input },
            {Microsoft.PointOfService.ErrorLocus.InputData, UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorLocus.InputData },
            {UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorLocus.Input, Microsoft.PointOfService.ErrorLocus.Input },
            {UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorLocus.InputData, Microsoft.PointOfService.ErrorLocus.InputData },
            {Microsoft.PointOfService.ErrorResponse.Clear, UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorResponse.Clear },
            {Microsoft.PointOfService.ErrorResponse.ContinueInput, UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorResponse.Continue },
            {UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorResponse.Clear, Microsoft.PointOfService.ErrorResponse.Clear },
            {UnifiedPOS.DeviceMonitorEvents.V1_4.ErrorResponse.Continue, Microsoft.PointOfService.ErrorResponse.ContinueInput },
            {UnifiedPOS.DeviceMonitor.V1_4.ErrorResponse.Clear, Microsoft.PointOfService.ErrorResponse.Clear },
            {UnifiedPOS.DeviceMonitor.V1_4.ErrorResponse.Continue, Microsoft.PointOfService.ErrorResponse.ContinueInput },
            {UnifiedPOS.DeviceMonitor.V1_4.ErrorResponse.Retry, Microsoft.PointOfService.ErrorResponse.Retry },
        };

        #endregion

        #region Abstract Method implement
        /// <summary>SessionIDの有効性をチェックする。</summary>
        /// <param name="consumerID">SessionID。</param>
        /// <param name="throwWhenExistId">trueの場合に指定したSessionIDが既に存在したらExceptionを投げる。</param>
        protected override void ValidateSessionID(string consumerID, bool throwWhenExistId)
        {
            // Every session lookup passes through this check. The id format is checked first, then
            // the session's presence. throwWhenExistId is true only when creating a session, where
            // a duplicate id is an error. In every other case a missing session is the error.
            if (!IsValidSessionID(consumerID))
            {
                // The format is checked before presence, so a malformed id gives Invalid sessionID
                // even when no session could exist under it.
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(
                    new UnifiedPOS.DeviceMonitor.V1_4.UposException() { ErrorCode = UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Illegal },
                    "Invalid sessionID.",
                    new FaultCode("Server"));
            }
            if (throwWhenExistId)
            {
                // For example, opening a second session with an id that is already registered
                // fails here with Duplicated sessionID.
                if (IsExistSession(consumerID))
                {
                    throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(
                        new UnifiedPOS.DeviceMonitor.V1_4.UposException() { ErrorCode = UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Illegal },
                        "Duplicated sessionID.",
                        new FaultCode("Server"));
                }
            }
            else
            {
                // A well-formed id that CloseSession has already removed fails here with Not
                // Active sessionID.
                if (!IsExistSession(consumerID))
                {
                    throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(
                        new UnifiedPOS.DeviceMonitor.V1_4.UposException() { ErrorCode = UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Illegal },
                        "Not Active sessionID.",
                        new FaultCode("Server"));
                }
            }
        }

        /// <summary>セッションを閉じる。</summary>
        /// <param name="sessionContext">セッションコンテキスト。</param>
        protected override void CloseSessionResources(ISessionContext sessionContext)
        {
            // The device is closed before the session-level handlers are detached. Events raised
            // during Close still find their handlers.
            DisposeDevice(sessionContext);
            CloseSessionBase(sessionContext,
                null,
                SessionContext_ServiceDirectIOEvent,
                SessionContext_ServiceErrorEvent,
                SessionContext_ServiceOutputCompleteEvent,
                SessionContext_ServiceStatusUpdateEvent);
        }

        /// <summary>デバイスを閉じる。</summary>
        /// <param name="sessionContext">セッションコンテキスト。</param>
        protected virtual void DisposeDevice(ISessionContext sessionContext)
        {
            // A session that never opened a device, or has already closed it, returns at once, so
            // calling this twice is harmless.
            if (sessionContext.Device == null)
            {
                return;
            }
            // ConcretizationDevice cannot throw its Closed fault here, because the null case has
            // already returned above.
            Microsoft.PointOfService.DeviceMonitor device = ConcretizationDevice(sessionContext.Device);

            // An already-closed device keeps its handlers and its Device reference.
            if (!(device.State == ControlState.Closed))
            {
                // Freezing events and waiting for running handlers before Close prevents a handler
                // from touching the device while it is being closed.
                device.FreezeEvents = true;
                // FreezeEvents is not restored afterwards, unlike in Release, because the device
                // is about to be closed.
                WaitForEventHandlerReturned(sessionContext);
                // If Close throws, the handlers stay attached and Device stays set, so a later
                // call to this method finds the device still open and can try again.
                device.Close();
                // These are the five device handlers that OpenDevice attached, removed as the same
                // set.
                device.DirectIOEvent -= sessionContext.DeviceDirectIOEventHandler;
                device.ErrorEvent -= sessionContext.DeviceErrorEventHandler;
                device.OutputCompleteEvent -= sessionContext.DeviceOutputCompleteEventHandler;
                device.StatusUpdateEvent -= sessionContext.DeviceStatusUpdateEventHandler;
                device.DataEvent -= sessionContext.DeviceDataEventHandler;
                // Clearing Device makes later calls fail with a Closed fault from
                // ConcretizationDevice, rather than use a closed object.
                sessionContext.Device = null;
                // Temporary firmware files recorded by CompareFirmwareVersion and UpdateFirmware
                // are deleted here as well as in Release.
                DeleteAsyncTemporaryFiles(sessionContext);
            }
        }

        /// <summary>基底クラスのデバイス型から派生型にキャストして返す。</summary>
        /// <param name="device">キャスト対象。</param>
        /// <returns>派生型の値。</returns>
        protected virtual Microsoft.PointOfService.DeviceMonitor ConcretizationDevice(PosDevice device)
        {
            // A null device means OpenDevice has not run or the device was closed. This is
            // reported to the client as a Closed fault.
            if (device == null)
            {
                // Throwing a FaultException rather than a PosControlException means the contract
                // methods' first catch does not see it. Their second catch logs it and rethrows it
                // unchanged.
                throw new FaultException<UnifiedPOS.DeviceMonitor.V1_4.UposException>(
                    new UnifiedPOS.DeviceMonitor.V1_4.UposException() { ErrorCode = UnifiedPOS.DeviceMonitor.V1_4.ErrorCode.Closed },
                    "Closed",
                    new FaultCode("Server"));
            }
            // The device type is not checked. A device of another type gives null, and the next
            // member access throws NullReferenceException.
            return device as Microsoft.PointOfService.DeviceMonitor;
        }

        /// <summary>基底クラスのデバイスイベントクラス型から派生型にキャストして返す。</summary>
        /// <param name="deviceEvent">キャスト対象。</param>
        /// <returns>派生型の値。</returns>
        protected virtual UnifiedPOS.DeviceMonitorEvents.V1_4.DeviceMonitorEvent ConcretizationConsumerEventPort(object deviceEvent)
        {
            // Returns null if the stored port is of another type. The bi-directional handlers do
            // not check for this.
            return deviceEvent as UnifiedPOS.DeviceMonitorEvents.V1_4.DeviceMonitorEvent;
        }

        #endregion
    }
}
