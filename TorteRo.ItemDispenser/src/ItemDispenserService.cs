/*
 * Exposes a WCF ItemDispenser service whose behavior comes from its base class, supplying that
 * base a description, two versions and a period read from app settings.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Windows;
using Microsoft.PointOfService;

using UnifiedPOS.ItemDispenser.V1_4;
using TorteRo.Common;
using System.Configuration;

namespace TorteRo.ItemDispenser
{
    /// <summary>
    /// One instance serves every call and calls may run concurrently, so any instance state is
    /// shared across threads.
    /// </summary>
    [ServiceBehavior(Namespace = "http://www.nrf-arts.org/UnifiedPOS/ItemDispenser/",
                    InstanceContextMode = InstanceContextMode.Single,
                    ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class ItemDispenserService : ItemDispenserServiceProviderBehaviorCore
    {
        private const string DeviceControlDescription = "WS-POS Implementation POS for .net ItemDispenser Device";

        /// <summary>
        /// A missing setting yields 1; a present but non-integer value makes Int32.Parse throw, so
        /// construction fails.
        /// </summary>
        public ItemDispenserService() :
            base(DeviceControlDescription, _deviceControlVersion, _wsposVersion,
                  StringArrayContainsHelper.Contains(ConfigurationManager.AppSettings.AllKeys, "ItemDispenserService_ProviderSessionTimeoutCheckPeriod") ?
                    Int32.Parse(ConfigurationManager.AppSettings["ItemDispenserService_ProviderSessionTimeoutCheckPeriod"]) : 1)
        {
        }

        /// <summary>
        /// Static initializers run before any instance constructor, so the base call sees these
        /// values even though they are declared later.
        /// </summary>
        private static UposVersion _deviceControlVersion = new UposVersion { Major = 1, Minor = 16, Build = 0 };
        private static UposVersion _wsposVersion = new UposVersion { Major = 1, Minor = 4, Build = 0 };
    }
}
