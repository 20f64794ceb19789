/*
 * Messenger message that reports a PIM source of the given PIMType as ready, with the type set
 * once on construction.
 */
using GalaSoft.MvvmLight.Messaging;
using Elderix.Communicator.Models;

namespace SyriFen.PIM
{
    public class PimReadyMessage : MessageBase
    {
        public PimReadyMessage(PIMType pimType)
        {
            PIMType = pimType;
        }

        public PIMType PIMType { get; private set; }
    }
}
