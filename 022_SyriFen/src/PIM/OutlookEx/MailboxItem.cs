/*
 * Wraps an Outlook mail as a mailbox entry holding subject, body, originator, sent date and an ID
 * built under the outlook prefix. The same extraction runs at construction and on each Update from
 * PIMSource.UpdateItem, after which FireChanged notifies handlers. Attaching a Changed handler
 * puts the instance in PIMSource's ItemPool under its ID when that ID is not yet pooled.
 */
namespace SyriFen.PIM.OutlookEx
{
    using Elderix.Communicator.Models;
    using Elderix.OutlookContracts;
    using SyriFen.PIM.BaseClasses;

    internal class MailboxItem : BaseMailboxItem, IUpdatable
    {
        private readonly IFolder folder;

        public MailboxItem(IFolder f, OutlookItem item)
        {
            this.folder = f;
            // ID is set only inside the extraction, so a non-mail item leaves it at the base class
            // value, which then serves as the pool key.
            this.ExtractItemProperties(item);
        }

        public override event ItemChangedEventHandler Changed
        {
            add
            {
                this.ChangedEvent += value;

                // An instance already pooled under this ID is kept; this one is not swapped in.
                if (!PIMSource.Instance.ItemPool.ContainsKey(ID))
                {
                    PIMSource.Instance.ItemPool[ID] = this;
                }
            }

            remove
            {
                this.ChangedEvent -= value;

                // The item leaves the pool only when its last handler is gone and the pooled entry
                // for this ID is this instance.
                if (this.ChangedEvent == null && PIMSource.Instance.ItemPool.ContainsKey(ID)
                    && object.ReferenceEquals(PIMSource.Instance.ItemPool[ID], this))
                {
                    PIMSource.Instance.ItemPool.Remove(ID);
                }
            }
        }

        private event ItemChangedEventHandler ChangedEvent;

        public override IFolder Folder
        {
            get { return this.folder; }
        }

        public override bool Exists
        {
            get { return true; }
        }

        public override bool Deleted
        {
            get { return false; }
        }

        public override bool Display()
        {
            return Tools.Display(this.ID);
        }

        public void FireChanged()
        {
            var args = new ItemChangedEventArgs(this);

            if (this.ChangedEvent != null)
            {
                this.ChangedEvent(this, args);
            }
        }

        public void Update(OutlookItem item)
        {
            this.ExtractItemProperties(item);
        }

        private void ExtractItemProperties(OutlookItem item)
        {
            var mail = item as OutlookMailItem;
            if (mail != null)
            {
                Subject = mail.Subject;
                Content = mail.Body;
                Originator = new Email(mail.Sender.Label, mail.Sender.Data);
                Date = mail.SentOn;
                // ID is rebuilt on every update; the pool entry keeps the key it was added under
                // even if this value changes.
                ID = PIMID.BuildID("outlook", mail.ID);
            }
        }
    }
}
