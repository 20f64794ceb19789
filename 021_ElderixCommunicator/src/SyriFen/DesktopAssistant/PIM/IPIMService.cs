/*
 * Contract for the PIM service. It exposes its foreign-key index, PIM index and synchronizer, and
 * reports through IsInitialized whether it is ready. It can tell which PIM applications are
 * installed or configured, and it imports, syncs or searches contacts. Import and GetContacts
 * accept drag data or arrays, and StartIndexing and StopIndexing bracket indexing work.
 */
using System.Collections.Generic;
using System.Windows;
using Elderix.Communicator.Models;
using Elderix.Communicator.PIMFramework.Services;
using SyriFen.PIM;
using SyriFen.Search.PIMSearch;
using System.Collections;

namespace SyriFen.DesktopAssistant.PIM
{
    public interface IPIMService
    {
        ForeignKeyIndex ForeignKeyIndex { get; }
        PIMSynchronizerService PimSynchronizerService { get; }
        PIMIndex PIMIndex { get; }
        bool IsInitialized { get; }

        bool CanImportContacts(IDataObject dragdata);
        bool CanImportContacts(ICollection items);
        IAddressBookItem SyncContact(IContact contact);
        IAddressBookItem[] GetContacts(IDataObject data);
        void Import(bool failSilently);
        void Import(IAddressBookItem[] items);
        void Import(IDataObject dataObject, IContactGroup targetGroup);
        PIMViewSource GetPIMViewSource(string name);
        IFolder GetTodaysCalendar(PIMType type);
        bool IsOutlookAvailable();
        bool IsSomeApplicationInstalled();
        bool IsSomeApplicationInstalledAndConfigured();
        bool IsPIMInstalled(string pim);
        void StartIndexing();
        void StopIndexing();
        IList<IContact> Search(string number);
    }
}
