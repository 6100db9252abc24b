/*
 * Hosts a UnifiedPOS CashChanger WCF service whose constructor passes a fixed description, the
 * device control and WS-POS versions, and a session timeout check period to its base class.
 */
using System.ServiceModel;
using UnifiedPOS.CashChanger.V1_4;

namespace TorteRo.CashChanger
{
  /// <summary>
  /// A single service object handles every call, and those calls may run on it concurrently.
  /// </summary>
  [ServiceBehavior(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CashChanger/", InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
  public class CashChangerService : CashChangerServiceProviderBehaviorCore
  {
    private static UposVersion _deviceControlVersion = new UnifiedPOS.CashChanger.V1_4.UposVersion { Major = 1, Minor = 16, Build = 0 };

    private static UposVersion _wsposVersion = new UnifiedPOS.CashChanger.V1_4.UposVersion { Major = 1, Minor = 4, Build = 0 };

    private const string DeviceControlDescription = "WS-POS Implementation POS for .net CashChanger Device";

    /// <summary>
    /// If the app setting key exists, its value is parsed as the check period, and int.Parse throws
    /// when it is not an integer. Otherwise ProviderSessionTimeoutCheckPeriodDefaultValue is used.
    /// </summary>
    public CashChangerService()
      : base(DeviceControlDescription, _deviceControlVersion, _wsposVersion, Common.StringArrayContainsHelper.Contains(System.Configuration.ConfigurationManager.AppSettings.AllKeys, "CashChangerService_ProviderSessionTimeoutCheckPeriod") ? int.Parse(System.Configuration.ConfigurationManager.AppSettings["CashChangerService_ProviderSessionTimeoutCheckPeriod"]) : ProviderSessionTimeoutCheckPeriodDefaultValue)
    {

    }
  }
}
