using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// A message to signal that the soft phone settings have changed
    /// </summary>
    public class SoftPhoneSettingsChangedMessage : GalaSoft.MvvmLight.Messaging.MessageBase
    {
        /// <summary>
        /// Defaults to false: no constructor sets it, so a message sent without assigning it
        /// reports no MAC change.
        /// </summary>
        private bool isMACChanged;

        /// <summary>
        /// Gets or sets a value indicating whether is MAC changed.
        /// </summary>
        /// <value><c>true</c> if is MAC changed; otherwise, <c>false</c>.</value>
        public bool IsMACChanged 
        { 
            get
            {
                return isMACChanged;
            }

            // Writes only on a real change; there is no change notification.
            set
            {
                if (isMACChanged != value)
                {
                    this.isMACChanged = value;
                }
            } 
        }
    }
}
