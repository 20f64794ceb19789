using Elderix.Communicator.Models;
using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// UpdateCallLogNoteMessage Class
    /// </summary>
    public class UpdateCallLogNoteMessage : MessageBase
    {
        /// <summary>
        /// Initializes a new instance of the UpdateCallLogNoteMessage class.
        /// </summary>
        public UpdateCallLogNoteMessage(IDeviceCall call)
        {
            // The call is stored as given, is not checked for null, and cannot be replaced
            // afterwards.
            Call = call;
        }

        /// <summary>
        /// Gets the device call to update
        /// </summary>
        public IDeviceCall Call { get; private set; }
    }
}
