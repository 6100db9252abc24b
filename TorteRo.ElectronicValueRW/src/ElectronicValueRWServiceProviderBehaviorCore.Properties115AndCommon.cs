/*
 * Exposes ElectronicValueRW payment properties and the common device properties as service
 * operations, each keyed by a consumer ID. Every operation first looks up that consumer's session
 * context. It then performs the real property read or write inside a delegate passed to the
 * context's DeviceThread.ExecuteOnWorkerThread. Where the device and the V1_4 contract use
 * different enum types, values go through the Convert indexer in both directions. Getters pass
 * their result out of the delegate through a captured local that is returned once
 * ExecuteOnWorkerThread comes back. Every operation uses the same error path: a
 * PosControlException is logged and rethrown as a FaultException carrying a UposException with a
 * mapped error code, and any other exception is logged and rethrown unchanged.
 */
using System;
using UnifiedPOS.ElectronicValueRW.V1_4;
using TorteRo.Common;
using System.ServiceModel;
using System.Reflection;
using Microsoft.PointOfService;
using OpenPOS.Extension;
using PaymentMedia = UnifiedPOS.ElectronicValueRW.V1_4.PaymentMedia;
using CreditTransactionType = UnifiedPOS.ElectronicValueRW.V1_4.CreditTransactionType;
using PowerReporting = UnifiedPOS.ElectronicValueRW.V1_4.PowerReporting;
using PowerNotification = UnifiedPOS.ElectronicValueRW.V1_4.PowerNotification;
using PowerState = UnifiedPOS.ElectronicValueRW.V1_4.PowerState;
using ControlState = UnifiedPOS.ElectronicValueRW.V1_4.ControlState;

