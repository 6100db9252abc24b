/*
 * Exposes a UnifiedPOS coin acceptor as a WCF service, with the shared base class doing the device
 * work. The constructor passes that base a description, the device control and WS-POS versions,
 * and a session timeout check period.
 */
using System;
using System.ServiceModel;
using UnifiedPOS.CoinAcceptor.V1_4;

namespace TorteRo.CoinAcceptor
{
	/// <summary>
	/// One instance serves every call, and calls may run at the same time on it.
	/// </summary>
	[ServiceBehavior(Namespace = "http://www.nrf-arts.org/UnifiedPOS/CoinAcceptor/",
	                 InstanceContextMode = InstanceContextMode.Single,
	                 ConcurrencyMode = ConcurrencyMode.Multiple)]
	public class CoinAcceptorService : CoinAcceptorServiceProviderBehaviorCore
	{
		#region Constructors
		private const string DeviceControlDescription = "WS-POS Implementation POS for .net CoinAcceptor Device" ;
		private static UposVersion _deviceControlVersion = new UposVersion {Major = 1, Minor = 16, Build = 0} ;
		private static UposVersion _wsposVersion = new UposVersion {Major = 1, Minor = 4, Build = 0} ;

		/// <summary>
		/// The check period comes from the app setting when its key is present, and otherwise from
		/// the base default. A value that is not an integer makes int.Parse throw, so construction
		/// fails.
		/// </summary>
		public CoinAcceptorService() : base(DeviceControlDescription, _deviceControlVersion, _wsposVersion,
		TorteRo.Common.StringArrayContainsHelper.Contains(System.Configuration.ConfigurationManager.AppSettings.AllKeys,"CoinAcceptorService_ProviderSessionTimeoutCheckPeriod") ? int.Parse(System.Configuration.ConfigurationManager.AppSettings["CoinAcceptorService_ProviderSessionTimeoutCheckPeriod"]):ProviderSessionTimeoutCheckPeriodDefaultValue)
		{
		}
		#endregion
	}
}
