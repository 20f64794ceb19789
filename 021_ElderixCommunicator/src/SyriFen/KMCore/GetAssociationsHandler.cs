/*
 * Callback delegate that receives an array of IAssociation results.
 */
using SyriFen.Search.KMSearch;

namespace SyriFen.KMCore
{
    public delegate void GetAssociationsHandler(IAssociation[] results);
}
