/*
 * Hosts a WS-POS BillAcceptor SOAP service as one shared instance that accepts concurrent calls.
 * All behaviour comes from the base provider class, which this constructor feeds a fixed
 * description, two version numbers and a session timeout check period read from the application
 * settings.
 */
namespace TorteRo.BillAcceptor
{
    using TorteRo.Common;

using System;
using System.ServiceModel;
using System.Configuration;
using Microsoft.PointOfService;
using UnifiedPOS.BillAcceptor.V1_4;

    /// <summary>
    /// WSPOS 1.4 BillAcceptor SOAP Service
    /// </summary>
    [ServiceBehavior(Namespace="http://www.nrf-arts.org/UnifiedPOS/BillAcceptor/",
                     InstanceContextMode=InstanceContextMode.Single,
                     ConcurrencyMode=ConcurrencyMode.Multiple)]
    public class BillAcceptorService : BillAcceptorServiceProviderBehaviorCore
    {
        //-----------------------------------------------------------------------
        // Init
        //-----------------------------------------------------------------------
        private const string DeviceControlDescription = "WS-POS Implementation POS for .net BillAcceptor Device";
        
        /// <summary>
        /// Static, so it is built once and handed to the base constructor as the device control
        /// version, 1.16.0.
        /// </summary>
        private static UnifiedPOS.BillAcceptor.V1_4.UposVersion _deviceControlVersion = 
                        new UnifiedPOS.BillAcceptor.V1_4.UposVersion
                        {
                            Major = 1,
                            Minor = 16,
                            Build = 0
                        };
        /// <summary>
        /// Passed to the base constructor as the WS-POS version, 1.4.0.
        /// </summary>
        private static UnifiedPOS.BillAcceptor.V1_4.UposVersion _wsposVersion =
                        new UnifiedPOS.BillAcceptor.V1_4.UposVersion
                        {
                            Major = 1,
                            Minor = 4,
                            Build = 0
                        };

        /// <summary>
        /// The check period is taken from the setting only when its key is listed; for example, a
        /// value of "30000" gives 30000. If the key is absent, the base default is used. A value
        /// that is not an integer makes int.Parse throw, so the service cannot be constructed.
        /// </summary>
        public BillAcceptorService()
            : base(DeviceControlDescription, _deviceControlVersion, _wsposVersion,
                        StringArrayContainsHelper.Contains
                              (ConfigurationManager.AppSettings.AllKeys, "BillAcceptorService_ProviderSessionTimeoutCheckPeriod") ?
                        int.Parse (ConfigurationManager.AppSettings["BillAcceptorService_ProviderSessionTimeoutCheckPeriod"]) : ProviderSessionTimeoutCheckPeriodDefaultValue)
        {

        }
    }
}
