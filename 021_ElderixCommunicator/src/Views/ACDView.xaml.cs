/*
 * Content view that produces copies of itself through CreateView; its Init and ShutDown overrides
 * do nothing.
 */
using Elderix.Communicator.Views.Interfaces;
using System.Windows.Controls;

namespace Elderix.Communicator.Views
{
    /// <summary>
    /// Interaction logic for ACDView.xaml
    /// </summary>
    public partial class ACDView : ContentBase
    {
        public ACDView()
        {
            InitializeComponent();
        }

        public override ContentBase CreateView(IViewModelFactory viewModelFactory)
        {
            base.CreateView(viewModelFactory);
            // The copy takes this view's DataContext as it stands after the base call, so both
            // views show the same data object.
            return new ACDView() { DataContext = DataContext };
        }

        public override void Init()
        {
        }

        public override void ShutDown()
        {
        }

    }
}
