namespace Elderix.Communicator.Models
{
    /// <summary>
    /// Constants shared by the web service data contracts.
    /// </summary>
    public class WebServiceContants
    {
        /// <summary>
        /// The XML namespace of the web service model types.
        /// </summary>
        public const string ModelNamespace = "http://www.vendor.example/ucs/ws/model";

        /// <summary>
        /// Initializes a new instance of the <see cref="WebServiceContants"/> class.
        /// </summary>
        public WebServiceContants()
        {
        }
    }
}
