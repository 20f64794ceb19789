/*
 * Walks an Act framework's contacts and then its companies, building an address book item from
 * each through the service provider. Both lists are fetched once in the constructor, so Reset only
 * rewinds the two indexes and never re-reads the database. MoveNext stores the next item in
 * currentItem; Current throws while it is null, before the first MoveNext or after the end.
 * Companies that have any contacts are skipped.
 */
using System.Collections;
using System.Collections.Generic;

namespace SyriFen.PIM.Act
{
	/// <summary>
	/// Address book item enumerator.
	/// </summary>
	internal class AddressBookItemEnumerator : IEnumerator<IItem>
	{
		private readonly IFolder parent;
		private IItem currentItem;

		private readonly object[] contacts;
		private int contactIndex;
		private readonly int contactCount;

		private readonly object[] companies;
		private int companyIndex;
		private readonly int companyCount;
		private readonly object framework;
		private readonly IActServiceProvider service;

		public AddressBookItemEnumerator(IFolder parent, object frmwk, IActServiceProvider svc)
		{
			this.service = svc;
			this.parent = parent;
			this.framework = frmwk;
			this.contacts = this.service.GetContacts( frmwk );
			this.contactCount = this.contacts.Length;
			this.contactIndex = -1;
			this.companies = this.service.GetCompanies( frmwk );
			this.companyCount = this.companies.Length;
			this.companyIndex = -1;
		}

		public void Reset()
		{
			// Reset indexes and current item
			this.contactIndex = -1;
			this.companyIndex = -1;
			this.currentItem = null;
		}

		object IEnumerator.Current
		{
		    get { return this.Current; }
		}

		public IItem Current
		{
			get
			{
				if ( this.currentItem != null )
					return this.currentItem;

				throw new System.InvalidOperationException();
			}
		}

		public bool MoveNext( )
		{
			// A null result ends the enumeration, once all contacts are used and no later company
			// lacks contacts.
			this.currentItem = this.GetNextItem();
			return this.currentItem != null;
		}

		private IItem GetNextItem( )
		{
			if ( this.contactIndex < this.contactCount-1 )
			{
				this.contactIndex++;
				object contact = this.contacts[this.contactIndex];

				return this.service.CreateAddressBookItem( this.parent, contact, this.framework );
			}
			if ( this.companyIndex < this.companyCount-1 )
			{
				object company = this.GetNextCompany( );
				if ( company != null )
					return this.service.CreateAddressBookItem( this.parent, company, this.framework );
			}
			return null;
		}

		private object GetNextCompany( )
		{
			// The caller's bound check keeps this index valid. Example: three companies, only
			// index 2 without contacts, starting at -1: indexes 0 and 1 are passed over and 2 is
			// returned; if all have contacts the index ends at 3 and later calls return null.
			this.companyIndex++;
			bool found = false;
			object company = this.companies[this.companyIndex];
			
			while ( this.companyIndex < this.companyCount && !found )
			{
				company = this.companies[this.companyIndex];
				if ( !this.service.HasContacts( company ) )
				{
					found = true;
				}
				else
				{
					this.companyIndex++;
				}
			}
			
			if ( !found )
				return null;
			return company;
		}

		public void Dispose()
		{
		}
	}
}
