/*
 * Sets up and fills a SQLite contact store. CreateDBA creates the database file, CreateDBAndTable
 * creates the messenger, email, phone, group, contact and search-attribute tables and their
 * indexes, TableExists looks a table up in sqlite_master, and InsertContactsInformation writes a
 * list of contacts inside one transaction. Most table names are read from TableName members, and
 * CreateDBAndTable sets the contact table name there before using it. Every method opens its own
 * connection from the path or connection string it is given. The tables must exist before
 * InsertContactsInformation runs, because it only inserts rows.
 */
namespace Elderix.DataAccessLayer
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Data;
    using System.Data.SQLite;
    using System.Linq;
    using Elderix.Communicator.Models;

    public partial class DBAccess
    {
        /// <summary>
        /// Only the single-string constructor assigns this; every method below takes its connection
        /// string or path as an argument instead of reading it.
        /// </summary>
        private string connnectionString = string.Empty;

        private readonly Common.Logging.ILog logger = Common.Logging.LogManager.GetLogger<DBAccess>();

        /// <summary>
        /// Scratch list filled while a contact's groups are written. It is cleared before each
        /// group, so it belongs to one group at a time and is not safe to share between overlapping
        /// inserts on the same instance.
        /// </summary>
        private List<string> parentGroups;

        public DBAccess()
        {
            this.parentGroups = new List<string>();
        }

        /// <summary>
        /// Treats DBPath as a full SQLite connection string, not a file path, and opens a
        /// connection with it right away.
        /// </summary>
        public DBAccess(string DBPath)
        {
            this.parentGroups = new List<string>();
            this.connnectionString = DBPath;
            SQLiteConnection myDBAccess = new SQLiteConnection(DBPath);
            myDBAccess.Open();
            ConnectionState objectState = myDBAccess.State;
        }

        /// <summary>
        /// Creates the database file through CreateDBA. Here DBPath is a file path without the
        /// ".db" extension.
        /// </summary>
        public DBAccess(string DBPath, bool CreateDB)
        {
            this.parentGroups = new List<string>();
            this.CreateDBA(DBPath);
        }

        /// <summary>
        /// Creates the database and all tables through CreateDBAndTable. Here DBPath is used as a
        /// connection string, and TableName becomes the contact table's name.
        /// </summary>
        public DBAccess(string DBPath, bool CreateDBandTable, string TableName)
        {
            this.parentGroups = new List<string>();
            this.CreateDBAndTable(DBPath,TableName);
        }

        /// <summary>
        /// Appends ".db" to DBPath, so CreateDBA("contacts") creates contacts.db in the working
        /// directory, and only if that file is missing. Any exception is logged rather than thrown.
        /// </summary>
        public bool CreateDBA(string DBPath)
        {
            bool result = false;
            SQLiteConnection myDBConnection = null;
            try
            {
                ////If the file doesn't exist, create a new SQLite file
                if (!File.Exists(DBPath + ".db"))
                {
                    // CreateFile writes an empty database file with no tables. CreateDBAndTable or
                    // the three-argument constructor has to add the tables afterwards.
                    SQLiteConnection.CreateFile(DBPath + ".db");
                }
            }

            catch (Exception ex)
            {
                logger.Error(ex);
                
                result = false;
            }
            finally
            {
                if (myDBConnection != null)
                {
                    myDBConnection.Close();
                    myDBConnection = null;

                }
            }

            return result;
        }

        /// <summary>
        /// Opens DBPath as a connection string and runs CREATE TABLE and CREATE INDEX statements
        /// one after another on a single command. Because each uses IF NOT EXISTS, running it again
        /// on an existing database changes nothing. Returns true only when every statement ran; the
        /// first failing statement is logged and the method returns false, leaving the statements
        /// before it applied.
        /// </summary>
        public bool CreateDBAndTable(string DBPath,string ContactTableName)
        {
            bool result = false;

            SQLiteConnection myDBConnection = null;
            SQLiteCommand myCommand = null;
            try
            {
                myDBConnection = new SQLiteConnection(DBPath);
                myDBConnection.Open();
                if (myDBConnection.State == System.Data.ConnectionState.Open)
                {
                    myCommand = new SQLiteCommand();

                    // Replaces '.' and '-' with '_', so a name like "user.name-1" becomes
                    // "user_name_1". This must run before the contact table and its indexes are
                    // built, since they read this member. InsertContactsInformation uses its own
                    // ContactTableName argument exactly as passed, so the caller has to pass the
                    // already-converted name there.
                    TableName.MICOLLABUCACONTACTS = ContactTableName.Replace('.', '_').Replace('-','_');

                    // The messenger table is created here but InsertContactsInformation never
                    // writes to it.
                    myCommand.CommandText = "CREATE TABLE IF NOT EXISTS [" + TableName.MICOLLABUCAMESSENGER + "] ([Row_ID] INTEGER DEFAULT '''1''' PRIMARY KEY AUTOINCREMENT NOT NULL,[Label] TEXT  NULL,[LoginName] TEXT  NULL,[DisplayName] TEXT  NULL,[PresenceProvider] TEXT  NULL,[PresenceStatus] INTEGER  NULL,[ContactType] INTEGER  NULL,[IsDefault] BOOLEAN DEFAULT 'false' NULL,[UUID] TEXT  NULL)";
                    myCommand.Connection = myDBConnection;
                    myCommand.ExecuteNonQuery();

                    myCommand.CommandText = "CREATE TABLE IF NOT EXISTS [" + TableName.MICOLLABUCAEMAIL +
                                    "] (ROW_ID INTEGER PRIMARY KEY AUTOINCREMENT,EMailID INTEGER, UUID text NOT NULL,Address text,Label text,preferred text,IsDefault Boolean,ContactType INTEGER )";
                    myCommand.Connection = myDBConnection;
                    myCommand.ExecuteNonQuery();

                    myCommand.CommandText = "CREATE TABLE IF NOT EXISTS [" + TableName.MICOLLABUCAPHONE +
                                    "] (ROW_ID INTEGER PRIMARY KEY AUTOINCREMENT,PhoneId INTEGER , UUID text NOT  NULL,PhoneName text,PhoneNo text,EhduNumber text,DeviceType text,DialType int,IsDefault Boolean,AccountCode text,DialablePhoneNo text,ContactType INTEGER)";
                    myCommand.Connection = myDBConnection;
                    myCommand.ExecuteNonQuery();

                    myCommand.CommandText = " CREATE TABLE IF NOT EXISTS [" + TableName.MICOLLABUCAGROUP +
                                   "] (ROW_ID INTEGER PRIMARY KEY AUTOINCREMENT,GroupID TEXT,UUID TEXT,GroupType INTEGER,IsExpended INTEGER,IsExpandedTearOffWindow INTEGER,IsRecyclingGroup INTEGER,GroupOrder INTEGER,Name TEXT,ParentGroup TEXT )";
                    myCommand.Connection = myDBConnection;
                    myCommand.ExecuteNonQuery();

                    // UUID is both UNIQUE and the PRIMARY KEY. A second contact with the same UUID
                    // fails on insert, while the phone, email, group and attribute tables have no
                    // such constraint.
                    myCommand.CommandText = "CREATE TABLE IF NOT EXISTS [" + TableName.MICOLLABUCACONTACTS +
                    "] (UUID text NOT NULL UNIQUE,AccountId integer, Address  text,CompanyName   text,ContactType integer, DefaultEmail text,FirstName text,ForeignKey   text, Friend boolean,MiddleName text, PictureURL text,LastName  text,IsFavorite  boolean,ShouldNotifyOnLogin boolean,IsSubscribedForPresence   boolean,HasRequestedPresence  boolean,AreAllSubscriptionReferencesReleased boolean, IsOnline boolean, SubscriptionReferenceCount  integer, VoiceMailBox   text, VoiceMailNumber text,VidyoEntityID   text, VidyoParticipantID text,VidyoPortalURL   text,AddressDestination text, AddressDestinationLogin  text,AddressDestinationId  int,PresenceType int,GroupId TEXT, PeeringType integer, PRIMARY KEY(UUID))";

                          myCommand.Connection = myDBConnection;

                    myCommand.ExecuteNonQuery();

                    myCommand.CommandText = "CREATE TABLE IF NOT EXISTS [" + TableName.MICOLLABUCASEARCHATTRIBUTE +
                    "] (Id integer PRIMARY KEY AUTOINCREMENT,UUID text NOT NULL,AttributeName TEXT,AttributeValue Text)";
                     myCommand.Connection = myDBConnection;
                    myCommand.ExecuteNonQuery();

                    // Indexes on Address, PhoneNo, LoginName, GroupID and UUID support lookups by
                    // those values. They do not limit which rows can be stored.
                    myCommand.CommandText = "CREATE INDEX IF NOT EXISTS [IDX_EMAIL_Address] ON [" + TableName.MICOLLABUCAEMAIL +
                                                "]([Address]  ASC)";
                    myCommand.Connection = myDBConnection;
                    myCommand.ExecuteNonQuery();

                    myCommand.CommandText = "CREATE INDEX IF NOT EXISTS [IDX_EMAIL_UUID] ON [" + TableName.MICOLLABUCAEMAIL +
                                                "]([UUID]  ASC )";
                    myCommand.Connection = myDBConnection;
                    myCommand.ExecuteNonQuery();

                    myCommand.CommandText = "CREATE INDEX IF NOT EXISTS [IDX_Phone_PhoneNo] ON [" + TableName.MICOLLABUCAPHONE +
                                                "]([PhoneNo]  ASC)";
                    myCommand.Connection = myDBConnection;
                    myCommand.ExecuteNonQuery();

                    myCommand.CommandText = "CREATE INDEX IF NOT EXISTS [IDX_Phone_UUID] ON [" + TableName.MICOLLABUCAPHONE +
                                                "]([UUID]  ASC )";
                    myCommand.Connection = myDBConnection;
                    myCommand.ExecuteNonQuery();

                    myCommand.CommandText = "CREATE INDEX IF NOT EXISTS [IDX_Messenger_LoginName] ON [" + TableName.MICOLLABUCAMESSENGER +
                                                "]([LoginName]  ASC)";
                    myCommand.Connection = myDBConnection;
                    myCommand.ExecuteNonQuery();

                    myCommand.CommandText = "CREATE INDEX IF NOT EXISTS [IDX_Messenger_UUID] ON [" + TableName.MICOLLABUCAMESSENGER +
                                               "]([UUID]  ASC )";
                    myCommand.Connection = myDBConnection;
                    myCommand.ExecuteNonQuery();

                    myCommand.CommandText = "CREATE INDEX IF NOT EXISTS [IDX_ContactGroup_GroupID] ON [" + TableName.MICOLLABUCAGROUP +
                                                "]([GroupID]  ASC)";
                    myCommand.Connection = myDBConnection;
                    myCommand.ExecuteNonQuery();

                    myCommand.CommandText = "CREATE INDEX IF NOT EXISTS [IDX_ContactGroup_UUID] ON [" + TableName.MICOLLABUCAGROUP +
                                               "]([UUID]  ASC )";
                    myCommand.ExecuteNonQuery();

                    // Index names include the converted contact table name, for example
                    // IDX_user_name_1_GroupID, so each contact table gets its own set of indexes.
                    myCommand.CommandText = "CREATE INDEX IF NOT EXISTS [IDX_" + TableName.MICOLLABUCACONTACTS +"_GroupID] ON [" + TableName.MICOLLABUCACONTACTS +
                                                "]([GroupID]  ASC)";
                    myCommand.ExecuteNonQuery();

                    myCommand.CommandText = "CREATE INDEX IF NOT EXISTS [IDX_" + TableName.MICOLLABUCACONTACTS + "_UUID] ON [" + TableName.MICOLLABUCACONTACTS +
                                               "]([UUID]  ASC )";
                    myCommand.ExecuteNonQuery();

                    myCommand.CommandText = "CREATE INDEX IF NOT EXISTS [IDX_" + TableName.MICOLLABUCACONTACTS + "_Names] ON [" + TableName.MICOLLABUCACONTACTS +
                                                "]([FirstName]  ASC,[MiddleName]  ASC,[LastName]  ASC)";
                    myCommand.ExecuteNonQuery();

                    myCommand.CommandText = "CREATE INDEX IF NOT EXISTS [IDX_" + TableName.MICOLLABUCACONTACTS + "_FirstName] ON [" + TableName.MICOLLABUCACONTACTS +
                                               "]([FirstName]  ASC)";
                    myCommand.ExecuteNonQuery();

                    myCommand.CommandText = "CREATE INDEX IF NOT EXISTS [IDX_" + TableName.MICOLLABUCACONTACTS +"_LastName] ON [" + TableName.MICOLLABUCACONTACTS +
                                                "]([LastName]  ASC)";
                    myCommand.ExecuteNonQuery();

                    // SQLite identifiers are case-insensitive, so ATTRIBUTEVALUE refers to the
                    // AttributeValue column created above.
                    myCommand.CommandText = "CREATE INDEX IF NOT EXISTS [IDX_MICOLLABUCASEARCHATTRIBUTE_ATTRIBUTEVALUE] ON [" + TableName.MICOLLABUCASEARCHATTRIBUTE +
                                               "]([ATTRIBUTEVALUE]  ASC)";
                    myCommand.Connection = myDBConnection;

                    myCommand.ExecuteNonQuery();

                    // Set only after the last statement succeeds, and only when the connection
                    // actually reached the Open state.
                    result = true;
                }
            }

            catch (Exception ex)
            {
                // Logging here stops the exception from escaping; callers learn of the failure
                // only through the false return value.
                logger.Error(ex);
               
                result = false;
            }
            finally
            {
                if (myDBConnection != null)
                {
                    myDBConnection.Close();
                    myDBConnection = null;
                }

                if (myCommand != null)
                {
                    myCommand = null;
                }
            }

            return result;

        }

        /// <summary>
        /// Counts rows in sqlite_master whose type is 'table' and whose name matches tableName. Any
        /// count above zero gives true. A name that differs only in letter case does not match,
        /// because '=' on a text column is case-sensitive by default.
        /// </summary>
        public bool TableExists(string  tableName,string connectionString)
        {
            SQLiteConnection myDBConnection = new SQLiteConnection(connectionString);

            bool TableExists = false;
            // The connection was created on the line above, so it is still Closed and this branch
            // always runs.
            if (myDBConnection.State == ConnectionState.Closed)
            {
                myDBConnection.Open();

                SQLiteCommand command = myDBConnection.CreateCommand();

                // The '?' is a positional placeholder; the parameter added below fills it by
                // position, and the name "name" is only a label.
                string sqlCommand = "SELECT Count(*) FROM sqlite_master WHERE type = 'table' AND name = ?";

                command.CommandText = sqlCommand;
                command.Parameters.Add(new SQLiteParameter("name", tableName));

                int count = Convert.ToInt32(command.ExecuteScalar());
                if (count > 0)
                {
                    TableExists = true;
                }
                else
                {
                    TableExists = false;
                }
            }

            return TableExists;
        }

        /// <summary>
        /// Writes every contact's phones, emails, groups, the contact row itself and its search
        /// attributes in one transaction, then commits once at the end. Returns true only after
        /// that commit. An exception outside the per-contact handler is logged and gives false, and
        /// the transaction is disposed without being committed.
        /// </summary>
        public bool InsertContactsInformation(string ConnectionString, IList<IContact> Contacts, string ContactTableName)
        {
            SQLiteCommand myCommand = new SQLiteCommand();
            SQLiteConnection myDBConnection = new SQLiteConnection(ConnectionString);
            string stSQL = string.Empty;
            SQLiteTransaction transaction = null;
            bool returnValue = false;

            try
            {
                // A new connection is always Closed, so this opens it and binds the shared command
                // that every insert below reuses.
                if (myDBConnection.State == ConnectionState.Closed)
                {
                    myDBConnection.Open();

                    myCommand.Connection = myDBConnection;
                }

                // Both names point at the same transaction object. Leaving this block without
                // reaching Commit disposes the transaction, and SQLite then rolls it back, so no
                // rows from the batch remain.
                using (SQLiteTransaction Transaction = transaction = myDBConnection.BeginTransaction())
                {

                    // Inserts for one contact run in a fixed order: phones, emails, groups, the
                    // contact row, then attributes. If a later step fails, rows from the earlier
                    // steps for that contact stay in the transaction.
                    foreach (IContact newContact in Contacts)
                    {
                        // Both counters are reset to zero for every contact, so within the catch
                        // below they are 1 when a contact fails.
                        int counter = 0;
                        int exceptionCounter = 0;
                        try

                        {
                            foreach (IPhone phone in newContact.Phones)
                            {
                                // A null or empty DeviceTypes list is stored as an empty string.
                                // ["Desk", "Mobile"] is stored as "Desk,Mobile".
                                string sDeviceTpe = string.Empty;
                                if(phone.DeviceTypes != null && phone.DeviceTypes.Count > 0)
                                {
                                sDeviceTpe = string.Join(",", phone.DeviceTypes);
                                }
                                // The statement and its parameters are rebuilt for every phone.
                                // Parameters.Clear is needed because the same command object is
                                // reused for every table.
                                stSQL =
                                    "Insert into [" + TableName.MICOLLABUCAPHONE +
                                    "] (UUID,PhoneId,PhoneName, PhoneNo,EhduNumber,DeviceType,DialType,IsDefault,DialablePhoneNo,ContactType) values(?,?,?,?,?,?,?,?,?,?)";
                                myCommand.Parameters.Clear();
                                myCommand.CommandText = stSQL;

                                myCommand.Parameters.Add(new SQLiteParameter("UUID", newContact.UUID));
                                myCommand.Parameters.Add(new SQLiteParameter("PhoneId", phone.ID));
                                myCommand.Parameters.Add(new SQLiteParameter("PhoneName", phone.Label));
                                myCommand.Parameters.Add(new SQLiteParameter("PhoneNo", phone.Number));
                                myCommand.Parameters.Add(new SQLiteParameter("EhduNumber", phone.EhduNumber));
                                myCommand.Parameters.Add(new SQLiteParameter("DeviceType", sDeviceTpe));
                                // Converting the enum to Int32 stores its numeric value, matching
                                // the INTEGER and int column types.
                                myCommand.Parameters.Add(new SQLiteParameter("DialType", Convert.ToInt32(phone.DialType)));
                                myCommand.Parameters.Add(new SQLiteParameter("IsDefault", phone.IsDefault ? 1 : 0));
                                // DialablePhoneNo receives the same value as PhoneNo; no dialing
                                // transformation is applied here.
                                myCommand.Parameters.Add(new SQLiteParameter("DialablePhoneNo", phone.Number));
                                myCommand.Parameters.Add(new SQLiteParameter("ContactType", Convert.ToInt32(phone.ContactType)));
                                myCommand.ExecuteNonQuery();
                            }

                            // Each email becomes one row keyed by the contact's UUID.
                            foreach (IEmail email in newContact.Emails)
                            {
                                stSQL =
                                    "Insert into [" + TableName.MICOLLABUCAEMAIL +
                                    "] (UUID,EmailId, Address, Label,Preferred,ContactType) values  (?,?,?,?,?,?) ";

                                myCommand.Parameters.Clear();
                                myCommand.CommandText = stSQL;

                                myCommand.Parameters.Add(new SQLiteParameter("UUID", newContact.UUID));
                                myCommand.Parameters.Add(new SQLiteParameter("EmailId", email.ID));
                                myCommand.Parameters.Add(new SQLiteParameter("Address", email.EmailAddress));
                                myCommand.Parameters.Add(new SQLiteParameter("Label", email.Label));
                                // Preferred stores the enum's name as text, while ContactType on
                                // the next line stores the same enum's number.
                                myCommand.Parameters.Add(new SQLiteParameter("Preferred", email.ContactType.ToString()));
                                myCommand.Parameters.Add(new SQLiteParameter("ContactType", Convert.ToInt32(email.ContactType)));
                                myCommand.ExecuteNonQuery();
                            }

                            // Each group the contact belongs to gets its own row, so a group
                            // shared by several contacts appears once per contact.
                            foreach (IContactGroup group in newContact.Groups)
                            {
                                stSQL =
                                    "Insert into [" + TableName.MICOLLABUCAGROUP +
                                    "](GroupID,UUID,GroupType,IsExpended,IsExpandedTearOffWindow, IsRecyclingGroup,GroupOrder,Name,ParentGroup) values(?,?,?,?,?,?,?,?,?) ";
                                myCommand.Parameters.Clear();
                                myCommand.CommandText = stSQL;

                                myCommand.Parameters.Add(new SQLiteParameter("GroupID", group.ID));
                                myCommand.Parameters.Add(new SQLiteParameter("UUID", newContact.UUID));
                                myCommand.Parameters.Add(new SQLiteParameter("GroupType", (int)group.GroupType));
                                myCommand.Parameters.Add(new SQLiteParameter("IsExpended", group.IsExpanded ? 1 : 0));
                                myCommand.Parameters.Add(new SQLiteParameter("IsExpandedTearOffWindow", group.IsExpandedTearOffWindow ? 1 : 0));
                                myCommand.Parameters.Add(new SQLiteParameter("IsRecyclingGroup", group.IsRecyclingGroup ? 1 : 0));
                                myCommand.Parameters.Add(new SQLiteParameter("GroupOrder", group.Order));
                                myCommand.Parameters.Add(new SQLiteParameter("Name", group.Name));
                                // The list is cleared before GetAllParentGroups fills it, so one
                                // group's ancestry does not carry over into the next group.
                                parentGroups.Clear();
                                this.GetAllParentGroups(group); 
                                // The collected names are joined in reverse order with "->". A
                                // list holding ["Sub", "Top"] becomes "Top->Sub".
                                string result = string.Join("->",parentGroups.ToArray().AsEnumerable().Reverse());
                                myCommand.Parameters.Add(new SQLiteParameter("ParentGroup", result));
                                myCommand.ExecuteNonQuery();
                            }

                            // Seventeen columns and seventeen placeholders. Parameters are bound
                            // by position, so the Add calls below must stay in this column order.
                            stSQL = "Insert into [" + ContactTableName + "] (UUID,Address, CompanyName, ContactType, \r\n                                                    FirstName,PictureURL,VoiceMailBox ,VoiceMailNumber,MiddleName,LastName,\r\n                                          AddressDestination,AddressDestinationLogin,AddressDestinationId,PresenceType,PeeringType,GroupId,ForeignKey)\r\n                                          values  (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?) ";
                            myCommand.Parameters.Clear();
                            myCommand.CommandText = stSQL;

                            myCommand.Parameters.Add(new SQLiteParameter("UUID", newContact.UUID));
                            myCommand.Parameters.Add(new SQLiteParameter("Address", newContact.Address));
                            myCommand.Parameters.Add(new SQLiteParameter("CompanyName", newContact.CompanyName));
                            myCommand.Parameters.Add(new SQLiteParameter("ContactType", (Int32)(newContact.ContactType)));
                            myCommand.Parameters.Add(new SQLiteParameter("FirstName", newContact.FirstName));
                            myCommand.Parameters.Add(new SQLiteParameter("PictureURL", newContact.PictureURL));
                            myCommand.Parameters.Add(new SQLiteParameter("VoiceMailBox", newContact.VoiceMailBox));
                            myCommand.Parameters.Add(new SQLiteParameter("VoiceMailNumber", newContact.VoiceMailNumber));

                            myCommand.Parameters.Add(new SQLiteParameter("MiddleName", newContact.MiddleName));
                            myCommand.Parameters.Add(new SQLiteParameter("LastName", newContact.LastName));
                            // Without a CommunicatorPresence, the three address fields get empty
                            // strings and PresenceType gets PresenceProvider.UC, so the parameter
                            // count and order stay the same in both branches.
                            if (newContact.CommunicatorPresence!=null)
                            {
                                myCommand.Parameters.Add(new SQLiteParameter("AddressDestination", newContact.CommunicatorPresence.DisplayName));
                                myCommand.Parameters.Add(new SQLiteParameter("AddressDestinationLogin", newContact.CommunicatorPresence.LoginName));
                                myCommand.Parameters.Add(new SQLiteParameter("AddressDestinationId", newContact.CommunicatorPresence.ID));
                                myCommand.Parameters.Add(new SQLiteParameter("PresenceType", Convert.ToInt32(newContact.CommunicatorPresence.PresenceStatus)));
                            }
                            else
                            {
                                myCommand.Parameters.Add(new SQLiteParameter("AddressDestination", string.Empty));
                                myCommand.Parameters.Add(new SQLiteParameter("AddressDestinationLogin", string.Empty));
                                myCommand.Parameters.Add(new SQLiteParameter("AddressDestinationId", string.Empty));
                                myCommand.Parameters.Add(new SQLiteParameter("PresenceType", PresenceProvider.UC));
                            }
                            
                            myCommand.Parameters.Add(new SQLiteParameter("PeeringType", Convert.ToInt32(newContact.PeeringType)));

                            // For a UCAGroup contact, GroupId holds every group ID joined by
                            // commas. Groups with IDs 7 and 9 give "7,9," on the loop, and
                            // Substring trims it to "7,9". With no groups the string is empty,
                            // Substring(0, -1) throws, and the per-contact catch logs it.
                            if (newContact.ContactType == ContactType.UCAGroup)
                            {
                            string groupIdList = string.Empty;
                                foreach (var groupModel in newContact.Groups)
                                {
                                groupIdList += groupModel.ID + ",";
                                    
                                }
                            groupIdList = groupIdList.Substring(0, groupIdList.Length - 1);
                            myCommand.Parameters.Add(new SQLiteParameter("GroupId", groupIdList));
                            }
                            else
                            {
                            myCommand.Parameters.Add(new SQLiteParameter("GroupId", newContact.GroupId));
                            }
                            // ForeignKey is the seventeenth and last parameter, matching the final
                            // column in the statement.
                            myCommand.Parameters.Add(new SQLiteParameter("ForeignKey", newContact.ForeignKey));
                            myCommand.ExecuteNonQuery();

                            // Search attribute rows are keyed on newContact.ID, whereas the other
                            // inserts for this contact use newContact.UUID.
                            stSQL = "Insert into [" + TableName.MICOLLABUCASEARCHATTRIBUTE +
                                    "]\r\n                                        (UUID,AttributeName, AttributeValue) values  (?,?,?) ";

                            // Name and company attributes are written only for contacts that are
                            // not UCAGroup, and only when the value is non-empty.
                            if (newContact.ContactType != ContactType.UCAGroup)
                            {
                                if (!string.IsNullOrEmpty(newContact.FirstName))
                                {
                                    myCommand.Parameters.Clear();
                                    myCommand.CommandText = stSQL;
                                    myCommand.Parameters.Add(new SQLiteParameter("UUID", newContact.ID));
                                    myCommand.Parameters.Add(new SQLiteParameter("AttributeName", "FirstName"));
                                    myCommand.Parameters.Add(new SQLiteParameter("AttributeValue", newContact.FirstName));
                                    myCommand.ExecuteNonQuery();
                                }
                                if (!string.IsNullOrEmpty(newContact.MiddleName))
                                {
                                    myCommand.Parameters.Clear();
                                    myCommand.CommandText = stSQL;
                                    myCommand.Parameters.Add(new SQLiteParameter("UUID", newContact.ID));
                                    myCommand.Parameters.Add(new SQLiteParameter("AttributeName", "MiddleName"));
                                    myCommand.Parameters.Add(new SQLiteParameter("AttributeValue", newContact.MiddleName));
                                    myCommand.ExecuteNonQuery();
                                }
                                if (!string.IsNullOrEmpty(newContact.LastName))
                                {
                                    myCommand.Parameters.Clear();
                                    myCommand.CommandText = stSQL;
                                    myCommand.Parameters.Add(new SQLiteParameter("UUID", newContact.ID));
                                    myCommand.Parameters.Add(new SQLiteParameter("AttributeName", "LastName"));
                                    myCommand.Parameters.Add(new SQLiteParameter("AttributeValue", newContact.LastName));
                                    myCommand.ExecuteNonQuery();
                                }
                                if (!string.IsNullOrEmpty(newContact.CompanyName))
                                {
                                    myCommand.Parameters.Clear();
                                    myCommand.CommandText = stSQL;
                                    myCommand.Parameters.Add(new SQLiteParameter("UUID", newContact.ID));
                                    myCommand.Parameters.Add(new SQLiteParameter("AttributeName", "CompanyName"));
                                    myCommand.Parameters.Add(new SQLiteParameter("AttributeValue", newContact.CompanyName));
                                    myCommand.ExecuteNonQuery();
                                }
                            }

                            // The Contains checks test for substrings, so any attribute whose name
                            // includes FirstName, LastName, MiddleName or CompanyName is skipped.
                            // "FirstNamePhonetic" is skipped as well. This also applies to
                            // UCAGroup contacts, which get no name rows from the block above.
                            if (newContact.SearchableAttributes != null &&
                                newContact.SearchableAttributes.Count > 0)
                            {
                                foreach (var attribute in newContact.SearchableAttributes)
                                {
                                    if (!attribute.AttributeName.Contains("FirstName") && !attribute.AttributeName.Contains("LastName") &&
                                    !attribute.AttributeName.Contains("MiddleName") && !attribute.AttributeName.Contains("CompanyName"))
                                        if (!string.IsNullOrEmpty(attribute.AttributeValue))
                                        {
                                            myCommand.Parameters.Clear();
                                            myCommand.CommandText = stSQL;
                                            myCommand.Parameters.Add(new SQLiteParameter("UUID", newContact.ID));
                                            myCommand.Parameters.Add(new SQLiteParameter("AttributeName", attribute.AttributeName));
                                            myCommand.Parameters.Add(new SQLiteParameter("AttributeValue", attribute.AttributeValue));
                                            myCommand.ExecuteNonQuery();
                                        }
                                }
                            }

                        }
                        catch(Exception ex)
                            {
                                // The contact's UUID and names go into the log message along with
                                // the exception.
                                logger.Error("Error while inserting contact --> " + newContact.UUID + "--" + newContact.FirstName + "--" + newContact.LastName, ex);
                                counter++;
                                exceptionCounter++;
                                if (counter == 20)
                                {
                                    if (counter == exceptionCounter)
                                        throw ex;
                                }
                                else
                                {
                                    switch (counter)
                                    {
                                        case 200:
                                        case 2000:
                                            int exCounter = (exceptionCounter / counter) * 100;
                                            if (exCounter > 20)
                                            {
                                                throw ex;
                                            }
                                            break;
                                    }
                                }
                            }
                         
                    }

                    // Commit runs once, after the loop over all contacts. A contact whose error
                    // was only logged does not stop the commit.
                    transaction.Commit();
                    returnValue = true;
                }

                myDBConnection.Close();

            }
            catch (Exception ex)
            {
                // Errors that reach here come from opening the connection, starting the
                // transaction, committing, or a rethrow from the per-contact handler. Any of these
                // leaves returnValue false.
                logger.Error(ex);
            }

            finally
            {
                // Close runs even when the close inside the try already ran, so the connection is
                // closed on both the success and the failure path.
                myDBConnection.Close();
                myDBConnection = null;
                myCommand = null;
            }

            return returnValue;
        }   
    }
}
