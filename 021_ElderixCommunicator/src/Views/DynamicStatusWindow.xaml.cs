/*
 * Status window whose layout comes from its XAML and which closes itself when its close-request
 * handler runs.
 */
namespace Elderix.Communicator.Views
{
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.Contracts;
    using System.Media;
    using System.Windows;
    using System.Windows.Controls;

    using GalaSoft.MvvmLight.Messaging;
    using Elderix.Communicator.Views.Interfaces;
    using Elderix.Communicator.Views.ViewModels;
    using Elderix.Communicator.Views;
    using System.Windows.Automation.Provider;
    /// <summary>
    /// Interaction logic for DynamicStatusWindow.xaml
    /// </summary>
    public partial class DynamicStatusWindow : SingleInstanceWindow, IModalDialog
    {   
        /// <summary>
        /// Initializes a new instance of the <see cref="DynamicStatusWindow"/> class.
        /// </summary>
        public DynamicStatusWindow()
        {
            // Loads the XAML-defined content; named elements are unavailable until this runs.
            InitializeComponent();
        }

        /// <summary>
        /// Ignores both the sender and the request arguments, so every close request closes the
        /// window unconditionally.
        /// </summary>
        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            Close();
        }
    }
}
