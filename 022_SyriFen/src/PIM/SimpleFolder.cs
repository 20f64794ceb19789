/*
 * An in-memory IFolder whose id, name, type, scope and parent are plain settable values. It holds
 * mutable lists of child folders and items, and it always reports that it exists and is available.
 */
namespace SyriFen.PIM
{
	using System.Collections;
	using System.Collections.Generic;
	using SyriFen.PIM.BaseClasses;

	public class SimpleFolder : IFolder
	{
		private string id = string.Empty;
		private string name = string.Empty;
		private FolderScope scope;
		private FolderType type;

		private readonly List<IItem> items = new List<IItem>();
		private readonly IList<IFolder> folders = new List<IFolder>();

		public string ID
		{
			get { return this.id; }
			set { this.id = value; }
		}

		public bool Exists
		{
			get { return true; }
		}

		public bool Available
		{
			get { return true; }
		}

		public string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}

		public IFolder Parent
		{
			get;
			set;
		}

		public FolderType FolderType
		{
			get { return this.type; }
			set { this.type = value; }
		}

		public IList<IFolder> Folders
		{
			get { return this.folders; }
		}

		/// <summary>
		/// The explicit interface members expose the same list instances as the public Folders and
		/// Items properties.
		/// </summary>
		IEnumerable<IFolder> IFolder.Folders
		{
			get { return this.folders; }
		}

		public ICollection<IItem> Items
		{
			get { return this.items; }
		}

		IEnumerable<IItem> IFolder.Items
		{
			get { return this.items; }
		}

		public FolderScope FolderScope
		{
			get { return this.scope; }
			set { this.scope = value; }
		}

		public IEnumerable FindItems(ItemFilter filter)
		{
			return CommonTools.GetEnumeration(this, filter);
		}

		public bool Leaf
		{
			// True exactly when no child folders have been added. Items are not considered.
			get { return this.folders.Count <= 0; }
		}

		public virtual bool HasItems
		{
			// This base version returns false whatever Items holds. It is virtual, so a subclass
			// can supply its own answer.
			get { return false; }
		}
	}
}
