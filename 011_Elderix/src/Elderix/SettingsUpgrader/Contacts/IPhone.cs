/*
 * Phone entry model: label, number, dial type and account codes, plus an IPhoneDetail that holds
 * the context, the extension kind and a parameter table.
 */
using System.Collections;
using Elderix.Communicator.Models;

namespace Elderix.SettingsUpgrader.Contacts
{

	public enum ExtensionType { None = 0, Extension = 1, ISDNSubaddress = 2 };
	
	public enum DialType { Phone, SIP, DeskPhone, SoftPhone, VoiceMail };

	public interface IPhone
	{
		string Label { get; set; }
		string Number { get; set; }
		bool Favorite { get; set; }
        ContactType ContactType { get; set; }
		IAccountCode[] AccountCodes { get; set; }
		IPhoneDetail Detail { get; set; }
		DialType DialType { get; set; }
	}

	public interface IPhoneDetail
	{
		string PhoneContext { get; set; }
		ExtensionType ExtType { get; set; }
		string Extension { get; set; }
		/// <summary>
		/// A Hashtable holds untyped keys and values, so readers must cast each entry.
		/// </summary>
		Hashtable Parameters { get; set; }
	}
}
