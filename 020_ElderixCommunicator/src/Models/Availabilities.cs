/*
 * Observable list of Availability items that the data contract serializer writes as an
 * "Availabilities" element holding "availability" children.
 */
namespace Elderix.Communicator.Models
{
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    [Serializable]
    [CollectionDataContract(
        Name = "Availabilities", Namespace = "http://www.vendor.example/ucs/ws/model", ItemName = "availability")]
    public class Availabilities : ObservableCollection<Availability>
    {
    }
}
