using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

using SyriFen.PIM;
using SyriFen.PIM.BaseClasses;
using Elderix.Communicator.Models;

namespace SyriFen.PIM.Act
{
	/// <summary>
	/// Implementation of an AddressBook item for Act! databases.
	/// </summary>
	internal class AddressBookItem : BaseAddressBookItem
	{
		private readonly IFolder parent;

		/// <summary>
		/// Construct an AddressBookItem.
		/// </summary>
		public AddressBookItem( )
		{
			this.PIMType = PIMType.Act;
		}
		
		/// <summary>
		/// Construct an AddressBookItem.
		/// </summary>
		public AddressBookItem( string fname, string mname, string lname, string company, string id, DateTime lastModified, IEnumerable<IPhone> phones, IEnumerable<IEmail> emails, IEnumerable<IContactPresence> messengers, IFolder folder )
			: this( )
		{
			this.FirstName = fname ?? string.Empty;
			// Middle and company names are kept as given and may be null, while first and last
			// names default to empty.
			this.MiddleName = mname;
			this.LastName = lname ?? string.Empty;
			this.CompanyName = company;
			// The id is prefixed with the "act" source tag. Display strips it again using
			// Tools.IDPrefixLength.
			this.ID = PIMID.BuildID( "act", id );
			this.LastModificationTime = lastModified;

			this.Emails.AddRange( emails );
			this.Phones.AddRange( phones );
			this.Messengers.AddRange( messengers );
			this.parent = folder;
		}
		
		/// <summary>
		/// Create an AddressBookItem.
		/// </summary>
		public AddressBookItem( XmlNode node ) : this( )
		{
			Phone business = null;
			Phone fax = null;
			Phone mobile = null;
			Phone tollfree = null;

			// We know this is and Act! AddressBookItem here
			foreach ( XmlNode child in node.ChildNodes )
			{
				string name = child.Name;
				string value = child.InnerText;

				switch( name )
				{
					case "companyname":
					{
						this.CompanyName = value;
						break;
					}
					case "id":
					{
						this.ID = PIMID.BuildID( "act", value );
						break;
					}
					case "firstname":
					{
						this.FirstName = value;
						break;
					}
					case "middlename":
					{
						this.MiddleName = value;
						break;
					}
					case "lastname":
					{
						this.LastName = value;
						break;
					}
					case "lastmodified": 
					{
						// DateTime.Parse uses the current culture, so text written under another
						// culture may fail or parse differently.
						this.LastModificationTime = DateTime.Parse( value );
						break;
					}
					case "email":
					{
						// Empty elements are skipped, so an item never holds blank e-mails or
						// phones.
						if ( value.Length > 0 )
							this.Emails.Add( new Email( LabelStrings.EMail, value ) );
						break;
					}
					case "phone":
					{
						// A repeated element overwrites the earlier value, so at most one phone of
						// each kind is kept.
						if ( value.Length > 0 )
							business = new Phone( LabelStrings.BusinessPhone, value );
						break;
					}
					case "fax":
					{
						if ( value.Length > 0 )
							fax = new Phone( LabelStrings.BusinessFax, value );
						break;
					}
					case "mobilephone":
					{
						if ( value.Length > 0 )
							mobile = new Phone( LabelStrings.MobilePhone, value );
						break;
					}
					case "tollfreephone":
					{
						if ( value.Length > 0 )
							tollfree = new Phone( LabelStrings.TollFreePhone, value );
						break;
					}
				}
			}
			
			List<IPhone> list = new List<IPhone>();
			//Ensure the order shown
			if ( business != null ) list.Add( business );	
			if ( mobile != null ) list.Add( mobile );
			if ( fax != null ) list.Add( fax );	
			if ( tollfree != null ) list.Add( tollfree );
			this.Phones.AddRange(list.ToArray());
		}

		/// <summary>
		/// Always returns true
		/// </summary>
		public override bool CanDisplay
		{
			get { return true; }
		}

		/// <summary>
		/// Always returns false
		/// </summary>
		public override bool Deleted
		{
			get { return false; }
		}

		/// <summary>
		/// Last modification time.
		/// </summary>
		public override DateTime LastModificationTime { get; set; }

		/// <summary>
		/// Display the item in Act! if possible.
		/// ActArtefact makes no difference between activities, schedule activites and addressbook items.
		/// </summary>
		/// <returns>Next version:
		///	<list>
		///	<item>true if sucesfull.</item>
		///	<item>false if not sucessfull.</item>
		///	</list>
		/// </returns>
		/// <version version="6.8">
		///	<list type="table" >
		///	<listheader><term>Version</term><description>Description</description></listheader>
		///	<item><term>ActiveView</term><description>Display parent</description>
		///	<item><term>Web</term><description>Display item</description></item>
		///	</list>
		/// </version>
		public override bool Display( )
		{
			// First try and get the activity id from the id since this now also contains
			// the database name
			string idValue = this.ID.Substring( Tools.IDPrefixLength );
			// An id holding only the prefix has nothing to show, so Act is not launched.
			if ( idValue.Length > 0 )
			{
				Tools.LaunchAct( );
				Tools.ShowItem( 0, idValue );
				return true;
			}

			return false;
		}

		/// <see cref="IItem.Exists"/>
		public override bool Exists { get { return true; } }

		/// <summary>
		///	Parent folder
		/// </summary>
		public override IFolder Folder { get { return this.parent; } }
	}
}
