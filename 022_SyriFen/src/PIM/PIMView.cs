/*
 * Tracks views over shared PIM sources. Every live PIMView sits in the static views set, and each
 * view keeps its own set of bound sources. Fetching an object finds the source that owns it, binds
 * that source to the view and opens it, while the static On* methods fan source events out to
 * views by starting each handler on a task. Where two locks are held, syncViews is always taken
 * before a view's boundSourcesLock. A view counts as disposed once it is no longer in views, and
 * Close, Dispose and Cleanup remove it and then close sources.
 */
using Common.Logging;
using Elderix.Communicator.PIM.Sources.Google;
using Elderix.Communicator.Settings;
using SyriFen.Utilities;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;

namespace SyriFen.PIM {
    /// <summary>
    /// Base class that holds the state shared by every view. Its internal constructor keeps
    /// subclassing inside the assembly.
    /// </summary>
    public class PIMViewObject {
        internal PIMViewObject() { }
        internal static readonly LockHelper syncSources = new LockHelper(LockHelper.ID.PIMViewObject_syncSources);
        internal static readonly LockHelper syncViews = new LockHelper(LockHelper.ID.PIMViewObject_syncViews);
        /// <summary>
        /// Uses the default GetKey, so each view is keyed by the view object itself.
        /// </summary>
        internal static Set views = new Set();
        /// <summary>
        /// Keyed by PIMViewSource.Name, so a second source with a Name already present is not
        /// added.
        /// </summary>
        internal static Set sources = new SourceSet();

        internal class SourceSet : Set {
            protected override object GetKey(object element) {
                return ((PIMViewSource)element).Name;
            }
        }
    }

    public sealed class PIMView : PIMViewObject, IDisposable {
        readonly ILog logger;
        readonly LockHelper boundSourcesLock;
        /// <summary>
        /// Sources this view has opened or copied from another view, keyed by Name and guarded by
        /// boundSourcesLock.
        /// </summary>
        readonly SourceSet boundSources;

        /// <summary>
        /// Returns true only when no live view has this exact source bound. It walks the views
        /// under syncViews and takes each view's own lock in turn.
        /// </summary>
        internal static bool IsSourceFree(PIMViewSource source) {
            using (TimedLock.Lock(syncViews, "IsSourceFree")) {
                foreach (PIMView view in views) {
                    using (TimedLock.Lock(view.boundSourcesLock, "IsSourceFree"))
                        if (view.boundSources.Has(source))
                            return false;
                }
            }

            return true;
        }

        private PIMViewEventHandler sourceAddedHandler;
        private PIMViewEventHandler sourceRemovedHandler;
        private PIMViewEventHandler sourceOpenedHandler;
        private PIMViewEventHandler sourceClosedHandler;
        private PIMViewEventHandler sourceOpenFailureHandler;
        private PIMViewEventHandler sourceClosingHandler;

        /// <summary>
        /// The add and remove accessors of all six events use the same compare-and-swap loop: if
        /// another thread changes the delegate between the read and the swap, the loop reads again,
        /// so concurrent subscriptions are not lost and no lock is needed.
        /// </summary>
        public event PIMViewEventHandler SourceAdded {
            add {
                PIMViewEventHandler handler;
                do {
                    handler = sourceAddedHandler;
                } while (handler != System.Threading.Interlocked.CompareExchange(
                    ref sourceAddedHandler,
                    (PIMViewEventHandler)Delegate.Combine(handler, value),
                    handler));
            }

            remove {
                PIMViewEventHandler handler;
                do {
                    handler = sourceAddedHandler;
                } while (handler != System.Threading.Interlocked.CompareExchange(
                    ref sourceAddedHandler,
                    (PIMViewEventHandler)Delegate.Remove(handler, value),
                    handler));
            }
        }

