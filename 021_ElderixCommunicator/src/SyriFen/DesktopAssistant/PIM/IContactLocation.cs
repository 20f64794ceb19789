/*
 * Contract for a contact location: settable source, folder and path strings, a read-only Key and
 * Data, a recursion flag, and Resolve, which yields an IFolder for a given PIMView.
 */
using System;
using Elderix.Communicator.Settings;
using SyriFen.PIM;

namespace SyriFen.DesktopAssistant.PIM
{
    public interface IContactLocation
    {
        string SourceName { get; set; }
        string FolderName { get; set; }
        string FolderPath { get; set; }
        string ID { get; set; }
        WellKnownObject Object { get; set; }
        object Key { get; }
        ContactLocationData Data { get; }
        bool IsRecursive { get; set; }
        IFolder Resolve(PIMView view);
        Boolean HasItems();
    }
}
