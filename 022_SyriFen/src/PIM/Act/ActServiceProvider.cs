using System;
using System.Collections;
using System.Globalization;
using System.Threading;

using Act.Framework;
using Act.Framework.Companies;
using Act.Framework.Contacts;
using Contact = Act.Framework.Contacts.Contact;
using Act.Framework.CalendarDelegates;

using Act.Shared.Collections;

using Microsoft.Win32;
using System.IO;
using Elderix.Communicator.Models;
using SyriFen.Utilities;

namespace SyriFen.PIM.Act
{
	/// <summary>
	/// Class to insulate PIM from knowing about Act specifics. This should be the only class
	/// in the library with Act specific usages.
	/// </summary>
	internal class ActServiceProvider : IActServiceProvider
	{
		/// <summary>
		/// Guards the GetObject lookup so only one thread at a time walks the databases through
		/// this provider.
		/// </summary>
		private readonly object sync;

		public ActServiceProvider( )
		{
			this.sync = new object( );
		}

		/// <summary>
		/// A fixed en-US culture for the thread during log on and log off, so the framework
		/// resolves its temp paths under the same culture in every locale.
		/// </summary>
		static readonly CultureInfo ENG_CULTURE = new CultureInfo("en-US", true);

		/// <summary>
		/// Builds the organizer's e-mail from the matching contact record. Yields a name and
		/// address that are both empty when no database holds that key.
		/// </summary>
		static IEmail GetEmail(CalendarDelegateGrantor organizer)
		{
			Database db = null;

			string organizerKeyStr = organizer.Key.ToString();

			// The lookup goes through the shared Act source's databases, not a collection passed
			// in, so organizers are matched in every database the source has open.
			Contact	contact = FindContact( ((IActPIMSource)PIMSources.Act).Databases, organizerKeyStr, ref db );
			string name;
			string email;
			if (contact != null && !Object.Equals(db, null))
			{
				name = contact.FullName;
				email = GetContactValue("TBL_CONTACT.BUSINESS_EMAIL", contact, (ActFramework)db.Framework);
			}
			else
			{
				name = string.Empty;
				email = string.Empty;
			}
			return new Email( name, email );
		}

		/// <see cref="IActServiceProvider.GetObject"/>
		public object GetObject( string id, DatabaseCollection databases )
		{
			Database db = null;
			Contact	contact;
			object  entity;

			using( TimedLock.Lock( this.sync, "GetObject" ) )
			{
				// We don't know if id references a contact or a company, so we have to try each one...
				contact = FindContact( databases, id, ref db );
				if ( contact == null )
					entity = FindCompany( databases, id, ref db );
				else
					entity = contact;

				if ( entity != null && !Object.Equals(db, null) )
				{
					return this.CreateAddressBookItem(null, entity, db.Framework);
				}
				return null;
			}
		}

