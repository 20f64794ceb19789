using System;

namespace SyriFen.PIM.Act
{
    public delegate void ActContactsDelegate(ActContactsEventArgs args);

    /// <summary>
    /// Contacts sent by the Act! plug-in: new ones, or updates of contacts sent before.
    /// </summary>
    public class ActContactsEventArgs : EventArgs
    {
        public ActContactsEventArgs(IAddressBookItem[] items, bool isUpdate)
        {
            Items = items;
            IsUpdate = isUpdate;
        }

        public IAddressBookItem[] Items { get; }

        public bool IsUpdate { get; }
    }
}
