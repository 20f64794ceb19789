using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Elderix.Communicator.Views.Interfaces;
using Elderix.Communicator.Views.ViewModels;
namespace Elderix.Communicator.Views
{
    /// <summary>
    /// Interaction logic for ForwardPromptWindow.xaml
    /// </summary>
    public partial class ForwardPromptWindow : Window, IModalDialog
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ForwardPromptWindow"/> class.
        /// </summary>
        public ForwardPromptWindow()
        {
            this.InitializeComponent();
            // Subscribing here keeps the ViewModelDS resource in step with every DataContext,
            // including the one ModalDialogService assigns before showing the window.
            this.DataContextChanged += new DependencyPropertyChangedEventHandler(this.HandleDataContextChanged);
        }

        /// <summary>
        /// Handles the request to close on the ViewModel.
        /// </summary>
        /// <param name="sender">The caller of the event.</param>
        /// <param name="args">CloseRequestEventArg with close window request.result.</param>
        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            // WPF allows setting DialogResult only on a window opened with ShowDialog. For a
            // window opened with Show, this assignment throws InvalidOperationException.
            this.DialogResult = args.Result;
            this.Close();
        }

        /// <summary>
        /// Handles the Closed event.
        /// </summary>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // This runs on every close, including the title-bar button and Cancel, so CloseCommand
            // runs even when the view model never asked to close. The checks skip it when there is
            // no window view model or no command, or when the command cannot execute.
            IWindowViewModel closingWindowDataContext = this.DataContext as IWindowViewModel;
            if ((closingWindowDataContext != null) && (closingWindowDataContext.CloseCommand != null) && closingWindowDataContext.CloseCommand.CanExecute(null))
            {
                closingWindowDataContext.CloseCommand.Execute(null);
            }
        }

        /// <summary>
        /// Handles the DataContextChanged event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        public void HandleDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // TryFindResource returns null instead of throwing when the key is absent. The XAML
            // declares ViewModelDS empty, so bindings through it see nothing until this line sets
            // it; a null DataContext is passed on too.
            System.Windows.Data.ObjectDataProvider viewModel = TryFindResource("ViewModelDS") as System.Windows.Data.ObjectDataProvider;
            if (viewModel != null)
            {
                viewModel.ObjectInstance = this.DataContext;
            }
        }
    }
}
