/*
 * Exposes the properties of a POS for .NET device through the UnifiedPOS RemoteOrderDisplay
 * contract it implements, mapping each contract call, keyed by a consumer ID, to one property read
 * or write. Every method takes the same path. It looks up the caller's session with
 * GetSessionContext. It then hands the device access to the session's
 * DeviceThread.ExecuteOnWorkerThread as a delegate, and carries any result out through a captured
 * local. A PosControlException becomes a typed FaultException<UposException> with a mapped error
 * code, while any other exception is logged and rethrown. The class attribute makes one shared
 * instance serve all calls, allows calls to run at the same time, and puts exception details into
 * faults sent to clients.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Microsoft.PointOfService;
using TorteRo.Common;
using UnifiedPOS.RemoteOrderDisplay.V1_4;
using System.Reflection;

namespace TorteRo.RemoteOrderDisplay
{
    [
        ServiceBehavior(
            Name = "RemoteOrderDisplayServiceProviderBehavior",
            Namespace = "http://IIntegratedInitiative/RemoteOrderDisplayServiceProvider",
            InstanceContextMode = InstanceContextMode.Single,
            ConcurrencyMode = ConcurrencyMode.Multiple,
            IncludeExceptionDetailInFaults = true,
            ConfigurationName = "WSPOSRemoteOrderDisplayServiceProviderBehavior"
        )
    ]
    public partial class RemoteOrderDisplayServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.RemoteOrderDisplay.V1_4.RemoteOrderDisplay
    {
        /// <summary>
        /// Description given to the public constructor; it is kept unchanged for the life of the
        /// single service instance.
        /// </summary>
        private string _deviceControlDescription;
        /// <summary>
        /// Version passed in as deviceControlVersion; it is stored once and not reassigned in these
        /// methods.
        /// </summary>
        private UposVersion _deviceControlVersion;
        /// <summary>
        /// Version passed in as wsposVersion; like the other two fields, only the public
        /// constructor sets it.
        /// </summary>
        private UposVersion _wsposVersion;

        /// <summary>
        /// Because this constructor is private, outside code cannot create an instance without
        /// going through the public constructor and its base(providerSessionTimeoutCheckPeriod)
        /// setup.
        /// </summary>
        private RemoteOrderDisplayServiceProviderBehaviorCore()
        {
        }

        /// <summary>
        /// Forwards providerSessionTimeoutCheckPeriod to ServiceProviderBehavior unchanged and only
        /// stores the other three arguments. Nothing is validated here, so null or default values
        /// are kept exactly as given.
        /// </summary>
        public RemoteOrderDisplayServiceProviderBehaviorCore(string deviceControlDescription, UposVersion deviceControlVersion, UposVersion wsposVersion, int providerSessionTimeoutCheckPeriod)
            : base(providerSessionTimeoutCheckPeriod)
        {
            _deviceControlDescription = deviceControlDescription;
            _deviceControlVersion = deviceControlVersion;
            _wsposVersion = wsposVersion;
        }
        #region RemoteOrderDisplay methods

        /// <summary>
        /// Returns the device's DataCount for the session named by ConsumerID. The read runs inside
        /// the delegate given to ExecuteOnWorkerThread, and the number leaves the delegate through
        /// the captured local value. The result therefore holds what the delegate wrote only if
        /// that call runs the delegate before it returns. Every getter below repeats this pattern
        /// with a different property.
        /// </summary>
        public virtual Int32 GetDataCount(String ConsumerID)
        {
            // Declared outside the try so that the return after the catch blocks can use it. That
            // return is reached only on success, because both catch blocks end by throwing.
            Int32 result;
            try
            {
                // Must be given a starting value, since C# does not count a local assigned inside
                // an anonymous method as definitely assigned afterwards. 0 is what the caller gets
                // if the delegate never writes to it.
                Int32 value = 0;
                // Placed inside the try, so any exception from the session lookup, for example for
                // an unknown ConsumerID, goes through the same two handlers as errors from the
                // device.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // The anonymous method captures sessionContext and value as variables, not as
                // copies. Its assignment therefore updates this method's own local.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                        delegate()
                            {
                                value = (ConcretizationDevice(sessionContext.Device)).DataCount;
                            }
                        );
                // Copied only after ExecuteOnWorkerThread has returned, so the read on the worker
                // thread comes before the value is handed back to WCF.
                result = value;
            }
            catch (PosControlException ex)
            {
                // Logged before conversion, so the server log keeps the original POS exception
                // even though the client only sees the translated fault.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException posException = new UposException();
                // Convert is indexed by the POS for .NET error code, and the entry found is cast
                // to the contract's ErrorCode enum. The client therefore receives the contract's
                // code rather than the library's.
                posException.ErrorCode = (UnifiedPOS.RemoteOrderDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                // The extended error code is copied across with no mapping, unlike ErrorCode
                // above.
                posException.ErrorCodeExtended = ex.ErrorCodeExtended;
                // A typed FaultException lets WCF send UposException as the fault detail, with
                // ex.Message as the reason. The catch (Exception) below does not catch this throw,
                // because a catch clause never handles an exception thrown by a sibling catch
                // clause.
                throw new FaultException<UposException>(posException, ex.Message);
            }
            catch (Exception ex)
            {
                // Reached by every failure that is not a PosControlException, including any from
                // GetSessionContext or the worker-thread call itself.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                // A bare throw rethrows the same exception object with its stack trace intact.
                // Because the class sets IncludeExceptionDetailInFaults, WCF sends the exception's
                // details to the client in a general fault.
                throw;
            }
            return result;
        }

        /// <summary>
        /// Reads DataEventEnabled in the same way GetDataCount reads DataCount. false is only the
        /// starting value of the captured local until the delegate overwrites it.
        /// </summary>
        public virtual Boolean GetDataEventEnabled(String ConsumerID)
        {
            Boolean result;
            try
            {
                Boolean value = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                        delegate()
                            {
                                value = (ConcretizationDevice(sessionContext.Device)).DataEventEnabled;
                            }
                        );
                result = value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException posException = new UposException();
                posException.ErrorCode = (UnifiedPOS.RemoteOrderDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                posException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(posException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            // Reached only when neither catch block ran, so the flag returned is the one read on
            // the worker thread.
            return result;
        }
        
        /// <summary>
        /// Writes DataEventEnabled on the worker thread, with the parameter captured by the
        /// delegate. No value is returned, so a caller learns of success only because no fault
        /// arrives. The flag is passed through without checks, and any PosControlException it
        /// causes comes back as a FaultException&lt;UposException&gt;.
        /// </summary>
        public virtual void SetDataEventEnabled(String ConsumerID, Boolean DataEventEnabled)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                        delegate()
                            {
                                (ConcretizationDevice(sessionContext.Device)).DataEventEnabled = DataEventEnabled;
                            }
                        );
            }
            catch (PosControlException ex)
            {
                // The setters log and translate failures exactly as the getters do, so a rejected
                // write reaches the client with the same fault shape as a failed read.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException posException = new UposException();
                posException.ErrorCode = (UnifiedPOS.RemoteOrderDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                posException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(posException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        
        /// <summary>
        /// Maps the contract's GetOutputID onto the device's OutputId property. Apart from that
        /// name change, it follows GetDataCount step for step.
        /// </summary>
        public virtual Int32 GetOutputID(String ConsumerID)
        {
            Int32 result;
            try
            {
                Int32 value = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                        delegate()
                            {
                                value = (ConcretizationDevice(sessionContext.Device)).OutputId;
                            }
                        );
                result = value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException posException = new UposException();
                posException.ErrorCode = (UnifiedPOS.RemoteOrderDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                posException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(posException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        
        /// <summary>
        /// Reads the CapMapCharacterSet capability flag through the worker thread. The false in
        /// value is replaced by whatever the device reports.
        /// </summary>
        public virtual Boolean GetCapMapCharacterSet(String ConsumerID)
        {
            Boolean result;
            try
            {
                Boolean value = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                        delegate()
                            {
                                value = (ConcretizationDevice(sessionContext.Device)).CapMapCharacterSet;
                            }
                        );
                result = value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException posException = new UposException();
                posException.ErrorCode = (UnifiedPOS.RemoteOrderDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                posException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(posException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        
        /// <summary>
        /// Reads CapSelectCharacterSet through the same session lookup and worker-thread delegate
        /// as the other capability getters.
        /// </summary>
        public virtual Boolean GetCapSelectCharacterSet(String ConsumerID)
        {
            Boolean result;
            try
            {
                Boolean value = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                        delegate()
                            {
                                value = (ConcretizationDevice(sessionContext.Device)).CapSelectCharacterSet;
                            }
                        );
                result = value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException posException = new UposException();
                posException.ErrorCode = (UnifiedPOS.RemoteOrderDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                posException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(posException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        
        /// <summary>
        /// Reads CapTone, which sits alongside AutoToneDuration and AutoToneFrequency further down.
        /// Those two are read and written as plain integers, and this method does not consult
        /// CapTone before them.
        /// </summary>
        public virtual Boolean GetCapTone(String ConsumerID)
        {
            Boolean result;
            try
            {
                Boolean value = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                        delegate()
                            {
                                value = (ConcretizationDevice(sessionContext.Device)).CapTone;
                            }
                        );
                result = value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException posException = new UposException();
                posException.ErrorCode = (UnifiedPOS.RemoteOrderDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                posException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(posException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        
        /// <summary>
        /// Reads CapTouch through the worker thread and returns it unchanged.
        /// </summary>
        public virtual Boolean GetCapTouch(String ConsumerID)
        {
            Boolean result;
            try
            {
                Boolean value = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                        delegate()
                            {
                                value = (ConcretizationDevice(sessionContext.Device)).CapTouch;
                            }
                        );
                result = value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException posException = new UposException();
                posException.ErrorCode = (UnifiedPOS.RemoteOrderDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                posException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(posException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        
        /// <summary>
        /// Reads CapTransaction through the worker thread and returns it unchanged.
        /// </summary>
        public virtual Boolean GetCapTransaction(String ConsumerID)
        {
            Boolean result;
            try
            {
                Boolean value = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                        delegate()
                            {
                                value = (ConcretizationDevice(sessionContext.Device)).CapTransaction;
                            }
                        );
                result = value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException posException = new UposException();
                posException.ErrorCode = (UnifiedPOS.RemoteOrderDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                posException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(posException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        
        /// <summary>
        /// Returns the current AsyncMode flag read on the worker thread, as last set through
        /// SetAsyncMode or by the device.
        /// </summary>
        public virtual Boolean GetAsyncMode(String ConsumerID)
        {
            Boolean result;
            try
            {
                Boolean value = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                        delegate()
                            {
                                value = (ConcretizationDevice(sessionContext.Device)).AsyncMode;
                            }
                        );
                result = value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException posException = new UposException();
                posException.ErrorCode = (UnifiedPOS.RemoteOrderDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                posException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(posException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        
        /// <summary>
        /// Writes AsyncMode on the worker thread. This runs through the same DeviceThread as every
        /// other access in these methods, and ExecuteOnWorkerThread has returned before this method
        /// ends, so a later GetAsyncMode call is issued after this write.
        /// </summary>
        public virtual void SetAsyncMode(String ConsumerID, Boolean AsyncMode)
        {
            try
            {
                // A failed session lookup here stops the write before any delegate is handed to
                // the worker thread.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                        delegate()
                            {
                                (ConcretizationDevice(sessionContext.Device)).AsyncMode = AsyncMode;
                            }
                        );
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException posException = new UposException();
                posException.ErrorCode = (UnifiedPOS.RemoteOrderDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                posException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(posException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        
        /// <summary>
        /// Reads AutoToneDuration as an Int32 and returns it unchanged. No unit conversion is
        /// applied between the device and the contract.
        /// </summary>
        public virtual Int32 GetAutoToneDuration(String ConsumerID)
        {
            Int32 result;
            try
            {
                Int32 value = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                        delegate()
                            {
                                value = (ConcretizationDevice(sessionContext.Device)).AutoToneDuration;
                            }
                        );
                result = value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException posException = new UposException();
                posException.ErrorCode = (UnifiedPOS.RemoteOrderDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                posException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(posException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        
        /// <summary>
        /// Passes any Int32, including zero or a negative number, straight to the device. No range
        /// check happens here, so a value can only be rejected by a PosControlException that is
        /// turned into a fault.
        /// </summary>
        public virtual void SetAutoToneDuration(String ConsumerID, Int32 AutoToneDuration)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                        delegate()
                            {
                                (ConcretizationDevice(sessionContext.Device)).AutoToneDuration = AutoToneDuration;
                            }
                        );
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException posException = new UposException();
                posException.ErrorCode = (UnifiedPOS.RemoteOrderDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                posException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(posException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        
        /// <summary>
        /// Reads AutoToneFrequency through the worker thread, following the same path as
        /// GetAutoToneDuration.
        /// </summary>
        public virtual Int32 GetAutoToneFrequency(String ConsumerID)
        {
            Int32 result;
            try
            {
                Int32 value = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                        delegate()
                            {
                                value = (ConcretizationDevice(sessionContext.Device)).AutoToneFrequency;
                            }
                        );
                result = value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException posException = new UposException();
                posException.ErrorCode = (UnifiedPOS.RemoteOrderDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                posException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(posException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        
        /// <summary>
        /// Like SetAutoToneDuration, this forwards the integer unchecked. For example, a frequency
        /// of 0 reaches the device as 0, and any refusal comes back as a
        /// FaultException&lt;UposException&gt;.
        /// </summary>
        public virtual void SetAutoToneFrequency(String ConsumerID, Int32 AutoToneFrequency)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                        delegate()
                            {
                                (ConcretizationDevice(sessionContext.Device)).AutoToneFrequency = AutoToneFrequency;
                            }
                        );
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException posException = new UposException();
                posException.ErrorCode = (UnifiedPOS.RemoteOrderDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                posException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(posException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        
        /// <summary>
        /// Returns the device's CharacterSet as a plain Int32 without translating it.
        /// </summary>
        public virtual Int32 GetCharacterSet(String ConsumerID)
        {
            Int32 result;
            try
            {
                Int32 value = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                        delegate()
                            {
                                value = (ConcretizationDevice(sessionContext.Device)).CharacterSet;
                            }
                        );
                result = value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException posException = new UposException();
                posException.ErrorCode = (UnifiedPOS.RemoteOrderDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                posException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(posException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        
        /// <summary>
        /// Returns a new CharacterSetList. The list is created on the calling thread and filled
        /// with AddRange on the worker thread, so the caller receives this new collection rather
        /// than the device's own object.
        /// </summary>
        public virtual CharacterSetList GetCharacterSetList(String ConsumerID)
        {
            CharacterSetList result;
            try
            {
                // Created before the delegate runs, so if the delegate adds nothing the method
                // returns an empty list instead of null.
                CharacterSetList value = new CharacterSetList();
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                        delegate()
                            {
                                // Only the items of the device's CharacterSetList are added to
                                // value, so later changes to value do not replace the device's
                                // collection object.
                                value.AddRange(ConcretizationDevice(sessionContext.Device).CharacterSetList);
                            }
                        );
                result = value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException posException = new UposException();
                posException.ErrorCode = (UnifiedPOS.RemoteOrderDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                posException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(posException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        
        /// <summary>
        /// Reads Clocks through the worker thread and returns the integer unchanged.
        /// </summary>
        public virtual Int32 GetClocks(String ConsumerID)
        {
            Int32 result;
            try
            {
                Int32 value = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                        delegate()
                            {
                                value = (ConcretizationDevice(sessionContext.Device)).Clocks;
                            }
                        );
                result = value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException posException = new UposException();
                posException.ErrorCode = (UnifiedPOS.RemoteOrderDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                posException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(posException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        
        /// <summary>
        /// Bridges the contract's Int32 and the device's CurrentUnitId, which the setter below
        /// assigns as a DeviceUnits value.
        /// </summary>
        public virtual Int32 GetCurrentUnitID(String ConsumerID)
        {
            Int32 result;
            try
            {
                Int32 value = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                        delegate()
                            {
                                // The (Int32) cast produces the underlying number of the device's
                                // value, which is the plain integer the contract returns.
                                value = (Int32)(ConcretizationDevice(sessionContext.Device)).CurrentUnitId;
                            }
                        );
                result = value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException posException = new UposException();
                posException.ErrorCode = (UnifiedPOS.RemoteOrderDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                posException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(posException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        
        /// <summary>
        /// Converts the incoming Int32 to DeviceUnits before the write. A C# enum cast does not
        /// check its input, so for example 3 becomes (DeviceUnits)3 even if no single named member
        /// has that value, leaving any rejection to the device.
        /// </summary>
        public virtual void SetCurrentUnitID(String ConsumerID, Int32 CurrentUnitID)
        {
            try
            {
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // The cast and the assignment both run inside the delegate, so they happen on the
                // worker thread together with the property write.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                        delegate()
                            {
                                (ConcretizationDevice(sessionContext.Device)).CurrentUnitId = (DeviceUnits)CurrentUnitID;
                            }
                        );
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException posException = new UposException();
                posException.ErrorCode = (UnifiedPOS.RemoteOrderDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                posException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(posException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }
        
        /// <summary>
        /// Returns the device's ErrorString. value starts as null, so null is returned if the
        /// delegate leaves it unset.
        /// </summary>
        public virtual String GetErrorString(String ConsumerID)
        {
            String result;
            try
            {
                String value = null;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                        delegate()
                            {
                                value = (ConcretizationDevice(sessionContext.Device)).ErrorString;
                            }
                        );
                result = value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException posException = new UposException();
                posException.ErrorCode = (UnifiedPOS.RemoteOrderDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                posException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(posException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            return result;
        }
        
        /// <summary>
        /// Returns ErrorUnits as an Int32 through the same numeric cast used in GetCurrentUnitID,
        /// so the two values can be compared as integers by the client.
        /// </summary>
        public virtual Int32 GetErrorUnits(String ConsumerID)
        {
            Int32 result;
            try
            {
                Int32 value = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(
                        delegate()
                            {
                                // The cast keeps the underlying number unchanged. For example, a
                                // value the device reports as (DeviceUnits)3 reaches the client as
                                // 3.
                                value = (Int32)(ConcretizationDevice(sessionContext.Device)).ErrorUnits;
                            }
                        );
                result = value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                UposException posException = new UposException();
                posException.ErrorCode = (UnifiedPOS.RemoteOrderDisplay.V1_4.ErrorCode)Convert[ex.ErrorCode];
                posException.ErrorCodeExtended = ex.ErrorCodeExtended;
                throw new FaultException<UposException>(posException, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
            // Reached only when the read on the worker thread finished without an exception
            // escaping the try block.
            return result;
        }
        #endregion
    }
}
