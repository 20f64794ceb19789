/*
 * Exposes the KM index and association manager as read-only properties.
 */
using SyriFen.Search.KMSearch;

namespace SyriFen.KMCore
{
    public interface IKMService
    {
        KMIndex KMIndex { get; }
        KMAssociationManager AssociationManager { get; }
    }
}
