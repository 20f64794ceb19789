/*
 * Supplies the database table names used by the data access layer as public static string fields;
 * they are not readonly, so any code can reassign them.
 */
namespace Elderix.DataAccessLayer
{
    /// <summary>
    /// Table name
    /// </summary>
    public static class TableName
    {
        public static string MICOLLABUCAPHONE = "MicollabUCAPhone";
        public static string MICOLLABUCAEMAIL = "MicollabUCAEmail";
        public static string MICOLLABUCACONTACTS =  "MicollabUCAContactsTempNewWithPres";
        public static string MICOLLABUCAGROUP = "MicollabUCAContactGroup";
        public static string MICOLLABUCAMESSENGER = "MicollabUCAMessenger";
        public static string MICOLLABUCASEARCHATTRIBUTE = "SearchAttribute";
    }
}
