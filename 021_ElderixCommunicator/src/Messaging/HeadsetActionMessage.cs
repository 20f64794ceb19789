using SyriFen.HidService;
using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{	
    /// <summary>
    /// Broadcast message used to declare a headset action has been detected
    /// </summary>
    public class HeadsetActionMessage : MessageBase
    {
        /// <summary>
        /// Action and button are stored as passed, unchecked, so handlers can tell which control
        /// raised the action.
        /// </summary>
        public HeadsetActionMessage(HidButtonAction action, IHidButtonControl button)
        {
            this.Action = action;
            this.Button = button;
        }

        public HidButtonAction Action { get; private set; }
        public IHidButtonControl Button { get; private set; }
    }
}
