/*
 * Reads contacts from a local SQLite database and turns each matching row into a Contact with its
 * phones, emails and messenger presences; two small helpers run a single command or query and
 * return its scalar. The console search builds its SQL from the input text. Empty text lists
 * contacts outside 'Corporate Directory' groups, text of only digits, '*' and '#' is a
 * phone-number prefix search, and any other text is split into words matched against the name
 * columns; a group id can narrow the search. For each contact row, GetTableData is called with the
 * contact's UUID to read the phone, email and messenger tables, and each child reader is closed
 * before the next one is opened. Errors inside the try blocks are logged and not rethrown, so
 * callers get the contacts built before the failure and the time stays at double.MinValue.
 */
using Common.Logging;
using Elderix.Communicator.Collections;
using Elderix.Communicator.Models;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;

namespace Elderix.DataAccessLayer
{
    using Phone = Elderix.Communicator.Models.Phone;
    /// <summary>
    /// This class provides access to the local database that exists in this machine
    /// </summary>
    public partial class DBAccess
    {
        /// <summary>
        /// This function executes a reader which returns a collection of contacts
        /// </summary>
        /// <param name="sqlQuery">Query to execute</param>
        /// <param name="totalTime">parameter to get total time to execute the query.</param>
        /// <returns>collection of contacts</returns>
        public List<IContact> ExecuteReaderContactsForConsoleWindow(string sqlQuery, out double totalTime, int limitRecordToDisplay, string DBPath, string tableName, string GroupID = "")
        {
            // Stores the caller's table name in TableName.MICOLLABUCACONTACTS, which the
            // phone-number queries below read, so the name search and the phone search both target
            // the same contacts table.
            TableName.MICOLLABUCACONTACTS = tableName;

            // double.MinValue means no timing was taken; it is overwritten only after the whole
            // reader loop finishes without an exception.
            totalTime = double.MinValue;

            var watch = Stopwatch.StartNew();
            string exectedQuery = string.Empty;
            int totalRecord = 0;
            string query = string.Empty;

            var localContactList = new List<IContact>();
            localContactList.Clear();



            SQLiteConnection sqliteConnection = null;
                      

            // DBPath is used as the full connection string; the connection is opened here, outside
            // the try, so a failure to open reaches the caller instead of being logged.
            sqliteConnection = new SQLiteConnection(DBPath);
            if (sqliteConnection != null && sqliteConnection.State == ConnectionState.Closed) { sqliteConnection.Open(); }
            var ds = new DataSet();

            SQLiteCommand mycommand = new SQLiteCommand(sqliteConnection);
            try
            {


                var sharedUUID = string.Empty;
                SQLiteDataReader mReader = null;
               
                  


                if (string.IsNullOrEmpty(sqlQuery))
                {
                    // Only the contacts table goes through string.Format; the group table name is
                    // concatenated in. This branch lists contacts whose UUID appears in a group
                    // whose parentgroup does not start with 'Corporate Directory', and it has no
                    // LIMIT clause, unlike the search branches.
                    exectedQuery = string.Format("SELECT * FROM [{0}] where UUID IN(select uuid from [" + TableName.MICOLLABUCAGROUP + "] where parentgroup not like 'Corporate Directory%') order by  firstName, lastName ", tableName);
                    mycommand.CommandText = exectedQuery;
                }
                else
                {
                    Regex regex;
                    // The pattern accepts only a non-empty run of digits, '*' and '#', so "*61#"
                    // and "0412" count as phone searches, while "041 2" fails on the space and
                    // goes to the name search.
                    regex = new Regex(@"^[\d\*#]+$", RegexOptions.Compiled);

                    if (regex.Match(sqlQuery).Success)
                    {
                        // The search text is bound as a parameter, and `@phone || '%'` adds the
                        // wildcard in SQL, so "0412" matches every phone number that starts with
                        // 0412.
                        mycommand.Parameters.AddWithValue("@phone", sqlQuery);
                        // An empty group id or "-1" means no group filter.
                        if (string.IsNullOrEmpty(GroupID) || Convert.ToString(GroupID) == "-1")
                        {

                            // Fetches two rows more than limitRecordToDisplay, so a limit of 10
                            // gives LIMIT 12.
                            exectedQuery = @"SELECT * FROM [" + TableName.MICOLLABUCACONTACTS + "] WHERE uuid in (select uuid from [" + TableName.MICOLLABUCAPHONE + "] where phoneno like @phone || '%'  ) order by  firstName, lastName Limit " + (limitRecordToDisplay + 2);

                        }
                        else if (GroupID.Contains("Corporate"))
                        {
                            // Any group id containing "Corporate" is not bound; the filter instead
                            // accepts contacts in any group whose Groupid starts with 'Corporate'.
                            exectedQuery = @"SELECT * FROM [" + TableName.MICOLLABUCACONTACTS + "] WHERE uuid in (select uuid from [" + TableName.MICOLLABUCAPHONE + "] where phoneno like @phone || '%')  and uuid in (select uuid from [" + TableName.MICOLLABUCAGROUP + "] where Groupid like 'Corporate%')   order by  firstName, lastName Limit " + (limitRecordToDisplay + 2);
                           
                        }
                        else
                        {

                            // Any other group id must match Groupid exactly, through the @groupId
                            // parameter.
                            exectedQuery = @"SELECT * FROM [" + TableName.MICOLLABUCACONTACTS + "] WHERE uuid in (select uuid from [" + TableName.MICOLLABUCAPHONE + "] where phoneno like @phone || '%')  and uuid in (select uuid from [" + TableName.MICOLLABUCAGROUP + "] where Groupid = @groupId)  order by  firstName, lastName " + "Limit " + (limitRecordToDisplay + 2);
                            mycommand.Parameters.AddWithValue("@groupId", GroupID);
                        }
                    }
                    else
                    {
                        // Splits on single spaces only, so consecutive spaces give empty items.
                        // These are skipped below but still advance the parameter counter.
                        var querySplit = sqlQuery.Split(' ');
                        // {0} stays a placeholder until the final string.Format fills in
                        // tableName.
                        query = "SELECT * FROM [{0}] WHERE (";
                        int count = 0;
                        foreach (var item in querySplit)
                        {
                            if (!string.IsNullOrWhiteSpace(item))
                            {
                                // While the query still ends with "(", no word has been added yet;
                                // every later word's group is joined with " or ", so a contact
                                // matches if any word matches any name column.
                                if (!query.EndsWith("("))
                                {
                                    query += " or ";
                                }
                                query += "(";
                                // Each word gets two parameters. @termN matches a name that starts
                                // with the word, and @wordTermN matches a later word inside the
                                // name after a space. For "jo sm", @term0 is "jo%", @wordTerm0 is
                                // "% jo%", @term1 is "sm%" and @wordTerm1 is "% sm%".
                                query += @"firstName LIKE @term" + count + @" or lastName LIKE @term" + count + @" or MiddleName LIKE @term" + count;
                                query += @" or firstName LIKE @wordTerm" + count + @" or lastName LIKE @wordTerm" + count + @" or MiddleName LIKE @wordTerm" + count;
                                query += ")";
                                mycommand.Parameters.AddWithValue("@term" + count, item + "%");
                                mycommand.Parameters.AddWithValue("@wordTerm" + count, "% " + item + "%");
                            }
                            // The counter also advances for blank items, so "a  b" (two spaces)
                            // uses @term0 and @term2; parameter names stay unique either way.
                            count++;
                        }
                        // If every item was blank, as for the input "   ", the condition becomes
                        // "(0)" and matches no rows; otherwise the open parenthesis is closed.
                        query += query.EndsWith("(") ? "0)" : ")";



                        // The group filter is ANDed after the whole OR block, so it narrows every
                        // name match.
                        if (!string.IsNullOrEmpty(GroupID) && Convert.ToString(GroupID) != "-1")
                        {
                            if (GroupID.Contains("Corporate"))
                            {
                                // Here the pattern has a space after Corporate, so only group ids
                                // that begin with "Corporate " match.
                                query += @" and ( uuid in (select uuid from [" + TableName.MICOLLABUCAGROUP + "] where Groupid like 'Corporate %') )";
                            }
                            else
                            {
                                query += @" and ( uuid in (select uuid from [" + TableName.MICOLLABUCAGROUP + "] where Groupid = @groupId) )";
                                mycommand.Parameters.AddWithValue("@groupId", GroupID);

                            }
                        }




                        // Formats {0} with tableName and applies the same limit,
                        // limitRecordToDisplay + 2.
                        exectedQuery = string.Format(query + " order by  firstName, lastName  Limit " + (limitRecordToDisplay + 2), tableName);
                    }
                    mycommand.CommandText = exectedQuery;
                }
                // One reader walks the contact rows. For each row, the child tables are read
                // through GetTableData with the same DBPath.
                mReader = mycommand.ExecuteReader();
                while (mReader.Read())
                {
                    var contact = new Contact();
                    contact.UUID = mReader["UUID"].ToString();
                    SQLiteDataReader mReaderPhone = GetTableData(TableName.MICOLLABUCAPHONE, contact.UUID, DBPath);
                    while (mReaderPhone.Read())
                    {

                        var contcatPhone = new Phone();
                        // Each phone takes its ContactType from the parent contact row, not from
                        // the phone table.
                        contcatPhone.ContactType = (ContactType)Enum.ToObject(typeof(ContactType), Convert.ToInt32(mReader["ContactType"]));
                        // A null phone or EHDU number becomes an empty string here, while a null
                        // label becomes null; ExecuteReaderContact uses null for all three.
                        contcatPhone.Number = mReaderPhone["PhoneNo"] != DBNull.Value ? mReaderPhone["PhoneNo"].ToString() : string.Empty;
                        contcatPhone.EhduNumber = mReaderPhone["EhduNumber"] != DBNull.Value ? mReaderPhone["EhduNumber"].ToString() : string.Empty;
                        contcatPhone.Label = mReaderPhone["PhoneName"] != DBNull.Value ? mReaderPhone["PhoneName"].ToString() : null;
                        if (mReaderPhone["DialType"] != DBNull.Value)
                        {
                            contcatPhone.DialType = (DialType)Enum.ToObject(typeof(DialType), Convert.ToInt32(mReaderPhone["DialType"]));
                        }
                        contcatPhone.Detail = new PhoneDetail();

                        if (mReaderPhone["DeviceType"] != DBNull.Value)
                        {
                            string deviceType = Convert.ToString(mReaderPhone["DeviceType"]);
                            // DeviceType is stored comma-separated, so "a,b" adds two entries;
                            // items are not trimmed, so "a, b" keeps " b" with its leading space.
                            var lstDevice = deviceType.Split(Convert.ToChar(",")).ToList();
                            contcatPhone.DeviceTypes.AddRange(lstDevice);
                        }
                        // A null IsDefault leaves the Phone's own default value; 1 gives true and
                        // any other number gives false.
                        if (mReaderPhone["IsDefault"] != DBNull.Value)
                        {
                            if (Convert.ToInt32(mReaderPhone["IsDefault"]) == 1)
                            {
                                contcatPhone.IsDefault = true;
                            }
                            else
                            {
                                contcatPhone.IsDefault = false;
                            }

                        }

                        contcatPhone.AccountCode = new AccountCode();
                        contcatPhone.AccountCode.Number = mReaderPhone["AccountCode"] != DBNull.Value ? Convert.ToString(mReaderPhone["AccountCode"]) : null;                        
                        contact.Phones.Add(contcatPhone);

                    }
                    // Each child reader is closed before the next GetTableData call opens another
                    // one.
                    mReaderPhone.Close();

                    SQLiteDataReader mReaderEmail = GetTableData(TableName.MICOLLABUCAEMAIL, contact.UUID, DBPath);
                    while (mReaderEmail.Read())
                    {

                        IEmail email = new Email();
                        email.ID = mReaderEmail["EmailId"] != DBNull.Value ? Convert.ToInt32(mReaderEmail["EmailId"]) : 0;
                        email.EmailAddress = mReaderEmail["Address"] != DBNull.Value ? mReaderEmail["Address"].ToString() : null;
                        email.ContactType = (ContactType)Enum.ToObject(typeof(ContactType), Convert.ToInt32(mReader["ContactType"]));
                        email.Label = mReaderEmail["Label"] != DBNull.Value ? mReaderEmail["Label"].ToString() : null;
                        // A null IsDefault column becomes false; other values go through
                        // Convert.ToBoolean.
                        email.IsDefault = mReaderEmail["IsDefault"] != DBNull.Value ? Convert.ToBoolean(mReaderEmail["IsDefault"]) : false;
                        contact.Emails.Add(email);

                    }
                    mReaderEmail.Close();
                    contact.Address = mReader["Address"] != DBNull.Value ? mReader["Address"].ToString() : null;
                    contact.FirstName = mReader["FirstName"] != DBNull.Value ? mReader["FirstName"].ToString() : null;

                    contact.ID = Convert.ToString(mReader["UUID"]);
                    contact.CompanyName = mReader["CompanyName"] != DBNull.Value ? mReader["CompanyName"].ToString() : null;
                    contact.ContactType = (ContactType)Enum.ToObject(typeof(ContactType), Convert.ToInt32(mReader["ContactType"]));

                    if (contact.ContactType == ContactType.ExchangePersonalContact)
                    {
                        contact.PIMType = PIMType.ExchangePersonalContact;
                    }
                    contact.LastName = mReader["LastName"] != DBNull.Value ? Convert.ToString(mReader["LastName"]) : null;
                    contact.MiddleName = mReader["MiddleName"] != DBNull.Value ? Convert.ToString(mReader["MiddleName"]) : null;
                    contact.PictureURL = mReader["PictureURL"] != DBNull.Value ? Convert.ToString(mReader["PictureURL"]) : null;
                    contact.VoiceMailBox = mReader["VoiceMailBox"] != DBNull.Value ? Convert.ToString(mReader["VoiceMailBox"]) : null;
                    contact.VoiceMailNumber = mReader["VoiceMailNumber"] != DBNull.Value ? Convert.ToString(mReader["VoiceMailNumber"]) : null;
                    contact.ForeignKey = mReader["ForeignKey"] != DBNull.Value ? Convert.ToString(mReader["ForeignKey"]) : null;
                    var loginName = mReader["AddressDestinationLogin"] != DBNull.Value ? mReader["AddressDestinationLogin"].ToString() : null;
                    var address = mReader["AddressDestination"] != DBNull.Value ? Convert.ToString(mReader["AddressDestination"]) : null;
                    // Every contact gets one CommunicatorAdvanced presence built from the contact
                    // row's AddressDestinationLogin and AddressDestination columns, even when both
                    // are null.
                    contact.Messengers.Add(new ContactCommunicatorPresence(loginName, address, PresenceProvider.CommunicatorAdvanced) { });

                    
                    SQLiteDataReader mReaderMessenger = GetTableData(TableName.MICOLLABUCAMESSENGER, contact.UUID, DBPath);

                    while (mReaderMessenger.Read())
                    {
                        int presenceprovider = Convert.ToInt16(mReaderMessenger["PresenceProvider"]);
                        // Messenger rows with the CommunicatorAdvanced provider are skipped
                        // because that presence was already added from the contact row above, so
                        // each contact has one such entry.
                        if (Convert.ToInt16(PresenceProvider.CommunicatorAdvanced) != presenceprovider)
                        {

                            IContactPresence messenger = new ContactCommunicatorPresence();
                            messenger.IsDefault = mReaderMessenger["IsDefault"] != DBNull.Value ? Convert.ToBoolean(mReaderMessenger["IsDefault"]) : false;
                            messenger.DisplayName = mReaderMessenger["DisplayName"] != DBNull.Value ? mReaderMessenger["DisplayName"].ToString() : null;
                            messenger.ContactType = (ContactType)Enum.ToObject(typeof(ContactType), Convert.ToInt32(mReader["ContactType"]));
                            messenger.Label = mReaderMessenger["Label"] != DBNull.Value ? Convert.ToString(mReaderMessenger["Label"]) : null;
                            messenger.PresenceProvider = (PresenceProvider)Enum.ToObject(typeof(PresenceProvider), presenceprovider);
                            messenger.LoginName = mReaderMessenger["LoginName"] != DBNull.Value ? Convert.ToString(mReaderMessenger["LoginName"]) : null;
                            contact.Messengers.Add(messenger);
                        }
                    }
                    mReaderMessenger.Close();
                    contact.GroupId = mReader["GroupId"] != DBNull.Value ? Convert.ToString(mReader["GroupId"]) : null;
                    // Presence subscription is reset to false for every contact loaded here.
                    contact.IsSubscribedForPresence = false;
                    

                    localContactList.Add(contact);
                    totalRecord++;
                    contact.Dispose();
                                       

                }

                watch.Stop();
                TimeSpan duration = watch.Elapsed;
                totalTime = duration.Milliseconds;

                // The logged query text shows parameter names, not the values bound to them.
                this.logger.InfoFormat("Query {0} execute in {1} MilliSecond with results {2}", exectedQuery, totalTime, totalRecord);

            }
            catch (Exception exp)
            {
                // The exception is only logged; the method still returns the contacts added before
                // the failure.
                this.logger.Error(exp);
                string error = exp.Message;

            }


            // The connection is closed and disposed on both the success path and the exception
            // path.
            if (sqliteConnection != null) { sqliteConnection.Close(); sqliteConnection.Dispose(); }


            return localContactList; 

        }


