/*
 * Exposes a list of attachments as a read-only collection, passing every member through to the
 * list held inside.
 */
using System;
using System.Collections;
using System.Collections.Generic;



namespace SyriFen.PIM
{
    /// <summary>
    /// A collection of attachments.
    /// </summary>
    public class AttachmentCollection : ICollection, IEnumerable
    {
        public AttachmentCollection()
        {
            Attachments = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Keeps the given list itself, so later changes to it show through; a null list makes
        /// later calls throw.
        /// </summary>
        public AttachmentCollection(IList attachments)
        {
            Attachments = attachments;
        }

        public void CopyTo(IAttachment[] array, int index)
        {
            Attachments.CopyTo(array, index);
        }

        public IAttachment this[int index]
        {
            get
            {
                // Throws InvalidCastException if the element is not an IAttachment.
                return (IAttachment)Attachments[index];
            }
        }

        public bool IsSynchronized
        {
            get { return Attachments.IsSynchronized; }
        }

        public int Count
        {
            get
            {
                return Attachments.Count;
            }
        }

        public void CopyTo(Array array, int index)
        {
            Attachments.CopyTo(array, index);
        }

        public object SyncRoot
        {
            get
            {
                return Attachments.SyncRoot;
            }
        }

        public IEnumerator GetEnumerator()
        {
            return Attachments.GetEnumerator();
        }

        private IList Attachments;
    }
}
