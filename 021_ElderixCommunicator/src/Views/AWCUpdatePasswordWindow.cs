/*
 * Code-behind for a modal password window: it moves focus to the password box once a user name
 * arrives, and closes with the result a close request carries.
 */
namespace Elderix.Communicator.Views
{
    using System.Windows;
    using Elderix.Communicator.Views.ViewModels;


    /// <summary>
    /// Interaction logic for AWCUpdatePasswordWindow.xaml
    /// </summary>
    public partial class AWCUpdatePasswordWindow : Interfaces.IModalDialog
    {
        public AWCUpdatePasswordWindow()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Runs when a bound value is pushed into the UserName box; an empty name leaves focus
        /// where it is.
        /// </summary>
        private void UserName_TargetUpdated(object sender, System.Windows.Data.DataTransferEventArgs args)
        {
            if (!string.IsNullOrEmpty(this.UserName.Text))
            {
                this.Password.Focus();
            }
        }

        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            this.DialogResult = args.Result;
            this.Close();
        }
    }    
}
