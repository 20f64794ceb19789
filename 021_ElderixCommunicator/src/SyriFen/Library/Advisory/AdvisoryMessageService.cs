namespace SyriFen.Library.Advisory
{
    using System;

    /// <summary>
    /// Holds the active advisory message and reads the category an advisory text starts with
    /// ("Meeting: Weekly review" is a Meeting advisory with the text "Weekly review").
    /// </summary>
    public class AdvisoryMessageService
    {
        private readonly object syncLock = new object();
        private string activeMessage = string.Empty;

        public string GetActiveMessage()
        {
            lock (this.syncLock)
            {
                return this.activeMessage;
            }
        }

        public void SetActiveMessage(string message)
        {
            lock (this.syncLock)
            {
                this.activeMessage = message ?? string.Empty;
            }
        }

        /// <summary>
        /// Returns the text after a leading category name and colon and sets type to that
        /// category; a message without one comes back unchanged and leaves type as it is.
        /// </summary>
        public string ParseMessage(string message, ref AdvisoryCategory type)
        {
            if (string.IsNullOrEmpty(message))
            {
                return string.Empty;
            }

            int colon = message.IndexOf(':');
            AdvisoryCategory category;
            if (colon > 0 && Enum.TryParse(message.Substring(0, colon).Trim(), true, out category) && Enum.IsDefined(typeof(AdvisoryCategory), category))
            {
                type = category;
                return message.Substring(colon + 1).Trim();
            }

            return message;
        }
    }
}
