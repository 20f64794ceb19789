/*
 * Models one contact. Its lists (phones, e-mails, messengers, searchable attributes and groups)
 * are thread-safe observable collections, and its scalar properties go through Set, which raises
 * PropertyChanged only on a real change. The default phone and e-mail are an explicit field with a
 * fallback to the item flagged IsDefault. Default messengers are kept per provider in a locked
 * dictionary that SetDefaultMessenger keeps in step with the messengers' IsDefault flags.
 * CopyPropertiesFrom copies a whole contact for the copy constructor and Clone, remapping the
 * defaults onto the copied items; subscription references are counted with interlocked operations.
 */
using System.Runtime.CompilerServices;
using System.Threading;
using Elderix.Communicator.Collections;
using Newtonsoft.Json;

namespace Elderix.Communicator.Models
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// A contact: names, phones, e-mails, messengers (one default per presence provider),
    /// searchable attributes, group membership and a reference count of presence subscriptions.
    /// </summary>
    [Serializable]
    [JsonObject(IsReference = true)]
    public class Contact : IContact
    {
        /// <summary>
        /// Maps each provider to the messenger chosen with SetDefaultMessenger, and is locked on
        /// itself because it is a plain Dictionary. An entry can name a messenger that has left the
        /// list, so GetDefaultMessenger checks membership before using it.
        /// </summary>
        private readonly Dictionary<PresenceProvider, IContactPresence> defaultMessengers = new Dictionary<PresenceProvider, IContactPresence>();
        private readonly ThreadSafeObservableCollection<IPhone> phones = new ThreadSafeObservableCollection<IPhone>();
        private readonly ThreadSafeObservableCollection<IEmail> emails = new ThreadSafeObservableCollection<IEmail>();
        private readonly ThreadSafeObservableCollection<ISearchableAttributes> searchableAttributes = new ThreadSafeObservableCollection<ISearchableAttributes>();
        private readonly ThreadSafeObservableCollection<IContactGroup> groups = new ThreadSafeObservableCollection<IContactGroup>();
        /// <summary>
        /// Not readonly, because the Messengers setter can replace the whole collection.
        /// </summary>
        private ThreadSafeObservableCollection<IContactPresence> messengers = new ThreadSafeObservableCollection<IContactPresence>();

        /// <summary>
        /// A new contact has ID "-1" until a constructor or caller sets one; the name fields start
        /// as empty strings rather than null.
        /// </summary>
        private string id = (-1).ToString();
        private string uuid;
        private string firstName = string.Empty;
        private string lastName = string.Empty;
        private string middleName = string.Empty;
        private string address = string.Empty;
        private string companyName = string.Empty;
        private string foreignKey;
        private string groupId;
        private int accountId;
        private bool friend;
        private string pictureURL;
        private bool isFavorite;
        private bool shouldNotifyOnLogin;
        private string voiceMailBox;
        private string voiceMailNumber;
        private PeeringType peeringType;
        private bool isSubscribedForPresence;
        private bool hasRequestedPresence;
        private PIMType pimType;
        private ContactType contactType;
        private IPhone defaultPhone;
        private IEmail defaultEmail;
        private VidyoAccountType vidyoAccountType;
        private string vidyoEntityID;
        private string vidyoParticipantID;
        private string vidyoPortalURL;
        private int subscriptionReferenceCount;
        /// <summary>
        /// The cached result of RefreshOnlineState; it stays false until that method runs.
        /// </summary>
        private bool isOnline;

        public Contact()
        {
        }

        public Contact(string id)
        {
            this.ID = id;
        }

        public Contact(string firstName, string lastName)
        {
            this.FirstName = firstName;
            this.LastName = lastName;
        }

        public Contact(string id, string firstName, string lastName, string middleName, string address, string companyName)
            : this(firstName, lastName)
        {
            this.ID = id;
            this.MiddleName = middleName;
            this.Address = address;
            this.CompanyName = companyName;
        }

        /// <summary>
        /// A copy of the source whose phones, e-mails, messengers and attributes are copies too,
        /// so the copy can be edited without changing the source. Groups are shared.
        /// </summary>
        public Contact(IContact source)
        {
            // CopyPropertiesFrom does not copy ID, so it is set here first. The null pictures path
            // means no picture file is deleted, and false leaves IsOnline false.
            this.ID = source.ID;
            this.CopyPropertiesFrom(source, null, false);
        }

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public string ID { get { return this.id; } set { this.Set(ref this.id, value); } }

        public string UUID { get { return this.uuid; } set { this.Set(ref this.uuid, value); } }

        public int AccountId { get { return this.accountId; } set { this.Set(ref this.accountId, value); } }

        public bool Friend { get { return this.friend; } set { this.Set(ref this.friend, value); } }

        public string PictureURL { get { return this.pictureURL; } set { this.Set(ref this.pictureURL, value); } }

        public bool IsFavorite { get { return this.isFavorite; } set { this.Set(ref this.isFavorite, value); } }

        public bool ShouldNotifyOnLogin { get { return this.shouldNotifyOnLogin; } set { this.Set(ref this.shouldNotifyOnLogin, value); } }

        public string VoiceMailBox { get { return this.voiceMailBox; } set { this.Set(ref this.voiceMailBox, value); } }

        public string VoiceMailNumber { get { return this.voiceMailNumber; } set { this.Set(ref this.voiceMailNumber, value); } }

        public PeeringType PeeringType { get { return this.peeringType; } set { this.Set(ref this.peeringType, value); } }

        public bool IsSubscribedForPresence { get { return this.isSubscribedForPresence; } set { this.Set(ref this.isSubscribedForPresence, value); } }

        public bool HasRequestedPresence { get { return this.hasRequestedPresence; } set { this.Set(ref this.hasRequestedPresence, value); } }

        public VidyoAccountType VidyoAccountType { get { return this.vidyoAccountType; } set { this.Set(ref this.vidyoAccountType, value); } }

        public string VidyoEntityID { get { return this.vidyoEntityID; } set { this.Set(ref this.vidyoEntityID, value); } }

        public string VidyoParticipantID { get { return this.vidyoParticipantID; } set { this.Set(ref this.vidyoParticipantID, value); } }

        public string VidyoPortalURL { get { return this.vidyoPortalURL; } set { this.Set(ref this.vidyoPortalURL, value); } }

        public string FirstName { get { return this.firstName; } set { this.Set(ref this.firstName, value); } }

        public string LastName { get { return this.lastName; } set { this.Set(ref this.lastName, value); } }

        public string MiddleName { get { return this.middleName; } set { this.Set(ref this.middleName, value); } }

        public string Address { get { return this.address; } set { this.Set(ref this.address, value); } }

        public string ForeignKey { get { return this.foreignKey; } set { this.Set(ref this.foreignKey, value); } }

        public string CompanyName { get { return this.companyName; } set { this.Set(ref this.companyName, value); } }

        public string GroupId { get { return this.groupId; } set { this.Set(ref this.groupId, value); } }

        public PIMType PIMType { get { return this.pimType; } set { this.Set(ref this.pimType, value); } }

        public ContactType ContactType { get { return this.contactType; } set { this.Set(ref this.contactType, value); } }

        /// <summary>
        /// The name written to the logs: first, middle and last name and the UUID.
        /// </summary>
        [JsonIgnore]
        public string LogName
        {
            // Empty name parts are skipped: first name "X", no middle name, last name "Y" and UUID
            // "u1" give "X Y (u1)".
            get { return string.Join(" ", new[] { this.FirstName, this.MiddleName, this.LastName }.Where(n => !string.IsNullOrEmpty(n))) + " (" + this.UUID + ")"; }
        }

        [JsonIgnore]
        public ThreadSafeObservableCollection<ISearchableAttributes> SearchableAttributes { get { return this.searchableAttributes; } }

        public ThreadSafeObservableCollection<IPhone> Phones { get { return this.phones; } }

        public ThreadSafeObservableCollection<IEmail> Emails { get { return this.emails; } }

        [JsonIgnore]
        public ThreadSafeObservableCollection<IContactPresence> Messengers
        {
            get { return this.messengers; }
            // A null assignment becomes an empty collection, so the other members never see a null
            // messenger list. Dictionary entries that are not in the new collection are then
            // ignored by GetDefaultMessenger.
            set { this.Set(ref this.messengers, value ?? new ThreadSafeObservableCollection<IContactPresence>()); }
        }

        [JsonIgnore]
        public ThreadSafeObservableCollection<IContactGroup> Groups { get { return this.groups; } }

        /// <summary>
        /// The phone set as default, else the first phone flagged IsDefault.
        /// </summary>
        [JsonIgnore]
        public IPhone DefaultPhone
        {
            // Setting null does not clear the default: the getter then falls back to the first
            // phone flagged IsDefault, or returns null.
            get { return this.defaultPhone ?? this.phones.FindFirst(p => p.IsDefault); }
            set { this.Set(ref this.defaultPhone, value); }
        }

        /// <summary>
        /// The e-mail set as default, else the first e-mail flagged IsDefault.
        /// </summary>
        [JsonIgnore]
        public IEmail DefaultEmail
        {
            get { return this.defaultEmail ?? this.emails.FindFirst(e => e.IsDefault); }
            set { this.Set(ref this.defaultEmail, value); }
        }

        [JsonIgnore]
        public IContactCommunicatorPresence CommunicatorPresence
        {
            // Returns null when the provider's default messenger is not an
            // IContactCommunicatorPresence, because of the as cast.
            get { return this.GetDefaultMessenger(PresenceProvider.ElderixRAD) as IContactCommunicatorPresence; }
        }

        [JsonIgnore]
        public IContactPresence OcsPresence { get { return this.GetDefaultMessenger(PresenceProvider.LCS); } }

        [JsonIgnore]
        public IContactPresence MsnPresence { get { return this.GetDefaultMessenger(PresenceProvider.MSN); } }

        /// <summary>
        /// Whether any messenger of the contact is online, as of the last RefreshOnlineState.
        /// </summary>
        [JsonIgnore]
        public bool IsOnline { get { return this.isOnline; } }

        [JsonIgnore]
        public int SubscriptionReferenceCount { get { return this.subscriptionReferenceCount; } }

        /// <summary>
        /// True once every AddSubscriptionReference has been matched by a release.
        /// </summary>
        [JsonIgnore]
        public bool AreAllSubscriptionReferencesReleased { get { return this.subscriptionReferenceCount == 0; } }

        public void AddSubscriptionReference()
        {
            Interlocked.Increment(ref this.subscriptionReferenceCount);
            this.RaisePropertyChanged("SubscriptionReferenceCount");
        }

        /// <summary>
        /// Releases one subscription reference; the count never drops below zero.
        /// </summary>
        public void ReleaseSubscriptionReference()
        {
            int count;
            // A compare-and-swap loop reads the count and stops at zero; otherwise it tries to
            // store count - 1 and retries when another thread changed the count in between.
            // Example: two threads both read 1; one stores 0, the other's exchange fails, and it
            // rereads 0 and returns without raising a change.
            do
            {
                count = this.subscriptionReferenceCount;
                if (count == 0)
                {
                    return;
                }
            }
            while (Interlocked.CompareExchange(ref this.subscriptionReferenceCount, count - 1, count) != count);
            this.RaisePropertyChanged("SubscriptionReferenceCount");
        }

        /// <summary>
        /// The default messenger of the provider: the one set with SetDefaultMessenger while it is
        /// still among the messengers, else the provider's messenger flagged IsDefault, else null.
        /// </summary>
        public IContactPresence GetDefaultMessenger(PresenceProvider presenceProvider)
        {
            IContactPresence presence;
            lock (this.defaultMessengers)
            {
                // The membership check covers a dictionary entry whose messenger was removed or
                // whose collection was replaced; in that case the IsDefault flag decides.
                if (this.defaultMessengers.TryGetValue(presenceProvider, out presence) && this.messengers.Contains(presence))
                {
                    return presence;
                }
            }

            return this.messengers.FindFirst(m => m.PresenceProvider == presenceProvider && m.IsDefault);
        }

        /// <summary>
        /// Makes the messenger the default of its provider. The messenger is looked up among the
        /// contact's messengers (itself, else one of the same provider and login name) and added
        /// when none is found. A null messenger is ignored.
        /// </summary>
        public void SetDefaultMessenger(IContactPresence presenceContact)
        {
            if (presenceContact == null)
            {
                return;
            }

            // The messenger is matched by reference first, then by provider and login name
            // ignoring case. An equivalent messenger already in the list therefore becomes the
            // default instead of a duplicate being added: passing a new object with login "Abc"
            // selects a listed "abc" of the same provider.
            var found = this.messengers.FindFirst(m => m == presenceContact) ??
                        this.messengers.FindFirst(m => m.PresenceProvider == presenceContact.PresenceProvider && string.Equals(m.LoginName, presenceContact.LoginName, StringComparison.OrdinalIgnoreCase));
            if (found == null)
            {
                this.messengers.Add(presenceContact);
            }
            else
            {
                presenceContact = found;
            }

            lock (this.defaultMessengers)
            {
                // Overwrites any earlier default of the same provider, so each provider keeps one
                // entry.
                this.defaultMessengers[presenceContact.PresenceProvider] = presenceContact;
            }

            // The flags are rewritten on every messenger of this provider, so only the chosen one
            // has IsDefault true. Messengers of other providers keep their flags. ForEach works on
            // a snapshot.
            this.messengers.ForEach(m =>
            {
                if (m.PresenceProvider == presenceContact.PresenceProvider)
                {
                    m.IsDefault = m == presenceContact;
                }
            });
            this.RaisePresencesChanged();
        }

        /// <summary>
        /// Gives every provider that has messengers exactly one default: the current default when
        /// it is still a messenger, else the first one flagged IsDefault, else the first one.
        /// Defaults of providers without messengers are dropped.
        /// </summary>
        public void ValidateDefaultMessengers()
        {
            lock (this.defaultMessengers)
            {
                // Clearing first makes the GetDefaultMessenger call below depend on the IsDefault
                // flags alone, and it drops providers that no longer have messengers. Example:
                // with MSN messengers A and B and only B flagged, B is chosen. With neither
                // flagged, A, the first one, is chosen and becomes the only flagged messenger.
                this.defaultMessengers.Clear();
            }

            // Providers are taken from a snapshot, each once, in order of first appearance.
            foreach (var provider in this.messengers.FindAll(m => true).Select(m => m.PresenceProvider).Distinct())
            {
                var current = this.GetDefaultMessenger(provider) ?? this.messengers.FindFirst(m => m.PresenceProvider == provider);
                this.SetDefaultMessenger(current);
            }

            // SetDefaultMessenger already raised the presence changes for each provider; this call
            // also raises them when there are no messengers.
            this.RaisePresencesChanged();
        }

        /// <summary>
        /// Recomputes IsOnline from the messengers and raises its change when it changed.
        /// </summary>
        public void RefreshOnlineState()
        {
            // A contact is online when some messenger has a status other than NoStatus, Offline or
            // AppearOffline; with no messengers it is offline.
            var online = this.messengers.FindFirst(m =>
                m.PresenceStatus != PresenceState.NoStatus &&
                m.PresenceStatus != PresenceState.Offline &&
                m.PresenceStatus != PresenceState.AppearOffline) != null;
            // The name is passed explicitly because CallerMemberName would supply
            // "RefreshOnlineState"; Set raises IsOnline only when the value flips.
            this.Set(ref this.isOnline, online, "IsOnline");
        }

        public bool HasVidyoAccount()
        {
            // Both a non-None account type and a non-empty entity id are needed.
            return this.VidyoAccountType != VidyoAccountType.None && !string.IsNullOrEmpty(this.VidyoEntityID);
        }

        /// <summary>
        /// The path of the local copy of the contact's picture: the picture's file name in the
        /// pictures folder, or null when the contact has no picture.
        /// </summary>
        public string GetLocalImagePath(string contactPicturesPath)
        {
            if (string.IsNullOrEmpty(this.PictureURL) || string.IsNullOrEmpty(contactPicturesPath))
            {
                return null;
            }

            Uri uri;
            // For an absolute URI, the file name comes from its path without the query, so a URL
            // ending in /pics/a.jpg?v=2 gives a.jpg. Any other value is treated as a file path. A
            // value that ends in a separator yields no name and so returns null.
            var fileName = Uri.TryCreate(this.PictureURL, UriKind.Absolute, out uri) ? Path.GetFileName(uri.LocalPath) : Path.GetFileName(this.PictureURL);
            return string.IsNullOrEmpty(fileName) ? null : Path.Combine(contactPicturesPath, fileName);
        }

        /// <summary>
        /// Copies every property of the source (phones, e-mails, messengers and attributes as
        /// copies, groups shared). When the picture changes, the local copy of the old picture
        /// under contactPicturesPath is deleted.
        /// </summary>
        public void CopyPropertiesFrom(IContact source, string contactPicturesPath, bool refreshOnlineState)
        {
            // Copying onto itself is skipped, because the lists below are cleared and then
            // refilled from the source.
            if (source == null || source == this)
            {
                return;
            }

            // The old local picture is deleted before PictureURL is overwritten, because
            // GetLocalImagePath reads this contact's current URL. With a null or empty pictures
            // path, nothing is deleted.
            if (this.PictureURL != source.PictureURL)
            {
                var oldPicture = this.GetLocalImagePath(contactPicturesPath);
                if (oldPicture != null && File.Exists(oldPicture))
                {
                    File.Delete(oldPicture);
                }
            }

            // ID is not among the copied fields.
            this.UUID = source.UUID;
            this.AccountId = source.AccountId;
            this.Friend = source.Friend;
            this.PictureURL = source.PictureURL;
            this.IsFavorite = source.IsFavorite;
            this.ShouldNotifyOnLogin = source.ShouldNotifyOnLogin;
            this.VoiceMailBox = source.VoiceMailBox;
            this.VoiceMailNumber = source.VoiceMailNumber;
            this.PeeringType = source.PeeringType;
            this.IsSubscribedForPresence = source.IsSubscribedForPresence;
            this.HasRequestedPresence = source.HasRequestedPresence;
            this.VidyoAccountType = source.VidyoAccountType;
            this.VidyoEntityID = source.VidyoEntityID;
            this.VidyoParticipantID = source.VidyoParticipantID;
            this.VidyoPortalURL = source.VidyoPortalURL;
            this.FirstName = source.FirstName;
            this.LastName = source.LastName;
            this.MiddleName = source.MiddleName;
            this.Address = source.Address;
            this.ForeignKey = source.ForeignKey;
            this.CompanyName = source.CompanyName;
            this.GroupId = source.GroupId;
            this.PIMType = source.PIMType;
            this.ContactType = source.ContactType;

            // The snapshot keeps the source's order, and the clones are added in the same order,
            // so an index in one list names the matching item in the other.
            var sourcePhones = source.Phones == null ? new List<IPhone>() : source.Phones.FindAll(p => true);
            this.phones.Clear();
            this.phones.AddRange(sourcePhones.Select(p => (IPhone)p.Clone()));
            // Example: source phones [P0, P1] with default P1 give index 1, so this contact's
            // default is the clone at index 1. A default that is not found gives -1 and a null
            // field, which leaves the getter to fall back to the clones' IsDefault flags.
            var phoneIndex = sourcePhones.IndexOf(source.DefaultPhone);
            this.DefaultPhone = phoneIndex < 0 ? null : this.phones[phoneIndex];

            var sourceEmails = source.Emails == null ? new List<IEmail>() : source.Emails.FindAll(e => true);
            this.emails.Clear();
            this.emails.AddRange(sourceEmails.Select(e => (IEmail)e.Clone()));
            var emailIndex = sourceEmails.IndexOf(source.DefaultEmail);
            this.DefaultEmail = emailIndex < 0 ? null : this.emails[emailIndex];

            this.searchableAttributes.Clear();
            if (source.SearchableAttributes != null)
            {
                this.searchableAttributes.AddRange(source.SearchableAttributes.FindAll(a => true).Select(a => (ISearchableAttributes)a.Clone()));
            }

            var sourceMessengers = source.Messengers == null ? new List<IContactPresence>() : source.Messengers.FindAll(m => true);
            // The clones are made from the snapshot before this contact's list is cleared.
            var copies = sourceMessengers.Select(m => (IContactPresence)m.Clone()).ToList();
            this.messengers.Clear();
            this.messengers.AddRange(copies);
            // Old defaults are dropped, so none of them points at a messenger from the previous
            // list.
            lock (this.defaultMessengers)
            {
                this.defaultMessengers.Clear();
            }

            for (var i = 0; i < sourceMessengers.Count; i++)
            {
                // When a source messenger is its provider's default on the source, its clone
                // becomes the default here. SetDefaultMessenger finds the clone by reference, so
                // it does not add it again, and it rewrites the IsDefault flags of the copied
                // messengers.
                if (source.GetDefaultMessenger(sourceMessengers[i].PresenceProvider) == sourceMessengers[i])
                {
                    this.SetDefaultMessenger(copies[i]);
                }
            }

            this.groups.Clear();
            if (source.Groups != null)
            {
                // Groups are added as the same objects, not as clones, so the two contacts share
                // them.
                this.groups.AddRange(source.Groups.FindAll(g => true));
            }

            this.RaisePresencesChanged();
            // The online state is recomputed only on request; otherwise isOnline keeps its earlier
            // value.
            if (refreshOnlineState)
            {
                this.RefreshOnlineState();
            }
        }

        public object Clone()
        {
            // The copy keeps ID but starts with no listeners and a zero subscription count, since
            // neither is copied.
            return new Contact(this);
        }

        /// <summary>
        /// Drops the default messengers and the listeners of the contact.
        /// </summary>
        public void Dispose()
        {
            lock (this.defaultMessengers)
            {
                this.defaultMessengers.Clear();
            }

            // Nulling the event detaches every listener at once; the collections and the
            // subscription count are left as they are.
            this.PropertyChanged = null;
        }

        public override string ToString()
        {
            return this.LogName;
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raised after any change to the messengers or their defaults, because the three presence
        /// properties are derived from them.
        /// </summary>
        private void RaisePresencesChanged()
        {
            this.RaisePropertyChanged("CommunicatorPresence");
            this.RaisePropertyChanged("OcsPresence");
            this.RaisePropertyChanged("MsnPresence");
        }

        private void Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // Uses the type's default equality, so assigning the same value again raises nothing.
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                this.RaisePropertyChanged(propertyName);
            }
        }
    }
}
