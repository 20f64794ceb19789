namespace SyriFen.Database
{
    /// <summary>
    /// Where the legacy database is. DBType 0 is a file database (an Access file at Path).
    /// </summary>
    public class DbSettings
    {
        public string Path { get; set; }

        public int DBType { get; set; }
    }
}
