/*
 * Static helpers that look up PIM view sources by name, report whether PIM applications are
 * installed, and decide which folders and location lists count as equal or usable. Each method
 * reads shared registry state through PIMViewSource and keeps no state of its own.
 */
namespace SyriFen.DesktopAssistant.PIM
{
    #region Using Directives

    using System;
    using System.Linq;
    using SyriFen.PIM;
    using Elderix.Communicator.Models;
    using PIMTypeElegacy = Elderix.Communicator.Models.PIMType;

    #endregion

    /// <summary>
    /// Helper methods for PIM sources and folders.
    /// </summary>
    public static class PIMTools
    {
        #region Methods

        #region Pseudo-static

        public static IFolder GetCalendar(PIMTypeElegacy pimType)
        {
            // Any PIM type other than the Outlook value maps to the "lotusnotes" source. Null is
            // returned when no view source has that name.
            var pimSource = pimType == PIMTypeElegacy.PimTypeOutlook ? "outlook" : "lotusnotes";
            var source = PIMViewSource.Find(pimSource);

            if (source != null)
            {
                IPIMSource associatedSource = source.UnderlyingSource;
                return associatedSource.TodaysEvents;
            }

            return null;
        }

        public static bool CompareLocationLists(ContactIndexingSettings a, ContactIndexingSettings b)
        {
            if (a.Locations.Count != b.Locations.Count)
            {
                return false;
            }

            // Keys are compared by position, so lists holding the same keys in a different order
            // count as different.
            for (int i = 0; i < a.Locations.Count; ++i)
            {
                var ax = a.Locations[i];
                var bx = b.Locations[i];

                if (!ax.Key.Equals(bx.Key))
                {
                    return false;
                }
            }

            return true;
        }

        public static bool ShouldDiscardFolder(IFolder folder)
        {
            if (folder == null)
            {
                return true;
            }

            var outlookFolder = folder as SyriFen.PIM.OutlookEx.IOutlookExFolder;

            if (outlookFolder != null)
            {
                // Only Outlook-ex folders are discarded, when they are shadow folders or their
                // scope is not local. Other non-null folders are always kept.
                if (outlookFolder.Shadow || outlookFolder.FolderScope != FolderScope.Local)
                {
                    return true;
                }
            }

            return false;
        }

        public static bool IsPIMInstalled(string pim)
        {
            // Names are compared with ==, which is ordinal and case-sensitive.
            return PIMViewSource.All.Any(source => source.Name == pim && source.Application.IsInstalled);
        }

        public static bool IsSomeApplicationInstalled()
        {
            return PIMViewSource.All.Any(source => source.Application.IsInstalled);
        }

        #endregion

        #endregion
    }
}