        /// <summary>
        /// This function executes any command(eg. Insert,Update,Delete) and returns its scalar result
        /// </summary>
        /// <param name="lobjSQLiteCommand">SQLite Command to execute</param>
        /// <returns>the scalar result of the command, or null on failure</returns>
        public object ExecuteCommand(SQLiteCommand lobjSQLiteCommand)
        {

            // Runs the command on the connection it already carries, so the caller must open that
            // connection beforehand and owns closing it.
            object scalar = null;
            SQLiteConnection sqliteConnection = lobjSQLiteCommand.Connection;
            try
            {
                lobjSQLiteCommand.Connection = sqliteConnection;                
                // Returns the first column of the first row. This is null when no row is produced,
                // for example for an UPDATE, and also null when an exception was logged.
                scalar = lobjSQLiteCommand.ExecuteScalar();

            }
            catch (Exception exp)
            {
                this.logger.Error(exp);
                string error = exp.Message;
            }
            return scalar;
        }

        /// <summary>
        /// Execute scalar
        /// </summary>
        /// <param name="sqlQuery">Query to execute</param>
        /// <returns>the scalar result of the query, or null on failure</returns>
        public object ExecuteScalar(string sqlQuery)
        {
            
            // Builds its connection from this.connnectionString, which is set in another part of
            // this class.
            SQLiteConnection sqliteConn = new SQLiteConnection(this.connnectionString);
            object scalar = null;

