using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// Asks the softphone to write its diagnostic dump before an error report is sent.
    /// </summary>
    public class SendWspDumpMessage : MessageBase
    {
    }
}
