using System.Collections;

namespace SyriFen.PIM.DragAndDrop
{
    /// <summary>
    /// Reads the data of a drop whose format it registered for; Event holds the latest drop.
    /// </summary>
    public interface IDragSource
    {
        System.Windows.DragEventArgs Event { get; set; }
    }

    /// <summary>
    /// Makes the drag source for the data format named by Signature.
    /// </summary>
    public interface IDragSourceFactory
    {
        string Signature { get; }

        IDragSource Create(IDictionary parameters);
    }
}
