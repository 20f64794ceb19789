using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Security;
using Common.Logging;
using Domino;
using GalaSoft.MvvmLight.Messaging;
using Microsoft.Win32;
using Elderix.Communicator.Models;
using Elderix.Communicator.Settings;
using SyriFen.PIM.BaseClasses;
using SyriFen.PIM.Framework;

namespace SyriFen.PIM.LotusNotes
{
	/// <summary>
	/// Lotus Notes PIM source: a Notes session opened with the user ID's password, its address
	/// books, the calendar and mail of the user's mail database, and the journal. This class cannot
	/// be derived from.
	/// </summary>
	internal sealed class PIMSource : BasePIMSource, ILotusNotesPIMSource
	{
		/// <summary>
		/// Shared instance; the event listener recreates its session.
		/// </summary>
		public static readonly PIMSource Instance = new PIMSource();

		private readonly SimpleFolder rootFolder = new SimpleFolder();
		/// <summary>
		/// The user's own folders (the calendar of the mail database and the journal), all of
		/// personal scope: the primary folder, where the event listener finds the calendar.
		/// </summary>
		private readonly SimpleFolder personalFolder = new SimpleFolder();
		/// <summary>
		/// Every database the folders opened; documents are looked up by id in these.
		/// </summary>
		private readonly IList databases = new ArrayList();
		private readonly object syncObj = new object();
		private readonly ILog logger = LogManager.GetLogger<PIMSource>();
		private NotesSession session;
		private CalendarItemFolder calendar;
		private string password;
		private bool open;

		#region Standard properties

		public override PIMType PIMType => PIMType.LotusNotes;

		public override string Name => Constants.SourceName;

		public override string DisplayName => Constants.FolderName;

		public override ApplicationCategory Category => ApplicationCategory.PersonalInformationManager;

		#endregion

		/// <summary>
		/// Notes is installed when its App Paths key names the install path.
		/// </summary>
		protected override bool CheckIfInstalled()
		{
			try
			{
				using (RegistryKey key = Registry.LocalMachine.OpenSubKey(Constants.NotesAppPathRegKey))
				{
					return key != null && !string.IsNullOrEmpty(key.GetValue(Constants.PathKeyName) as string);
				}
			}
			catch (SecurityException ex)
			{
				this.logger.Error(Constants.RegistrySecurityError, ex);
				return false;
			}
		}

		#region Methods

		/// <summary>
		/// Opens a Notes session with the configured password and builds the folders. A password
		/// the Notes ID rejects throws NotesBadPasswordException.
		/// </summary>
		public override void Open()
		{
			if (!this.IsInstalled)
				throw new GeneralFailureException(Constants.NotesNotInstalledError);

			lock (this.syncObj)
			{
				if (this.open)
					return;
				this.CreateSession();
				try
				{
					this.Populate();
				}
				catch (Exception ex)
				{
					this.logger.Error(Constants.NotesSessionPopulateError, ex);
					throw new GeneralFailureException(Constants.NotesSessionPopulateError, ex);
				}
				this.open = true;
			}

			this.StartListener();
			Messenger.Default.ThreadSafeSend(new PimReadyMessage(PIMType.LotusNotes));
		}

		/// <summary>
		/// Any exception from Open is reduced to false; the callback then runs synchronously on the
		/// calling thread.
		/// </summary>
		public override void Open(AsyncCallback callback)
		{
			Boolean b;

			try
			{
				this.Open();

				b = true;
			}
			catch (Exception)
			{
				b = false;
			}
			IAsyncResult result = new AsyncResult<Boolean>(callback, b);

			callback(result);
		}

		/// <summary>
		/// Stops the event listener first: it may be recreating the session under the lock.
		/// </summary>
		public override void Close()
		{
			LotusNotesEventListener.Instance.Stop();
			lock (this.syncObj)
			{
				this.open = false;
				this.Clear();
				this.session = null;
			}
		}

		/// <summary>
		/// Opens a new session and rebuilds the folders, so that changes made in Notes show. Runs
		/// on the event listener's thread, so failures are only logged.
		/// </summary>
		public void RecreateSession()
		{
			lock (this.syncObj)
			{
				if (!this.open)
					return;
				try
				{
					this.CreateSession();
					this.Populate();
				}
				catch (Exception ex)
				{
					this.logger.Error(Constants.NotesSessionPopulateError, ex);
				}
			}
		}

		/// <summary>
		/// The document with the id's universal id (its last part) from the opened databases, only
		/// the address books when inAddressBooks is set; null when none has it.
		/// </summary>
		public NotesDocument GetDocument(string id, bool inAddressBooks)
		{
			string unid = id.Substring(id.LastIndexOf('/') + 1);
			lock (this.syncObj)
			{
				foreach (NotesDatabase db in this.databases)
				{
					if (inAddressBooks && !db.IsPrivateAddressBook && !db.IsPublicAddressBook)
						continue;
					try
					{
						return db.GetDocumentByUNID(unid);
					}
					catch (COMException)
					{
					}
				}
			}
			return null;
		}

