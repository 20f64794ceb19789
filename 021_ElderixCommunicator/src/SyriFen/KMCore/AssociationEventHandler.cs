/*
 * Event delegate carrying AssociationEventArgs from a sender to listeners.
 */
namespace SyriFen.KMCore
{
    public delegate void AssociationEventHandler(object sender, AssociationEventArgs args);
}
