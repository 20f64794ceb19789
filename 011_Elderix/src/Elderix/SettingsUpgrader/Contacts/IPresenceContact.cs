/*
 * Presence data for one messenger entry of a contact: login and display names, a label, a favorite
 * flag, a provider and the current status.
 */
using Elderix.Communicator.Models;

namespace Elderix.SettingsUpgrader.Contacts
{

	/// <summary>
	/// Unknown is fixed at -1, so the other providers count up from 0. Status values get implicit
	/// numbers starting at 0, in the listed order.
	/// </summary>
	public enum PresenceProvider { Unknown = -1, MSN, LCS, ElderixRAD, Collaboration, SIP, FederatedContact };
	public enum PresenceStatus { away, busy, idle, nostatus, offline, online, appearoffline };

    public interface IPresenceContact
    {
        /// <summary>
        /// This should not be used. Use Presence component from Core!
        /// </summary>
        [System.Obsolete("This should not be used. Use Presence component from Core!")]
        bool IsSelf { get; }

        string LoginName { get;  set; }
        string DisplayName { get;  set; }
        bool Favorite { get;  set; }
        string Label { get;  set; }
        PresenceProvider PresenceProvider { get;  set; }
        PresenceStatus PresenceStatus { get;  set; }
        ContactType ContactType { get;  set; }
    }
}
