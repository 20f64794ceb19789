/*
 * Copies a Notes task document's values into the item when it is built, so later changes to the
 * document show only in a newly made item. Apart from the values, only the Notes URL is kept, and
 * Display uses it to open the task in Notes.
 */
using System;
using System.Diagnostics;
using Domino;
using SyriFen.PIM.BaseClasses;

namespace SyriFen.PIM.LotusNotes
{
	/// <summary>
	/// A Notes to do (Task form): subject, body, start date and the people it is assigned to.
	/// </summary>
	internal class ScheduleItem : BaseScheduleItem
	{
		private readonly IFolder parent;
		private readonly bool deleted;
		private readonly string notesUrl;

		public ScheduleItem(NotesDocument doc, IFolder parent, bool deleted)
		{
			this.deleted = deleted;
			this.parent = parent;
			this.notesUrl = Tools.GetNotesUrl(doc);
			this.Subject = Tools.GetItemValue<string>(doc, Constants.Subject);
			this.Content = Tools.GetItemValue<string>(doc, Constants.Body);
			// A missing start date gives DateTime.MinValue.
			this.Date = Tools.GetItemValue<DateTime>(doc, Constants.STARTDATETIME);
			this.Recipients = Tools.GetRecipients(doc, Constants.AssignedTo);
			// The id is built from the source name and from the task form name followed by the
			// document's universal id.
			this.ID = PIMID.BuildID(Constants.SourceName, Constants.ScheduleEntryForm + Tools.GetID(doc));
		}

		#region Base overrides

		public override Boolean Deleted
		{
			get { return this.deleted; }
		}

		public override IFolder Folder
		{
			get { return this.parent; }
		}

		/// <summary>
		/// Both Exists and Deleted come from the flag passed to the constructor.
		/// </summary>
		public override bool Exists
		{
			get { return !this.deleted; }
		}

		public override bool CanDisplay
		{
			get { return true; }
		}

		public override bool Display()
		{
			if (!String.IsNullOrEmpty(this.notesUrl))
			{
				// rundll32 with url.dll's FileProtocolHandler passes the Notes URL to the program
				// registered for its scheme; an empty URL, as from a null document, makes Display
				// return false.
				Process.Start("rundll32.exe", "url.dll,FileProtocolHandler " + this.notesUrl);
				return true;
			}

			return false;
		}

		#endregion
	}
}
