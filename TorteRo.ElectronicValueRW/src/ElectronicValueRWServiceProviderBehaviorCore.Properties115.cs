/*
 * Exposes an electronic value device to WSPOS consumers through one training-mode setter and a run
 * of read-only capability and status getters. Each call looks up the caller's session by
 * ConsumerID, then runs its device access as a delegate that ExecuteOnWorkerThread hands to that
 * session's DeviceThread. Getters write into a local that the delegate captures, and return it
 * once ExecuteOnWorkerThread comes back. Every getter answers only when the device object
 * implements IElectronicValueRW115, and raises a NoExist PosControlException otherwise. Every
 * method turns a PosControlException into a FaultException<UposException> with its error code
 * mapped through Convert, and logs and rethrows any other exception unchanged.
 */
using System;
using Microsoft.PointOfService;
using UnifiedPOS.ElectronicValueRW.V1_4;
using System.ServiceModel;
using TorteRo.Common;
using System.Reflection;
using OpenPOS.Extension;
using ErrorCode = UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode;
using TrainingModeState = UnifiedPOS.ElectronicValueRW.V1_4.TrainingModeState;
using PaymentCondition = UnifiedPOS.ElectronicValueRW.V1_4.PaymentCondition;
using CATLogs = UnifiedPOS.ElectronicValueRW.V1_4.CATLogs;

namespace TorteRo.ElectronicValueRW
{				
	// 固有情報
	// This class is used to implement WSPOS device service
	public partial class ElectronicValueRWServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.ElectronicValueRW.V1_4.ElectronicValueRW, IDisposable
	{
		#region base implementation

