using GalaSoft.MvvmLight.Messaging;

namespace Elderix.Communicator.Messaging
{
    /// <summary>
    /// Asks for the inline text of an account's status to be changed; an empty AccountID is the user's own account.
    /// </summary>
    public class RequestInlineTextChangeMessage : MessageBase
    {
        public RequestInlineTextChangeMessage(string inlineText, string accountID)
        {
            this.InlineText = inlineText;
            this.AccountID = accountID;
        }

        public string InlineText { get; private set; }

        public string AccountID { get; private set; }
    }
}
