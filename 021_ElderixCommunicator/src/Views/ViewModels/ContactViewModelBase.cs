/*
 * Holds the shared part of every row that shows a contact: the linked contact, a display name
 * built in the user's chosen name order, a lazily loaded picture, and search matching over the
 * contact's fields. RelinkContact is where the contact changes. It moves a weak PropertyChanged
 * listener for all properties from the old contact to the new one and resets the picture state.
 * ReceiveWeakEvent turns contact changes into DisplayName notifications, and into ContactImage
 * reloads when the picture URL may have changed. Missing pictures are requested over the
 * messenger, which calls HandleImageUpdated back with a file path.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Windows;
    using System.Windows.Media.Imaging;

    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.Messaging;

    using Elderix.Communicator.ExtensionMethods;
    using Elderix.Communicator.Messaging;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.Settings;

    /// <summary>
    /// Base of the list rows that show a contact: display name, picture and search matching. It
    /// follows the linked contact through weak property-change events.
    /// </summary>
    public abstract class ContactViewModelBase : ViewModelBase, IContactViewModelBase, IWeakEventListener
    {
        /// <summary>
        /// Matches search text made only of dialable characters, e.g. "+1 (555) 010-0100".
        /// </summary>
        protected static readonly Regex IsNumeric = new Regex(@"^[0-9+*#()\-\s]+$", RegexOptions.Compiled);

        /// <summary>
        /// May be null; every member checks for a null contact before reading it.
        /// </summary>
        private IContact contact;
        /// <summary>
        /// Cached picture; null means it has not been loaded yet or the last load failed.
        /// </summary>
        private BitmapImage contactImage;
        /// <summary>
        /// Set once the request message has gone out, so repeated reads of ContactImage do not send
        /// more requests. It is reset when the contact or its PictureURL changes.
        /// </summary>
        private bool imageRequested;

        protected ContactViewModelBase(IContact contact)
        {
            // Goes through RelinkContact so the listener is attached from the start.
            this.RelinkContact(contact);
        }

        public IContact Contact
        {
            get { return this.contact; }
        }

        public virtual string DisplayName
        {
            get { return GetDisplayName(this.contact); }
        }

        /// <summary>
        /// Gets the contact's picture from the local picture cache; a missing picture is asked for
        /// once and shown when it arrives.
        /// </summary>
        public BitmapImage ContactImage
        {
            get
            {
                // Work happens only when nothing is cached and the contact has a PictureURL;
                // otherwise the cached value, or null, is returned.
                if (this.contactImage == null && this.contact != null && !string.IsNullOrEmpty(this.contact.PictureURL))
                {
                    var path = this.contact.GetLocalImagePath(ApplicationSettings.Default.ContactPicturesPath);
                    if (!string.IsNullOrEmpty(path) && File.Exists(path))
                    {
                        // A failed load leaves the cache null, so the next read tries the file
                        // again.
                        this.contactImage = LoadImage(path);
                    }
                    else if (!this.imageRequested)
                    {
                        // The flag is set before sending, so any read after this point finds it
                        // set.
                        this.imageRequested = true;
                        // The message carries HandleImageUpdated as its callback for the resulting
                        // path.
                        Messenger.Default.ThreadSafeSend(new RequestContactImageUpdateMessage(this.contact, this.HandleImageUpdated));
                    }
                }

                return this.contactImage;
            }
        }

        public bool ShowContactImages
        {
            // Read from the settings on every get; this class raises no change for it.
            get { return ApplicationSettings.Default.ShowContactImages; }
        }

        /// <summary>
        /// Gets the name shown for a contact in the display order the user chose; without a name
        /// the company, then the default number is shown.
        /// </summary>
        public static string GetDisplayName(IContact contact)
        {
            if (contact == null)
            {
                return string.Empty;
            }

            string[] parts;
            // Picks the part order; FirstMiddleLast and any other value fall to the default order.
            switch (ApplicationSettings.Default.DisplayNameOrder)
            {
                case DisplayNameMethod.LastFirstMiddle:
                    parts = new[] { contact.LastName, contact.FirstName, contact.MiddleName };
                    break;
                case DisplayNameMethod.FirstLast:
                    parts = new[] { contact.FirstName, contact.LastName };
                    break;
                case DisplayNameMethod.LastFirst:
                    parts = new[] { contact.LastName, contact.FirstName };
                    break;
                default:
                    parts = new[] { contact.FirstName, contact.MiddleName, contact.LastName };
                    break;
            }

            // Null or whitespace-only parts are dropped and the rest are trimmed. For example,
            // FirstLast with First " Ann " and Last "Lee" gives "Ann Lee", with no doubled spaces.
            var name = string.Join(" ", parts.Where(p => !string.IsNullOrWhiteSpace(p)).Select(p => p.Trim()));
            if (string.IsNullOrEmpty(name))
            {
                // With no name parts, the company is used, then the raw default number rather than
                // its display form.
                name = !string.IsNullOrWhiteSpace(contact.CompanyName)
                    ? contact.CompanyName.Trim()
                    : (contact.DefaultPhone != null ? contact.DefaultPhone.Number : string.Empty);
            }

            // The phone's Number can itself be null, so the result is never null.
            return name ?? string.Empty;
        }

        /// <summary>
        /// Joins a name and a number as "name (number)"; either one alone is shown as it is.
        /// </summary>
        public static string BuildDisplayName(string name, string number)
        {
            // A blank name yields the number alone: (" ", "100") gives "100".
            if (string.IsNullOrWhiteSpace(name))
            {
                return number ?? string.Empty;
            }

            // Equal values are shown once, so ("100", "100") gives "100" rather than "100 (100)".
            if (string.IsNullOrWhiteSpace(number) || name == number)
            {
                return name;
            }

            return string.Format("{0} ({1})", name, number);
        }

        /// <summary>
        /// True when the search text is empty or found, ignoring case, in the contact's names,
        /// company, numbers or e-mail addresses.
        /// </summary>
        public virtual bool Matches(string searchText)
        {
            // An empty search matches every row, so clearing the filter shows everything.
            if (string.IsNullOrEmpty(searchText))
            {
                return true;
            }

            if (this.contact == null)
            {
                return false;
            }

            // Ordinal, case-insensitive substring test; null or empty fields never match.
            Func<string, bool> contains = s => !string.IsNullOrEmpty(s) && s.IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0;
            // DisplayName is tested first because it joins the parts: "n L" matches "Ann Lee"
            // although no single name field contains it.
            return contains(this.DisplayName)
                || contains(this.contact.FirstName)
                || contains(this.contact.LastName)
                || contains(this.contact.MiddleName)
                || contains(this.contact.CompanyName)
                || (this.contact.Phones != null && this.contact.Phones.ThreadSafeFirstOrDefault(p => contains(p.Number) || contains(p.DisplayNumber)) != null)
                || (this.contact.Emails != null && this.contact.Emails.ThreadSafeFirstOrDefault(m => contains(m.EmailAddress)) != null);
        }

        public virtual bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Only events from the contact linked right now are handled. Anything else returns
            // false, and derived overrides rely on that result to ignore it as well.
            if (managerType == typeof(PropertyChangedEventManager) && sender == this.contact)
            {
                var propertyName = ((PropertyChangedEventArgs)e).PropertyName;
                // An empty property name means all properties changed, so the picture may have
                // changed too.
                if (string.IsNullOrEmpty(propertyName) || propertyName == "PictureURL")
                {
                    // Clearing both the cache and the request flag makes the next ContactImage
                    // read load the file again or send a new request.
                    this.contactImage = null;
                    this.imageRequested = false;
                    this.RaisePropertyChanged("ContactImage");
                }

                this.RaisePropertyChanged("DisplayName");
                return true;
            }

            return false;
        }

        public override void Cleanup()
        {
            // Relinking to null detaches the weak listener before the base cleans up.
            this.RelinkContact(null);
            base.Cleanup();
        }

        /// <summary>
        /// Points the row at another contact, moving the property-change listener with it.
        /// </summary>
        protected void RelinkContact(IContact newContact)
        {
            // Same contact: nothing to do, which avoids a duplicate listener and needless
            // notifications.
            if (this.contact == newContact)
            {
                return;
            }

            if (this.contact != null)
            {
                // The listener is registered for all properties with string.Empty, so removal uses
                // the same key.
                PropertyChangedEventManager.RemoveListener(this.contact, this, string.Empty);
            }

            this.contact = newContact;
            // The cached picture and request flag belong to the old contact.
            this.contactImage = null;
            this.imageRequested = false;

            if (this.contact != null)
            {
                PropertyChangedEventManager.AddListener(this.contact, this, string.Empty);
            }

            this.RaisePropertyChanged("Contact");
            this.RaisePropertyChanged("DisplayName");
            // Raising ContactImage makes bindings read the getter again, which starts loading for
            // the new contact.
            this.RaisePropertyChanged("ContactImage");
        }

        internal static BitmapImage LoadImage(string path)
        {
            try
            {
                var image = new BitmapImage();
                image.BeginInit();
                // OnLoad reads the whole file during EndInit, so the file is not held open
                // afterwards.
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.UriSource = new Uri(path, UriKind.Absolute);
                image.EndInit();
                // Freezing makes the image read-only and usable from threads other than the one
                // that created it.
                image.Freeze();
                return image;
            }
            catch (Exception)
            {
                // Any failure, such as an unreadable file or bad image data, yields null, which is
                // shown as no picture.
                return null;
            }
        }

        /// <summary>
        /// Callback from the picture request. An empty path or missing file is ignored and the
        /// request flag stays set, so no new request is sent until the contact or its PictureURL
        /// changes.
        /// </summary>
        private void HandleImageUpdated(string path)
        {
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
            {
                this.contactImage = LoadImage(path);
                this.RaisePropertyChanged("ContactImage");
            }
        }
    }
}
