using System.Windows.Controls;

namespace Elderix.Communicator.Views.Interfaces
{
    public class ContentBase : UserControl
    {
        /// <summary>
        ///  Initializes the view
        /// </summary>
        public virtual void Init()
        {
        }

        /// <summary>
        /// Shuts down the view
        /// </summary>
        public virtual void ShutDown()
        {
        }

        /// <summary>
        /// The default returns null, so callers must allow for that when a subclass does not
        /// override it.
        /// </summary>
        public virtual ContentBase CreateView(IViewModelFactory viewModelFactory)
        {
            return null;
        }
    }
}
