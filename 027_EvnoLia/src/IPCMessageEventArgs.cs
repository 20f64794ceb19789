/*
 * Pairs a numeric message id with a byte payload. The array is stored by reference, not copied, so
 * any later change to it shows through MessageData.
 */
using System;

namespace EvnoLia
{
    class IPCMessageEventArgs : EventArgs
    {
        byte[] message;
        int messageID;

        public IPCMessageEventArgs(int messageID, ref byte[] msg)
        {
            this.messageID = messageID;
            message = msg;
        }

        public byte[] MessageData
        {
            get { return message; }
        }

        public int MessageID
        {
            get { return messageID; }
        }
    }
}
