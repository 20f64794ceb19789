/*
 * Represents a single launch pad entry: a typed item with free-form details and, at run time, a
 * linked contact. Constructors pass the provider, ID and name to LaunchPadMember, then set Type
 * and Details through their setters. The contact link and its uniqueness flag are left out of
 * JSON.
 */
using System;
using System.ComponentModel;
using Elderix.Communicator.DataProviders;
using Newtonsoft.Json;

namespace Elderix.Communicator.Models
{
    public class LaunchPadItem: LaunchPadMember
    {
        #region Members
        private IContact contact;
        private bool contactNumberIsNotUnique;
        private string details;
        private LaunchPadItemType type;
        #endregion

        #region Constructors
        /// <summary>
        /// Gives a fresh GUID string as ID, empty name and details, type Unknown and no provider.
        /// </summary>
        public LaunchPadItem()
            : this(null, Guid.NewGuid().ToString(), string.Empty, LaunchPadItemType.Unknown, string.Empty)
        {
        }

        public LaunchPadItem(ILaunchPadProvider launchPadProvider)
            : this(launchPadProvider, Guid.NewGuid().ToString(), string.Empty, LaunchPadItemType.Unknown, string.Empty)
        {
        }

        public LaunchPadItem(ILaunchPadProvider launchPadProvider, string id, string name, LaunchPadItemType type, string details)
            : base(launchPadProvider, id, name)
        {
            // Unknown matches the field's default, so only another type raises an event here, and
            // no handler can be attached yet anyway.
            this.Type = type;
            this.Details = details;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Not serialized, so after loading from JSON Contact is null and ContactNumberIsNotUnique
        /// is false until they are set again.
        /// </summary>
        [JsonIgnore]
        public IContact Contact 
        {  
            get
            {  
                return this.contact;  
            }
                
            set
            { 
                if (this.contact != value) 
                {  
                    this.contact = value; 
                    this.RaisePropertyChanged("Contact"); 
                }
            }
        }

        [JsonIgnore]
        public bool ContactNumberIsNotUnique
        {
            get
            {
                return this.contactNumberIsNotUnique;
            }

            set
            {
                if (this.contactNumberIsNotUnique != value)
                {
                    this.contactNumberIsNotUnique = value;
                    this.RaisePropertyChanged("ContactNumberIsNotUnique");
                }
            }
        }

        public string Details 
        {
            get
            {
                return this.details;
            }

            set
            {
                if (this.details != value)
                {
                    this.details = value;
                    this.RaisePropertyChanged("Details");
                }
            }
        }

        /// <summary>
        /// Matters to Json.NET only when a DefaultValueHandling setting is in use, which can omit
        /// Unknown on write or fill it in on read.
        /// </summary>
        [DefaultValue(LaunchPadItemType.Unknown)]
        public LaunchPadItemType Type 
        {
            get
            {
                return this.type;
            }

            set
            {
                if (this.type != value)
                {
                    this.type = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }

        #endregion
    }
}
