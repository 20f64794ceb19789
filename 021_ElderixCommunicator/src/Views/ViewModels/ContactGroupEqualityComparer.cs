/*
 * Treats two contact groups as equal when their IDs are equal. x and its ID must be non-null,
 * while a null ID in GetHashCode hashes to 0.
 */
using System;
using System.Collections.Generic;
using Elderix.Communicator.Models;

namespace Elderix.Communicator.Views.ViewModels
{
    public class ContactGroupEqualityComparer : IEqualityComparer<IContactGroup>
    {
        public bool Equals(IContactGroup x, IContactGroup y)
        {
            return x.ID.Equals(y.ID);
        }

        public int GetHashCode(IContactGroup obj)
        {
            object id = obj.ID;
            return id == null ? 0 : id.GetHashCode();
        }
    }
}
