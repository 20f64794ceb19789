namespace SyriFen.Search.KMSearch
{
    /// <summary>
    /// A link between a knowledge-management document and a contact (see Association).
    /// </summary>
    public interface IAssociation
    {
        SyriFen.Search.Engine.IDocument Document { get; }
    }

    /// <summary>
    /// Gives the name under which a contact is shown in the knowledge-management window.
    /// </summary>
    public delegate string KMToDisplayNameDelegate(Elderix.Communicator.Models.IContact contact);
}
