/*
 * Carries per-endpoint device settings from a WCF configuration file into code.
 * ConfigDeviceBehaviorExtensionElement reads the attributes of its config element and applies the
 * declared defaults when optional ones are omitted. Its CreateBehavior then copies each value into
 * a new ConfigDeviceBehavior. The four IEndpointBehavior methods of that behavior are empty, so
 * attaching it changes nothing about the endpoint; its value lies only in the settings it holds.
 */
using System;
using System.ServiceModel.Description;
using System.ServiceModel.Channels;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Configuration;
using System.Configuration;
using Microsoft.PointOfService;

namespace TorteRo.Common
{
	public class ConfigDeviceBehavior : IEndpointBehavior
	{
		private string _deviceName;
		private int _providerSessionTimeout;
		private int _sessionCheckPeriod;
		private int _eventPollingTimeout;
		private int _eventResponseTimeout;
		private bool _codePageConversion;

		/// <summary>
		/// These defaults equal the DefaultValue of each matching attribute on the extension
		/// element, so a behavior created in code matches one built from a config element that
		/// omits the optional attributes. deviceName starts empty because its attribute is
		/// required.
		/// </summary>
		public ConfigDeviceBehavior()
		{
			this._deviceName = String.Empty;
			this._providerSessionTimeout = 180;
			this._sessionCheckPeriod = 1;
			this._eventPollingTimeout = -1;
			this._eventResponseTimeout = -1;
			this._codePageConversion = true;
		}

		public string deviceName
		{
			get
			{
				return this._deviceName;
			}
			set
			{
				this._deviceName = value;
			}
		}

		public int providerSessionTimeout
		{
			get
			{
				return this._providerSessionTimeout;
			}
			set
			{
				this._providerSessionTimeout = value;
			}
		}

		public int sessionCheckPeriod
		{
			get
			{
				return this._sessionCheckPeriod;
			}
			set
			{
				this._sessionCheckPeriod = value;
			}
		}

		public int eventPollingTimeout
		{
			get
			{
				return this._eventPollingTimeout;
			}
			set
			{
				this._eventPollingTimeout = value;
			}
		}

		public int eventResponseTimeout
		{
			get
			{
				return this._eventResponseTimeout;
			}
			set
			{
				this._eventResponseTimeout = value;
			}
		}

		public bool codePageConversion
		{
			get
			{
				return this._codePageConversion;
			}
			set
			{
				this._codePageConversion = value;
			}
		}

		/// <summary>
		/// Adds no binding parameters, and the three members below apply and validate nothing
		/// either, so the endpoint runs unchanged.
		/// </summary>
		void IEndpointBehavior.AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters)
		{

		}

		void IEndpointBehavior.ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime)
		{

		}

		void IEndpointBehavior.ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
		{

		}

		void IEndpointBehavior.Validate(ServiceEndpoint endpoint)
		{

		}
	}

	public class ConfigDeviceBehaviorExtensionElement : BehaviorExtensionElement
	{
		public ConfigDeviceBehaviorExtensionElement()
			: base()
		{
		}


		public override Type BehaviorType
		{
			get
			{
				return typeof(ConfigDeviceBehavior);
			}
		}

		/// <summary>
		/// Called by the configuration system when the behavior is built from config; each value
		/// comes through the typed properties below, so omitted optional attributes arrive here as
		/// their defaults.
		/// </summary>
		protected override object CreateBehavior()
		{
			ConfigDeviceBehavior behavior = new ConfigDeviceBehavior();
			behavior.deviceName = this.deviceName;
			behavior.providerSessionTimeout = this.providerSessionTimeout;
			behavior.sessionCheckPeriod = this.sessionCheckPeriod;
			behavior.eventPollingTimeout = this.eventPollingTimeout;
			behavior.eventResponseTimeout = this.eventResponseTimeout;
			behavior.codePageConversion = this.codePageConversion;
			return behavior;
		}

		/// <summary>
		/// Because the attribute is required, a config element without deviceName fails when the
		/// configuration is loaded, before CreateBehavior runs.
		/// </summary>
		[ConfigurationProperty("deviceName", IsRequired = true)]
		public string deviceName
		{
			get
			{
				return (string)this["deviceName"];
			}
			set
			{
				this["deviceName"] = value;
			}
		}

		/// <summary>
		/// Values live in the base class's property bag under the attribute name, and the getter
		/// casts back to int, so the string key must match the attribute name exactly.
		/// </summary>
		[ConfigurationProperty("providerSessionTimeout", IsRequired = false, DefaultValue = 180)]
		public int providerSessionTimeout
		{
			get
			{
				return (int)this["providerSessionTimeout"];
			}
			set
			{
				this["providerSessionTimeout"] = value;
			}
		}

		[ConfigurationProperty("sessionCheckPeriod", IsRequired = false, DefaultValue = 1)]
		public int sessionCheckPeriod
		{
			get
			{
				return (int)this["sessionCheckPeriod"];
			}
			set
			{
				this["sessionCheckPeriod"] = value;
			}
		}

		[ConfigurationProperty("eventPollingTimeout", IsRequired = false, DefaultValue = -1)]
		public int eventPollingTimeout
		{
			get
			{
				return (int)this["eventPollingTimeout"];
			}
			set
			{
				this["eventPollingTimeout"] = value;
			}
		}

		[ConfigurationProperty("eventResponseTimeout", IsRequired = false, DefaultValue = -1)]
		public int eventResponseTimeout
		{
			get
			{
				return (int)this["eventResponseTimeout"];
			}
			set
			{
				this["eventResponseTimeout"] = value;
			}
		}

		[ConfigurationProperty("codePageConversion", IsRequired = false, DefaultValue = true)]
		public bool codePageConversion
		{
			get
			{
				return (bool)this["codePageConversion"];
			}
			set
			{
				this["codePageConversion"] = value;
			}
		}

	}
}
