using System;
using Microsoft.PointOfService;
using TorteRo.Common;

namespace TorteRo.FiscalPrinter
{
  public partial class FiscalPrinterServiceProviderBehaviorCore
  {
    // **********************************************************************
    //  Method: OpenDevice (on the session's worker thread)
    // **********************************************************************
    /// <summary>
    /// Creates the device named by the session's configured device name, opens it and hands its
    /// events to the session; DisposeDevice detaches the same four handlers.
    /// </summary>
    protected virtual void OpenDevice(ISessionContext sessionContext)
    {
      PosExplorer posExplorer = new PosExplorer();
      DeviceInfo deviceInfo = posExplorer.GetDevice(DeviceType.FiscalPrinter, sessionContext.DeviceName);
      sessionContext.Device = posExplorer.CreateInstance(deviceInfo);
      Microsoft.PointOfService.FiscalPrinter device = ConcretizationDevice(sessionContext.Device);
      device.Open();
      device.DirectIOEvent += new DirectIOEventHandler(sessionContext.DeviceDirectIOEventHandler);
      device.ErrorEvent += new DeviceErrorEventHandler(sessionContext.DeviceErrorEventHandler);
      device.OutputCompleteEvent += new OutputCompleteEventHandler(sessionContext.DeviceOutputCompleteEventHandler);
      device.StatusUpdateEvent += new StatusUpdateEventHandler(sessionContext.DeviceStatusUpdateEventHandler);
    }
  }
}
