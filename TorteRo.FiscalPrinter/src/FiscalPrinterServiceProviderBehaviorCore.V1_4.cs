using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Timers;
using System.Configuration;
using System.ServiceModel;

using Microsoft.PointOfService;

using TorteRo.Common;
using UnifiedPOS.FiscalPrinter.V1_4;
using FiscalCurrency = UnifiedPOS.FiscalPrinter.V1_4.FiscalCurrency;


namespace TorteRo.FiscalPrinter
{
    public partial class FiscalPrinterServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.FiscalPrinter.V1_4.FiscalPrinter, IDisposable
    {
        #region --------------------------------override code----------------------------------

        //IMPLEMENTATION NOTE (UPOS 1.14) :
        //CapSlpFullSlip - Read only access. Has the FiscalPrinter indicates that it has the capability to print full slip or not.
        // If capability exists, value is true. If not, value is false.
        // FiscalPrinter supports Slip line printing function. <Printer capability>
        //property CapSlpFullSlip : boolean
        public virtual bool GetCapSlpFullSlip(string ConsumerID)
        {
            //You have to override this method in the child class, if you want to execute the following.
            //([ActionExecutionFilter]) Initialization and the end processing generally required
            //          in order for clients to be able to use multiple times with a consecutive distribution.
            //([SecureFilter]) It supports required when doing security checks for the service. 

            bool ret;
            // Both the session lookup and the device read sit inside this try. A
            // PosControlException from either one is mapped to a fault.
            try
            {
                // This local is captured by the delegate below. false is only the starting value,
                // and it is returned as is if the delegate never assigns it.
                bool value = false;

                //STEP 0 If necessary, you can also implement in part the code that get,set common devices in this region
                ISessionContext session = this.GetSessionContext(ConsumerID);

                //STEP 1 Security check

                //STEP 2 Acquisition and/or setting of value
                //2-a If the processing get or the value of the device itself was set needed Device thread
                session.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Device access runs inside the delegate passed to the session's device
                    // thread. The captured local is written there and read after
                    // ExecuteOnWorkerThread returns, so the result depends on the delegate having
                    // run by then.
                    value = ConcretizationDevice(session.Device).CapSlpFullSlip;
                });


                //STEP 3 Records of Log

