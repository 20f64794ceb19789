namespace SyriFen.PIM.Act
{
    /// <summary>
    /// The Act! source: its databases, and the contacts that the Act! plug-in exports to it.
    /// </summary>
    public interface IActPIMSource : IPIMSource
    {
        DatabaseCollection Databases { get; }

        /// <summary>Adds a database whose file exists; throws GeneralFailureException otherwise.</summary>
        IDatabase AddDatabase(string name, string filename, string username, string password);

        /// <summary>Raised when the Act! plug-in sends contacts.</summary>
        event ActContactsDelegate ActUpdateContacts;
    }
}