        /// <summary>
        /// Converts the WSPOS training mode through the Convert lookup, casts the result to the
        /// Microsoft.PointOfService enumeration and assigns it on the session's device from the
        /// worker thread. Unlike the getters below, it makes no IElectronicValueRW115 check, so the
        /// assignment goes to whatever device object ConcretizationDevice yields for the session.
        /// </summary>
        public void SetTrainingModeState(string ConsumerID, TrainingModeState TrainingModeState)
        {
            try
            {
                // The session lookup sits inside the try, so anything it throws for this
                // ConsumerID is handled by the same catch blocks as device errors.
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);

                // The device is touched only inside this delegate, which runs on the session's
                // DeviceThread rather than on the calling service thread; the setter returns
                // nothing, so no captured local is needed here.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // ( 型固有情報
                    ConcretizationDevice(sessionContext.Device).TrainingModeState = (Microsoft.PointOfService.TrainingModeState)Convert[TrainingModeState];
                }); // 型固有情報 )
            }
            catch (PosControlException ex)
            {
                // MethodBase.GetCurrentMethod() names the running method in the log entry, so each
                // copy of this handler logs under its own operation name without a hard-coded
                // string.
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

                // The fault is built fresh for each failure and carries only the two codes; the
                // message travels separately as the fault reason.
                UposException fault = new UposException();
                // The device's error code goes through the Convert lookup before the cast to the
                // WSPOS ErrorCode, while ErrorCodeExtended below is copied unchanged.
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                // Wrapping the detail in FaultException<UposException> gives the WCF client a
                // typed fault with the UPOS codes, and the original PosControlException message
                // becomes the fault reason.
                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch (Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                // A bare throw rethrows the same exception object with its stack trace kept, after
                // logging, for any failure that is not a PosControlException.
                throw;
            }
        }

        /// <summary>
        /// Reads CapAuthorizeCompletion from the device on its worker thread and returns it; a
        /// device object that does not implement IElectronicValueRW115 gets a NoExist error rather
        /// than a false answer.
        /// </summary>
        public bool GetCapAuthorizeCompletion(string ConsumerID)
        {
            try
            {
                // The local starts at false and is captured by the delegate; it holds the device's
                // answer because it is read only after ExecuteOnWorkerThread returns.
                var value = default(bool);
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);

                //	物理機器に対して“GET操作”する場合、
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // ( 型固有情報
                    var actualDevice = ConcretizationDevice(sessionContext.Device);
                    // The is test guards the as cast on the next line, so the cast cannot yield
                    // null on this branch.
                    if(actualDevice is IElectronicValueRW115)
                    {
                        value = (actualDevice as IElectronicValueRW115).CapAuthorizeCompletion;
                    }
                    else
                    {
                        // NoExist with extended code 0 is raised from inside the delegate; when it
                        // reaches this method, the first catch turns it into a UposException
                        // fault.
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.NoExist, 0);
                    }
                    // 型固有情報 )
                });

                // When the unsupported-device exception propagates, this return is skipped, so an
                // unsupported device yields a fault and never a default false.
                return value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                // A client calling this getter on an unsupported device therefore receives the
                // NoExist code, mapped through Convert, inside the typed fault.
                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch(Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Same flow as GetCapAuthorizeCompletion, returning the CapAuthorizePreSales flag from the
        /// IElectronicValueRW115 view of the session's device.
        /// </summary>
        public bool GetCapAuthorizePreSales(string ConsumerID)
        {
            try
            {
                var value = default(bool);
                // The session lookup happens on the calling thread; only the property read inside
                // the delegate moves to the device worker thread.
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);

                //	物理機器に対して“GET操作”する場合、
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // ( 型固有情報
                    var actualDevice = ConcretizationDevice(sessionContext.Device);
                    if (actualDevice is IElectronicValueRW115)
                    {
                        value = (actualDevice as IElectronicValueRW115).CapAuthorizePreSales;
                    }
                    else
                    {
                        // The fault text and codes are identical across all the getters here, so
                        // which property was missing is known only from the operation the client
                        // invoked.
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.NoExist, 0);
                    }
                    // 型固有情報 )
                });

                return value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch(Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's CapAuthorizeRefund flag through the same worker-thread read,
        /// interface check and fault mapping as the other capability getters.
        /// </summary>
        public bool GetCapAuthorizeRefund(string ConsumerID)
        {
            try
            {
                var value = default(bool);
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);

                //	物理機器に対して“GET操作”する場合、
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // ( 型固有情報
                    var actualDevice = ConcretizationDevice(sessionContext.Device);
                    if (actualDevice is IElectronicValueRW115)
                    {
                        // This assignment writes the captured local that the outer method returns
                        // once the worker-thread call has finished.
                        value = (actualDevice as IElectronicValueRW115).CapAuthorizeRefund;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.NoExist, 0);
                    }
                    // 型固有情報 )
                });

                return value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                // Errors from either the session lookup or the worker-thread read end up in this
                // one fault form.
                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch(Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's CapAuthorizeVoid flag; an unsupported device produces the NoExist
        /// fault instead of a value.
        /// </summary>
        public bool GetCapAuthorizeVoid(string ConsumerID)
        {
            try
            {
                var value = default(bool);
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);

                //	物理機器に対して“GET操作”する場合、
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // ( 型固有情報
                    var actualDevice = ConcretizationDevice(sessionContext.Device);
                    // For a device object that is not an IElectronicValueRW115, control takes the
                    // else branch and no property is read at all.
                    if (actualDevice is IElectronicValueRW115)
                    {
                        value = (actualDevice as IElectronicValueRW115).CapAuthorizeVoid;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.NoExist, 0);
                    }
                    // 型固有情報 )
                });

                return value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch(Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's CapAuthorizeVoidPreSales flag through the shared getter pattern of
        /// session lookup, worker-thread read and fault mapping.
        /// </summary>
        public bool GetCapAuthorizeVoidPreSales(string ConsumerID)
        {
            try
            {
                var value = default(bool);
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);

                //	物理機器に対して“GET操作”する場合、
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // ( 型固有情報
                    var actualDevice = ConcretizationDevice(sessionContext.Device);
                    if (actualDevice is IElectronicValueRW115)
                    {
                        // The flag is taken as the device reports it, with no conversion, since
                        // both sides are plain bool.
                        value = (actualDevice as IElectronicValueRW115).CapAuthorizeVoidPreSales;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.NoExist, 0);
                    }
                    // 型固有情報 )
                });

                return value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch(Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's CapCashDeposit flag, read on the worker thread from the
        /// IElectronicValueRW115 view.
        /// </summary>
        public bool GetCapCashDeposit(string ConsumerID)
        {
            try
            {
                var value = default(bool);
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);

                //	物理機器に対して“GET操作”する場合、
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // ( 型固有情報
                    var actualDevice = ConcretizationDevice(sessionContext.Device);
                    if (actualDevice is IElectronicValueRW115)
                    {
                        // A false here means the device reported false; an unsupported device
                        // never reaches this assignment.
                        value = (actualDevice as IElectronicValueRW115).CapCashDeposit;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.NoExist, 0);
                    }
                    // 型固有情報 )
                });

                return value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch(Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Reports whether the device offers a center result code; the code itself is read by
        /// GetCenterResultCode further down.
        /// </summary>
        public bool GetCapCenterResultCode(string ConsumerID)
        {
            try
            {
                var value = default(bool);
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);

                //	物理機器に対して“GET操作”する場合、
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // ( 型固有情報
                    var actualDevice = ConcretizationDevice(sessionContext.Device);
                    if (actualDevice is IElectronicValueRW115)
                    {
                        // Read only when the interface test passes, like every other property in
                        // these getters.
                        value = (actualDevice as IElectronicValueRW115).CapCenterResultCode;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.NoExist, 0);
                    }
                    // 型固有情報 )
                });

                return value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch(Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's CapCheckCard flag using the same interface-checked read on the
        /// session's worker thread.
        /// </summary>
        public bool GetCapCheckCard(string ConsumerID)
        {
            try
            {
                var value = default(bool);
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);

                //	物理機器に対して“GET操作”する場合、
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // ( 型固有情報
                    var actualDevice = ConcretizationDevice(sessionContext.Device);
                    if (actualDevice is IElectronicValueRW115)
                    {
                        // The captured local is the only channel back from the delegate to the
                        // calling thread.
                        value = (actualDevice as IElectronicValueRW115).CapCheckCard;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.NoExist, 0);
                    }
                    // 型固有情報 )
                });

                return value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch(Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Declared virtual, as is GetDailyLog and no other method here, so a derived provider can
        /// override how the daily-log capability is read; it returns the WSPOS CATLogs type.
        /// </summary>
        public virtual CATLogs GetCapDailyLog(string ConsumerID)
        {
            try
            {
                // Starts from default(CATLogs) rather than a named member, unlike
                // GetPaymentCondition, which seeds its local with Lump.
                var value = default(CATLogs);
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);

                //	物理機器に対して“GET操作”する場合、
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // ( 型固有情報
                    var actualDevice = ConcretizationDevice(sessionContext.Device);
                    if (actualDevice is IElectronicValueRW115)
                    {
                        // The device value is assigned straight to the WSPOS CATLogs alias,
                        // without the Convert lookup used for training mode and error codes.
                        value = (actualDevice as IElectronicValueRW115).CapDailyLog;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.NoExist, 0);
                    }
                    // 型固有情報 )
                });

                return value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch(Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's CapInstallments flag through the shared interface-checked
        /// worker-thread read.
        /// </summary>
        public bool GetCapInstallments(string ConsumerID)
        {
            try
            {
                var value = default(bool);
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);

                //	物理機器に対して“GET操作”する場合、
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // ( 型固有情報
                    var actualDevice = ConcretizationDevice(sessionContext.Device);
                    if (actualDevice is IElectronicValueRW115)
                    {
                        // Installment support is passed through as reported; nothing here checks
                        // it against PaymentCondition.
                        value = (actualDevice as IElectronicValueRW115).CapInstallments;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.NoExist, 0);
                    }
                    // 型固有情報 )
                });

                return value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch(Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's CapPaymentDetail flag, or a NoExist fault when the device object
        /// lacks IElectronicValueRW115.
        /// </summary>
        public bool GetCapPaymentDetail(string ConsumerID)
        {
            try
            {
                var value = default(bool);
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);

                //	物理機器に対して“GET操作”する場合、
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // ( 型固有情報
                    var actualDevice = ConcretizationDevice(sessionContext.Device);
                    if (actualDevice is IElectronicValueRW115)
                    {
                        // Plain bool copy from the device, with no mapping step.
                        value = (actualDevice as IElectronicValueRW115).CapPaymentDetail;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.NoExist, 0);
                    }
                    // 型固有情報 )
                });

                return value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch(Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's CapTaxOthers flag using the same session lookup, worker-thread read
        /// and fault mapping.
        /// </summary>
        public bool GetCapTaxOthers(string ConsumerID)
        {
            try
            {
                var value = default(bool);
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);

                //	物理機器に対して“GET操作”する場合、
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // ( 型固有情報
                    var actualDevice = ConcretizationDevice(sessionContext.Device);
                    if (actualDevice is IElectronicValueRW115)
                    {
                        // This is the only line that differs from the neighbouring capability
                        // getters.
                        value = (actualDevice as IElectronicValueRW115).CapTaxOthers;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.NoExist, 0);
                    }
                    // 型固有情報 )
                });

                return value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch(Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's CapTransactionNumber flag, read on the device worker thread.
        /// </summary>
        public bool GetCapTransactionNumber(string ConsumerID)
        {
            try
            {
                var value = default(bool);
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);

                //	物理機器に対して“GET操作”する場合、
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // ( 型固有情報
                    var actualDevice = ConcretizationDevice(sessionContext.Device);
                    if (actualDevice is IElectronicValueRW115)
                    {
                        // Read under the same IElectronicValueRW115 guard as the other getters.
                        value = (actualDevice as IElectronicValueRW115).CapTransactionNumber;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.NoExist, 0);
                    }
                    // 型固有情報 )
                });

                return value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch(Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's CardCompanyId string; the operation name ends in ID while the
        /// device property ends in Id.
        /// </summary>
        public string GetCardCompanyID(string ConsumerID)
        {
            try
            {
                // default(string) is null, so the local stays null until the delegate assigns the
                // device's value.
                var value = default(string);
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);

                //	物理機器に対して“GET操作”する場合、
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // ( 型固有情報
                    var actualDevice = ConcretizationDevice(sessionContext.Device);
                    if (actualDevice is IElectronicValueRW115)
                    {
                        // Whatever the device returns, including null or an empty string, is
                        // handed back unchanged.
                        value = (actualDevice as IElectronicValueRW115).CardCompanyId;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.NoExist, 0);
                    }
                    // 型固有情報 )
                });

                return value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch(Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the device's CenterResultCode string, whose availability GetCapCenterResultCode
        /// reports.
        /// </summary>
        public string GetCenterResultCode(string ConsumerID)
        {
            try
            {
                var value = default(string);
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);

                //	物理機器に対して“GET操作”する場合、
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // ( 型固有情報
                    var actualDevice = ConcretizationDevice(sessionContext.Device);
                    if (actualDevice is IElectronicValueRW115)
                    {
                        // The string is passed through as is, with no trimming or validation here.
                        value = (actualDevice as IElectronicValueRW115).CenterResultCode;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.NoExist, 0);
                    }
                    // 型固有情報 )
                });

                return value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch(Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Virtual like GetCapDailyLog, returning the device's DailyLog string read on the worker
        /// thread.
        /// </summary>
        public virtual string GetDailyLog(string ConsumerID)
        {
            try
            {
                var value = default(string);
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);

                //	物理機器に対して“GET操作”する場合、
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // ( 型固有情報
                    var actualDevice = ConcretizationDevice(sessionContext.Device);
                    if (actualDevice is IElectronicValueRW115)
                    {
                        // The log text is copied into the captured local as a single string value.
                        value = (actualDevice as IElectronicValueRW115).DailyLog;
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.NoExist, 0);
                    }
                    // 型固有情報 )
                });

                return value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch(Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                throw;
            }
        }

        /// <summary>
        /// Reads the device's PaymentCondition on the worker thread and casts it to the WSPOS
        /// PaymentCondition before returning it.
        /// </summary>
        public PaymentCondition GetPaymentCondition(string ConsumerID)
        {
            try
            {
                // Seeded with Lump rather than a type default; the seed is overwritten whenever
                // the device read succeeds and is never returned when it fails, since failure
                // throws.
                var value = PaymentCondition.Lump;
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);

                //	物理機器に対して“GET操作”する場合、
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // ( 型固有情報
                    var actualDevice = ConcretizationDevice(sessionContext.Device);
                    if (actualDevice is IElectronicValueRW115)
                    {
                        // The explicit cast carries the numeric value across instead of using a
                        // Convert lookup, so a device value numbered 2, for example, comes back as
                        // the WSPOS member numbered 2.
                        value = (PaymentCondition)((actualDevice as IElectronicValueRW115).PaymentCondition);
                    }
                    else
                    {
                        throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.NoExist, 0);
                    }
                    // 型固有情報 )
                });

                return value;
            }
            catch (PosControlException ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);

                UposException fault = new UposException();
                fault.ErrorCode = (ErrorCode)Convert[ex.ErrorCode];
                fault.ErrorCodeExtended = ex.ErrorCodeExtended;

                // Same typed fault as the other getters, so an unsupported device surfaces as
                // NoExist to the client.
                throw new FaultException<UposException>(fault, ex.Message);
            }
            catch(Exception ex)
            {
                LogWriteLineException(MethodBase.GetCurrentMethod(), ex);
                // Only PosControlException is reshaped into a typed fault; anything else leaves
                // this method as the original exception after logging.
                throw;
            }
        }

		#endregion

    }   // ServiceProviderBehaviorCore class definition

} // namespace definition
