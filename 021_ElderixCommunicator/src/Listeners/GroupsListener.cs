namespace Elderix.Communicator.Listeners
{
    using Elderix.Communicator.WebServices;

    /// <summary>
    /// Starts a thread for synchronizing groups.
    /// </summary>
    public class GroupsListener
    {
        private IWebServicesService webServicesService;

        /// <summary>
        /// Only stores the web services reference; no thread is started here.
        /// </summary>
        public GroupsListener(IWebServicesService webServicesService)
        {
            this.webServicesService = webServicesService;
        }

        ~GroupsListener()
        {

        }

    }
}
