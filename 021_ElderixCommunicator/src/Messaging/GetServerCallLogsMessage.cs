using Elderix.Communicator.Models;
using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// GetServerCallLogsMessage Class
    /// </summary>
    public class GetServerCallLogsMessage : MessageBase
    {
        /// <summary>
        /// Initializes a new instance of the GetServerCallLogsMessage class.
        /// </summary>
        public GetServerCallLogsMessage()
        {
        }
    }
}
