/*
 * Writes and removes contact rows in an SQLite store: each contact has a main row, plus rows keyed
 * by the same id in phone, email, messenger, group and search-attribute tables. Each public method
 * opens an SQLiteConnection from the connection string it is given, runs a fixed sequence of
 * statements and then closes it. The exceptions are the two-argument IsRecordExist, which uses the
 * class's connnectionString field, and the reader method, which leaves closing to its caller.
 * Saves and updates first delete a contact's child rows and then insert them again. Deletes that
 * pick ids through a subquery remove the rows that depend on the subquery's table before that
 * table's own rows. Most exceptions are logged through this.logger and swallowed, and no
 * transaction wraps the steps, so statements run before a failure keep their effect.
 */
namespace Elderix.DataAccessLayer
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SQLite;
    using System.Linq;
    using Common.Logging;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.WebServices.UCSWebService;

    /// <summary>
    /// Handles the sqlite database operations(Read /Write/Update/delete) related to contacts.
    /// </summary>
    public partial class DBAccess
    {
        #region desktop communicator related db operations

        /// <summary>
        /// Saves the pim contact.
        /// </summary>
        /// <param name="contact">The contact.</param>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="tableName">Name of the table.</param>
        public void SavePimContact(IContact contact, string connectionString, string tableName)
        {
            // Saves one contact by replacing everything stored under its ForeignKey. Phone, email
            // and messenger rows are deleted and then added again through the insert helpers, the
            // main row is deleted and inserted again, and search-attribute rows are rebuilt. One
            // command object serves every statement: its CommandText is swapped each time, and its
            // Parameters are cleared before each parameterized statement.
            SQLiteCommand lSQLiteCommand = new SQLiteCommand();
            SQLiteConnection lSQLiteConnection = new SQLiteConnection(connectionString);

            try
            {
                string strCommand = string.Empty;

                // The fresh connection is closed and its State then checked, so Open always runs
                // here and the connection stays open for every statement below.
                lSQLiteConnection.Close();
                if (lSQLiteConnection.State == ConnectionState.Closed)
                {
                    lSQLiteConnection.Open();
                }

                // Doubling single quotes lets the key sit inside the '...' literals of the
                // string-built where clauses; for example O'Neil becomes O''Neil. A null key
                // becomes an empty string here, but the helpers and parameters below receive
                // contact.ForeignKey unchanged.
                string foreignKey = (contact.ForeignKey ?? string.Empty).Replace("'", "''");

                // Child rows for this contact hold the contact's ForeignKey in their UUID column,
                // so this delete clears phones saved by an earlier call before the current list is
                // added.
                if (IsRecordExist(TableName.MICOLLABUCAPHONE, string.Format("UUID='{0}'", foreignKey), connectionString))
                {
                    strCommand = "delete from [" + TableName.MICOLLABUCAPHONE + "] where UUID='" + foreignKey + "'";
                    lSQLiteCommand.CommandText = strCommand;
                    lSQLiteCommand.Connection = lSQLiteConnection;
                    lSQLiteCommand.ExecuteNonQuery();
                }

                // for multiple phones  of contact
                foreach (IPhone phone in contact.Phones)
                {
                    // Each phone goes to InsertNewContactsPhone with the unescaped ForeignKey and
                    // the connection string, not with the connection opened above.
                    InsertNewContactsPhone(phone, contact.ForeignKey, connectionString);
                }

                // Emails follow the same delete-then-insert order as phones, so a removed email
                // does not survive a save.
                if (IsRecordExist(TableName.MICOLLABUCAEMAIL, string.Format("UUID='{0}'", foreignKey), connectionString))
                {
                    strCommand = "delete from [" + TableName.MICOLLABUCAEMAIL + "] where UUID='" + foreignKey + "'";
                    lSQLiteCommand.CommandText = strCommand;
                    lSQLiteCommand.Connection = lSQLiteConnection;
                    lSQLiteCommand.ExecuteNonQuery();
                }

                // multiple email of contact
                foreach (IEmail email in contact.Emails)
                {
                    InsertNewContactsEmail(email, contact.ForeignKey, connectionString);
                }

                if (IsRecordExist(string.Format("{0}", tableName), string.Format("ForeignKey='{0}'", foreignKey), connectionString))
                {
                    strCommand = "delete from [" + tableName + "] where UUID='" + foreignKey + "'";
                    lSQLiteCommand.CommandText = strCommand;
                    lSQLiteCommand.Connection = lSQLiteConnection;
                    lSQLiteCommand.ExecuteNonQuery();
                }

                // Messenger entries from contact.Messengers are cleared and re-added in the same
                // way.
                if (IsRecordExist(TableName.MICOLLABUCAMESSENGER, string.Format("UUID='{0}'", foreignKey), connectionString))
                {
                    strCommand = "delete from [" + TableName.MICOLLABUCAMESSENGER + "] where UUID='" + foreignKey + "'";
                    lSQLiteCommand.CommandText = strCommand;
                    lSQLiteCommand.Connection = lSQLiteConnection;
                    lSQLiteCommand.ExecuteNonQuery();
                }

                // Multiple Presence
                foreach (IContactPresence presence in contact.Messengers)
                {
                    InsertNewContactsMessenger(presence, contact.ForeignKey, connectionString);
                }

                // The main contact row is matched on its ForeignKey column, so saving the same
                // contact twice leaves one row, not two.
                if (IsRecordExist(string.Format("{0}", tableName), string.Format("ForeignKey='{0}'", foreignKey), connectionString))
                {
                    strCommand = "delete from [" + tableName + "] where ForeignKey='" + foreignKey + "'";
                    lSQLiteCommand.CommandText = strCommand;
                    lSQLiteCommand.Connection = lSQLiteConnection;
                    lSQLiteCommand.ExecuteNonQuery();
                }

                // Positional ? placeholders bind in the order parameters are added, not by the
                // names given to SQLiteParameter. The seventeen Add calls below must therefore
                // follow the column list exactly, and a new column needs its value added at the
                // matching position.
                strCommand = string.Format(
                    "Insert into [{0}] (UUID,Address, CompanyName, ContactType, FirstName,PictureURL,VoiceMailBox ,VoiceMailNumber,MiddleName,LastName, AddressDestination,AddressDestinationLogin,AddressDestinationId,PresenceType,GroupId,PeeringType,ForeignKey) values  (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?) ",
                    tableName);

                // None of the delete statements above added parameters; clearing still guarantees
                // that exactly the seventeen values below are bound.
                lSQLiteCommand.Parameters.Clear();

                lSQLiteCommand.CommandText = strCommand;
                lSQLiteCommand.Connection = lSQLiteConnection;
                lSQLiteCommand.Parameters.Add(new SQLiteParameter("UUID", contact.UUID));
                lSQLiteCommand.Parameters.Add(new SQLiteParameter("Address", contact.Address));
                lSQLiteCommand.Parameters.Add(new SQLiteParameter("CompanyName", contact.CompanyName));
                // Enum values such as ContactType and PeeringType are stored as their integer
                // values.
                lSQLiteCommand.Parameters.Add(new SQLiteParameter("ContactType", (int)contact.ContactType));
                lSQLiteCommand.Parameters.Add(new SQLiteParameter("FirstName", contact.FirstName));
                lSQLiteCommand.Parameters.Add(new SQLiteParameter("PictureURL", contact.PictureURL));
                lSQLiteCommand.Parameters.Add(new SQLiteParameter("VoiceMailBox", contact.VoiceMailBox));
                lSQLiteCommand.Parameters.Add(new SQLiteParameter("VoiceMailNumber", contact.VoiceMailNumber));
                lSQLiteCommand.Parameters.Add(new SQLiteParameter("MiddleName", contact.MiddleName));
                lSQLiteCommand.Parameters.Add(new SQLiteParameter("LastName", contact.LastName));

                // This branch supplies four of the values. With a CommunicatorPresence, its
                // display name, login name and ID fill the destination columns, and PresenceType
                // gets the integer of the provider named below. Without one, the text columns get
                // empty strings and PresenceType gets PresenceProvider.Unknown. Both branches add
                // exactly four parameters, which keeps the later positions aligned.
                if (contact.CommunicatorPresence != null)
                {
                    lSQLiteCommand.Parameters.Add(new SQLiteParameter("AddressDestination", contact.CommunicatorPresence.DisplayName));
                    lSQLiteCommand.Parameters.Add(new SQLiteParameter("AddressDestinationLogin", contact.CommunicatorPresence.LoginName));
                    lSQLiteCommand.Parameters.Add(new SQLiteParameter("AddressDestinationId", contact.CommunicatorPresence.ID));
                    lSQLiteCommand.Parameters.Add(
                        new SQLiteParameter("PresenceType", Convert.ToInt32(Communicator.Models.PresenceProvider.MiCollab)));
                }
                else
                {
                    lSQLiteCommand.Parameters.Add(new SQLiteParameter("AddressDestination", string.Empty));
                    lSQLiteCommand.Parameters.Add(new SQLiteParameter("AddressDestinationLogin", string.Empty));
                    lSQLiteCommand.Parameters.Add(new SQLiteParameter("AddressDestinationId", DbType.AnsiString));
                    lSQLiteCommand.Parameters.Add(
                        new SQLiteParameter(
                            "PresenceType", 
                            Convert.ToInt32(Communicator.Models.PresenceProvider.Unknown)));
                }

                lSQLiteCommand.Parameters.Add(new SQLiteParameter("GroupId", contact.GroupId));
                lSQLiteCommand.Parameters.Add(new SQLiteParameter("PeeringType", (int)contact.PeeringType));
                // ForeignKey is stored here and also as the UUID of every child row written above,
                // which is how DeletePimContact finds all of them again.
                lSQLiteCommand.Parameters.Add(new SQLiteParameter("ForeignKey", contact.ForeignKey));
                // The main row is written after the child tables. A failure here leaves the new
                // phones, emails and messengers in place while the earlier main row is already
                // gone.
                lSQLiteCommand.ExecuteNonQuery();

                // Search attributes are rebuilt from scratch: every row under the key is removed,
                // then one row is added for each non-empty name field.
                if (IsRecordExist(TableName.MICOLLABUCASEARCHATTRIBUTE, string.Format("UUID='{0}'", foreignKey), connectionString))
                {
                    strCommand = "delete from [" + TableName.MICOLLABUCASEARCHATTRIBUTE + "] where UUID='" + foreignKey + "'";
                    lSQLiteCommand.CommandText = strCommand;
                    lSQLiteCommand.Connection = lSQLiteConnection;
                    lSQLiteCommand.ExecuteNonQuery();
                }

                // The same statement text is reused for each attribute row and only the three
                // parameters change. For a contact with FirstName X and LastName Y, and with
                // MiddleName and CompanyName empty, two rows are written: (key, FirstName, X) and
                // (key, LastName, Y).
                string attriuteCommand = @"Insert into [" + TableName.MICOLLABUCASEARCHATTRIBUTE + @"]
                                        (UUID,AttributeName, AttributeValue) values  (?,?,?) ";

                if (!string.IsNullOrEmpty(contact.FirstName))
                {
                    // Clearing drops the previous statement's parameters. Without it, the
                    // positional values would accumulate and bind to the wrong placeholders.
                    lSQLiteCommand.Parameters.Clear();

                    // Connection is still the one assigned before the main insert or by the
                    // attribute delete, so it is not set again here.
                    lSQLiteCommand.CommandText = attriuteCommand;
                    lSQLiteCommand.Parameters.Add(new SQLiteParameter("UUID", contact.ForeignKey));
                    lSQLiteCommand.Parameters.Add(new SQLiteParameter("AttributeName", "FirstName"));
                    lSQLiteCommand.Parameters.Add(new SQLiteParameter("AttributeValue", contact.FirstName));
                    lSQLiteCommand.ExecuteNonQuery();
                }

                if (!string.IsNullOrEmpty(contact.MiddleName))
                {
                    lSQLiteCommand.Parameters.Clear();

                    lSQLiteCommand.CommandText = attriuteCommand;
                    lSQLiteCommand.Parameters.Add(new SQLiteParameter("UUID", contact.ForeignKey));
                    lSQLiteCommand.Parameters.Add(new SQLiteParameter("AttributeName", "MiddleName"));
                    lSQLiteCommand.Parameters.Add(new SQLiteParameter("AttributeValue", contact.MiddleName));
                    lSQLiteCommand.ExecuteNonQuery();
                }

                if (!string.IsNullOrEmpty(contact.LastName))
                {
                    lSQLiteCommand.Parameters.Clear();

                    lSQLiteCommand.CommandText = attriuteCommand;
                    lSQLiteCommand.Parameters.Add(new SQLiteParameter("UUID", contact.ForeignKey));
                    lSQLiteCommand.Parameters.Add(new SQLiteParameter("AttributeName", "LastName"));
                    lSQLiteCommand.Parameters.Add(new SQLiteParameter("AttributeValue", contact.LastName));
                    lSQLiteCommand.ExecuteNonQuery();
                }

                if (!string.IsNullOrEmpty(contact.CompanyName))
                {
                    lSQLiteCommand.Parameters.Clear();

                    lSQLiteCommand.CommandText = attriuteCommand;
                    lSQLiteCommand.Parameters.Add(new SQLiteParameter("UUID", contact.ForeignKey));
                    lSQLiteCommand.Parameters.Add(new SQLiteParameter("AttributeName", "CompanyName"));
                    lSQLiteCommand.Parameters.Add(new SQLiteParameter("AttributeValue", contact.CompanyName));
                    lSQLiteCommand.ExecuteNonQuery();
                }

                lSQLiteConnection.Close();
            }
            catch (Exception e)
            {
                // The exception is logged and not rethrown. The void return gives callers no sign
                // of failure, and deletes and inserts that already ran keep their effect.
                this.logger.Error(e);
                string originalExceptionMssg = e.Message;
            }
        }

        #endregion

        /// <summary>
        /// Saves the contact from existing group.
        /// </summary>
        /// <param name="contactId">The contact id.</param>
        /// <param name="contactGroup">The new contact group.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="DBPath">The DB path.</param>
        public void SaveContactFromExistingGroup(string contactId, IContactGroup contactGroup, string tableName, string DBPath)
        {
            // A connection is opened and closed around the call, but the group data itself is
            // written by InsertConatctGroup, which receives DBPath rather than this connection.
            SQLiteConnection lSQLiteConnection = new SQLiteConnection(DBPath);
            SQLiteCommand lSQLiteCommandDelete = new SQLiteCommand();
            SQLiteCommand lSQLiteCommandInsert = new SQLiteCommand();
            try
            {
                lSQLiteConnection.Close();
                if (lSQLiteConnection.State == ConnectionState.Closed)
                {
                    lSQLiteConnection.Open();
                }

                this.InsertConatctGroup(contactGroup, contactId, DBPath);
                lSQLiteConnection.Close();
            }
            catch (Exception e)
            {
                this.logger.Error(e);
                string originalExceptionMssg = e.Message;
            }
        }

        /// <summary>
        /// Determines whether [is record exist] [the specified table name].
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="whereClause">The where clause.</param>
        /// <returns><c>true</c> if [is record exist] [the specified table name]; otherwise, <c>false</c>.</returns>
        public bool IsRecordExist(string tableName, string whereClause)
        {
            // Counts the rows matching whereClause in the store named by the connnectionString
            // field. tableName is bracketed, but whereClause is inserted verbatim, so callers must
            // pass complete SQL with values already quoted and escaped. For table T and clause
            // UUID='a''b', the text is Select count(*) from [T] WHERE UUID='a''b'.
            int retVal = 0;
            bool retBool = false;
            string strCommand = string.Format("Select count(*) from [{0}] WHERE {1}", tableName, whereClause);
            SQLiteConnection lObjDBConnection = new SQLiteConnection(this.connnectionString);

            // Open sits outside the try, so a connection failure reaches the caller as an
            // exception instead of a false result.
            if (lObjDBConnection.State == ConnectionState.Closed)
            {
                lObjDBConnection.Open();
            }

            try
            {
                // count(*) always yields exactly one row, so ExecuteScalar returns a number, and
                // any count above zero gives true.
                retVal = Convert.ToInt32(new SQLiteCommand(lObjDBConnection) { CommandText = strCommand }.ExecuteScalar());
                if (retVal > 0)
                {
                    retBool = true;
                }
                else
                {
                    retBool = false;
                }
            }
            catch (Exception e)
            {
                // A failed query, such as a malformed clause or a missing table, is logged and
                // leaves retBool false, so callers cannot tell it apart from no match.
                this.logger.Error(e);
                string originalExceptionMssg = e.Message;
            }

            lObjDBConnection.Close();
            return retBool;
        }

        /// <summary>
        /// Determines whether [is record exist] [the specified table name].
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="whereClause">The where clause.</param>
        /// <param name="DBPath">The DB path.</param>
        /// <returns><c>true</c> if [is record exist] [the specified table name] with path; otherwise, <c>false</c>.</returns>
        public bool IsRecordExist(string tableName, string whereClause, string DBPath)
        {
            // Works like the two-argument form but connects with DBPath, which is used as a full
            // connection string; SavePimContact passes its own connection string here.
            int retVal = 0;
            bool retBool = false;
            string strCommand = string.Format("Select count(*) from [{0}] WHERE {1}", tableName, whereClause);
            SQLiteConnection lObjDBConnection = new SQLiteConnection(DBPath);

            if (lObjDBConnection.State == ConnectionState.Closed)
            {
                lObjDBConnection.Open();
            }

            try
            {
                retVal = Convert.ToInt32(new SQLiteCommand(lObjDBConnection) { CommandText = strCommand }.ExecuteScalar());
                if (retVal > 0)
                {
                    retBool = true;
                }
                else
                {
                    retBool = false;
                }
            }
            catch (Exception e)
            {
                this.logger.Error(e);
                string originalExceptionMssg = e.Message;
            }

            lObjDBConnection.Close();
            return retBool;
        }

        /// <summary>
        /// Gets the table distinct data.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="columnName">Name of the column.</param>
        /// <param name="whereClause">The where clause.</param>
        /// <param name="DBPath">The DB path.</param>
        /// <returns>Sqlite data reader obj.</returns>
        public SQLiteDataReader GetTableDistinctData(string tableName, string columnName, string whereClause, string DBPath)
        {
            SQLiteCommand lSQLiteCommand = new SQLiteCommand();
            SQLiteDataReader lSQLiteDataReader = null;
            SQLiteConnection lSQLiteConnection = new SQLiteConnection(DBPath);
            // Despite the method name, the query has no DISTINCT. It selects columnName from
            // tableName where UUID equals the third argument, which is placed inside quotes as
            // given, so a value containing a single quote must arrive already doubled. columnName
            // may list several comma-separated columns.
            string strCommand = string.Format("SELECT {0} FROM [{1}] WHERE UUID='{2}' ", columnName, tableName, whereClause);

            // Open runs before the try, so a failure to connect reaches the caller as an
            // exception.
            if (lSQLiteConnection.State == ConnectionState.Closed)
            {
                lSQLiteConnection.Open();
            }

            SQLiteCommand myCommand = new SQLiteCommand(lSQLiteConnection);

            try
            {
                myCommand.CommandText = strCommand;
                // CommandBehavior.CloseConnection ties the connection to the reader. The caller
                // owns the returned reader, and closing or disposing it also closes the
                // connection.
                lSQLiteDataReader = myCommand.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (Exception e)
            {
                this.logger.Error(e);
                string originalExceptionMssg = e.Message;
            }

            // Null comes back when the query fails, so callers must check for it before reading.
            return lSQLiteDataReader;
        }

        /// <summary>
        /// Deletes the corporate contacts.
        /// </summary>
        /// <param name="ConnectionString">The connection string.</param>
        /// <param name="ContactTableName">Name of the contact table.</param>
        /// <returns>Boolean value indicating the success of the delete operation.</returns>
        public bool DeleteCorporateContacts(string ConnectionString, string ContactTableName)
        {
            // Removes every contact whose UUID has a group row with a parentgroup starting with
            // Corporate Directory, and then removes those group rows. SQLite's LIKE ignores case
            // for ASCII letters by default, so differently cased prefixes also match.
            bool retVal = false;
            SQLiteConnection lSQLiteConnection = new SQLiteConnection(ConnectionString);
            try
            {
                SQLiteCommand lSQLiteCommand = new SQLiteCommand(lSQLiteConnection);

                lSQLiteConnection.Open();

                ////Delete all corporate contacts from ContactManager Table
                lSQLiteCommand.CommandText = string.Format(
                    "delete from [{0}] where {1}", 
                    ContactTableName, 
                    "UUID IN(select uuid from [" + TableName.MICOLLABUCAGROUP + "] where parentgroup like 'Corporate Directory%')");
                lSQLiteCommand.ExecuteNonQuery();

                ////Delete all corporate contacts from Phone Table
                lSQLiteCommand.CommandText = string.Format(
                    "delete from [{0}] where {1}", 
                    TableName.MICOLLABUCAPHONE, 
                    "UUID IN(select uuid from [" + TableName.MICOLLABUCAGROUP + "] where parentgroup like 'Corporate Directory%')");
                // ExecuteScalar still runs the delete; the scalar result is ignored.
                lSQLiteCommand.ExecuteScalar();

                ////Delete All corporate contacts from Email Table
                lSQLiteCommand.CommandText = string.Format(
                    "delete from [{0}] where {1}", 
                    TableName.MICOLLABUCAEMAIL, 
                    "UUID IN(select uuid from [" + TableName.MICOLLABUCAGROUP + "] where parentgroup like 'Corporate Directory%')");
                lSQLiteCommand.ExecuteNonQuery();

                ////Delete All corporate contacts from messagebox Table
                lSQLiteCommand.CommandText = string.Format(
                    "delete from [{0}] where {1}", 
                    TableName.MICOLLABUCAMESSENGER, 
                    "UUID IN(select uuid from [" + TableName.MICOLLABUCAGROUP + "] where parentgroup like 'Corporate Directory%')");
                lSQLiteCommand.ExecuteNonQuery();

                ////Delete All corporate contacts from search attribute Table
                lSQLiteCommand.CommandText = string.Format(
                    "delete from [{0}] where {1}", 
                    TableName.MICOLLABUCASEARCHATTRIBUTE, 
                    "UUID IN(select uuid from [" + TableName.MICOLLABUCAGROUP + "] where parentgroup like 'Corporate Directory%')");
                lSQLiteCommand.ExecuteNonQuery();

                ////Delete All corporate contacts from Group Table
                lSQLiteCommand.CommandText = string.Format("delete from [{0}] where {1}", TableName.MICOLLABUCAGROUP, "parentgroup like 'Corporate Directory%'");
                // The group table is cleared last because every statement above reads it through
                // the subquery. Deleting it first would leave those subqueries empty and the other
                // rows in place.
                lSQLiteCommand.ExecuteNonQuery();
                // True means all six statements ran, not that any row was removed.
                retVal = true;
            }
            catch (Exception e)
            {
                this.logger.Error(e);
            }
            finally
            {
                lSQLiteConnection.Close();
                lSQLiteConnection = null;
            }

            return retVal;
        }

        /// <summary>
        /// Deletes a contact's rows from the given child tables by UUID, on the command's connection.
        /// </summary>
        private static void DeleteChildRows(SQLiteCommand command, string uuid, params string[] childTables)
        {
            // Each table gets its own parameterized delete on the caller's already open
            // connection, and parameters are cleared per table so only the single UUID value is
            // bound. A null uuid binds NULL, and UUID = NULL matches no row, so nothing is
            // removed. Afterwards the command still holds the last table's text and parameter.
            foreach (var childTable in childTables)
            {
                command.CommandText = "delete from [" + childTable + "] where UUID = ?";
                command.Parameters.Clear();
                command.Parameters.Add(new SQLiteParameter("UUID", uuid));
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Delete and Insert Method.
        /// </summary>
        /// <param name="lobjContactList">Contact list</param>
        /// <param name="Connectionstring">Connectionstring</param>
        /// <param name="tableName">Name of the table.</param>
        /// <returns>true or false</returns>
        public bool UpdateContacts(IList<IContact> lobjContactList, string Connectionstring, string tableName)
        {
            bool updated = false;
            SQLiteConnection lSQLiteConnection = new SQLiteConnection(Connectionstring);
            try
            {
                // Assigns tableName to the contacts member of TableName before the loop reads it.
                // The assignment persists after the call and affects any other code that reads
                // that member.
                TableName.MICOLLABUCACONTACTS = tableName;

                SQLiteCommand lSQLiteCommand = new SQLiteCommand(lSQLiteConnection);

                lSQLiteConnection.Open();

                // For each contact: delete its main row by UUID, clear its phone, email and group
                // rows, then insert it again through InsertContactInformation using the connection
                // string. Messenger and search-attribute rows are not cleared here, unlike in the
                // other UpdateContacts overload.
                foreach (var objContact in lobjContactList)
                {
                    ////delete existing contact
                    lSQLiteCommand.CommandText = "delete from [" + TableName.MICOLLABUCACONTACTS + "] where UUID =  '" + (objContact.UUID ?? string.Empty).Replace("'", "''") + "'";

                    // The main row is matched by quote-doubled UUID text, while the child deletes
                    // bind objContact.UUID unchanged as a parameter. A null UUID therefore deletes
                    // main rows whose UUID is an empty string, but no child rows.
                    var iValue = lSQLiteCommand.ExecuteNonQuery();
                    DeleteChildRows(lSQLiteCommand, objContact.UUID, TableName.MICOLLABUCAPHONE, TableName.MICOLLABUCAEMAIL, TableName.MICOLLABUCAGROUP);

                    ////insert new record
                    this.InsertContactInformation(Connectionstring, objContact, tableName);
                }

                // Reached only after every contact is processed. An empty list returns true with
                // nothing changed, and a null list throws inside the try, is logged and returns
                // false.
                updated = true;
            }
            catch (Exception e)
            {
                this.logger.Error(e);
            }
            finally
            {
                lSQLiteConnection.Close();
                lSQLiteConnection = null;
            }

            return updated;
        }

        /// <summary>
        /// Delete and Insert Method.
        /// </summary>
        /// <param name="lobjContactList">Contact list</param>
        /// <param name="Connectionstring">Connectionstring</param>
        /// <param name="tableName">Name of the table.</param>
        /// <returns>true or false</returns>
        public bool UpdateContacts(IList<Elderix.Communicator.WebServices.UCSWebService.Contact> lobjContactList, string Connectionstring, string tableName)
        {
            bool deleted = false;
            SQLiteConnection lSQLiteConnection = new SQLiteConnection(Connectionstring);
            try
            {
                SQLiteCommand lSQLiteCommand = new SQLiteCommand(lSQLiteConnection);

                lSQLiteConnection.Open();
                string strIds = string.Empty;
                // Builds a quoted, comma-separated id list for a single IN clause; for ids a and
                // O'Neil the list is 'a','O''Neil'. A null id contributes ''.
                foreach (var objContact in lobjContactList)
                {
                    if (string.IsNullOrEmpty(strIds))
                    {
                        strIds = "'" + (objContact.id ?? string.Empty).Replace("'", "''") + "'";
                    }
                    else
                    {
                        strIds = strIds + ",'" + (objContact.id ?? string.Empty).Replace("'", "''") + "'";
                    }
                }

                ////delete existing contact
                lSQLiteCommand.CommandText = "delete from [" + tableName + "] where UUID in  (" + strIds + ")";
                int iValue = lSQLiteCommand.ExecuteNonQuery();
                // The result reports only whether this delete removed at least one main row. A
                // list of contacts not yet stored returns false even when the insert below
                // succeeds, and a later exception still returns the value set here.
                if (iValue > 0)
                {
                    deleted = true;
                }
                else
                {
                    deleted = false;
                }

                // Child rows are deleted per id across the same five tables that DeleteContact
                // clears.
                foreach (var objContact in lobjContactList)
                {
                    DeleteChildRows(lSQLiteCommand, objContact.id, TableName.MICOLLABUCAPHONE, TableName.MICOLLABUCAEMAIL, TableName.MICOLLABUCAGROUP, TableName.MICOLLABUCAMESSENGER, TableName.MICOLLABUCASEARCHATTRIBUTE);
                }

                ////insert new record
                this.InsertServerContactsInformation(lobjContactList, Connectionstring, tableName);
            }
            catch (Exception e)
            {
                this.logger.Error(e);
            }
            finally
            {
                lSQLiteConnection.Close();
                lSQLiteConnection = null;
            }

            return deleted;
        }

        /// <summary>
        /// Deletes the contact.
        /// </summary>
        /// <param name="UUID">The UUID.</param>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <returns>bool value signifying that rows are deleted or not</returns>
        public bool DeleteContact(string UUID, string connectionString, string tableName)
        {
            // Removes the row with this UUID from tableName and from the phone, email, group,
            // messenger and search-attribute tables, all on one connection. True means all six
            // deletes ran, even if none matched; a null UUID is treated as an empty string.
            bool retVal = false;
            SQLiteConnection lSQLiteConnection = new SQLiteConnection(connectionString);
            try
            {
                string uuidValue = (UUID ?? string.Empty).Replace("'", "''");
                SQLiteCommand lSQLiteCommand = new SQLiteCommand(lSQLiteConnection);
                lSQLiteConnection.Open();
                lSQLiteCommand.CommandText = string.Format("delete from [{0}] where {1}", tableName, "UUID = '" + uuidValue + "'");
                lSQLiteCommand.ExecuteNonQuery();

                lSQLiteCommand.CommandText = string.Format("delete from [{0}] where {1}", TableName.MICOLLABUCAPHONE, "UUID = '" + uuidValue + "'");
                lSQLiteCommand.ExecuteNonQuery();

                lSQLiteCommand.CommandText = string.Format("delete from [{0}] where {1}", TableName.MICOLLABUCAEMAIL, "UUID = '" + uuidValue + "'");
                lSQLiteCommand.ExecuteNonQuery();

                lSQLiteCommand.CommandText = string.Format("delete from [{0}] where {1}", TableName.MICOLLABUCAGROUP, "UUID = '" + uuidValue + "'");
                lSQLiteCommand.ExecuteNonQuery();

                lSQLiteCommand.CommandText = string.Format("delete from [{0}] where {1}", TableName.MICOLLABUCAMESSENGER, "UUID = '" + uuidValue + "'");
                lSQLiteCommand.ExecuteNonQuery();

                lSQLiteCommand.CommandText = string.Format("delete from [{0}] where {1}", TableName.MICOLLABUCASEARCHATTRIBUTE, "UUID = '" + uuidValue + "'");
                lSQLiteCommand.ExecuteNonQuery();

                retVal = true;
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
            finally
            {
                lSQLiteConnection.Close();
                lSQLiteConnection = null;
            }
            return retVal;
        }

        /// <summary>
        /// Deletes the pim contact.
        /// </summary>
        /// <param name="ForeignKey">The foreign key.</param>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <returns>bool value signifying that rows are deleted or not</returns>
        public bool DeletePimContact(string ForeignKey, string connectionString, string tableName)
        {
            bool retVal = false;
            SQLiteConnection lSQLiteConnection = new SQLiteConnection(connectionString);
            try
            {
                // Follows the layout SavePimContact writes: the main table is matched on its
                // ForeignKey column, and the child tables are matched on a UUID holding that same
                // key.
                string foreignKeyValue = (ForeignKey ?? string.Empty).Replace("'", "''");
                SQLiteCommand lSQLiteCommand = new SQLiteCommand(lSQLiteConnection);
                lSQLiteConnection.Open();
                lSQLiteCommand.CommandText = string.Format("delete from [{0}] where {1}", tableName, "ForeignKey = '" + foreignKeyValue + "'");
                lSQLiteCommand.ExecuteNonQuery();

                lSQLiteCommand.CommandText = string.Format("delete from [{0}] where {1}", TableName.MICOLLABUCAPHONE, "UUID = '" + foreignKeyValue + "'");
                lSQLiteCommand.ExecuteNonQuery();

                lSQLiteCommand.CommandText = string.Format("delete from [{0}] where {1}", TableName.MICOLLABUCAEMAIL, "UUID = '" + foreignKeyValue + "'");
                lSQLiteCommand.ExecuteNonQuery();

                lSQLiteCommand.CommandText = string.Format("delete from [{0}] where {1}", TableName.MICOLLABUCAGROUP, "UUID = '" + foreignKeyValue + "'");
                lSQLiteCommand.ExecuteNonQuery();

                lSQLiteCommand.CommandText = string.Format("delete from [{0}] where {1}", TableName.MICOLLABUCAMESSENGER, "UUID = '" + foreignKeyValue + "'");
                lSQLiteCommand.ExecuteNonQuery();

                lSQLiteCommand.CommandText = string.Format("delete from [{0}] where {1}", TableName.MICOLLABUCASEARCHATTRIBUTE, "UUID = '" + foreignKeyValue + "'");
                lSQLiteCommand.ExecuteNonQuery();

                retVal = true;
            }
            catch (Exception e)
            {
                logger.Error(e);
                // The same exception is written twice, once as an error and once at info level.
                logger.InfoFormat("Any Exception = {0}",e);
            }
            finally
            {
                lSQLiteConnection.Close();
                lSQLiteConnection = null;
            }
            return retVal;
        }

        /// <summary>
        /// Deletes the contacts.
        /// </summary>
        /// <param name="UUIDs">The UUIDs, comma separated.</param>
        /// <param name="connectionString">The connection string.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <returns>bool value standing for success (true) or failure (false)</returns>
        public bool DeleteContacts(string UUIDs, string connectionString, string tableName)
        {
            bool retVal = false;
            SQLiteConnection lSQLiteConnection = new SQLiteConnection(connectionString);
            try
            {
                // Splits the comma-separated text into separate values and gives each one an
                // @uuidN name, so ids reach SQL only as parameters. For the input 'a','b', the
                // list is @uuid0,@uuid1.
                List<string> ids = SplitIdList(UUIDs);
                string inList = string.Join(",", ids.Select((id, i) => "@uuid" + i));

                // The subquery finds stored uuids that equal an id, or that equal it once their
                // first 3, 4 or 5 characters are dropped. substr counts from 1, so
                // substr(uuid,4,length(uuid)-3) on abc123 yields 123, and the id 123 selects
                // abc123.
                string query = "select uuid from [" + tableName + "] " +
                               " where uuid in (" + inList + ") or substr( uuid,4,length(uuid)-3) in (" + inList + ")" +
                               " or substr( uuid,5,length(uuid)-4) in (" + inList + ")" +
                               "  or substr( uuid,6,length(uuid)-5) in (" + inList + ")";

                SQLiteCommand lSQLiteCommand = new SQLiteCommand(lSQLiteConnection);
                // Parameters are bound once and reused by all four statements. Each @uuidN name
                // appears four times in the subquery, and SQLite binds every occurrence of a name
                // to the same value.
                for (int i = 0; i < ids.Count; i++)
                {
                    lSQLiteCommand.Parameters.Add(new SQLiteParameter("@uuid" + i, ids[i]));
                }

                lSQLiteConnection.Open();
                // Child tables are cleared first because the subquery selects from tableName.
                // Deleting the main rows first would make it match nothing and leave the child
                // rows behind.
                lSQLiteCommand.CommandText = string.Format("delete from [{0}] where {1}", TableName.MICOLLABUCAPHONE, "UUID in (" + query + ")");
                lSQLiteCommand.ExecuteNonQuery();

                lSQLiteCommand.CommandText = string.Format("delete from [{0}] where {1}", TableName.MICOLLABUCAEMAIL, "UUID in (" + query + ")");
                lSQLiteCommand.ExecuteNonQuery();

                lSQLiteCommand.CommandText = string.Format("delete from [{0}] where {1}", TableName.MICOLLABUCAGROUP, "UUID in (" + query + ")");
                lSQLiteCommand.ExecuteNonQuery();

                lSQLiteCommand.CommandText = string.Format("delete from [{0}] where {1}", tableName, "UUID in (" + query + ")");
                lSQLiteCommand.ExecuteNonQuery();
                retVal = true;
                // The logged text is the last statement as written, with parameter names rather
                // than the id values.
                logger.Info(lSQLiteCommand.CommandText + " Query executed to deletd result on sync");
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
            finally
            {
                lSQLiteConnection.Close();
                lSQLiteConnection = null;
            }
            return retVal;
        }

        /// <summary>
        /// Splits a comma separated id list, removing surrounding quotes from each id.
        /// </summary>
        /// <param name="ids">The comma separated ids.</param>
        /// <returns>The individual id values.</returns>
        private static List<string> SplitIdList(string ids)
        {
            // Null, empty or whitespace input yields an empty list. Each comma-separated part is
            // trimmed, and one pair of surrounding single or double quotes is removed, with
            // doubled inner quotes collapsed. For example, 'a', "b""c", d gives a, b"c and d.
            // Splitting happens before quotes are removed, so ids must not contain commas, and an
            // empty part, as in the middle of a,,b, is kept as an empty string.
            List<string> values = new List<string>();
            if (string.IsNullOrWhiteSpace(ids))
            {
                return values;
            }

            foreach (string part in ids.Split(','))
            {
                string value = part.Trim();
                // Requiring a length of at least 2 ensures there is a real opening and closing
                // pair, so a lone quote character is kept as it is.
                if (value.Length >= 2 && value[0] == '\'' && value[value.Length - 1] == '\'')
                {
                    value = value.Substring(1, value.Length - 2).Replace("''", "'");
                }
                else if (value.Length >= 2 && value[0] == '"' && value[value.Length - 1] == '"')
                {
                    value = value.Substring(1, value.Length - 2).Replace("\"\"", "\"");
                }

                values.Add(value);
            }

            return values;
        }
    }
}
