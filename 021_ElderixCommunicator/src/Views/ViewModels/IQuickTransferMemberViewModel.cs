using System.ComponentModel;
using Elderix.Communicator.Collections;

namespace Elderix.Communicator.Views.ViewModels
{
    /// <summary>
    /// A row of the quick transfer list: a group or an item, wrapping its quick transfer member.
    /// </summary>
    public interface IQuickTransferMemberViewModel : ILinkedItem, INotifyPropertyChanged
    {
    }
}