        public event PIMViewEventHandler SourceRemoved {
            add {
                PIMViewEventHandler handler;
                do {
                    handler = sourceRemovedHandler;
                } while (handler != System.Threading.Interlocked.CompareExchange(
                    ref sourceRemovedHandler,
                    (PIMViewEventHandler)Delegate.Combine(handler, value),
                    handler));
            }

            remove {
                PIMViewEventHandler handler;
                do {
                    handler = sourceRemovedHandler;
                } while (handler != System.Threading.Interlocked.CompareExchange(
                    ref sourceRemovedHandler,
                    (PIMViewEventHandler)Delegate.Remove(handler, value),
                    handler));
            }
        }

        public event PIMViewEventHandler SourceOpened {
            add {
                PIMViewEventHandler handler;
                do {
                    handler = sourceOpenedHandler;
                } while (handler != System.Threading.Interlocked.CompareExchange(
                    ref sourceOpenedHandler,
                    (PIMViewEventHandler)Delegate.Combine(handler, value),
                    handler));
            }

            remove {
                PIMViewEventHandler handler;
                do {
                    handler = sourceOpenedHandler;
                } while (handler != System.Threading.Interlocked.CompareExchange(
                    ref sourceOpenedHandler,
                    (PIMViewEventHandler)Delegate.Remove(handler, value),
                    handler));
            }
        }

        public event PIMViewEventHandler SourceClosed {
            add {
                PIMViewEventHandler handler;
                do {
                    handler = sourceClosedHandler;
                } while (handler != System.Threading.Interlocked.CompareExchange(
                    ref sourceClosedHandler,
                    (PIMViewEventHandler)Delegate.Combine(handler, value),
                    handler));
            }

            remove {
                PIMViewEventHandler handler;
                do {
                    handler = sourceClosedHandler;
                } while (handler != System.Threading.Interlocked.CompareExchange(
                    ref sourceClosedHandler,
                    (PIMViewEventHandler)Delegate.Remove(handler, value),
                    handler));
            }
        }

        public event PIMViewEventHandler SourceOpenFailure {
            add {
                PIMViewEventHandler handler;
                do {
                    handler = sourceOpenFailureHandler;
                } while (handler != System.Threading.Interlocked.CompareExchange(
                    ref sourceOpenFailureHandler,
                    (PIMViewEventHandler)Delegate.Combine(handler, value),
                    handler));
            }

            remove {
                PIMViewEventHandler handler;
                do {
                    handler = sourceOpenFailureHandler;
                } while (handler != System.Threading.Interlocked.CompareExchange(
                    ref sourceOpenFailureHandler,
                    (PIMViewEventHandler)Delegate.Remove(handler, value),
                    handler));
            }
        }

        public event PIMViewEventHandler SourceClosing {
            add {
                PIMViewEventHandler handler;
                do {
                    handler = sourceClosingHandler;
                } while (handler != System.Threading.Interlocked.CompareExchange(
                    ref sourceClosingHandler,
                    (PIMViewEventHandler)Delegate.Combine(handler, value),
                    handler));
            }

            remove {
                PIMViewEventHandler handler;
                do {
                    handler = sourceClosingHandler;
                } while (handler != System.Threading.Interlocked.CompareExchange(
                    ref sourceClosingHandler,
                    (PIMViewEventHandler)Delegate.Remove(handler, value),
                    handler));
            }
        }

        /// <summary>
        /// Raises the event for every live view, whether or not the source is bound to it. The
        /// handler is read once into a local, and each call runs on its own task, so this method
        /// returns without waiting and handlers may run after the lock is released. Exceptions
        /// thrown by handlers stay in their tasks.
        /// </summary>
        internal static void OnSourceAdded(PIMViewSource source) {
            PIMViewEventArgs e = new PIMViewEventArgs(source, null);
            using (TimedLock.Lock(syncViews, "OnSourceAdded")) {
                foreach (PIMView view in views) {
                    var sourceAdded = view.sourceAddedHandler;
                    if (sourceAdded != null)
                        Task.Factory.StartNew(() => sourceAdded(view, e));
                }
            }
        }

