/*
 * Implements a Hashtable-backed collection keyed by GetKey, which subclasses override to key
 * elements by name. Enumeration and CopyTo yield the stored elements, not the keys. Add keeps the
 * first element under a key, while Remove and Has match only the very same stored instance. Add
 * and Remove lock the table's SyncRoot, but Clear, Has and enumeration do not.
 */
using System;
using System.Collections;
using SyriFen.Utilities;

namespace SyriFen.PIM
{
	internal class Set : ISet
	{
		readonly IDictionary hash = new Hashtable();
		
		protected virtual object GetKey(object element)
		{
			return element;
		}
		
		public void Add(object element)
		{
			if (element == null)
				throw new ArgumentException("element");
			
			// For example, with a Name key, adding two sources both named "A" keeps only the first
			// one.
			object key = GetKey(element);
			using (TimedLock.Lock(hash.SyncRoot, "Add"))
				if (hash[key] == null)
					hash.Add(key, element);
		}
		
		public void Remove(object element)
		{
			if (element == null)
				throw new ArgumentException("element");
			
			object key = GetKey(element);
			using (TimedLock.Lock(hash.SyncRoot, "Remove"))
				if (hash[key] == element)
					hash.Remove(key);
		}

		public void Clear()
		{
			hash.Clear();
		}

		public bool Has(object element)
		{
			if (element == null)
				throw new ArgumentException("element");
			
			return hash[GetKey(element)] == element;
		}
		
		/// <summary>
		/// Looks up by key rather than by element, and returns null when the key is missing.
		/// </summary>
		public object this[object key] { get { return hash[key]; } }
		
		#region ICollection Members

		public bool IsSynchronized
		{
			get { return hash.IsSynchronized; }
		}

		public int Count
		{
			get { return hash.Count; }
		}

		public void CopyTo(System.Array array, int index)
		{
			hash.Values.CopyTo(array, index);
		}

		public object SyncRoot
		{
			get { return hash.SyncRoot; }
		}

		#endregion

		#region IEnumerable Members

		public IEnumerator GetEnumerator()
		{
			return hash.Values.GetEnumerator();
		}

		#endregion
	}
}
