/*
 * Contract for a database-backed store that reports whether it is available, loads settings, call
 * history, contacts, login-notify contacts and associations, and can rename the database.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using SyriFen.Database;
using SyriFen.Search.KMSearch;
using Elderix.Communicator.Models;

namespace Elderix.Communicator.Services
{
	public interface IDatabaseStoreService
	{
		bool IsAvailable { get; }

		DbSettings GetSettings();
		ObservableCollection<ICallLogEntry> LoadCallHistory();
		ObservableCollection<IContactGroupMember> LoadContacts();
		IList<string> GetLoginNotifyContacts();
		IList<Association> LoadAssociations();
        void RenameDatabase();
	}
}