        internal static void OnSourceRemoved(PIMViewSource source) {
            PIMViewEventArgs e = new PIMViewEventArgs(source, null);
            using (TimedLock.Lock(syncViews, "OnSourceRemoved")) {
                foreach (PIMView view in views) {
                    var sourceRemoved = view.sourceRemovedHandler;
                    if (sourceRemoved != null)
                        Task.Factory.StartNew(() => sourceRemoved(view, e));
                }
            }
        }

        /// <summary>
        /// Unlike added, removed and closed, this event reaches only views that have the source
        /// bound.
        /// </summary>
        internal static void OnSourceOpened(PIMViewSource source) {
            PIMViewEventArgs e = new PIMViewEventArgs(source, null);
            using (TimedLock.Lock(syncViews, "OnSourceOpened")) {
                foreach (PIMView view in views) {
                    using (TimedLock.Lock(view.boundSourcesLock, "OnSourceOpened"))
                        if (view.boundSources.Has(source)) {
                            var sourceOpened = view.sourceOpenedHandler;
                            if (sourceOpened != null)
                                Task.Factory.StartNew(() => sourceOpened(view, e));
                        }
                }
            }
        }

        internal static void OnSourceClosed(PIMViewSource source) {
            PIMViewEventArgs e = new PIMViewEventArgs(source, null);
            using (TimedLock.Lock(syncViews, "OnSourceClosed")) {
                foreach (PIMView view in views) {
                    var sourceClosed = view.sourceClosedHandler;
                    if (sourceClosed != null)
                        Task.Factory.StartNew(() => sourceClosed(view, e));
                }
            }
        }

        /// <summary>
        /// The only event whose arguments carry a non-null Error.
        /// </summary>
        internal static void OnSourceOpenFailure(PIMViewSource source, PIMException ex) {
            PIMViewEventArgs e = new PIMViewEventArgs(source, ex);
            using (TimedLock.Lock(syncViews, "OnSourceOpenFailure")) {
                foreach (PIMView view in views) {
                    var sourceOpenFailure = view.sourceOpenFailureHandler;
                    if (sourceOpenFailure != null)
                        Task.Factory.StartNew(() => sourceOpenFailure(view, e));
                }
            }
        }

        /// <summary>
        /// Like the opened event, this reaches only views with the source bound, while the closed
        /// event reaches every view.
        /// </summary>
        internal static void OnSourceClosing(PIMViewSource source) {
            PIMViewEventArgs e = new PIMViewEventArgs(source, null);
            using (TimedLock.Lock(syncViews, "OnSourceClosing")) {
                foreach (PIMView view in views) {
                    using (TimedLock.Lock(view.boundSourcesLock, "OnSourceClosing"))
                        if (view.boundSources.Has(source)) {
                            var sourceClosing = view.sourceClosingHandler;
                            if (sourceClosing != null)
                                Task.Factory.StartNew(() => sourceClosing(view, e));
                        }
                }
            }
        }

        /// <summary>
        /// Membership in views is the only marker of a live view. The lock is released before the
        /// throw.
        /// </summary>
        private void ThrowIfDisposed() {
            using (TimedLock.Lock(syncViews, "PIMView.ThrowIfDisposed")) {
                if (views.Has(this))
                    return;
            }

            throw new ObjectDisposedException(GetType().FullName);
        }

        /// <summary>
        /// Captured so that Cleanup can log where a view that was never closed was created.
        /// </summary>
        private readonly StackTrace creationStackTrace;

        public PIMView() {
            logger = LogManager.GetLogger<PIMView>();
            boundSourcesLock = new LockHelper(LockHelper.ID.PIMView_boundSourcesLock);
            boundSources = new SourceSet();
            creationStackTrace = new StackTrace();
            // This constructor waits up to thirty minutes for syncViews, while other calls use
            // TimedLock's default wait.
            using (TimedLock.Lock(syncViews, TimeSpan.FromMinutes(30), "PIMView - ctor()"))
                views.Add(this);
        }

