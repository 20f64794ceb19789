namespace Elderix.Communicator.Views
{
    using Elderix.Communicator.Views.ViewModels;

    using System.Windows.Controls;

    using Interfaces;

    /// <summary>
    /// A <see cref="Window"/> which represent the Chat History Window.
    /// </summary>
    public partial class ChatHistory : SingleInstanceWindow, IModalDialog
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChatHistory"/> class.
        /// </summary>
        public ChatHistory()
        {
            this.InitializeComponent();
        }

        /// <summary> 
        /// Close the current window after a close request from the view model 
        /// </summary> 
        /// <param name="sender">The event sender.</param> 
        /// <param name="args">The close request arguments.</param> 
        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            // The arguments carry a result, but this window ignores it and simply closes.
            this.Close();
        }
     }
}
