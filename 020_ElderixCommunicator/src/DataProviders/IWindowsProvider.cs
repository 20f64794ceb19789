/*
 * Exposes WPF window lists for notification and unique windows, plus an integer precedence list.
 */
using System.Collections.Generic;
using System.Windows;

namespace Elderix.Communicator.DataProviders
{
    public interface IWindowsProvider
    {
        IList<int> NotificationWindowPrecedence { get; }
        IList<Window> NotificationWindows { get; }
        IList<Window> UniqueWindows { get; }
    }
}
