using System;
using System.ServiceModel;
using System.Reflection;
using Microsoft.PointOfService;
using UnifiedPOS.ElectronicJournal.V1_4;
using TorteRo.Common;

namespace TorteRo.ElectronicJournal
{
    public partial class ElectronicJournalServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.ElectronicJournal.V1_4.ElectronicJournal, IDisposable
    {
        #region メンバー変数

        /// <summary>
        /// 論理デバイスの DeviceControlDescription プロパティ値
        /// </summary>
        private string _deviceControlDescription;

        /// <summary>
        /// 論理デバイスの DeviceControlVersion プロパティ値
        /// </summary>
        private UnifiedPOS.ElectronicJournal.V1_4.UposVersion _deviceControlVersion;

        /// <summary>
        /// Holds the wsposVersion constructor argument alongside the device control values. Unlike
        /// the two fields above, it has no description of its own.
        /// </summary>
        private UnifiedPOS.ElectronicJournal.V1_4.UposVersion _wsposVersion;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private ElectronicJournalServiceProviderBehaviorCore()
        {
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Runs base(providerSessionTimeoutCheckPeriod) before this body, so the base
        /// session-timeout setup is in place before the description and version values are stored.
        /// </summary>
        public ElectronicJournalServiceProviderBehaviorCore(string deviceControlDescription, UnifiedPOS.ElectronicJournal.V1_4.UposVersion deviceControlVersion, UnifiedPOS.ElectronicJournal.V1_4.UposVersion wsposVersion, int providerSessionTimeoutCheckPeriod)
            : base(providerSessionTimeoutCheckPeriod)
        {
            // These three values come straight from the caller and are not validated here, so a
            // null description or version passes through as is.
            _deviceControlDescription = deviceControlDescription;
            _deviceControlVersion = deviceControlVersion;
            _wsposVersion = wsposVersion;
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// (概要)
        /// Returns the number of lines currently contained 
        /// in the EJ Report.
        /// (Remarks)
        /// The value of this property is: 
        /// o Zero if the current EJ Report is empty. 
        /// o Greater than zero if the current EJ Report 
        /// contains any data.
        /// If a UPOSException is thrown, the value of this 
        /// property remains unchanged.
        /// This property is not set until the Open method is 
        /// completed.
        /// It is accessible to the device class when the 
        /// DeviceEnabled property is true. It is accessible 
        /// to the application when the Claimed property is 
        /// true.
        /// </summary>
        public virtual int GetDataCount(string ConsumerID)
        {
            // Every accessor in this class follows the same shape. It looks up the session,
            // touches the device inside ExecuteOnWorkerThread, then turns PosControlException into
            // a typed fault and logs and rethrows anything else. A change to that pattern should
            // be made in all of them together.
            try
            {
                // Captured by the anonymous delegate below, so the assignment made inside it
                // writes this very variable. 0 is what is returned if the delegate never assigns
                // it.
                int DataCount = 0;

                // Kept inside the try, so a failure to resolve the ConsumerID reaches the same
                // logging and fault mapping as a device error.
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);

                // プロパティの値の取得
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // The device is reached only from the worker thread, in keeping with the
                        // rule that each request runs on the device's worker thread.
                        DataCount = ConcretizationDevice(sessionContext.Device).DataCount;
                    });

                // Returns the captured local, which holds the value read inside the delegate.
                return DataCount;
            }
            catch (Microsoft.PointOfService.PosControlException posControlException)
            {
                // The PosControlException catch must stay above the System.Exception catch. C#
                // rejects a general catch placed before a more specific one, and the order also
                // keeps device errors from being rethrown untyped.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
                // A fresh contract exception is built each time, so no fault detail is shared
                // between calls.
                UnifiedPOS.ElectronicJournal.V1_4.UposException posException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
                // The Microsoft.PointOfService error code is translated through the Convert
                // indexer rather than cast directly. This is because the two ErrorCode
                // enumerations are separate types. A code with no entry in Convert fails here
                // instead of producing a fault.
                posException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
                // The extended code is copied unchanged, so device-specific extended values reach
                // the remote client as the device reported them.
                posException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
                // Sent as a typed FaultException, so WCF clients can catch
                // FaultException<UposException> and read ErrorCode, with the original message as
                // the fault reason.
                throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(posException, posControlException.Message);
            }
            catch (System.Exception exception)
            {
                // Any other exception is logged with the current method, then rethrown unchanged.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                // A bare throw keeps the original stack trace. What the client then sees is
                // decided by WCF's handling of non-fault exceptions, not by this class.
                throw;
            }
        }

