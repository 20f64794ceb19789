using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Office.Uc;

namespace Elderix.Communicator.OfficeIntegration
{
    /// <summary>
    /// A contact's settings as Office asks for them; the client keeps none, so it is empty.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class UCContactSettingDictionary : ContactSettingDictionary
    {
        public int Count
        {
            get { return 0; }
        }
    }

    /// <summary>
    /// The contact groups as Office asks for them; the client shows Office no groups, so it is
    /// empty.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class UCGroupCollection : GroupCollection
    {
        public int Count
        {
            get { return 0; }
        }
    }

    /// <summary>
    /// The contacts Office subscribes to for presence.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class UCContactSubscription : ContactSubscription
    {
        private readonly List<Contact> contacts = new List<Contact>();

        public void AddContact(Contact _contact)
        {
            if (!this.contacts.Contains(_contact))
            {
                this.contacts.Add(_contact);
            }
        }

        public void RemoveContact(Contact _contact)
        {
            this.contacts.Remove(_contact);
        }
    }
}
