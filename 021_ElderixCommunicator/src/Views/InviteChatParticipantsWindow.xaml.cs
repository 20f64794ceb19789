namespace Elderix.Communicator.Views
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Elderix.Communicator.Views.Interfaces;
    using Elderix.Communicator.Views.ViewModels;

    /// <summary>
    /// Chooses the contacts to invite to a chat; contacts can also be dropped on the list.
    /// </summary>
    public partial class InviteChatParticipantsWindow : Window, IModalDialog
    {
        public InviteChatParticipantsWindow()
        {
            this.InitializeComponent();
        }

        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            DialogCloser.Close(this, args.Result);
        }
    }
}
