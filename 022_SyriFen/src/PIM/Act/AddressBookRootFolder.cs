using System.Collections.Generic;
using System.Linq;
using SyriFen.PIM.BaseClasses;

namespace SyriFen.PIM.Act
{
	/// <summary>
	/// Inherits BaseFolder: this is the root AddressBook folder that parents all AddressBook
	/// related folders. In the case of Act! a folder is created for each unique
	/// database because they may represent different users.
	/// </summary>
	/// <seealso cref="SyriFen.PIM.SourceRoot"/>
	/// <seealso cref="AddressBookItemFolder"/>
	/// <version version="6.8">
	///	<list type="table" >
	///	<listheader><term>Version</term><description>Description</description></listheader>
	///	<item><term>ActiveView</term><description>NotImplemented</description>
	///	<item><term>Web</term><description>Contacts / Companies</description></item>
	///	</list>
	/// </version>
	internal class AddressBookRootFolder : BaseFolder
	{
		// Since the data is in a database and we descend from
		// SourceRoot (which doesn't support the idea of potentially having
		// multiple database) we need to maintain a list of subfolders.
		private readonly IList<IFolder> folders;
		/// <summary>
		/// The parent must be a SimpleFolder. The constructor registers this folder with it, and
		/// any other type throws InvalidCastException.
		/// </summary>
		private readonly IFolder parent;

		/// <summary>
		/// Constructs an AddressBook item folder for each database.
		/// </summary>
		/// <param name="databases">Source databases.</param>
		public AddressBookRootFolder( DatabaseCollection databases, IFolder parent, IActServiceProvider svc )
		{
			this.folders = new List<IFolder>();
			this.parent = parent;
			((SimpleFolder)this.parent).Folders.Add(this);
			
			// Builds the id "AddressBooks" with the act prefix, and that id matches the Name
			// below.
			this.ID = PIMID.BuildID( "act", "AddressBook" + 's' );
			
			// Build this once in the constructor, so it will be updated only after each Refresh
			foreach ( Database db in databases )
			{
				try
				{
					if ( !db.IsLoggedOn )
						db.Logon();
					AddressBookItemFolder folder = new AddressBookItemFolder( db, this, svc );
					this.folders.Add( folder );
				}
				catch (System.Exception)
				{
					// Any failure, not only a bad password, is reported as an invalid password.
					// The first failing database stops construction, and none of the later ones
					// are added.
					throw new GeneralFailureException( "Invalid password for database" + ' ' + db.Name );
				}
			}
		}
		
		/// <see cref="SyriFen.PIM.IFolder.Name"/>
		public override string Name { get { return "AddressBook" + 's'; } }	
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
		public override IEnumerable<IFolder> Folders { get { return this.folders; } }		
		/// <see cref="SyriFen.PIM.IFolder.Items"/>
		public override IEnumerable<IItem> Items { get { return Enumerable.Empty<IItem>(); } }		
		/// <see cref="SyriFen.PIM.IFolder.Leaf"/>
		public override bool Leaf { get { return false; } }		
		/// <see cref="SyriFen.PIM.IFolder.HasItems"/>
		public override bool HasItems { get { return false; } }	
	}
}
