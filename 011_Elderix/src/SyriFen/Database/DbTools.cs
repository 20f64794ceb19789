using System;
using System.Data.OleDb;

namespace SyriFen.Database
{
    /// <summary>
    /// Opens the legacy Access database through OLE DB and converts its column values, where a
    /// database null gives null, 0 or false.
    /// </summary>
    public static class DbTools
    {
        private const string ConnectionFormat = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}";

        /// <summary>
        /// An open connection to the file the settings name; the caller closes it.
        /// </summary>
        public static OleDbConnection OpenDatabaseConnection(DbSettings settings)
        {
            OleDbConnection connection = new OleDbConnection(string.Format(ConnectionFormat, settings.Path));
            connection.Open();
            return connection;
        }

        public static OleDbConnection OpenDatabaseConnection(string databasePath, string databaseName)
        {
            return OpenDatabaseConnection(new DbSettings() { Path = System.IO.Path.Combine(databasePath, databaseName) });
        }

        public static string DBStringToString(object value)
        {
            return (value == null || value is DBNull) ? null : value.ToString();
        }

        public static int DBIntToInt(object value)
        {
            return (value == null || value is DBNull) ? 0 : Convert.ToInt32(value);
        }

        public static bool DBBoolToBool(object value)
        {
            return (value == null || value is DBNull) ? false : Convert.ToBoolean(value);
        }
    }
}
