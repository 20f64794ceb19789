/*
 * Defines the contacts view on top of ContentBase, with a nested serializable State that carries
 * the selected contact folder type. State writes the folder type under the key "Type" and reads it
 * back in its serialization constructor. If that key is missing, the exception is swallowed and
 * Type keeps its zero value, Personal.
 */
namespace Elderix.Communicator.Views
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    using System.Windows;
    using System.Windows.Controls;
    using SyriFen.Contacts;
    using SyriFen.Utilities;
    using Elderix.Communicator.PIM;
    using Elderix.Communicator.Views.ViewModels;
    using Elderix.SettingsUpgrader;
    using Elderix.SettingsUpgrader.Contacts;
    using Elderix.Communicator.Models;
    
    internal class ContactsView : ContentBase
    {
        [Serializable]
        private class State : ISerializable
        {
            public ContactFolder.ContactFolderTypes Type;

            internal State()
            {
            }

            /// <summary>
            /// The formatter calls this when loading. A stream without a "Type" entry leaves the
            /// folder type at Personal instead of failing the whole load.
            /// </summary>
            protected State(SerializationInfo info, StreamingContext context)
            {
                try
                {
                    this.Type = (ContactFolder.ContactFolderTypes)info.GetValue("Type", typeof(ContactFolder.ContactFolderTypes));
                }
                catch (SerializationException)
                {
                }
            }

            public void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                // The value is stored as the enum itself, so the cast in the serialization
                // constructor gets back the same folder type.
                info.AddValue("Type", this.Type);
            }
        }
    }
}
