/*
 * Serves fiscal printer operations as WCF service methods keyed by a consumer ID, each forwarding
 * to the device held in that consumer's session context. A call looks up the context with
 * GetSessionContext, runs the device access as a delegate on the context's DeviceThread through
 * ExecuteOnWorkerThread, and copies any result from a captured local into a UnifiedPOS V1_4 data
 * contract. OpenSession must run first: it builds, configures and registers the context that
 * OpenDevice and the other consumer-ID calls look up, and CloseSession later releases and
 * unregisters it. Every method logs failures through LogWriteLineException. A PosControlException
 * becomes a FaultException carrying a UposException whose error code is mapped through Convert,
 * and any other exception is rethrown unchanged.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Description;
using Microsoft.PointOfService;
using TorteRo.Common;

namespace TorteRo.FiscalPrinter
{
  public partial class FiscalPrinterServiceProviderBehaviorCore : ServiceProviderBehavior, UnifiedPOS.FiscalPrinter.V1_4.FiscalPrinter, IDisposable
  {

    #region Methods/Functions

    // **********************************************************************
    //  Method: GetDeviceServiceDescription
    // **********************************************************************
    public virtual string GetDeviceServiceDescription(string ConsumerID)
    {
      // The session lookup and the device access sit in one try, so a failure in either reaches
      // the same catch blocks below.
      try
      {
        // Stays null unless the delegate assigns it. It is read only after ExecuteOnWorkerThread
        // returns, so the code relies on the delegate having finished by then.
        string __Value = null;
        ISessionContext __Context = GetSessionContext(ConsumerID);
        // Device members are touched only inside delegates run on the session's DeviceThread, as
        // in every device call in this class, so all access to one session's device goes through
        // that session's worker.
        __Context.DeviceThread.ExecuteOnWorkerThread(delegate ()
        {
          __Value = ConcretizationDevice(__Context.Device).ServiceObjectDescription;
        });
        // Returns whatever the device reported, passed through without change or checks.
        return __Value;
      }
      catch (PosControlException PosControlException)
      {
        // GetCurrentMethod puts this method's name in the log entry, which lets the same catch
        // body stand unchanged in every method.
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), PosControlException);
        UnifiedPOS.FiscalPrinter.V1_4.UposException __e = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
        // Convert maps the PointOfService error code to a value that is then cast to the V1_4
        // contract enum; the extended code on the next line is copied without mapping.
        __e.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[PosControlException.ErrorCode];
        __e.ErrorCodeExtended = PosControlException.ErrorCodeExtended;
        // A typed FaultException sends the UposException to the client as a declared fault, with
        // the original exception message as the fault reason.
        throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(__e, PosControlException.Message);
      }
      catch (Exception Exception)
      {
        // Exceptions other than PosControlException are logged and then rethrown with a bare
        // throw, which keeps their original stack trace.
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), Exception);
        throw;
      }
    }

    // **********************************************************************
    //  Method: GetDeviceServiceVersion
    // **********************************************************************
    public virtual UnifiedPOS.FiscalPrinter.V1_4.UposVersion GetDeviceServiceVersion(string ConsumerID)
    {
      try
      {
        // Starts at 0.0.0, so a Version object exists before the worker replaces it with the
        // service object's version.
        System.Version __Value = new System.Version(0, 0, 0);
        ISessionContext __Context = GetSessionContext(ConsumerID);
        __Context.DeviceThread.ExecuteOnWorkerThread(delegate ()
        {
          __Value = ConcretizationDevice(__Context.Device).ServiceObjectVersion;
        });
        return new UnifiedPOS.FiscalPrinter.V1_4.UposVersion() { Build = __Value.Build, Major = __Value.Major, Minor = __Value.Minor };
      }
      catch (PosControlException PosControlException)
      {
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), PosControlException);
        UnifiedPOS.FiscalPrinter.V1_4.UposException __e = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
        __e.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[PosControlException.ErrorCode];
        __e.ErrorCodeExtended = PosControlException.ErrorCodeExtended;
        throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(__e, PosControlException.Message);
      }
      catch (Exception Exception)
      {
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), Exception);
        throw;
      }
    }

    // **********************************************************************
    //  Method: GetPhysicalDeviceDescription
    // **********************************************************************
    public virtual string GetPhysicalDeviceDescription(string ConsumerID)
    {
      try
      {
        string __Value = null;
        ISessionContext __Context = GetSessionContext(ConsumerID);
        __Context.DeviceThread.ExecuteOnWorkerThread(delegate ()
        {
          // Reads DeviceDescription from the device object, not the ServiceObjectDescription that
          // GetDeviceServiceDescription returns.
          __Value = ConcretizationDevice(__Context.Device).DeviceDescription;
        });
        return __Value;
      }
      catch (PosControlException PosControlException)
      {
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), PosControlException);
        UnifiedPOS.FiscalPrinter.V1_4.UposException __e = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
        __e.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[PosControlException.ErrorCode];
        __e.ErrorCodeExtended = PosControlException.ErrorCodeExtended;
        throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(__e, PosControlException.Message);
      }
      catch (Exception Exception)
      {
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), Exception);
        throw;
      }
    }

    // **********************************************************************
    //  Method: GetPhysicalDeviceName
    // **********************************************************************
    public virtual string GetPhysicalDeviceName(string ConsumerID)
    {
      try
      {
        string __Value = null;
        ISessionContext __Context = GetSessionContext(ConsumerID);
        __Context.DeviceThread.ExecuteOnWorkerThread(delegate ()
        {
          // Read from the device object, so it can differ from the DeviceName that OpenSession
          // stores on the session context from endpoint configuration.
          __Value = ConcretizationDevice(__Context.Device).DeviceName;
        });
        return __Value;
      }
      catch (PosControlException PosControlException)
      {
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), PosControlException);
        UnifiedPOS.FiscalPrinter.V1_4.UposException __e = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
        __e.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[PosControlException.ErrorCode];
        __e.ErrorCodeExtended = PosControlException.ErrorCodeExtended;
        throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(__e, PosControlException.Message);
      }
      catch (Exception Exception)
      {
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), Exception);
        throw;
      }
    }

    // **********************************************************************
    //  Method: GetEncryptedClaimedConsumerID
    // **********************************************************************
    public virtual string GetEncryptedClaimedConsumerID()
    {
      try
      {
        // The ID collection is fetched once before the loop, so a restart of the scan walks this
        // same collection object instead of fetching a new one.
        ICollection<string> ConsumerIDs = GetAllSessionIDs();
        string __ClaimedConsumerID = null;
        bool __TryAgain;
        // Holds IDs whose handling threw InvalidOperationException. They are skipped on later
        // passes, so each restart gets past the ID that failed.
        var failedIDs = new HashSet<string>();
        // Scans sessions until one reports its device as claimed. Example: with sessions A, B and
        // C where only B is claimed, A leaves the result null, B sets it, and the check at the
        // start of C's turn ends the scan.
        do
        {
          // Reset on each pass, so the do loop repeats only when the InvalidOperationException
          // handler sets it again.
          __TryAgain = false;
          foreach (string __ConsumerID in ConsumerIDs)
          {
            // Needed because a restart walks the same collection; without this check the failing
            // ID would be retried on every pass.
            if (failedIDs.Contains(__ConsumerID)) continue;
            try
            {
              // A claimed session was found on an earlier iteration. This break ends the foreach
              // and, with __TryAgain still false, the do loop too, so only the first claimed
              // session in enumeration order is reported.
              if (__ClaimedConsumerID != null) break;
              ISessionContext __Context = GetSessionContext(__ConsumerID);
              // Claimed is read on that session's own worker thread, like every other device
              // access in this class.
              __Context.DeviceThread.ExecuteOnWorkerThread(delegate ()
              {
                if (ConcretizationDevice(__Context.Device).Claimed)
                {
                  __ClaimedConsumerID = __ConsumerID;
                }
              });
            }
            catch (KeyNotFoundException)
            {
              // An ID that no longer resolves to a session context is passed over and the scan
              // goes on with the next one.
              continue;
            }
            catch (InvalidOperationException)
            {
              // Must catch this since the underlying list is potential modified and we just grab it and go
              failedIDs.Add(__ConsumerID);
              // Restarting begins the scan again from the first ID instead of continuing, with the
              // failed ID now skipped.
              __TryAgain = true;
              break;
            }
            catch (PosControlException)
            {
              // A device that throws while reporting Claimed is treated as unclaimed, so one
              // failing session does not stop the search for a claimed one later in the list.
              continue;
            }
            catch (FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>)
            {
              // Faults raised for a single session are ignored in the same way, leaving the scan
              // to continue.
              continue;
            }
          }
        } while (__TryAgain);
        // Only the found ID is encrypted. Null means no scanned session had a claimed device,
        // which includes the case of no sessions at all.
        return __ClaimedConsumerID != null ? EncryptConsumerID(__ClaimedConsumerID) : null;
      }
      catch (PosControlException PosControlException)
      {
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), PosControlException);
        UnifiedPOS.FiscalPrinter.V1_4.UposException __e = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
        __e.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[PosControlException.ErrorCode];
        __e.ErrorCodeExtended = PosControlException.ErrorCodeExtended;
        throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(__e, PosControlException.Message);
      }
      catch (Exception Exception)
      {
        // Exceptions raised outside the per-session try, such as from GetAllSessionIDs or from
        // advancing the enumerator, are logged here.
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), Exception);
        throw;
      }
    }

    /// <summary>
    /// Open a session for a control
    /// </summary>
    /// <param name="ConsumerID">EncryptedConsumerID</param>
    /// <param name="EndpointAddress">Event EndpointAddress</param>
    public virtual void OpenSession(string ConsumerID, string EndpointAddress)
    {
      try
      {
        // Stays null when the caller passes no endpoint address, and the context is then created
        // without an event channel.
        UnifiedPOS.FiscalPrinterEvents.V1_4.FiscalPrinterEvent __Event = null;
        if (EndpointAddress != null)
        {
          // The binding comes from the client endpoint configuration named FiscalPrinterEventPort,
          // and only the address comes from the caller, so that configuration entry must exist for
          // an event channel to be built.
          ChannelFactory<UnifiedPOS.FiscalPrinterEvents.V1_4.FiscalPrinterEvent> __ChannelFactory = new ChannelFactory<UnifiedPOS.FiscalPrinterEvents.V1_4.FiscalPrinterEvent>("FiscalPrinterEventPort", new EndpointAddress(EndpointAddress));
          __Event = __ChannelFactory.CreateChannel();
        }
        // The context is keyed by the given consumer ID, the value clients then pass to every
        // other method in this class.
        ISessionContext __Context = CreateSessionContext(ConsumerID, __Event);
        // The handlers are attached before AddSession registers the context, so events the session
        // raises have listeners from its first use.
        __Context.ServiceDirectIOEvent += new EventHandler<DirectIOEventArgs>(SessionContext_ServiceDirectIOEvent);
        __Context.ServiceDataEvent += new EventHandler<DataEventArgs>(SessionContext_ServiceDataEvent);
        __Context.ServiceErrorEvent += new EventHandler<DeviceErrorEventArgs>(SessionContext_ServiceErrorEvent);
        __Context.ServiceOutputCompleteEvent += new EventHandler<OutputCompleteEventArgs>(SessionContext_ServiceOutputCompleteEvent);
        __Context.ServiceStatusUpdateEvent += new EventHandler<StatusUpdateEventArgs>(SessionContext_ServiceStatusUpdateEvent);
        // OperationContext.Current is set only inside a service operation, so this method must run
        // as a WCF call. The endpoint whose address equals the channel's local address is the one
        // the client came in through, and its ConfigDeviceBehavior supplies the session's
        // settings.
        foreach (ServiceEndpoint __ServiceEndpoint in OperationContext.Current.Host.Description.Endpoints)
        {
          if (__ServiceEndpoint.Address.Equals(OperationContext.Current.Channel.LocalAddress))
          {
            ConfigDeviceBehavior __ConfigDeviceBehavior = __ServiceEndpoint.Behaviors.Find<ConfigDeviceBehavior>();
            // Without that behavior on the matching endpoint, the context keeps the values
            // CreateSessionContext gave it.
            if (__ConfigDeviceBehavior != null)
            {
              // The two event timeouts set below are multiplied by 1000 only when positive: a
              // configured 5 becomes 5000, while 0 or a negative value such as -1 is stored as is.
              // ProviderSessionTimeout is copied with no scaling.
              __Context.DeviceName = __ConfigDeviceBehavior.deviceName;
              // device name used when create device object
              // provider session timeout in milliseconds
              __Context.ProviderSessionTimeout = __ConfigDeviceBehavior.providerSessionTimeout;
              // event polling timeout
              __Context.EventPollingTimeout = __ConfigDeviceBehavior.eventPollingTimeout > 0 ? (__ConfigDeviceBehavior.eventPollingTimeout * 1000) : __ConfigDeviceBehavior.eventPollingTimeout; //Convert EventPollingTimeout to milliseconds
              // event response timeout
              __Context.EventResponseTimeout = __ConfigDeviceBehavior.eventResponseTimeout > 0 ? (__ConfigDeviceBehavior.eventResponseTimeout * 1000) : __ConfigDeviceBehavior.eventResponseTimeout; //Convert EventResponseTimeout to milliseconds
              // code page conversion
              __Context.CodePageConversion = __ConfigDeviceBehavior.codePageConversion;
            }
          }
        }
        // When we open a session
        // we need to assign the DeviceName, prior to give the control
        // to the another thread
        // and read the config.
        // Stuff like the ProviderSessionTimeout.
        AddSession(ConsumerID, __Context);
      }
      catch (PosControlException PosControlException)
      {
        // A PosControlException raised here comes before AddSession, so no session is registered
        // under this consumer ID.
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), PosControlException);
        UnifiedPOS.FiscalPrinter.V1_4.UposException __e = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
        __e.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[PosControlException.ErrorCode];
        __e.ErrorCodeExtended = PosControlException.ErrorCodeExtended;
        throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(__e, PosControlException.Message);
      }
      catch (Exception Exception)
      {
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), Exception);
        throw;
      }
    }

    // **********************************************************************
    //  Method: OpenDevice
    // **********************************************************************
    public virtual void OpenDevice(string ConsumerID)
    {
      try
      {
        var __Context = GetSessionContext(ConsumerID);
        __Context.DeviceThread.ExecuteOnWorkerThread(delegate ()
        {
          // Calls the OpenDevice overload that takes a session context, on the session's worker
          // thread. The context must have been registered by OpenSession first, or the lookup
          // above does not find it.
          OpenDevice(__Context);
        });
      }
      catch (PosControlException PosControlException)
      {
        // The session stays registered after a failed open, because nothing in this method removes
        // it.
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), PosControlException);
        UnifiedPOS.FiscalPrinter.V1_4.UposException __e = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
        __e.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[PosControlException.ErrorCode];
        __e.ErrorCodeExtended = PosControlException.ErrorCodeExtended;
        throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(__e, PosControlException.Message);
      }
      catch (Exception Exception)
      {
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), Exception);
        throw;
      }
    }

    // **********************************************************************
    //  Method: CloseDevice
    // **********************************************************************
    public virtual void CloseDevice(string ConsumerID)
    {
      try
      {
        ISessionContext __Context = GetSessionContext(ConsumerID);
        __Context.DeviceThread.ExecuteOnWorkerThread(delegate ()
        {
          // Releases the device through DisposeDevice on the worker thread. The session context
          // stays registered until CloseSession.
          DisposeDevice(__Context);
        });
      }
      catch (PosControlException PosControlException)
      {
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), PosControlException);
        UnifiedPOS.FiscalPrinter.V1_4.UposException __e = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
        __e.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[PosControlException.ErrorCode];
        __e.ErrorCodeExtended = PosControlException.ErrorCodeExtended;
        throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(__e, PosControlException.Message);
      }
      catch (Exception Exception)
      {
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), Exception);
        throw;
      }
    }

    // **********************************************************************
    //  Method: CloseSession
    // **********************************************************************
    public virtual void CloseSession(string ConsumerID)
    {
      try
      {
        ISessionContext __Context = GetSessionContext(ConsumerID);

        // Runs on the calling thread, not through DeviceThread. Resources are released while the
        // context is still registered, and it is removed only afterwards, so an exception from
        // CloseSessionResources leaves the context registered.
        CloseSessionResources(__Context);
        RemoveSessionContext(ConsumerID);
      }
      catch (PosControlException PosControlException)
      {
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), PosControlException);
        UnifiedPOS.FiscalPrinter.V1_4.UposException __e = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
        __e.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[PosControlException.ErrorCode];
        __e.ErrorCodeExtended = PosControlException.ErrorCodeExtended;
        throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(__e, PosControlException.Message);
      }
      catch (Exception Exception)
      {
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), Exception);
        throw;
      }
    }

    // **********************************************************************
    //  Method: BeginRemoval
    // **********************************************************************
    public virtual void BeginRemoval(string ConsumerID, int Timeout)
    {
      try
      {
        ISessionContext __Context = GetSessionContext(ConsumerID);
        __Context.DeviceThread.ExecuteOnWorkerThread(delegate ()
        {
          // Timeout is handed to the device's BeginRemoval unchanged; this layer does not check or
          // convert it.
          ConcretizationDevice(__Context.Device).BeginRemoval(Timeout);
        });
      }
      catch (PosControlException PosControlException)
      {
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), PosControlException);
        UnifiedPOS.FiscalPrinter.V1_4.UposException __e = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
        __e.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[PosControlException.ErrorCode];
        __e.ErrorCodeExtended = PosControlException.ErrorCodeExtended;
        throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(__e, PosControlException.Message);
      }
      catch (Exception Exception)
      {
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), Exception);
        throw;
      }
    }

    // **********************************************************************
    //  Method: BeginTraining
    // **********************************************************************
    public virtual void BeginTraining(string ConsumerID)
    {
      try
      {
        ISessionContext __Context = GetSessionContext(ConsumerID);
        __Context.DeviceThread.ExecuteOnWorkerThread(delegate ()
        {
          // Forwards with no arguments and no return value, so any effect shows up only in later
          // device state.
          ConcretizationDevice(__Context.Device).BeginTraining();
        });
      }
      catch (PosControlException PosControlException)
      {
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), PosControlException);
        UnifiedPOS.FiscalPrinter.V1_4.UposException __e = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
        __e.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[PosControlException.ErrorCode];
        __e.ErrorCodeExtended = PosControlException.ErrorCodeExtended;
        throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(__e, PosControlException.Message);
      }
      catch (Exception Exception)
      {
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), Exception);
        throw;
      }
    }

    // **********************************************************************
    //  Method: ClearError
    // **********************************************************************
    public virtual void ClearError(string ConsumerID)
    {
      try
      {
        ISessionContext __Context = GetSessionContext(ConsumerID);
        __Context.DeviceThread.ExecuteOnWorkerThread(delegate ()
        {
          // Only forwards to the device; no state held by this class changes.
          ConcretizationDevice(__Context.Device).ClearError();
        });
      }
      catch (PosControlException PosControlException)
      {
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), PosControlException);
        UnifiedPOS.FiscalPrinter.V1_4.UposException __e = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
        __e.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[PosControlException.ErrorCode];
        __e.ErrorCodeExtended = PosControlException.ErrorCodeExtended;
        throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(__e, PosControlException.Message);
      }
      catch (Exception Exception)
      {
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), Exception);
        throw;
      }
    }

    // **********************************************************************
    //  Method: EndFiscalDocument
    // **********************************************************************
    public virtual void EndFiscalDocument(string ConsumerID)
    {
      try
      {
        ISessionContext __Context = GetSessionContext(ConsumerID);
        __Context.DeviceThread.ExecuteOnWorkerThread(delegate ()
        {
          // No state check happens at this layer, so whether a fiscal document can be ended is
          // decided by the device call.
          ConcretizationDevice(__Context.Device).EndFiscalDocument();
        });
      }
      catch (PosControlException PosControlException)
      {
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), PosControlException);
        UnifiedPOS.FiscalPrinter.V1_4.UposException __e = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
        __e.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[PosControlException.ErrorCode];
        __e.ErrorCodeExtended = PosControlException.ErrorCodeExtended;
        throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(__e, PosControlException.Message);
      }
      catch (Exception Exception)
      {
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), Exception);
        throw;
      }
    }

    // **********************************************************************
    //  Method: EndFiscalReceipt
    // **********************************************************************
    public virtual void EndFiscalReceipt(string ConsumerID, bool PrintHeader)
    {
      try
      {
        ISessionContext __Context = GetSessionContext(ConsumerID);
        __Context.DeviceThread.ExecuteOnWorkerThread(delegate ()
        {
          // PrintHeader is passed to the device's EndFiscalReceipt unchanged.
          ConcretizationDevice(__Context.Device).EndFiscalReceipt(PrintHeader);
        });
      }
      catch (PosControlException PosControlException)
      {
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), PosControlException);
        UnifiedPOS.FiscalPrinter.V1_4.UposException __e = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
        __e.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[PosControlException.ErrorCode];
        __e.ErrorCodeExtended = PosControlException.ErrorCodeExtended;
        throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(__e, PosControlException.Message);
      }
      catch (Exception Exception)
      {
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), Exception);
        throw;
      }
    }

    // **********************************************************************
    //  Method: EndFixedOutput
    // **********************************************************************
    public virtual void EndFixedOutput(string ConsumerID)
    {
      try
      {
        ISessionContext __Context = GetSessionContext(ConsumerID);
        __Context.DeviceThread.ExecuteOnWorkerThread(delegate ()
        {
          // Same forwarding pattern as the other End calls; the device decides whether the call is
          // valid in its current state.
          ConcretizationDevice(__Context.Device).EndFixedOutput();
        });
      }
      catch (PosControlException PosControlException)
      {
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), PosControlException);
        UnifiedPOS.FiscalPrinter.V1_4.UposException __e = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
        __e.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[PosControlException.ErrorCode];
        __e.ErrorCodeExtended = PosControlException.ErrorCodeExtended;
        throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(__e, PosControlException.Message);
      }
      catch (Exception Exception)
      {
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), Exception);
        throw;
      }
    }

    // **********************************************************************
    //  Method: EndInsertion
    // **********************************************************************
    public virtual void EndInsertion(string ConsumerID)
    {
      try
      {
        ISessionContext __Context = GetSessionContext(ConsumerID);
        __Context.DeviceThread.ExecuteOnWorkerThread(delegate ()
        {
          // Forwarded on the session's worker thread. A PosControlException from the device
          // reaches the client as a UposException fault.
          ConcretizationDevice(__Context.Device).EndInsertion();
        });
      }
      catch (PosControlException PosControlException)
      {
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), PosControlException);
        UnifiedPOS.FiscalPrinter.V1_4.UposException __e = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
        __e.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[PosControlException.ErrorCode];
        __e.ErrorCodeExtended = PosControlException.ErrorCodeExtended;
        throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(__e, PosControlException.Message);
      }
      catch (Exception Exception)
      {
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), Exception);
        throw;
      }
    }

    // **********************************************************************
    //  Method: EndItemList
    // **********************************************************************
    public virtual void EndItemList(string ConsumerID)
    {
      try
      {
        ISessionContext __Context = GetSessionContext(ConsumerID);
        __Context.DeviceThread.ExecuteOnWorkerThread(delegate ()
        {
          // Forwarded with no arguments; nothing is returned to the client on success.
          ConcretizationDevice(__Context.Device).EndItemList();
        });
      }
      catch (PosControlException PosControlException)
      {
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), PosControlException);
        UnifiedPOS.FiscalPrinter.V1_4.UposException __e = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
        __e.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[PosControlException.ErrorCode];
        __e.ErrorCodeExtended = PosControlException.ErrorCodeExtended;
        throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(__e, PosControlException.Message);
      }
      catch (Exception Exception)
      {
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), Exception);
        throw;
      }
    }

    // **********************************************************************
    //  Method: EndNonFiscal
    // **********************************************************************
    public virtual void EndNonFiscal(string ConsumerID)
    {
      try
      {
        ISessionContext __Context = GetSessionContext(ConsumerID);
        __Context.DeviceThread.ExecuteOnWorkerThread(delegate ()
        {
          // Forwarded on the worker thread like the other End calls, with no checks at this layer.
          ConcretizationDevice(__Context.Device).EndNonFiscal();
        });
      }
      catch (PosControlException PosControlException)
      {
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), PosControlException);
        UnifiedPOS.FiscalPrinter.V1_4.UposException __e = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
        __e.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[PosControlException.ErrorCode];
        __e.ErrorCodeExtended = PosControlException.ErrorCodeExtended;
        throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(__e, PosControlException.Message);
      }
      catch (Exception Exception)
      {
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), Exception);
        throw;
      }
    }

    // **********************************************************************
    //  Method: EndRemoval
    // **********************************************************************
    public virtual void EndRemoval(string ConsumerID)
    {
      try
      {
        ISessionContext __Context = GetSessionContext(ConsumerID);
        __Context.DeviceThread.ExecuteOnWorkerThread(delegate ()
        {
          // Pairs by name with BeginRemoval above, but this method keeps no state between the two
          // calls; any tracking lies with the device.
          ConcretizationDevice(__Context.Device).EndRemoval();
        });
      }
      catch (PosControlException PosControlException)
      {
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), PosControlException);
        UnifiedPOS.FiscalPrinter.V1_4.UposException __e = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
        __e.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[PosControlException.ErrorCode];
        __e.ErrorCodeExtended = PosControlException.ErrorCodeExtended;
        throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(__e, PosControlException.Message);
      }
      catch (Exception Exception)
      {
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), Exception);
        throw;
      }
    }

    // **********************************************************************
    //  Method: EndTraining
    // **********************************************************************
    public virtual void EndTraining(string ConsumerID)
    {
      try
      {
        ISessionContext __Context = GetSessionContext(ConsumerID);
        __Context.DeviceThread.ExecuteOnWorkerThread(delegate ()
        {
          // Pairs by name with BeginTraining, and as there, this method holds no state of its own
          // between the calls.
          ConcretizationDevice(__Context.Device).EndTraining();
        });
      }
      catch (PosControlException PosControlException)
      {
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), PosControlException);
        UnifiedPOS.FiscalPrinter.V1_4.UposException __e = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
        __e.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[PosControlException.ErrorCode];
        __e.ErrorCodeExtended = PosControlException.ErrorCodeExtended;
        throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(__e, PosControlException.Message);
      }
      catch (Exception Exception)
      {
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), Exception);
        throw;
      }
    }

    // **********************************************************************
    //  Method: GetData
    // **********************************************************************
    public virtual UnifiedPOS.FiscalPrinter.V1_4.FiscalDataItem GetData(string ConsumerID, UnifiedPOS.FiscalPrinter.V1_4.FiscalData DataItem, int OptArgs)
    {
      try
      {
        // Starting value that the worker delegate replaces with the device's answer before its
        // fields are copied into the contract type.
        FiscalDataItem __value = new FiscalDataItem();
        ISessionContext __Context = GetSessionContext(ConsumerID);
        __Context.DeviceThread.ExecuteOnWorkerThread(delegate ()
        {
          // Convert maps the V1_4 FiscalData value to the PointOfService enum before the call, the
          // opposite direction of the error code mapping in the catch blocks. OptArgs is passed
          // through unchanged.
          __value = ConcretizationDevice(__Context.Device).GetData((Microsoft.PointOfService.FiscalData)Convert[DataItem], OptArgs);
        });
        // Only Data and ItemOption are copied into the V1_4 FiscalDataItem returned to the client.
        return new UnifiedPOS.FiscalPrinter.V1_4.FiscalDataItem() { Data = __value.Data, ItemOption = __value.ItemOption };
      }
      catch (PosControlException PosControlException)
      {
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), PosControlException);
        UnifiedPOS.FiscalPrinter.V1_4.UposException __e = new UnifiedPOS.FiscalPrinter.V1_4.UposException();
        __e.ErrorCode = (UnifiedPOS.FiscalPrinter.V1_4.ErrorCode)Convert[PosControlException.ErrorCode];
        __e.ErrorCodeExtended = PosControlException.ErrorCodeExtended;
        throw new FaultException<UnifiedPOS.FiscalPrinter.V1_4.UposException>(__e, PosControlException.Message);
      }
      catch (Exception Exception)
      {
        LogWriteLineException(System.Reflection.MethodBase.GetCurrentMethod(), Exception);
        throw;
      }
    }

    #endregion Methods/Functions

  }
}
