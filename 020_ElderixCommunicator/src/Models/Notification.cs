/*
 * Bindable notification holding a type, title and detail text, a named fix with its action, and a
 * view of destinations; each setter raises PropertyChanged only when the value actually changes.
 */
namespace Elderix.Communicator.Models
{
    using System.ComponentModel;
    using System.Runtime.Serialization;

    [DataContract(Name = "Notification", Namespace = "http://www.vendor.example/ucs/ws/model")]
    public class Notification : INotifyPropertyChanged
    {
        private NotificationType notifType;

        private string titleText;
        private string detailText;
        private string fixName;
        private NotificationFixAction fixAction;

        /// <summary>
        /// Replaced as a whole through Destinations; filtering or changes inside the view itself
        /// raise nothing from this class.
        /// </summary>
        private ICollectionView destinationsView;

        /// <summary>
        /// FixName is the only field given a starting value; NotifType and FixAction keep their
        /// enums' zero value and the texts stay null.
        /// </summary>
        public Notification()
        {
            // Always make an OperationFix the default choice.
            this.fixName = "OperationFix";
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public NotificationType NotifType
        {
            get { return this.notifType; }

            set
            {
                if (this.notifType != value)
                {
                    this.notifType = value;
                    this.RaisePropertyChanged("NotifType");
                }
            }
        }

        public string TitleText
        {
            get { return this.titleText; }

            set
            {
                if (this.titleText != value)
                {
                    this.titleText = value;
                    this.RaisePropertyChanged("TitleText");
                }
            }
        }

        public string DetailText
        {
            get { return this.detailText; }

            set
            {
                if (this.detailText != value)
                {
                    this.detailText = value;
                    this.RaisePropertyChanged("DetailText");
                }
            }
        }

        public string FixName
        {
            get { return this.fixName; }

            set
            {
                if (this.fixName != value)
                {
                    this.fixName = value;
                    this.RaisePropertyChanged("FixName");
                }
            }
        }

        public NotificationFixAction FixAction
        {
            get { return this.fixAction; }

            set
            {
                if (this.fixAction != value)
                {
                    this.fixAction = value;
                    this.RaisePropertyChanged("FixAction");
                }
            }
        }

        public ICollectionView Destinations
        {
            get { return this.destinationsView; }

            set
            {
                // Compares view references, so assigning the same view again raises nothing.
                if (this.destinationsView != value)
                {
                    this.destinationsView = value;
                    this.RaisePropertyChanged("Destinations");
                }
            }
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first means a handler removed on another thread
            // between the check and the call cannot leave a null to invoke.
            var copy = this.PropertyChanged;
            if (copy != null)
            {
                copy(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
