/*
 * Connects .NET event handlers to one outgoing event interface of a COM object through its
 * connection point. The constructor only keeps the source object as a connection-point container.
 * The first add_ call runs Init, which looks up the connection point and creates the helper list.
 * Each add_ call advises the connection point with a new sink helper holding one delegate and
 * records the cookie it gets back. Each remove_ call finds the first helper with an equal
 * delegate, unadvises it by that cookie and drops it; removing the last helper releases the
 * connection point and nulls both fields, so the next add_ starts again from Init.
 */
using System;
using System.Runtime.InteropServices;

namespace JalriRo
{
    [ComVisible(false)]
    internal sealed partial class _INavigatorTelephonyEvents_EventProvider :
        _INavigatorTelephonyEvents_Event,
        IDisposable
    {
        // Private fields
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per successful add_ call, in subscription order, across every
        /// event kind. It is null before the first add_ and again after the last helper is removed.
        /// Each remove_ method returns early while it is null.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// The connection point for the event interface, found lazily by Init. Each add_ method
        /// checks it for null to decide whether Init must run. The remove_ method that empties the
        /// list releases it and clears it.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the container's connection point for the event interface and starts an empty
        /// helper list. Callers run it only under the instance monitor and only while
        /// m_ConnectionPoint is null, so it does not run again while subscriptions exist. If
        /// FindConnectionPoint throws, neither field is assigned and the exception reaches the add_
        /// caller. The next add_ then finds the field still null and tries again.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // Interface identifier of the event interface whose connection point is requested.
            // FindConnectionPoint takes it by reference.
            Guid IID_INavigatorTelephonyEvents = new Guid(0x88d49f9f, 0x2159, 0x4dec, 0xa5, 0xd8, 0x96, 0x50, 0x95, 0x9c, 0x6e, 0xb9);
            // The connection point comes back through pCP. It stays held until a remove_ call
            // removes the last helper.
            m_ConnectionPointContainer.FindConnectionPoint(ref IID_INavigatorTelephonyEvents, out pCP);
            // pCP already has this type, so the cast adds no conversion.
            m_ConnectionPoint = (System.Runtime.InteropServices.ComTypes.IConnectionPoint)pCP;
            // A new list is created on every Init, so after a full teardown the next subscriber
            // starts with no leftover helpers.
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        // Public methods
        public void add_CSTAReceived(_INavigatorTelephonyEvents_CSTAReceivedEventHandler eventHandler)
        {
            // Every add_ and remove_ method locks this provider instance. Init, Advise and the
            // list update therefore never interleave with another subscription change made through
            // the same provider.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Connects on demand. The first subscription, or the first one after the list was
                // emptied, finds the connection point. Later subscriptions skip this step because
                // the field stays set.
                if (m_ConnectionPoint == null)
                    Init();
                // A new helper is made for every call, even for a delegate that was already added.
                // Adding one handler twice therefore yields two helpers and two separate advises.
                _INavigatorTelephonyEvents_SinkHelper pSinkHelper = new _INavigatorTelephonyEvents_SinkHelper();
                int cookie = 0;
                // Advise registers the helper as a sink on the connection point and returns a
                // cookie for this one registration. If Advise throws, the helper is never listed,
                // but the connection point found by Init stays held.
                m_ConnectionPoint.Advise(pSinkHelper, out cookie);
                // The cookie is kept on the helper because Unadvise in the matching remove_ method
                // needs exactly this value.
                pSinkHelper.m_dwCookie = cookie;
                // Only the CSTAReceived field is filled in on this helper. The remove_ methods for
                // other events compare their own delegate fields, which this method does not set.
                pSinkHelper.m_CSTAReceivedDelegate = eventHandler;
                // The helper is listed only after Advise succeeded, so every entry in the list
                // carries a cookie that Advise returned.
                m_aEventSinkHelpers.Add(pSinkHelper);
            }
            finally
            {
                // Runs in finally, so a throw from Init or Advise does not leave the provider
                // locked.
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Removes one CSTAReceived subscription: the first helper, in subscription order, whose
        /// delegate equals the given handler. Delegate equality compares target and method, so a
        /// new delegate built from the same method and object still matches. Example: with helpers
        /// [A, B] where B matches, count is 2, so B is removed and unadvised and the connection
        /// point stays. With just [B], count is 1, so the connection point is released and both
        /// fields become null.
        /// </summary>
        public void remove_CSTAReceived(_INavigatorTelephonyEvents_CSTAReceivedEventHandler eventHandler)
        {
            try
            {
                // The lock guards the list and the connection point against add_ and remove_ calls
                // made at the same time.
                System.Threading.Monitor.Enter(this);
                // Null means no add_ has run yet, or every helper has already been removed.
                // Removing then does nothing, and so does passing a handler that matches no
                // helper.
                if (m_aEventSinkHelpers == null)
                    return;

                // count is read before any removal. It later tells whether the removed helper was
                // the last one.
                int count = m_aEventSinkHelpers.Count;
                // The loop breaks right after the first removal, so the index shift caused by
                // RemoveAt never leads to a skipped or out-of-range entry.
                for (int index = 0; index < count; ++index)
                {
                    _INavigatorTelephonyEvents_SinkHelper pSinkHelper = (_INavigatorTelephonyEvents_SinkHelper)m_aEventSinkHelpers[index];
                    // The null test skips helpers created for other events, whose CSTAReceived
                    // field their add_ method never set.
                    if (pSinkHelper.m_CSTAReceivedDelegate != null && pSinkHelper.m_CSTAReceivedDelegate.Equals(eventHandler) == true)
                    {
                        // The helper leaves the list first, and is then unadvised with the cookie
                        // recorded in add_CSTAReceived.
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                        // count > 1 means at least one helper, for this or another event, is still
                        // registered, so the shared connection point must stay.
                        if (count > 1)
                            break;
                        // The last helper is gone, so the runtime wrapper's reference to the
                        // connection point is released.
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        // Both fields are cleared together. The next add_ then sees a null
                        // connection point and runs Init, which creates a new list.
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally
            {
                // Pairs with the Enter above, including on the early return when the list is null.
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Adds a CSTAErrorCode handler with the same connect-on-demand steps as add_CSTAReceived.
        /// Both kinds of helper share one connection point and one list. An open CSTAErrorCode
        /// subscription therefore keeps the connection point alive for CSTAReceived subscribers
        /// too.
        /// </summary>
        public void add_CSTAErrorCode(_INavigatorTelephonyEvents_CSTAErrorCodeEventHandler eventHandler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();
                _INavigatorTelephonyEvents_SinkHelper pSinkHelper = new _INavigatorTelephonyEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(pSinkHelper, out cookie);
                pSinkHelper.m_dwCookie = cookie;
                // Fills the CSTAErrorCode field, which is the one field that remove_CSTAErrorCode
                // compares against.
                pSinkHelper.m_CSTAErrorCodeDelegate = eventHandler;
                m_aEventSinkHelpers.Add(pSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Runs the same search as remove_CSTAReceived but keys on the CSTAErrorCode field. Example
        /// with the mixed list [CSTAReceived X, CSTAErrorCode Y]: count is 2 and index 0 is
        /// skipped. Index 1 matches, so Y is removed and unadvised. Because count was 2, the
        /// connection point stays for X.
        /// </summary>
        public void remove_CSTAErrorCode(_INavigatorTelephonyEvents_CSTAErrorCodeEventHandler eventHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers == null)
                    return;

                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _INavigatorTelephonyEvents_SinkHelper pSinkHelper = (_INavigatorTelephonyEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (pSinkHelper.m_CSTAErrorCodeDelegate != null && pSinkHelper.m_CSTAErrorCodeDelegate.Equals(eventHandler) == true)
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        // Unadvise uses the cookie from the matching add_CSTAErrorCode call, so
                        // only that one registration ends.
                        m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                        if (count > 1)
                            break;
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// The lock is taken before the null test. Two threads adding the first handlers at the
        /// same time therefore cannot both run Init and overwrite each other's list.
        /// </summary>
        public void add_Conferenced(_INavigatorTelephonyEvents_ConferencedEventHandler eventHandler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();
                _INavigatorTelephonyEvents_SinkHelper pSinkHelper = new _INavigatorTelephonyEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(pSinkHelper, out cookie);
                pSinkHelper.m_dwCookie = cookie;
                // Fills the Conferenced field, which is what remove_Conferenced later looks for.
                pSinkHelper.m_ConferencedDelegate = eventHandler;
                m_aEventSinkHelpers.Add(pSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// If the same Conferenced handler was added twice, the list holds two helpers with equal
        /// delegates. One call removes only the first of them, and a second call is needed for the
        /// other.
        /// </summary>
        public void remove_Conferenced(_INavigatorTelephonyEvents_ConferencedEventHandler eventHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers == null)
                    return;

                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _INavigatorTelephonyEvents_SinkHelper pSinkHelper = (_INavigatorTelephonyEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (pSinkHelper.m_ConferencedDelegate != null && pSinkHelper.m_ConferencedDelegate.Equals(eventHandler) == true)
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        // If Unadvise throws, the helper has already left the list, and the
                        // exception propagates once the finally block releases the lock.
                        m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                        if (count > 1)
                            break;
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Each call makes its own Advise call on the source object, even when handlers for other
        /// events are already registered, because every helper is a separate sink.
        /// </summary>
        public void add_ConnectionCleared(_INavigatorTelephonyEvents_ConnectionClearedEventHandler eventHandler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();
                _INavigatorTelephonyEvents_SinkHelper pSinkHelper = new _INavigatorTelephonyEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(pSinkHelper, out cookie);
                pSinkHelper.m_dwCookie = cookie;
                // Fills the ConnectionCleared field, which is the one remove_ConnectionCleared
                // compares.
                pSinkHelper.m_ConnectionClearedDelegate = eventHandler;
                m_aEventSinkHelpers.Add(pSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Trace with only [ConnectionCleared Z]: count is 1 and Z matches at index 0, so it is
        /// removed and unadvised. count &gt; 1 is false, so the connection point is released and
        /// the fields are set to null. A following remove_ConnectionCleared returns at the null
        /// test.
        /// </summary>
        public void remove_ConnectionCleared(_INavigatorTelephonyEvents_ConnectionClearedEventHandler eventHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers == null)
                    return;

                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _INavigatorTelephonyEvents_SinkHelper pSinkHelper = (_INavigatorTelephonyEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (pSinkHelper.m_ConnectionClearedDelegate != null && pSinkHelper.m_ConnectionClearedDelegate.Equals(eventHandler) == true)
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                        if (count > 1)
                            break;
                        // ReleaseComObject lowers the runtime wrapper's reference count for the
                        // connection point. The container field is kept, so Init can look the
                        // connection point up again later.
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Adds a Delivered handler. The helper list grows by one on every call, so N calls give N
        /// sinks advised on the source, whatever the handlers are.
        /// </summary>
        public void add_Delivered(_INavigatorTelephonyEvents_DeliveredEventHandler eventHandler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();
                _INavigatorTelephonyEvents_SinkHelper pSinkHelper = new _INavigatorTelephonyEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(pSinkHelper, out cookie);
                pSinkHelper.m_dwCookie = cookie;
                // Fills the Delivered field. Remove_Delivered tests this field for null and then
                // for equality.
                pSinkHelper.m_DeliveredDelegate = eventHandler;
                m_aEventSinkHelpers.Add(pSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Matches with Delegate.Equals. A different delegate instance that wraps the same method
        /// on the same target removes the subscription; a handler wrapping another method does not.
        /// </summary>
        public void remove_Delivered(_INavigatorTelephonyEvents_DeliveredEventHandler eventHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers == null)
                    return;

                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _INavigatorTelephonyEvents_SinkHelper pSinkHelper = (_INavigatorTelephonyEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (pSinkHelper.m_DeliveredDelegate != null && pSinkHelper.m_DeliveredDelegate.Equals(eventHandler) == true)
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                        if (count > 1)
                            break;
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// A null handler is accepted. Advise still runs and the helper is listed with a null
        /// Established field, which no remove_Established call can match because of its null test.
        /// </summary>
        public void add_Established(_INavigatorTelephonyEvents_EstablishedEventHandler eventHandler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();
                _INavigatorTelephonyEvents_SinkHelper pSinkHelper = new _INavigatorTelephonyEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(pSinkHelper, out cookie);
                pSinkHelper.m_dwCookie = cookie;
                pSinkHelper.m_EstablishedDelegate = eventHandler;
                m_aEventSinkHelpers.Add(pSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Trace with [Established E1, Held H, Established E2], removing E2: count is 3 and index 0
        /// fails the equality test. Index 1 does not match, and index 2 matches, so E2 is removed
        /// and its cookie unadvised. Since 3 &gt; 1, the loop breaks and the connection point is
        /// kept.
        /// </summary>
        public void remove_Established(_INavigatorTelephonyEvents_EstablishedEventHandler eventHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers == null)
                    return;

                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _INavigatorTelephonyEvents_SinkHelper pSinkHelper = (_INavigatorTelephonyEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (pSinkHelper.m_EstablishedDelegate != null && pSinkHelper.m_EstablishedDelegate.Equals(eventHandler) == true)
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                        if (count > 1)
                            break;
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Takes the same lock as the remove_ methods. A remove that empties the list and nulls
        /// m_ConnectionPoint therefore cannot run between the null test and Advise here.
        /// </summary>
        public void add_Failed(_INavigatorTelephonyEvents_FailedEventHandler eventHandler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();
                _INavigatorTelephonyEvents_SinkHelper pSinkHelper = new _INavigatorTelephonyEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(pSinkHelper, out cookie);
                pSinkHelper.m_dwCookie = cookie;
                pSinkHelper.m_FailedDelegate = eventHandler;
                m_aEventSinkHelpers.Add(pSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Only the cookie of the matched helper is unadvised. Helpers for other events keep their
        /// registrations.
        /// </summary>
        public void remove_Failed(_INavigatorTelephonyEvents_FailedEventHandler eventHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers == null)
                    return;

                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _INavigatorTelephonyEvents_SinkHelper pSinkHelper = (_INavigatorTelephonyEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (pSinkHelper.m_FailedDelegate != null && pSinkHelper.m_FailedDelegate.Equals(eventHandler) == true)
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                        if (count > 1)
                            break;
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        public void add_Held(_INavigatorTelephonyEvents_HeldEventHandler eventHandler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();
                _INavigatorTelephonyEvents_SinkHelper pSinkHelper = new _INavigatorTelephonyEvents_SinkHelper();
                // The 0 only initialises the local; Advise sets the value through its out
                // parameter before it is stored.
                int cookie = 0;
                m_ConnectionPoint.Advise(pSinkHelper, out cookie);
                pSinkHelper.m_dwCookie = cookie;
                pSinkHelper.m_HeldDelegate = eventHandler;
                m_aEventSinkHelpers.Add(pSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Removing a Held handler that was never added walks the whole list and finds no match.
        /// The list and the connection point are left as they were.
        /// </summary>
        public void remove_Held(_INavigatorTelephonyEvents_HeldEventHandler eventHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers == null)
                    return;

                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _INavigatorTelephonyEvents_SinkHelper pSinkHelper = (_INavigatorTelephonyEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (pSinkHelper.m_HeldDelegate != null && pSinkHelper.m_HeldDelegate.Equals(eventHandler) == true)
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                        if (count > 1)
                            break;
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Looking up the connection point waits for Init. If the container object has no
        /// connection point for the event interface, the failure appears on the first subscription,
        /// such as this one, not in the constructor.
        /// </summary>
        public void add_NetworkReached(_INavigatorTelephonyEvents_NetworkReachedEventHandler eventHandler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();
                _INavigatorTelephonyEvents_SinkHelper pSinkHelper = new _INavigatorTelephonyEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(pSinkHelper, out cookie);
                pSinkHelper.m_dwCookie = cookie;
                pSinkHelper.m_NetworkReachedDelegate = eventHandler;
                m_aEventSinkHelpers.Add(pSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Teardown happens in whichever remove_ method empties the list, whatever the event kind.
        /// Removing the last NetworkReached handler releases the connection point only when no
        /// helper for any other event remains.
        /// </summary>
        public void remove_NetworkReached(_INavigatorTelephonyEvents_NetworkReachedEventHandler eventHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers == null)
                    return;

                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _INavigatorTelephonyEvents_SinkHelper pSinkHelper = (_INavigatorTelephonyEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (pSinkHelper.m_NetworkReachedDelegate != null && pSinkHelper.m_NetworkReachedDelegate.Equals(eventHandler) == true)
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                        if (count > 1)
                            break;
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// After a full teardown, subscribing Originated goes through Init again and gets its
        /// cookie from the newly looked-up connection point. Cookies from before the teardown are
        /// no longer held by any helper.
        /// </summary>
        public void add_Originated(_INavigatorTelephonyEvents_OriginatedEventHandler eventHandler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();
                _INavigatorTelephonyEvents_SinkHelper pSinkHelper = new _INavigatorTelephonyEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(pSinkHelper, out cookie);
                pSinkHelper.m_dwCookie = cookie;
                pSinkHelper.m_OriginatedDelegate = eventHandler;
                m_aEventSinkHelpers.Add(pSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// The search is linear over the helpers of every event. Its cost therefore grows with the
        /// total number of subscriptions on this provider, not only the Originated ones.
        /// </summary>
        public void remove_Originated(_INavigatorTelephonyEvents_OriginatedEventHandler eventHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers == null)
                    return;

                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _INavigatorTelephonyEvents_SinkHelper pSinkHelper = (_INavigatorTelephonyEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (pSinkHelper.m_OriginatedDelegate != null && pSinkHelper.m_OriginatedDelegate.Equals(eventHandler) == true)
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                        if (count > 1)
                            break;
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// The list keeps a reference to the helper. That entry is what lets remove_Retrieved find
        /// the helper and its cookie later.
        /// </summary>
        public void add_Retrieved(_INavigatorTelephonyEvents_RetrievedEventHandler eventHandler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();
                _INavigatorTelephonyEvents_SinkHelper pSinkHelper = new _INavigatorTelephonyEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(pSinkHelper, out cookie);
                pSinkHelper.m_dwCookie = cookie;
                pSinkHelper.m_RetrievedDelegate = eventHandler;
                m_aEventSinkHelpers.Add(pSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Works by list position. With [Retrieved R1, Retrieved R2] where the two delegates are
        /// equal, index 0 is taken, and R2 stays registered under its own cookie.
        /// </summary>
        public void remove_Retrieved(_INavigatorTelephonyEvents_RetrievedEventHandler eventHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers == null)
                    return;

                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _INavigatorTelephonyEvents_SinkHelper pSinkHelper = (_INavigatorTelephonyEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (pSinkHelper.m_RetrievedDelegate != null && pSinkHelper.m_RetrievedDelegate.Equals(eventHandler) == true)
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                        if (count > 1)
                            break;
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// The finally block releases the monitor even when the cast inside Init or the Advise call
        /// throws.
        /// </summary>
        public void add_ServiceInitiated(_INavigatorTelephonyEvents_ServiceInitiatedEventHandler eventHandler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();
                _INavigatorTelephonyEvents_SinkHelper pSinkHelper = new _INavigatorTelephonyEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(pSinkHelper, out cookie);
                pSinkHelper.m_dwCookie = cookie;
                pSinkHelper.m_ServiceInitiatedDelegate = eventHandler;
                m_aEventSinkHelpers.Add(pSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Does nothing when called before any add_ method on this provider, because the helper
        /// list has not been created yet.
        /// </summary>
        public void remove_ServiceInitiated(_INavigatorTelephonyEvents_ServiceInitiatedEventHandler eventHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers == null)
                    return;

                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _INavigatorTelephonyEvents_SinkHelper pSinkHelper = (_INavigatorTelephonyEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (pSinkHelper.m_ServiceInitiatedDelegate != null && pSinkHelper.m_ServiceInitiatedDelegate.Equals(eventHandler) == true)
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                        // count > 1 is the only test for teardown; the remaining helpers may all
                        // belong to other events.
                        if (count > 1)
                            break;
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// A Transferred subscription adds a sink to the same connection point that every other
        /// event kind on this provider uses. There is one connection point per provider, not one
        /// per event.
        /// </summary>
        public void add_Transferred(_INavigatorTelephonyEvents_TransferredEventHandler eventHandler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();
                _INavigatorTelephonyEvents_SinkHelper pSinkHelper = new _INavigatorTelephonyEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(pSinkHelper, out cookie);
                pSinkHelper.m_dwCookie = cookie;
                pSinkHelper.m_TransferredDelegate = eventHandler;
                m_aEventSinkHelpers.Add(pSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Trace with [Held H, Transferred T], removing T: count is 2, so T is unadvised and the
        /// connection point stays for H. A later remove_Held then sees count 1 and tears everything
        /// down.
        /// </summary>
        public void remove_Transferred(_INavigatorTelephonyEvents_TransferredEventHandler eventHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers == null)
                    return;

                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _INavigatorTelephonyEvents_SinkHelper pSinkHelper = (_INavigatorTelephonyEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (pSinkHelper.m_TransferredDelegate != null && pSinkHelper.m_TransferredDelegate.Equals(eventHandler) == true)
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                        if (count > 1)
                            break;
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// The list keeps the helper, and the delegate stored in it, referenced until
        /// remove_ButtonInformation drops it.
        /// </summary>
        public void add_ButtonInformation(_INavigatorTelephonyEvents_ButtonInformationEventHandler eventHandler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();
                _INavigatorTelephonyEvents_SinkHelper pSinkHelper = new _INavigatorTelephonyEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(pSinkHelper, out cookie);
                pSinkHelper.m_dwCookie = cookie;
                pSinkHelper.m_ButtonInformationDelegate = eventHandler;
                m_aEventSinkHelpers.Add(pSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Equality is by delegate value, not by helper identity. Callers need only an equal
        /// handler, not the helper or its cookie.
        /// </summary>
        public void remove_ButtonInformation(_INavigatorTelephonyEvents_ButtonInformationEventHandler eventHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers == null)
                    return;

                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _INavigatorTelephonyEvents_SinkHelper pSinkHelper = (_INavigatorTelephonyEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (pSinkHelper.m_ButtonInformationDelegate != null && pSinkHelper.m_ButtonInformationDelegate.Equals(eventHandler) == true)
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                        if (count > 1)
                            break;
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Differs from the other add_ methods only in the field that receives the handler: the
        /// ButtonPress field, which remove_ButtonPress inspects.
        /// </summary>
        public void add_ButtonPress(_INavigatorTelephonyEvents_ButtonPressEventHandler eventHandler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();
                _INavigatorTelephonyEvents_SinkHelper pSinkHelper = new _INavigatorTelephonyEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(pSinkHelper, out cookie);
                pSinkHelper.m_dwCookie = cookie;
                pSinkHelper.m_ButtonPressDelegate = eventHandler;
                m_aEventSinkHelpers.Add(pSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// With only ButtonPress handlers P1 and P2, removing P1 sees count 2, so the connection
        /// point stays with [P2]. Removing P2 next sees count 1 and releases it.
        /// </summary>
        public void remove_ButtonPress(_INavigatorTelephonyEvents_ButtonPressEventHandler eventHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers == null)
                    return;

                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _INavigatorTelephonyEvents_SinkHelper pSinkHelper = (_INavigatorTelephonyEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (pSinkHelper.m_ButtonPressDelegate != null && pSinkHelper.m_ButtonPressDelegate.Equals(eventHandler) == true)
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                        if (count > 1)
                            break;
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// If Advise throws on the very first subscription, Init has already stored the connection
        /// point and an empty list. The provider then holds a connection point with no sinks.
        /// </summary>
        public void add_LampMode(_INavigatorTelephonyEvents_LampModeEventHandler eventHandler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();
                _INavigatorTelephonyEvents_SinkHelper pSinkHelper = new _INavigatorTelephonyEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(pSinkHelper, out cookie);
                pSinkHelper.m_dwCookie = cookie;
                pSinkHelper.m_LampModeDelegate = eventHandler;
                m_aEventSinkHelpers.Add(pSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// An empty but non-null list, which is left after a failed first Advise, makes the loop
        /// run zero times and leaves the connection point held.
        /// </summary>
        public void remove_LampMode(_INavigatorTelephonyEvents_LampModeEventHandler eventHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers == null)
                    return;

                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _INavigatorTelephonyEvents_SinkHelper pSinkHelper = (_INavigatorTelephonyEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (pSinkHelper.m_LampModeDelegate != null && pSinkHelper.m_LampModeDelegate.Equals(eventHandler) == true)
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                        if (count > 1)
                            break;
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// The lock is held across the Advise call, so a slow Advise delays every other add_ and
        /// remove_ call on this provider until it returns.
        /// </summary>
        public void add_MessageWaiting(_INavigatorTelephonyEvents_MessageWaitingEventHandler eventHandler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();
                _INavigatorTelephonyEvents_SinkHelper pSinkHelper = new _INavigatorTelephonyEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(pSinkHelper, out cookie);
                pSinkHelper.m_dwCookie = cookie;
                pSinkHelper.m_MessageWaitingDelegate = eventHandler;
                m_aEventSinkHelpers.Add(pSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// The lock is also held across Unadvise and ReleaseComObject. Teardown therefore finishes
        /// before another add_ can test m_ConnectionPoint.
        /// </summary>
        public void remove_MessageWaiting(_INavigatorTelephonyEvents_MessageWaitingEventHandler eventHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers == null)
                    return;

                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _INavigatorTelephonyEvents_SinkHelper pSinkHelper = (_INavigatorTelephonyEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (pSinkHelper.m_MessageWaitingDelegate != null && pSinkHelper.m_MessageWaitingDelegate.Equals(eventHandler) == true)
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                        if (count > 1)
                            break;
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Returns normally only after the helper is both advised and listed; before that, no
        /// remove_DoNotDisturb call can see it.
        /// </summary>
        public void add_DoNotDisturb(_INavigatorTelephonyEvents_DoNotDisturbEventHandler eventHandler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();
                _INavigatorTelephonyEvents_SinkHelper pSinkHelper = new _INavigatorTelephonyEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(pSinkHelper, out cookie);
                pSinkHelper.m_dwCookie = cookie;
                pSinkHelper.m_DoNotDisturbDelegate = eventHandler;
                m_aEventSinkHelpers.Add(pSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// On a match, Unadvise ends the helper's registration with the source, and the helper
        /// object is then just dropped from the list.
        /// </summary>
        public void remove_DoNotDisturb(_INavigatorTelephonyEvents_DoNotDisturbEventHandler eventHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers == null)
                    return;

                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _INavigatorTelephonyEvents_SinkHelper pSinkHelper = (_INavigatorTelephonyEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (pSinkHelper.m_DoNotDisturbDelegate != null && pSinkHelper.m_DoNotDisturbDelegate.Equals(eventHandler) == true)
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                        if (count > 1)
                            break;
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Example: after two add_Forwarding calls and one add_DNChanged, the list holds 3 helpers
        /// and the connection point has 3 advised sinks.
        /// </summary>
        public void add_Forwarding(_INavigatorTelephonyEvents_ForwardingEventHandler eventHandler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();
                _INavigatorTelephonyEvents_SinkHelper pSinkHelper = new _INavigatorTelephonyEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(pSinkHelper, out cookie);
                pSinkHelper.m_dwCookie = cookie;
                pSinkHelper.m_ForwardingDelegate = eventHandler;
                m_aEventSinkHelpers.Add(pSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Removing one Forwarding handler from that list of 3 sees count 3, removes one helper and
        /// breaks. Two helpers stay on the same connection point.
        /// </summary>
        public void remove_Forwarding(_INavigatorTelephonyEvents_ForwardingEventHandler eventHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers == null)
                    return;

                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _INavigatorTelephonyEvents_SinkHelper pSinkHelper = (_INavigatorTelephonyEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (pSinkHelper.m_ForwardingDelegate != null && pSinkHelper.m_ForwardingDelegate.Equals(eventHandler) == true)
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                        if (count > 1)
                            break;
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Adding a BackInService handler never replaces the connection point or the list while any
        /// subscription exists, because Init runs only when the connection point is null.
        /// </summary>
        public void add_BackInService(_INavigatorTelephonyEvents_BackInServiceEventHandler eventHandler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();
                _INavigatorTelephonyEvents_SinkHelper pSinkHelper = new _INavigatorTelephonyEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(pSinkHelper, out cookie);
                pSinkHelper.m_dwCookie = cookie;
                pSinkHelper.m_BackInServiceDelegate = eventHandler;
                m_aEventSinkHelpers.Add(pSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// The match is tested only on the BackInService field, so a BackInService handler that was
        /// also added under another event is not removed from that other subscription.
        /// </summary>
        public void remove_BackInService(_INavigatorTelephonyEvents_BackInServiceEventHandler eventHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers == null)
                    return;

                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _INavigatorTelephonyEvents_SinkHelper pSinkHelper = (_INavigatorTelephonyEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (pSinkHelper.m_BackInServiceDelegate != null && pSinkHelper.m_BackInServiceDelegate.Equals(eventHandler) == true)
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                        if (count > 1)
                            break;
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Follows the shared subscription sequence: Init if needed, a new helper, Advise, store
        /// the cookie, set the OutOfService field, then list the helper.
        /// </summary>
        public void add_OutOfService(_INavigatorTelephonyEvents_OutOfServiceEventHandler eventHandler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();
                _INavigatorTelephonyEvents_SinkHelper pSinkHelper = new _INavigatorTelephonyEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(pSinkHelper, out cookie);
                pSinkHelper.m_dwCookie = cookie;
                pSinkHelper.m_OutOfServiceDelegate = eventHandler;
                m_aEventSinkHelpers.Add(pSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// If no helper's OutOfService field equals the handler, the loop ends without change and
        /// the lock is released in finally.
        /// </summary>
        public void remove_OutOfService(_INavigatorTelephonyEvents_OutOfServiceEventHandler eventHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers == null)
                    return;

                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _INavigatorTelephonyEvents_SinkHelper pSinkHelper = (_INavigatorTelephonyEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (pSinkHelper.m_OutOfServiceDelegate != null && pSinkHelper.m_OutOfServiceDelegate.Equals(eventHandler) == true)
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                        if (count > 1)
                            break;
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Fills the DNChanged field. The helper is then indistinguishable from others only by that
        /// field and its own cookie.
        /// </summary>
        public void add_DNChanged(_INavigatorTelephonyEvents_DNChangedEventHandler eventHandler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();
                _INavigatorTelephonyEvents_SinkHelper pSinkHelper = new _INavigatorTelephonyEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(pSinkHelper, out cookie);
                pSinkHelper.m_dwCookie = cookie;
                pSinkHelper.m_DNChangedDelegate = eventHandler;
                m_aEventSinkHelpers.Add(pSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// A match at index 0 when count is 1 is the only case in which this method releases the
        /// connection point.
        /// </summary>
        public void remove_DNChanged(_INavigatorTelephonyEvents_DNChangedEventHandler eventHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers == null)
                    return;

                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _INavigatorTelephonyEvents_SinkHelper pSinkHelper = (_INavigatorTelephonyEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (pSinkHelper.m_DNChangedDelegate != null && pSinkHelper.m_DNChangedDelegate.Equals(eventHandler) == true)
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                        if (count > 1)
                            break;
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Adding CSTASent after a teardown also revives delivery for handlers of other events
        /// added later, since they all share the connection point Init finds again.
        /// </summary>
        public void add_CSTASent(_INavigatorTelephonyEvents_CSTASentEventHandler eventHandler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null)
                    Init();
                _INavigatorTelephonyEvents_SinkHelper pSinkHelper = new _INavigatorTelephonyEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(pSinkHelper, out cookie);
                pSinkHelper.m_dwCookie = cookie;
                pSinkHelper.m_CSTASentDelegate = eventHandler;
                m_aEventSinkHelpers.Add(pSinkHelper);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Trace with [CSTASent S] alone: S matches, so it is removed and unadvised, then count 1
        /// triggers the release. The fields are nulled, so the next remove_ of any event returns at
        /// once.
        /// </summary>
        public void remove_CSTASent(_INavigatorTelephonyEvents_CSTASentEventHandler eventHandler)
        {
            try
            {
                System.Threading.Monitor.Enter(this);
                if (m_aEventSinkHelpers == null)
                    return;

                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; ++index)
                {
                    _INavigatorTelephonyEvents_SinkHelper pSinkHelper = (_INavigatorTelephonyEvents_SinkHelper)m_aEventSinkHelpers[index];
                    if (pSinkHelper.m_CSTASentDelegate != null && pSinkHelper.m_CSTASentDelegate.Equals(eventHandler) == true)
                    {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(pSinkHelper.m_dwCookie);
                        if (count > 1)
                            break;
                        Marshal.ReleaseComObject(m_ConnectionPoint);
                        m_ConnectionPoint = null;
                        m_aEventSinkHelpers = null;
                        break;
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }
        /// <summary>
        /// Keeps the source object as a connection-point container without contacting any
        /// connection point. The cast throws InvalidCastException when the object does not
        /// implement IConnectionPointContainer. The container stays referenced for the provider's
        /// whole life, so Init can run again after a teardown.
        /// </summary>
        public _INavigatorTelephonyEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)container;
        }

        #region IDisposable Members
        /// <summary>
        /// Calls the Dispose overload that takes a bool, passing true, then calls
        /// GC.SuppressFinalize, so the runtime does not also run a finalizer for this instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
