/*
 * The code-behind of the dialog that names or renames a contact group. It loads its XAML and
 * forwards close requests, with their result, to DialogCloser.
 */
namespace Elderix.Communicator.Views
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Elderix.Communicator.Views.Interfaces;
    using Elderix.Communicator.Views.ViewModels;

    /// <summary>
    /// Names a new contact group or renames one.
    /// </summary>
    public partial class GroupEditorWindow : Window, IModalDialog
    {
        public GroupEditorWindow()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Only args.Result is used. It is passed, with this window, to DialogCloser.
        /// </summary>
        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            DialogCloser.Close(this, args.Result);
        }
    }
}
