/*
 * A serializable group record implementing IGroup, with a name, an id, a group type and an account
 * id, each exposed through a plain get/set property. Name starts null and AccountId starts at -1
 * until set through the properties.
 */
using System;

namespace Elderix.SettingsUpgrader.Contacts {
	/// <summary>
	/// Used to represent a group in a PIM datasource.
	/// </summary>
	[Serializable]
	class Group : IGroup {
		#region Fields
		string name = null;
		int id;
		GroupType groupType;
		int accountId = -1;
		#endregion
		#region Constructors
        /// <summary>
        /// Constructs a group for the default account
        /// </summary>
		public Group() {}
		public Group(int id) {
			

		}
		public Group(int id, string name) {
			

		}
		public Group(string name) {
			

		}
		public Group(int id, string name, GroupType groupType): this(id, name) {
			

		}

        public Group(int id, string name, GroupType groupType, int accountId) : this(id, name, groupType) {
        }
        /// <summary>
        /// Copy constructor: it reads ID, Name, GroupType and AccountId from source, so a null
        /// source throws NullReferenceException.
        /// </summary>
        public Group(IGroup source):this(source.ID, source.Name, source.GroupType, source.AccountId) {
		}
		#endregion
		#region IGroup Members
		public string Name {
			get {
				return this.name;
			}
			set {
				this.name = value;
			}
		}
		public GroupType GroupType {
			get {
				return this.groupType;
			}
			set {
				this.groupType = value;
			}
		}
		public int ID {
			get {
				return this.id;
			}
			set {
				this.id = value;
			}
		}
		public int AccountId {
			get {
				return this.accountId;
			}
			set {
				this.accountId = value;
			}
		}
		#endregion
	}
}
