/*
 * Wraps a list of e-mail entries as a read-only collection that forwards every member to the list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Elderix.Communicator.Models;

namespace SyriFen.PIM
{
	/// <summary>
	/// A collection of e-mail addresses.
	/// </summary>
	public class EmailCollection : ICollection, IEnumerable
	{
		/// <summary>
		/// Holds the caller's list as given, with no copy and no null check.
		/// </summary>
		private readonly IList Emails;

		public EmailCollection(IList emails)
		{
			Emails = emails;
		}

		public void CopyTo(IEmail[] array,int index)
		{
			Emails.CopyTo(array,index);
		}

		public IEmail this[int index]
		{
			get
			{
				// Elements that are not IEmail throw InvalidCastException here.
				return (IEmail)Emails[index];
			}
		}

		public bool IsSynchronized
		{
			get { return Emails.IsSynchronized; }
		}

		public int Count
		{
			get
			{
				return Emails.Count;
			}
		}

		public void CopyTo(Array array, int index)
		{
			Emails.CopyTo(array, index);
		}

		public object SyncRoot
		{
			get
			{
				return Emails.SyncRoot;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return Emails.GetEnumerator();
		}
	}
}
