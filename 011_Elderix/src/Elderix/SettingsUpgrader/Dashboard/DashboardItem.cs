/*
 * Holds one dashboard entry for a DashboardGroup's Items list. Name, action and id are written as
 * XML attributes and the target as a child element.
 */
using System;
using System.Xml.Serialization;

namespace Elderix.SettingsUpgrader.Dashboard
{
	[Serializable]
	[XmlRoot("dashboarditem")]
	internal class DashboardItem
	{
		/// <summary>
		/// Sets Id to an empty string and ServerItem to false, whereas the parameterless
		/// constructor leaves Id null.
		/// </summary>
		public DashboardItem(string name, string actionId, string target)
		{
			this.name = name;
			this.actionId = actionId;
			this.target = target;
			this.id = string.Empty;
			this.ServerItem = false;
		}

		public DashboardItem()
		{
		}

		public bool ServerItem
		{
			get
			{
				return this.serverItem;
			}
			set
			{
				this.serverItem = value;
			}
		}

		/// <summary>
		/// Derived from ServerItem: false for server items and true otherwise. The setter discards
		/// any value assigned to it.
		/// </summary>
		public bool MenuEnabled
		{
			get
			{
				return !this.ServerItem;
			}
			set
			{
			}
		}

		[XmlAttribute("action")]
		public string ActionId
		{
			get
			{
				return this.actionId;
			}
			set
			{
				this.actionId = value;
			}
		}

		[XmlElement("target")]
		public string Target
		{
			get
			{
				return this.target;
			}
			set
			{
				this.target = value;
			}
		}

		[XmlAttribute("name")]
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				this.name = value;
			}
		}

		[XmlAttribute("id")]
		public string Id
		{
			get
			{
				return this.id;
			}
			set
			{
				this.id = value;
			}
		}

		public string Error
		{
			get
			{
				return this.error;
			}
			set
			{
				this.error = value;
			}
		}

		/// <summary>
		/// Returns null for every name, so this indexer never reports an error for any field.
		/// </summary>
		public string this[string name]
		{
			get
			{
				return null;
			}
		}

		private string actionId;

		private string target;

		private string name;

		private string id;

		private string error;

		private bool serverItem;
	}
}
