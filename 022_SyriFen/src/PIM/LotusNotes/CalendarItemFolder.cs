/*
 * Presents one Notes database as a personal, leaf calendar folder named after the database title,
 * whose items come from a CalendarItemCollection over that database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Domino;
using Common.Logging;
using Elderix.Communicator.Models;
using SyriFen.PIM.BaseClasses;

namespace SyriFen.PIM.LotusNotes
{
	public class CalendarItemFolder : BaseFolder
	{
		private readonly ILog logger;
		private readonly string name;
		private readonly IFolder parent;
		private CalendarItemCollection calendarItems;
		private readonly IDatabase database;

		public event EventHandler calendarChanged;

		public CalendarItemFolder(IDatabase db, IFolder parent)
		{
			logger = LogManager.GetLogger<CalendarItemFolder>();
			this.parent = parent;
			this.name = "Calendar - " + db.Title;
			database = db;

			try
			{
				// Creating the collection only stores the folder and database, since the search
				// runs on enumeration. Failures are logged and rethrown, so the caller sees the
				// original exception.
				calendarItems = CreateCalenderItemCollection();
			}
			catch (COMException ex)
			{
				logger.Error("Failed to get Calendar view", ex);
				throw;
			}
			catch (Exception ex)
			{
				logger.Error(ex);
				throw;
			}
		}

		public override bool Available
		{
			get
			{
				return true;
			}
		}

		public override FolderScope FolderScope
		{
			get
			{
				return FolderScope.Personal;
			}
		}

		public override IEnumerable<IFolder> Folders
		{
			get
			{
				return Enumerable.Empty<IFolder>();
			}
		}

		public override IEnumerable<IItem> Items
		{
			get
			{
				// Each read builds a fresh collection and copies it into a list, so every access
				// re-runs the database search and returns a snapshot.
				calendarItems = CreateCalenderItemCollection();
				return new List<IItem>(calendarItems);
			}
		}

		public override bool Exists
		{
			get
			{
				return true;
			}
		}

		public override IFolder Parent
		{
			get
			{
				return parent;
			}
		}

		public override FolderType FolderType
		{
			get
			{
				return FolderType.Calendar;
			}
		}

		public override string Name
		{
			get
			{
				return name;
			}
		}

		public override bool Leaf
		{
			get
			{
				return true;
			}
		}

		#region Calendar Support
		private CalendarItemCollection CreateCalenderItemCollection()
		{
			return new CalendarItemCollection(parent, database);
		}

		/// <summary>
		/// Raises calendarChanged with this folder as sender and null event data; nothing happens
		/// when no handler is attached.
		/// </summary>
		public void RaiseCalendarChangedEvent()
		{
			if (calendarChanged != null)
				calendarChanged(this, null);
		}
		#endregion
	}
}
