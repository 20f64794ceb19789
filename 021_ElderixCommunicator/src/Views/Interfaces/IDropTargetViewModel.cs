/*
 * Drag-and-drop target contract: CanDrop also reports handled through an out flag.
 */
using System.Windows;

namespace Elderix.Communicator.Views.Interfaces
{
    public interface IDropTargetViewModel
    {
        bool CanDrop(string propertyName, IDataObject data, out bool handled);
        bool Drop(string propertyName, IDataObject data);
    }
}
