/*
 * Observable list of long IDs that the data contract serializer writes as "DestinationIds" with
 * "destinationId" items.
 */
namespace Elderix.Communicator.Models
{
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    [Serializable]
    [CollectionDataContract(Name = "DestinationIds", Namespace = "http://www.vendor.example/ucs/ws/model", ItemName = "destinationId")]
    public class DestinationIds : ObservableCollection<long>
    {
    }
}
