/*
 * Flattens an Association for binding. Type, document type and score come straight from the
 * association. Name, location and date come from its Document and fall back to an empty string or
 * DateTime.MinValue when there is no document.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    using System;

    using SyriFen.Search.Engine;
    using SyriFen.Search.KMSearch;

    /// <summary>
    /// A row of the knowledge management window: one document associated with the contact.
    /// </summary>
    public class AssociationWrapper
    {
        public AssociationWrapper(Association association)
        {
            this.Association = association;
        }

        public Association Association { get; private set; }

        public AssociationType AssociationType
        {
            get { return this.Association.AssociationType; }
        }

        public IDocument Document
        {
            get { return this.Association.Document; }
        }

        public string Name
        {
            get { return this.Document != null ? this.Document.Name : string.Empty; }
        }

        public string Location
        {
            get { return this.Document != null ? this.Document.Location : string.Empty; }
        }

        public DateTime Date
        {
            // MinValue sorts before any real date, so rows without a document come first in
            // ascending date order.
            get { return this.Document != null ? this.Document.Date : DateTime.MinValue; }
        }

        public DocumentType DocumentType
        {
            get { return this.Association.DocumentType; }
        }

        public int Score
        {
            get { return this.Association.Score; }
        }
    }
}
