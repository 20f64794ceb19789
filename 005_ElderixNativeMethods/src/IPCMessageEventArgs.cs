using System;

namespace Elderix.NativeMethods
{
	/// <summary>
	/// A message received through WM_COPYDATA: the sender's message ID (dwData) and its bytes.
	/// </summary>
	public class IPCMessageEventArgs : EventArgs
	{
		public IPCMessageEventArgs( int messageID, ref byte[] msg )
		{
			this.messageID = messageID;
			message = msg;
		}

		public byte[] MessageData
		{
			get { return this.message; }
		}

		public int MessageID
		{
			get { return this.messageID; }
		}

		private readonly byte[] message;
		private readonly int messageID;
	}
}
