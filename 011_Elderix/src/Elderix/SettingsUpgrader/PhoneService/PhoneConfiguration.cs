/*
 * Holds one phone's settings (extension, model, IP address, password and active flag) plus a
 * per-button configuration list, and rebuilds them from serialized data. The serialization
 * constructor first creates one default ButtonConfiguration per button of the stored model. It
 * then overlays the saved button entries it finds, placing each by its Index, and always ends
 * inactive. Extension, IpAddress, Password and IsActive store a value only when it differs from
 * the current one.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Elderix.Communicator.Collections;
using System.Runtime.Serialization;

using Common.Logging;
using GalaSoft.MvvmLight;

namespace Elderix.SettingsUpgrader.PhoneService
{
    [Serializable]
    public class PhoneConfiguration : ViewModelBase, System.Runtime.Serialization.ISerializable 
    {
        private PhoneModel model;
        private string extension;
        private string ipAddress;
        private string password;
        private bool isActive;

        public PhoneModel Model
        {
            get { return this.model; }
            set
            {
            }
        }

        /// <summary>
        /// Returns one ButtonConfiguration per button of the model, with Index running from 0 to
        /// count-1, and an empty list for a null model. Example: a model reporting 3 buttons yields
        /// indexes 0, 1 and 2.
        /// </summary>
        private List<ButtonConfiguration> buildButtonConfiguration(PhoneModel model)
        {
            List<ButtonConfiguration> buttonConfigurations = new List<ButtonConfiguration>();

            int highestButtonIndex = (model == null) ? 0 : model.GetTotalButtonCount();

            for (int i = 0; i < highestButtonIndex; ++i)
            {
                ButtonConfiguration config = new ButtonConfiguration();
                config.Index = i;
                buttonConfigurations.Add(config);
            }
            return buttonConfigurations;
        }

        public PhoneConfiguration()
        {
            Password = "<default-phone-password>";
        }

        #region ISerializable Members

        /// <summary>
        /// The buttonConfigurations field initializer has already run before this body, so the
        /// defaults can be appended first and then overwritten by index.
        /// </summary>
        public PhoneConfiguration(SerializationInfo info, StreamingContext context)
        {
            this.extension = info.GetString("extension");
            this.model = PhoneModel.GetPhoneModel(info.GetString("model"));
            this.ipAddress = info.GetString("ipaddress");
            this.password = info.GetString("password");
            foreach (ButtonConfiguration button in buildButtonConfiguration(this.model))
                this.buttonConfigurations.Add(button);
            // Reads button0, button1 and so on, and stops at the first entry that throws, such as
            // a missing key or an Index outside the default list, so entries after a gap are never
            // read. Example: with 4 buttons, where button0 has Index 2 and button1 has Index 0,
            // slots 2 and 0 are replaced and the loop stops at button2.
            for (int i = 0; ; ++i)
            {
                try
                {
                    ButtonConfiguration config = (ButtonConfiguration)info.GetValue("button" + i, typeof(ButtonConfiguration));
                    this.buttonConfigurations[config.Index] = config;
                }
                catch (Exception)
                {
                    break;
                }
            }
            // A loaded configuration always starts inactive, whatever state the object was in when
            // saved.
            this.isActive = false;
        }
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }
        #endregion

        private ThreadSafeObservableCollection<ButtonConfiguration> buttonConfigurations = new ThreadSafeObservableCollection<ButtonConfiguration>();

        public string Extension
        {
            get { return this.extension; }

            set
            {
                if (this.extension == value)
                    return;
                this.extension = value;
           }
        }

        public bool IsPrimaryDevice
        {
            get { return false; }
        }
        
        public string IpAddress
        {
            get { return this.ipAddress; }
            set
            {
                if (this.ipAddress != value)
                {
                    this.ipAddress = value;
                }
            }
        }

        public string Password
        {
            get { return this.password; }
            set
            {
                if (this.password != value)
                {
                    this.password = value;
                }
            }
        }

        public bool IsActive
        {
            get { return this.isActive; }
            set
            {
                if (this.isActive != value)
                {
                    this.isActive = value;
                }
            }
        }
      }
}
