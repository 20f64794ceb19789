using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// Reports whether calls may be made while the SIP softphone is offline.
    /// </summary>
    public class MinetOffLineCallMessage : MessageBase
    {
        public MinetOffLineCallMessage(bool isSipOffLineCallAllow)
        {
            this.IsSipOffLineCallAllow = isSipOffLineCallAllow;
        }

        public bool IsSipOffLineCallAllow { get; private set; }
    }
}
