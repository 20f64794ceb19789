using System.Windows;
using System.Windows.Controls;
using Elderix.Communicator.Views.Interfaces;
using Elderix.Communicator.Views.ViewModels;

namespace Elderix.Communicator.Views
{
	/// <summary>
	/// Interaction logic for PhoneConnectionWindow.xaml
	/// </summary>
	public partial class PhoneConnectionWindow : Window, IModalDialog
	{
		public PhoneConnectionWindow()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Handles the the close request event for the dialog window
		/// </summary>
		/// <param name="sender">The sender of the event</param>
		/// <param name="args">The event arguments</param>
		public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
		{
			// Setting DialogResult on a window no longer shown as a dialog throws, so a close
			// request arriving after the window is hidden is ignored.
			if (IsVisible)
			{
				DialogResult = args.Result;
				Close();
			}
		}


        public string Extension
        {
            get; set;
        }
	}
}
