using System;
using System.Windows;
using System.Windows.Forms;

using Common.Logging;
using GalaSoft.MvvmLight.Messaging;
using Elderix.Communicator.ExtensionMethods;

namespace SyriFen.Telephony
{
    /// <summary>
    /// Handler delegate type for the DTMF digit event.
    /// </summary>
    public delegate void DTMFDigitEventHandler(object sender, DTMFDigitEventArgs args);

    /// <summary>
    /// Enum defining possible disconnect reasons. Received via a line status change event
    /// when line is Disconnected.
    /// </summary>
    public enum DisconnectReason
    {
        /// <summary>
        /// C# reads leading zeros as decimal, not octal: 00200 is 200 and 00736 is 736.
        /// </summary>
        Normal = 00200,
        Answered = 00202,
        Transfer = 00736,
        DestinationBusy = 8888,
        VMTransferAnnounce = 9999
    }

}
