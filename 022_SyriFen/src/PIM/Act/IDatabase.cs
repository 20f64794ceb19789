namespace SyriFen.PIM.Act
{
    /// <summary>
    /// One Act! database of the source.
    /// </summary>
    public interface IDatabase
    {
        /// <summary>The database's framework; only the service provider knows its type.</summary>
        object Framework { get; }

        bool IsLoggedOn { get; }
    }

    /// <summary>
    /// Signs a database in and out.
    /// </summary>
    public interface IDatabaseAdmin
    {
        /// <summary>Signs in unless already signed in; false if that failed.</summary>
        bool Logon();

        void LogOff();
    }
}
