/*
 * Acts as the fixed top-level "Calendars" folder that holds the calendar folders added to it. It
 * has no items of its own and counts as a leaf only while no child folder has been added.
 */
using System.Collections.Generic;
using System.Linq;
using Elderix.Communicator.Models;
using SyriFen.PIM.BaseClasses;

namespace SyriFen.PIM.LotusNotes
{
	class CalendarRootFolder : BaseFolder
	{
		private readonly IFolder parent;
		private readonly string name;
		private readonly List<IFolder> folders;

		public CalendarRootFolder(IFolder parent)
		{
			this.parent = parent;
			this.name = Constants.Calendars;
			ID = PIMID.BuildID(Constants.SourceName, Constants.Calendars);
			folders = new List<IFolder>();
		}

		public override bool Available
		{
			get
			{
				return true;
			}
		}

		public override bool Exists
		{
			get
			{
				return true;
			}
		}

		public override IEnumerable<IFolder> Folders
		{
			get
			{
				// The list is returned directly, not copied, so later AddFolder calls are visible
				// through it.
				return folders;
			}
		}

		public override FolderScope FolderScope
		{
			get
			{
				return FolderScope.Global;
			}
		}

		public override FolderType FolderType
		{
			get
			{
				return FolderType.Calendar;
			}
		}

		public override IEnumerable<IItem> Items
		{
			get
			{
				return Enumerable.Empty<IItem>();
			}
		}

		public override bool Leaf
		{
			get
			{
				return folders.Count == 0;
			}
		}

		public override string Name
		{
			get
			{
				return name;
			}
		}

		public override IFolder Parent
		{
			get
			{
				return parent;
			}
		}

		internal void AddFolder(IFolder folder)
		{
			// No duplicate check is made, so a folder added twice appears twice.
			folders.Add(folder);
		}
	}
}