        /// <summary>
        /// The new view starts with the same bound sources as the given view. Those sources are
        /// copied but not opened again.
        /// </summary>
        public PIMView(PIMView view) {
            logger = LogManager.GetLogger<PIMView>();
            boundSourcesLock = new LockHelper(LockHelper.ID.PIMView_boundSourcesLock);
            boundSources = new SourceSet();
            creationStackTrace = new StackTrace();
            using (TimedLock.Lock(syncViews, "PIMView - PIMView")) {
                views.Add(this);
                using (TimedLock.Lock(view.boundSourcesLock, "PIMView - PIMView2"))
                    foreach (PIMViewSource source in view.boundSources)
                        boundSources.Add(source);
            }
        }

        /// <summary>
        /// Same as the overload below with WellKnownObject.NativeObject.
        /// </summary>
        public object GetObject(string id) { return GetObject(id, WellKnownObject.NativeObject); }

        /// <summary>
        /// Binds and opens the given source before asking its underlying source for the requested
        /// well-known object.
        /// </summary>
        public object GetObject(PIMViewSource source, WellKnownObject obj) {
            ThrowIfDisposed();
            if (source == null) { throw new ArgumentNullException("source"); }

            Open(source);
            return source.UnderlyingSource.GetObject(obj);
        }
        /// <summary>
        /// Returns null when no registered source owns the id. ViewSource and UnderlyingSource are
        /// answered from the view source itself, NativeObject looks the id up in the underlying
        /// source, and any other value is forwarded as a well-known object request. Disposal is
        /// checked inside GetObjectSource.
        /// </summary>
        public object GetObject(string id, WellKnownObject obj) {
            PIMViewSource source = GetObjectSource(id);
            if (source == null) { return null; }
            else {
                switch (obj) {
                    case WellKnownObject.NativeObject:
                        return source.UnderlyingSource.GetObject(id);

                    case WellKnownObject.ViewSource:
                        return source;

                    case WellKnownObject.UnderlyingSource:
                        return source.UnderlyingSource;

                    default:
                        return source.UnderlyingSource.GetObject(obj);
                }
            }
        }
        public object GetObject(IDataObject dobj) { return GetObject(dobj, WellKnownObject.NativeObject); }
        /// <summary>
        /// Same dispatch as the string overload, but the owning source is found by asking each
        /// registered source whether it holds the data object.
        /// </summary>
        public object GetObject(IDataObject dobj, WellKnownObject obj) {
            PIMViewSource source = GetObjectSource(dobj);
            if (source == null) { return null; }
            else {
                switch (obj) {
                    case WellKnownObject.NativeObject:
                        return source.UnderlyingSource.GetObject(dobj);

                    case WellKnownObject.ViewSource:
                        return source;

                    case WellKnownObject.UnderlyingSource:
                        return source.UnderlyingSource;

                    default:
                        return source.UnderlyingSource.GetObject(obj);
                }
            }
        }

        /// <summary>
        /// Marks the source as bound before opening it, so a later call returns early even if this
        /// open failed and the binding stays in place. The open runs outside the lock, so a slow
        /// open does not block other users of boundSourcesLock.
        /// </summary>
        private void Open(PIMViewSource source) {
            using (TimedLock.Lock(boundSourcesLock, "Open")) {
                if (boundSources.Has(source))
                    return;
                boundSources.Add(source);
            }

            try {
                source.Open(false);
            }
            catch (Elderix.Communicator.PIM.Sources.Google.AuthorizationException) {
                throw;
            }
            catch (Exception ex) {
                // Failures other than the Google authorization error are logged at Info and
                // swallowed, so callers go on with a source that may not be open.
                logger.Info(ex);
            }
        }

        /// <summary>
        /// The lookup runs under syncSources, while the open happens after that lock is released.
        /// </summary>
        private PIMViewSource GetObjectSource(string id) {
            ThrowIfDisposed();
            PIMViewSource source;
            using (TimedLock.Lock(syncSources, "PIMView.GetObjectSource - id")) {
                source = PIMViewSource.Get(id);
            }

            if (source != null) {
                try {
                    Open(source);
                }
                catch (SourceNotAvailableException) {
                    throw new SourceNotAvailableException(id);
                }
            }

            return source;
        }

