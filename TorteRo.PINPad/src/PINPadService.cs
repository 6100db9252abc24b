using System.Collections.Concurrent;
using System.Configuration;
using System.Linq;
using System.ServiceModel;
using System.Timers;
using UnifiedPOS.PINPad.V1_4;
using TorteRo.Common;

namespace TorteRo.PINPad
{
  /// <summary>
  /// One service object serves every client, and calls may run on it in parallel, so any state
  /// added to this class must be thread-safe.
  /// </summary>
  [ServiceBehavior(Namespace = "http://www.nrf-arts.org/UnifiedPOS/PINPad/", InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
  public class PINPadService : PINPadServiceProviderBehaviorCore
  {
    #region Constructor

    /// <summary>
    /// The period comes from the app setting when its key exists, else 1; int.Parse throws on a
    /// non-numeric value, so a malformed setting makes construction fail.
    /// </summary>
    public PINPadService() : base( DeviceControlDescription, _deviceControlVersion, _wsposVersion,
                                                            StringArrayContainsHelper.Contains( ConfigurationManager.AppSettings.AllKeys, "PINPadService_ProviderSessionTimeoutCheckPeriod" ) ?
                                                            int.Parse( ConfigurationManager.AppSettings[ "PINPadService_ProviderSessionTimeoutCheckPeriod" ] ) : 1 )    // Default to 1 second
    {
    }

    /// <summary>
    /// Description of device control that is registered with NRF Registry
    /// </summary>
    private const string DeviceControlDescription = "WS-POS Implementation POS for .net PINPad Device";

    /// <summary>
    /// These versions are static because they feed the base constructor call, where instance fields
    /// cannot be read.
    /// </summary>
    private static UnifiedPOS.PINPad.V1_4.UposVersion _deviceControlVersion = new UnifiedPOS.PINPad.V1_4.UposVersion() { Major = 1, Minor = 16, Build = 0 };
    private static UnifiedPOS.PINPad.V1_4.UposVersion _wsposVersion = new UnifiedPOS.PINPad.V1_4.UposVersion() { Major = 1, Minor = 4, Build = 0 };

    #endregion Constructor
  }
}
