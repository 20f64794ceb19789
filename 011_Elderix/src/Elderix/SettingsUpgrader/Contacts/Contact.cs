/*
 * A serializable contact record implementing IContact. It holds identity (id, uuid, foreign key,
 * account id), names, address and company, PIM, contact and peering types, presence flags, picture
 * data, and the contact's phones, emails and messengers. Each IContact property reads and writes
 * its backing field directly, with no trimming or validation. The serialization constructor
 * restores only id and uuid; every other field takes its initializer or its type default.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.Serialization;
using System.Windows.Media.Imaging;


using Elderix.Communicator.Models;

namespace Elderix.SettingsUpgrader.Contacts
{
    [Serializable]
    class Contact : IContact, ISerializable
    {
        internal string uuid;
        internal PIMType pimType;
        internal Elderix.Communicator.Models.ContactType contactType;
        internal PeeringType peeringType;
        internal string firstName;
        /// <summary>
        /// Null until assigned; the Icon property hands out and stores this same array reference.
        /// </summary>
        internal byte[] icon = null;
        internal string lastName;
        internal string middleName;
        internal string address;
        internal string companyName;
        internal string foreignKey;
        internal int accountId;
        internal bool friend;
        internal string pictureURL;
        /// <summary>
        /// -1 is the value every convenience constructor passes when no id is given, the same
        /// number as Constants.InvalidID.
        /// </summary>
        internal int id = -1;
        internal BitmapImage pictureSource;
        internal bool favorite;
        internal bool loginScreenPop;
        internal string voiceMailNumber;
        internal string voiceMailBox;
        /// <summary>
        /// Both presence flags start false and are set only through HasRequestedForPresence and
        /// IsSubscribedForPresence.
        /// </summary>
        internal bool requestedForPresence=false;
        internal bool subscribedForPresence = false;
        /// <summary>
        /// Typed as object, so any value can be stored as the default phone or email. Nothing in
        /// this class ties it to an entry of phones or emails.
        /// </summary>
        internal object defaultPhone;
        internal object defaultEmail;
        internal object[] phones;
        internal object[] emails;
        internal IPresenceContact[] messengers;
        /// <summary>
        /// Initialized at declaration, so the map is non-null after any constructor, including the
        /// serialization one. Dictionary keys allow one default messenger per PresenceProvider.
        /// </summary>
        internal Dictionary<PresenceProvider, IPresenceContact> defaultMessengers = new Dictionary<PresenceProvider, IPresenceContact>();
        /// <summary>
        /// Special constructor used only by serialization
        /// </summary>

        public Contact(SerializationInfo info, StreamingContext context)
        {
            // These reads are not wrapped in try blocks, unlike the call and view-state records. A
            // stream missing "id" or "uuid" therefore throws SerializationException and no contact
            // is created.
            this.id = info.GetInt32("id");
            this.uuid = info.GetString("uuid");
        }
        
        /// <summary>
        /// The convenience constructors chain to the six-argument one, passing -1 for a missing id
        /// and empty strings for missing text.
        /// </summary>
        public Contact():this(-1, "", "", "", "","") {}
        public Contact(int id) : this(id,"","","","","") {}
        public Contact(string firstName, string lastName) : this(-1,firstName,lastName,"","","") {}
        public Contact(int id, string firstName, string lastName) : this(id,firstName,lastName,"","","") {}

        public Contact(int id, string firstName, string lastName, string middleName, string address, string company) {

            
        }

        #region IContact Members

        public string PictureURL {
            get { return this.pictureURL; }
            set { this.pictureURL = value; }
        }

        public BitmapImage PictureSource {
            get { return this.pictureSource; }
            set { this.pictureSource = value; }
        }

        /// <summary>
        /// Returns and keeps the caller's array itself, so bytes changed through either reference
        /// show up in this contact.
        /// </summary>
        public byte[] Icon {
            get { return this.icon; }
            set { this.icon = value; }
        }

        /// <summary>
        /// Reads -1 when no id was given to the constructor and none has been set since.
        /// </summary>
        public int ID {
            get { return this.id; }
            set { this.id = value; }
        }

        public string UUID {
            get { return this.uuid; }
            set { this.uuid = value; }
        }

        public PIMType PIMType {
            get { return this.pimType; }
            set { this.pimType = value; }
        }

        public Elderix.Communicator.Models.ContactType ContactType {
            get { return this.contactType; }
            set { this.contactType = value; }
        }

        public string FirstName {
            get { return this.firstName; }
            set { this.firstName = value; }
        }

        public string LastName {
            get { return this.lastName; }
            set { this.lastName = value; }
        }

        public string MiddleName
        {
            get { return this.middleName; }
            set { this.middleName = value; }
        }

        public string ForeignKey
        {
            get { return this.foreignKey; }
            set { this.foreignKey = value; }
        }

        public string Address {
            get { return this.address; }
            set { this.address = value; }
        }

        public string CompanyName {
            get { return this.companyName; }
            set { this.companyName = value; }
        }

        public bool Favorite {
            get { return this.favorite; }
            set { this.favorite = value; }
        }

        public bool LoginScreenPop
        {
            get { return this.loginScreenPop; }
            set { this.loginScreenPop = value; }
        }

        public PeeringType PeeringType {
            get { return this.peeringType; }
            set { this.peeringType = value; }
        }
        
        /// <summary>
        /// Backed by subscribedForPresence, a separate flag from HasRequestedForPresence, so the
        /// two can differ.
        /// </summary>
        public bool IsSubscribedForPresence
        {
            get { return this.subscribedForPresence; }
            set { this.subscribedForPresence = value; }
        }

        /// <summary>
        /// Phones, Emails and Messengers store the array reference as given, and null is accepted.
        /// </summary>
        public object[] Phones {
            get { return this.phones; }
            set { this.phones = value; }
        }

        public object[] Emails {
            get { return this.emails; }
            set { this.emails = value; }
        }

        public IPresenceContact[] Messengers {
            get { return this.messengers; }
            set { this.messengers = value; }
        }

        /// <summary>
        /// Accepts any object; the getter returns exactly what was last set, or null.
        /// </summary>
        public object DefaultPhone {
            get { return this.defaultPhone; }
            set { this.defaultPhone = value; }
        }

        public object DefaultEmail {
            get { return this.defaultEmail; }
            set { this.defaultEmail = value; }
        }

        public int AccountId
        {
            get { return this.accountId; }
            set { this.accountId = value; }
        }

        public bool Friend
        {
            get { return this.friend; }
            set { this.friend = value; }
        }

        public string VoiceMailNumber {
            get { return this.voiceMailNumber; }
            set { this.voiceMailNumber = value; }
        }

        public string VoiceMailBox {
            get { return this.voiceMailBox; }
            set { this.voiceMailBox = value; }
        }

        public bool HasRequestedForPresence
        {
            get { return this.requestedForPresence; }
            set { this.requestedForPresence = value; }
        }

        #endregion
        #region ISerializable Members

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
           
        }

        #endregion
    }
}
