/*
 * Reads call history, login-notification contacts, groups with their contacts, and document
 * associations from an OLE DB database whose file location comes from application settings, and
 * turns the rows into model objects. Each public load opens its own connection through DbTools,
 * runs one query, and maps the rows. It closes the reader, command and connection in a finally
 * block, logs any error, and returns whatever it collected. LoadContacts depends on call order:
 * LoadGroups first rebuilds the shared group map and the hierarchy collection, then
 * ReaderToContacts walks a joined contact query and attaches each contact to groups taken from
 * that map. IsAvailable checks the settings by opening a test connection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.OleDb;
using System.Text;
using System.IO;
using Common.Logging;
using SyriFen.Database;
using SyriFen.Search.Engine;
using SyriFen.Search.KMSearch;
using Elderix.Communicator.Models;
using Elderix.Communicator.Settings;
using PIMType = Elderix.Communicator.Models.PIMType;

namespace Elderix.Communicator.Services
{
    /// <summary>
    /// Holds one DbSettings for the life of the instance; every query method reads it, and only the
    /// constructor and SetToDefaults assign it.
    /// </summary>
    public class DatabaseStoreService : IDatabaseStoreService
    {
        /// <summary>
        /// Path is the full database file path; DBType 0 is the only type for which TestSettings
        /// first checks that the file exists.
        /// </summary>
        private DbSettings databaseSettings;
        private readonly ILog logger = LogManager.GetLogger<DatabaseStoreService>();
        /// <summary>
        /// Group id to group, filled by LoadGroups and read by ReaderToContacts to attach contacts.
        /// It is cleared at the start of each LoadGroups, so every load builds its groups afresh.
        /// </summary>
        private Dictionary<int, IContactGroup> groupMap;

        /// <summary>
        /// A non-empty DatabasePath setting is used as the full file path as it stands; otherwise
        /// SetToDefaults builds the path from the user data directory and the fixed file name, and
        /// sets DBType to 0.
        /// </summary>
        public DatabaseStoreService()
        {
            // The map is created here so that GroupMap is never null when LoadGroups clears it.
            groupMap = new Dictionary<int, IContactGroup>();
            if (string.IsNullOrEmpty(ApplicationSettings.Default.DatabasePath) == false)
            {
                this.databaseSettings = new DbSettings() { Path = ApplicationSettings.Default.DatabasePath };
            }
            else
            {
                SetToDefaults(ApplicationSettings.Default.UserDataDirectory, "uc.mdb");
            }
        }

        /// <summary>
        /// Calls TestSettings on every read, so each access opens a connection whenever the
        /// settings pass the file check.
        /// </summary>
        public bool IsAvailable
        {
            get { return this.TestSettings(); }
        }

        /// <summary>
        /// Private accessor over the same dictionary; LoadGroups and ReaderToContacts go through
        /// it, not the field.
        /// </summary>
        private Dictionary<int, IContactGroup> GroupMap
        {
            get { return groupMap; }
        }

        /// <summary>
        /// Returns the settings chosen in the constructor; every query in this class opens its
        /// connection from them.
        /// </summary>
        public DbSettings GetSettings()
        {
            return this.databaseSettings;
        }

        /// <summary>
        /// Reads every CallLog row into a new collection and skips rows whose callid is empty or
        /// whitespace; on any failure, the entries read so far are still returned after cleanup.
        /// </summary>
        public ObservableCollection<ICallLogEntry> LoadCallHistory()
        {
            ObservableCollection<ICallLogEntry> callLog = new ObservableCollection<ICallLogEntry>();
            OleDbConnection connection = null;
            OleDbDataReader reader = null;
            OleDbCommand command = null;

            try
            {
                StringBuilder commandBuilder = new StringBuilder();
                commandBuilder.Append("SELECT CallLog.* ");
                commandBuilder.Append("FROM CallLog");

                connection = DbTools.OpenDatabaseConnection(this.databaseSettings);

                command = new OleDbCommand(commandBuilder.ToString(), connection);
                reader = command.ExecuteReader();

                // The HasRows check lets an empty table return an empty collection without
                // entering the loop; the other loads use the same guard.
                if (reader != null && reader.HasRows)
                {
                    while (reader.Read())
                    {
                        string id = DbTools.DBStringToString(reader["callid"]);

                        if (!string.IsNullOrWhiteSpace(id))
                        {
                            ICallLogEntry logEntry = new CallLogEntry() { Id = id };
                            // calldate is tested for DBNull through its ordinal, so a missing date
                            // becomes DateTime.MinValue instead of throwing.
                            int date = reader.GetOrdinal("calldate");
                            logEntry.Date = reader.IsDBNull(date) ? DateTime.MinValue : reader.GetDateTime(date);
                            // duration and recordinglength are stored as whole seconds; for
                            // example, 125 becomes a TimeSpan of 2 minutes 5 seconds.
                            logEntry.Duration = TimeSpan.FromSeconds(DbTools.DBIntToInt(reader["duration"]));
                            logEntry.Extension = DbTools.DBStringToString(reader["extension"]);
                            // priority is cast straight to int, so any nonzero value marks high
                            // priority; a DBNull here throws, and only the entries added before
                            // that row are returned.
                            logEntry.IsHighPriority = ((int)reader["priority"] == 0 ? false : true);
                            logEntry.Name = DbTools.DBStringToString(reader["callername"]);
                            logEntry.Notes = DbTools.DBStringToString(reader["annotation"]);
                            logEntry.Number = DbTools.DBStringToString(reader["phonenumber"]);
                            logEntry.Recording = DbTools.DBStringToString(reader["recording"]);
                            logEntry.RecordingLength = TimeSpan.FromSeconds(DbTools.DBIntToInt(reader["recordinglength"]));
                            logEntry.Subject = DbTools.DBStringToString(reader["subject"]);
                            // calltype holds the numeric value of the CallType enum and is cast
                            // with no range check.
                            logEntry.Type = (CallType)DbTools.DBIntToInt(reader["calltype"]);

                            callLog.Add(logEntry);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                logger.Error("Exception while retrieving contacts.", exception);
            }
            finally
            {
                // Cleanup runs in reverse order of creation, reader then command then connection,
                // and each step is guarded because an early failure can leave later objects
                // unassigned.
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                    reader = null;
                }

                if (command != null)
                {
                    command.Dispose();
                    command = null;
                }

                if (connection != null)
                {
                    connection.Close();
                    connection.Dispose();
                    connection = null;
                }
            }

            return callLog;
        }

        /// <summary>
        /// Gets the login notification contacts.
        /// </summary>
        /// <returns>
        /// Contact IDs.
        /// </returns>
        public IList<string> GetLoginNotifyContacts()
        {
            // Collects the UUIDs of contacts flagged LoginScreenPop = 1; rows with a ContactId of
            // zero or below, or with an empty UUID, are dropped, and on error the list holds only
            // what was read before it.
            IList<string> contacts = new List<string>();

            OleDbConnection connection = null;
            OleDbDataReader reader = null;
            OleDbCommand command = null;

            try
            {
                string commandString = "SELECT ContactUUID,ContactId FROM CONTACTS WHERE LoginScreenPop = 1";
                connection = DbTools.OpenDatabaseConnection(this.databaseSettings);
                command = new OleDbCommand(commandString, connection);
                reader = command.ExecuteReader();

                if (reader != null && reader.HasRows)
                {
                    while (reader.Read())
                    {
                        int contactId = (int)reader["ContactId"];

                        // Only positive ids count, which is the same rule LoadGroups and
                        // ReaderToContacts use to tell real rows apart.
                        if (contactId > 0)
                        {
                            string contactUuid = DbTools.DBStringToString(reader["ContactUUID"]);

                            if (!string.IsNullOrWhiteSpace(contactUuid))
                            {
                                contacts.Add(contactUuid);
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                logger.Error("Exception while retrieving contacts.", exception);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                    reader = null;
                }

                if (command != null)
                {
                    command.Dispose();
                    command = null;
                }

                if (connection != null)
                {
                    connection.Close();
                    connection.Dispose();
                    connection = null;
                }
            }

            return contacts;
        }

        /// <summary>
        /// Returns groups only: LoadGroups fills the collection with every loaded group, and
        /// contacts are then attached to those group objects through Members rather than added to
        /// the collection themselves.
        /// </summary>
        public ObservableCollection<IContactGroupMember> LoadContacts()
        {
            ObservableCollection<IContactGroupMember> contacts = new ObservableCollection<IContactGroupMember>();
            OleDbConnection connection = null;
            OleDbDataReader reader = null;
            OleDbCommand command = null;

            // Groups must be loaded first because ReaderToContacts looks up each contact's parent
            // group in GroupMap; if group loading failed, any groups already added are cleared and
            // an empty collection is returned.
            if (!this.LoadGroups(contacts))
            {
                contacts.Clear();
                return contacts;
            }

            try
            {
                StringBuilder commandString = new StringBuilder();
                // The left joins give one row for each combination of a contact's phones,
                // messengers, emails and parent groups, so a contact can span many rows, and
                // ReaderToContacts removes the repeats with its id maps. For example, 2 phones and
                // 3 emails in one group give 6 rows.
                commandString.Append("SELECT CONTACTS.*, PHONES.*, EMAILS.*, MESSENGERS.*, CONTACT_PARENTS.*, GROUPS.* ");
                commandString.Append("FROM (((((CONTACTS ");
                commandString.Append("LEFT JOIN PHONES ON CONTACTS.ContactId = PHONES.ContactId) ");
                commandString.Append("LEFT JOIN MESSENGERS ON CONTACTS.ContactId = MESSENGERS.ContactId) ");
                commandString.Append("LEFT JOIN EMAILS ON CONTACTS.ContactId = EMAILS.ContactId) ");
                commandString.Append("LEFT JOIN CONTACT_PARENTS ON CONTACTS.ContactId = CONTACT_PARENTS.ContactId) ");
                // The filter applies to the joined GROUPS columns, so rows without a parent group
                // are also left out, because a NULL GroupType does not pass <> 2 in SQL.
                commandString.Append("LEFT JOIN GROUPS ON CONTACT_PARENTS.ParentGroupId = GROUPS.GroupId) WHERE GROUPS.GroupType <> 2");

                connection = DbTools.OpenDatabaseConnection(this.databaseSettings);

                command = new OleDbCommand(commandString.ToString(), connection);
                reader = command.ExecuteReader();

                if (reader != null && reader.HasRows)
                {
                    // Results go into the group objects held in GroupMap, which are the same
                    // objects LoadGroups already placed in contacts.
                    this.ReaderToContacts(reader);
                }
            }
            catch (Exception exception)
            {
                logger.Error("Exception while retrieving contacts.", exception);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                    reader = null;
                }

                if (command != null)
                {
                    command.Dispose();
                    command = null;
                }

                if (connection != null)
                {
                    connection.Close();
                    connection.Dispose();
                    connection = null;
                }
            }

            return contacts;
        }

        /// <summary>
        /// Joins each association to its contact to pick up the contact UUID; the inner join leaves
        /// out associations whose contact id matches no contact row.
        /// </summary>
        public IList<Association> LoadAssociations()
        {
            OleDbConnection connection = null;
            OleDbDataReader reader = null;
            OleDbCommand command = null;

            IList<Association> result = new List<Association>();

            try
            {
                StringBuilder commandString = new StringBuilder();
                commandString.Append("SELECT ASSOCIATIONS.*, CONTACTS.ContactUUID");
                // The INT conversion on the association side lets its contact id column be
                // compared with the integer CONTACTS.ContactId.
                commandString.Append(" FROM (ASSOCIATIONS INNER JOIN CONTACTS ON INT(ASSOCIATIONS.CONTACTID) = CONTACTS.ContactId)");

                connection = DbTools.OpenDatabaseConnection(this.databaseSettings);

                command = new OleDbCommand(commandString.ToString(), connection);
                reader = command.ExecuteReader();

                if (reader != null && reader.HasRows)
                {
                    this.ReaderToAssociations(reader, result);
                }
            }
            catch (Exception exception)
            {
                logger.Error("Exception while retrieving associations.", exception);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                }

                if (command != null)
                {
                    command.Dispose();
                    command = null;
                }

                if (connection != null)
                {
                    connection.Close();
                    connection.Dispose();
                    connection = null;
                }
            }
            return result;
        }

        /// <summary>
        /// Moves the current database file to uc.mdb.old in the user data directory. Any earlier
        /// backup is deleted first because File.Move throws when the target exists. The backup
        /// always goes to the user data directory, even when the settings point to a file
        /// elsewhere.
        /// </summary>
        public void RenameDatabase()
        {
            string dataFile = ApplicationSettings.Default.UserDataDirectory + "\\uc.mdb.old";

            if (File.Exists(dataFile))
            {
                File.Delete(dataFile);
            }

            File.Move(this.databaseSettings.Path, dataFile);
        }

        /// <summary>
        /// Opens a connection from an explicit folder and file name rather than the stored
        /// settings, runs one statement and disposes the connection; failures are logged with the
        /// statement text and are not rethrown.
        /// </summary>
        private void ExecuteNonQuery(string databasePath, string databaseName, string sqlStatement)
        {
            try
            {
                using (OleDbConnection connection = DbTools.OpenDatabaseConnection(databasePath, databaseName))
                {
                    this.ExecuteNonQuery(connection, sqlStatement);
                }
            }
            catch (Exception e)
            {
                this.logger.ErrorFormat("Failed to execute SQL {0}: {1}.", sqlStatement, e);
            }
        }

        /// <summary>
        /// Runs the statement on a connection that the caller owns and keeps open; only the command
        /// is disposed here, and exceptions pass to the caller.
        /// </summary>
        private void ExecuteNonQuery(OleDbConnection connection, string sqlStatement)
        {
            using (OleDbCommand command = new OleDbCommand())
            {
                command.Connection = connection;
                command.CommandText = sqlStatement;
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Every association is typed as SearchResult and starts with a score of 0.
        /// </summary>
        private void ReaderToAssociations(OleDbDataReader reader, IList<Association> associations)
        {
            if (reader != null && reader.HasRows)
            {
                while (reader.Read())
                {
                    Association association = new Association();
                    // ASSOCIATIONID is cast directly to int, while DOCUMENTID is the only column
                    // tested for DBNull, which turns into an empty string.
                    association.Id = (int)reader["ASSOCIATIONID"];
                    association.AssociationType = AssociationType.SearchResult;
                    association.DocumentPath = DbTools.DBStringToString(reader["DOCUMENTPATH"]);
                    association.DocumentId = (reader["DOCUMENTID"] is DBNull) ? string.Empty : DbTools.DBStringToString(reader["DOCUMENTID"]);
                    // DOCUMENTTYPE goes through Convert.ToUInt32 so any numeric column type
                    // converts before the enum cast; a negative or DBNull value throws and stops
                    // the read, keeping earlier associations.
                    association.DocumentType = (DocumentType)System.Convert.ToUInt32(reader["DOCUMENTTYPE"]);
                    association.ContactID = DbTools.DBStringToString(reader["ContactUUID"]);
                    association.Score = 0;

                    associations.Add(association);
                }
            }
        }

        /// <summary>
        /// Rebuilds GroupMap and adds each group that passes the filter to contactHierarchy.
        /// Returns true only when the query and the loop finish without an exception, which
        /// includes the case of no groups at all.
        /// </summary>
        private bool LoadGroups(ObservableCollection<IContactGroupMember> contactHierarchy)
        {
            bool result = false;
            OleDbConnection connection = null;
            OleDbDataReader reader = null;
            OleDbCommand command = null;

            try
            {
                StringBuilder commandString = new StringBuilder();
                commandString.Append("SELECT GROUPS.GroupId, GROUPS.Name, GROUPS.GroupType, GROUPS.ParentGroupId, GROUPS.AccountID ");
                commandString.Append("FROM GROUPS WHERE GROUPS.GroupType <> 2 ");
                // Ascending order by ParentGroupId puts top-level rows, with a parent of 0 or
                // below, ahead of rows that name a positive parent.
                commandString.Append("ORDER BY GROUPS.ParentGroupId; ");

                // Clearing before the connection opens means a failed load leaves GroupMap empty
                // or partly filled, and LoadContacts then discards the hierarchy.
                GroupMap.Clear();
                connection = DbTools.OpenDatabaseConnection(this.databaseSettings);

                command = new OleDbCommand(commandString.ToString(), connection);
                reader = command.ExecuteReader();

                if (reader != null && reader.HasRows)
                {
                    while (reader.Read())
                    {
                        int groupId = (int)reader["GroupId"];
                        // Ids of zero or below and ids already mapped are skipped, so groups stay
                        // unique within a load.
                        if ((groupId > 0) && !GroupMap.ContainsKey(groupId))
                        {
                            // The stored GroupType integer becomes the enum value with no range
                            // check, and a null Name goes through DbTools conversion.
                            IContactGroup group = new ContactGroup(groupId.ToString(), DbTools.DBStringToString(reader["Name"]), (GroupType)reader["GroupType"]);
                            GroupMap.Add(groupId, group);

                            int parentId = (int)reader["ParentGroupId"];

                            // A child is linked only if its parent was read in an earlier row;
                            // otherwise it is still added, with no parent set. For example, group
                            // 3 with parent 0 sorts first, so a later group 5 with parent 3 finds
                            // it in GroupMap.
                            if ((parentId > 0) && GroupMap.ContainsKey(parentId))
                            {
                                GroupMap[parentId].Members.Add(group);
                                group.ParentGroup = GroupMap[parentId];
                                // Linked children are also added at the top level of
                                // contactHierarchy, so the returned collection is flat and holds
                                // every loaded group, with nesting expressed through Members and
                                // ParentGroup.
                                contactHierarchy.Add(group);
                            }
                            else
                            {
                                contactHierarchy.Add(group);
                            }
                        }
                    }
                }

                result = true;
            }
            catch (Exception exception)
            {
                logger.Error("Exception while retrieving contacts.", exception);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                    reader.Dispose();
                    reader = null;
                }

                if (command != null)
                {
                    command.Dispose();
                    command = null;
                }

                if (connection != null)
                {
                    connection.Close();
                    connection.Dispose();
                    connection = null;
                }
            }
            return result;
        }

        /// <summary>
        /// Set to access default SQL database (Microsoft Access file). 
        /// </summary>
        /// <param name="databasePath">Set the database folder.</param>
        private void SetToDefaults(string databasePath, string databaseName)
        {
            // Replaces the whole settings object, so earlier values are lost; DBType 0 is the type
            // for which TestSettings checks that the file exists.
            databaseSettings = new DbSettings();
            databaseSettings.DBType = 0;

            // append "\\" if missing
            if (!databasePath.EndsWith("\\"))
            {
                databasePath += "\\";
            }

            databaseSettings.Path = databasePath + databaseName;
        }

        /// <summary>
        /// Walks the joined contact rows once. Each contact is built on its first row, and later
        /// rows only add groups, phones, emails and messengers not seen yet. The maps are local, so
        /// duplicates are tracked only within one call.
        /// </summary>
        private void ReaderToContacts(OleDbDataReader reader)
        {
            if (reader == null || !reader.HasRows)
            {
                return;
            }

            Dictionary<int, IContact> contactMap = new Dictionary<int, IContact>();
            Dictionary<int, bool> phoneMap = new Dictionary<int, bool>();
            Dictionary<int, bool> emailMap = new Dictionary<int, bool>();
            Dictionary<int, bool> messengerMap = new Dictionary<int, bool>();

            while (reader.Read())
            {
                // Columns present in several joined tables are read with a table prefix, such as
                // CONTACTS.ContactId, so the right copy is taken.
                int currId = (int)reader["CONTACTS.ContactId"];

                if (currId <= 0)
                {
                    continue;
                }

                // retrieve contact member
                IContact contact;
                // Scalar contact fields are read only from the first row for an id, because the
                // same values repeat on every later row of the join.
                if (!contactMap.ContainsKey(currId))
                {
                    // new contact member
                    contact = new Contact(currId.ToString());

                    contact.PIMType = (PIMType)reader["PIMType"];
                    contact.ContactType = (ContactType)reader["CONTACTS.ContactType"];
                    contact.FirstName = DbTools.DBStringToString(reader["FirstName"]);
                    contact.LastName = DbTools.DBStringToString(reader["LastName"]);
                    contact.MiddleName = DbTools.DBStringToString(reader["MiddleName"]);
                    contact.Address = DbTools.DBStringToString(reader["Address"]);
                    contact.CompanyName = DbTools.DBStringToString(reader["CompanyName"]);
                    contact.ForeignKey = DbTools.DBStringToString(reader["ForeignKey"]);
                    contact.AccountId = (int)reader["CONTACTS.AccountID"];
                    contact.Friend = ((int)reader["Friend"] == 0 ? false : true);
                    contact.UUID = DbTools.DBStringToString(reader["ContactUUID"]);
                    contact.PictureURL = DbTools.DBStringToString(reader["PictureURL"]);
                    // These four columns may be DBNull and then default to None or false, while
                    // casts such as Friend and AccountID here expect a value to be present.
                    if (reader["PeeringType"] is DBNull)
                    {
                        contact.PeeringType = PeeringType.None;
                    }
                    else
                    {
                        contact.PeeringType = (PeeringType)reader["PeeringType"];
                    }

                    if (reader["CONTACTS.Favorite"] is DBNull)
                    {
                        contact.IsFavorite = false;
                    }
                    else
                    {
                        contact.IsFavorite = ((int)reader["CONTACTS.Favorite"] == 0 ? false : true);
                    }

                    if (reader["PresenceSubscribed"] is DBNull)
                    {
                        contact.IsSubscribedForPresence = false;
                    }
                    else
                    {
                        contact.IsSubscribedForPresence = ((int)reader["PresenceSubscribed"] == 0 ? false : true);
                    }

                    if (reader["LoginScreenPop"] is DBNull)
                    {
                        contact.ShouldNotifyOnLogin = false;
                    }
                    else
                    {
                        contact.ShouldNotifyOnLogin = ((int)reader["LoginScreenPop"] == 0 ? false : true);
                    }

                    contact.VoiceMailBox = DbTools.DBStringToString(reader["VoiceMailBox"]);
                    contact.VoiceMailNumber = DbTools.DBStringToString(reader["VoiceMailNumber"]);

                    contactMap.Add(currId, contact);
                }
                else
                {
                    // existing contact member
                    contact = contactMap[currId];
                }

                // contact group 
                int groupId = (int)reader["CONTACT_PARENTS.ParentGroupId"];
                // The Members check keeps a contact from being added to one group more than once
                // when its phone, email or messenger joins repeat the row.
                if (((groupId > 0) || GroupMap.ContainsKey(groupId)) && !GroupMap[groupId].Members.Contains(contact))
                {
                    contact.Groups.Add(GroupMap[groupId]);
                    GroupMap[groupId].Members.Add(contact);

                    this.logger.InfoFormat("Adding {0} to group {1}.", contact.UUID, GroupMap[groupId].Name);
                }

                // retrieve phone
                int phoneId = -1;
                // PhoneId is null when the contact has no phones, because of the left join; -1
                // then stands for no phone.
                if (reader.IsDBNull(reader.GetOrdinal("PhoneId")) == false)
                {
                    phoneId = (int)reader["PhoneId"];
                }

                // phoneMap is keyed by phone id across all contacts in this call, so each phone is
                // built once however many email and messenger rows repeat it.
                if ((phoneId != -1) && !phoneMap.ContainsKey(phoneId))
                {
                    phoneMap[phoneId] = true;

                    int defaultPhoneId = (int)reader["DefaultPhoneId"];

                    IPhone phone = new Phone()
                    {
                        ID = (int)reader["PhoneId"],
                        Label = DbTools.DBStringToString(reader["PHONES.Label"]),
                        Number = DbTools.DBStringToString(reader["PhoneNumber"]),
                        ContactType = (ContactType)reader["PHONES.ContactType"]
                    };

                    // A defaultPhoneId of -1 means the contact has no default, so no phone is
                    // marked as default then.
                    phone.IsDefault = ((defaultPhoneId != -1) && phone.ID == defaultPhoneId);

                    string accountCodes = DbTools.DBStringToString(reader["AccountCodes"]);
                    // AccountCodes is a semicolon-separated list; entries that are blank after
                    // trimming are dropped, and only the first code is kept. For example, " ;12;
                    // 34" yields codes 12 and 34 and sets 12.
                    string[] codes = accountCodes.Split(';');
                    List<IAccountCode> accountCodeList = new List<IAccountCode>();
                    for (int i = 0; i < codes.Length; i++)
                    {
                        string code = codes[i].Trim();
                        if (code.Length > 0)
                        {
                            accountCodeList.Add(new AccountCode(code));
                        }
                    }

                    if (accountCodeList.Count > 0)
                    {
                        phone.AccountCode = accountCodeList[0];
                    }
                    else
                    {
                        phone.AccountCode = null;
                    }

                    // Only phones dialed as numbers get a PhoneDetail; extension phones leave
                    // Detail unset.
                    phone.DialType = DbTools.DBBoolToBool(reader["DialAsNumber"]) ? DialType.Number : DialType.Extension;

                    if (phone.DialType == DialType.Number)
                    {
                        PhoneDetail detail = new PhoneDetail();

                        // detail
                        detail.PhoneContext = DbTools.DBStringToString(reader["PhoneContext"]);
                        detail.ExtType = (ExtensionType)DbTools.DBIntToInt(reader["ExtensionType"]);
                        detail.Extension = DbTools.DBStringToString(reader["Extension"]);

                        // parameters
                        System.Collections.Hashtable parameters = new System.Collections.Hashtable();
                        string pars = DbTools.DBStringToString(reader["Pars"]);

                        // Pars holds name=value pairs separated by semicolons and split at the
                        // first equals sign. For example, "a=1;b=x=y;c" maps a to 1 and b to x=y,
                        // and ignores c. A repeated name makes Hashtable.Add throw.
                        string[] pairs = pars.Split(';');
                        for (int i = 0; i < pairs.Length; i++)
                        {
                            int eql = pairs[i].IndexOf('=');
                            if (eql != -1)
                            {
                                parameters.Add(pairs[i].Substring(0, eql), pairs[i].Substring(eql + 1));
                            }
                        }

                        detail.Parameters = parameters;

                        // add the phone number details
                        phone.Detail = detail;
                    }

                    contact.Phones.Add(phone);

                    // DefaultPhone is set by comparing against the contact's DefaultPhoneId, the
                    // same test that set IsDefault.
                    if (defaultPhoneId == (int)reader["PhoneId"])
                    {
                        contact.DefaultPhone = phone;
                    }
                }

                // retrieve email
                int emailId = -1;
                // Emails follow the same pattern as phones: a null EmailId from the left join
                // means none, and emailMap keeps each email from being added twice.
                if (reader.IsDBNull(reader.GetOrdinal("EmailId")) == false)
                {
                    emailId = (int)reader["EmailId"];
                }

                if ((emailId != -1) && !emailMap.ContainsKey(emailId))
                {
                    emailMap[emailId] = true;

                    int defaultEmailId = (int)reader["DefaultEmailId"];

                    IEmail email = new Email()
                    {
                        ID = (int)reader["EmailId"],
                        Label = DbTools.DBStringToString(reader["EMAILS.Label"] as string),
                        EmailAddress = DbTools.DBStringToString(reader["Email"] as string),
                        ContactType = (ContactType)reader["EMAILS.ContactType"]
                    };

                    email.IsDefault = ((defaultEmailId != -1) && email.ID == defaultEmailId);

                    contact.Emails.Add(email);

                    if (defaultEmailId == (int)reader["EmailId"])
                    {
                        contact.DefaultEmail = email;
                    }
                }

                // retrieve messenger
                int messengerId = -1;
                if (reader.IsDBNull(reader.GetOrdinal("MessengerId")) == false)
                {
                    messengerId = (int)reader["MessengerId"];
                }

                if ((messengerId != -1) && !messengerMap.ContainsKey(messengerId))
                {
                    messengerMap[messengerId] = true;

                    // Type is the messenger's provider: the two providers in the first case get a
                    // ContactCommunicatorPresence and every other value gets a ContactPresence,
                    // whose constructor takes label and login name in the opposite order.
                    PresenceProvider currentPresenceProvider = (PresenceProvider)reader["Type"];
                    IContactPresence contactPresence = null;
                    string label = DbTools.DBStringToString(reader["MESSENGERS.Label"]);
                    string loginName = DbTools.DBStringToString(reader["LoginName"]);
                    bool isMessengerFavorite = DbTools.DBBoolToBool(reader["MESSENGERS.Favorite"]);

                    // convert the login to lower to allow for case insensitive comparisons
                    loginName = loginName.ToLower();

                    switch (currentPresenceProvider)
                    {
                        case PresenceProvider.MicrosoftOCS:
                        case PresenceProvider.ElderixMcd:
                            contactPresence = new ContactCommunicatorPresence(
                                loginName,
                                label,
                                currentPresenceProvider);
                            break;
                        default:
                            contactPresence = new ContactPresence(label, loginName, currentPresenceProvider);
                            break;
                    }

                    contactPresence.ID = (int)reader["MessengerId"];
                    contactPresence.ContactType = (ContactType)reader["MESSENGERS.ContactType"];
                    contactPresence.DisplayName = DbTools.DBStringToString(reader["DisplayName"]);

                    contact.Messengers.Add(contactPresence);

                    // Only messengers flagged IsDefault go through SetDefaultMessenger; if several
                    // are flagged, each is passed in turn in row order.
                    bool isDefault = DbTools.DBBoolToBool(reader["IsDefault"]);
                    if (isDefault)
                    {
                        contactPresence.IsDefault = true;
                        contact.SetDefaultMessenger(contactPresence);
                    }
                }
            }
        }

        /// <summary>
        /// Returns false for null settings, or for a missing file when DBType is 0, before trying a
        /// connection. A connection that opens counts as success and is closed in finally, and any
        /// exception from opening gives false.
        /// </summary>
        private bool TestSettings()
        {
            OleDbConnection conn = null;

            if (this.databaseSettings == null)
            {
                return false;
            }

            // Other DBType values skip the file check and rely only on the connection attempt.
            if (this.databaseSettings.DBType == 0)
            {
                // make sure the file exists
                if (string.IsNullOrEmpty(this.databaseSettings.Path) || !File.Exists(this.databaseSettings.Path))
                {
                    logger.Info(string.Format("Could not find database file {0}.", this.databaseSettings.Path));
                    return false;
                }
            }

            try
            {
                // test connection
                conn = DbTools.OpenDatabaseConnection(this.databaseSettings);

                // everything is OK
                return true;
            }
            catch (Exception exception)
            {
                logger.ErrorFormat("Invalid database settings.", exception);
                return false;
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
        }
    }
}
