namespace SyriFen.PIMSearch
{
    public class PIMIndexService
    {
        // Only on PIMIndexService instance exists.  This static field allows other objects
        // to access the and use the instance as a singleton.
        private static PIMIndexService instance;

        // Inject the PIMIndex directly into the service.
        private SyriFen.Search.PIMSearch.PIMIndex pimIndex;

        /// <summary>
        /// Each construction replaces the static instance, so Instance returns the most recently
        /// created service, or null before any is created.
        /// </summary>
        internal PIMIndexService(Search.PIMSearch.PIMIndex pimIndex)
        {
            this.pimIndex = pimIndex;
            PIMIndexService.instance = this;
        }

        /// <summary>
        /// Returns the instance of itself to use as a singleton accessor.
        /// </summary>
        public static PIMIndexService Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// Returns the underlying PIMIndex system.
        /// </summary>
        public Search.PIMSearch.PIMIndex PIMIndex
        {
            get { return pimIndex; }
        }
    }
}
