using System;
using System.Collections.Generic;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Description;
using Microsoft.PointOfService;
using UnifiedPOS.POSPrinter.V1_4;
using ErrorCode = UnifiedPOS.POSPrinter.V1_4.ErrorCode;
using PrinterCartridgeNotify = UnifiedPOS.POSPrinter.V1_4.PrinterCartridgeNotify;
using UposException = UnifiedPOS.POSPrinter.V1_4.UposException;
using TorteRo.Common;

namespace TorteRo.POSPrinter
{
    public partial class POSPrinterServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.POSPrinter.V1_4.POSPrinter
    {
        /// <summary>
        /// Determins if the SlpBitmap cap of the deivce is indicated.
        /// </summary>
        /// <param name="ConsumerID">The ID number of the applicaiton accessing the device.</param>
        /// <returns>true: capable. false: incompatible</returns>
        public virtual Boolean GetCapSlpBitmap(String ConsumerID)
        {
            // Every method in this class has the same shape: look up the session, touch the device
            // only inside the worker-thread delegate, turn PosControlException into a fault and
            // rethrow anything else. Keep the copies in step when one of them changes.
            try
            {
                // Call the service application process.
                Boolean methodResult = false;
                // The session lookup is inside the try, so a PosControlException from
                // GetSessionContext also reaches the client as a UposException fault.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Calling the device operation is done in the “DeviceThread”.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // methodResult is a local captured by the delegate, so this assignment writes
                    // the same variable that is returned below. The device's value is returned
                    // only if ExecuteOnWorkerThread has run the delegate before it returns;
                    // otherwise the caller gets the initial false, which reads as "incompatible".
                    methodResult = ConcretizationDevice(sessionContext.Device).CapSlpBitmap;
                });
                return methodResult;
            }
            catch (PosControlException posControlE)
            {
                // This handler must stay before the catch (Exception) clause. If the order were
                // reversed, the general clause would already catch PosControlException and the
                // compiler would reject the unreachable handler. The exception is logged first so
                // the full exception is recorded, because only its codes and message travel to the
                // client.
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), posControlE);
                // Conver the POS for .NET exception to a UposException and RuncException to FaultException.
                UposException e = new UposException();
                // Convert translates the POS for .NET error code into the UnifiedPOS one, and the
                // cast only gives the result the wire enum type. The same Convert lookup also maps
                // CartridgeNotify both ways, so a change to it affects every fault raised in this
                // class.
                e.ErrorCode = (ErrorCode)Convert[posControlE.ErrorCode];
                // ErrorCodeExtended is copied unchanged, so device-specific extended codes reach
                // the client without any mapping.
                e.ErrorCodeExtended = posControlE.ErrorCodeExtended;
                // The POS exception's message becomes the fault reason, and its stack trace stays
                // only in the log entry written above. A WCF client receives the UposException as
                // typed fault detail only if the operation declares it as a fault contract.
                throw new FaultException<UposException>(e, posControlE.Message);
            }
            catch (Exception e)
            {
                // GetCurrentMethod is evaluated in this method's catch block, not in the delegate.
                // The log entry therefore names the service method even when the error arose on
                // the worker thread.
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                // Any other exception is logged and rethrown with its stack trace intact, not
                // wrapped in a UposException. WCF then reports it to the client as a general fault
                // without the UPOS error code.
                throw;
            }

        }

        /// <summary>
        /// Indicates whether boldface printing is available for the default emulation.
        /// </summary>
        /// <param name="ConsumerID">
        /// The ID number of the applicaiton accessing the device.
        /// </param>
        /// <returns>true: capable. false: incompatible.</returns>
        public virtual Boolean GetCapSlpBold(String ConsumerID)
        {
            try
            {
                // Call the service application process.
                Boolean methodResult = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Calling the device operation is done in the “DeviceThread”.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // CapSlpBold is read only inside the delegate, as in GetCapSlpBitmap. If the
                    // delegate did not run, the initial false would be returned.
                    methodResult = ConcretizationDevice(sessionContext.Device).CapSlpBold;
                });
                return methodResult;
            }
            catch (PosControlException posControlE)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), posControlE);
                // Conver the POS for .NET exception to a UposException and RuncException to FaultException.
                UposException e = new UposException();
                e.ErrorCode = (ErrorCode)Convert[posControlE.ErrorCode];
                e.ErrorCodeExtended = posControlE.ErrorCodeExtended;
                throw new FaultException<UposException>(e, posControlE.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Indicates whether double high printing is available for the default emulation.
        /// </summary>
        /// <param name="ConsumerID">The ID number of the applicaiton accessing the device.</param>
        /// <returns>true: capable. false: incompatible.</returns>
        public virtual Boolean GetCapSlpDhigh(String ConsumerID)
        {
            try
            {
                // Call the service application process.
                Boolean methodResult = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Calling the device operation is done in the “DeviceThread”.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // CapSlpDHigh follows the same worker-thread read, and false is returned if it
                    // is never assigned.
                    methodResult = ConcretizationDevice(sessionContext.Device).CapSlpDHigh;
                });
                return methodResult;
            }
            catch (PosControlException posControlE)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), posControlE);
                // Conver the POS for .NET exception to a UposException and RuncException to FaultException.
                UposException e = new UposException();
                e.ErrorCode = (ErrorCode)Convert[posControlE.ErrorCode];
                e.ErrorCodeExtended = posControlE.ErrorCodeExtended;
                throw new FaultException<UposException>(e, posControlE.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Indicates whether double wide printing is available for the default emulation.
        /// </summary>
        /// <param name="ConsumerID">The ID number of the applicaiton accessing the device.</param>
        /// <returns>true: capable. false: incompatible.</returns>
        public virtual Boolean GetCapSlpDwide(String ConsumerID)
        {
            try
            {
                // Call the service application process.
                Boolean methodResult = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Calling the device operation is done in the “DeviceThread”.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // CapSlpDWide is read on the worker thread, and the error mapping is identical
                    // to GetCapSlpBitmap.
                    methodResult = ConcretizationDevice(sessionContext.Device).CapSlpDWide;
                });
                return methodResult;
            }
            catch (PosControlException posControlE)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), posControlE);
                // Conver the POS for .NET exception to a UposException and RuncException to FaultException.
                UposException e = new UposException();
                e.ErrorCode = (ErrorCode)Convert[posControlE.ErrorCode];
                e.ErrorCodeExtended = posControlE.ErrorCodeExtended;
                throw new FaultException<UposException>(e, posControlE.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Indicates whether double wide double high printing is available for the default emulation.
        /// </summary>
        /// <param name="ConsumerID">The ID number of the applicaiton accessing the device.</param>
        /// <returns>true: capable. false: incompatible.</returns>
        public virtual Boolean GetCapSlpDwideDhigh(String ConsumerID)
        {
            try
            {
                // Call the service application process.
                Boolean methodResult = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Calling the device operation is done in the “DeviceThread”.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // CapSlpDWideDHigh is read on the worker thread, and the default false stands
                    // if the delegate does not assign it.
                    methodResult = ConcretizationDevice(sessionContext.Device).CapSlpDWideDHigh;
                });
                return methodResult;
            }
            catch (PosControlException posControlE)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), posControlE);
                // Conver the POS for .NET exception to a UposException and RuncException to FaultException.
                UposException e = new UposException();
                e.ErrorCode = (ErrorCode)Convert[posControlE.ErrorCode];
                e.ErrorCodeExtended = posControlE.ErrorCodeExtended;
                throw new FaultException<UposException>(e, posControlE.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Indicates whether and what type of empty sensor is available.
        /// </summary>
        /// <param name="ConsumerID">The ID number of the applicaiton accessing the device.</param>
        /// <returns>true: capable. false: incompatible.</returns>
        public virtual Boolean GetCapSlpEmptySensor(String ConsumerID)
        {
            try
            {
                // Call the service application process.
                Boolean methodResult = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Calling the device operation is done in the “DeviceThread”.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // CapSlpEmptySensor is returned as a Boolean exactly as the device property
                    // yields it.
                    methodResult = ConcretizationDevice(sessionContext.Device).CapSlpEmptySensor;
                });
                return methodResult;
            }
            catch (PosControlException posControlE)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), posControlE);
                // Conver the POS for .NET exception to a UposException and RuncException to FaultException.
                UposException e = new UposException();
                e.ErrorCode = (ErrorCode)Convert[posControlE.ErrorCode];
                e.ErrorCodeExtended = posControlE.ErrorCodeExtended;
                throw new FaultException<UposException>(e, posControlE.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Indicates whether italic printing is available for the default emulation.
        /// </summary>
        /// <param name="ConsumerID">The ID number of the applicaiton accessing the device.</param>
        /// <returns>true: capable. false: incompatible.</returns>
        public virtual Boolean GetCapSlpItalic(String ConsumerID)
        {
            try
            {
                // Call the service application process.
                Boolean methodResult = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Calling the device operation is done in the “DeviceThread”.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // CapSlpItalic is read on the worker thread, with the same fault conversion as
                    // the other capability getters.
                    methodResult = ConcretizationDevice(sessionContext.Device).CapSlpItalic;
                });
                return methodResult;

            }
            catch (PosControlException posControlE)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), posControlE);
                // Conver the POS for .NET exception to a UposException and RuncException to FaultException.
                UposException e = new UposException();
                e.ErrorCode = (ErrorCode)Convert[posControlE.ErrorCode];
                e.ErrorCodeExtended = posControlE.ErrorCodeExtended;
                throw new FaultException<UposException>(e, posControlE.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }


        /// <summary>
        /// Indicates whether left 90 degree print-rotation capability is available.
        /// </summary>
        /// <param name="ConsumerID">The ID number of the applicaiton accessing the device.</param>
        /// <returns>true: capable. false: incompatible.</returns>
        public virtual Boolean GetCapSlpLeft90(String ConsumerID)
        {
            try
            {
                // Call the service application process.
                Boolean methodResult = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Calling the device operation is done in the “DeviceThread”.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // CapSlpLeft90 is read on the worker thread, and false is returned if the
                    // delegate does not assign it.
                    methodResult = ConcretizationDevice(sessionContext.Device).CapSlpLeft90;
                });
                return methodResult;
            }
            catch (PosControlException posControlE)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), posControlE);
                // Conver the POS for .NET exception to a UposException and RuncException to FaultException.
                UposException e = new UposException();
                e.ErrorCode = (ErrorCode)Convert[posControlE.ErrorCode];
                e.ErrorCodeExtended = posControlE.ErrorCodeExtended;
                throw new FaultException<UposException>(e, posControlE.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }


        /// <summary>
        /// Indicates whether and what type of near-empty sensor is available.
        /// </summary>
        /// <param name="ConsumerID">The ID number of the applicaiton accessing the device.</param>
        /// <returns>true: capable. false: incompatible.</returns>
        public virtual Boolean GetCapSlpNearEndSensor(String ConsumerID)
        {
            try
            {
                // Call the service application process.
                Boolean methodResult = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Calling the device operation is done in the “DeviceThread”.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // CapSlpNearEndSensor is returned as a Boolean exactly as the device property
                    // yields it.
                    methodResult = ConcretizationDevice(sessionContext.Device).CapSlpNearEndSensor;
                });
                return methodResult;
            }
            catch (PosControlException posControlE)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), posControlE);
                // Conver the POS for .NET exception to a UposException and RuncException to FaultException.
                UposException e = new UposException();
                e.ErrorCode = (ErrorCode)Convert[posControlE.ErrorCode];
                e.ErrorCodeExtended = posControlE.ErrorCodeExtended;
                throw new FaultException<UposException>(e, posControlE.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }


        /// <summary>
        /// Indicates whether right 90 degree print-rotation capability is available.
        /// </summary>
        /// <param name="ConsumerID">The ID number of the applicaiton accessing the device.</param>
        /// <returns>true: capable. false: incompatible.</returns>
        public virtual Boolean GetCapSlpRight90(String ConsumerID)
        {
            try
            {
                // Call the service application process.
                Boolean methodResult = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Calling the device operation is done in the “DeviceThread”.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // CapSlpRight90 is read on the worker thread, with the same fault conversion
                    // as the other capability getters.
                    methodResult = ConcretizationDevice(sessionContext.Device).CapSlpRight90;
                });
                return methodResult;
            }
            catch (PosControlException posControlE)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), posControlE);
                // Conver the POS for .NET exception to a UposException and RuncException to FaultException.
                UposException e = new UposException();
                e.ErrorCode = (ErrorCode)Convert[posControlE.ErrorCode];
                e.ErrorCodeExtended = posControlE.ErrorCodeExtended;
                throw new FaultException<UposException>(e, posControlE.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }


        /// <summary>
        /// Indicates whether 180 degree print-rotation capability is available.
        /// </summary>
        /// <param name="ConsumerID">
        /// The ID number of the applicaiton accessing the device.
        /// </param>
        /// <returns>
        /// true: capable. false: incompatible.
        /// </returns>
        public virtual Boolean GetCapSlpRotate180(String ConsumerID)
        {
            try
            {
                // Call the service application process.
                Boolean methodResult = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Calling the device operation is done in the “DeviceThread”.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // CapSlpRotate180 is read on the worker thread, and false is returned if the
                    // delegate does not assign it.
                    methodResult = ConcretizationDevice(sessionContext.Device).CapSlpRotate180;
                });
                return methodResult;
            }
            catch (PosControlException posControlE)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), posControlE);
                // Conver the POS for .NET exception to a UposException and RuncException to FaultException.
                UposException e = new UposException();
                e.ErrorCode = (ErrorCode)Convert[posControlE.ErrorCode];
                e.ErrorCodeExtended = posControlE.ErrorCodeExtended;
                throw new FaultException<UposException>(e, posControlE.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }


        /// <summary>
        /// Indicates whether underline printing is available for the default emulation.
        /// </summary>
        /// <param name="ConsumerID">
        /// The ID number of the applicaiton accessing the device.
        /// </param>
        /// <returns>
        /// true: capable. false: incompatible.
        /// </returns>
        public virtual Boolean GetCapSlpUnderline(String ConsumerID)
        {
            try
            {
                // Call the service application process.
                Boolean methodResult = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Calling the device operation is done in the “DeviceThread”.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // CapSlpUnderline is read on the worker thread, with the same fault conversion
                    // as the other capability getters.
                    methodResult = ConcretizationDevice(sessionContext.Device).CapSlpUnderline;
                });
                return methodResult;
            }
            catch (PosControlException posControlE)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), posControlE);
                // Conver the POS for .NET exception to a UposException and RuncException to FaultException.
                UposException e = new UposException();
                e.ErrorCode = (ErrorCode)Convert[posControlE.ErrorCode];
                e.ErrorCodeExtended = posControlE.ErrorCodeExtended;
                throw new FaultException<UposException>(e, posControlE.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }


        /// <summary>
        /// Indicates whether double-side print capability is available.
        /// </summary>
        /// <param name="ConsumerID">
        /// The ID number of the applicaiton accessing the device.
        /// </param>
        /// <returns>
        /// true: capable. false: incompatible.
        /// </returns>
        public virtual Boolean GetCapSlpBothSidesPrint(String ConsumerID)
        {
            try
            {
                // Call the service application process.
                Boolean methodResult = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Calling the device operation is done in the “DeviceThread”.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // CapSlpBothSidesPrint is read on the worker thread, and false is returned if
                    // the delegate does not assign it.
                    methodResult = ConcretizationDevice(sessionContext.Device).CapSlpBothSidesPrint;
                });
                return methodResult;
            }
            catch (PosControlException posControlE)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), posControlE);
                // Conver the POS for .NET exception to a UposException and RuncException to FaultException.
                UposException e = new UposException();
                e.ErrorCode = (ErrorCode)Convert[posControlE.ErrorCode];
                e.ErrorCodeExtended = posControlE.ErrorCodeExtended;
                throw new FaultException<UposException>(e, posControlE.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }


        /// <summary>
        /// Indicates the presence and type of cartridge sensor.
        /// </summary>
        /// <param name="ConsumerID">
        /// The ID number of the applicaiton accessing the device.
        /// </param>
        /// <returns>
        /// Not supporte/not detectable: 0　No　sensor
        /// Status detection: 1　Sensor 
        /// Auto recovery: 2　Auto　recovery　from　missing　sensor
        /// Combination: 4　Combination　of　sensors
        /// </returns>
        public virtual Int32 GetCapSlpCartridgeSensor(String ConsumerID)
        {
            try
            {
                // Call the service application process.
                Int32 methodResult = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Calling the device operation is done in the “DeviceThread”.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // CapSlpCartridgeSensor is cast straight to Int32 and not passed through
                    // Convert. The client receives the library enum's numeric value as it is.
                    methodResult = (Int32)ConcretizationDevice(sessionContext.Device).CapSlpCartridgeSensor;
                });
                return methodResult;
            }
            catch (PosControlException posControlE)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), posControlE);
                // Conver the POS for .NET exception to a UposException and RuncException to FaultException.
                UposException e = new UposException();
                e.ErrorCode = (ErrorCode)Convert[posControlE.ErrorCode];
                e.ErrorCodeExtended = posControlE.ErrorCodeExtended;
                throw new FaultException<UposException>(e, posControlE.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }


        /// <summary>
        /// Indicates the colors that the printer is capable of printing on a single pass.
        /// </summary>
        /// <param name="ConsumerID">
        /// The ID number of the applicaiton accessing the device.
        /// </param>
        /// <returns>
        /// Not supported: 0  PTR_COLOR_PRIMARY
        ///　Black/white: 1  PTR_COLOR_PRIMARY
        /// One　color　of　mark: 2  PTR_COLOR_CUSTOM1
        /// One　color　not　black/white: 4  PTR_COLOR_PRIMARY
        /// Multiple　colors: 8  PTR_COLOR_ALL
        /// Full　color: 16  PTR_COLOR_ALL
        /// Cartridge　color　is　unknown: 32  PTR_COLOR_PRIMARY
        /// </returns>
        public virtual Int32 GetCapSlpColor(String ConsumerID)
        {
            try
            {
                // Call the service application process.
                Int32 methodResult = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Calling the device operation is done in the “DeviceThread”.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // CapSlpColor is likewise sent as the library enum's raw integer, with no
                    // Convert lookup, unlike CartridgeNotify.
                    methodResult = (Int32)ConcretizationDevice(sessionContext.Device).CapSlpColor;
                });
                return methodResult;
            }
            catch (PosControlException posControlE)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), posControlE);
                // Conver the POS for .NET exception to a UposException and RuncException to FaultException.
                UposException e = new UposException();
                e.ErrorCode = (ErrorCode)Convert[posControlE.ErrorCode];
                e.ErrorCodeExtended = posControlE.ErrorCodeExtended;
                throw new FaultException<UposException>(e, posControlE.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }


        /// <summary>
        /// Gets/Sets a Boolean that indicates whether or the device is currently in asynchrounous mode.
        /// </summary>
        /// <param name="ConsumerID">
        /// The ID number of the applicaiton accessing the device.
        /// </param>
        /// <returns>
        ///  true: asynchrounous mode. 
        ///  false: synchrounous mode.
        /// </returns>
        public virtual Boolean GetAsyncMode(String ConsumerID)
        {
            try
            {
                // Call the service application process.
                Boolean methodResult = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Calling the device operation is done in the “DeviceThread”.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // AsyncMode is read on the worker thread on every call, and no value is kept
                    // in this class.
                    methodResult = ConcretizationDevice(sessionContext.Device).AsyncMode;
                });
                return methodResult;
            }
            catch (PosControlException posControlE)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), posControlE);
                // Conver the POS for .NET exception to a UposException and RuncException to FaultException.
                UposException e = new UposException();
                e.ErrorCode = (ErrorCode)Convert[posControlE.ErrorCode];
                e.ErrorCodeExtended = posControlE.ErrorCodeExtended;
                throw new FaultException<UposException>(e, posControlE.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Gets/Sets a Boolean that indicates whether or the device is currently in asynchrounous mode.
        /// </summary>
        /// <param name="ConsumerID">
        /// The ID number of the applicaiton accessing the device.
        /// </param>
        /// <param name="AsyncMode">
        ///  true: asynchrounous mode. 
        ///  false: synchrounous mode.
        /// </param>
        public virtual void SetAsyncMode(String ConsumerID, Boolean AsyncMode)
        {
            try
            {
                // Call the service application process.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Calling the device operation is done in the “DeviceThread”.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // The new mode is written to the device object of the session that ConsumerID
                    // selects. Nothing is returned, so success shows only as the absence of a
                    // fault.
                    ConcretizationDevice(sessionContext.Device).AsyncMode = AsyncMode;
                });
                return;
            }
            catch (PosControlException posControlE)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), posControlE);
                // Conver the POS for .NET exception to a UposException and RuncException to FaultException.
                UposException e = new UposException();
                e.ErrorCode = (ErrorCode)Convert[posControlE.ErrorCode];
                e.ErrorCodeExtended = posControlE.ErrorCodeExtended;
                throw new FaultException<UposException>(e, posControlE.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }

        }


        /// <summary>
        /// Indicates the device's response state when the physical cartridge runs out of ink or the ribbon runs out during printing.
        /// </summary>
        /// <param name="ConsumerID">
        /// The ID number of the applicaiton accessing the device.
        /// </param>
        /// <returns>
        /// Silent mode: 0 PTR_CN_SILENT Ink (or ribbon) run out detection is not supported. 
        ///　Warning mode: 1  PTR_CN_WARNING  Ink (or ribbon) run out detection is supported, and the service will return an exception with the value of the Internal ErrorCode property set to PTR_WISE_RIBBON_EMPTY or PTR_WISE_CARTRIDGE_EMPTY.
        /// </returns>
        public virtual PrinterCartridgeNotify GetCartridgeNotify(String ConsumerID)
        {
            try
            {
                // Call the service application process.
                PrinterCartridgeNotify methodResult = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Calling the device operation is done in the “DeviceThread”.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // Unlike the capability codes, CartridgeNotify goes through Convert because
                    // the library and the wire contract declare separate PrinterCartridgeNotify
                    // enums. Keep this lookup and the one in SetCartridgeNotify inverse to each
                    // other so that a value that is set reads back unchanged.
                    methodResult = (PrinterCartridgeNotify)Convert[ConcretizationDevice(sessionContext.Device).CartridgeNotify];
                });
                return methodResult;
            }
            catch (PosControlException posControlE)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), posControlE);
                // Conver the POS for .NET exception to a UposException and RuncException to FaultException.
                UposException e = new UposException();
                e.ErrorCode = (ErrorCode)Convert[posControlE.ErrorCode];
                e.ErrorCodeExtended = posControlE.ErrorCodeExtended;
                throw new FaultException<UposException>(e, posControlE.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Gets/Sets the device's response state when the physical cartridge runs out of ink or the ribbon runs out during printing.
        /// </summary>
        /// <param name="ConsumerID">
        /// The ID number of the applicaiton accessing the device.
        /// </param>
        /// <param name="CartridgeNotify">
        /// Silent mode: 0 PTR_CN_SILENT Ink (or ribbon) run out detection is not supported. 
        ///　Warning mode: 1  PTR_CN_WARNING  Ink (or ribbon) run out detection is supported, and the service will return an exception with the value of the Internal ErrorCode property set to PTR_WISE_RIBBON_EMPTY or PTR_WISE_CARTRIDGE_EMPTY.
        /// </param>
        public virtual void SetCartridgeNotify(
            String ConsumerID,
            PrinterCartridgeNotify CartridgeNotify
        )
        {
            try
            {
                // Call the service application process.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Calling the device operation is done in the “DeviceThread”.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // Here Convert is indexed with the wire value and the result is cast to the
                    // library enum, the reverse of the lookup in GetCartridgeNotify.
                    ConcretizationDevice(sessionContext.Device).CartridgeNotify=(Microsoft.PointOfService.PrinterCartridgeNotify)Convert[CartridgeNotify];
                });
                return;
            }
            catch (PosControlException posControlE)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), posControlE);
                // Conver the POS for .NET exception to a UposException and RuncException to FaultException.
                UposException e = new UposException();
                e.ErrorCode = (ErrorCode)Convert[posControlE.ErrorCode];
                e.ErrorCodeExtended = posControlE.ErrorCodeExtended;
                throw new FaultException<UposException>(e, posControlE.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }


        /// <summary>
        ///Gets the character set currently being used by the Slip Paper Station.
        /// </summary>
        /// <param name="ConsumerID">The ID number of the applicaiton accessing the device.</param>
        /// <returns>Current character set of the station.</returns>
        public virtual Int32 GetCharacterSet(String ConsumerID)
        {
            try
            {
                // Call the service application process.
                Int32 methodResult = 0;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Calling the device operation is done in the “DeviceThread”.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // The character set is returned unmapped, as the device's own number.
                    methodResult = ConcretizationDevice(sessionContext.Device).CharacterSet;
                });
                return methodResult;
            }
            catch (PosControlException posControlE)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), posControlE);
                // Conver the POS for .NET exception to a UposException and RuncException to FaultException.
                UposException e = new UposException();
                e.ErrorCode = (ErrorCode)Convert[posControlE.ErrorCode];
                e.ErrorCodeExtended = posControlE.ErrorCodeExtended;
                throw new FaultException<UposException>(e, posControlE.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        ///Sets the character set currently being used by the Slip Paper Station.
        /// </summary>
        /// <param name="ConsumerID">The ID number of the applicaiton accessing the device.</param>
        /// <param name="CharacterSet">set character set.</param>
        public virtual void SetCharacterSet(String ConsumerID, Int32 CharacterSet)
        {
            try
            {
                // Call the service application process.
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Calling the device operation is done in the “DeviceThread”.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // No range check is made here, and the value goes to the device as given. Any
                    // PosControlException the assignment raises leaves this method as a
                    // UposException fault.
                    ConcretizationDevice(sessionContext.Device).CharacterSet = CharacterSet;
                });
                return;
            }
            catch (PosControlException posControlE)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), posControlE);
                // Conver the POS for .NET exception to a UposException and RuncException to FaultException.
                UposException e = new UposException();
                e.ErrorCode = (ErrorCode)Convert[posControlE.ErrorCode];
                e.ErrorCodeExtended = posControlE.ErrorCodeExtended;
                throw new FaultException<UposException>(e, posControlE.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }


        /// <summary>
        /// Gets the character sets currently supported by the Check Printer.
        /// </summary>
        /// <param name="ConsumerID">
        /// The ID number of the applicaiton accessing the device.
        /// </param>
        /// <returns>
        /// Set of supported character set.
        /// </returns>
        public virtual CharacterSetList GetCharacterSetList(String ConsumerID)
        {
            try
            {
                // Call the service application process.
                CharacterSetList methodResult = new CharacterSetList();
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Calling the device operation is done in the “DeviceThread”.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // The list returned is created before the delegate and never reassigned, so
                    // the caller never gets null. If the delegate does not run, the list is
                    // returned as it was constructed.
                    methodResult.AddRange(ConcretizationDevice(sessionContext.Device).CharacterSetList);
                });
                return methodResult;
            }
            catch (PosControlException posControlE)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), posControlE);
                // Conver the POS for .NET exception to a UposException and RuncException to FaultException.
                UposException e = new UposException();
                e.ErrorCode = (ErrorCode)Convert[posControlE.ErrorCode];
                e.ErrorCodeExtended = posControlE.ErrorCodeExtended;
                throw new FaultException<UposException>(e, posControlE.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        ///Indicates whether the cover is open (TRUE) or closed (FALSE).
        /// </summary>
        /// <param name="ConsumerID">The ID number of the applicaiton accessing the device.</param>
        /// <returns>true:open false:close</returns>
        public virtual Boolean GetCoverOpen(String ConsumerID)
        {
            try
            {
                // Call the service application process.
                Boolean methodResult = false;
                ISessionContext sessionContext = GetSessionContext(ConsumerID);
                // Calling the device operation is done in the “DeviceThread”.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate
                {
                    // CoverOpen is read fresh on each call, so the result reflects the device at
                    // the moment the delegate ran.
                    methodResult = ConcretizationDevice(sessionContext.Device).CoverOpen;
                });
                return methodResult;
            }
            catch (PosControlException posControlE)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), posControlE);
                // Conver the POS for .NET exception to a UposException and RuncException to FaultException.
                UposException e = new UposException();
                e.ErrorCode = (ErrorCode)Convert[posControlE.ErrorCode];
                e.ErrorCodeExtended = posControlE.ErrorCodeExtended;
                throw new FaultException<UposException>(e, posControlE.Message);
            }
            catch (Exception e)
            {
                LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

    }
}
