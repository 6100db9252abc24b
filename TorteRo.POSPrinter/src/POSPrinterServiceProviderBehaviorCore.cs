using System;
using System.Reflection;
using System.ServiceModel;
using System.Timers;
using Microsoft.PointOfService;
using TorteRo.Common;
using UnifiedPOS.POSPrinter.V1_4;
using ErrorCode = UnifiedPOS.POSPrinter.V1_4.ErrorCode;
using PrinterStation = UnifiedPOS.POSPrinter.V1_4.PrinterStation;
using CharacterSetCapability = UnifiedPOS.POSPrinter.V1_4.CharacterSetCapability;

namespace TorteRo.POSPrinter
{
    public partial class POSPrinterServiceProviderBehaviorCore
    {
        /// <summary>
        /// Always 0, so clients that check this capability never try DrawRuledLine on the receipt
        /// station, which always faults.
        /// </summary>
        public virtual int GetCapRecRuledLine(string ConsumerID)
        {
            return 0;
        }

        /// <summary>
        /// Always 0 for the slip station, to stay consistent with DrawRuledLine, which always
        /// faults.
        /// </summary>
        public virtual int GetCapSlpRuledLine(string ConsumerID)
        {
            return 0;
        }

        public virtual void DrawRuledLine(string ConsumerID, PrinterStation Station, PositionList PositionList, int LineDirection, int LineWidth, PrinterLineStyle LineStyle, int LineColor)
        {
            // WSPOS standard only defines CapRecRuledLine and CapSlpRuledLine properties.
            // However, it may be possible to draw ruled lines by combining supported drawing functions.
            // Therefore, this function has different behavior for each provider and printer; that behavior difference may affect the core client.
            // To avoid this, we decided to throw an exception for unsupported WSPOS printers.
            // If you realize more complex functions in your own provider, please define the new DrawRuledLine function.
            try
            {
                // The fault built here is not a PosControlException, so the first handler below
                // never sees it. It reaches the general handler, which logs it and rethrows it
                // unchanged, so the client always gets ErrorCode.Illegal with the "Server" fault
                // code.
                throw new FaultException<UposException>(
                    new UposException
                    {
                        ErrorCode = UnifiedPOS.POSPrinter.V1_4.ErrorCode.Illegal,
                    },
                    "The printer does not support drawing ruled lines.",
                    new FaultCode("Server"));
            }
            catch (PosControlException e)
            {
                // Only device-layer errors reach this handler. Their library error code is turned
                // into the WSPOS code before the fault is sent to the remote client.
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException ex1 = new UposException();
                ex1.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex1.ErrorCodeExtended = e.ErrorCodeExtended;

                throw new FaultException<UposException>(
                    ex1,
                    e.Message);
            }
            catch (Exception e)
            {
                // Any other exception, including an already built FaultException, is logged and
                // rethrown with its stack trace kept. It is not wrapped again.
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
    }

    public partial class POSPrinterServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.POSPrinter.V1_4.POSPrinter
    {
        /// <summary>
        /// These three values are set once by the public constructor and never changed in this
        /// class.
        /// </summary>
        private string _deviceControlDescription = null;
        private UposVersion _deviceControlVersion;
        private UposVersion _wsposVersion;

        /// <summary>
        /// Default constructor 
        /// </summary>
        private POSPrinterServiceProviderBehaviorCore()
            : base()
        { }

        /// <summary>
        /// Constructor in which initial value is set
        /// </summary>
        /// <param name="deviceControlDescription">Device control description</param>
        /// <param name="deviceControlVersion">Version of service type</param>
        /// <param name="wsposVersion">Version of service type for WSPOS</param>
        /// <param name="providerSessionTimeoutCheckPeriod">Check interval of provider session timeout (second)</param>
        public POSPrinterServiceProviderBehaviorCore(string deviceControlDescription, UnifiedPOS.POSPrinter.V1_4.UposVersion deviceControlVersion, UnifiedPOS.POSPrinter.V1_4.UposVersion wsposVersion, int providerSessionTimeoutCheckPeriod)
            : base(providerSessionTimeoutCheckPeriod)
        {
            _deviceControlDescription = deviceControlDescription;
            _deviceControlVersion = deviceControlVersion;
            _wsposVersion = wsposVersion;
        }

        /// <summary>
        /// Gets output ID of pos printer object. see specification [GetOutputID]
        /// </summary>
        /// <returns>
        /// ErrorCode.E_CLOSED
        /// Position error
        /// Unknown error
        /// </returns>
        public virtual int GetOutputID(string ConsumerID)
        {
            try
            {
                // The anonymous delegate captures this local and writes it on the device worker
                // thread. The value is read back only after ExecuteOnWorkerThread returns, so the
                // read depends on that call finishing the delegate before it returns. If the
                // delegate never runs, 0 is returned.
                int OutputID = 0;
                // The session for this consumer is looked up before any device access, so failures
                // of this lookup reach the same handlers as device errors.
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                // The device is read only inside the worker-thread delegate, never on the service
                // call thread. Every getter in this class follows the same rule.
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    OutputID = ConcretizationDevice(sessionContext.Device).OutputId;
                });
                return OutputID;
            }
            catch (PosControlException e)
            {
                // The same device-error-to-fault conversion is repeated in every getter. A change
                // here has to be made in each of them to keep the faults seen by clients the same.
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException ex1 = new UposException();
                // The library error code is mapped through the Convert table and then cast to the
                // WSPOS enum. The extended code on the next line is copied unchanged.
                ex1.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex1.ErrorCodeExtended = e.ErrorCodeExtended;

                // Unlike DrawRuledLine, no FaultCode is given here, and the device exception's
                // message becomes the fault reason.
                throw new FaultException<UposException>(
                    ex1,
                    e.Message);
            }
            catch (Exception e)
            {
                // Non-device exceptions are logged, not converted, so the client sees whatever WCF
                // does with an unhandled exception.
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Gets the character set used by the pos printer. see specification [GetCapCharacterSet]
        /// </summary>
        /// <returns>
        /// CharacterSetCapability
        /// ErrorCode.E_CLOSED
        /// Position error
        /// Unknown error
        /// </returns>
        public virtual CharacterSetCapability GetCapCharacterSet(string ConsumerID)
        {
            try
            {
                // This default is returned only if the delegate does not assign a value.
                CharacterSetCapability CapCharacterSet = default(CharacterSetCapability);
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // The library's character-set capability has no direct cast to the WSPOS type.
                    // It goes through the Convert table first, then is cast to the WSPOS enum.
                    CapCharacterSet = (UnifiedPOS.POSPrinter.V1_4.CharacterSetCapability)Convert[ConcretizationDevice(sessionContext.Device).CapCharacterSet];
                });
                return CapCharacterSet;
            }
            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException ex1 = new UposException();
                ex1.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex1.ErrorCodeExtended = e.ErrorCodeExtended;

                throw new FaultException<UposException>(
                    ex1,
                    e.Message);
            }
            catch (Exception e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Gets the value indicating whether the device supports concurrent operation of the recipe (receipt) and the journal (receipt), and the printing of the journal specified when printing the recipe (receipt). see specification [GetCapConcurrentJrnRec]
        /// </summary>
        /// <returns>
        /// bool
        /// ErrorCode.E_CLOSED
        /// Position error
        /// Unknown error
        /// </returns>
        public virtual bool GetCapConcurrentJrnRec(string ConsumerID)
        {
            try
            {
                // The false starting value is returned only if the delegate does not assign a
                // value. The other bool getters work the same way.
                bool CapConcurrentJrnRec = false;
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    CapConcurrentJrnRec = ConcretizationDevice(sessionContext.Device).CapConcurrentJrnRec;
                });
                return CapConcurrentJrnRec;
            }
            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException ex1 = new UposException();
                ex1.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex1.ErrorCodeExtended = e.ErrorCodeExtended;

