/*
 * Exposes the POS keyboard as a WCF service by handing the base class a fixed description, two
 * version numbers and a session timeout check period read from app settings.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Configuration;
using TorteRo.Common;


namespace TorteRo.POSKeyboard
{
	/// <summary>
	/// One instance serves every call, and calls may run on it at the same time.
	/// </summary>
	[ServiceBehavior(Namespace = "http://www.nrf-arts.org/UnifiedPOS/POSKeyboard/",
		 InstanceContextMode = InstanceContextMode.Single,
		ConcurrencyMode = ConcurrencyMode.Multiple)]
	public class POSKeyboardService : TorteRo.POSKeyboard.POSKeyboardServiceProviderBehaviorCore
	{
		const string DeviceControlDescription = "WS-POS Implementation POS for .net POSKeyboard Device";

		private static UnifiedPOS.POSKeyboard.V1_4.UposVersion _deviceControlVersion = new UnifiedPOS.POSKeyboard.V1_4.UposVersion
		{
			Major = 1,
			Minor = 16,
			Build = 0
		};

		private static UnifiedPOS.POSKeyboard.V1_4.UposVersion _wsposVersion = new UnifiedPOS.POSKeyboard.V1_4.UposVersion
		{
			Major = 1,
			Minor = 4,
			Build = 0
		};

		/// <summary>
		/// A missing setting gives a period of 1, while a present but non-integer value makes
		/// int.Parse throw, so the service cannot be constructed.
		/// </summary>
		public  POSKeyboardService()
			: base(DeviceControlDescription,
			_deviceControlVersion,
			_wsposVersion,
			StringArrayContainsHelper.Contains(ConfigurationManager.AppSettings.AllKeys, "POSKeyboardService_ProviderSessionTimeoutCheckPeriod")
			? int.Parse(ConfigurationManager.AppSettings["POSKeyboardService_ProviderSessionTimeoutCheckPeriod"]) : 1)
		{

		}
	}
}
