/*
 * Code-behind for the consult prompt dialog; it only builds its XAML and closes on the view
 * model's request.
 */
namespace Elderix.Communicator.Views
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using Elderix.Communicator.Views.Interfaces;
    using Elderix.Communicator.Views.ViewModels;

    /// <summary>
    /// Asks for the number or contact to consult (NumberPromptViewModel).
    /// </summary>
    public partial class ConsultPromptWindow : Window, IModalDialog
    {
        public ConsultPromptWindow()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// DialogCloser hands the request's result to a ShowDialog caller, and still closes a
        /// window that was opened with Show.
        /// </summary>
        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            DialogCloser.Close(this, args.Result);
        }
    }
}
