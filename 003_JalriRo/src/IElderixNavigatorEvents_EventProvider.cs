/*
 * Subscribes .NET event handlers to a COM object's outgoing event interface through the standard
 * connection-point mechanism, for the Error and BankSwitched events. The connection point is
 * looked up lazily on the first handler added. Each added handler gets its own sink helper, which
 * is registered with Advise; the returned cookie is kept on the helper for Unadvise. Removing the
 * last registered helper releases the connection point and clears the list, so a later add starts
 * the lookup again. Every add and remove runs under a lock on this instance.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Collections;
using System.Runtime.InteropServices.ComTypes;

namespace JalriRo
{
    internal sealed partial class IElderixNavigatorEvents_EventProvider : IElderixNavigatorEvents_Event, IDisposable
    {
        // Fields
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One entry per registered handler, holding sink helpers. It is null before the first Init
        /// and again after the last handler is removed.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// A null value here means "not connected", and that makes the next add call Init.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Asks the container for the connection point of the event interface whose GUID is built
        /// from the byte array below. It also starts a fresh, empty helper list each time a
        /// connection is opened.
        /// </summary>
        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            Guid gUID = new Guid(new byte[]
            {
                161,
                225,
                165,
                83,
                30,
                45,
                83,
                69,
                154,
                116,
                131,
                171,
                35,
                11,
                244,
                223
            });
            // This is the ComTypes interface, so a failure HRESULT arrives as an exception. In
            // that case m_ConnectionPoint stays null and the next add tries Init again.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref gUID, out connectionPoint);
            this.m_ConnectionPoint = connectionPoint;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        // Public Methods
        public event IElderixNavigatorEvents_ErrorEventHandler Error
        {
            add
            {
                // With lockTaken, Monitor.Exit in the finally block runs only if Enter actually
                // acquired the lock, even when an exception interrupts the acquisition.
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    IElderixNavigatorEvents_SinkHelper iElderixNavigatorEvents_SinkHelper = new IElderixNavigatorEvents_SinkHelper();
                    int pdwCookie = 0;
                    // The COM source calls the helper's methods whenever it raises events. If
                    // Advise throws, the helper never reaches the list.
                    this.m_ConnectionPoint.Advise(iElderixNavigatorEvents_SinkHelper, out pdwCookie);
                    iElderixNavigatorEvents_SinkHelper.m_dwCookie = pdwCookie;
                    // Only the Error delegate is set, so this helper ignores BankSwitched calls
                    // from the source. Adding the same delegate twice creates two helpers and two
                    // cookies.
                    iElderixNavigatorEvents_SinkHelper.m_ErrorDelegate = value;
                    this.m_aEventSinkHelpers.Add(iElderixNavigatorEvents_SinkHelper);
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if (this.m_aEventSinkHelpers != null)
                    {
                        // Count is captured before RemoveAt. The loop breaks right after the
                        // removal, so the stale bound is never used to index the list.
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            IElderixNavigatorEvents_SinkHelper iElderixNavigatorEvents_SinkHelper = (IElderixNavigatorEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                            // Delegate Equals matches the same method on the same target. Only the
                            // first matching helper is removed, and an unknown handler is a no-op.
                            if (iElderixNavigatorEvents_SinkHelper.m_ErrorDelegate != null && iElderixNavigatorEvents_SinkHelper.m_ErrorDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(iElderixNavigatorEvents_SinkHelper.m_dwCookie);
                                // Count 1 means the list held only this helper and is now empty.
                                // Example: add Error, then add BankSwitched, giving 2. Removing
                                // Error sees 2 and keeps the connection. Removing BankSwitched
                                // then sees 1, so the connection point is released and Init runs
                                // again on the next add.
                                if (count == 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }

        /// <summary>
        /// Works the same way as Error, but uses m_BankSwitchedDelegate. Both events share one
        /// connection point and one helper list.
        /// </summary>
        public event IElderixNavigatorEvents_BankSwitchedEventHandler BankSwitched
        {
            add
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    if (this.m_ConnectionPoint == null)
                    {
                        this.Init();
                    }
                    IElderixNavigatorEvents_SinkHelper iElderixNavigatorEvents_SinkHelper = new IElderixNavigatorEvents_SinkHelper();
                    int pdwCookie = 0;
                    this.m_ConnectionPoint.Advise(iElderixNavigatorEvents_SinkHelper, out pdwCookie);
                    iElderixNavigatorEvents_SinkHelper.m_dwCookie = pdwCookie;
                    iElderixNavigatorEvents_SinkHelper.m_BankSwitchedDelegate = value;
                    this.m_aEventSinkHelpers.Add(iElderixNavigatorEvents_SinkHelper);
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
            remove
            {
                bool lockTaken = false;
                try
                {
                    Monitor.Enter(this, ref lockTaken);
                    // Covers a remove that comes before any add, or after the last handler was
                    // removed and the list was set to null.
                    if (this.m_aEventSinkHelpers != null)
                    {
                        int count = this.m_aEventSinkHelpers.Count;
                        for (int i = 0; i < count; i++)
                        {
                            IElderixNavigatorEvents_SinkHelper iElderixNavigatorEvents_SinkHelper = (IElderixNavigatorEvents_SinkHelper)this.m_aEventSinkHelpers[i];
                            if (iElderixNavigatorEvents_SinkHelper.m_BankSwitchedDelegate != null && iElderixNavigatorEvents_SinkHelper.m_BankSwitchedDelegate.Equals(value))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(i);
                                this.m_ConnectionPoint.Unadvise(iElderixNavigatorEvents_SinkHelper.m_dwCookie);
                                if (count == 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                        }
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(this);
                    }
                }
            }
        }

        /// <summary>
        /// The cast throws InvalidCastException if the object does not support
        /// IConnectionPointContainer. No connection is made until the first handler is added.
        /// </summary>
        public IElderixNavigatorEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        public void Dispose()
        {
            // Finalize runs the cleanup once, and SuppressFinalize keeps the finalizer from
            // running it a second time.
            Finalize();
            GC.SuppressFinalize(this);
        }
    }
}
