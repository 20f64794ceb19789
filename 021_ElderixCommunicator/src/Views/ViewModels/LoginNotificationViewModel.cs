namespace Elderix.Communicator.Views.ViewModels
{
    using System.Windows.Input;

    using GalaSoft.MvvmLight.Command;

    using Elderix.Communicator.Models;
    using SyriFen.Library;

    /// <summary>
    /// The pop-up telling that a contact on the login notification list has logged in or out.
    /// </summary>
    public class LoginNotificationViewModel : ContactWindowViewModelBase
    {
        private readonly IContactActions contactActions;
        private ICommand chatCommand;
        private ICommand dismissCommand;

        public LoginNotificationViewModel(IContactActions contactActions, IContact contact, bool hasLoggedIn)
            : base(contact)
        {
            this.contactActions = contactActions;
            this.HasLoggedIn = hasLoggedIn;
        }

        public bool HasLoggedIn { get; private set; }

        /// <summary>
        /// Gets the text of the pop-up, e.g. "Jane Doe has logged in".
        /// </summary>
        public string NotificationText
        {
            get { return string.Format(LocalizationHelper.FindString(this.HasLoggedIn ? "LoginNotificationLoggedIn" : "LoginNotificationLoggedOut"), this.DisplayName); }
        }

        /// <summary>
        /// Gets the command that opens a chat with the contact and closes the pop-up.
        /// </summary>
        public ICommand ChatCommand
        {
            get
            {
                return this.chatCommand ?? (this.chatCommand = new RelayCommand(
                    () =>
                        {
                            this.contactActions.Chat(new[] { this.Contact });
                            this.RaiseCloseRequest();
                        },
                    () => this.HasLoggedIn && this.Contact != null && this.contactActions.CanChat(new[] { this.Contact })));
            }
        }

        public ICommand DismissCommand
        {
            get { return this.dismissCommand ?? (this.dismissCommand = new RelayCommand(() => this.RaiseCloseRequest())); }
        }
    }
}
