/*
 * Opens a PIM item for display on a background thread, with one helper per value parsed from the
 * id, so each such group has at most one display running at a time. Display finds or creates the
 * helper under a timed lock and calls TryToDisplay. That method checks the running thread, stores
 * the id, confirms the item can be displayed and starts DoDisplay, which fetches the item again in
 * its own view. A busy helper and any failure are reported to the UI as a DisplayPimErrorMessage.
 */
using System;
using System.Collections;
using System.Threading;
using SyriFen.PIM.BaseClasses;

namespace SyriFen.DesktopAssistant.PIM
{
    public class DisplayContactHelper
    {
        private string id;
        private Thread thread;

        /// <summary>
        /// Keyed by the first value ParseID returns; entries are added but never removed, and
        /// access goes through helpersLock.
        /// </summary>
        private static Hashtable helpers = new Hashtable();
        private static readonly Utilities.LockHelper helpersLock = new Utilities.LockHelper(Utilities.LockHelper.ID.DisplayContactHelper_helpersLock);

        private DisplayContactHelper()
        { }

        /// <summary>
        /// True when a display starts or the same id is already showing; false when another id is
        /// still running or the item is missing or cannot be displayed.
        /// </summary>
        private bool TryToDisplay(string id)
        {
            if (thread != null && thread.IsAlive == true)
            {
                // A different id is refused with a warning naming it, not queued behind the
                // running display.
                if (this.id != id)
                {
                    GalaSoft.MvvmLight.Threading.DispatcherHelper.UIDispatcher.Invoke(
                            () => { SyriFen.PIM.Framework.MessengerExtensionMethods
                                .ThreadSafeSend(GalaSoft.MvvmLight.Messaging.Messenger.Default, new Elderix.Communicator.Messaging.DisplayPimErrorMessage(
                                    "DisplayContactWarningNotRespondingCaption",
                                    "DisplayContactWarningNotRespondingFormatString",
                                    new object[] { id })); });
                    
                    return false;
                }
                else
                {
                    return true;
                }
            }

            // Set before the thread starts because DoDisplay reads this field rather than taking a
            // parameter.
            this.id = id;

            using (SyriFen.PIM.PIMView view = new SyriFen.PIM.PIMView())
            {
                SyriFen.PIM.IItem item = view.GetObject(id) as SyriFen.PIM.IItem;
                if (item != null && item.CanDisplay == true)
                {
                    thread = new Thread(DoDisplay);
                    thread.IsBackground = true;
                    thread.Start();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Catches every exception so none goes unhandled on this thread; each one is reported to
        /// the UI instead.
        /// </summary>
        private void DoDisplay()
        {
            using (SyriFen.PIM.PIMView view = new SyriFen.PIM.PIMView())
            {
                try
                {
                    SyriFen.PIM.IItem item = view.GetObject(id) as SyriFen.PIM.IItem;

                    if (item != null && item.CanDisplay == true)
                        item.Display();
                }
                catch (Exception ex)
                {
                    GalaSoft.MvvmLight.Threading.DispatcherHelper.UIDispatcher.Invoke(
                            () => { SyriFen.PIM.Framework.MessengerExtensionMethods
                                .ThreadSafeSend(GalaSoft.MvvmLight.Messaging.Messenger.Default, 
                                    new Elderix.Communicator.Messaging.DisplayPimErrorMessage(
                                    "ContactImportServiceErrorCaption", 
                                    "ContactImportServiceErrorDetailUnknown", ex)); });
                }
            }
        }

        public static bool Display(string id)
        {
            string type;
            string prefix;
            SyriFen.PIM.BaseClasses.PIMID.ParseID(id, out type, out prefix);

            DisplayContactHelper helper = null;

            // Only the lookup and insert are locked; the display attempt runs after release.
            using (Utilities.TimedLock sync = Utilities.TimedLock.Lock(helpersLock, "Display"))
            {
                helper = (DisplayContactHelper)helpers[type];
                if (helper == null)
                {
                    helper = new DisplayContactHelper();
                    helpers.Add(type, helper);
                }
            }

            return helper.TryToDisplay(id);
        }
    }
}
