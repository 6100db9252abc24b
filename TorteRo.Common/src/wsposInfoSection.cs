/*
 * Defines a configuration section whose startServiceList element holds startService entries. Each
 * entry names a type and an assembly, and both are required. The collection is keyed by type, so
 * lookups by name match against the type attribute.
 */
using System.Configuration;

namespace TorteRo.Common
{
	public class wsposInfoSection : ConfigurationSection
	{
		public wsposInfoSection()
			: base()
		{
		}

		[ConfigurationProperty("startServiceList")]
		public startServiceElementCollection startServiceCollection
		{
			get
			{
				return (startServiceElementCollection)this["startServiceList"];
			}
		}
	}

	//コレクション要素クラス
	public class startServiceElement : ConfigurationElement
	{
		public startServiceElement()
			: base()
		{
		}

		[ConfigurationProperty("type", IsRequired = true)]
		public string type
		{
			get
			{
				return (string)this["type"];
			}
			set
			{
				this["type"] = value;
			}
		}

		[ConfigurationProperty("assembly", IsRequired = true)]
		public string assembly
		{
			get
			{
				return (string)this["assembly"];
			}
			set
			{
				this["assembly"] = value;
			}
		}
	}

	//コレクションクラス
	public class startServiceElementCollection : ConfigurationElementCollection
	{
		public startServiceElementCollection()
			: base()
		{
			// Makes child entries use the element name startService instead of the default add.
			this.AddElementName = "startService";
		}

		public startServiceElement Get(int index)
		{
			return (startServiceElement)this.BaseGet(index);
		}


		public startServiceElement Get(string name)
		{
			// Returns null when no entry has this type, whereas Get(int) casts the result
			// directly.
			return this.BaseGet(name) as startServiceElement;
		}


		public bool Contains(string name)
		{
			return this.BaseGet(name) != null;
		}

		protected override ConfigurationElement CreateNewElement()
		{
			return new startServiceElement();
		}

		protected override object GetElementKey(ConfigurationElement element)
		{
			startServiceElement serviceElement = element as startServiceElement;
			return serviceElement.type;
		}
	}
}
