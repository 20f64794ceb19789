using System.ComponentModel;
using System;
using Elderix.Communicator.Collections;

namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Represents a basic interface for a contact.
    /// </summary>
    public interface IContact : IContactGroupMember, ICloneable, INotifyPropertyChanged, IContactInfo, IDisposable
    {
        /// <summary>
        /// Gets or sets the UUID.
        /// </summary>
        /// <value>
        /// The UUID.
        /// </value>
        string UUID { get; set; }

        /// <summary>
        /// A contact combines group membership, contact details and presence, and it is disposable,
        /// so holders should dispose of it when done. Presence subscriptions are reference counted
        /// through the add and release methods.
        /// </summary>
        int AccountId { get; set; }

        bool Friend { get; set; }

        /// <summary>
        /// Gets or sets the url that will point to this contact's picture.
        /// </summary>
        /// <value>
        /// The contact's picture url.
        /// </value>
        string PictureURL { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this contact is marked as a favorite.
        /// </summary>
        /// <value>
        /// <c>true</c> if this contact is marked as a favorite; otherwise, <c>false</c>.
        /// </value>
        bool IsFavorite { get; set; }

        bool ShouldNotifyOnLogin { get; set; }

        /// <summary>
        /// Gets or sets the voice mail box.
        /// </summary>
        /// <value>
        /// The voice mail box.
        /// </value>
        string VoiceMailBox { get; set; }

        /// <summary>
        /// Gets or sets the voice mail number.
        /// </summary>
        /// <value>
        /// The voice mail number.
        /// </value>
        string VoiceMailNumber { get; set; }

        /// <summary>
        /// Gets the communicator presence.
        /// </summary>
        /// <value>
        /// The communicator presence.
        /// </value>
        IContactCommunicatorPresence CommunicatorPresence { get; }

        /// <summary>
        /// Gets the OCS presence.
        /// </summary>
        /// <value>
        /// The OCS presence.
        /// </value>
        IContactPresence OcsPresence { get; }

        /// <summary>
        /// Gets the MSN presence.
        /// </summary>
        /// <value>
        /// The MSN presence.
        /// </value>
        IContactPresence MsnPresence { get; }

        /// <summary>
        /// Gets or sets the type of peering for the instantiated client.
        /// </summary>
        /// <value>
        /// The type of peering.
        /// </value>
        PeeringType PeeringType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is subscribed for presence.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is subscribed for presence; otherwise, <c>false</c>.
        /// </value>
        bool IsSubscribedForPresence { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance presence has been requested.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is requested; otherwise, <c>false</c>.
        /// </value>
        bool HasRequestedPresence { get; set; }

        /// <summary>
        /// Gets a value indicating whether [all subscription references are released].
        /// </summary>
        /// <value>
        /// <c>true</c> if [all subscription references are released]; otherwise, <c>false</c>.
        /// </value>
        bool AreAllSubscriptionReferencesReleased { get; }

        /// <summary>
        /// Gets the list of groups this contact belongs to.
        /// </summary>
        /// <value>
        /// The groups.
        /// </value>
        ThreadSafeObservableCollection<IContactGroup> Groups { get; }

        /// <summary>
        /// Gets a value indicating whether this <see cref="IContact"/> is connected.
        /// </summary>
        /// <value>
        ///   <c>true</c> if connected; otherwise, <c>false</c>.
        /// </value>
        bool IsOnline { get; }

        /// <summary>
        /// Gets the subscription reference count.
        /// </summary>
        /// <value>
        /// The subscription reference count.
        /// </value>
        int SubscriptionReferenceCount { get; }

        /// <summary>
        /// Vidyo identity of the contact; HasVidyoAccount reports whether such an account is
        /// present.
        /// </summary>
        VidyoAccountType VidyoAccountType { get; set; }

        string VidyoEntityID { get; set; }

        string VidyoParticipantID { get; set; }

        string VidyoPortalURL { get; set; }

        /// <summary>
        /// Adds the subscription reference.
        /// </summary>
        void AddSubscriptionReference();

        /// <summary>
        /// Copies the properties from the passed contact to the current one.
        /// </summary>
        /// <param name="source">The contact to copy properties from.</param>
        /// <param name="contactPicturesPath">Local contact pictures path</param>
        /// <param name="refreshOnlineState">if set to <c>true</c> the online state is refreshed.</param>
        void CopyPropertiesFrom(IContact source, string contactPicturesPath, bool refreshOnlineState);

        /// <summary>
        /// Gets the default messenger for the passed provider.
        /// </summary>
        /// <param name="presenceProvider">The presence provider whose presence contact we're getting.</param>
        /// <returns>The default presence contact for the provider</returns>
        IContactPresence GetDefaultMessenger(PresenceProvider presenceProvider);

        /// <summary>
        /// Gets the path to local copy of the contact's picture file.
        /// </summary>
        /// <param name="contactPicturesPath">Local contact pictures path</param>
        /// <returns>The part example to the local copy of the contact's picture file.</returns>
        string GetLocalImagePath(string contactPicturesPath);

        /// <summary>
        /// Refreshes the online state.
        /// </summary>
        void RefreshOnlineState();

        /// <summary>
        /// Releases the subscription reference.
        /// </summary>
        void ReleaseSubscriptionReference();

        /// <summary>
        /// Sets the default messenger based on the passed in value.
        /// </summary>
        /// <param name="presenceContact">The presence contact which will be used to find and set the correct presence provider as the default messenger.</param>
        void SetDefaultMessenger(IContactPresence presenceContact);

        /// <summary>
        /// Validates the default messengers.
        /// </summary>
        void ValidateDefaultMessengers();

        /// <summary>
        /// Determines whether this instance has vidyo account.
        /// </summary>
        /// <returns> True or false </returns>
        bool HasVidyoAccount();
    }
}
