/*
 * Describes one launch-pad member with a settable Parent link and a read-only Order; its provider
 * is supplied afterwards through SetLaunchPadProvider.
 */
using System.ComponentModel;

namespace Elderix.Communicator.Models
{
    public interface ILaunchPadMember : INotifyPropertyChanged
    {
        string ID { get; set; }

        bool IsCorporateMember { get; set; }

        string Name { get; set; }

        int Order { get; }

        ILaunchPadMember Parent { get; set; }

        void SetLaunchPadProvider(Elderix.Communicator.DataProviders.ILaunchPadProvider launchPadProvider);
    }
}
