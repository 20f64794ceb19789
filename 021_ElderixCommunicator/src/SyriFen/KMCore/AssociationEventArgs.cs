using System;
using SyriFen.Search.KMSearch;

namespace SyriFen.KMCore
{
    /// <summary>
    /// An association that was added or deleted, and the error if the change failed.
    /// </summary>
    public class AssociationEventArgs : EventArgs
    {
        public AssociationEventArgs(Association association, Exception exception)
        {
            this.Association = association;
            this.Exception = exception;
        }

        public Association Association { get; private set; }

        public Exception Exception { get; private set; }
    }
}
