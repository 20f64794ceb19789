using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary> A message to signal that the feature list has changed </summary>
    public class FeatureListChangedMessage : MessageBase { }
}
