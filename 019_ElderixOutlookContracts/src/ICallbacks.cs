/*
 * Defines the notifications the service pushes to a client on the duplex IOutlookService contract.
 * Each operation is one-way, so the service sends it without waiting for a reply or a fault.
 */
using System.ServiceModel;

namespace Elderix.OutlookContracts
{
    public interface ICallbacks
    {
        [OperationContract(IsOneWay = true)]
        void UpdateContact(OutlookAddressBookItem item);

        [OperationContract(IsOneWay = true)]
        void DeleteContact(string id);

        [OperationContract(IsOneWay = true)]
        void AddItem(string id);

        [OperationContract(IsOneWay = true)]
        void CalendarChanged();
    }
}
