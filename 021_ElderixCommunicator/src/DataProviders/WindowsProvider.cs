using Elderix.Communicator.OfficeIntegration;
using System.Collections.Generic;
using System.Windows;

namespace Elderix.Communicator.DataProviders
{
    /// <summary>
    ///     The windows data provider.
    /// </summary>
    public class WindowsProvider : DataProviderBase, IWindowsProvider
    {
        /// <summary>
        ///     The notification window precedence.
        /// </summary>
        private IList<int> notificationWindowPrecedence = new List<int>();

        /// <summary>
        ///     The notification windows.
        /// </summary>
        private IList<Window> notificationWindows = new List<Window>();

        /// <summary>
        ///     The unique windows.
        /// </summary>
        private IList<Window> uniqueWindows = new List<Window>();

        /// <summary>
        ///     Initializes a new instance of the <see cref="WindowsProvider" /> class.
        /// </summary>
        public WindowsProvider()
        {
        }

        /// <summary>
        ///     Gets the notification window precedence.
        /// </summary>
        public IList<int> NotificationWindowPrecedence
        {
            // The getters hand out the live lists, not copies, so callers add and remove entries
            // directly. List<T> is not synchronized, so concurrent access needs outside
            // coordination.
            get
            {
                return notificationWindowPrecedence;
            }
        }

        /// <summary>
        ///     Gets the notification windows.
        /// </summary>
        public IList<Window> NotificationWindows
        {
            get
            {
                return notificationWindows;
            }
        }

        /// <summary>
        ///     Gets the unique windows.
        /// </summary>
        public IList<Window> UniqueWindows
        {
            get
            {
                return this.uniqueWindows;
            }
        }
    }
}
