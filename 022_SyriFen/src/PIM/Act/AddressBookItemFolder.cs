using System.Collections.Generic;
using System.Linq;
using SyriFen.PIM.BaseClasses;

namespace SyriFen.PIM.Act
{
	/// <summary>
	/// Inherits BaseFolder: Creates an AddressBook folder for a database
	/// <seealso cref="SyriFen.PIM.SourceRoot"/>
	/// <seealso cref="AddressBookRootFolder"/>
	/// </summary>
	/// <version version="6.8">
	///	<list type="table" >
	///	<listheader><term>Version</term><description>Description</description></listheader>
	///	<item><term>ActiveView</term><description>NotImplemented</description>
	///	<item><term>Web</term><description>Contacts / Companies</description></item>
	///	</list>
	/// </version>
	internal class AddressBookItemFolder : BaseFolder
	{
		// Source
		private readonly object framework;

		// items
		private readonly AddressBookItemCollection col;
		private readonly IFolder parent;
		private readonly string name;

		/// <summary>
		/// Create a folder of the DB
		/// </summary>
		public AddressBookItemFolder( Database db, IFolder parent, IActServiceProvider svc )
		{
			this.parent = parent; 
			// The folder keeps the database's framework, which must already be logged on before
			// its items are enumerated.
			this.framework = db.Framework;
			// The id joins the database name and "AddressBook", so two databases with the same
			// name would get the same folder id.
			this.ID = PIMID.BuildID( "act", db.Name + ' ' + "AddressBook" );
			// The folder passes itself as parent, so every item reports this folder.
			this.col = new AddressBookItemCollection( this, this.framework, svc );
			this.name = db.Name;
		}

		/// <see cref="SyriFen.PIM.IFolder.Name"/>
		public override string Name { get { return this.name + ' ' + "AddressBook"; } }	
		/// <see cref="SyriFen.PIM.IFolder.Exists"/>
		public override bool Exists { get { return true; } }	
		/// <see cref="SyriFen.PIM.IFolder.Available"/>
		public override bool Available { get { return true; } }	
		/// <see cref="SyriFen.PIM.IFolder.Parent"/>
		public override IFolder Parent { get { return this.parent; } }	
		/// <see cref="SyriFen.PIM.IFolder.FolderType"/>
		public override FolderType FolderType { get { return FolderType.AddressBook; } }	
		/// <see cref="SyriFen.PIM.IFolder.FolderScope"/>
		public override FolderScope FolderScope { get { return FolderScope.Personal; } }
		/// <see cref="SyriFen.PIM.IFolder.Folders"/>
		public override IEnumerable<IFolder> Folders { get { return Enumerable.Empty<IFolder>(); } }		
		/// <see cref="SyriFen.PIM.IFolder.Items"/>
		public override IEnumerable<IItem> Items { get { return this.col; } }		
		/// <see cref="SyriFen.PIM.IFolder.Leaf"/>
		public override bool Leaf { get { return true; } }		
		/// <see cref="SyriFen.PIM.IFolder.HasItems"/>
		public override bool HasItems { get { return true; } }	
	}
}
