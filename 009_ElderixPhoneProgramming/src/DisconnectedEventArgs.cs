/*
 * Carries the DisconnectReason for IPhone's Disconnected event, set once through the constructor.
 */
using System;

namespace Elderix.Phone.Programming
{
	public class DisconnectedEventArgs : EventArgs
	{
		public DisconnectReason Reason { get; private set; }

		public DisconnectedEventArgs(DisconnectReason reason)
		{
			this.Reason = reason;
		}
	}
}