        /// <summary>
        /// Picks the first registered source whose underlying source reports HasObject. Sources are
        /// scanned in Hashtable order, so if several claim the object, which one wins is not fixed.
        /// </summary>
        private PIMViewSource GetObjectSource(IDataObject obj) {
            ThrowIfDisposed();
            if (obj == null) { throw new ArgumentNullException("obj"); }

            PIMViewSource source;
            using (TimedLock.Lock(syncSources, "PIMView.GetObjectSource - IDataObject")) {
                source = sources.Cast<PIMViewSource>().FirstOrDefault(source1 => source1.UnderlyingSource.HasObject(obj));
            }

            if (source != null) {
                Open(source);
            }

            return source;
        }

        /// <summary>
        /// Binding is the same as opening, so an open failure other than Google authorization is
        /// only logged.
        /// </summary>
        public void Bind(PIMViewSource source) {
            ThrowIfDisposed();
            if (source == null) { throw new ArgumentNullException("source"); }
            Open(source);
        }

        /// <summary>
        /// Unbinds the source from this view, then calls FinishClosing even if this view never had
        /// it bound.
        /// </summary>
        public void Release(PIMViewSource source) {
            ThrowIfDisposed();
            if (source == null) { throw new ArgumentNullException("source"); }
            using (TimedLock.Lock(boundSourcesLock, "Release"))
                boundSources.Remove(source);

            source.FinishClosing();
        }

        /// <summary>
        /// Clears all of this view's bindings, then calls FinishClosing on every registered source,
        /// not only on those this view had bound.
        /// </summary>
        public void Reset() {
            ThrowIfDisposed();
            using (TimedLock.Lock(boundSourcesLock, "Reset"))
                boundSources.Clear();

            using (TimedLock.Lock(syncSources, "PIMView.Reset")) {
                foreach (PIMViewSource source in sources)
                    source.FinishClosing();
            }
        }

        /// <summary>
        /// Throws if the view is already closed, unlike Dispose. Once the view leaves views, its
        /// bindings no longer count in IsSourceFree or in the event fan-out, even though
        /// boundSources is not cleared.
        /// </summary>
        public void Close() {
            using (TimedLock.Lock(syncViews, "PIMView.Close")) {
                ThrowIfDisposed();
                views.Remove(this);
            }

            using (TimedLock.Lock(syncSources, "PIMView.Close")) {
                foreach (PIMViewSource source in sources)
                    source.FinishClosing();
            }
        }

        /// <summary>
        /// Can be called any number of times. Apart from that, it has the same effect as Close.
        /// </summary>
        public void Dispose() {
            using (TimedLock.Lock(syncViews, "PIMView.Dispose"))
                if (views.Has(this))
                    views.Remove(this);

            using (TimedLock.Lock(syncSources, "PIMView.Dispose")) {
                foreach (PIMViewSource source in sources)
                    source.FinishClosing();
            }
        }

        /// <summary>
        /// Logs every view still open with its creation stack, then empties views and calls
        /// CloseNow on every source before emptying sources. After this, any surviving PIMView
        /// throws ObjectDisposedException from its public methods that check for disposal.
        /// </summary>
        public static void Cleanup() {
            using (TimedLock.Lock(syncViews, "PIMView.Cleanup")) {
                foreach (PIMView view in views)
                    LogManager.GetCurrentClassLogger().ErrorFormat("View is still open.{0}", view.creationStackTrace);
                views.Clear();
            }

            using (TimedLock.Lock(syncSources, "PIMView.Cleanup")) {
                foreach (PIMViewSource source in sources)
                    source.CloseNow();
                sources.Clear();
            }
        }
    }


    /// <summary>
    /// Error is null except in open-failure events.
    /// </summary>
    public class PIMViewEventArgs : EventArgs {
        readonly PIMViewSource source;
        readonly PIMException error;

        internal PIMViewEventArgs(PIMViewSource source, PIMException error) {
            this.source = source;
            this.error = error;
        }
        public PIMViewSource Source { get { return source; } }
        public PIMException Error { get { return error; } }
    }
}
