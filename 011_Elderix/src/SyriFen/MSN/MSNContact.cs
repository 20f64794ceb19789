/*
 * Represents an MSN contact on top of PresenceContactBase, adding an MSNStatus value, a
 * field-by-field clone and a serialized form. GetObjectData and the protected constructor must use
 * the same nine keys, because the constructor reads each one without a fallback and a missing key
 * throws SerializationException. MSNContactLoginNameComparer orders contacts by login name,
 * ignoring case, for non-generic sorts such as ArrayList.Sort.
 */
using System;
using Elderix.SettingsUpgrader.Contacts;
using Elderix.SettingsUpgrader;
using System.Runtime.Serialization;
using SyriFen.Library;

namespace SyriFen.MSN {
    /// <summary>
    /// Holds information about a person on someone else MSN contact list
    /// </summary>
    [Serializable]
    public class MSNContact : PresenceContactBase, ICloneable, ISerializable
    {
        public MSNContact()
            : base()
        {
        }
        /// <summary>
        /// Starts the contact with status nostatus and an empty display name.
        /// </summary>
        public MSNContact(String label, String loginName, PresenceProvider type)
            : base(label, loginName, type, PresenceStatus.nostatus, "", false)
        {
        }
        public MSNContact(String label, String loginName, PresenceProvider type, Boolean favorite)
            : base(label, loginName, type, PresenceStatus.nostatus, "",favorite, false)
        {
        }
        /// <summary>
        /// Passes false to the base in the same position where the overload above passes favorite.
        /// </summary>
        public MSNContact(String label, String loginName, PresenceProvider type, PresenceStatus status, String displayName, Boolean isSelf)
            : base(label, loginName, type, status, displayName, false, isSelf)
        {
        }
        
		private MISTATUSW msnStatus;
        /// <summary>
        /// Gets/Sets MSN status
        /// </summary>
		public MISTATUSW MSNStatus
        {
            get
            {
                return msnStatus; 
            }
            set
            {
                msnStatus = value;
            }
        }

        #region Overrides

        public override string ToString()
        {
            return loginName;
        }

        #endregion

        #region ICloneable Members

        /// <summary>
        /// Shallow copy
        /// </summary>
        /// <returns></returns>
        public Object Clone()
        {
            // Starts from the parameterless constructor and copies each listed field across; any
            // field not assigned here keeps that constructor's value in the clone.
            MSNContact ci = new MSNContact();
            ci.label = this.label;
            ci.loginName = this.loginName;
            ci.displayName = this.displayName;
            ci.type = this.type;
            ci.status = this.status;
            ci.favorite = this.favorite;
            ci.isSelf = this.isSelf;
            ci.contactType = this.contactType;
            ci.MSNStatus = this.MSNStatus;
            return ci;
        }

        #endregion

        #region ISerializable Members

        /// <summary>
        /// Enums are stored as boxed values and read back with GetValue and a cast, so these key
        /// names must stay matched to the constructor below.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("label", label);
            info.AddValue("loginName", loginName);
            info.AddValue("type", type);
            info.AddValue("status", status);
            info.AddValue("displayName", displayName);
            info.AddValue("favorite", favorite);
            info.AddValue("isSelf", isSelf);
            info.AddValue("contactType", contactType);
            info.AddValue("msnStatus", msnStatus);
        }

        /// <summary>
        /// Every key is read unconditionally, so data lacking any one of them, msnStatus for
        /// example, fails to load with SerializationException. The base class's parameterless
        /// constructor runs before this body.
        /// </summary>
        protected MSNContact(SerializationInfo info, StreamingContext context)
        {
            label = info.GetString("label");
            loginName = info.GetString("loginName");
            type = (PresenceProvider)info.GetValue("type", typeof(PresenceProvider));
            status = (PresenceStatus)info.GetValue("status", typeof(PresenceStatus));
            displayName = info.GetString("displayName");
            favorite = info.GetBoolean("favorite");
            isSelf = info.GetBoolean("isSelf");
            contactType = (Elderix.Communicator.Models.ContactType)info.GetValue("contactType", typeof(Elderix.Communicator.Models.ContactType));
            msnStatus = (MISTATUSW)info.GetValue("msnStatus", typeof(MISTATUSW));
        }

        #endregion
    }


    public class MSNContactLoginNameComparer : System.Collections.IComparer
    {
        #region IComparer Members

        /// <summary>
        /// Returns 0 when either argument is null or not an MSNContact, so such items count as
        /// equal to every contact during a sort. Otherwise LoginName is compared
        /// case-insensitively, so "Bob" and "bob" give 0.
        /// </summary>
        public int Compare(object x, object y)
        {
            MSNContact con1 = x as MSNContact;
            MSNContact con2 = y as MSNContact;

            if (con1 != null && con2 != null)
            {
                return String.Compare(con1.LoginName, con2.LoginName, true/*case insensitive*/);
            }
            return 0;
        }

        #endregion
    }
}