            try
            {
                // The second connection is built from the first through the copy constructor,
                // which takes the first one's connection string; only this copy is opened.
                var cx = new SQLiteConnection(sqliteConn);
                cx.Open();

                var mycommand = new SQLiteCommand(cx);
                mycommand.CommandText = sqlQuery;

                // sqlQuery runs as given, with no parameters, and the result is the first column
                // of the first row, or null.
                scalar = mycommand.ExecuteScalar();

            }
            catch (Exception exp)
            {
                this.logger.Error(exp);
                string error = exp.Message;
            }
            return scalar;
        }

        /// <summary>
        /// This function executes a reader which returns a collection of contacts
        /// </summary>
        /// <param name="sqlQuery">Query to execute</param>
        /// <param name="totalTime">parameter to get total time to execute the query.</param>
        /// <param name="sqliteConnection">To create the connection with the database</param>
        /// <param name="mycommand">To execute the query on database</param>
        /// <returns>collection of contacts</returns>
        public ThreadSafeObservableCollection<IContact> ExecuteReaderContact(string sqlQuery, out double totalTime, SQLiteConnection sqliteConnection, SQLiteCommand mycommand)
        {
            totalTime = double.MinValue;

            var watch = Stopwatch.StartNew();
            var contactList = new ThreadSafeObservableCollection<IContact>();
            contactList.Clear();

            int totalRecord = 0;

            try
            {
                // All the work runs only when the supplied connection is non-null and closed. An
                // already open connection skips the query and returns an empty list with totalTime
                // at double.MinValue, and the connection is still closed and disposed below.
                if (sqliteConnection != null && sqliteConnection.State == ConnectionState.Closed)
                {
                    sqliteConnection.Open();
                    // Replaces the command passed in with a new one on this connection, so nothing
                    // set on the argument is used and the caller's variable keeps its old command.
                    mycommand = new SQLiteCommand(sqliteConnection);
                    SQLiteDataReader mReader = null;

                    // sqlQuery runs without parameters. Its rows must carry the contact columns
                    // read below: UUID, Address, FirstName, ContactType, LastName, MiddleName,
                    // PictureURL, VoiceMailBox, VoiceMailNumber and GroupId.
                    mycommand.CommandText = sqlQuery;
                    mReader = mycommand.ExecuteReader();
                    if (mReader != null)
                    {
                        while (mReader.Read())
                        {
                            #region DefineVairable
                            mReader[0].ToString();
                            mReader[1].ToString();

                            #endregion

                            var contact = new Contact();

                            #region MICOLLABUCACONTACTS
                            contact.UUID = mReader["UUID"].ToString();
                            contact.Address = mReader["Address"] != DBNull.Value ? mReader["Address"].ToString() : null;                            
                            contact.FirstName = mReader["FirstName"] != DBNull.Value ? mReader["FirstName"].ToString() : null;
                            contact.ID = Convert.ToString(mReader["UUID"]);
                            contact.ContactType = (ContactType)Enum.ToObject(typeof(ContactType), Convert.ToInt32(mReader["ContactType"]));
                            contact.LastName = mReader["LastName"] != DBNull.Value ? Convert.ToString(mReader["LastName"]) : null;
                            contact.MiddleName = mReader["MiddleName"] != DBNull.Value ? Convert.ToString(mReader["MiddleName"]) : null;
                            contact.PictureURL = mReader["PictureURL"] != DBNull.Value ? Convert.ToString(mReader["PictureURL"]) : null;
                            contact.VoiceMailBox = mReader["VoiceMailBox"] != DBNull.Value ? Convert.ToString(mReader["VoiceMailBox"]) : null;
                            contact.VoiceMailNumber = mReader["VoiceMailNumber"] != DBNull.Value ? Convert.ToString(mReader["VoiceMailNumber"]) : null;
                            #endregion

                            #region MICOLLABUCAPHONE

                            // Child tables are read through GetTableData with this connection's
                            // ConnectionString, not with a separate database path.
                            SQLiteDataReader mReaderPhone = GetTableData(TableName.MICOLLABUCAPHONE, contact.UUID, sqliteConnection.ConnectionString);
                            while (mReaderPhone.Read())
                            {

                                var contcatPhone = new Phone();
                                contcatPhone.ContactType = (ContactType)Enum.ToObject(typeof(ContactType), Convert.ToInt32(mReader["ContactType"]));
                                contcatPhone.Number = mReaderPhone["PhoneNo"] != DBNull.Value ? mReaderPhone["PhoneNo"].ToString() : null;
                                contcatPhone.EhduNumber = mReaderPhone["EhduNumber"] != DBNull.Value ? mReaderPhone["EhduNumber"].ToString() : null;

                                contcatPhone.Label = mReaderPhone["PhoneName"] != DBNull.Value ? mReaderPhone["PhoneName"].ToString() : null;
                                if (mReaderPhone["DialType"] != DBNull.Value)
                                {
                                    contcatPhone.DialType = (DialType)Enum.ToObject(typeof(DialType), Convert.ToInt32(mReaderPhone["DialType"]));
                                }
                                contcatPhone.Detail = new PhoneDetail();
                                if (mReaderPhone["DeviceType"] != DBNull.Value)
                                {
                                    string deviceType = Convert.ToString(mReaderPhone["DeviceType"]);

                                    var lstDevice = deviceType.Split(Convert.ToChar(",")).ToList();
                                    contcatPhone.DeviceTypes.AddRange(lstDevice);
                                }
                                if (mReaderPhone["IsDefault"] != DBNull.Value)
                                {
                                    if (Convert.ToInt32(mReaderPhone["IsDefault"]) == 1)
                                    {
                                        contcatPhone.IsDefault = true;
                                    }
                                    else
                                    {
                                        contcatPhone.IsDefault = false;
                                    }
                                }
                                
                                contcatPhone.AccountCode = new AccountCode();
                                contcatPhone.AccountCode.Number = mReaderPhone["AccountCode"] != DBNull.Value ? Convert.ToString(mReaderPhone["AccountCode"]) : null;
                                                                
                                contact.Phones.Add(contcatPhone);

                            }
                            mReaderPhone.Close();

                            #endregion

                            #region MICOLLABUCAEMAIL

                            SQLiteDataReader mReaderEmail = GetTableData(TableName.MICOLLABUCAEMAIL, contact.UUID, sqliteConnection.ConnectionString);
                            while (mReaderEmail.Read())
                            {

                                IEmail email = new Email();
                                email.ID = mReaderEmail["EmailId"] != DBNull.Value ? Convert.ToInt32(mReaderEmail["EmailId"]) : 0;
                                email.EmailAddress = mReaderEmail["Address"] != DBNull.Value ? mReaderEmail["Address"].ToString() : null;
                                email.ContactType = (ContactType)Enum.ToObject(typeof(ContactType), Convert.ToInt32(mReader["ContactType"]));
                                email.Label = mReaderEmail["Label"] != DBNull.Value ? mReaderEmail["Label"].ToString() : null;
                                email.IsDefault = mReaderEmail["IsDefault"] != DBNull.Value ? Convert.ToBoolean(mReaderEmail["IsDefault"]) : false;
                                contact.Emails.Add(email);

                            }
                            mReaderEmail.Close();
                            #endregion

                            #region MICOLLABUCAMESSENGER
                            // Unlike the console search, this method adds no CommunicatorAdvanced
                            // presence from the contact row, and such messenger rows are skipped
                            // here too. Contacts loaded this way therefore have no
                            // CommunicatorAdvanced entry.
                            SQLiteDataReader mReaderMessenger = GetTableData(TableName.MICOLLABUCAMESSENGER, contact.UUID, sqliteConnection.ConnectionString);
                            while (mReaderMessenger.Read())
                            {
                                int presenceprovider = Convert.ToInt16(mReaderMessenger["PresenceProvider"]);

                                if (Convert.ToInt16(PresenceProvider.CommunicatorAdvanced) != presenceprovider)
                                {
                                    IContactPresence messenger = new ContactCommunicatorPresence();
                                    messenger.IsDefault = mReaderMessenger["IsDefault"] != DBNull.Value ? Convert.ToBoolean(mReaderMessenger["IsDefault"]) : false;
                                    messenger.DisplayName = mReaderMessenger["DisplayName"] != DBNull.Value ? mReaderMessenger["DisplayName"].ToString() : null;
                                    messenger.ContactType = (ContactType)Enum.ToObject(typeof(ContactType), Convert.ToInt32(mReader["ContactType"]));
                                    messenger.Label = mReaderMessenger["Label"] != DBNull.Value ? Convert.ToString(mReaderMessenger["Label"]) : null;
                                    messenger.PresenceProvider = (PresenceProvider)Enum.ToObject(typeof(PresenceProvider), presenceprovider);
                                    messenger.LoginName = mReaderMessenger["LoginName"] != DBNull.Value ? Convert.ToString(mReaderMessenger["LoginName"]) : null;
                                    contact.Messengers.Add(messenger);
                                }
                            }
                            mReaderMessenger.Close();

                            #endregion

                            #region MICOLLABUCACONTACTDETAILS

                            contact.GroupId = mReader["GroupId"] != DBNull.Value ? Convert.ToString(mReader["GroupId"]) : null;
                            contact.IsSubscribedForPresence = false; //IsSubscribedForPresence

                            #endregion


                            totalRecord++;
                            // GetGroupsByUUID fills in the contact's group data from the same
                            // database before the contact is added to the list.
                            GetGroupsByUUID(contact, sqliteConnection.ConnectionString);

                            contactList.Add(contact);
                            contact.Dispose();
                        }


                    }
                    // Timing is taken only when the query actually ran.
                    watch.Stop();
                    TimeSpan duration = watch.Elapsed;
                    totalTime = duration.Milliseconds;
                }
            }
            catch (Exception exp)
            {
                this.logger.Error(exp);
                string error = exp.Message;
            }


            // The caller's connection is closed and disposed here, so the caller cannot use it
            // again after this call.
            if (sqliteConnection != null) { sqliteConnection.Close(); sqliteConnection.Dispose(); }


            return contactList;
        }


    }
}