                ret = value;
                // ret only copies value, which keeps the same shape as the other getters in this
                // file.
                return ret;
            }
            catch (PosControlException e)
            {
                // The exception is logged before it is translated, so the log keeps the original
                // device error even though the client only sees the mapped fault.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                UposException ue = new UposException();
                // Convert maps the POS for .NET error code to the FiscalPrinter V1_4 ErrorCode
                // through an Enum-keyed lookup. Any code without an entry breaks this mapping, and
                // this is the mapping every other method in the file repeats.
                ue.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                // A typed FaultException<UposException> reaches the client as a declared service
                // fault carrying ErrorCode and ErrorCodeExtended. The device message becomes the
                // fault reason text.
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                // Non-device errors are logged here too, since the rethrow below does not convert
                // them.
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                //In the case of other than UnifiedPos Exception
                throw ;
            }
        }
        #endregion


        //IMPLEMENTATION NOTE (UPOS 1.14) :
        //CapSlpNearEndSensor - Read only access. This property indicates the FiscalPrinter's capability to detect
        // a near-end condition for slip printing. If the capability to detect a near-end
        // condition with the paper in slip station exists, value is true. If not, value
        // is false.
        //property CapSlpNearEndSensor[ConsumerID As String] : boolean
        public virtual bool GetCapSlpNearEndSensor(string ConsumerID)
        {
            //You have to override this method in the child class, if you want to execute the following.
            //([ActionExecutionFilter]) Initialization and the end processing generally required
            //          in order for clients to be able to use multiple times with a consecutive distribution.
            //([SecureFilter]) It supports required when doing security checks for the service. 

            bool ret;
            try
            {
                // This local is captured by the worker-thread delegate, and false is only its
                // starting value.
                bool value = false;

                //STEP 0 If necessary, you can also implement in part the code that get,set common devices in this region
                ISessionContext session = this.GetSessionContext(ConsumerID);

                //STEP 1 Security check

                //STEP 2 Acquisition and/or setting of value
                //2-a If the processing get or the value of the device itself was set needed Device thread
                session.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // The near-end capability is read on the session's device thread, like every
                    // device access in this class.
                    value = ConcretizationDevice(session.Device).CapSlpNearEndSensor;
                });


                //STEP 3 Records of Log

                ret = value;
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                UposException ue = new UposException();
                // The same Enum-keyed Convert lookup maps the device error code to the contract
                // ErrorCode.
                ue.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                // The client receives a typed UposException fault with the device message as its
                // reason.
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                //In the case of other than UnifiedPos Exception
                throw ;
            }
        }

        //IMPLEMENTATION NOTE (UPOS 1.14) :
        //CapSlpPresent - Read only access. This property identifies whether the Slip unit exists or not on the FiscalPrinter.
        // TRUE value is set when the Slip unit exists. FALSE value is
        // set when the Slip unit does not exist.
        //property CapSlpPresent[ConsumerID As String] : boolean
        public virtual bool GetCapSlpPresent(string ConsumerID)
        {
            //You have to override this method in the child class, if you want to execute the following.
            //([ActionExecutionFilter]) Initialization and the end processing generally required
            //          in order for clients to be able to use multiple times with a consecutive distribution.
            //([SecureFilter]) It supports required when doing security checks for the service. 

            bool ret;
            try
            {
                // This local is captured by the delegate, and false is kept only if the device
                // read never assigns it.
                bool value = false;

                //STEP 0 If necessary, you can also implement in part the code that get,set common devices in this region
                ISessionContext session = this.GetSessionContext(ConsumerID);

                //STEP 1 Security check

                //STEP 2 Acquisition and/or setting of value
                //2-a If the processing get or the value of the device itself was set needed Device thread
                session.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Slip presence is read from the device on its worker thread.
                    value = ConcretizationDevice(session.Device).CapSlpPresent;
                });


                //STEP 3 Records of Log

                ret = value;
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                UposException ue = new UposException();
                // The device error code is translated through the Convert table before it goes
                // into the fault.
                ue.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                //In the case of other than UnifiedPos Exception
                throw ;
            }
        }


        //IMPLEMENTATION NOTE (UPOS 1.14) :
        //CapSlpValidation - Read only access. This property indicates the FiscalPrinter's capability to validation printing
        // of the transaction document information on the slip.
        // If the capability, TRUE is returned and if not, FALSE value is returned.
        // Slip validation function.
        //property CapSlpValidation[ConsumerID As String] : boolean
        public virtual bool GetCapSlpValidation(string ConsumerID)
        {
            //You have to override this method in the child class, if you want to execute the following.
            //([ActionExecutionFilter]) Initialization and the end processing generally required
            //          in order for clients to be able to use multiple times with a consecutive distribution.
            //([SecureFilter]) It supports required when doing security checks for the service. 

            bool ret;
            try
            {
                // This local is captured by the delegate, and false is only its starting value.
                bool value = false;

                //STEP 0 If necessary, you can also implement in part the code that get,set common devices in this region
                ISessionContext session = this.GetSessionContext(ConsumerID);

                //STEP 1 Security check

                //STEP 2 Acquisition and/or setting of value
                //2-a If the processing get or the value of the device itself was set needed Device thread
                session.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Slip validation capability is read on the device thread.
                    value = ConcretizationDevice(session.Device).CapSlpValidation;
                });


                //STEP 3 Records of Log

                ret = value;
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                UposException ue = new UposException();
                // The device error code is mapped to the contract ErrorCode through Convert.
                ue.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                //In the case of other than UnifiedPos Exception
                throw ;
            }
        }


        //IMPLEMENTATION NOTE (UPOS 1.14) :
        //CapSubAmountAdjustment - Read only access. This property indicates the FiscalPrinter's capability to perform amount adjustment
        // of a transaction subtotal. If the FiscalPrinter has the capability, value
        // is TRUE. And if the FiscalPrinter does not have the capability, value is FALSE.
        // FiscalPrinter support subtotal amount adjustment function.
        //property CapSubAmountAdjustment[ConsumerID As String] : boolean
        public virtual bool GetCapSubAmountAdjustment(string ConsumerID)
        {
            //You have to override this method in the child class, if you want to execute the following.
            //([ActionExecutionFilter]) Initialization and the end processing generally required
            //          in order for clients to be able to use multiple times with a consecutive distribution.
            //([SecureFilter]) It supports required when doing security checks for the service. 

            bool ret;
            try
            {
                // This local is captured by the delegate, and false is only its starting value.
                bool value = false;

                //STEP 0 If necessary, you can also implement in part the code that get,set common devices in this region
                ISessionContext session = this.GetSessionContext(ConsumerID);

                //STEP 1 Security check

                //STEP 2 Acquisition and/or setting of value
                //2-a If the processing get or the value of the device itself was set needed Device thread
                session.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Amount adjustment capability is read on the device thread.
                    value = ConcretizationDevice(session.Device).CapSubAmountAdjustment;
                });


                //STEP 3 Records of Log

                ret = value;
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                UposException ue = new UposException();
                // The device error code is mapped through Convert for the typed fault.
                ue.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                //In the case of other than UnifiedPos Exception
                throw ;
            }
        }

        //IMPLEMENTATION NOTE (UPOS 1.14) :
        //CapSubPercentAdjustment - Read only access. This property indicates the FiscalPrinter's capability to perform percent
        // adjustment of a transaction subtotal. If the FiscalPrinter has the capability,
        // value is TRUE. And if the FiscalPrinter does not have the capability, value
        // is FALSE.
        // FiscalPrinter support subtotal percent adjustment function.
        //property CapSubPercentAdjustment[ConsumerID As String] : boolean
        public virtual bool GetCapSubPercentAdjustment(string ConsumerID)
        {
            //You have to override this method in the child class, if you want to execute the following.
            //([ActionExecutionFilter]) Initialization and the end processing generally required
            //          in order for clients to be able to use multiple times with a consecutive distribution.
            //([SecureFilter]) It supports required when doing security checks for the service. 

            bool ret;
            try
            {
                // This local is captured by the delegate, and false is only its starting value.
                bool value = false;

                //STEP 0 If necessary, you can also implement in part the code that get,set common devices in this region
                ISessionContext session = this.GetSessionContext(ConsumerID);

                //STEP 1 Security check

                //STEP 2 Acquisition and/or setting of value
                //2-a If the processing get or the value of the device itself was set needed Device thread
                session.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Percent adjustment capability is read on the device thread.
                    value = ConcretizationDevice(session.Device).CapSubPercentAdjustment;
                });


                //STEP 3 Records of Log

                ret = value;
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                UposException ue = new UposException();
                // The device error code is mapped through Convert for the typed fault.
                ue.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                //In the case of other than UnifiedPos Exception
                throw ;
            }
        }


        //IMPLEMENTATION NOTE (UPOS 1.14) :
        //CapSubtotal - Read only access. This property indicates the FiscalPrinter's capability to respond to the Subtotal
        // method. If the FiscalPrinter has the subtotal capability, value is TRUE. And if the
        // FiscalPrinter does not have the subtotal capability, value is FALSE.
        // FiscalPrinter returns a transaction subtotal amount.
        //property CapSubtotal[ConsumerID As String] : boolean
        public virtual bool GetCapSubtotal(string ConsumerID)
        {
            //You have to override this method in the child class, if you want to execute the following.
            //([ActionExecutionFilter]) Initialization and the end processing generally required
            //          in order for clients to be able to use multiple times with a consecutive distribution.
            //([SecureFilter]) It supports required when doing security checks for the service. 

            bool ret;
            try
            {
                // This local is captured by the delegate, and false is only its starting value.
                bool value = false;

                //STEP 0 If necessary, you can also implement in part the code that get,set common devices in this region
                ISessionContext session = this.GetSessionContext(ConsumerID);

                //STEP 1 Security check

                //STEP 2 Acquisition and/or setting of value
                //2-a If the processing get or the value of the device itself was set needed Device thread
                session.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Subtotal capability is read on the device thread.
                    value = ConcretizationDevice(session.Device).CapSubtotal;
                });


                //STEP 3 Records of Log

                ret = value;
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                UposException ue = new UposException();
                // The device error code is mapped through Convert for the typed fault.
                ue.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                //In the case of other than UnifiedPos Exception
                throw ;
            }
        }

        //IMPLEMENTATION NOTE (UPOS 1.14) :
        //CapTotalizerType - Read only access. Has the FiscalPrinter indicates that it has the capability to set a totalizer
        // type  in each department.
        // If the FiscalPrinter has the capability, value is TRUE. And if not, value is
        // FALSE.
        // FiscalPrinter support department totalizer type setting function.
        //property CapTotalizerType[ConsumerID As String] : boolean
        public virtual bool GetCapTotalizerType(string ConsumerID)
        {
            //You have to override this method in the child class, if you want to execute the following.
            //([ActionExecutionFilter]) Initialization and the end processing generally required
            //          in order for clients to be able to use multiple times with a consecutive distribution.
            //([SecureFilter]) It supports required when doing security checks for the service. 

            bool ret;
            try
            {
                // This local is captured by the delegate, and false is only its starting value.
                bool value = false;

                //STEP 0 If necessary, you can also implement in part the code that get,set common devices in this region
                ISessionContext session = this.GetSessionContext(ConsumerID);

                //STEP 1 Security check

                //STEP 2 Acquisition and/or setting of value
                //2-a If the processing get or the value of the device itself was set needed Device thread
                session.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Totalizer type capability is read on the device thread.
                    value = ConcretizationDevice(session.Device).CapTotalizerType;
                });


                //STEP 3 Records of Log

                ret = value;
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                UposException ue = new UposException();
                // The device error code is mapped through Convert for the typed fault.
                ue.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                //In the case of other than UnifiedPos Exception
                throw ;
            }
        }

        //IMPLEMENTATION NOTE (UPOS 1.14) :
        //CapTrainingMode - Read only access. This property indicates the FiscalPrinter's capability to set training
        // mode. If the FiscalPrinter has the the capability, value is true.
        // If the FiscalPrinter does not have the capability, value is false.
        //property CapTrainingMode[ConsumerID As String] : boolean
        public virtual bool GetCapTrainingMode(string ConsumerID)
        {
            //You have to override this method in the child class, if you want to execute the following.
            //([ActionExecutionFilter]) Initialization and the end processing generally required
            //          in order for clients to be able to use multiple times with a consecutive distribution.
            //([SecureFilter]) It supports required when doing security checks for the service. 

            bool ret;
            try
            {
                // This local is captured by the delegate, and false is only its starting value.
                bool value = false;

                //STEP 0 If necessary, you can also implement in part the code that get,set common devices in this region
                ISessionContext session = this.GetSessionContext(ConsumerID);

                //STEP 1 Security check

                //STEP 2 Acquisition and/or setting of value
                //2-a If the processing get or the value of the device itself was set needed Device thread
                session.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Training mode capability is read on the device thread.
                    value = ConcretizationDevice(session.Device).CapTrainingMode;
                });


                //STEP 3 Records of Log

                ret = value;
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                UposException ue = new UposException();
                // The device error code is mapped through Convert for the typed fault.
                ue.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                //In the case of other than UnifiedPos Exception
                throw ;
            }
        }


        //IMPLEMENTATION NOTE (UPOS 1.14) :
        //CapValidateJournal - Read only access. This property indicates the FiscalPrinter's capability to validation printing
        // of the journal information on the receipt. TRUE value is returned when
        // the FiscalPrinter has the capability and FALSE value is returned when not.
        // FiscalPrinter support journal validation function.
        //property CapValidateJournal[ConsumerID As String] : boolean
        public virtual bool GetCapValidateJournal(string ConsumerID)
        {
            //You have to override this method in the child class, if you want to execute the following.
            //([ActionExecutionFilter]) Initialization and the end processing generally required
            //          in order for clients to be able to use multiple times with a consecutive distribution.
            //([SecureFilter]) It supports required when doing security checks for the service. 

            bool ret;
            try
            {
                // This local is captured by the delegate, and false is only its starting value.
                bool value = false;

                //STEP 0 If necessary, you can also implement in part the code that get,set common devices in this region
                ISessionContext session = this.GetSessionContext(ConsumerID);

                //STEP 1 Security check

                //STEP 2 Acquisition and/or setting of value
                //2-a If the processing get or the value of the device itself was set needed Device thread
                session.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // Journal validation capability is read on the device thread.
                    value = ConcretizationDevice(session.Device).CapValidateJournal;
                });


                //STEP 3 Records of Log

                ret = value;
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                UposException ue = new UposException();
                // The device error code is mapped through Convert for the typed fault.
                ue.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                //In the case of other than UnifiedPos Exception
                throw ;
            }
        }

        //IMPLEMENTATION NOTE (UPOS 1.14) :
        //CapXReport - Read only access. Has the FiscalPrinter indicates that it has the capability to issue X reports.
        // If the FiscalPrinter has the capability, value is TRUE. And if not, value
        // is FALSE.
        // FiscalPrinter support X report issue function.
        //property CapXReport[ConsumerID As String] : boolean
        public virtual bool GetCapXReport(string ConsumerID)
        {
            //You have to override this method in the child class, if you want to execute the following.
            //([ActionExecutionFilter]) Initialization and the end processing generally required
            //          in order for clients to be able to use multiple times with a consecutive distribution.
            //([SecureFilter]) It supports required when doing security checks for the service. 

            bool ret;
            try
            {
                // This local is captured by the delegate, and false is only its starting value.
                bool value = false;

                //STEP 0 If necessary, you can also implement in part the code that get,set common devices in this region
                ISessionContext session = this.GetSessionContext(ConsumerID);

                //STEP 1 Security check

                //STEP 2 Acquisition and/or setting of value
                //2-a If the processing get or the value of the device itself was set needed Device thread
                session.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // X report capability is read on the device thread.
                    value = ConcretizationDevice(session.Device).CapXReport;
                });


                //STEP 3 Records of Log

                ret = value;
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                UposException ue = new UposException();
                // The device error code is mapped through Convert for the typed fault.
                ue.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                //In the case of other than UnifiedPos Exception
                throw ;
            }
        }


        //IMPLEMENTATION NOTE (UPOS 1.14) :
        //ActualCurrency - Read only access. This property indicates the currency type to be printed at the time
        //	of payment.
        // FiscalPrinter support current currency type reading function.
        //property ActualCurrency[ConsumerID As String] : FiscalCurrency
        public virtual FiscalCurrency GetActualCurrency(string ConsumerID)
        {
            //You have to override this method in the child class, if you want to execute the following.
            //([ActionExecutionFilter]) Initialization and the end processing generally required
            //          in order for clients to be able to use multiple times with a consecutive distribution.
            //([SecureFilter]) It supports required when doing security checks for the service. 

            FiscalCurrency ret;
            try
            {
                // FPTR_AC_FUTURE_USE is only a placeholder until the delegate assigns the device
                // value. Callers should not expect it back unless the device read never replaced
                // it.
                FiscalCurrency value = FiscalCurrency.FPTR_AC_FUTURE_USE;

                //STEP 0 If necessary, you can also implement in part the code that get,set common devices in this region
                ISessionContext session = this.GetSessionContext(ConsumerID);

                //STEP 1 Security check

                //STEP 2 Acquisition and/or setting of value
                //2-a If the processing get or the value of the device itself was set needed Device thread
                session.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // The device reports the Microsoft.PointOfService currency enum. The Convert
                    // table maps it to the contract's FiscalCurrency by boxing it as Enum, so
                    // every device currency value needs an entry in that table or this read fails
                    // on the worker thread.
                    value = (FiscalCurrency)Convert[ConcretizationDevice(session.Device).ActualCurrency];
                });


                //STEP 3 Records of Log

                ret = value;
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                UposException ue = new UposException();
                // Errors from the currency read are mapped through the same Convert table as the
                // currency value itself.
                ue.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                //In the case of other than UnifiedPos Exception
                throw ;
            }
        }


        //IMPLEMENTATION NOTE (UPOS 1.14) :
        //AdditionalHeader - Read / Write access. This property sets an adorn headline which does not belong standard
        // component of a receipt. Setting an adorn headline to the AdditionalHeader property
        // before opening payment documents, a headline is put the open receipt. The
        // AdditionalHeader property is cleared when the receipt is closed or cancelled.
        // (Void of the duplication receipt is included.)
        //property AdditionalHeader[ConsumerID As String] : String
        public virtual string GetAdditionalHeader(string ConsumerID)
        {
            //You have to override this method in the child class, if you want to execute the following.
            //([ActionExecutionFilter]) Initialization and the end processing generally required
            //          in order for clients to be able to use multiple times with a consecutive distribution.
            //([SecureFilter]) It supports required when doing security checks for the service. 

            string ret;
            try
            {
                // null is only the starting value. A null return means the device property itself
                // returned null, provided the delegate ran.
                string value = null;

                //STEP 0 If necessary, you can also implement in part the code that get,set common devices in this region
                ISessionContext session = this.GetSessionContext(ConsumerID);

                //STEP 1 Security check

                //STEP 2 Acquisition and/or setting of value
                //2-a If the processing get or the value of the device itself was set needed Device thread
                session.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // The header text is passed through from the device unchanged, with no
                    // trimming or length check in this layer.
                    value = ConcretizationDevice(session.Device).AdditionalHeader;
                });


                //STEP 3 Records of Log

                ret = value;
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                UposException ue = new UposException();
                // The device error code is mapped through Convert for the typed fault.
                ue.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                //In the case of other than UnifiedPos Exception
                throw ;
            }
        }

        /// <summary>
        /// The parameter shares the property's name. Inside the delegate it is the captured
        /// argument, and the text goes to the device unchanged, including null or empty.
        /// </summary>
        public virtual void SetAdditionalHeader(string ConsumerID, string AdditionalHeader)
        {
            //You have to override this method in the child class, if you want to execute the following.
            //([ActionExecutionFilter]) Initialization and the end processing generally required
            //          in order for clients to be able to use multiple times with a consecutive distribution.
            //([SecureFilter]) It supports required when doing security checks for the service. 

            try
            {
                //STEP 0 If necessary, you can also implement in part the code that get,set common devices in this region
                ISessionContext session = this.GetSessionContext(ConsumerID);

                //STEP 1 Security check

                //STEP 2 Acquisition and/or setting of value
                //2-a If the processing get or the value of the device itself was set needed Device thread
                session.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // The write happens on the device thread. A PosControlException thrown by the
                    // device setter comes back through the catch below.
                    ConcretizationDevice(session.Device).AdditionalHeader = AdditionalHeader;
                });

                //STEP 3 Records of Log
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                UposException ue = new UposException();
                // The device error code from a rejected header is mapped through Convert for the
                // typed fault.
                ue.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                //In the case of other than UnifiedPos Exception
                throw ;
            }
        }


        //IMPLEMENTATION NOTE (UPOS 1.14) :
        //AdditionalTrailer - Read / Write access. This property sets an adorn trailer which does not belong standard
        // component of a receipt. Setting an adorn trailer to the AdditionalTrailer property
        // before opening payment documents, a trailer is put open payment receipt.
        // On the stage closing payment documents, it is printed and AdditionalTrailer
        // is cleared then .
        // (Void of the duplication receipt is included.)
        //property AdditionalTrailer[ConsumerID As String] : String
        public virtual string GetAdditionalTrailer(string ConsumerID)
        {
            //You have to override this method in the child class, if you want to execute the following.
            //([ActionExecutionFilter]) Initialization and the end processing generally required
            //          in order for clients to be able to use multiple times with a consecutive distribution.
            //([SecureFilter]) It supports required when doing security checks for the service. 

            string ret;
            try
            {
                // null is only the starting value before the device read.
                string value = null;

                //STEP 0 If necessary, you can also implement in part the code that get,set common devices in this region
                ISessionContext session = this.GetSessionContext(ConsumerID);

                //STEP 1 Security check

                //STEP 2 Acquisition and/or setting of value
                //2-a If the processing get or the value of the device itself was set needed Device thread
                session.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // The trailer text is passed through from the device unchanged.
                    value = ConcretizationDevice(session.Device).AdditionalTrailer;
                });


                //STEP 3 Records of Log

                ret = value;
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                UposException ue = new UposException();
                // The device error code is mapped through Convert for the typed fault.
                ue.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                //In the case of other than UnifiedPos Exception
                throw ;
            }
        }

        /// <summary>
        /// The argument goes to the device unchanged. This layer does no validation of length, null
        /// or empty text.
        /// </summary>
        public virtual void SetAdditionalTrailer(string ConsumerID, string AdditionalTrailer)
        {
            //You have to override this method in the child class, if you want to execute the following.
            //([ActionExecutionFilter]) Initialization and the end processing generally required
            //          in order for clients to be able to use multiple times with a consecutive distribution.
            //([SecureFilter]) It supports required when doing security checks for the service. 

            try
            {
                //STEP 0 If necessary, you can also implement in part the code that get,set common devices in this region
                ISessionContext session = this.GetSessionContext(ConsumerID);

                //STEP 1 Security check

                //STEP 2 Acquisition and/or setting of value
                //2-a If the processing get or the value of the device itself was set needed Device thread
                session.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // The write happens on the device thread, and device rejections surface as
                    // PosControlException.
                    ConcretizationDevice(session.Device).AdditionalTrailer = AdditionalTrailer;
                });

                //STEP 3 Records of Log
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                UposException ue = new UposException();
                // The device error code is mapped through Convert for the typed fault.
                ue.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                //In the case of other than UnifiedPos Exception
                throw ;
            }
        }


        //IMPLEMENTATION NOTE (UPOS 1.14) :
        //AmountDecimalPlaces - Read only access. This property indicates the digits below the decimal point to be
        //	used for monetary arguments.
        // FiscalPrinter returns digits below a decimal point used for an amount of money.
        //property AmountDecimalPlaces[ConsumerID As String] : int
        public virtual int GetAmountDecimalPlaces(string ConsumerID)
        {
            //You have to override this method in the child class, if you want to execute the following.
            //([ActionExecutionFilter]) Initialization and the end processing generally required
            //          in order for clients to be able to use multiple times with a consecutive distribution.
            //([SecureFilter]) It supports required when doing security checks for the service. 

            int ret;
            try
            {
                // 0 is only the starting value before the device read.
                int value = 0;

                //STEP 0 If necessary, you can also implement in part the code that get,set common devices in this region
                ISessionContext session = this.GetSessionContext(ConsumerID);

                //STEP 1 Security check

                //STEP 2 Acquisition and/or setting of value
                //2-a If the processing get or the value of the device itself was set needed Device thread
                session.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // The device's decimal places are returned as is. For example, with 2 a
                    // monetary value of 1234 would stand for 12.34, but this layer does no
                    // scaling.
                    value = ConcretizationDevice(session.Device).AmountDecimalPlaces;
                });


                //STEP 3 Records of Log

                ret = value;
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                UposException ue = new UposException();
                // The device error code is mapped through Convert for the typed fault.
                ue.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                //In the case of other than UnifiedPos Exception
                throw ;
            }
        }

        //IMPLEMENTATION NOTE (UPOS 1.14) :
        //AsyncMode - Read / Write access. This property shows whether methods run asynchronously or not.
        // With the asynchronous mode, this property turns to TRUE. Only with the asynchronous
        // mode. if true, when the processing continuation becomes difficult by busy
        // state or offline state, the method in execution is suspended. At cancel, these
        // methods return the error. In addition, although the processing is continuable
        // after the BUSY state is cancelled or offline state is recovered, this processing
        // is not suspended. (This method causes an error immediately.) When this property
        // is set to false (synchronous mode), FiscalPrinter methods are executed synchronously.
        // FiscalPrinter valid, invalid setting function of asynchronous mode, and a
        // reading function of set value
        //property AsyncMode[ConsumerID As String] : boolean
        public virtual bool GetAsyncMode(string ConsumerID)
        {
            //You have to override this method in the child class, if you want to execute the following.
            //([ActionExecutionFilter]) Initialization and the end processing generally required
            //          in order for clients to be able to use multiple times with a consecutive distribution.
            //([SecureFilter]) It supports required when doing security checks for the service. 

            bool ret;
            try
            {
                // This local is captured by the delegate, and false is only its starting value.
                bool value = false;

                //STEP 0 If necessary, you can also implement in part the code that get,set common devices in this region
                ISessionContext session = this.GetSessionContext(ConsumerID);

                //STEP 1 Security check

                //STEP 2 Acquisition and/or setting of value
                //2-a If the processing get or the value of the device itself was set needed Device thread
                session.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // AsyncMode is read back from the device, so it reflects the device state
                    // rather than a value cached per consumer.
                    value = ConcretizationDevice(session.Device).AsyncMode;
                });


                //STEP 3 Records of Log

                ret = value;
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                UposException ue = new UposException();
                // The device error code is mapped through Convert for the typed fault.
                ue.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                //In the case of other than UnifiedPos Exception
                throw ;
            }
        }

        /// <summary>
        /// The mode is set on the shared session device, so it affects how later device calls in
        /// that session run.
        /// </summary>
        public virtual void SetAsyncMode(string ConsumerID, bool AsyncMode)
        {
            //You have to override this method in the child class, if you want to execute the following.
            //([ActionExecutionFilter]) Initialization and the end processing generally required
            //          in order for clients to be able to use multiple times with a consecutive distribution.
            //([SecureFilter]) It supports required when doing security checks for the service. 

            try
            {
                //STEP 0 If necessary, you can also implement in part the code that get,set common devices in this region
                ISessionContext session = this.GetSessionContext(ConsumerID);

                //STEP 1 Security check

                //STEP 2 Acquisition and/or setting of value
                //2-a If the processing get or the value of the device itself was set needed Device thread
                session.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // The assignment runs on the device thread, and any refusal by the device
                    // comes back as a PosControlException.
                    ConcretizationDevice(session.Device).AsyncMode = AsyncMode;
                });

                //STEP 3 Records of Log
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                UposException ue = new UposException();
                // The device error code is mapped through Convert for the typed fault.
                ue.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                //In the case of other than UnifiedPos Exception
                throw ;
            }
        }


        //IMPLEMENTATION NOTE (UPOS 1.14) :
        //ChangeDue - Read / Write access. This property is set to the amount of money to be returned. This
        //	property is cleared when the payment is closed or cancelled.
        // FiscalPrinter support charge amount notification function.
        //property ChangeDue[ConsumerID As String] : String
        public virtual string GetChangeDue(string ConsumerID)
        {
            //You have to override this method in the child class, if you want to execute the following.
            //([ActionExecutionFilter]) Initialization and the end processing generally required
            //          in order for clients to be able to use multiple times with a consecutive distribution.
            //([SecureFilter]) It supports required when doing security checks for the service. 

            string ret;
            try
            {
                // null is only the starting value before the device read.
                string value = null;

                //STEP 0 If necessary, you can also implement in part the code that get,set common devices in this region
                ISessionContext session = this.GetSessionContext(ConsumerID);

                //STEP 1 Security check

                //STEP 2 Acquisition and/or setting of value
                //2-a If the processing get or the value of the device itself was set needed Device thread
                session.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // ChangeDue is a string on both sides and is passed through without any
                    // numeric parsing.
                    value = ConcretizationDevice(session.Device).ChangeDue;
                });


                //STEP 3 Records of Log

                ret = value;
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                UposException ue = new UposException();
                // The device error code is mapped through Convert for the typed fault.
                ue.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                //In the case of other than UnifiedPos Exception
                throw ;
            }
        }

        /// <summary>
        /// The amount travels as text and reaches the device unparsed, so formatting rules are left
        /// entirely to the device.
        /// </summary>
        public virtual void SetChangeDue(string ConsumerID, string ChangeDue)
        {
            //You have to override this method in the child class, if you want to execute the following.
            //([ActionExecutionFilter]) Initialization and the end processing generally required
            //          in order for clients to be able to use multiple times with a consecutive distribution.
            //([SecureFilter]) It supports required when doing security checks for the service. 

            try
            {
                //STEP 0 If necessary, you can also implement in part the code that get,set common devices in this region
                ISessionContext session = this.GetSessionContext(ConsumerID);

                //STEP 1 Security check

                //STEP 2 Acquisition and/or setting of value
                //2-a If the processing get or the value of the device itself was set needed Device thread
                session.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // The assignment runs on the device thread, and device rejections map to a
                    // typed fault below.
                    ConcretizationDevice(session.Device).ChangeDue = ChangeDue;
                });

                //STEP 3 Records of Log
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                UposException ue = new UposException();
                // The device error code is mapped through Convert for the typed fault.
                ue.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                //In the case of other than UnifiedPos Exception
                throw ;
            }
        }


        //IMPLEMENTATION NOTE (UPOS 1.14) :
        //CheckTotal - Read / Write access. A program can verify the total amount provided throuth the total parameter
        //	of the END payment transaction method by setting this property to "true."
        //	If the amounts do not match, the payment will not be ended.
        //	Refer to the description of the total parameter of the END payment transaction
        //	method. If this property is set to "false," the primtter will not verify the amount.
        // FiscalPrinter support the amount test function in Payment settlement
        //property CheckTotal[ConsumerID As String] : boolean
        public virtual bool GetCheckTotal(string ConsumerID)
        {
            //You have to override this method in the child class, if you want to execute the following.
            //([ActionExecutionFilter]) Initialization and the end processing generally required
            //          in order for clients to be able to use multiple times with a consecutive distribution.
            //([SecureFilter]) It supports required when doing security checks for the service. 

            bool ret;
            try
            {
                // This local is captured by the delegate, and false is only its starting value.
                bool value = false;

                //STEP 0 If necessary, you can also implement in part the code that get,set common devices in this region
                ISessionContext session = this.GetSessionContext(ConsumerID);

                //STEP 1 Security check

                //STEP 2 Acquisition and/or setting of value
                //2-a If the processing get or the value of the device itself was set needed Device thread
                session.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // CheckTotal is read back from the device rather than from any cached value.
                    value = ConcretizationDevice(session.Device).CheckTotal;
                });


                //STEP 3 Records of Log

                ret = value;
                return ret;
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                UposException ue = new UposException();
                // The device error code is mapped through Convert for the typed fault.
                ue.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                //In the case of other than UnifiedPos Exception
                throw ;
            }
        }

        /// <summary>
        /// The flag is written to the session device and governs later payment-end checks made by
        /// the device.
        /// </summary>
        public virtual void SetCheckTotal(string ConsumerID, bool CheckTotal)
        {
            //You have to override this method in the child class, if you want to execute the following.
            //([ActionExecutionFilter]) Initialization and the end processing generally required
            //          in order for clients to be able to use multiple times with a consecutive distribution.
            //([SecureFilter]) It supports required when doing security checks for the service. 

            try
            {
                //STEP 0 If necessary, you can also implement in part the code that get,set common devices in this region
                ISessionContext session = this.GetSessionContext(ConsumerID);

                //STEP 1 Security check

                //STEP 2 Acquisition and/or setting of value
                //2-a If the processing get or the value of the device itself was set needed Device thread
                session.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // The assignment runs on the device thread, and any device refusal surfaces as
                    // PosControlException.
                    ConcretizationDevice(session.Device).CheckTotal = CheckTotal;
                });

                //STEP 3 Records of Log
            }
            catch (PosControlException e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                UposException ue = new UposException();
                // The device error code is mapped through Convert for the typed fault.
                ue.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ue.ErrorCodeExtended = e.ErrorCodeExtended;
                throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(ue, e.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(MethodInfo.GetCurrentMethod(), e);

                //In the case of other than UnifiedPos Exception
                throw ;
            }
        }
    }
}
