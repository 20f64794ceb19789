using System;
using System.Collections;
using System.Collections.Generic;

namespace SyriFen.PIM.Act
{
	/// <summary>
	/// Implements ICollection<AddressBookItem> based on an object (company or contact). 
	/// Internally this is an ArrayList with objects added as AddressBookItem
	/// </summary>
	/// <version version="5.5">
	///	<list type="table" >
	///	<listheader><term>Version</term><description>Description</description></listheader>
	///	<item><term>ActiveView</term><description>NotImplemented</description>
	///	<item><term>Web</term><description>Contacts / Companies</description></item>
	///	</list>
	/// </version>
	internal class AddressBookItemCollection : ICollection<IItem>
	{
		private readonly object syncRoot;
		private readonly IFolder parent;
		/// <summary>
		/// Not used for sizing; Count enumerates the items to obtain their number.
		/// </summary>
		private readonly int count;
		private readonly object framework;
		private readonly IActServiceProvider service;

		internal AddressBookItemCollection( IFolder parent, object frmwk, IActServiceProvider svc )
		{
			this.service = svc;
			this.parent = parent;
			this.syncRoot = new object( );
			this.framework = frmwk;
			this.count = 0;
		}
		
		/// <summary>
		/// Copy the collection to an array of AddressBookItems.
		/// </summary>
		public void CopyTo( AddressBookItem[] array, int index )
		{
			this.CopyTo( (Array)array, index );
		}
		
		/// <summary>
		/// Always false.
		/// </summary>
		public bool IsSynchronized
		{
			get { return false; }
		}

		public void Add(IItem item)
		{
			throw new NotSupportedException();
		}

		public void Clear()
		{
			throw new NotSupportedException();
		}

		public bool Contains(IItem item)
		{
			throw new NotSupportedException();
		}

		public void CopyTo(IItem[] array, int arrayIndex)
		{
			this.CopyTo( (Array)array, arrayIndex );
		}

		public bool Remove(IItem item)
		{
			throw new NotSupportedException();
		}

		public int Count
		{
			get
			{
				int n = 0;
				foreach ( IItem item in this )
					n++;
				return n;
			}
		}

		public bool IsReadOnly
		{
			get { throw new NotSupportedException(); }
		}

		public void  CopyTo( Array array, int index )
		{
			// A null array or negative index copies nothing. Copying past the array end throws
			// from SetValue.
			if (array != null && index >= 0)
			{
				int tmpIndex = index;
				foreach ( IItem item in this )
					array.SetValue( item, tmpIndex++ );
			}
		}

		/// <see cref="System.Collections.ICollection.SyncRoot"/>
		public object SyncRoot
		{
			get { return this.syncRoot; }
		}
		
		/// <see cref="System.Collections.IEnumerable.GetEnumerator"/>
		public IEnumerator<IItem> GetEnumerator( )
		{
			return new AddressBookItemEnumerator( this.parent, this.framework, this.service );
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
		    return this.GetEnumerator();
		}
	}
}
