/*
 * The code-behind of the knowledge management search criteria dialog. The constructor builds the
 * XAML, and close requests pass their Result to DialogCloser.
 */
namespace Elderix.Communicator.Views
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Elderix.Communicator.Views.Interfaces;
    using Elderix.Communicator.Views.ViewModels;

    /// <summary>
    /// The search criteria of knowledge management.
    /// </summary>
    public partial class KMSearchCriteriaWindow : Window, IModalDialog
    {
        public KMSearchCriteriaWindow()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The result of the close request is forwarded as this dialog's outcome.
        /// </summary>
        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            DialogCloser.Close(this, args.Result);
        }
    }
}
