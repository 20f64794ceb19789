using System.Windows;
using Elderix.Communicator.Views.Interfaces;
using Elderix.Communicator.Views.ViewModels;

namespace Elderix.Communicator.Views {
	public partial class PhoneSelectionWindow : Window, IModalDialog	{
		public PhoneSelectionWindow() {
			InitializeComponent();
			// Activates once loaded so the dialog comes to the foreground.
			Loaded += OnWindowLoaded;			
		}

		/// <summary>
		/// Handles the the close request event for the dialog window
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="args">The event arguments</param>
		public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
		{
			// There is no IsVisible guard here, so the request must arrive while the dialog is
			// still shown.
			DialogResult = args.Result;
			Close();
		}

		private void OnWindowLoaded(object sender, RoutedEventArgs e) {
			Activate();
		}
	}
}
