/*
 * Declares the session-bound WCF contract that clients call to read stores, folders, items and
 * today's calendar entries, with ICallbacks as the channel for pushed changes.
 */
using System.ServiceModel;

namespace Elderix.OutlookContracts
{
    /// <summary>
    /// SessionMode.Required makes WCF reject bindings without sessions, so one client's successive
    /// calls share one session. CallbackContract makes the contract duplex.
    /// </summary>
    [ServiceContract(SessionMode = SessionMode.Required, CallbackContract = typeof(ICallbacks))]
    public interface IOutlookService
    {
        [OperationContract]
        OutlookCalendarItem GetFirstCalendarItemForToday();

        [OperationContract]
        OutlookCalendarItem GetNextCalendarItemForToday();

        [OperationContract]
        OutlookFolder GetNextAddressFolder(string storeId);

        [OperationContract]
        OutlookFolder GetFirstAddressFolder(string storeId);

        [OperationContract]
        OutlookStore GetFirstStore();

        [OperationContract]
        OutlookStore GetNextStore();

        /// <summary>
        /// There are two ways to look up an item: by raw bytes here, or by string in GetItemById.
        /// </summary>
        [OperationContract]
        OutlookItem GetItemByBytes(byte[] id);

        [OperationContract]
        OutlookItem GetItemById(string id);

        [OperationContract]
        bool Display(string id);

        [OperationContract]
        OutlookItem GetFirstItem(string folderId);

        [OperationContract]
        OutlookItem GetNextItem(string folderId);

        [OperationContract]
        OutlookFolder GetFirstFolder(string folderId);

        [OperationContract]
        OutlookFolder GetNextFolder(string folderId);

        /// <summary>
        /// CloseSession is a normal two-way operation, so the client blocks until the service
        /// returns.
        /// </summary>
        [OperationContract]
        void CloseSession();

        [OperationContract]
        void SubscribeToEvents();

        [OperationContract]
        void Ping();

        [OperationContract]
        string GetDefaultProfileName();
    }
}
