/*
 * Contact data model. IContact gathers one contact's names, phones, emails, presence entries,
 * picture and flags, tagged with a PIMType and a PeeringType. SortingPrecedence lists the fields
 * that IContactFilter may sort by.
 */
using System.Windows.Media.Imaging;
using Elderix.Communicator.Models;

namespace Elderix.SettingsUpgrader.Contacts
{
	/// <summary>
	/// The values are explicit and jump from 4 to 256, so any stored or compared integer depends on
	/// these exact numbers.
	/// </summary>
	public enum PIMType
	{
		Unspecified = 0,
		Outlook = 1,
		Act = 2,
		GoldMine = 3,
		LotusNotes = 4,
		CorporateProvider = 256,
		ActiveDirectory = 257,
		LDAP = 258,
		Elderix3300 = 259,
		WAB = 260
	}

    public interface IContact
    {
        int ID { get; set; }
        string UUID { get; set; }
        PIMType PIMType { get; set; }
        ContactType ContactType { get; set; }
        string FirstName { get; set; }
        string LastName { get; set; }
        string MiddleName { get; set; }
        string Address { get; set; }
        string ForeignKey { get; set; }
        string CompanyName { get; set; }
        /// <summary>
        /// Phones, Emails and the two default members are typed object, so nothing here checks
        /// their element type and callers must cast.
        /// </summary>
        object[] Phones { get; set; }
        object[] Emails { get; set; }
        IPresenceContact[] Messengers { get; set; }
        object DefaultPhone { get; set; }
        object DefaultEmail { get; set; }
        int AccountId { get; set; }
        bool Friend { get; set; }
        string PictureURL { get; set; }
        BitmapImage PictureSource { get; set; }
        bool Favorite { get; set; }
        bool LoginScreenPop { get; set; }
        byte[] Icon { get; set; }
        string VoiceMailBox { get; set; }
        string VoiceMailNumber { get; set; }
        PeeringType PeeringType { get; set; }
        bool IsSubscribedForPresence { get; set; }
        bool HasRequestedForPresence { get; set; }
    }

	public enum SortingPrecedence
	{
		LastName
	}
}
