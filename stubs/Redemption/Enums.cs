// Stands in for the enums of Redemption (Interop.Redemption): the members the Outlook service uses, with MAPI's values.
namespace Redemption
{
    /// <summary>
    /// Only some of Redemption's default folder kinds are declared here; the library's enum has
    /// others, such as the outbox.
    /// </summary>
    public enum rdoDefaultFolders
    {
        olFolderDeletedItems = 3,
        olFolderInbox = 6,
        olFolderCalendar = 9,
        olFolderContacts = 10,
        olFolderTasks = 13,
        olFolderSuggestedContacts = 30
    }

    public enum rdoItemType
    {
        olMailItem = 0,
        olAppointmentItem = 1,
        olContactItem = 2,
        olTaskItem = 3,
        olJournalItem = 4,
        olNoteItem = 5
    }

    public enum TxStoreKind
    {
        skUnknown = 0,
        skPstAnsi = 1,
        skPstUnicode = 2,
        skPrimaryExchangeMailbox = 3,
        skDelegateExchangeMailbox = 4,
        skPublicFolders = 5,
        skBCM = 6,
        skIMAP4 = 7,
        skHotmail = 8,
        skEAS = 9
    }

    public enum rdoBusyStatus
    {
        olFree = 0,
        olTentative = 1,
        olBusy = 2,
        olOutOfOffice = 3
    }

    public enum rdoExchangeConnectionMode
    {
        olNoExchange = 0
    }

    public enum RestrictionKind
    {
        RES_PROPERTY = 4
    }

    public enum PropsRelop
    {
        RELOP_EQ = 4
    }
}