                throw new FaultException<UposException>(
                    ex1,
                    e.Message);
            }
            catch (Exception e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Gets the value indicating whether the device supports concurrent operation of the journal and slip. see specification [GetCapConcurrentJrnSlp]
        /// </summary>
        /// <returns>
        /// bool
        /// ErrorCode.E_CLOSED
        /// Position error
        /// Unknown error
        /// </returns>
        public virtual bool GetCapConcurrentJrnSlp(string ConsumerID)
        {
            try
            {
                bool CapConcurrentJrnSlp = false;
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    CapConcurrentJrnSlp = ConcretizationDevice(sessionContext.Device).CapConcurrentJrnSlp;
                });
                return CapConcurrentJrnSlp;
            }
            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException ex1 = new UposException();
                ex1.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex1.ErrorCodeExtended = e.ErrorCodeExtended;

                throw new FaultException<UposException>(
                    ex1,
                    e.Message);
            }
            catch (Exception e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Gets the value indicating whether the device supports concurrent operation of the recipe and slip. see specification [GetCapConcurrentRecSlp]
        /// </summary>
        /// <returns>
        /// bool
        /// ErrorCode.E_CLOSED
        /// Position error
        /// Unknown error
        /// </returns>
        public virtual bool GetCapConcurrentRecSlp(string ConsumerID)
        {
            try
            {
                bool CapConcurrentRecSlp = false;
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    CapConcurrentRecSlp = ConcretizationDevice(sessionContext.Device).CapConcurrentRecSlp;
                });
                return CapConcurrentRecSlp;
            }
            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException ex1 = new UposException();
                ex1.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex1.ErrorCodeExtended = e.ErrorCodeExtended;

                throw new FaultException<UposException>(
                    ex1,
                    e.Message);
            }
            catch (Exception e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Gets the value indicating whether the cover is open. see specification [GetCapCoverSensor]
        /// </summary>
        /// <returns>
        /// bool
        /// ErrorCode.E_CLOSED
        /// Position error
        /// Unknown error
        /// </returns>
        public virtual bool GetCapCoverSensor(string ConsumerID)
        {
            try
            {
                bool CapCoverSensor = false;
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    CapCoverSensor = ConcretizationDevice(sessionContext.Device).CapCoverSensor;
                });
                return CapCoverSensor;
            }
            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException ex1 = new UposException();
                ex1.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex1.ErrorCodeExtended = e.ErrorCodeExtended;

                throw new FaultException<UposException>(
                    ex1,
                    e.Message);
            }
            catch (Exception e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Gets the value indicating whether the device supports changing the character set in SetCharacterSet(()  method. see specification [GetCapMapCharacterSet]
        /// </summary>
        /// <returns>
        /// bool
        /// ErrorCode.E_CLOSED
        /// Position error
        /// Unknown error
        /// </returns>
        public virtual bool GetCapMapCharacterSet(string ConsumerID)
        {
            try
            {
                bool CapMapCharacterSet = false;
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    CapMapCharacterSet = ConcretizationDevice(sessionContext.Device).CapMapCharacterSet;
                });
                return CapMapCharacterSet;
            }
            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException ex1 = new UposException();
                ex1.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex1.ErrorCodeExtended = e.ErrorCodeExtended;

                throw new FaultException<UposException>(
                    ex1,
                    e.Message);
            }
            catch (Exception e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Gets whether data printing is buffered and control is performed such as the line feed actually being printed at the time a transaction ends using 
        /// TransactionPrintQ. see specification [GetCapTransaction]
        /// </summary>
        /// <returns>
        /// bool
        /// ErrorCode.E_CLOSED
        /// Position error
        /// Unknown error
        /// </returns>
        public virtual bool GetCapTransaction(string ConsumerID)
        {
            try
            {
                bool CapTransaction = false;
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    CapTransaction = ConcretizationDevice(sessionContext.Device).CapTransaction;
                });
                return CapTransaction;
            }
            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException ex1 = new UposException();
                ex1.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex1.ErrorCodeExtended = e.ErrorCodeExtended;

                throw new FaultException<UposException>(
                    ex1,
                    e.Message);
            }
            catch (Exception e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }

        /// <summary>
        /// Gets the value indicating whether the journal presents. see specification [GetCapJrnPresent]
        /// </summary>
        /// <returns>
        /// bool
        /// ErrorCode.E_CLOSED
        /// Position error
        /// Unknown error
        /// </returns>
        public virtual bool GetCapJrnPresent(string ConsumerID)
        {
            try
            {
                bool CapJrnPresent = false;
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    CapJrnPresent = ConcretizationDevice(sessionContext.Device).CapJrnPresent;
                });
                return CapJrnPresent;
            }
            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException ex1 = new UposException();
                ex1.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex1.ErrorCodeExtended = e.ErrorCodeExtended;

                throw new FaultException<UposException>(
                    ex1,
                    e.Message);
            }
            catch (Exception e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Gets the value indicating whether the journal printing function uses two-color printing. see specification [GetCapJrn2Color]
        /// </summary>
        /// <returns>
        /// bool
        /// ErrorCode.E_CLOSED
        /// Position error
        /// Unknown error
        /// </returns>
        public virtual bool GetCapJrn2Color(string ConsumerID)
        {
            try
            {
                bool CapJrn2Color = false;
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    CapJrn2Color = ConcretizationDevice(sessionContext.Device).CapJrn2Color;
                });
                return CapJrn2Color;
            }
            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException ex1 = new UposException();
                ex1.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex1.ErrorCodeExtended = e.ErrorCodeExtended;

                throw new FaultException<UposException>(
                    ex1,
                    e.Message);
            }
            catch (Exception e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Gets the value indicating whether the journal printing function supports bold printing. see specification [GetCapJrnBold]
        /// </summary>
        /// <returns>
        /// bool
        /// ErrorCode.E_CLOSED
        /// Position error
        /// Unknown error
        /// </returns>
        public virtual bool GetCapJrnBold(string ConsumerID)
        {
            try
            {
                bool CapJrnBold = false;
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    CapJrnBold = ConcretizationDevice(sessionContext.Device).CapJrnBold;
                });
                return CapJrnBold;
            }
            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException ex1 = new UposException();
                ex1.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex1.ErrorCodeExtended = e.ErrorCodeExtended;

                throw new FaultException<UposException>(
                    ex1,
                    e.Message);
            }
            catch (Exception e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Gets the value indicating whether the journal printing function supports tall character printing. see specification [GetCapJrnDhigh]
        /// </summary>
        /// <returns>
        /// bool
        /// ErrorCode.E_CLOSED
        /// Position error
        /// Unknown error
        /// </returns>
        public virtual bool GetCapJrnDhigh(string ConsumerID)
        {
            try
            {
                bool CapJrnDhigh = false;
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // The library property is named CapJrnDHigh, with a capital H, while the WSPOS
                    // operation is GetCapJrnDhigh.
                    CapJrnDhigh = ConcretizationDevice(sessionContext.Device).CapJrnDHigh;
                });
                return CapJrnDhigh;
            }
            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException ex1 = new UposException();
                ex1.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex1.ErrorCodeExtended = e.ErrorCodeExtended;

                throw new FaultException<UposException>(
                    ex1,
                    e.Message);
            }
            catch (Exception e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Gets the value indicating whether the journal printing function supports double-wide printing. see specification [GetCapJrnDwide]
        /// </summary>
        /// <returns>
        /// bool
        /// ErrorCode.E_CLOSED
        /// Position error
        /// Unknown error
        /// </returns>
        public virtual bool GetCapJrnDwide(string ConsumerID)
        {
            try
            {
                bool CapJrnDwide = false;
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // The library property is CapJrnDWide, and the WSPOS name is GetCapJrnDwide.
                    CapJrnDwide = ConcretizationDevice(sessionContext.Device).CapJrnDWide;
                });
                return CapJrnDwide;
            }
            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException ex1 = new UposException();
                ex1.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex1.ErrorCodeExtended = e.ErrorCodeExtended;

                throw new FaultException<UposException>(
                    ex1,
                    e.Message);
            }
            catch (Exception e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Gets the value indicating whether the journal printing function supports double-wide & tall printing. see specification [GetCapJrnDwideDhigh]
        /// </summary>
        /// <returns>
        /// bool
        /// ErrorCode.E_CLOSED
        /// Position error
        /// Unknown error
        /// </returns>
        public virtual bool GetCapJrnDwideDhigh(string ConsumerID)
        {
            try
            {
                bool CapJrnDwideDhigh = false;
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // The library property is CapJrnDWideDHigh, and the WSPOS name is
                    // GetCapJrnDwideDhigh.
                    CapJrnDwideDhigh = ConcretizationDevice(sessionContext.Device).CapJrnDWideDHigh;
                });
                return CapJrnDwideDhigh;
            }
            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException ex1 = new UposException();
                ex1.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex1.ErrorCodeExtended = e.ErrorCodeExtended;

                throw new FaultException<UposException>(
                    ex1,
                    e.Message);
            }
            catch (Exception e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Gets the value indicating whether the journal printing function supports paper end detection. see specification [GetCapJrnEmptySensor]
        /// </summary>
        /// <returns>
        /// bool
        /// ErrorCode.E_CLOSED
        /// Position error
        /// Unknown error
        /// </returns>
        public virtual bool GetCapJrnEmptySensor(string ConsumerID)
        {
            try
            {
                bool CapJrnEmptySensor = false;
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    CapJrnEmptySensor = ConcretizationDevice(sessionContext.Device).CapJrnEmptySensor;
                });
                return CapJrnEmptySensor;
            }
            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException ex1 = new UposException();
                ex1.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex1.ErrorCodeExtended = e.ErrorCodeExtended;

                throw new FaultException<UposException>(
                    ex1,
                    e.Message);
            }
            catch (Exception e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Gets the value indicating whether the journal printing function supports italic printing. see specification [GetCapJrnItalic]
        /// </summary>
        /// <returns>
        /// bool
        /// ErrorCode.E_CLOSED
        /// Position error
        /// Unknown error
        /// </returns>
        public virtual bool GetCapJrnItalic(string ConsumerID)
        {
            try
            {
                bool CapJrnItalic = false;
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    CapJrnItalic = ConcretizationDevice(sessionContext.Device).CapJrnItalic;
                });
                return CapJrnItalic;
            }
            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException ex1 = new UposException();
                ex1.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex1.ErrorCodeExtended = e.ErrorCodeExtended;

                throw new FaultException<UposException>(
                    ex1,
                    e.Message);
            }
            catch (Exception e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Gets the value indicating whether the journal detects paper near end. see specification [GetCapJrnNearEndSensor]
        /// </summary>
        /// <returns>
        /// bool
        /// ErrorCode.E_CLOSED
        /// Position error
        /// Unknown error
        /// </returns>
        public virtual bool GetCapJrnNearEndSensor(string ConsumerID)
        {
            try
            {
                bool CapJrnNearEndSensor = false;
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    CapJrnNearEndSensor = ConcretizationDevice(sessionContext.Device).CapJrnNearEndSensor;
                });
                return CapJrnNearEndSensor;
            }
            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException ex1 = new UposException();
                ex1.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex1.ErrorCodeExtended = e.ErrorCodeExtended;

                throw new FaultException<UposException>(
                    ex1,
                    e.Message);
            }
            catch (Exception e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Gets the value indicating whether the journal printing function supports underline printing. see specification [GetCapJrnUnderline]
        /// </summary>
        /// <returns>
        /// bool
        /// ErrorCode.E_CLOSED
        /// Position error
        /// Unknown error
        /// </returns>
        public virtual bool GetCapJrnUnderline(string ConsumerID)
        {
            try
            {
                bool CapJrnUnderline = false;
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    CapJrnUnderline = ConcretizationDevice(sessionContext.Device).CapJrnUnderline;
                });
                return CapJrnUnderline;
            }
            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException ex1 = new UposException();
                ex1.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex1.ErrorCodeExtended = e.ErrorCodeExtended;

                throw new FaultException<UposException>(
                    ex1,
                    e.Message);
            }
            catch (Exception e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Gets the value indicating whether the journal has a cartridge sensor. see specification [GetCapJrnCartridgeSensor]
        /// </summary>
        /// <returns>
        /// int
        /// ErrorCode.E_CLOSED
        /// Position error
        /// Unknown error
        /// </returns>
        public virtual int GetCapJrnCartridgeSensor(string ConsumerID)
        {
            try
            {
                int CapJrnCartridgeSensor = 0;
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // The library enum is cast straight to int, so its bit values pass to the
                    // client unmapped, unlike the character-set capability, which goes through
                    // Convert.
                    CapJrnCartridgeSensor = (int)ConcretizationDevice(sessionContext.Device).CapJrnCartridgeSensor;
                });
                return CapJrnCartridgeSensor;
            }
            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException ex1 = new UposException();
                ex1.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex1.ErrorCodeExtended = e.ErrorCodeExtended;

                throw new FaultException<UposException>(
                    ex1,
                    e.Message);
            }
            catch (Exception e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Gets the number of printable colors (including black) as a bit field when using black and red two-color ribbon. see specification [GetCapJrnColor]
        /// </summary>
        /// <returns>
        /// int
        /// ErrorCode.E_CLOSED
        /// Position error
        /// Unknown error
        /// </returns>
        public virtual int GetCapJrnColor(string ConsumerID)
        {
            try
            {
                int CapJrnColor = 0;
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    // The color capability is also cast straight to int, so any combination of
                    // color flags reaches the client as the same combined integer.
                    CapJrnColor = (int)ConcretizationDevice(sessionContext.Device).CapJrnColor;
                });
                return CapJrnColor;
            }
            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException ex1 = new UposException();
                ex1.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex1.ErrorCodeExtended = e.ErrorCodeExtended;

                throw new FaultException<UposException>(
                    ex1,
                    e.Message);
            }
            catch (Exception e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
        /// <summary>
        /// Gets the value indicating whether the recipe (receipt) is present. see specification [GetCapRecPresent]
        /// </summary>
        /// <returns>
        /// bool
        /// ErrorCode.E_CLOSED
        /// Position error
        /// Unknown error
        /// </returns>
        public virtual bool GetCapRecPresent(string ConsumerID)
        {
            try
            {
                bool CapRecPresent = false;
                ISessionContext sessionContext = this.GetSessionContext(ConsumerID);
                sessionContext.DeviceThread.ExecuteOnWorkerThread(delegate()
                {
                    CapRecPresent = ConcretizationDevice(sessionContext.Device).CapRecPresent;
                });
                return CapRecPresent;
            }
            catch (PosControlException e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                UposException ex1 = new UposException();
                ex1.ErrorCode = (UnifiedPOS.POSPrinter.V1_4.ErrorCode)Convert[e.ErrorCode];
                ex1.ErrorCodeExtended = e.ErrorCodeExtended;

                throw new FaultException<UposException>(
                    ex1,
                    e.Message);
            }
            catch (Exception e)
            {
                this.LogWriteLineException(MethodBase.GetCurrentMethod(), e);
                throw;
            }
        }
    }
}