		/// <summary>
		/// An item when the id names a document of an opened database, else the folder with this
		/// id; null when neither exists.
		/// </summary>
		public override object GetObject(string id)
		{
			if (id == null)
				throw new ArgumentNullException(nameof(id));
			string source, key;
			PIMID.ParseID(id, out source, out key);
			// Item ids are the kind, e.g. "pim://lotusnotes/EmailEntry/", and the document id.
			if (key.IndexOf('/') >= 0)
			{
				NotesDocument doc = this.GetDocument(id, false);
				if (doc != null)
					return ItemFactory.Create(doc, id.Substring(0, id.LastIndexOf('/') + 1));
			}
			lock (this.syncObj)
			{
				return RecursiveFindFolder(this.rootFolder, id);
			}
		}

		private static IFolder RecursiveFindFolder(IFolder folder, string id)
		{
			if (folder.ID == id)
				return folder;
			foreach (IFolder f in folder.Folders)
			{
				IFolder found = RecursiveFindFolder(f, id);
				if (found != null)
					return found;
			}
			return null;
		}

		public override object GetObject(WellKnownObject obj)
		{
			switch (obj)
			{
				case WellKnownObject.RootFolder:
					return this.rootFolder;
				case WellKnownObject.PrimaryFolder:
					return this.personalFolder;
			}
			return null;
		}

		public override bool HasObject(WellKnownObject obj)
		{
			return obj == WellKnownObject.RootFolder || obj == WellKnownObject.PrimaryFolder;
		}

		#endregion

		#region Properties

		public override bool IsOpen => this.open;

		/// <summary>
		/// Configured once a password (possibly empty) has been given.
		/// </summary>
		public override bool IsConfigured => this.password != null;

		/// <summary>
		/// The calendar of the user's mail database; null until the source is open.
		/// </summary>
		public override IFolder TodaysEvents => this.calendar;

		/// <summary>
		/// Holds the Notes ID's password, flagged for encrypted storage. Changes are ignored while
		/// the source is open.
		/// </summary>
		public override PIMConfig Configuration
		{
			get
			{
				lock (this.syncObj)
				{
					var config = new PIMConfig();
					config["Password"].Data = this.password;
					config["Password"].Encrypt = true;
					return config;
				}
			}
			set
			{
				lock (this.syncObj)
				{
					if (this.open)
						return;
					this.password = value == null ? null : (string)value["Password"].Data;
				}
			}
		}

		#endregion

		private void CreateSession()
		{
			NotesSession newSession;
			try
			{
				newSession = new NotesSession();
			}
			catch (COMException ex)
			{
				this.logger.Error(Constants.RegistrationError, ex);
				throw new GeneralFailureException(Constants.Could_not_initialize_Notes, ex);
			}

			try
			{
				newSession.Initialize(this.password ?? string.Empty);
			}
			catch (COMException ex)
			{
				this.logger.Error(Constants.A_general_error_occurred_or_the_password_was_incorrect, ex);
				throw new NotesBadPasswordException(Constants.A_general_error_occurred_or_the_password_was_incorrect, ex);
			}

			this.session = newSession;
			Constants.SetVersion(this.session);
		}

		/// <summary>
		/// Builds the folders: the address books, then the calendar and mailbox of the mail
		/// database that notes.ini names (MailServer, MailFile), then the journal if there is one.
		/// </summary>
		private void Populate()
		{
			this.Clear();
			this.rootFolder.Name = this.DisplayName;
			this.personalFolder.Name = this.DisplayName;
			this.personalFolder.FolderScope = FolderScope.Personal;

			this.rootFolder.Folders.Add(new AddressBookRootFolder(this.rootFolder, this.session, this.databases));

			NotesDatabase mail = this.OpenMailDatabase();
			if (mail != null)
			{
				this.databases.Add(mail);

				var calendars = new CalendarRootFolder(this.rootFolder);
				this.calendar = new CalendarItemFolder(mail, calendars);
				calendars.AddFolder(this.calendar);
				this.rootFolder.Folders.Add(calendars);
				this.personalFolder.Folders.Add(this.calendar);

				var mailboxes = new MailboxRootFolder(this.rootFolder);
				mailboxes.AddFolder(new MailboxItemFolder(mail, mailboxes));
				this.rootFolder.Folders.Add(mailboxes);
			}

			// Without journal.nsf the journal folder has no items and is left out.
			var journal = new JournalRootFolder(this.session, this.rootFolder, this.databases);
			if (journal.Items != null)
			{
				this.rootFolder.Folders.Add(journal);
				this.personalFolder.Folders.Add(journal);
			}
		}

		private NotesDatabase OpenMailDatabase()
		{
			string server = this.session.GetEnvironmentString(Constants.MailServer, true);
			string file = this.session.GetEnvironmentString(Constants.MailFile, true);
			if (string.IsNullOrEmpty(file))
				return null;

			NotesDatabase db = this.session.GetDatabase(server, file, false);
			if (db != null && !db.IsOpen)
				db.Open();
			return db;
		}

		private void Clear()
		{
			this.rootFolder.Folders.Clear();
			this.personalFolder.Folders.Clear();
			this.databases.Clear();
			this.calendar = null;
		}

		/// <summary>
		/// Without the mailslot API (not Windows) no change notices arrive; the source works
		/// without them.
		/// </summary>
		private void StartListener()
		{
			try
			{
				LotusNotesEventListener.Instance.Start();
			}
			catch (DllNotFoundException ex)
			{
				this.logger.Error(ex);
			}
		}
	}
}
