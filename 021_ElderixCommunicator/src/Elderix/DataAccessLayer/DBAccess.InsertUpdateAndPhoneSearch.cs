/*
 * Stores and reads contact records in SQLite through the partial DBAccess class.
 * InsertContactInformation writes a contact's phone, e-mail and group rows, then the contact row,
 * all inside one transaction. UpdateContact replaces a contact by deleting its rows by UUID and
 * calling InsertContactInformation again. SearchContactByPhone picks contacts either by a digit
 * pattern on stored phone numbers or by word prefixes on a search attribute table. It then
 * rebuilds each contact by opening one reader per child table through the reader overload of
 * GetTableData, which ties each reader to its own connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using Elderix.Communicator.Models;
using System.Text.RegularExpressions;

namespace Elderix.DataAccessLayer
{
    using Phone = Elderix.Communicator.Models.Phone;
    public partial class DBAccess   
    {
        #region "Public Methods"  
           /// <summary>
        /// To Insert Contact Informatiion
        /// <see>Elderix.DataAccessLayer.DBAcess </see>
        /// </summary>
        /// <param name="Connectionstring"/>
        /// <param name="Contact"/>
        /// <param name="ContactTableName"/>
        public bool InsertContactInformation(string Connectionstring, IContact Contact, string ContactTableName)
        {
            // The command gets its connection only inside the Closed check below. A newly built
            // connection is always closed, so that branch always runs and the command is always
            // attached before use.
            SQLiteCommand SQLiteCmd = new SQLiteCommand();
            SQLiteConnection SQLiteConn = new SQLiteConnection(Connectionstring);
            string SQLiteCmdText = string.Empty;
            bool isInserted = false;
            try
            {
                if (SQLiteConn.State == ConnectionState.Closed)
                {
                    SQLiteConn.Open();
                    SQLiteCmd.Connection = SQLiteConn;
                }
                // All inserts share this transaction. If any statement throws, control leaves the
                // using block before Commit, and disposing the uncommitted transaction rolls back
                // every row written so far, so a contact is stored either completely or not at
                // all.
                using (SQLiteTransaction SQLiteTrans = SQLiteConn.BeginTransaction())
                {
                    foreach (var phone in Contact.Phones)
                    {
                        // Device types are stored as one comma-joined string: "Mobile" and "Desk"
                        // give "Mobile,Desk", while a null or empty list stores an empty string.
                        // SearchContactByPhone splits this string back on commas.
                        var deviceType = string.Empty;
                        if ((phone.DeviceTypes != null) && (phone.DeviceTypes.Count > 0))
                        {
                            var devicetypes = phone.DeviceTypes;
                            deviceType = string.Join(",", devicetypes);
                        }   
                        // The placeholders are unnamed ? marks, so values bind in the order the
                        // Add calls run, and that order must match the column list exactly. One
                        // command is reused for every statement, so Clear drops the previous row's
                        // values first.
                        SQLiteCmdText = "Insert into [" + TableName.MICOLLABUCAPHONE + "] (UUID,PhoneId,PhoneName, PhoneNo,EhduNumber,DeviceType,DialType,IsDefault,DialablePhoneNo,ContactType) values(?,?,?,?,?,?,?,?,?,?)";
                        SQLiteCmd.Parameters.Clear();
                        SQLiteCmd.CommandText = SQLiteCmdText;
                        SQLiteCmd.Parameters.Add(new SQLiteParameter("UUID", Contact.UUID ?? string.Empty));
                        SQLiteCmd.Parameters.Add(new SQLiteParameter("PhoneId", phone.ID));
                        SQLiteCmd.Parameters.Add(new SQLiteParameter("PhoneName", phone.Label ?? string.Empty));
                        SQLiteCmd.Parameters.Add(new SQLiteParameter("PhoneNo", phone.Number ?? string.Empty));
                        SQLiteCmd.Parameters.Add(new SQLiteParameter("EhduNumber", phone.EhduNumber ?? string.Empty));
                        SQLiteCmd.Parameters.Add(new SQLiteParameter("DeviceType", deviceType));
                        SQLiteCmd.Parameters.Add(new SQLiteParameter("DialType", Convert.ToInt32(phone.DialType)));
                        SQLiteCmd.Parameters.Add(new SQLiteParameter("IsDefault", phone.IsDefault ? 1 : 0));
                        // DialablePhoneNo receives the same value as PhoneNo, with the same
                        // empty-string substitution for null.
                        SQLiteCmd.Parameters.Add(new SQLiteParameter("DialablePhoneNo", phone.Number ?? string.Empty));
                        SQLiteCmd.Parameters.Add(new SQLiteParameter("ContactType", Convert.ToInt32(phone.ContactType)));
                        SQLiteCmd.ExecuteNonQuery();
                    }
                    foreach (var mail in Contact.Emails)
                    {
                        // Preferred is filled with the text name of the e-mail's ContactType,
                        // while the ContactType column gets its integer value.
                        SQLiteCmdText = "Insert into [" + TableName.MICOLLABUCAEMAIL + "] (UUID,EmailId, Address, Label,Preferred,ContactType) values  (?,?,?,?,?,?) ";
                        SQLiteCmd.Parameters.Clear();
                        SQLiteCmd.CommandText = SQLiteCmdText;
                        SQLiteCmd.Parameters.Add(new SQLiteParameter("UUID", Contact.UUID));
                        SQLiteCmd.Parameters.Add(new SQLiteParameter("EmailId", mail.ID));
                        SQLiteCmd.Parameters.Add(new SQLiteParameter("Address", mail.EmailAddress));
                        SQLiteCmd.Parameters.Add(new SQLiteParameter("Label", mail.Label));
                        SQLiteCmd.Parameters.Add(new SQLiteParameter("Preferred", mail.ContactType.ToString()));
                        SQLiteCmd.Parameters.Add(new SQLiteParameter("ContactType", Convert.ToInt32(mail.ContactType)));
                        SQLiteCmd.ExecuteNonQuery();
                    }
                    foreach (var contactGroup in Contact.Groups)
                    {
                        SQLiteCmdText = "Insert into [" + TableName.MICOLLABUCAGROUP + "](GroupID,UUID,GroupType, IsExpended,IsExpandedTearOffWindow, IsRecyclingGroup,GroupOrder,Name,ParentGroup) values(?,?,?,?,?,?,?,?,?) ";
                        SQLiteCmd.Parameters.Clear();
                        SQLiteCmd.CommandText = SQLiteCmdText;
                        // Each group row carries the contact's UUID, so one group ID can appear
                        // once per contact that belongs to it.
                        SQLiteCmd.Parameters.Add(new SQLiteParameter("GroupID", contactGroup.ID));
                        SQLiteCmd.Parameters.Add(new SQLiteParameter("UUID", Contact.UUID));
                        SQLiteCmd.Parameters.Add(new SQLiteParameter("GroupType", (int)contactGroup.GroupType));
                        SQLiteCmd.Parameters.Add(new SQLiteParameter("IsExpended", contactGroup.IsExpanded ? 1 : 0));
                        SQLiteCmd.Parameters.Add(new SQLiteParameter("IsExpandedTearOffWindow", contactGroup.IsExpandedTearOffWindow ? 1 : 0));
                        SQLiteCmd.Parameters.Add(new SQLiteParameter("IsRecyclingGroup", contactGroup.IsRecyclingGroup ? 1 : 0));
                        SQLiteCmd.Parameters.Add(new SQLiteParameter("GroupOrder", contactGroup.Order));
                        SQLiteCmd.Parameters.Add(new SQLiteParameter("Name", contactGroup.Name));
                        // parentGroups is state shared across calls, so it is emptied here and
                        // GetAllParentGroups fills it with this group's chain only. Its entries
                        // are then reversed and joined with "->", so entries X then Y become
                        // "Y->X".
                        parentGroups.Clear();
                        GetAllParentGroups(contactGroup);
                        string parentGroup = string.Join("->", parentGroups.ToArray().AsEnumerable().Reverse());
                        SQLiteCmd.Parameters.Add(new SQLiteParameter("ParentGroup", parentGroup));
                        SQLiteCmd.ExecuteNonQuery();
                    }
                    // The contact row goes in last, after its child rows, and only then is the
                    // transaction committed. This table name comes from the caller, while the
                    // child tables are fixed.
                    SQLiteCmdText = "Insert into [" + ContactTableName + "] (UUID,Address, CompanyName, ContactType, " +
                                                        "FirstName,PictureURL,VoiceMailBox ,VoiceMailNumber,MiddleName,LastName," +
                              "AddressDestination,AddressDestinationLogin,AddressDestinationId,PresenceType,PeeringType,GroupId)" +
                              "values  (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?) ";
                    SQLiteCmd.Parameters.Clear();
                    SQLiteCmd.CommandText = SQLiteCmdText;
                    SQLiteCmd.Parameters.Add(new SQLiteParameter("UUID", Contact.UUID));
                    SQLiteCmd.Parameters.Add(new SQLiteParameter("Address", Contact.Address));
                    SQLiteCmd.Parameters.Add(new SQLiteParameter("CompanyName", Contact.CompanyName));
                    SQLiteCmd.Parameters.Add(new SQLiteParameter("ContactType", (int)Contact.ContactType));
                    SQLiteCmd.Parameters.Add(new SQLiteParameter("FirstName", Contact.FirstName));
                    SQLiteCmd.Parameters.Add(new SQLiteParameter("PictureURL", Contact.PictureURL));
                    SQLiteCmd.Parameters.Add(new SQLiteParameter("VoiceMailBox", Contact.VoiceMailBox));
                    SQLiteCmd.Parameters.Add(new SQLiteParameter("VoiceMailNumber", Contact.VoiceMailNumber));
                    SQLiteCmd.Parameters.Add(new SQLiteParameter("MiddleName", Contact.MiddleName));
                    SQLiteCmd.Parameters.Add(new SQLiteParameter("LastName", Contact.LastName));
                    // Without presence information, the destination columns get empty strings and
                    // PresenceProvider.INVALID. This keeps the number of added values equal to the
                    // 16 placeholders.
                    if (Contact.CommunicatorPresence != null)
                    {
                        SQLiteCmd.Parameters.Add(new SQLiteParameter("AddressDestination",     Contact.CommunicatorPresence.DisplayName));
                        SQLiteCmd.Parameters.Add(new SQLiteParameter("AddressDestinationLogin",Contact.CommunicatorPresence.LoginName));
                        SQLiteCmd.Parameters.Add(new SQLiteParameter("AddressDestinationId",   Contact.CommunicatorPresence.ID));
                        SQLiteCmd.Parameters.Add(new SQLiteParameter("PresenceType", Convert.ToInt32(Contact.CommunicatorPresence.PresenceStatus)));
                    }
                    else
                    {
                        SQLiteCmd.Parameters.Add(new SQLiteParameter("AddressDestination", string.Empty));
                        SQLiteCmd.Parameters.Add(new SQLiteParameter("AddressDestinationLogin", string.Empty));
                        SQLiteCmd.Parameters.Add(new SQLiteParameter("AddressDestinationId", string.Empty));
                        SQLiteCmd.Parameters.Add(new SQLiteParameter("PresenceType", PresenceProvider.INVALID));
                    }
                    SQLiteCmd.Parameters.Add(new SQLiteParameter("PeeringType", Convert.ToInt32(Contact.PeeringType)));


                   // FAVORITE_GROUP contacts store the IDs of all their groups in GroupId as a
                   // comma list. Groups 3 and 7 build "3,7,", and the trailing comma is cut to
                   // give "3,7"; with no groups the value stays empty. Other contacts store their
                   // own GroupId.
                   if (Contact.ContactType == ContactType.FAVORITE_GROUP)
                        {
                            var groupIds = string.Empty;
                            foreach (var contactGroup in Contact.Groups)
                            {
                                groupIds = groupIds + contactGroup.ID + ",";
                            }
                            if (!string.IsNullOrEmpty(groupIds))
                            {
                                groupIds = groupIds.Substring(0, groupIds.Length - 1);
                            }
                            SQLiteCmd.Parameters.Add(new SQLiteParameter("GroupId", groupIds));
                        }
                        else
                        {
                            SQLiteCmd.Parameters.Add(new SQLiteParameter("GroupId", Contact.GroupId));
                        }
                
                    SQLiteCmd.ExecuteNonQuery();
                    SQLiteTrans.Commit();
                    // isInserted becomes true only after Commit succeeds. Any failure is logged by
                    // the catch, and the method then returns false.
                    isInserted = true;
                }
                SQLiteConn.Close();
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            finally
            {
                // Closing again after the Close in the try block is harmless; this call covers the
                // path where an exception skipped that one.
                SQLiteConn.Close();
                SQLiteConn = null;
                SQLiteCmd = null;
            }
            return isInserted;
        }
        /// <summary>
        /// To Retrive Data from DataBase
        /// <see>Elderix.DataAccessLayer.DBAcess </see>
        /// </summary>
        /// <param name="tableName"/>
        /// <param name="whereClause"/>
        /// <param name="timeTaken"/>
        public List<IContact> GetTableData(string tableName, string whereClause, out double timeTaken, int limitRecordToDisplay, string ConnectionString)
        {
            timeTaken = 0;
            List<IContact> ContactList = new List<IContact>();
            try
            {
                // whereClause is passed unchanged as the query text to
                // ExecuteReaderContactsWithOtherDetails, with an empty final argument. On an
                // exception the error is logged and the empty list is returned instead of
                // throwing.
                var query = whereClause;
                ContactList = this.ExecuteReaderContactsWithOtherDetails(query, out timeTaken, limitRecordToDisplay, ConnectionString, tableName, string.Empty);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            return ContactList;
     }


        public List<Elderix.Communicator.WebServices.UCSWebService.Contact> GetServerContactsData(string tableName, string whereClause, out double timeTaken, int limitRecordToDisplay, string ConnectionString) {
            timeTaken = 0;
             List<Elderix.Communicator.WebServices.UCSWebService.Contact> ContactList = new List<Elderix.Communicator.WebServices.UCSWebService.Contact>();
             try
             {
                 // Follows the same pattern as GetTableData but yields service Contact objects
                 // from ExecuteReaderServerContactsWithAllDetails. A failure is logged and gives
                 // an empty list.
                 var query = whereClause;
                 ContactList = this.ExecuteReaderServerContactsWithAllDetails(query, out timeTaken, limitRecordToDisplay, ConnectionString,tableName);
             }
             catch (Exception ex)
             {
                 logger.Error(ex);
             }
             return ContactList;
        }

    

        /// <summary>
        /// To Search Contacts by Phone Number or Name
        /// <see>Elderix.DataAccessLayer.DBAcess </see>
        /// </summary>
        /// <param name="query"/>
        /// <param name="tableName"/>
        /// <param name="DBPath"/>
        public List<IContact> SearchContactByPhone(string query, string tableName, string DBPath)
        {
            List<IContact> IContacts = new List<IContact>();
            string strSql = string.Empty;
            // 52 (50 plus 2) is the LIMIT in both query shapes. In the digit branch it caps
            // matching phone rows inside the subquery; in the word branch it caps the contacts
            // returned.
            int maxContactToQuery = 50;
            // Only digits, * and # match, and at least one character is required. So "*55#12"
            // takes the phone branch, while "ann lee" or an empty string takes the word branch.
            Regex regex = new Regex("^[\\d\\*#]+$", RegexOptions.Compiled);
            var searchTerms = new List<string>();

            if (regex.Match(query).Success) {
                // The digits are matched anywhere inside the stored phoneno, so "12" finds "0123".
                // Results are ordered by first name, then last name.
                strSql = "SELECT * FROM [" + tableName + "] WHERE uuid in (select uuid from [" + TableName.MICOLLABUCAPHONE + "] where phoneno like '%" + query + "%' Limit " + (maxContactToQuery + 2).ToString() + ") order by  firstName, lastName";
            }
            else {
                // Each non-blank word becomes one prefix condition, and the conditions are joined
                // by OR. "ann lee" gives "ATTRIBUTEVALUE LIKE ? OR ATTRIBUTEVALUE LIKE ?" with
                // terms "ann%" and "lee%". Blank pieces from repeated spaces are skipped.
                var splittedString = query.Split(' ');

                //refine query term
                if (splittedString.Length > 0) {
                    var strTmpSql = string.Empty;
                    for (int index = 0; index < splittedString.Length; index++) {
                        if (index == (splittedString.Length - 1)) {
                            if (!string.IsNullOrWhiteSpace(splittedString[index])) {
                                strTmpSql = strTmpSql + " ATTRIBUTEVALUE LIKE ?";
                                searchTerms.Add(splittedString[index] + "%");
                            }
                        }
                        else {
                            if (!string.IsNullOrWhiteSpace(splittedString[index])) {
                                strTmpSql = strTmpSql + " ATTRIBUTEVALUE LIKE ? OR";
                                searchTerms.Add(splittedString[index] + "%");
                            }
                        }
                    }
                    // A trailing blank word, as in "ann ", leaves " ATTRIBUTEVALUE LIKE ? OR".
                    // Substring(1, Length - 4) then drops the leading space and the final " OR".
                    if (strTmpSql.EndsWith(" OR"))
                        strTmpSql = strTmpSql.Substring(1, strTmpSql.Length - 4);
                    // A query with no non-blank word produces no condition, so the method returns
                    // the empty list without opening the database.
                    if (string.IsNullOrEmpty(strTmpSql))
                        return IContacts;

                    strSql = string.Format("SELECT * FROM [{0}] WHERE UUID IN(SELECT UUID FROM {1} WHERE {2}) ORDER BY FIRSTNAME,LASTNAME LIMIT {3}",
                                                 tableName, TableName.MICOLLABUCASEARCHATTRIBUTE, strTmpSql, (maxContactToQuery + 2).ToString());
                }

            }

            // There is no catch here: any database error reaches the caller after the finally
            // block has disposed the reader, command and connection.
            var connection = new SQLiteConnection(DBPath);
            SQLiteCommand command = null;
            SQLiteDataReader contactReader = null;
            try
            {
            if (connection.State == ConnectionState.Closed)
            { connection.Open(); }

            // The string passed to this constructor is only initial command text, and the next
            // line replaces it.
            command = new SQLiteCommand(DBPath);
            command.CommandText = strSql;
            command.Connection = connection;
            // The names Term0, Term1 and so on are not used by the SQL. The ? marks take the terms
            // in the order added, which is the order of the words. The phone branch adds no terms.
            for (int termIndex = 0; termIndex < searchTerms.Count; termIndex++)
            {
                command.Parameters.Add(new SQLiteParameter("Term" + termIndex, searchTerms[termIndex]));
            }
            contactReader = command.ExecuteReader();
            while (contactReader.Read())
            {
                // For each contact row, child rows are read through GetTableData's reader
                // overload, each on its own connection. The outer contactReader stays open on its
                // connection meanwhile.
                IContact c = new Contact();
                c.UUID = contactReader["UUID"].ToString();
                var contactPhoneReader = GetTableData(TableName.MICOLLABUCAPHONE, c.UUID, DBPath);
                while (contactPhoneReader.Read())
                {
                    Phone phone = new Phone();
                    // The phone's ContactType is taken from the contact row, not from the phone
                    // row.
                    phone.ContactType = (ContactType)Enum.ToObject(typeof(ContactType), Convert.ToInt32(contactReader["ContactType"]));
                    phone.Number = contactPhoneReader["PhoneNo"] != DBNull.Value ? contactPhoneReader["PhoneNo"].ToString() : String.Empty;
                    phone.EhduNumber = contactPhoneReader["EhduNumber"] != DBNull.Value ? contactPhoneReader["EhduNumber"].ToString() : String.Empty;
                    phone.Label = contactPhoneReader["PhoneName"] != DBNull.Value ? contactPhoneReader["PhoneName"].ToString() : null;
                    if (contactPhoneReader["DialType"] != DBNull.Value)
                    {
                        phone.DialType = (DialType)Enum.ToObject(typeof(DialType), Convert.ToInt32(contactPhoneReader["DialType"]));
                    }
                    phone.Detail = new PhoneDetail();
                    // Splits the comma-joined string written by InsertContactInformation back into
                    // separate device types.
                    if (contactPhoneReader["DeviceType"] != DBNull.Value)
                    {
                        var deviceType = Convert.ToString(contactPhoneReader["DeviceType"]);
                        var lstdeviceTypes = deviceType.Split(',').ToList();
                        phone.DeviceTypes.AddRange(lstdeviceTypes);
                    }
                    // A stored 1 means default and any other number means not. A NULL leaves the
                    // Phone's initial value untouched.
                    if (contactPhoneReader["IsDefault"] != DBNull.Value)
                    {
                        if (Convert.ToInt32(contactPhoneReader["IsDefault"]) == 1)
                        {
                            phone.IsDefault = true;
                        }
                        else
                        {
                            phone.IsDefault = false;
                        }
                    }
                    phone.AccountCode = new AccountCode();
                    phone.AccountCode.Number = contactPhoneReader["AccountCode"] != DBNull.Value ? Convert.ToString(contactPhoneReader["AccountCode"]) : null;
                    c.Phones.Add(phone);
                }
                // Disposing each child reader closes its connection before the next table is
                // queried.
                contactPhoneReader.Dispose();
                var contactEmailReader = GetTableData(TableName.MICOLLABUCAEMAIL, c.UUID, DBPath);
                while (contactEmailReader.Read())
                {
                    IEmail mail = new Email();
                    // E-mail fields fall back to 0, null or false when a column is NULL.
                    // ContactType again comes from the contact row.
                    mail.ID = contactEmailReader["EmailId"] != DBNull.Value ? Convert.ToInt32(contactEmailReader["EmailId"]) : 0;
                    mail.EmailAddress = contactEmailReader["Address"] != DBNull.Value ? contactEmailReader["Address"].ToString() : null;
                    mail.ContactType = (ContactType)Enum.ToObject(typeof(ContactType), Convert.ToInt32(contactReader["ContactType"]));
                    mail.Label = contactEmailReader["Label"] != DBNull.Value ? contactEmailReader["Label"].ToString() : null;
                    mail.IsDefault = contactEmailReader["IsDefault"] != DBNull.Value ? Convert.ToBoolean(contactEmailReader["IsDefault"]) : false;
                    c.Emails.Add(mail);
                }
                contactEmailReader.Dispose();


                // Scalar fields of the contact row map NULL to null, and the UUID is copied into
                // both UUID and ID.
                c.Address = contactReader["Address"] != DBNull.Value ? contactReader["Address"].ToString() : null;
                c.FirstName = contactReader["FirstName"] != DBNull.Value ? contactReader["FirstName"].ToString() : null;
                c.ID = Convert.ToString(contactReader["UUID"]);
                c.CompanyName = contactReader["CompanyName"] != DBNull.Value ? contactReader["CompanyName"].ToString() : null;
                c.ContactType = (ContactType)Enum.ToObject(typeof(ContactType), Convert.ToInt32(contactReader["ContactType"]));
                c.LastName = contactReader["LastName"] != DBNull.Value ? Convert.ToString(contactReader["LastName"]) : null;
                c.MiddleName = contactReader["MiddleName"] != DBNull.Value ? Convert.ToString(contactReader["MiddleName"]) : null;
                c.PictureURL = contactReader["PictureURL"] != DBNull.Value ? Convert.ToString(contactReader["PictureURL"]) : null;
                c.VoiceMailBox = contactReader["VoiceMailBox"] != DBNull.Value ? Convert.ToString(contactReader["VoiceMailBox"]) : null;
                c.VoiceMailNumber = contactReader["VoiceMailNumber"] != DBNull.Value ? Convert.ToString(contactReader["VoiceMailNumber"]) : null;
                c.ForeignKey = contactReader["ForeignKey"] != DBNull.Value ? Convert.ToString(contactReader["ForeignKey"]) : null;


                // The first messenger is always built from the contact row's destination columns
                // and marked COMMUNICATOR, even when those columns are NULL.
                var defaultMessenger = contactReader["AddressDestinationLogin"] != DBNull.Value ? contactReader["AddressDestinationLogin"].ToString() : null;
                var defaultMessengerDsiplayName = contactReader["AddressDestination"] != DBNull.Value ? Convert.ToString(contactReader["AddressDestination"]) : null;
                c.Messengers.Add(new ContactCommunicatorPresence(defaultMessenger, defaultMessengerDsiplayName, PresenceProvider.COMMUNICATOR));

                var contactMessengersReader = GetTableData(TableName.MICOLLABUCAMESSENGER, c.UUID, DBPath);
                while (contactMessengersReader.Read())
                {
                    #region Others other than Communicator
                    var presenceProviderType = Convert.ToInt16(contactMessengersReader["PresenceProvider"]);
                    // Messenger rows whose provider is COMMUNICATOR are skipped, because that
                    // provider is already represented by the entry built from the contact row.
                    if (Convert.ToInt16(PresenceProvider.COMMUNICATOR) != presenceProviderType)
                    {
                        ContactCommunicatorPresence lmessenger = new ContactCommunicatorPresence();
                        lmessenger.IsDefault = contactMessengersReader["IsDefault"] != DBNull.Value ? Convert.ToBoolean(contactMessengersReader["IsDefault"]) : false;
                        lmessenger.DisplayName = contactMessengersReader["DisplayName"] != DBNull.Value ? contactMessengersReader["DisplayName"].ToString() : null;
                        lmessenger.ContactType = (ContactType)Enum.ToObject(typeof(ContactType), Convert.ToInt32(contactReader["ContactType"]));
                        lmessenger.Label = contactMessengersReader["Label"] != DBNull.Value ? Convert.ToString(contactMessengersReader["Label"]) : null;
                        lmessenger.PresenceProvider = (PresenceProvider)Enum.ToObject(typeof(PresenceProvider), presenceProviderType);
                        lmessenger.LoginName = contactMessengersReader["LoginName"] != DBNull.Value ? Convert.ToString(contactMessengersReader["LoginName"]) : null;
                        c.Messengers.Add(lmessenger);
                    }
                    

                    #endregion
                }

                contactMessengersReader.Dispose();

                c.GroupId = contactReader["GroupId"] != DBNull.Value ? Convert.ToString(contactReader["GroupId"]) : null;

                // Presence subscription is set to false for every contact returned by this search.
                c.IsSubscribedForPresence = false;
                IContacts.Add(c);
                c.Dispose();
            }
            }
            finally
            {
                if (contactReader != null)
                    contactReader.Dispose();
                if (command != null)
                    command.Dispose();
                connection.Dispose();
            }
            return IContacts;
        }

        /// <summary>
        /// To Check Wheter the DataBase has Data or Not
        /// <see>Elderix.DataAccessLayer.DBAcess </see>
        /// </summary>
        /// <param name="DBPath"/>
        /// <param name="tableName"/>
        public bool IsDataPopulated(string DBPath, string tableName)
        {
            bool hasRows = false; 
            // Returns true only when count(*) is above zero. A failed query is logged and also
            // gives false, so false does not distinguish an empty table from an error.
            string SqlString = "Select count(*) from [" + tableName + "]";
            SQLiteConnection SqliteConn = new SQLiteConnection(DBPath);
            try
            {
               
                // As in SearchContactByPhone, DBPath is only the initial command text here, and it
                // is replaced before ExecuteScalar runs.
                SQLiteCommand cmd = new SQLiteCommand(DBPath);
                cmd.Connection = SqliteConn;   
                SqliteConn.Open();
                cmd.CommandText = SqlString; 
                int count = Convert.ToInt32(cmd.ExecuteScalar());
                if (count > 0)
                    hasRows = true;
                else
                    hasRows = false; 
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            finally
            {
                SqliteConn.Close();
                SqliteConn = null;
            }
            return hasRows;
        }

        #region "Update"
        
        /// <summary>
        /// To Update Contact 
        /// <see>Elderix.DataAccessLayer.DBAcess </see>
        /// </summary>
        /// <param name="lobjContact"/>
        /// <param name="Connectionstring"/>
        /// <param name="tableName"/>
        public bool UpdateContact(IContact lobjContact, string Connectionstring, string tableName)
        {
            // Deletes the contact row and its phone, e-mail and group rows by UUID and then inserts
            // the contact again on a separate connection, so the two steps are not one transaction.
            // The return value reports only the delete: a contact that was not stored yet gives false
            // but is still inserted.
            bool deleted = false;
            SQLiteConnection SqliteConn = new SQLiteConnection(Connectionstring);
            try
            {
                SQLiteCommand cmd = new SQLiteCommand(SqliteConn);
                SqliteConn.Open();  
                // The table name is supplied by the caller, while the UUID is bound as a
                // parameter. count is the number of contact rows removed.
                cmd.CommandText = "delete from [" + tableName + "] where UUID = ?";
                cmd.Parameters.Add(new SQLiteParameter("UUID", lobjContact.UUID));
                int count = cmd.ExecuteNonQuery();
                // The same command, still holding the UUID parameter, is handed to DeleteChildRows
                // together with the three child table names.
                DeleteChildRows(cmd, lobjContact.UUID, TableName.MICOLLABUCAPHONE, TableName.MICOLLABUCAEMAIL, TableName.MICOLLABUCAGROUP);
                if (count > 0)
                    deleted = true;
                else
                    deleted = false;

                  // This runs only if the deletes did not throw, and its result is not used. It
                  // opens a second connection while this one is still open.
                  InsertContactInformation(Connectionstring, lobjContact, tableName);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            finally
            {
                SqliteConn.Close();
                SqliteConn = null;
            }
            return deleted;
        }
        
        #endregion

        /// <summary>
        /// To Obtain the Data from DataBase
        /// <see>Elderix.DataAccessLayer.DBAcess </see>
        /// </summary>
        /// <param name="tableName"/>
        /// <param name="whereClause"/>
        /// <param name="DBPath"/>
        public SQLiteDataReader GetTableData(string tableName, string whereClause, string DBPath)
        {
            SQLiteConnection SqliteConn = null;
            SQLiteDataReader reader = null;
            SqliteConn = new SQLiteConnection(DBPath);
            // Selects every row of tableName whose UUID equals whereClause. The value is bound as
            // a parameter, whatever the parameter's name suggests.
            string sqlString = string.Format("SELECT * FROM [{0}] WHERE UUID=? ", tableName);
            // Open sits outside the try block, so a failure to open throws to the caller instead
            // of being logged.
            if (SqliteConn.State == ConnectionState.Closed)
            {
                SqliteConn.Open();
            }
            SQLiteCommand cmd = new SQLiteCommand(SqliteConn);
            try
            {
                cmd.CommandText = sqlString;
                cmd.Parameters.Add(new SQLiteParameter("UUID", whereClause));
                // CommandBehavior.CloseConnection closes the connection when the reader is closed
                // or disposed, so the caller owns both and must dispose the reader. If the query
                // throws, the error is logged and null is returned.
                reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            return reader;
        }
        #endregion
    }
   
}
