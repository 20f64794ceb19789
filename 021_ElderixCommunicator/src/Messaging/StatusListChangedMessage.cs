using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
	/// A message to signal that the inputed status list has changed
	/// </summary>
    public class StatusListChangedMessage : MessageBase { }
}