namespace TorteRo.ElectronicValueRW
{
    public partial class ElectronicValueRWServiceProviderBehaviorCore :
        ServiceProviderBehavior, UnifiedPOS.ElectronicValueRW.V1_4.ElectronicValueRW    {

        #region ElectronicValueRW functionality
        /// <summary>
        /// Reads PaymentDetail through IElectronicValueRW115, and only after testing that the
        /// concretized device implements that interface. A device without it gets a
        /// PosControlException with ErrorCode.Illegal, which this method's own PosControlException
        /// catch turns into a typed fault if it comes back out of ExecuteOnWorkerThread.
        /// </summary>
        public string GetPaymentDetail(string ConsumerID)
        {
            try
            {
                // The null start value is required for compilation: the compiler cannot prove that
                // the lambda assigning retVal has run, so retVal must already be definitely
                // assigned before the return below reads it.
                string retVal = null;
                // GetSessionContext resolves the per-consumer session whose Device and
                // DeviceThread every step below uses; whatever it throws for an unknown consumer
                // reaches one of the two catches directly, on the calling thread.
                ISessionContext context = GetSessionContext(ConsumerID);
                // The device is touched only inside this delegate, so the access happens through
                // the session's worker thread rather than the calling thread. retVal is read after
                // ExecuteOnWorkerThread returns, so the value returned depends on the delegate
                // having run by then.
                context.DeviceThread.ExecuteOnWorkerThread(
                            new WorkerThreadHolder.TargetMethod(() =>
                            {
                                // ConcretizationDevice turns the session's Device into a
                                // Microsoft.PointOfService.ElectronicValueRW, the same type
                                // SetPaymentMedia stores it in; the interface test below is made
                                // on that object.
                                var device = ConcretizationDevice(context.Device);
                                if (device is IElectronicValueRW115)
                                {
                                      retVal = ((IElectronicValueRW115)device).PaymentDetail;

                                }
                                else
                                {
                                    // The extended code 0 passed here ends up unchanged in the
                                    // fault's ErrorCodeExtended, and the message text becomes the
                                    // fault reason.
                                    throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                                }
                            })
                        );
                return retVal;
            }
            catch (PosControlException e)
            {
                // MethodInfo.GetCurrentMethod() is evaluated in this method's catch block, not
                // inside the lambda, so the log entry names the service operation even when the
                // exception was thrown on the worker thread.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException ex = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                // The Convert indexer maps the Microsoft.PointOfService ErrorCode to the value
                // cast to the contract's ErrorCode; for example, the Illegal code thrown above for
                // an unsupported device passes through this mapping before reaching the client.
                ex.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                                   // FaultException<UposException> delivers the mapped codes to
                                   // the service client as a typed fault, with the original
                                   // exception message as the fault reason.
                                   throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(ex, e.Message);
            }
            catch (Exception e)
            {
                // Exceptions of any other type are logged and rethrown with a bare throw. This
                // keeps their original stack trace, and they are not converted into a
                // UposException fault.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }    
        /// <summary>
        /// Unlike GetPaymentDetail, this cast to IElectronicValueRW115 has no preceding type test.
        /// If the device lacks the interface, the resulting InvalidCastException takes the general
        /// catch and is rethrown as is rather than as a typed fault.
        /// </summary>
        public PaymentMedia GetPaymentMedia(string ConsumerID)
        {
            try
            {
                // ElectronicMoney only satisfies definite assignment for the captured retVal; when
                // the delegate completes, it is overwritten with the converted device value.
                var retVal = PaymentMedia.ElectronicMoney;
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(
                            new WorkerThreadHolder.TargetMethod(() =>
                            {                                 
                                var device = ConcretizationDevice(context.Device);
                                var devicePaymentMedia = ((IElectronicValueRW115)device).PaymentMedia;
                                // Convert maps the device's Microsoft.PointOfService PaymentMedia
                                // value to the V1_4 PaymentMedia returned to the client; this is
                                // the reverse of the mapping used by SetPaymentMedia.
                                retVal = (PaymentMedia)Convert[devicePaymentMedia];                                
                            })
        );
                return retVal;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException ex = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                ex.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                                   throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(ex, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }        
        /// <summary>
        /// Writes the payment medium: the contract PaymentMedia parameter is converted through
        /// Convert into Microsoft.PointOfService.PaymentMedia and assigned on the worker thread
        /// through an unchecked IElectronicValueRW115 cast.
        /// </summary>
        public void SetPaymentMedia(string ConsumerID, PaymentMedia PaymentMedia)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                // Unlike the getters, the device is resolved here on the calling thread and
                // captured by the delegate. Any exception from ConcretizationDevice therefore
                // arises before the worker thread is involved.
                Microsoft.PointOfService.ElectronicValueRW device = ConcretizationDevice(context.Device);

                context.DeviceThread.ExecuteOnWorkerThread(
                    new WorkerThreadHolder.TargetMethod(() =>
                    {
                        ((IElectronicValueRW115)device).PaymentMedia = (Microsoft.PointOfService.PaymentMedia)Convert[PaymentMedia];

                    }));
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException ex = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                ex.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                                    throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(ex, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }   
        /// <summary>
        /// Same guarded read as GetPaymentDetail, applied to SlipNumber: null start value, an
        /// IElectronicValueRW115 type test inside the delegate, and a PosControlException with
        /// ErrorCode.Illegal when the interface is absent.
        /// </summary>
        public string GetSlipNumber(string ConsumerID)
        {
            try
            {
                // Stays null only if the delegate never assigns it; on the normal path it holds
                // the device's SlipNumber, which may itself be null.
                string retVal = null;
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(
                            new WorkerThreadHolder.TargetMethod(() =>
                            {
                                var device = ConcretizationDevice(context.Device);
                                if (device is IElectronicValueRW115)
                                {
                                      retVal = ((IElectronicValueRW115)device).SlipNumber;

                                }
                                else
                                {
                                    throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                                }
                            })
                        );
                return retVal;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException ex = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                ex.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                                   throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(ex, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }    
        /// <summary>
        /// Same guarded read as GetPaymentDetail, applied to TransactionNumber; an unsupported
        /// device ends in a fault with ErrorCode.Illegal and extended code 0.
        /// </summary>
        public string GetTransactionNumber(string ConsumerID)
        {
            try
            {
                // The null start value exists only for definite assignment across the lambda.
                string retVal = null;
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(
                            new WorkerThreadHolder.TargetMethod(() =>
                            {
                                var device = ConcretizationDevice(context.Device);
                                if (device is IElectronicValueRW115)
                                {
                                      retVal = ((IElectronicValueRW115)device).TransactionNumber;

                                }
                                else
                                {
                                    throw new PosControlException("Property not supported.", Microsoft.PointOfService.ErrorCode.Illegal, 0);
                                }
                            })
                        );
                return retVal;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException ex = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                ex.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                                   throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(ex, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }    
        /// <summary>
        /// Reads TransactionType directly from the concretized ElectronicValueRW, so unlike the
        /// payment properties above it needs no IElectronicValueRW115 cast or type test.
        /// </summary>
        public CreditTransactionType GetTransactionType(string ConsumerID)
        {
            try
            {
                // (CreditTransactionType)0 is a placeholder for definite assignment and is
                // replaced by the converted device value once the delegate runs.
                var retVal = (CreditTransactionType)0;
                ISessionContext context = GetSessionContext(ConsumerID);
                // As in SetPaymentMedia, the device is resolved outside the delegate on the
                // calling thread; only the property read itself runs on the worker thread.
                var device = ConcretizationDevice(context.Device);
                context.DeviceThread.ExecuteOnWorkerThread(
                            new WorkerThreadHolder.TargetMethod(() =>
                            {                                 
                                var deviceTransactionType = device.TransactionType;
                                // Convert maps the device's transaction-type enum to the
                                // contract's CreditTransactionType before it is handed out.
                                retVal = (CreditTransactionType)Convert[deviceTransactionType];                                
                            })
        );
                return retVal;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException ex = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                ex.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                                   throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(ex, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }        
        #endregion ElectronicValueRW functionality

        #region specific interface IPosCommon_13

        #region specific property

        #region specific read-only property
        /// <summary>
        /// Opens the common-property getters, which share one shape: a captured value local is set
        /// in the delegate, copied to result after the worker returns, and returned after the try.
        /// result is definitely assigned at the final return because both catches end in a throw.
        /// The method is virtual, so derived providers can override it.
        /// </summary>
        public virtual PowerReporting GetCapPowerReporting(string ConsumerID)
        {
            PowerReporting result;
            try
            {
                // Zero cast to PowerReporting is only the definite-assignment placeholder and is
                // not a meaningful reported capability.
                PowerReporting value = (PowerReporting)0;
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(
                            new WorkerThreadHolder.TargetMethod(() =>
                            {
                                // The device's CapPowerReporting goes through Convert because the
                                // Microsoft.PointOfService enum and the V1_4 PowerReporting are
                                // distinct types.
                                value = (PowerReporting)Convert[ConcretizationDevice(context.Device).CapPowerReporting];
                            })
                        );
                result = value;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException ex = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                ex.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                                   throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(ex, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
            // Reached only when the try block completes, since each catch branch rethrows.
            return result;
        }

        /// <summary>
        /// The statistics-reporting flag is a plain bool on both sides, so it is copied without any
        /// Convert mapping.
        /// </summary>
        public virtual bool GetCapStatisticsReporting(string ConsumerID)
        {
            bool result;
            try
            {
                bool value = false;
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(
                            new WorkerThreadHolder.TargetMethod(() =>
                            {
                                // These common properties are read from the device's PosCommon
                                // base type.
                                value = ConcretizationDevice(context.Device).CapStatisticsReporting;
                            })
                        );
                result = value;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException ex = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                ex.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                                   throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(ex, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
            return result;
        }

        /// <summary>
        /// Same bool getter pattern for CapUpdateStatistics, with false as the placeholder until
        /// the delegate assigns the device value.
        /// </summary>
        public virtual bool GetCapUpdateStatistics(string ConsumerID)
        {
            bool result;
            try
            {
                bool value = false;
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(
                            new WorkerThreadHolder.TargetMethod(() =>
                            {
                                value = ConcretizationDevice(context.Device).CapUpdateStatistics;
                            })
                        );
                result = value;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException ex = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                ex.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                                   throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(ex, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
            return result;
        }
        
        /// <summary>
        /// Passes the device's CheckHealthText string through unchanged; null is only the
        /// definite-assignment start value, and whatever text the device reports is returned as is.
        /// </summary>
        public virtual string GetCheckHealthText(string ConsumerID)
        {
            string result;
            try
            {
                string value = null;
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(
                            new WorkerThreadHolder.TargetMethod(() =>
                            {
                                value = ConcretizationDevice(context.Device).CheckHealthText;
                            })
                        );
                result = value;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException ex = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                ex.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                                   throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(ex, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
            return result;
        }

        /// <summary>
        /// Returns the device's Claimed flag, read on the worker thread like every other property
        /// here.
        /// </summary>
        public virtual bool GetClaimed(string ConsumerID)
        {
            bool result;
            try
            {
                bool value = false;
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(
                            new WorkerThreadHolder.TargetMethod(() =>
                            {
                                value = ConcretizationDevice(context.Device).Claimed;
                            })
                        );
                result = value;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException ex = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                ex.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                                   throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(ex, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
            return result;
        }
        #endregion specific read-only property

        #region specific read-write property
        /// <summary>
        /// Read half of the DeviceEnabled pair; it reports the device's current value without
        /// changing it.
        /// </summary>
        public virtual bool GetDeviceEnabled(string ConsumerID)
        {
            bool result;
            try
            {
                bool value = false;
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(
                            new WorkerThreadHolder.TargetMethod(() =>
                            {
                                value = ConcretizationDevice(context.Device).DeviceEnabled;
                            })
                        );
                result = value;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException ex = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                ex.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                                   throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(ex, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
            return result;

        }
        /// <summary>
        /// The DeviceEnabled parameter is captured by the delegate and assigned to the device on
        /// the worker thread. Any PosControlException the device raises for that assignment gets
        /// the same fault mapping as the getters.
        /// </summary>
        public virtual void SetDeviceEnabled(string ConsumerID, bool DeviceEnabled)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(
                            new WorkerThreadHolder.TargetMethod(() =>
                            {
                                ConcretizationDevice(context.Device).DeviceEnabled = DeviceEnabled;
                            })
                        );
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException ex = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                ex.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                                   throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(ex, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Read half of the FreezeEvents pair; a plain bool copy with false as the placeholder.
        /// </summary>
        public virtual bool GetFreezeEvents(string ConsumerID)
        {
            bool result;
            try
            {
                bool value = false;
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(
                            new WorkerThreadHolder.TargetMethod(() =>
                            {
                                value = ConcretizationDevice(context.Device).FreezeEvents;
                            })
                        );
                result = value;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException ex = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                ex.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                                   throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(ex, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
            return result;

        }
        /// <summary>
        /// Writes FreezeEvents on the worker thread; the captured parameter needs no conversion
        /// because both sides use bool.
        /// </summary>
        public virtual void SetFreezeEvents(string ConsumerID, bool FreezeEvents)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(
                            new WorkerThreadHolder.TargetMethod(() =>
                            {
                                ConcretizationDevice(context.Device).FreezeEvents = FreezeEvents;
                            })
                        );
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException ex = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                ex.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                                   throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(ex, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// The device's PowerNotify goes through Convert into the contract PowerNotification enum,
        /// and zero serves as the definite-assignment placeholder.
        /// </summary>
        public virtual PowerNotification GetPowerNotify(string ConsumerID)
        {
            PowerNotification result;
            try
            {
                PowerNotification value = (PowerNotification)0;
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(
                            new WorkerThreadHolder.TargetMethod(() =>
                            {
                                value = (PowerNotification)Convert[ConcretizationDevice(context.Device).PowerNotify];
                            })
                        );
                result = value;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException ex = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                ex.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                                   throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(ex, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
            return result;
        }
        /// <summary>
        /// Reverse of GetPowerNotify: the contract PowerNotification parameter is converted to
        /// Microsoft.PointOfService.PowerNotification before assignment, inside the delegate on the
        /// worker thread.
        /// </summary>
        public virtual void SetPowerNotify(string ConsumerID, PowerNotification PowerNotify)
        {
            try
            {
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(
                new WorkerThreadHolder.TargetMethod(() =>
                {
                    ConcretizationDevice(context.Device).PowerNotify = (Microsoft.PointOfService.PowerNotification)Convert[PowerNotify];
                })
                );
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException ex = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                ex.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                                   throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(ex, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
        }
        #endregion specific read-write property
        /// <summary>
        /// Read-only even though it comes after the read-write region: the device's PowerState is
        /// converted into the contract PowerState.
        /// </summary>
        public virtual PowerState GetPowerState(string ConsumerID)
        {
            PowerState result;
            try
            {
                // Zero cast to PowerState is only a placeholder for the captured local.
                PowerState value = (PowerState)0;
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(
                            new WorkerThreadHolder.TargetMethod(() =>
                            {
                                value = (PowerState)Convert[ConcretizationDevice(context.Device).PowerState];
                            })
                        );
                result = value;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException ex = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                ex.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                                   throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(ex, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
            return result;
        }
        /// <summary>
        /// The device's State property is returned as the contract's ControlState, mapped through
        /// Convert; zero is the placeholder before the delegate runs.
        /// </summary>
        public virtual ControlState GetState(string ConsumerID)
        {
            ControlState result;
            try
            {
                ControlState value = (ControlState)0;
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(
                            new WorkerThreadHolder.TargetMethod(() =>
                            {
                                value = (ControlState)Convert[ConcretizationDevice(context.Device).State];
                            })
                        );
                result = value;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException ex = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                ex.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                                   throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(ex, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
            return result;
        }
        #endregion specific property

        #region specific method
        #endregion specific method
        #endregion specific interface IPosCommon_13

        #region CompareFirmwareVersion

        /// <summary>
        /// Returns the device's CapCompareFirmwareVersion flag as a plain bool, using the same
        /// virtual getter pattern and shared fault mapping as the common properties above.
        /// </summary>
        public virtual bool GetCapCompareFirmwareVersion(string ConsumerID)
        {
            bool result;
            try
            {
                bool value = false;
                ISessionContext context = GetSessionContext(ConsumerID);
                context.DeviceThread.ExecuteOnWorkerThread(
                            new WorkerThreadHolder.TargetMethod(() =>
                            {
                                value = ConcretizationDevice(context.Device).CapCompareFirmwareVersion;
                            })
                        );
                result = value;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                UnifiedPOS.ElectronicValueRW.V1_4.UposException ex = new UnifiedPOS.ElectronicValueRW.V1_4.UposException();
                ex.ErrorCode = (UnifiedPOS.ElectronicValueRW.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex.ErrorCodeExtended = e.ErrorCodeExtended;
                                   throw new FaultException<UnifiedPOS.ElectronicValueRW.V1_4.UposException>(ex, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);
                throw;
            }
            return result;
        }
        #endregion CompareFirmwareVersion
    }
}
