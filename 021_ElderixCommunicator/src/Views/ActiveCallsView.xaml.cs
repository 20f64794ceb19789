/*
 * Shows active calls. CreateView builds a new view bound to a factory-made view model, and setting
 * DataContext also points the ViewModelDS resource at that view model.
 */
using System.Windows.Controls;
using System.Windows.Data;
using Elderix.Communicator.Views.Interfaces;

namespace Elderix.Communicator.Views
{
    /// <summary>
    /// Interaction logic for ActiveCallsView.xaml
    /// </summary>
    public partial class ActiveCallsView : ContentBase
    {
        public ActiveCallsView()
        {
            InitializeComponent();
        }

        public new object DataContext
        {
            get
            {
                return base.DataContext;
            }

            set
            {
                base.DataContext = value;

                // The resource may be missing or of another type. In either case ds is null and
                // only the base DataContext changes.
                var ds = TryFindResource("ViewModelDS") as ObjectDataProvider;
                if (ds != null)
                {
                    ds.ObjectInstance = DataContext;
                }
            }
        }

        public override ContentBase CreateView(IViewModelFactory viewModelFactory)
        {
            base.CreateView(viewModelFactory);
            return new ActiveCallsView() { DataContext = viewModelFactory.CreateActiveCallsViewModel(true) };
        }
    }
}
