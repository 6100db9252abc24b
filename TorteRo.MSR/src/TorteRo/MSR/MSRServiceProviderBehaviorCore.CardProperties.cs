/*
 * Exposes the MSR card properties of a device to service consumers, with one call per property and
 * each call scoped by a ConsumerID. Every accessor first resolves the caller's ISessionContext
 * through GetSessionContext. It then runs the actual device read or write inside a delegate passed
 * to that session's DeviceThread.ExecuteOnWorkerThread, so the device is touched from the
 * session's worker thread rather than from the service call thread. Enum values pass through the
 * shared static Convert lookup: from Microsoft.PointOfService types to UnifiedPOS.MSR.V1_4
 * contract types on reads, and the other way on writes. A PosControlException is logged and
 * rethrown as a typed FaultException carrying a UposException; any other exception is logged and
 * rethrown as is.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Microsoft.PointOfService;
using UnifiedPOS.MSR.V1_4;
using TorteRo.Common;
namespace TorteRo.MSR
{
    public partial class MSRServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.MSR.V1_4.MSR, System.IDisposable
    {
        #region Property get/set methods

        /// <summary>
        /// This methods returns an element of  DeviceAuthenticationProtocol.
        /// </summary>
        public virtual UnifiedPOS.MSR.V1_4.DeviceAuthenticationProtocol GetDeviceAuthenticationProtocol( System.String ConsumerID)
        {
            // The try also covers GetSessionContext, so a failure while resolving the session goes
            // through the same logging and fault translation as a failure from the device itself.
            try
            {
                // Placeholder that the delegate overwrites. The method returns the contract's enum
                // type, not the Microsoft.PointOfService value the device holds, which is why the
                // read below goes through Convert.
                UnifiedPOS.MSR.V1_4.DeviceAuthenticationProtocol ret_ = new UnifiedPOS.MSR.V1_4.DeviceAuthenticationProtocol();
                // The session context pairs the caller's device object with its device thread, and
                // both are taken from this one instance, so the read always targets the device
                // that belongs to this ConsumerID.
                ISessionContext instance = GetSessionContext(ConsumerID);
                // The anonymous delegate captures ret_ and instance as closure variables. ret_ is
                // read right after this call, so the returned value depends on
                // ExecuteOnWorkerThread having run the delegate before it returns.
                instance.DeviceThread.ExecuteOnWorkerThread( new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate()
                {
                    // ConcretizationDevice gives the MSR-typed view of instance.Device. Its
                    // DeviceAuthenticationProtocol value is the key into Convert, and the
                    // looked-up entry is cast to the contract enum, so the cast relies on Convert
                    // holding a contract-typed entry for that key.
                    ret_ = (UnifiedPOS.MSR.V1_4.DeviceAuthenticationProtocol)MSRServiceProviderBehaviorCore.Convert[ConcretizationDevice(instance.Device).DeviceAuthenticationProtocol];
                }));
                // Reached only when lookup and device access both finished without throwing;
                // otherwise control leaves through one of the catch blocks and nothing is
                // returned.
                return ret_;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                // GetCurrentMethod runs here, in the accessor itself rather than inside the
                // delegate, so the log entry names this public method.
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                // The fault object is the detail payload a WCF client receives, built fresh for
                // each exception.
                UnifiedPOS.MSR.V1_4.UposException fault = new UnifiedPOS.MSR.V1_4.UposException();
                // The library's ErrorCode is mapped to the contract's ErrorCode through the same
                // Convert table used for the property enums, then cast to the contract type.
                fault.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)MSRServiceProviderBehaviorCore.Convert[e.ErrorCode];
                // Unlike ErrorCode, the extended code is copied across unchanged, without a
                // Convert lookup.
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                // FaultException<UposException> lets a WCF client catch the typed fault and read
                // ErrorCode and ErrorCodeExtended. e.Message becomes the fault reason, and the
                // PosControlException object itself is not handed to the FaultException.
                throw new System.ServiceModel.FaultException<UnifiedPOS.MSR.V1_4.UposException>(fault, e.Message);
            }
            catch (System.Exception e)
            {
                // Reached for anything thrown that is not a PosControlException, whether from
                // session lookup, the worker-thread call or the conversion; it is only logged
                // here.
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                // A bare throw rethrows the same exception object with its original stack trace,
                // so the client gets no UposException detail for these errors.
                throw;
            }
        }

        /// <summary>
        /// This method returns an element of DevAuthentication.
        /// </summary>
        public virtual System.Boolean GetDeviceAuthenticated( System.String ConsumerID)
        {
            try
            {
                // default(bool) is false, so false is what comes back if the delegate does not
                // assign ret_.
                System.Boolean ret_ = default(System.Boolean);
                ISessionContext instance = GetSessionContext(ConsumerID);
                // Same worker-thread hop as every accessor here; the delegate captures instance
                // and ret_ by reference, not by value.
                instance.DeviceThread.ExecuteOnWorkerThread( new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate()
                {
                    // A Boolean needs no Convert mapping, so the device value is handed back as
                    // is, unlike the enum-valued protocol above.
                    ret_ = ConcretizationDevice(instance.Device).DeviceAuthenticated;
                }));
                return ret_;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                UnifiedPOS.MSR.V1_4.UposException fault = new UnifiedPOS.MSR.V1_4.UposException();
                // Same error translation as in GetDeviceAuthenticationProtocol; keeping every
                // catch block alike keeps error reporting uniform across all properties for
                // clients.
                fault.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)MSRServiceProviderBehaviorCore.Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.MSR.V1_4.UposException>(fault, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                // Non-PosControl exceptions keep their own type and stack when rethrown.
                throw;
            }
        }

        /// <summary>
        /// This property indicates the card properties to read from a card. 
        /// </summary>
        public virtual UnifiedPOS.MSR.V1_4.CardPropertyList GetCardPropertyList( System.String ConsumerID)
        {
            try
            {
                // The list is created on the calling thread before the delegate runs, and the
                // delegate only appends to it. An empty list, not null, is returned when the
                // device reports no entries.
                UnifiedPOS.MSR.V1_4.CardPropertyList ret_ = new UnifiedPOS.MSR.V1_4.CardPropertyList();
                ISessionContext instance = GetSessionContext(ConsumerID);
                // Filling the list inside the delegate means the device's collection is enumerated
                // on the worker thread, not the calling thread.
                instance.DeviceThread.ExecuteOnWorkerThread( new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate()
                {
                    // AddRange fills the contract's CardPropertyList from the device's list, so
                    // the object returned is this new list, never the device's own collection
                    // object.
                    ret_.AddRange(ConcretizationDevice(instance.Device).CardPropertyList);
                }));
                // Each call returns a new list instance, so callers do not share a result between
                // two reads.
                return ret_;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                UnifiedPOS.MSR.V1_4.UposException fault = new UnifiedPOS.MSR.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)MSRServiceProviderBehaviorCore.Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.MSR.V1_4.UposException>(fault, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// This property indicates the current card type of a card that is read or written.
        /// </summary>
        public virtual System.String GetCardType( System.String ConsumerID)
        {
            try
            {
                // default(string) is null, which is the result if the delegate leaves ret_
                // untouched.
                System.String ret_ = default(System.String);
                ISessionContext instance = GetSessionContext(ConsumerID);
                // The read happens on the session's device thread, like every accessor in this
                // class.
                instance.DeviceThread.ExecuteOnWorkerThread( new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate()
                {
                    // The card type string passes straight through with no Convert mapping or
                    // checking.
                    ret_ = ConcretizationDevice(instance.Device).CardType;
                }));
                // Whatever the device holds when the delegate ran is returned; later reads may
                // differ once another card is read.
                return ret_;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                UnifiedPOS.MSR.V1_4.UposException fault = new UnifiedPOS.MSR.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)MSRServiceProviderBehaviorCore.Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.MSR.V1_4.UposException>(fault, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// This property indicates the various types or card formats that the device is capable of reading.
        /// </summary>
        public virtual UnifiedPOS.MSR.V1_4.CardTypeList GetCardTypeList( System.String ConsumerID)
        {
            try
            {
                // As with the card property list, a new contract list is created up front so the
                // delegate only needs to append.
                UnifiedPOS.MSR.V1_4.CardTypeList ret_ = new UnifiedPOS.MSR.V1_4.CardTypeList();
                ISessionContext instance = GetSessionContext(ConsumerID);
                instance.DeviceThread.ExecuteOnWorkerThread( new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate()
                {
                    // The device's card type list is added element by element into the contract's
                    // CardTypeList type.
                    ret_.AddRange(ConcretizationDevice(instance.Device).CardTypeList);
                }));
                // An empty CardTypeList comes back if the device reports no types, never null,
                // since the list was created above.
                return ret_;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                UnifiedPOS.MSR.V1_4.UposException fault = new UnifiedPOS.MSR.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)MSRServiceProviderBehaviorCore.Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.MSR.V1_4.UposException>(fault, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// This property indicates the card type to be written.
        /// </summary>
        public virtual System.String GetWriteCardType( System.String ConsumerID)
        {
            try
            {
                // null is the fallback result here, from default(string).
                System.String ret_ = default(System.String);
                ISessionContext instance = GetSessionContext(ConsumerID);
                // The delegate runs on the device thread and captures ret_ so the value can be
                // returned afterwards.
                instance.DeviceThread.ExecuteOnWorkerThread( new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate()
                {
                    // The string is handed back as the device reports it, with no mapping.
                    ret_ = ConcretizationDevice(instance.Device).WriteCardType;
                }));
                return ret_;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                UnifiedPOS.MSR.V1_4.UposException fault = new UnifiedPOS.MSR.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)MSRServiceProviderBehaviorCore.Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.MSR.V1_4.UposException>(fault, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// This property indicates the card type to be written.
        /// </summary>
        public virtual void  SetWriteCardType( System.String ConsumerID, System.String WriteCardType)
        {
            // A setter returns nothing, so there is no local to capture; the only visible effect
            // is the change on the device.
            try
            {
                ISessionContext instance = GetSessionContext(ConsumerID);
                // The delegate captures the WriteCardType parameter, so the value being written is
                // the one the caller passed.
                instance.DeviceThread.ExecuteOnWorkerThread( new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate()
                {
                    // Assigned as is: no conversion or checking happens here, so any rejection of
                    // the value has to come from the device side and then reaches the catch blocks
                    // below.
                    ConcretizationDevice(instance.Device).WriteCardType = WriteCardType;
                }));
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                UnifiedPOS.MSR.V1_4.UposException fault = new UnifiedPOS.MSR.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)MSRServiceProviderBehaviorCore.Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                // A rejected write reaches the client as a typed UposException fault, the same way
                // read errors do.
                throw new System.ServiceModel.FaultException<UnifiedPOS.MSR.V1_4.UposException>(fault, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                // Non-PosControl errors from a write are rethrown as is, so the caller sees no
                // typed fault for them.
                throw;
            }
        }

        /// <summary>
        /// Specifies whether the MSR device reports ISO cards.
        /// </summary>
        public virtual System.Boolean GetCapISO( System.String ConsumerID)
        {
            try
            {
                // false is returned if the delegate does not assign ret_.
                System.Boolean ret_ = default(System.Boolean);
                ISessionContext instance = GetSessionContext(ConsumerID);
                // Capability reads go through the worker thread too, even though they only return
                // a flag.
                instance.DeviceThread.ExecuteOnWorkerThread( new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate()
                {
                    // The device property is spelled CapIso while this method is GetCapISO; the
                    // two names refer to the same flag.
                    ret_ = ConcretizationDevice(instance.Device).CapIso;
                }));
                return ret_;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                UnifiedPOS.MSR.V1_4.UposException fault = new UnifiedPOS.MSR.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)MSRServiceProviderBehaviorCore.Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.MSR.V1_4.UposException>(fault, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                // The original exception is rethrown unchanged after logging.
                throw;
            }
        }

        /// <summary>
        /// Specifies whether the MSR device reports the first set of Japanese cards.
        /// </summary>
        public virtual System.Boolean GetCapJISOne( System.String ConsumerID)
        {
            try
            {
                // false is the fallback result if ret_ is not assigned.
                System.Boolean ret_ = default(System.Boolean);
                ISessionContext instance = GetSessionContext(ConsumerID);
                instance.DeviceThread.ExecuteOnWorkerThread( new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate()
                {
                    // Reads the device's CapJisOne flag; the contract spelling in the method name
                    // differs in case only.
                    ret_ = ConcretizationDevice(instance.Device).CapJisOne;
                }));
                return ret_;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                UnifiedPOS.MSR.V1_4.UposException fault = new UnifiedPOS.MSR.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)MSRServiceProviderBehaviorCore.Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                // Mapped error code and extended code travel together in the typed fault.
                throw new System.ServiceModel.FaultException<UnifiedPOS.MSR.V1_4.UposException>(fault, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Specifies whether the MSR device reports the second set of Japanese cards.
        /// </summary>
        public virtual System.Boolean GetCapJISTwo( System.String ConsumerID)
        {
            try
            {
                // false is the fallback result if ret_ is not assigned.
                System.Boolean ret_ = default(System.Boolean);
                ISessionContext instance = GetSessionContext(ConsumerID);
                instance.DeviceThread.ExecuteOnWorkerThread( new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate()
                {
                    // Reads the device's CapJisTwo flag and returns it unchanged.
                    ret_ = ConcretizationDevice(instance.Device).CapJisTwo;
                }));
                return ret_;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                UnifiedPOS.MSR.V1_4.UposException fault = new UnifiedPOS.MSR.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)MSRServiceProviderBehaviorCore.Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                // Same typed-fault translation as every other accessor in this class.
                throw new System.ServiceModel.FaultException<UnifiedPOS.MSR.V1_4.UposException>(fault, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Specifies whether the MSR device supports transmitting sentinels.
        /// </summary>
        public virtual System.Boolean GetCapTransmitSentinels( System.String ConsumerID)
        {
            try
            {
                // false is the fallback result if ret_ is not assigned.
                System.Boolean ret_ = default(System.Boolean);
                ISessionContext instance = GetSessionContext(ConsumerID);
                instance.DeviceThread.ExecuteOnWorkerThread( new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate()
                {
                    // The sentinel capability flag is passed straight through as a Boolean.
                    ret_ = ConcretizationDevice(instance.Device).CapTransmitSentinels;
                }));
                return ret_;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                UnifiedPOS.MSR.V1_4.UposException fault = new UnifiedPOS.MSR.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)MSRServiceProviderBehaviorCore.Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.MSR.V1_4.UposException>(fault, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                // Rethrow keeps the original exception and its stack.
                throw;
            }
        }

        /// <summary>
        /// This property indicates the account number read from the current card.
        /// </summary>
        public virtual System.String GetAccountNumber( System.String ConsumerID)
        {
            try
            {
                // null is the fallback result, from default(string).
                System.String ret_ = default(System.String);
                ISessionContext instance = GetSessionContext(ConsumerID);
                // Card data is read on the device thread like every other property, so it reflects
                // whatever card data the device holds when the delegate runs.
                instance.DeviceThread.ExecuteOnWorkerThread( new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate()
                {
                    // The account number string is returned exactly as the device reports it; this
                    // method does no masking or formatting.
                    ret_ = ConcretizationDevice(instance.Device).AccountNumber;
                }));
                return ret_;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                UnifiedPOS.MSR.V1_4.UposException fault = new UnifiedPOS.MSR.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)MSRServiceProviderBehaviorCore.Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.MSR.V1_4.UposException>(fault, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                // Exceptions other than PosControlException are logged and passed on unchanged.
                throw;
            }
        }

        /// <summary>
        /// This property indicates whether the data read from the card is to be decoded.
        /// </summary>
        public virtual System.Boolean GetDecodeData( System.String ConsumerID)
        {
            try
            {
                // false is the fallback result if ret_ is not assigned.
                System.Boolean ret_ = default(System.Boolean);
                ISessionContext instance = GetSessionContext(ConsumerID);
                instance.DeviceThread.ExecuteOnWorkerThread( new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate()
                {
                    // Returns the device's current DecodeData flag, which SetDecodeData below
                    // changes.
                    ret_ = ConcretizationDevice(instance.Device).DecodeData;
                }));
                return ret_;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                UnifiedPOS.MSR.V1_4.UposException fault = new UnifiedPOS.MSR.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)MSRServiceProviderBehaviorCore.Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.MSR.V1_4.UposException>(fault, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// This property indicates whether the data read from the card is to be decoded.
        /// </summary>
        public virtual void  SetDecodeData( System.String ConsumerID, System.Boolean DecodeData)
        {
            // Paired with GetDecodeData: a value written here is what the getter reads back from
            // the same device object.
            try
            {
                ISessionContext instance = GetSessionContext(ConsumerID);
                // The delegate captures the DecodeData parameter for use on the worker thread.
                instance.DeviceThread.ExecuteOnWorkerThread( new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate()
                {
                    // The Boolean is written to the device directly, without conversion.
                    ConcretizationDevice(instance.Device).DecodeData = DecodeData;
                }));
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                UnifiedPOS.MSR.V1_4.UposException fault = new UnifiedPOS.MSR.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)MSRServiceProviderBehaviorCore.Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.MSR.V1_4.UposException>(fault, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                // Any non-PosControl error from the write is rethrown after logging.
                throw;
            }
        }

        /// <summary>
        /// This property indicates the conditions under which the DeviceErrorEvent will be enqueued by the OPOS Control Object Implementation.
        /// </summary>
        public virtual UnifiedPOS.MSR.V1_4.MSRErrorReporting GetErrorReportingType( System.String ConsumerID)
        {
            try
            {
                // Placeholder of the contract enum type, replaced inside the delegate by the
                // converted device value.
                UnifiedPOS.MSR.V1_4.MSRErrorReporting ret_ = new UnifiedPOS.MSR.V1_4.MSRErrorReporting();
                ISessionContext instance = GetSessionContext(ConsumerID);
                // The read and its conversion both run inside the delegate, on the device thread.
                instance.DeviceThread.ExecuteOnWorkerThread( new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate()
                {
                    // Read direction of the mapping: the device's MsrErrorReporting value is the
                    // Convert key, and the entry is cast to the contract's MSRErrorReporting.
                    ret_ = (UnifiedPOS.MSR.V1_4.MSRErrorReporting)MSRServiceProviderBehaviorCore.Convert[ConcretizationDevice(instance.Device).ErrorReportingType];
                }));
                // Returns the contract-typed value, never the device's own enum.
                return ret_;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                UnifiedPOS.MSR.V1_4.UposException fault = new UnifiedPOS.MSR.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)MSRServiceProviderBehaviorCore.Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.MSR.V1_4.UposException>(fault, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// This property indicates the conditions under which the DeviceErrorEvent will be enqueued by the OPOS Control Object Implementation.
        /// </summary>
        public virtual void  SetErrorReportingType( System.String ConsumerID, UnifiedPOS.MSR.V1_4.MSRErrorReporting ErrorReportingType)
        {
            try
            {
                // The session is resolved before the hop to the worker thread, just as in the
                // getters.
                ISessionContext instance = GetSessionContext(ConsumerID);
                instance.DeviceThread.ExecuteOnWorkerThread( new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate()
                {
                    // Write direction of the mapping: the contract enum is the Convert key, and
                    // the entry is cast to Microsoft.PointOfService.MsrErrorReporting before it is
                    // assigned. Convert therefore has to hold entries for both directions of this
                    // enum.
                    ConcretizationDevice(instance.Device).ErrorReportingType = (Microsoft.PointOfService.MsrErrorReporting)MSRServiceProviderBehaviorCore.Convert[ErrorReportingType];
                }));
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                UnifiedPOS.MSR.V1_4.UposException fault = new UnifiedPOS.MSR.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)MSRServiceProviderBehaviorCore.Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                // A write rejected by the device reaches the client as a typed fault.
                throw new System.ServiceModel.FaultException<UnifiedPOS.MSR.V1_4.UposException>(fault, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// This property indicates the expiration date of the card.
        /// </summary>
        public virtual System.String GetExpirationDate( System.String ConsumerID)
        {
            try
            {
                // null is the fallback result, from default(string).
                System.String ret_ = default(System.String);
                ISessionContext instance = GetSessionContext(ConsumerID);
                instance.DeviceThread.ExecuteOnWorkerThread( new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate()
                {
                    // The expiration date string is returned as the device reports it; no parsing
                    // into a date type happens here.
                    ret_ = ConcretizationDevice(instance.Device).ExpirationDate;
                }));
                return ret_;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                UnifiedPOS.MSR.V1_4.UposException fault = new UnifiedPOS.MSR.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)MSRServiceProviderBehaviorCore.Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.MSR.V1_4.UposException>(fault, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                // Other exceptions are logged and rethrown unchanged.
                throw;
            }
        }

        /// <summary>
        /// This property indicates the first name read from the card.
        /// </summary>
        public virtual System.String GetFirstName( System.String ConsumerID)
        {
            try
            {
                // null is the fallback result, from default(string).
                System.String ret_ = default(System.String);
                ISessionContext instance = GetSessionContext(ConsumerID);
                instance.DeviceThread.ExecuteOnWorkerThread( new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate()
                {
                    // The first name is returned as the device reports it.
                    ret_ = ConcretizationDevice(instance.Device).FirstName;
                }));
                return ret_;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                UnifiedPOS.MSR.V1_4.UposException fault = new UnifiedPOS.MSR.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)MSRServiceProviderBehaviorCore.Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.MSR.V1_4.UposException>(fault, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                // Rethrow keeps the original exception type and stack.
                throw;
            }
        }

        /// <summary>
        /// This property indicates the middle initial read from the card.
        /// </summary>
        public virtual System.String GetMiddleInitial( System.String ConsumerID)
        {
            try
            {
                // null is the fallback result, from default(string).
                System.String ret_ = default(System.String);
                ISessionContext instance = GetSessionContext(ConsumerID);
                instance.DeviceThread.ExecuteOnWorkerThread( new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate()
                {
                    // The middle initial is a string, not a char, and is passed through unchanged.
                    ret_ = ConcretizationDevice(instance.Device).MiddleInitial;
                }));
                return ret_;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                UnifiedPOS.MSR.V1_4.UposException fault = new UnifiedPOS.MSR.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)MSRServiceProviderBehaviorCore.Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.MSR.V1_4.UposException>(fault, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                // Other exceptions are logged and rethrown unchanged.
                throw;
            }
        }

        /// <summary>
        /// This property indicates whether the additional understanding of a device that supports data bundling is required in the data structure to be read from a card.
        /// </summary>
        public virtual System.Boolean GetParseDecodeData( System.String ConsumerID)
        {
            try
            {
                // false is the fallback result if ret_ is not assigned.
                System.Boolean ret_ = default(System.Boolean);
                ISessionContext instance = GetSessionContext(ConsumerID);
                instance.DeviceThread.ExecuteOnWorkerThread( new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate()
                {
                    // Returns the device's ParseDecodeData flag, which SetParseDecodeData below
                    // changes.
                    ret_ = ConcretizationDevice(instance.Device).ParseDecodeData;
                }));
                return ret_;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                UnifiedPOS.MSR.V1_4.UposException fault = new UnifiedPOS.MSR.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)MSRServiceProviderBehaviorCore.Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.MSR.V1_4.UposException>(fault, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// This property indicates whether the additional understanding of a device that supports data bundling is required in the data structure to be read from a card.
        /// </summary>
        public virtual void  SetParseDecodeData( System.String ConsumerID, System.Boolean ParseDecodeData)
        {
            // Paired with GetParseDecodeData; both act on the same device object taken from the
            // caller's session.
            try
            {
                ISessionContext instance = GetSessionContext(ConsumerID);
                // The delegate captures the ParseDecodeData parameter for use on the worker
                // thread.
                instance.DeviceThread.ExecuteOnWorkerThread( new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate()
                {
                    // Written to the device as is; any ordering rule between this flag and
                    // DecodeData is left to the device side.
                    ConcretizationDevice(instance.Device).ParseDecodeData = ParseDecodeData;
                }));
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                UnifiedPOS.MSR.V1_4.UposException fault = new UnifiedPOS.MSR.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)MSRServiceProviderBehaviorCore.Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.MSR.V1_4.UposException>(fault, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                // Other exceptions from the write are logged and rethrown unchanged.
                throw;
            }
        }

        /// <summary>
        /// This property indicates the three-digit service code read from the second track of the card.
        /// </summary>
        public virtual System.String GetServiceCode( System.String ConsumerID)
        {
            try
            {
                // null is the fallback result, from default(string).
                System.String ret_ = default(System.String);
                ISessionContext instance = GetSessionContext(ConsumerID);
                instance.DeviceThread.ExecuteOnWorkerThread( new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate()
                {
                    // The service code is returned as the device's string, with no check of its
                    // length or digits.
                    ret_ = ConcretizationDevice(instance.Device).ServiceCode;
                }));
                return ret_;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                UnifiedPOS.MSR.V1_4.UposException fault = new UnifiedPOS.MSR.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)MSRServiceProviderBehaviorCore.Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new System.ServiceModel.FaultException<UnifiedPOS.MSR.V1_4.UposException>(fault, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                // Non-PosControl errors are logged and rethrown as is.
                throw;
            }
        }

        /// <summary>
        /// This property indicates the suffix read from the card. 
        /// </summary>
        public virtual System.String GetSuffix( System.String ConsumerID)
        {
            try
            {
                // null is the fallback result, from default(string).
                System.String ret_ = default(System.String);
                ISessionContext instance = GetSessionContext(ConsumerID);
                instance.DeviceThread.ExecuteOnWorkerThread( new TorteRo.Common.WorkerThreadHolder.TargetMethod(delegate()
                {
                    // The suffix is returned as the device reports it.
                    ret_ = ConcretizationDevice(instance.Device).Suffix;
                }));
                return ret_;
            }
            catch (Microsoft.PointOfService.PosControlException e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                UnifiedPOS.MSR.V1_4.UposException fault = new UnifiedPOS.MSR.V1_4.UposException();
                fault.ErrorCode = (UnifiedPOS.MSR.V1_4.ErrorCode)MSRServiceProviderBehaviorCore.Convert[e.ErrorCode];
                fault.ErrorCodeExtended = e.ErrorCodeExtended;
                // Same typed-fault translation as the other accessors, so clients handle errors
                // from every card property the same way.
                throw new System.ServiceModel.FaultException<UnifiedPOS.MSR.V1_4.UposException>(fault, e.Message);
            }
            catch (System.Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                // Rethrow keeps the original exception and its stack trace for the caller.
                throw;
            }
        }
        #endregion
    }
}
