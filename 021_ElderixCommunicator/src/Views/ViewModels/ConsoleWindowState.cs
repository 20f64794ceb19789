using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Elderix.Communicator.Models;

namespace Elderix.Communicator.Views.ViewModels
{
    [Serializable()]
    internal class ConsoleWindowState : ISerializable
    {
        private List<ButtonItems> toolbarButtonItems;
        private string selectedGroupID = (-1).ToString();
        private ButtonItems defaultTransferType = ButtonItems.SupervisedXfer;

        public string SelectedGroupID
        {
            get { return selectedGroupID; }
            set { selectedGroupID = value; }
        }

        public ButtonItems DefaultTransferType
        {
            get { return defaultTransferType; }
            set { defaultTransferType = value; }
        }

        internal List<ButtonItems> ToolbarButtonItems 
        {
            get { return toolbarButtonItems; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ConsoleWindowState()
        {
        }

        /// <summary>
        /// For serialization interface
        /// </summary>
        protected ConsoleWindowState(SerializationInfo info, StreamingContext context)
        {
        }

        /// <summary>
        /// A list of the button ids to display in the toolbar.
        /// </summary>
        /// <param name="dualIdentityDictionary">The key is the dual identify, and the value is the real documented identify.</param>
        internal void SetToolbarButtons(List<SoftButton> list, Dictionary<ButtonItems, ButtonItems> dualIdentityDictionary)
        {
            // The list is rebuilt on every call, so earlier entries are dropped; until the first
            // call ToolbarButtonItems is null.
            toolbarButtonItems = new List<ButtonItems>();
            foreach (SoftButton i in list)
            {
                ButtonItems command = i.Command;
                ButtonItems dualCommand = command;
                // The dual identify buttons with same commands using command's real code
                if (dualIdentityDictionary != null && dualIdentityDictionary.ContainsValue(command))
                {
                    // The first key whose value matches wins, so duplicate values map to one key
                    // only.
                    foreach (ButtonItems item in dualIdentityDictionary.Keys)
                    {
                        ButtonItems value = dualIdentityDictionary[item];
                        if (value == command)
                        {
                            dualCommand = item;
                            break;
                        }
                    }
                }
                // One entry is added per button, in list order, so positions line up with the
                // toolbar slots.
                toolbarButtonItems.Add(dualCommand);
            }
        }

        /// <summary>
        /// For serialization interface
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }
    }
}
