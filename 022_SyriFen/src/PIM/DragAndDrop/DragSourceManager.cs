using System;
using System.Collections;

namespace SyriFen.PIM.DragAndDrop
{
    /// <summary>
    /// Manages drag sources - must be synchronized because drag/drop often
    /// happens on a different thread.
    /// </summary>
    [System.Runtime.Remoting.Contexts.Synchronization()]
    public sealed class DragSourceManager : System.ContextBoundObject
    {
        /// <summary>
        /// All members are static; the private constructor keeps instances from being created
        /// elsewhere.
        /// </summary>
        private DragSourceManager()
        {
        }

        /// <summary>
        /// Returns the source for the first format, in GetFormats() order, that has a registered
        /// factory, or null if none has one. Throws ArgumentNullException when e, e.Data or the
        /// format list is null.
        /// </summary>
        public static IDragSource GetSourceFromEvent(System.Windows.DragEventArgs e)
        {
            if (e == null)
                throw new ArgumentNullException("e");

            if (e.Data == null)
                throw new ArgumentNullException("e.Data", "Data property of the event cannot be null");

            string[] formats = e.Data.GetFormats();

            if (formats == null)
                throw new ArgumentNullException("e.Data.GetFormats()", "Data.GetFormats() of the event cannot be null");

            IDragSource source = null;
            foreach (string id in formats)
            {
                // The Hashtable indexer gives null for a format with no registration, so unknown
                // formats are skipped.
                DragSourceInfo info = (dragSources[id] as DragSourceInfo);
                if (info == null)
                    source = null;
                else
                    source = info.DragSource;
                if (source != null)
                {
                    // One source instance is cached per factory, so each drop overwrites the Event
                    // of the previous one.
                    source.Event = e;
                    break;
                }
            }

            return source;
        }

        public static void RegisterDragSourceFactory(IDragSourceFactory sourceFactory)
        {
            if (sourceFactory == null)
                throw new ArgumentNullException("sourceFactory");

            // A factory with an existing Signature replaces the earlier entry and discards its
            // cached source.
            dragSources[sourceFactory.Signature] = new DragSourceInfo(sourceFactory);
        }

        public static void RegisterDragSourceFactory(IDragSourceFactory sourceFactory, IDictionary parameters)
        {
            if (sourceFactory == null)
                throw new ArgumentNullException("sourceFactory");

            dragSources[sourceFactory.Signature] = new DragSourceInfo(sourceFactory, parameters);
        }

        public static void UnregisterDragSourceFactory(string sourceFactoryId)
        {
            if (sourceFactoryId == null)
                throw new ArgumentNullException("sourceFactoryId");

            // Removing an id that was never registered does nothing.
            dragSources.Remove(sourceFactoryId);
        }

        private static Hashtable dragSources = new Hashtable();

        /// <summary>
        /// Stores information regarding the drag source factory - the source
        /// itself and the optional parameters passed in (can be null).
        /// </summary>
        private class DragSourceInfo
        {
            /// <summary>
            /// Creates the DragSourceInfo class with a factory and no
            /// optional parameters.
            /// </summary>
            /// <param name="dragSourceFactory">The drag source factory.</param>
            public DragSourceInfo(IDragSourceFactory dragSourceFactory) : this(dragSourceFactory, null)
            {
            }

            /// <summary>
            /// Creates the DragSourceInfo class with a factory and optionaL
            /// parameters.
            /// </summary>
            /// <param name="dragSourceFactory">The drag source factory.</param>
            /// <param name="dragSourceParameters">The drag source parameters.</param>
            public DragSourceInfo(IDragSourceFactory dragSourceFactory, IDictionary dragSourceParameters)
            {
                this.dragSourceFactory = dragSourceFactory;
                this.dragSourceParameters = dragSourceParameters;
            }            

            /// <summary>
            /// Create runs on first access, and the same instance is returned after that. If Create
            /// returns null, it is called again on the next access.
            /// </summary>
            public IDragSource DragSource
            {
                get
                {
                    if (dragSource == null)
                        dragSource = dragSourceFactory.Create(dragSourceParameters);

                    return dragSource;
                }
            }
            private IDragSource dragSource = null;
            private IDragSourceFactory dragSourceFactory = null;
            private IDictionary dragSourceParameters = null;
        }

    }

}