        /// <summary>
        /// (概要)Enables or disables events.
        /// (備考)クレーム状態のプロパティです
        /// 
        /// </summary>
        public virtual bool GetDataEventEnabled(string ConsumerID)
        {
            try
            {
                // false is returned if the delegate does not assign this captured local.
                bool DataEventEnabled = false;

                // Resolved inside the try so lookup failures are logged with this method.
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);

                // プロパティの値の取得
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // Read on the device worker thread like every other device access in this
                        // class.
                        DataEventEnabled = ConcretizationDevice(sessionContext.Device).DataEventEnabled;
                    });

                // Returns the value the delegate wrote into the captured local.
                return DataEventEnabled;
            }
            catch (Microsoft.PointOfService.PosControlException posControlException)
            {
                // Same translation as GetDataCount: logs, maps ErrorCode through Convert, and
                // copies ErrorCodeExtended.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
                UnifiedPOS.ElectronicJournal.V1_4.UposException posException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
                posException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
                posException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(posException, posControlException.Message);
            }
            catch (System.Exception exception)
            {
                // Non-POS exceptions are logged and propagated with their stack trace intact.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                throw;
            }
        }

        /// <summary>
        /// (概要)Enables or disables events.
        /// (備考)クレーム状態のプロパティです
        /// [コンシューマ可視プロパティ]
        /// </summary>
        public virtual void SetDataEventEnabled(string ConsumerID, bool DataEventEnabled)
        {
            // A setter has no value to return, so only the error handling differs from the
            // getters.
            try
            {
                // Resolved before the worker-thread call, so an unknown ConsumerID never reaches
                // the device.
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);

                // プロパティの値の設定
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // The bool parameter is captured by the delegate, and the device property
                        // is assigned on the worker thread. Any rejection by the device surfaces
                        // as a PosControlException.
                        ConcretizationDevice(sessionContext.Device).DataEventEnabled = DataEventEnabled;
                    });
            }
            catch (Microsoft.PointOfService.PosControlException posControlException)
            {
                // A device refusal of the new value is returned to the client as a typed fault
                // carrying the mapped error code.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
                UnifiedPOS.ElectronicJournal.V1_4.UposException posException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
                posException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
                posException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(posException, posControlException.Message);
            }
            catch (System.Exception exception)
            {
                // Logged, then rethrown as is.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                throw;
            }
        }

        /// <summary>
        /// (概要)Specifies the ID of an electronic journal output 
        /// channel.
        /// </summary>
        public virtual int GetOutputID(string ConsumerID)
        {
            try
            {
                // 0 is the fallback if the captured local is never assigned.
                int OutputId = 0;

                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);

                // プロパティの値の取得
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                  // Copies the device OutputId into the local captured by the delegate.
                  OutputId = ConcretizationDevice(sessionContext.Device).OutputId;
                    });

            // Returns the value read on the worker thread.
            return OutputId;
        }
            catch (Microsoft.PointOfService.PosControlException posControlException)
            {
                // Same PosControlException to UposException fault translation as the other
                // accessors.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
                UnifiedPOS.ElectronicJournal.V1_4.UposException posException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
                posException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
                posException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(posException, posControlException.Message);
            }
            catch (System.Exception exception)
            {
                // Logged and rethrown untouched.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                throw;
            }
        }

        /// <summary>
        /// (概要) Indicates whether the Device Service automatically 
        /// disables the Electronic Journal when an output request cannot be completed.
        /// (Remarks) 
        /// This property can be set to true and false by the application.
        /// An implementation of PrintContent can throw an E_FAILURE exception with 
        /// value EJ_E_FAILURE_DISABLED if the current output is completed due to a medium failure. (Note) 
        /// PrintContent can take arguments of one or more command lines. 
        /// If the current output is successfully completed (that is, after a PrintContent is executed successfully) 
        /// "AutoDisable" is false, no effect on the output is caused after a medium failure, the printer stops 
        /// the output in the middle of writing. PrintContent returns exception E_FAILURE with 
        /// EJ_E_FAILURE_DISABLED and the device will be disabled. (*1) 
        /// If AutoDisable is true, PrintContent is forced to complete and the value of DataCount increases 
        /// according to the volume of output completed to that point, compared to DataCount before the execution of PrintContent.(*2)
        /// 
        /// DataEvent, ErrorEvent and OutputCompleteEvent will be fired, and the electronic journal is disabled. (*3) 
        /// PrintContent returns exception E_FAILURE with EJ_E_FAILURE. 
        /// Device closing or power off is not required when a restart of the medium is needed. 
        /// The terminal changes to a failure state. DataEvent fires. 
        /// The device restarts according to the restart attribute of the ErrorEvent by medium restarting. 
        /// The application can check the DataCount property value to see how much of the output request was completed 
        /// (added to the DataCount value before the execution of PrintContent). 
        /// If only one command line was given for the PrintContent request and the output was not 
        /// completed in the middle of the line, the device can restart immediately without any problem. 
        /// But if the output was completed in the middle of the output request with multiple command 
        /// lines, it might result in unexpected results. Because there is no way to restart output 
        /// from the middle of a command line, an additional printing of a command line results 
        /// as indicated by *4 when the application is unable to count the command lines completed. 
        /// The application can resend the EJ data if some data has been corrupted. However, there is 
        /// no interface that supports resending the EJ data.
        /// </summary>
        public virtual bool GetAutoDisable(string ConsumerID)
        {
            try
            {
                // false is the fallback for the captured local.
                bool autoDisable = false;

                // Lookup is inside the try so its failures are logged.
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);

                // プロパティの値の取得
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // Read on the worker thread into the captured local.
                        autoDisable = ConcretizationDevice(sessionContext.Device).AutoDisable;
                    });

                // Returns the value the delegate wrote.
                return autoDisable;
            }
            catch (Microsoft.PointOfService.PosControlException posControlException)
            {
                // Device errors are mapped through Convert into a typed fault.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
                UnifiedPOS.ElectronicJournal.V1_4.UposException posException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
                posException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
                posException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(posException, posControlException.Message);
            }
            catch (System.Exception exception)
            {
                // Other errors are logged and rethrown with their stack trace.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                throw;
            }
        }

        /// <summary>
        /// (概要) 
        /// Indicates whether the Device Service automatically disables the Electronic 
        /// Journal when an output request cannot be completed.
        /// 
        /// (Remarks) 
        /// This property can be set to true and false by the application.
        /// An implementation of PrintContent can throw an E_FAILURE exception with value 
        /// EJ_E_FAILURE_DISABLED if the current output is completed due to a medium failure. (Note) 
        /// PrintContent can take arguments of one or more command lines. 
        /// If the current output is successfully completed (that is, after a PrintContent is executed successfully) 
        /// Electronic Journal "AutoDisable" is false, no effect on the output is caused after a medium failure, 
        /// the printer stops the output in the middle of writing. PrintContent returns exception E_FAILURE with value 
        /// EJ_E_FAILURE_DISABLED and the device will be disabled. (*1) If AutoDisable is true, PrintContent is 
        /// forced to complete and the value of DataCount increases according to the volume of output 
        /// completed to that point, compared to DataCount before the execution of PrintContent.(*2) 
        /// DataEvent, ErrorEvent and OutputCompleteEvent will be fired, and the electronic journal is disabled. (*3) 
        /// PrintContent returns exception E_FAILURE with value EJ_E_FAILURE. 
        /// Device closing or power off is not required when a restart of the medium is needed. 
        /// The terminal changes to a failure state. DataEvent fires. The device restarts according to the restart 
        /// attribute of the ErrorEvent by medium restarting. The application can check the DataCount property value 
        /// to see how much of the output request was completed (added to the DataCount value before the execution of PrintContent). 
        /// If only one command line was given for the PrintContent request and the output was not completed 
        /// in the middle of the line, the device can restart immediately without any problem. But if the output 
        /// was completed in the middle of the output request with multiple command lines, it might result in unexpected results. 
        /// Because there is no way to restart output from the middle of a command line, an additional printing of a 
        /// command line results as indicated by *4 when the application is unable to count the command lines completed. 
        /// The application can resend the EJ data if some data has been corrupted. However, there is no interface 
        /// that supports resending the EJ data.
        /// 
        /// [コンシューマ可視プロパティ]
        /// </summary>
        public virtual void SetAutoDisable(string ConsumerID, bool AutoDisable)
        {
            try
            {
                // Session is resolved before the value is passed to the device.
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);

                // プロパティの値の設定
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // The value is forwarded without checks. Validation of the setting is left
                        // entirely to the device.
                        ConcretizationDevice(sessionContext.Device).AutoDisable = AutoDisable;
                    });
            }
            catch (Microsoft.PointOfService.PosControlException posControlException)
            {
                // A device rejection becomes a typed fault for the client.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
                UnifiedPOS.ElectronicJournal.V1_4.UposException posException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
                posException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
                posException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(posException, posControlException.Message);
            }
            catch (System.Exception exception)
            {
                // Logged and rethrown.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                throw;
            }
        }

        /// <summary>
        /// (概要)  
        /// Whether asynchronous processing is executed or not.
        ///
        /// (Remarks)
        /// The application can set AsyncMode to true and false in case 
        /// CapAsyncMode is true. On some devices, nothing happens when AsyncMode 
        /// is set to true because the device does not have this capability.
        /// A device can change the setting of AsyncMode automatically if the device 
        /// cannot support the function. This setting requires the claim state. 
        /// If AsyncMode is false, a device will run all methods as synchronous methods. 
        /// Please refer to the specification of each device class for more detailed information. 
        /// If the application wants to change AsyncMode, it should clear outstanding output by 
        /// calling ClearOutput and wait for OutputCompleteEvent.
        ///
        /// (UnifiedPOS Retail Specification Change Changes V1.12)
        /// 
        /// (Note)
        /// UnifiedPOS Retail Specification Ver.1.12 Changes
        /// In UnifiedPOS Retail Specification Ver.1.12 and later, when CapAsyncMode is false, 
        /// this property is set to "read-only". Attempting to write causes an E_ILLEGAL error.
        /// This modifies EPOS Device Category Specifications Ver.1.12.001. 
        /// Upgrade of EPOS Device Category Specifications to Ver.1.12.002 has been planned.
        ///
        /// [Consumer visible property]
        /// </summary>
        public virtual bool GetAsyncMode(string ConsumerID)
        {
            try
            {
                // false is the fallback for the captured local.
                bool asyncMode = false;

                // Session lookup sits inside the try so its errors are logged.
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);

                // プロパティの値の取得
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // Read on the worker thread.
                        asyncMode = ConcretizationDevice(sessionContext.Device).AsyncMode;
                    });

                // Returns the captured value.
                return asyncMode;
            }
            catch (Microsoft.PointOfService.PosControlException posControlException)
            {
                // Device errors are translated into a UposException fault.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
                UnifiedPOS.ElectronicJournal.V1_4.UposException posException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
                posException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
                posException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(posException, posControlException.Message);
            }
            catch (System.Exception exception)
            {
                // Logged and rethrown unchanged.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                throw;
            }
        }

        /// <summary>
        /// (概要)  
        /// Whether asynchronous processing is executed or not.
        /// (Remarks) 
        /// The application can set AsyncMode to true and false in case CapAsyncMode is true. 
        /// On some devices, nothing happens when AsyncMode is set to true because the device 
        /// does not have this capability. A device can change the setting of AsyncMode 
        /// automatically if the device cannot support the function. This setting requires 
        /// the claim state. If AsyncMode is false, a device will run all methods as 
        /// synchronous methods. Please refer to the specification of each device class for more detailed information. 
        /// If the application wants to change AsyncMode, it should clear outstanding output by calling ClearOutput and wait for OutputCompleteEvent.
        /// 
        /// (UnifiedPOS Retail Specification Change Changes V1.12)
        /// 
        /// (Note)
        /// Changes in UnifiedPOS Retail Specification Ver.1.12
        /// UnifiedPOS Retail Specification Ver.1.12 and later, when CapAsyncMode is false, this property is set to "read-only". 
        /// Attempting to write causes an E_ILLEGAL error.This modifies EPOS Device Category Specifications Ver.1.12.001. 
        /// Upgrade of EPOS Device Category Specifications to Ver.1.12.002 has been planned.
        /// 
        /// [Consumer visible property]
        /// </summary>
        public virtual void SetAsyncMode(string ConsumerID, bool AsyncMode)
        {
            try
            {
                // The session must resolve before the device setting is attempted.
                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);

                // プロパティの値の設定
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // Passed straight to the device. Any refusal of the write arrives as a
                        // PosControlException and becomes a fault.
                        ConcretizationDevice(sessionContext.Device).AsyncMode = AsyncMode;
                    });
            }
            catch (Microsoft.PointOfService.PosControlException posControlException)
            {
                // Maps the device error code through Convert for the client.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
                UnifiedPOS.ElectronicJournal.V1_4.UposException posException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
                posException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
                posException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(posException, posControlException.Message);
            }
            catch (System.Exception exception)
            {
                // Logged and rethrown.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                throw;
            }
        }

        /// <summary>
        /// (概要) 
        /// true if the addition of markers to the permanent 
        ///record is supported.
        /// </summary>
        public virtual bool GetCapAddMarker(string ConsumerID)
        {
            try
            {
                // The capability reads that follow all return false as the fallback for their
                // captured local.
                bool CapAddMarker = false;

                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);

                // プロパティの値の取得
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // Capability values are read from the device on the worker thread, the
                        // same as the writable properties.
                        CapAddMarker = ConcretizationDevice(sessionContext.Device).CapAddMarker;
                    });

                return CapAddMarker;
            }
            catch (Microsoft.PointOfService.PosControlException posControlException)
            {
                // Device errors are translated into a typed fault.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
                UnifiedPOS.ElectronicJournal.V1_4.UposException posException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
                posException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
                posException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(posException, posControlException.Message);
            }
            catch (System.Exception exception)
            {
                // Logged and rethrown.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                throw;
            }
        }

        /// <summary>
        /// (概要)true if a medium can erase its content.
        /// </summary>
        public virtual bool GetCapErasableMedium(string ConsumerID)
        {
            try
            {
                bool CapErasableMedium = false;

                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);

                // プロパティの値の取得
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // Read on the worker thread into the captured local.
                        CapErasableMedium = ConcretizationDevice(sessionContext.Device).CapErasableMedium;
                    });

                return CapErasableMedium;
            }
            catch (Microsoft.PointOfService.PosControlException posControlException)
            {
                // Same fault translation as above.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
                UnifiedPOS.ElectronicJournal.V1_4.UposException posException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
                posException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
                posException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(posException, posControlException.Message);
            }
            catch (System.Exception exception)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                throw;
            }
        }

        /// <summary>
        /// (概要)true if a medium can be initialized.
        /// </summary>
        public virtual bool GetCapInitializeMedium(string ConsumerID)
        {
            try
            {
                bool CapInitializeMedium = false;

                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);

                // プロパティの値の取得
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // Read on the worker thread.
                        CapInitializeMedium = ConcretizationDevice(sessionContext.Device).CapInitializeMedium;
                    });

                return CapInitializeMedium;
            }
            catch (Microsoft.PointOfService.PosControlException posControlException)
            {
                // Device error mapped through Convert.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
                UnifiedPOS.ElectronicJournal.V1_4.UposException posException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
                posException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
                posException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(posException, posControlException.Message);
            }
            catch (System.Exception exception)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                throw;
            }
        }

        /// <summary>
        /// (概要)true if the device is ready to generate electronic 
        /// journals. 
        /// </summary>
        public virtual bool GetCapMediumIsAvailable(string ConsumerID)
        {
            try
            {
                bool CapMediumIsAvailable = false;

                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);

                // プロパティの値の取得
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // Read on the worker thread.
                        CapMediumIsAvailable = ConcretizationDevice(sessionContext.Device).CapMediumIsAvailable;
                    });

                return CapMediumIsAvailable;
            }
            catch (Microsoft.PointOfService.PosControlException posControlException)
            {
                // Device error becomes a typed fault.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
                UnifiedPOS.ElectronicJournal.V1_4.UposException posException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
                posException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
                posException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(posException, posControlException.Message);
            }
            catch (System.Exception exception)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                throw;
            }
        }

        /// <summary>
        /// (概要)true if printing the EJ Report is supported.
        /// Refer to PrintContent for more detailed information.
        /// </summary>
        public virtual bool GetCapPrintContent(string ConsumerID)
        {
            try
            {
                bool CapPrintContent = false;

                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);

                // プロパティの値の取得
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // Read on the worker thread.
                        CapPrintContent = ConcretizationDevice(sessionContext.Device).CapPrintContent;
                    });

                return CapPrintContent;
            }
            catch (Microsoft.PointOfService.PosControlException posControlException)
            {
                // Device error becomes a typed fault.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
                UnifiedPOS.ElectronicJournal.V1_4.UposException posException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
                posException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
                posException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(posException, posControlException.Message);
            }
            catch (System.Exception exception)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                throw;
            }
        }

        /// <summary>
        /// (概要）
        /// true if printing the EJ Report stored on a medium is supported.
        /// (Remarks) 
        /// If CapPrintContentFile is true, the PrintContentFile method can be used.
        /// (UnifiedPOS Retail Specification Change Points V1.11)
        ///
        /// (Note)
        /// About change in usage of CapPrintContentFile in Ver.1.11
        /// In UnifiedPOS Retail Specification Ver.1.11, when the following 2 algorithms below are 
        /// implemented, please do the following:
        /// Second exception handling algorithm:
        /// If the Device Service does not support in order to realize the two exception handling algorithms above, 
        /// please set CapPrintContentFile to false.
        ///
        /// (UnifiedPOS Retail Specification Change Points V1.12)
        ///
        /// (Note)
        /// Changes in UnifiedPOS Retail Specification Ver.1.12
        /// For CapPrintContentFile, regardless of the algorithms found in the UnifiedPOS Retail Specification, 
        /// please refer to the actual implementation of the Device Service.
        /// However, for CapPrintContentFile, please do not modify the value while claiming the device.This modifies 
        /// EPOS Device Category Specifications Ver.1.12.001. Upgrade of EPOS Device Category Specifications to 
        /// Ver.1.12.002 has been planned.
        /// </summary>
        public virtual bool GetCapPrintContentFile(string ConsumerID)
        {
            try
            {
                bool CapPrintContentFile = false;

                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);

                // プロパティの値の取得
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // Read from the device on each call and never cached here, so each call
                        // returns the device's current value.
                        CapPrintContentFile = ConcretizationDevice(sessionContext.Device).CapPrintContentFile;
                    });

                return CapPrintContentFile;
            }
            catch (Microsoft.PointOfService.PosControlException posControlException)
            {
                // Device error becomes a typed fault.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
                UnifiedPOS.ElectronicJournal.V1_4.UposException posException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
                posException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
                posException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(posException, posControlException.Message);
            }
            catch (System.Exception exception)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                throw;
            }
        }

        /// <summary>
        /// (概要)true if retrieving current marker location is supported.
        /// </summary>
        public virtual bool GetCapRetrieveCurrentMarker(string ConsumerID)
        {
            try
            {
                bool CapRetrieveCurrentMarker = false;

                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);

                // プロパティの値の取得
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // Read on the worker thread.
                        CapRetrieveCurrentMarker = ConcretizationDevice(sessionContext.Device).CapRetrieveCurrentMarker;
                    });

                return CapRetrieveCurrentMarker;
            }
            catch (Microsoft.PointOfService.PosControlException posControlException)
            {
                // Same fault translation.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
                UnifiedPOS.ElectronicJournal.V1_4.UposException posException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
                posException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
                posException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(posException, posControlException.Message);
            }
            catch (System.Exception exception)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                throw;
            }
        }

        /// <summary>
        /// (概要)true if retrieving marker location is supported.
        /// </summary>
        public virtual bool GetCapRetrieveMarker(string ConsumerID)
        {
            try
            {
                bool CapRetrieveMarker = false;

                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);

                // プロパティの値の取得
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // Read on the worker thread.
                        CapRetrieveMarker = ConcretizationDevice(sessionContext.Device).CapRetrieveMarker;
                    });

                return CapRetrieveMarker;
            }
            catch (Microsoft.PointOfService.PosControlException posControlException)
            {
                // Same fault translation.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
                UnifiedPOS.ElectronicJournal.V1_4.UposException posException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
                posException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
                posException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(posException, posControlException.Message);
            }
            catch (System.Exception exception)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                throw;
            }
        }

        /// <summary>
        /// (概要)true if retrieving marker location by the date and time is 
        /// supported.
        /// </summary>
        public virtual bool GetCapRetrieveMarkerByDateTime(string ConsumerID)
        {
            try
            {
                bool CapRetrieveMarkerByDateTime = false;

                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);

                // プロパティの値の取得
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // Read on the worker thread.
                        CapRetrieveMarkerByDateTime = ConcretizationDevice(sessionContext.Device).CapRetrieveMarkerByDateTime;
                    });

                return CapRetrieveMarkerByDateTime;
            }
            catch (Microsoft.PointOfService.PosControlException posControlException)
            {
                // Same fault translation.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
                UnifiedPOS.ElectronicJournal.V1_4.UposException posException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
                posException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
                posException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(posException, posControlException.Message);
            }
            catch (System.Exception exception)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                throw;
            }
        }

        /// <summary>
        /// (概要)true if both obtaining the date and time, and collecting 
        /// marker locations, are supported.
        /// </summary>
        public virtual bool GetCapRetrieveMarkersDateTime(string ConsumerID)
        {
             try
            {
                bool CapRetrieveMarkersDateTime = false;

                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);

                // プロパティの値の取得
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // Read on the worker thread.
                        CapRetrieveMarkersDateTime = ConcretizationDevice(sessionContext.Device).CapRetrieveMarkersDateTime;
                    });

                return CapRetrieveMarkersDateTime;
            }
            catch (Microsoft.PointOfService.PosControlException posControlException)
            {
                // Same fault translation.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
                UnifiedPOS.ElectronicJournal.V1_4.UposException posException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
                posException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
                posException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(posException, posControlException.Message);
            }
            catch (System.Exception exception)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                throw;
            }
        }

        /// <summary>
        /// (概要)
        /// Whether or not the electronic journal can treat each station 
        /// individually.The Station argument of the PrintContent method is ignored 
        /// if CapStation is false.
        /// </summary>
        public virtual int GetCapStation(string ConsumerID)
        {
            try
            {
                // An int, unlike the other capabilities. 0 is returned if the delegate does not
                // assign it.
                int CapStation = 0;

                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);

                // プロパティの値の取得
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // The device's CapStation is cast to int for the service contract, so the
                        // numeric value crosses the wire rather than a Microsoft.PointOfService
                        // enum.
                        CapStation = (int)ConcretizationDevice(sessionContext.Device).CapStation;
                    });

                // Returns the integer form of the device value.
                return CapStation;
            }
            catch (Microsoft.PointOfService.PosControlException posControlException)
            {
                // Same fault translation.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
                UnifiedPOS.ElectronicJournal.V1_4.UposException posException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
                posException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
                posException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(posException, posControlException.Message);
            }
            catch (System.Exception exception)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                throw;
            }
        }

        /// <summary>
        /// (概要)true if storing the EJ Report data on a physical medium 
        /// is supported.
        /// </summary>
        public virtual bool GetCapStorageEnabled(string ConsumerID)
        {
            try
            {
                bool CapStorageEnabled = false;

                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);

                // プロパティの値の取得
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // Read on the worker thread.
                        CapStorageEnabled = ConcretizationDevice(sessionContext.Device).CapStorageEnabled;
                    });

                return CapStorageEnabled;
            }
            catch (Microsoft.PointOfService.PosControlException posControlException)
            {
                // Same fault translation.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
                UnifiedPOS.ElectronicJournal.V1_4.UposException posException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
                posException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
                posException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(posException, posControlException.Message);
            }
            catch (System.Exception exception)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                throw;
            }
        }

        /// <summary>
        /// (概要)true if writing a command of this category to Command class
        /// is supported.
        /// </summary>
        public virtual bool GetCapSuspendPrintContent(string ConsumerID)
        {
            try
            {
                bool CapSuspendPrintContent = false;

                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);

                // プロパティの値の取得
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // Read on the worker thread.
                        CapSuspendPrintContent = ConcretizationDevice(sessionContext.Device).CapSuspendPrintContent;
                    });

                return CapSuspendPrintContent;
            }
            catch (Microsoft.PointOfService.PosControlException posControlException)
            {
                // Same fault translation.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
                UnifiedPOS.ElectronicJournal.V1_4.UposException posException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
                posException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
                posException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(posException, posControlException.Message);
            }
            catch (System.Exception exception)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                throw;
            }
        }

        /// <summary>
        /// (概要)true if writing a command of this category to Command class
        /// is supported.
        /// </summary>
        public virtual bool GetCapSuspendQueryContent(string ConsumerID)
        {
            try
            {
                bool CapSuspendQueryContent = false;

                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);

                // プロパティの値の取得
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                    {
                        // Read on the worker thread.
                        CapSuspendQueryContent = ConcretizationDevice(sessionContext.Device).CapSuspendQueryContent;
                    });

                return CapSuspendQueryContent;
            }
            catch (Microsoft.PointOfService.PosControlException posControlException)
            {
                // Same fault translation.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
                UnifiedPOS.ElectronicJournal.V1_4.UposException posException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
                posException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
                posException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(posException, posControlException.Message);
            }
            catch (System.Exception exception)
            {
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                throw;
            }
        }

        /// <summary>
        /// (概要)true if adding a watermark pattern to the EJ Report is 
        /// supported.
        /// </summary>
        public virtual bool GetCapWaterMark(string ConsumerID)
        {
            try
            {
                bool CapWaterMark = false;

                ISessionContext sessionContext = base.GetSessionContext(ConsumerID);

                // プロパティの値の取得
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                    delegate()
                {
                        // The device property is spelled CapWatermark, while the contract method
                        // and local use CapWaterMark. Keep the device-side spelling when editing
                        // this line.
                        CapWaterMark = ConcretizationDevice(sessionContext.Device).CapWatermark;
                });

                return CapWaterMark;
            }
            catch (Microsoft.PointOfService.PosControlException posControlException)
            {
                // Same fault translation.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), posControlException);
                UnifiedPOS.ElectronicJournal.V1_4.UposException posException = new UnifiedPOS.ElectronicJournal.V1_4.UposException();
                posException.ErrorCode = (UnifiedPOS.ElectronicJournal.V1_4.ErrorCode)Convert[posControlException.ErrorCode];
                posException.ErrorCodeExtended = posControlException.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.ElectronicJournal.V1_4.UposException>(posException, posControlException.Message);
            }
            catch (System.Exception exception)
            {
                // Logged and rethrown unchanged.
                base.LogWriteLineException(MethodBase.GetCurrentMethod(), exception);
                throw;
            }
        }
        #endregion
    }
}
