/*
 * Holds contact and dashboard data types and a serialization binder used to read them back.
 * PresenceContactBase keeps a contact's label, login, provider, status and flags in protected
 * fields. ValroVanContact writes those fields, plus its own telephony, video and chat state, under
 * fixed keys through ISerializable. CustomDeserializationBinder must be given its mappings before
 * a formatter uses it. The formatter then calls BindToType for each recorded type name, which
 * rewrites matching names, including generic arguments, into replacement type names.
 * DashboardGroup nests further groups and DashboardItem lists under XmlSerializer element and
 * attribute names.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using System.Windows;
using System.Xml.Serialization;
using Elderix.Communicator.Models;

namespace Elderix.SettingsUpgrader.Contacts
{
	[Serializable]
	public class PresenceContactBase : IPresenceContact
	{
		/// <summary>
		/// Binds to the overload taking displayName and isSelf, so a parameterless instance has
		/// empty strings, an Unknown provider, nostatus and both flags false.
		/// </summary>
		public PresenceContactBase() : this(string.Empty, string.Empty, PresenceProvider.Unknown, string.Empty, false)
		{
		}

		public PresenceContactBase(string label, string loginName, PresenceProvider type) : this(label, loginName, type, PresenceStatus.nostatus, string.Empty, false, false)
		{
		}

		public PresenceContactBase(string label, string loginName, PresenceProvider type, bool favorite) : this(label, loginName, type, PresenceStatus.nostatus, string.Empty, favorite, false)
		{
		}

		public PresenceContactBase(string label, string loginName, PresenceProvider type, string displayName, bool isSelf) : this(label, loginName, type, PresenceStatus.nostatus, displayName, false, isSelf)
		{
		}

		public PresenceContactBase(string label, string loginName, PresenceProvider type, string displayName, bool favorite, bool isSelf) : this(label, loginName, type, PresenceStatus.nostatus, displayName, favorite, isSelf)
		{
		}

		public PresenceContactBase(string label, string loginName, PresenceProvider type, PresenceStatus status, string displayName, bool isSelf) : this(label, loginName, type, status, displayName, false, isSelf)
		{
		}

		/// <summary>
		/// Every other constructor ends here. The three strings are assigned through the
		/// IPresenceContact interface, which maps to the public properties below. contactType is
		/// never set in any constructor, so it keeps its enum default.
		/// </summary>
		public PresenceContactBase(string label, string loginName, PresenceProvider type, PresenceStatus status, string displayName, bool favorite, bool isSelf)
		{
			((IPresenceContact)this).LoginName = loginName;
			((IPresenceContact)this).Label = label;
			((IPresenceContact)this).DisplayName = displayName;
			this.type = type;
			this.status = status;
			this.favorite = favorite;
			this.isSelf = isSelf;
		}

		public string LoginName
		{
			get
			{
				return this.loginName;
			}
			set
			{
				this.loginName = value;
			}
		}

		public string Label
		{
			get
			{
				return this.label;
			}
			set
			{
				this.label = value;
			}
		}

		public PresenceProvider PresenceProvider
		{
			get
			{
				return this.type;
			}
			set
			{
				this.type = value;
			}
		}

		/// <summary>
		/// Virtual, so a subclass may return something other than the stored status field.
		/// </summary>
		public virtual PresenceStatus PresenceStatus
		{
			get
			{
				return this.status;
			}
			set
			{
				this.status = value;
			}
		}

		public string DisplayName
		{
			get
			{
				return this.displayName;
			}
			set
			{
				this.displayName = value;
			}
		}

		[Obsolete("This should not be used. Use the one in IContact!")]
		public bool Favorite
		{
			get
			{
				return this.favorite;
			}
			set
			{
				this.favorite = value;
			}
		}

		public ContactType ContactType
		{
			get
			{
				return this.contactType;
			}
			set
			{
				this.contactType = value;
			}
		}

		/// <summary>
		/// IsSelf has no setter, so it can only be set through a constructor's isSelf argument.
		/// </summary>
		[Obsolete("This should not be used. Use Presence component from Core!")]
		public bool IsSelf
		{
			get
			{
				return this.isSelf;
			}
		}

		/// <summary>
		/// These fields are protected so subclasses such as ValroVanContact can read them directly
		/// in GetObjectData.
		/// </summary>
		protected PresenceProvider type;

		protected PresenceStatus status;

		protected bool favorite;

		protected ContactType contactType;

		protected bool isSelf;

		protected string label = string.Empty;

		protected string loginName = string.Empty;

		protected string displayName = string.Empty;
	}
}

namespace Elderix.SettingsUpgrader.Contacts
{
	[Serializable]
	internal class ValroVanContact : PresenceContactBase, IPresenceContact, ISerializable
	{
		public ValroVanContact(SerializationInfo info, StreamingContext context)
		{
		}

		public ValroVanContact(string uID)
		{
		}

		/// <summary>
		/// Resolves to the base overload that takes status and isSelf, so favorite and isSelf are
		/// both false and the display name is empty.
		/// </summary>
		public ValroVanContact(string uID, string label, string loginName, PresenceProvider type) : base(label, loginName, type, PresenceStatus.nostatus, "", false)
		{
		}

		/// <summary>
		/// The favorite argument binds to the base favorite parameter, and isSelf stays false.
		/// </summary>
		public ValroVanContact(string uID, string label, string loginName, PresenceProvider type, bool favorite) : base(label, loginName, type, PresenceStatus.nostatus, "", favorite, false)
		{
		}

		/// <summary>
		/// Uses the same base overload with the given status and display name; favorite and isSelf
		/// stay false.
		/// </summary>
		public ValroVanContact(string uID, string label, string loginName, PresenceProvider type, PresenceStatus status, string displayName) : base(label, loginName, type, status, displayName, false)
		{
		}

		/// <summary>
		/// Writes exactly ten values, each under the key string a reader must look up by name, so
		/// renaming a key changes the stream format. The base provider, status and isSelf values
		/// are not among them.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("favorite", this.favorite);
			info.AddValue("label", this.label);
			info.AddValue("m_teleStatus", this.m_teleStatus);
			info.AddValue("m_statusMessage", this.m_statusMessage);
			info.AddValue("displayName", this.displayName);
			info.AddValue("loginName", this.loginName);
			info.AddValue("contactType", this.contactType);
			info.AddValue("availableForVideoCall", this.availableForVideoCall);
			info.AddValue("m_videoStatus", this.m_videoStatus);
			info.AddValue("chatEnabled", this.chatEnabled);
		}

		private string m_statusMessage = "";

		/// <summary>
		/// Stays Unknown until something assigns it. GetObjectData writes it under "m_teleStatus".
		/// </summary>
		private TelephonyStatus m_teleStatus = TelephonyStatus.Unknown;

		private UserStatus userStatus = new UserStatus();

		private VideoStatuses m_videoStatus;

		private bool chatEnabled;

		private bool availableForVideoCall;
	}
}

namespace SyriFen.Library
{
	/// <summary>
	/// Redirects type names read from a serialized stream to other types. Entries are keyed by the
	/// name as it appears in the stream. Because the dictionary indexer is used, a later
	/// registration under the same key replaces the earlier one.
	/// </summary>
	public sealed class CustomDeserializationBinder : SerializationBinder
	{
		public CustomDeserializationBinder()
		{
			this.list = new Dictionary<string, CustomDeserializationBinder.ConverterItem>();
		}

		/// <summary>
		/// Keys the entry by tName unchanged, while ConverterItem keeps only the part after the
		/// last dot. For example, "Old.Ns.Foo" with nsName "New.Ns" and assName "NewAsm" binds to
		/// "New.Ns.Foo, NewAsm".
		/// </summary>
		public void AddTypeToList(string tName, string nsName, string assName)
		{
			this.list[tName] = new CustomDeserializationBinder.ConverterItem(tName, nsName, assName);
		}

		public void AddTypeToList(string tName, string nsName, string assName, bool privateClass)
		{
			this.list[tName] = new CustomDeserializationBinder.ConverterItem(tName, nsName, assName, privateClass);
		}

		/// <summary>
		/// Lets the replacement's short name differ from the original. The key is originalTypeName,
		/// and newTypeName is reduced to its last dotted segment.
		/// </summary>
		public void AddTypeExplicitlyToList(string originalTypeName, string newTypeName, string newNamespaceName, string newAssemblyName)
		{
			this.list[originalTypeName] = new CustomDeserializationBinder.ConverterItem(newTypeName, newNamespaceName, newAssemblyName);
		}

		/// <summary>
		/// The isPrivate flag makes GetTypeName join with '+', the CLR separator for nested types,
		/// so newNamespaceName must then hold the containing type's full name.
		/// </summary>
		public void AddTypeExplicitlyToList(string originalTypeName, string newTypeName, string newNamespaceName, string newAssemblyName, bool isPrivate)
		{
			this.list[originalTypeName] = new CustomDeserializationBinder.ConverterItem(newTypeName, newNamespaceName, newAssemblyName, isPrivate);
		}

		/// <summary>
		/// An exact key match wins. Otherwise only names containing "[[", the form generic
		/// arguments take, are examined. Any other unmatched name reaches Type.GetType without an
		/// assembly, which then searches only the executing assembly and the core library.
		/// </summary>
		public override Type BindToType(string assemblyName, string typeName)
		{
			string assemblyQualifiedName = typeName;
			if (this.list.ContainsKey(typeName))
			{
				CustomDeserializationBinder.ConverterItem converterItem = this.list[typeName];
				assemblyQualifiedName = converterItem.GetTypeName();
			}
			else if (typeName.Contains("[["))
			{
				bool replaced = false;
				StringBuilder stringBuilder = new StringBuilder();
				// For example, "System.Collections.Generic.List`1[[Old.Foo, OldAsm]]" splits into
				// "System.Collections.Generic.List`1", "" and "Old.Foo, OldAsm]]". In the third
				// part, the text before the first ']' is "Old.Foo, OldAsm" and the name before the
				// comma is "Old.Foo". A mapping for "Old.Foo" turns that part into "New.Foo,
				// NewAsm]]".
				string[] parts = typeName.Split(new char[]
				{
					'['
				});
				for (int i = 0; i < parts.Length; i++)
				{
					int closeIndex = parts[i].IndexOf("]");
					// A part with no ']', or one starting with ']', is the outer name or an empty
					// segment between brackets, and is copied unchanged.
					if (closeIndex > 0)
					{
						string innerName = parts[i].Substring(0, closeIndex);
						string innerTypeName = innerName;
						int commaIndex = innerTypeName.IndexOf(',');
						if (commaIndex > 0)
						{
							innerTypeName = innerName.Substring(0, commaIndex);
						}
						if (this.list.ContainsKey(innerTypeName))
						{
							CustomDeserializationBinder.ConverterItem innerItem = this.list[innerTypeName];
							string mappedTypeName = innerItem.GetTypeName();
							// String.Replace swaps every occurrence of innerName within this part,
							// not only the first.
							parts[i] = parts[i].Replace(innerName, mappedTypeName);
							replaced = true;
						}
					}
					// Restores the '[' that Split removed between parts, so the rebuilt string
					// keeps the input's bracket layout.
					if (i < parts.Length - 1)
					{
						stringBuilder.AppendFormat("{0}[", parts[i]);
					}
					else
					{
						stringBuilder.Append(parts[i]);
					}
				}
				// The outer assembly is appended only after a replacement; otherwise
				// assemblyQualifiedName stays the bare typeName. In the example above the result
				// becomes "System.Collections.Generic.List`1[[New.Foo, NewAsm]], " followed by the
				// stream's assemblyName.
				if (replaced)
				{
					stringBuilder.AppendFormat(", {0}", assemblyName);
					assemblyQualifiedName = stringBuilder.ToString();
				}
			}
			// The single-argument Type.GetType returns null instead of throwing when it cannot
			// find the type. A failed name is written to the console unless it contains "System.",
			// and null is returned.
			Type type = Type.GetType(assemblyQualifiedName);
			if (type == null && !assemblyQualifiedName.Contains("System."))
			{
				Console.WriteLine("Type: {0}", assemblyQualifiedName);
			}
			return type;
		}

		private readonly Dictionary<string, CustomDeserializationBinder.ConverterItem> list;

		/// <summary>
		/// Stores Size and Location as separate width, height, X and Y entries rather than as whole
		/// values.
		/// </summary>
		[Serializable]
		private class DockingFormState : ISerializable
		{
			internal DockingFormState()
			{
			}

			public void GetObjectData(SerializationInfo info, StreamingContext context)
			{
				info.AddValue("SizeWidth", this.Size.Width);
				info.AddValue("SizeHeight", this.Size.Height);
				info.AddValue("LocationX", this.Location.X);
				info.AddValue("LocationY", this.Location.Y);
				info.AddValue("DockablesOrder", this.DockablesOrder);
				info.AddValue("ContentDockable", this.ContentDockable);
				info.AddValue("showConsole", this.showConsole);
				info.AddValue("CurrentDocked", this.CurrentDocked);
			}

			/// <summary>
			/// Each group of keys is read in its own try, because a missing key throws
			/// SerializationException. A stream lacking one key leaves only that field at its
			/// default. Both coordinates share one try, so a missing "LocationY" leaves Location at
			/// its default even when "LocationX" exists.
			/// </summary>
			protected DockingFormState(SerializationInfo info, StreamingContext context)
			{
				try
				{
					int x = info.GetInt32("LocationX");
					int y = info.GetInt32("LocationY");
					this.Location = new Point(x, y);
				}
				catch (SerializationException)
				{
				}
				try
				{
					int width = info.GetInt32("SizeWidth");
					int height = info.GetInt32("SizeHeight");
					this.Size = new Size(width, height);
				}
				catch (SerializationException)
				{
				}
				try
				{
					this.DockablesOrder = (string[])info.GetValue("DockablesOrder", typeof(string[]));
				}
				catch (SerializationException)
				{
				}
				try
				{
					this.ContentDockable = info.GetString("ContentDockable");
				}
				catch (SerializationException)
				{
				}
				try
				{
					this.showConsole = info.GetBoolean("showConsole");
				}
				catch (SerializationException)
				{
				}
				try
				{
					this.CurrentDocked = info.GetString("CurrentDocked");
				}
				catch (SerializationException)
				{
				}
			}

			public Size Size;

			public Point Location;

			/// <summary>
			/// The initializer runs before the constructor body, so a stream without
			/// "DockablesOrder" leaves an empty array rather than null.
			/// </summary>
			public string[] DockablesOrder = new string[0];

			public string ContentDockable;

			public string CurrentDocked;

			public bool showConsole;
		}

		/// <summary>
		/// Keys are read in a different order than they are written, which is harmless because
		/// SerializationInfo looks values up by name.
		/// </summary>
		[Serializable]
		private class DockablePanelState : ISerializable
		{
			internal DockablePanelState()
			{
			}

			public void GetObjectData(SerializationInfo info, StreamingContext context)
			{
				info.AddValue("Width", this.Width);
				info.AddValue("Height", this.Height);
				info.AddValue("DockedWidth", this.DockedWidth);
				info.AddValue("DockedHeight", this.DockedHeight);
				info.AddValue("Docked", this.Docked);
				info.AddValue("SnappedOn", this.SnappedOn);
				info.AddValue("SnappedParent", this.SnappedParent);
				info.AddValue("DockingManagerName", this.DockingManagerName);
				info.AddValue("DockedLocationX", this.DockedLocation.X);
				info.AddValue("DockedLocationY", this.DockedLocation.Y);
				info.AddValue("ContainerLocationX", this.ContainerLocation.X);
				info.AddValue("ContainerLocationY", this.ContainerLocation.Y);
				info.AddValue("ContainerSizeWidth", this.ContainerSize.Width);
				info.AddValue("ContainerSizeHeight", this.ContainerSize.Height);
				info.AddValue("VisibleAtNextRun", this.VisibleAtNextRun);
			}

			/// <summary>
			/// Uses the same per-key fallback as DockingFormState: each absent entry or coordinate
			/// pair leaves its field at its default, such as 0, false or null.
			/// </summary>
			protected DockablePanelState(SerializationInfo info, StreamingContext context)
			{
				try
				{
					this.Width = info.GetInt32("Width");
				}
				catch (SerializationException)
				{
				}
				try
				{
					this.Height = info.GetInt32("Height");
				}
				catch (SerializationException)
				{
				}
				try
				{
					this.DockedHeight = info.GetInt32("DockedHeight");
				}
				catch (SerializationException)
				{
				}
				try
				{
					this.DockedWidth = info.GetInt32("DockedWidth");
				}
				catch (SerializationException)
				{
				}
				try
				{
					this.Docked = info.GetBoolean("Docked");
				}
				catch (SerializationException)
				{
				}
				try
				{
					this.DockingManagerName = info.GetString("DockingManagerName");
				}
				catch (SerializationException)
				{
				}
				try
				{
					this.SnappedOn = info.GetBoolean("SnappedOn");
				}
				catch (SerializationException)
				{
				}
				try
				{
					this.SnappedParent = info.GetString("SnappedParent");
				}
				catch (SerializationException)
				{
				}
				try
				{
					int dockedX = info.GetInt32("DockedLocationX");
					int dockedY = info.GetInt32("DockedLocationY");
					this.DockedLocation = new Point(dockedX, dockedY);
				}
				catch (SerializationException)
				{
				}
				try
				{
					int containerX = info.GetInt32("ContainerLocationX");
					int containerY = info.GetInt32("ContainerLocationY");
					this.ContainerLocation = new Point(containerX, containerY);
				}
				catch (SerializationException)
				{
				}
				try
				{
					int containerWidth = info.GetInt32("ContainerSizeWidth");
					int containerHeight = info.GetInt32("ContainerSizeHeight");
					this.ContainerSize = new Size(containerWidth, containerHeight);
				}
				catch (SerializationException)
				{
				}
				try
				{
					this.VisibleAtNextRun = info.GetBoolean("VisibleAtNextRun");
				}
				catch (SerializationException)
				{
				}
			}

			public int Width;

			public int Height;

			public int DockedWidth;

			public int DockedHeight;

			public bool Docked;

			public string DockingManagerName;

			public Point DockedLocation;

			public Point ContainerLocation;

			public Size ContainerSize;

			public bool VisibleAtNextRun;

			public bool SnappedOn;

			public string SnappedParent;
		}

		/// <summary>
		/// Holds the target of one mapping and builds the name string passed to Type.GetType.
		/// </summary>
		private class ConverterItem
		{
			public ConverterItem(string tName, string nsName, string assName)
			{
				// With IndexOf > 0, a name whose only dot is at index 0 is kept whole. Otherwise
				// everything up to the last dot is dropped, so "A.B.Foo" becomes "Foo".
				if (tName.IndexOf('.') > 0)
				{
					this.typeName = tName.Substring(tName.LastIndexOf('.') + 1);
				}
				else
				{
					this.typeName = tName;
				}
				this.namespaceName = nsName;
				this.assemblyName = assName;
			}

			public ConverterItem(string tName, string nsName, string assName, bool privateClass) : this(tName, nsName, assName)
			{
				this.privateClass = privateClass;
			}

			/// <summary>
			/// Type "Foo", namespace "New.Ns" and assembly "NewAsm" give "New.Ns.Foo, NewAsm", or
			/// "New.Ns+Foo, NewAsm" when privateClass is set. An empty assembly name omits the ",
			/// assembly" part, and a null one throws at the Length check.
			/// </summary>
			public string GetTypeName()
			{
				if (this.assemblyName.Length > 0)
				{
					if (this.privateClass)
					{
						return this.namespaceName + '+' + this.typeName + ", " + this.assemblyName;
					}
					return this.namespaceName + '.' + this.typeName + ", " + this.assemblyName;
				}
				else
				{
					if (this.privateClass)
					{
						return this.namespaceName + '+' + this.typeName;
					}
					return this.namespaceName + '.' + this.typeName;
				}
			}

			private readonly string typeName;

			private readonly string namespaceName;

			private readonly string assemblyName;

			private readonly bool privateClass;
		}
	}
}

namespace Elderix.SettingsUpgrader.Dashboard
{
	/// <summary>
	/// A tree node for XmlSerializer: Items holds DashboardItem entries under dashboarditems/item,
	/// and Groups holds child groups under dashboardgroups/groups.
	/// </summary>
	[Serializable]
	[XmlRoot("dashboardgroup")]
	internal class DashboardGroup
	{
		/// <summary>
		/// Creates both collections, so Items and Groups are not null after construction unless a
		/// setter later assigns null.
		/// </summary>
		public DashboardGroup()
		{
			if (this.groups2 == null)
			{
				this.groups2 = new ObservableCollection<DashboardGroup>();
			}
			if (this.items2 == null)
			{
				this.items2 = new ObservableCollection<DashboardItem>();
			}
		}

		public DashboardGroup ParentDashboardGroup
		{
			get
			{
				return this.parentDashboardGroup;
			}
			set
			{
				this.parentDashboardGroup = value;
			}
		}

		/// <summary>
		/// Chains to the parameterless constructor first so both collections exist before id and
		/// name are set.
		/// </summary>
		public DashboardGroup(string id, string name) : this()
		{
			this.id = id;
			this.name = name;
		}

		[XmlArray("dashboarditems")]
		[XmlArrayItem("item")]
		public ObservableCollection<DashboardItem> Items
		{
			get
			{
				return this.items2;
			}
			set
			{
				this.items2 = value;
			}
		}

		[XmlArray("dashboardgroups")]
		[XmlArrayItem("groups")]
		public ObservableCollection<DashboardGroup> Groups
		{
			get
			{
				return this.groups2;
			}
			set
			{
				this.groups2 = value;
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

		/// <summary>
		/// Read-only. True only when Id is "root" in any letter case, there are no child groups or
		/// items, and ItemsInEdit is zero. A null Id throws here.
		/// </summary>
		[XmlAttribute("showdescription")]
		public bool ShowDescription
		{
			get
			{
				return this.Id.Equals("root", StringComparison.InvariantCultureIgnoreCase) && !this.Groups.Any<DashboardGroup>() && !this.Items.Any<DashboardItem>() && this.ItemsInEdit == 0;
			}
		}

		public int ItemsInEdit
		{
			get
			{
				return this.itemsInEdit;
			}
			set
			{
				this.itemsInEdit = value;
			}
		}

		private ObservableCollection<DashboardItem> items2;

		private ObservableCollection<DashboardGroup> groups2;

		private string id;

		private string name;

		private int itemsInEdit;

		private DashboardGroup parentDashboardGroup;

		private List<DashboardItem> items = new List<DashboardItem>();

		private List<DashboardGroup> groups = new List<DashboardGroup>();
	}
}
