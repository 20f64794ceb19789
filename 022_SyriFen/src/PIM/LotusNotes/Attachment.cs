/*
 * Wraps a Notes embedded object so it can be saved to disk. On a null object the constructor logs
 * instead of throwing, leaving Name and the object null. Copy extracts the file to the target path
 * and wraps any failure in GeneralFailureException; Open always throws NotSupportedException.
 */
using System;
using Domino;
using Common.Logging;
using SyriFen.PIM.Framework;

namespace SyriFen.PIM.LotusNotes
{
    using System.IO;

    internal class Attachment : IAttachment
    {
        private readonly string name;
        private readonly NotesEmbeddedObject item;

        private readonly ILog logger = LogManager.GetLogger<Attachment>();

        public Attachment(NotesEmbeddedObject item)
        {
            if (item != null)
            {
                name = item.Name;
                this.item = item;
            }
            else
            {
                logger.Error("Cannot initialize Attachment object because parameter 'item' is null.");
            }
        }

        public string Name
        {
            get { return name; }
        }

        public void Copy(string target)
        {
            try
            {
                // With a null object this call fails as well, so the error reaches the caller as
                // GeneralFailureException.
                item.ExtractFile(target);
            }
            catch (Exception ex)
            {
                throw new GeneralFailureException("Unable to copy file", ex);
            }
        }

        /// <summary>
        /// Not implemented. 
        /// </summary>
        public Stream Open()
        {
            throw new NotSupportedException("This method is not implemented for Lotus Notes.");
        }
    }
}
