/*
 * Adds no members to MessageBase, so receivers tell it apart by its type alone.
 */
using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Views.Messaging {
	public class LoginMessage : MessageBase {}
}
