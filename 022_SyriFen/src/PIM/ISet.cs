using System.Collections;

namespace SyriFen.PIM
{
    /// <summary>
    /// A collection of elements, each held once under the key the set derives from it.
    /// </summary>
    internal interface ISet : ICollection
    {
        void Add(object element);

        void Remove(object element);

        void Clear();

        bool Has(object element);

        object this[object key] { get; }
    }
}
