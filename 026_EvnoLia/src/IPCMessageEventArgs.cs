/*
 * Carries one received message id and its payload; the byte array is kept by reference, not
 * copied.
 */
using System;

namespace EvnoLia {

   class IPCMessageEventArgs : EventArgs {

      private int messageID;
      private byte[] message;

      public IPCMessageEventArgs(int messageID, ref byte[] msg) {

         this.messageID = messageID;
         this.message = msg;

      }

      public byte[] MessageData {
         get { return message; }
      }

      public int MessageID {
         get { return messageID; }
      }
   }
}
