using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Elderix.Communicator.Models;
using Elderix.Communicator.Settings;
using Elderix.OutlookContracts;

namespace SyriFen.PIM
{
    /// <summary>
    /// The kind of content a folder holds. The names follow the Outlook contract's folder types;
    /// Contacts is another name for AddressBook.
    /// </summary>
    public enum FolderType
    {
        General,
        Graveyard,
        AddressBook,
        Calendar,
        Journal,
        Mailbox,
        Notepad,
        Schedule,
        Contacts = AddressBook,
    }

    /// <summary>
    /// Who a folder belongs to. Local is another name for Personal.
    /// </summary>
    public enum FolderScope
    {
        Global,
        Personal,
        Shared,
        Local = Personal,
    }

    public enum ItemType
    {
        Unknown,
        AddressBookItem,
        CalendarItem,
        JournalItem,
        MailboxItem,
        NotepadItem,
        ScheduleItem,
    }

    /// <summary>
    /// The owner's availability during a calendar item; same names as the Outlook contract.
    /// </summary>
    public enum BusyStatus
    {
        Free,
        Tentative,
        Busy,
        OutOfOffice,
    }

    public enum ApplicationCategory
    {
        Unknown,
        PersonalInformationManager,
    }

    public delegate void ItemChangedEventHandler(object sender, ItemChangedEventArgs e);

    public delegate void PIMViewEventHandler(object sender, PIMViewEventArgs e);

    /// <summary>
    /// One object of a PIM source, identified by its pim:// ID.
    /// </summary>
    public interface IItem
    {
        string ID { get; }
        string Name { get; }
        IFolder Folder { get; }
        ItemType ItemType { get; }
        DateTime Date { get; }
        DateTime LastModificationTime { get; }
        bool Exists { get; }
        bool Deleted { get; }
        bool Permanent { get; }
        bool CanDisplay { get; }

        /// <summary>
        /// Shows the item in its own application; false if that failed.
        /// </summary>
        bool Display();

        event ItemChangedEventHandler Changed;
        event ItemChangedEventHandler Removed;
    }

    public interface IFolder
    {
        string ID { get; }
        string Name { get; }
        IFolder Parent { get; }
        FolderType FolderType { get; }
        FolderScope FolderScope { get; }
        bool Exists { get; }
        bool Available { get; }
        bool Leaf { get; }
        bool HasItems { get; }
        IEnumerable<IFolder> Folders { get; }
        IEnumerable<IItem> Items { get; }
        IEnumerable FindItems(ItemFilter filter);
    }

    /// <summary>
    /// A store folder of the Outlook source; StoreId is the raw store ID used for service calls.
    /// </summary>
    public interface IStoreFolder : IFolder
    {
        string StoreId { get; }
    }

    public interface IAddressBookItem : IItem, IContactInfo
    {
    }

    public interface ICalendarItem : IItem
    {
        string Subject { get; }
        string Content { get; }
        string Location { get; }
        DateTime Start { get; }
        DateTime End { get; }
        IEmail Organizer { get; }
        EmailCollection Recipients { get; }
        BusyStatus BusyStatus { get; }
        int ReminderMinutes { get; }
        bool IsRecurring { get; }
        string RecurrencePattern { get; }
        DateTime RecurrenceEnd { get; }
        string TimeZone { get; }
        bool IsRecurringOnDate(DateTime date);
    }

    public interface IScheduleItem : IItem
    {
        string Subject { get; }
        string Content { get; }
        EmailCollection Recipients { get; }
    }

    public interface IJournalItem : IItem
    {
        string Subject { get; }
        string Content { get; }
        EmailCollection Recipients { get; }
    }

    public interface IMailboxItem : IItem
    {
        string Subject { get; }
        string Content { get; }
        IEmail Originator { get; }
        EmailCollection Recipients { get; }
        AttachmentCollection Attachments { get; }
    }

    public interface INotepadItem : IItem
    {
        string Content { get; }
    }

    public interface IAttachment
    {
        string Name { get; }

        /// <summary>
        /// Copies the attachment to the file named by target.
        /// </summary>
        void Copy(string target);

        Stream Open();
    }

    /// <summary>
    /// An item that takes changes pushed by its source.
    /// </summary>
    public interface IUpdatable
    {
        void Update(OutlookItem item);

        void FireChanged();
    }

    /// <summary>
    /// The application behind a source.
    /// </summary>
    public interface IPIMApplication
    {
        ApplicationCategory Category { get; }
        bool IsInstalled { get; }
        bool IsDefaultMailer { get; }
        bool IsDefaultContactList { get; }
        bool HasFolders { get; }
    }

    public interface IPIMSource
    {
        /// <summary>
        /// Lowercase name, the host part of the source's pim:// IDs.
        /// </summary>
        string Name { get; }
        string DisplayName { get; }
        bool IsOpen { get; }
        bool IsConfigured { get; }
        PIMConfig Configuration { get; set; }
        IPIMApplication Application { get; }
        IFolder TodaysEvents { get; }
        PIMType PIMType { get; }

        void Open();
        void Close();

        bool HasObject(string id);
        bool HasObject(WellKnownObject obj);
        bool HasObject(System.Windows.IDataObject obj);
        object GetObject(string id);
        object GetObject(WellKnownObject obj);
        object GetObject(System.Windows.IDataObject obj);
    }

    /// <summary>
    /// Makes sources by name, for sources of which there can be more than one.
    /// </summary>
    public interface IPIMSourceFactory
    {
        string Name { get; }

        IPIMSource Create(string name);
    }

    public interface ILotusNotesPIMSource : IPIMSource
    {
    }

    public interface IProfile
    {
    }
}

namespace SyriFen.PIM.OutlookEx
{
    public interface IOutlookExPIMSource : IPIMSource
    {
        string ActiveProfile { get; }
        string SharedProfile { get; }
        IProfile[] GetProfiles();
    }

    /// <summary>
    /// A folder of the Outlook source; a shadow folder mirrors another one.
    /// </summary>
    public interface IOutlookExFolder : IFolder
    {
        bool Shadow { get; }
    }
}
