using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// Signals the Csync Thread has finished syncing Corp contacts
    /// </summary>
    public class CorporateContactsSyncFinishedMessage : MessageBase
    {
        /// <summary>
        /// Gets the ErroInSync message&gt; if error while syncing the colleagues
        /// </summary>
        public string ErroInSync
        {
            get;
            set;
        }

        public CorporateContactsSyncFinishedMessage(string ErroeMesg)
        {
            // Stored unchanged, null included; the public setter lets receivers overwrite it.
            ErroInSync = ErroeMesg;
        }

        public CorporateContactsSyncFinishedMessage()
        {
            // Empty string means no sync error.
            ErroInSync = string.Empty;
        }
    }
}
