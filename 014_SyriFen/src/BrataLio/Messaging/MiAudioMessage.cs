/*
 * MVVM Light message carrying an identifier and a text, both set in the constructor and publicly
 * settable afterwards.
 */
using GalaSoft.MvvmLight.Messaging;

namespace SyriFen.BrataLio.Messaging
{
    public class MiAudioMessage : MessageBase
    {
        public MiAudioMessage(MiVBMessageIdentifier mssageId, string message)
        {
            MssageId = mssageId;
            Message = message;
        }

        public MiVBMessageIdentifier MssageId { get; set; }

        public string Message { get; set; }
    }
}
