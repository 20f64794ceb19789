/*
 * Single-instance modal window that mirrors each new DataContext into the ViewModelDS resource, so
 * XAML bindings on that provider follow the window's data, and that closes on any close request.
 */
using Elderix.Communicator.Views.Interfaces;
using Elderix.Communicator.Views.ViewModels;
using System.Windows;
using System.Windows.Data;

namespace Elderix.Communicator.Views
{
    /// <summary>
    /// Interaction logic for AccountInfoWindow.xaml
    /// </summary>
    public partial class AccountInfoWindow : SingleInstanceWindow, IModalDialog
    {
        public AccountInfoWindow()
        {
            InitializeComponent();
            // Assign the DataContext to the Resource DataSource
            DataContextChanged += ContactInformation_DataContextChanged;
        }

        public void ContactInformation_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // The handler does nothing if no resource has this key or if the resource is not an
            // ObjectDataProvider.
            var objDS = TryFindResource("ViewModelDS") as ObjectDataProvider;
            if (objDS != null)
            {
                objDS.ObjectInstance = DataContext;
            }
        }

        #region IModalDialog Members
        /// <summary>
        /// The result in args is not used here.
        /// </summary>
        public void HandleCloseRequest(object sender, CloseRequestEventArgs args)
        {
            this.Close();
        }
        #endregion
    }
}