		/// <summary>
		/// Find contact within Act database collection.
		/// </summary>
		private static Contact FindContact( DatabaseCollection databases, string id, ref Database database )
		{
			// Databases are tried in order and the first one holding the id wins. db is set only
			// on a hit, so callers test it before use.
			foreach ( Database db in databases )
			{
				if ( db.Framework is ActFramework frmwk )
				{
					try
					{
						ContactManager mgr = frmwk.Contacts;
						// new Guid throws on an id that is not a GUID. The catch below turns that
						// into null, and so do lookup failures.
						ContactList list = mgr.GetContactsByID( null, new Guid[]{ new Guid(id) } );
						// A null list ends the search at once, without trying the remaining
						// databases.
						if ( list == null )
							return null;
						if ( list.Count > 0 )
						{
							database = db;
							return list[0];
						}
					}
					catch
					{
						return null;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Find company within Act database collection.
		/// </summary>
		private static Company FindCompany( DatabaseCollection databases, string id, ref Database database )
		{
			foreach ( Database db in databases )
			{
				if ( db.Framework is ActFramework frmwk )
				{
					try
					{
						// Companies are not looked up by ID. Every company in each database is
						// loaded and compared by its string form, so cost grows with the number of
						// companies.
						CompanyList list = frmwk.Companies.GetCompanies( null );
						if ( list == null )
							return null;
						for ( int i = 0; i < list.Count; i++ )
						{
							Company company = list[i];
							// This is an ordinal string compare, so the id must match the Guid's
							// default lower-case "D" form exactly.
							if ( company.ID.ToString() == id )
							{
								database = db;
								return company;
							}
						}
					}
					catch
					{
						return null;
					}
				}
			}
			return null;
		}

		/// <see cref="IActServiceProvider.CreateScheduleItem"/>
		public IScheduleItem CreateScheduleItem( IFolder parent, object activity )
		{
			global::Act.Framework.Activities.Activity act = (global::Act.Framework.Activities.Activity)activity;
			
			string subject = act.EventName;
			string details = Tools.RtfToText(act.Details);
			// Schedule items take their date from the activity's end time, unlike calendar items,
			// which use the start time.
			DateTime start = act.EndTime;
			bool exists = act.ExistsInDB;
			string id = act.ActivityId.ToString();
			var recipients = GetRecipients(act);
			return new ScheduleItem(parent, subject , details,start, exists, id, recipients);			
		}

		/// <see cref="IActServiceProvider.CreateCalendarItem"/>
		public ICalendarItem CreateCalendarItem( IFolder parent, object activity )
		{
			global::Act.Framework.Activities.Activity act = (global::Act.Framework.Activities.Activity)activity;
			
			string subject = act.EventName;
			string details = Tools.RtfToText(act.Details);
			DateTime start = act.StartTime;
			bool exists = act.ExistsInDB;
			string id = act.ActivityId.ToString();
			var recipients = GetRecipients(act);
			var organizer = GetEmail(act.Organizer);
			return new CalendarItem( parent, subject , details,start, exists, id, recipients, organizer);
		}

		/// <see cref="IActServiceProvider.CreateAddressBookItem"/>
		public IAddressBookItem CreateAddressBookItem( IFolder parent, object contact, object framework )
		{
			// Because the source itself will re-discover the Act object and its 
			// framework (which it should not have to do internally) we need to 
			// pass the framework in too quickly without having to make it a class
			// member or passing it around everywhere.
			if (contact is global::Act.Framework.Contacts.Contact)
				return CreateAddressBookItem( parent, (global::Act.Framework.Contacts.Contact)contact, (ActFramework)framework );
			// Anything that is not a Contact is cast to Company, so passing any other type throws
			// InvalidCastException.
			return CreateAddressBookItem( parent, (global::Act.Framework.Companies.Company)contact, (ActFramework)framework );
		}

		/// <see cref="IActServiceProvider.IsLicensed"/>
		public bool IsLicensed( )
		{
			return true;
		}

		/// <see cref="IActServiceProvider.GetActVersion"/>
		public string GetActVersion( )
		{
			using( RegistryKey key = Registry.LocalMachine.OpenSubKey( "SOFTWARE\\ACT\\Install" ) )
			{
				if ( key == null )
					return string.Empty;

				object value = key.GetValue( "InstallPath" );
				if ( value == null )
					return string.Empty;

				string baseLocation = value.ToString();
				if ( baseLocation.Length == 0 )
					return string.Empty;

				// See what this dude is capable of : 10 back to 7
				for ( int i = 10; i > 6; --i )
				{
					string check = String.Concat( "act", i, ".exe" );
					if ( File.Exists( Path.Combine( baseLocation, check ) ) )
						return i.ToString();
				}
			}

			return string.Empty;
		}

		/// <see cref="IActServiceProvider.IsLoggedOn"/>
		public bool IsLoggedOn( object framework )
		{
			ActFramework sessn = (ActFramework)framework;
				
			// This throws InvalidCastException when framework is not an ActFramework.
			return sessn.IsLoggedOn;
		}

		/// <see cref="IActServiceProvider.LogOn(object, string, string, string)"/>
		public void LogOn( object framework, string fileName, string userName, string password )
		{
			//Note: there is a problem deep in the WIN32 api that isn't culture invariant.
			//When Act logs in, the landing screen is done in a worker thread, copying a file to/from the windows temp directory
			//Using French as our example
			//the temporary directory name will be randomly generated: for example <user>\Loca1~1\Temp\~TFAdmiral2
			//the actual software is actually copying the file to/from <user>\Local Settings\Temp\~TFAdmiral2
			//Because of this mismatch, this fails silently, and the Act framework faults when trying to resolve the site to login to.
			//Therefore, we temporarily convert culture and ui culture to English, login to act, and reset after login.
			var preCulture = Thread.CurrentThread.CurrentCulture;
			var preUICulture = Thread.CurrentThread.CurrentUICulture;
			try
			{
				Thread.CurrentThread.CurrentCulture = ENG_CULTURE;
				Thread.CurrentThread.CurrentUICulture = ENG_CULTURE;
				ActFramework sessn = (ActFramework)framework;
				sessn.LogOn( fileName, userName, password );
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = preCulture;
				Thread.CurrentThread.CurrentUICulture = preUICulture;
			}
		}

		/// <see cref="IActServiceProvider.LogOn(object, string, string, string, string)"/>
		public void LogOn( object framework, string userName, string password, string fileName, string hostName )
		{
			// Same culture swap as the other LogOn overload. The finally block restores the
			// caller's cultures even when log on throws.
			var preCulture = Thread.CurrentThread.CurrentCulture;
			var preUICulture = Thread.CurrentThread.CurrentUICulture;
			try
			{
				Thread.CurrentThread.CurrentCulture = ENG_CULTURE;
				Thread.CurrentThread.CurrentUICulture = ENG_CULTURE;
				ActFramework sessn = ( ActFramework )framework;
				sessn.LogOn( userName, password, fileName, hostName );
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = preCulture;
				Thread.CurrentThread.CurrentUICulture = preUICulture;
			}
		}

		/// <see cref="IActServiceProvider.LogOff"/>
		public void LogOff( object framework )
		{
			// Log off runs under the same fixed culture as log on.
			var preCulture = Thread.CurrentThread.CurrentCulture;
			var preUICulture = Thread.CurrentThread.CurrentUICulture;
			try
			{
				Thread.CurrentThread.CurrentCulture = ENG_CULTURE;
				Thread.CurrentThread.CurrentUICulture = ENG_CULTURE;
				ActFramework sessn = (ActFramework)framework;
				sessn.LogOff( );
			}
			finally
			{
				Thread.CurrentThread.CurrentCulture = preCulture;
				Thread.CurrentThread.CurrentUICulture = preUICulture;
			}
		}

		/// <see cref="IActServiceProvider.CreateFramework"/>
		public object CreateFramework( string name )
		{
			return new ActFramework();
		}

		/// <see cref="IActServiceProvider.GetCompanies"/>
		public object[] GetCompanies( object framework )
		{
			// Passing null asks for all companies with no sort criteria. The same holds for
			// GetContacts below.
			CompanyList list = ((ActFramework)framework).Companies.GetCompanies( null );
			var result = new object[list.Count];
			for ( int i = 0; i < list.Count; i++ )
				result[i] = list[i];
			return result;
		}

		/// <see cref="IActServiceProvider.GetContacts"/>
		public object[] GetContacts( object framework )
		{
			ContactList list = ((ActFramework)framework).Contacts.GetContacts( null );

			int count = list.Count;
			var result = new object[count];
			for ( int i = 0; i < count; i++ )
				result[i] = list[i];
			return result;
		}

		/// <see cref="IActServiceProvider.GetActivities"/>
		public object[] GetActivities( object framework )
		{
			// Only the logged-on user's own activities are returned, with all recurring instances
			// included.
			Contact user = ((ActFramework)framework).Contacts.GetMyRecord( );
			global::Act.Framework.Activities.ActivityList list = ((ActFramework)framework).Activities.GetActivitiesForContact(user, global::Act.Framework.Activities.FirstInstanceRestriction.None);

			int count = list.Count;
			var result = new object[count];
			for ( int i = 0; i < count; i++ )
				result[i] = list[i];
			return result;
		}

		/// <see cref="IActServiceProvider.HasContacts"/>
		public bool HasContacts( object company )
		{
			// A company counts as having contacts if any of its direct, linked or static contact
			// lists is non-empty. The checks short-circuit in that order.
			return
				( ( Company )company ).GetContacts( null ).Count != 0 ||
				( ( Company )company ).GetLinkedContacts( null ).Count != 0 ||
				( ( Company )company ).GetStaticContacts( null ).Count != 0;
		}

		/// <see cref="IActServiceProvider.IsScheduleItem"/>
		public bool IsScheduleItem( object act )
		{
			global::Act.Framework.Activities.Activity activity = ( global::Act.Framework.Activities.Activity )act;
			// Type id 2 is taken as the to-do/schedule activity type. All other types are calendar
			// items.
			return activity != null && activity.TypeId == 2;
		}

		/// <see cref="IActServiceProvider.Filter"/>
		public bool Filter( object act, bool isSchedule )
		{
			// Returns true for items to drop. Schedule folders drop non-schedule activities, and
			// calendar folders drop schedule ones.
			if ( isSchedule )
				return ! this.IsScheduleItem( act );
			else
				return this.IsScheduleItem( act );
		}

		static IEmail[] GetRecipients(global::Act.Framework.Activities.ActivityBase activity)
		{
			var recipients = new ArrayList();
			for ( int i = 0; i < activity.ActivityContacts.Count; i++ )
			{
				var contact = activity.ActivityContacts[i];

				recipients.Add( new Email( contact.DisplayName, contact.EmailAddress ) );
			}
			return (IEmail[])recipients.ToArray(typeof(IEmail));
		}

		private static IAddressBookItem CreateAddressBookItem( IFolder parent, Company company, ActFramework frmwk )
		{
			IPhone[] phones = GetCompanyPhones( company, frmwk );
			DateTime date = company.LastModified;
			// Companies carry only a name and phones. Person names, e-mails and presence entries
			// are left empty.
			return  new AddressBookItem( string.Empty, string.Empty, string.Empty, company.Name, company.ID.ToString(), date, phones, new IEmail[0], new IContactPresence[0], parent );
		}

		private static IAddressBookItem CreateAddressBookItem( IFolder parent, Contact contact, ActFramework frmwk )
		{
			IPhone[] phones = GetContactPhones( contact, frmwk );
			IEmail[] emails = GetEmails( contact, frmwk );
			IContactPresence[] messengers = GetMessengers( contact, frmwk );
			string middleName = GetContactValue( "TBL_CONTACT.MIDDLENAME", contact, frmwk );
			DateTime date = contact.LastModified;
			return new AddressBookItem( contact.FirstName, middleName, contact.LastName, contact.Company,contact.ID.ToString(), date, phones, emails, messengers, parent );
		}

		private static IContactPresence[] GetMessengers( Contact contact, ActFramework frmwk )
		{
			var result = new ArrayList();

			string im = GetContactValue( "TBL_CONTACT.INSTANTMSGID", contact, frmwk );
			// GetContactValue never returns null, so a zero length is the only "not set" case.
			if ( im.Length > 0 )
			{
				var presence = new ContactPresence( SyriFen.PIM.BaseClasses.LabelStrings.IMAddress, im, PresenceProvider.Unknown );
				result.Add( presence );
			}

			return result.ToArray( typeof( IContactPresence ) ) as IContactPresence[];
		}

		private static IEmail[] GetEmails( Contact contact, ActFramework frmwk )
		{
			var result = new ArrayList();
			string emailaddress = GetContactValue( "TBL_CONTACT.PERSONAL_EMAIL", contact, frmwk );
			if ( emailaddress != null && emailaddress.Length > 0 )
			{
				result.Add( new Email( PimResources.FindString( "ImportLabelPersonalEmail" ), emailaddress ) );
			}

			emailaddress = GetContactValue( "TBL_CONTACT.BUSINESS_EMAIL", contact, frmwk );
			if ( emailaddress != null && emailaddress.Length > 0 )
			{
				result.Add( new Email( SyriFen.PIM.BaseClasses.LabelStrings.EMail, emailaddress ) );
			}

			return (IEmail[])(result.ToArray(typeof(IEmail)));
		}

		private static IPhone[] GetCompanyPhones( Company company, ActFramework frmwk )
		{
			var result = new ArrayList();
			// CompanyFieldTable maps resource label keys to field names. A phone is added only
			// when its field is non-empty.
			foreach ( DictionaryEntry entry in Constants.CompanyFieldTable )
			{
				string value = (string)entry.Value;
				string phone = GetCompanyValue( value, company, frmwk );
				if ( phone != null && phone.Length > 0 )
				{
					string labelKey = (string)entry.Key;
					string label = PimResources.FindString( labelKey );
					//Add the extension if it exists.
					phone += GetCompanyExtension( value, company, frmwk );
					result.Add( new Phone( label, phone ) );
				}
			}

			return ( IPhone[] )(result.ToArray(typeof(IPhone)));
		}

		/// <summary>
		/// Get the extension number from Act in company level. If the extension value is empty then
		/// return empty. If the extension value is not empty return as "|" + ExtensionValue
		/// </summary>
		/// <param name="value">Phone number</param>
		/// <param name="company">Company</param>
		/// <param name="frmwk">Act Framework</param>
		/// <returns></returns>
		private static string GetCompanyExtension( string value, Company company, ActFramework frmwk )
		{
			string extension = string.Empty;
			if ( value.IndexOf( "_PHONE" ) != -1 )
			{
				// The extension lives in the field with the same name but "_SUFFIX" in place of
				// "_PHONE". Fields without "_PHONE" never get an extension.
				string suffix = value.Replace( "_PHONE", "_SUFFIX" );
				string tmp = GetCompanyValue( suffix, company, frmwk );
				if ( tmp.Length > 0 )
					extension = "|" + tmp;
			}
			return extension;
		}

		private static IPhone[] GetContactPhones( Contact contact, ActFramework frmwk )
		{
			var result = new ArrayList();

			foreach ( DictionaryEntry entry in Constants.ContactFieldTable )
			{
				string value = ( string )entry.Value;
				string phone = GetContactValue( value, contact, frmwk );
				if ( phone != null && phone.Length > 0 )
				{
					string labelKey = (string)entry.Key;
					string label = PimResources.FindString( labelKey );
					// Contact extensions become a separate Phone entry placed right after their
					// number, unlike companies, which join them with "|".
					result.Add( new Phone( label, phone ) );

					string extension = GetContactExtension( value, contact, frmwk );
					if ( !string.IsNullOrEmpty( extension ) )
					{
						string extensionLabel  = PimResources.FindString( "ImportLabelExtension" );
						result.Add( new Phone( extensionLabel, extension ) );
					}
				}
			}

			return ( IPhone[] )(result.ToArray(typeof(IPhone)));
		}

		/// <summary>
		/// Get the extension number from Act in contact level. If the extension value is empty then
		/// return empty, otherwise return the extension value.
		/// </summary>
		/// <param name="value">Phone number</param>
		/// <param name="contact">Contact</param>
		/// <param name="frmwk">Act Framework</param>
		/// <returns></returns>
		private static string GetContactExtension( string value, Contact contact, ActFramework frmwk )
		{
			string extension = string.Empty;
			if ( value.IndexOf( "_PHONE" ) != -1 )
			{
				string suffix = value.Replace( "_PHONE", "_SUFFIX" );
				string tmp = GetContactValue( suffix, contact, frmwk );
				if ( tmp.Length > 0 )
					extension = tmp;
			}
			return extension;
		}

		/// <summary>
		/// Get specific contact value.
		/// </summary>
		/// <param name="lookfor">The name of the value to retrieve.</param>
		/// <param name="contact">The source contact to retrieve the value from.</param>
		/// <param name="sessn">The session used to get the value from.</param>
		/// <returns>Specific contact value.</returns>
		private static string GetContactValue( string lookfor, Contact contact, ActFramework sessn )
		{
			try
			{
				// Fields are looked up by their table-qualified name. An unknown field or a read
				// error gives an empty string, never null.
				ContactFieldDescriptor cfd = sessn.Contacts.GetContactFieldDescriptor( lookfor, true );
				object value = cfd.GetValue(contact);
				if ( value != null )
				{
					return value.ToString();
				}
				return string.Empty;
			}
			catch
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Get specific company value.
		/// </summary>
		/// <param name="lookfor">The name of the value to retrieve.</param>
		/// <param name="company">The source company to retrieve the value from.</param>
		/// <param name="sessn">The session used to get the value from.</param>
		/// <returns>Specific companyvalue.</returns>
		private static string GetCompanyValue( string lookfor, Company company, ActFramework sessn )
		{
			try
			{
				// Mirrors GetContactValue, so callers may test Length without a null check.
				CompanyFieldDescriptor cfd = sessn.Companies.GetCompanyFieldDescriptor( lookfor, true );
				object value = cfd.GetValue(company);
				if ( value == null )
					return string.Empty;
				return value.ToString() ?? string.Empty;
			}
			catch
			{
				return string.Empty;
			}
		}
	}
}
