/*
 * Wraps a Domino mail document as a mailbox item. Recipients, subject, sender, body, delivery
 * date, Notes URL and file attachments are copied into the base item at construction, and the ID
 * is built under the EmailEntry/ path from the document's ID. Deleted and Exists both follow the
 * flag given by the folder that created the item.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Domino;
using SyriFen.PIM.BaseClasses;

namespace SyriFen.PIM.LotusNotes
{
    internal class MailboxItem : BaseMailboxItem
    {
        private readonly IFolder parent;
        private readonly bool deleted;
        private readonly string notesUrl;

        public MailboxItem(NotesDocument doc, IFolder parent, bool deleted)
        {
            this.deleted = deleted;
            this.parent = parent;
            this.Recipients = Tools.GetRecipients(doc, "SendTo");
            this.Subject = Tools.GetItemValue<string>(doc, "Subject");
            string orig = Tools.GetItemValue<string>(doc, "From");
            this.Originator = Tools.CreateEmail(orig);
            this.Content = Tools.GetItemValue<string>(doc, "Body");
            this.notesUrl = Tools.GetNotesUrl(doc);
            // DeliveredDate is read as text and converted by Tools.StringToDate rather than read
            // as a DateTime.
            string date = Tools.GetItemValue<string>(doc, "DeliveredDate");
            this.Date = Tools.StringToDate(date);
            this.ID = PIMID.BuildID("lotusnotes", "EmailEntry/" + Tools.GetID(doc));

            this.Attachments = GetAttachments(doc);
        }

        /// <summary>
        /// Collects only embedded objects of attachment type from the Body rich-text field and
        /// skips other embedded objects. A Body that is not rich text, or has no embedded objects,
        /// gives an empty array.
        /// </summary>
        private static IAttachment[] GetAttachments(IDocument doc)
        {
            ArrayList a = new ArrayList();

            try
            {
                NotesRichTextItem item = doc.GetFirstItem("Body") as NotesRichTextItem;

                if (item != null)
                {
                    Array embeddedObjects = item.EmbeddedObjects as Array;

                    if (embeddedObjects != null)
                    {
                        foreach (NotesEmbeddedObject obj in embeddedObjects)
                        {
                            if (obj.type == RICHTEXT_OBJECTTYPES.EMBED_ATTACHMENT)
                            {
                                a.Add(new Attachment(obj));
                            }
                        }
                    }
                }
            }
            catch (System.Runtime.InteropServices.COMException cex)
            {
                // Any COM or other error discards what was collected so far and yields an empty
                // array, so attachments alone do not make building the item fail.
                Common.Logging.LogManager.GetCurrentClassLogger().Error(cex);

                return new IAttachment[] { };
            }
            catch (Exception ex)
            {
                Common.Logging.LogManager.GetCurrentClassLogger().Error(ex);

                return new IAttachment[] { };
            }

            IAttachment[] attachments = new IAttachment[a.Count];
            a.CopyTo(attachments);

            return attachments;
        }

        #region BaseMailboxItem Overrides

        public override IFolder Folder
        {
            get
            {
                return parent;
            }
        }

        public override Boolean Deleted
        {
            get
            {
                return deleted;
            }
        }

        public override bool Exists
        {
            get
            {
                return !this.deleted;
            }
        }

        public override bool CanDisplay
        {
            get { return true; }
        }

        public override bool Display()
        {
            // The URL goes to rundll32 and url.dll's FileProtocolHandler, which hands it to the
            // handler registered for its scheme; true is returned without waiting for or checking
            // the result.
            if (!String.IsNullOrEmpty(this.notesUrl))
            {
                Process.Start("rundll32.exe", "url.dll,FileProtocolHandler " + this.notesUrl);
                return true;
            }

            return false;
        }

        #endregion
    }
}
