/*
 * Shows call history. CreateView makes a new view whose DataContext comes from the factory. The
 * DataContext setter copies that object into the ViewModelDS data provider so that XAML bindings
 * to it see the view model.
 */
using Common.Logging;
using System.Windows.Controls;
using System.Windows.Data;
using Elderix.Communicator.Views.Interfaces;

namespace Elderix.Communicator.Views
{
    /// <summary>
    /// Interaction logic for CallHistoryView.xaml
    /// </summary>
    public partial class CallHistoryView : ContentBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CallHistoryView" /> class.
        /// </summary>
        public CallHistoryView()
        {
            this.InitializeComponent();
        }


        /// <summary>
        /// This member hides the base DataContext rather than overriding it. The provider update
        /// runs only when the assignment is made through a CallHistoryView-typed reference.
        /// </summary>
        public new object DataContext
        {
            get
            {
                return base.DataContext;
            }

            set
            {
                base.DataContext = value;

                ObjectDataProvider ds = TryFindResource("ViewModelDS") as ObjectDataProvider;
                if (ds != null)
                {
                    ds.ObjectInstance = DataContext;
                }
            }
        }

        /// <summary>
        /// CreateView returns a fresh instance, not this one, and the base result, which is null,
        /// is discarded.
        /// </summary>
        public override ContentBase CreateView(IViewModelFactory viewModelFactory)
        {
            base.CreateView(viewModelFactory);
            return new CallHistoryView() { DataContext = viewModelFactory.CreateCallHistoryViewModel(true) };
        }
    }
}
