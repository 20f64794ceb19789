namespace Elderix.Communicator.Views
{
    using System.Windows.Controls;

    /// <summary>
    /// The contact search box of the dialogs: its data context is a ContactSearchViewModel. A
    /// double click or Enter on a match picks it (the view model's ItemSelectedCommand takes the
    /// match's index).
    /// </summary>
    public partial class ContactSearchControl : UserControl
    {
        public ContactSearchControl()
        {
            this.InitializeComponent();
        }
    }
}
