/*
 * Describes one quick-transfer member with a settable Parent link and a read-only Order;
 * SetQuickTransferProvider supplies its provider afterwards.
 */
using System.ComponentModel;

namespace Elderix.Communicator.Models
{
    public interface IQuickTransferMember : INotifyPropertyChanged
    {
        string ID { get; set; }

        string Name { get; set; }

        int Order { get; }

        IQuickTransferMember Parent { get; set; }

        void SetQuickTransferProvider(Elderix.Communicator.DataProviders.IQuickTransferProvider quickTransferProvider);
    }
}
