using System;
using Elderix.Communicator.Models;
using System.ComponentModel;
using SyriFen.YA3;
using SyriFen.Library;

namespace Elderix.Communicator.Views.ViewModels
{
    /// <summary>
    /// A proxy class for contact groups, provides a localized name string
    /// </summary>
    [Serializable]
    public class NameLocalizedGroup : ContactGroup
    {
        /// <summary>
        /// Resource manager to be used
        /// </summary>
        private static readonly System.Resources.ResourceManager resourceManager = ResourceHelper.GetResourceManager();       

        /// <summary>
        /// Gets and sets the DisplayName property
        /// </summary>
        public string DisplayName { get; set; }

        /// <summary>
        /// Gets and sets the IsCorporateContactGroup property
        /// </summary>
        public bool IsCorporateContactGroup { get; set; }

        /// <summary>
        /// Gets and set the IsAllContactsGroup property
        /// </summary>
        public bool IsAllContactsGroup { get; set; }

        /// <summary>
        /// Default constructor
        /// </summary>
        public NameLocalizedGroup() : base()
        {
            // Parameterless construction yields the all-contacts group, whose name comes from
            // localized resources rather than from a source group.
            DisplayName = LocalizationHelper.FindString("ContactGroupNameAllContacts");
            IsAllContactsGroup = true;
            IsCorporateContactGroup = false;
        }
       
        /// <summary>
        /// Converting constructor
        /// </summary>
        /// <param name="source"></param>
        public NameLocalizedGroup(IContactGroup source) : base(source)
        {
            IsAllContactsGroup = false;
            // Only a top-level corporate group gets the localized corporate name; corporate
            // subgroups and other groups keep the source Name.
            IsCorporateContactGroup = (source.GroupType == GroupType.Corporate) &&
                                        (source.ParentGroup == null);

            if (IsCorporateContactGroup)
            {
                DisplayName = LocalizationHelper.FindString("ContactGroupNameCorporate");
            }
            else
            {
                DisplayName = source.Name;
            }
        }
    }
}
