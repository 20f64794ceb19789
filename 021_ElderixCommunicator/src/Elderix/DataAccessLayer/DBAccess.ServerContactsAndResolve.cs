/*
 * Copies corporate contacts received from the UCS web service into the local SQLite store, and
 * reads them back for lookup. InsertServerContactsInformation writes each contact's phones,
 * emails, group, messenger logins, main row and searchable name attributes inside one transaction.
 * It tolerates scattered per-contact failures but abandons the whole import when too many fail.
 * ResolveContact is a logging wrapper around ExecuteReaderContactsWithBasicDetails, which selects
 * contact rows by a single filter and then loads each contact's phones with a second query. Both
 * sides rely on the same column formats: the comma-joined DeviceType, the 1/0 IsDefault flag and
 * the lowercased LoginName written on insert are what the reader parses and matches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using Common.Logging;
using GalaSoft.MvvmLight.Messaging;
using Elderix.Communicator;
using Elderix.Communicator.Helpers;
using Elderix.Communicator.Messaging;
using Elderix.Communicator.Models;
using SyriFen.Library;
using UCS = Elderix.Communicator.WebServices.UCSWebService;

namespace Elderix.DataAccessLayer
{
    using Phone = Elderix.Communicator.Models.Phone;
    public partial class DBAccess
    {
        /// <summary>
        /// Insert the Contacts information into the Database from the Server.
        /// </summary>
        /// <param name="Contacts">IList of Contacts</param>
        /// <param name="ConnectionString">Connection String</param>
        /// <param name="ContactTableName">Name of the contacts table</param>
        /// <returns>Flag to indicate if the operation is successfull or not</returns>
        public bool InsertServerContactsInformation(IList<UCS.Contact> Contacts, string ConnectionString, string ContactTableName)
        {
            // One command object is reused for every statement in the import, so each statement
            // clears its parameters before adding its own.
            var SqlCmd = new SQLiteCommand();
            // A fresh connection per call, closed again in the finally block whatever the outcome.
            var Conn = new SQLiteConnection(ConnectionString);
            var SqlStatement = string.Empty;
            SQLiteTransaction transaction = null;
            var Result = false;
            var Count = 0;
            var ErrorcontactsCount = 0;
            string statusMsg;
            // Used only to format the progress text sent every 500 contacts.
            ILocalizedStringHelper localizedStringHelper = new LocalizedStringHelper();

            try
            {
                // A newly created connection is always closed, so this branch always runs. The
                // command only gets its connection here.
                if (Conn.State == ConnectionState.Closed)
                {
                    Conn.Open();
                    SqlCmd.Connection = Conn;
                }

                // Do the Insert in the Transaction 
                using (transaction = Conn.BeginTransaction())
                {
                    // Every insert for every contact runs in one transaction that is committed
                    // only after the loop. If an exception escapes the loop, the transaction is
                    // disposed without Commit and all contacts inserted so far are rolled back.
                    foreach (UCS.Contact man in Contacts)
                    {
                        // Per-contact guard: a failure is logged and counted without ending the
                        // import. Rows already written for that contact before the failing
                        // statement stay in the transaction and are committed with the rest.
                        try
                        {
                            // Only the first phone in the list is flagged as default. For phones
                            // [A, B, C], A gets true and B and C get false, because
                            // IsDefaultPhonePresent is set after the first pass.
                            bool IsDefaultPhone = false;
                            bool IsDefaultPhonePresent = false;
                            // A null phones list throws here, and the whole contact is counted as
                            // a failure in the catch below.
                            foreach (UCS.Phone phone in man.phones)
                            {
                                IsDefaultPhone = false;
                                if (!IsDefaultPhonePresent)
                                {
                                    IsDefaultPhone = true;
                                }
                                IsDefaultPhonePresent = true;

                                // Insert in micollabucaphone
                                SqlStatement =
                                    "Insert into [" + TableName.MICOLLABUCAPHONE +
                                    "] (UUID,PhoneId,PhoneName,PhoneNo,EhduNumber,DeviceType,DialType,IsDefault,AccountCode,DialablePhoneNo,ContactType)" +
                                    "values  (?,?,?,?,?,?,?,?,?,?,?) ";
                                // The ? placeholders are bound in the order parameters are added,
                                // so each Add sequence must follow its column list exactly.
                                SqlCmd.CommandText = SqlStatement;
                                SqlCmd.Parameters.Clear();
                                SqlCmd.Parameters.Add(new SQLiteParameter("UUID", man.id));
                                // PhoneId holds the same value as PhoneNo, the phone number as
                                // received.
                                SqlCmd.Parameters.Add(new SQLiteParameter("PhoneId", phone.number));
                                SqlCmd.Parameters.Add(new SQLiteParameter("PhoneName", phone.name));
                                SqlCmd.Parameters.Add(new SQLiteParameter("PhoneNo", phone.number));
                                SqlCmd.Parameters.Add(new SQLiteParameter("EhduNumber", phone.ehduNum));
                                // Device types are stored as one comma-joined string, so
                                // ["Desk","Mobile"] becomes "Desk,Mobile". The reader below splits
                                // this on commas to rebuild the list.
                                if (phone.deviceTypes != null && phone.deviceTypes.Count > 0)
                                {
                                    var devicesJoin = string.Join(",", phone.deviceTypes);
                                    SqlCmd.Parameters.Add(new SQLiteParameter("DeviceType", devicesJoin));
                                }
                                else
                                {
                                    // this parameter is required
                                    SqlCmd.Parameters.Add(new SQLiteParameter("DeviceType", string.Empty));
                                }

                                // The dial type is stored as its integer value, and the reader
                                // turns it back with Enum.ToObject.
                                SqlCmd.Parameters.Add(new SQLiteParameter("DialType", Convert.ToInt32(phone.dialType)));
                                SqlCmd.Parameters.Add(new SQLiteParameter("IsDefault", IsDefaultPhone));
                                SqlCmd.Parameters.Add(new SQLiteParameter("AccountCode", string.Empty));
                                // DialablePhoneNo keeps the output of ExtractDigit on the number.
                                // The phone search in ExecuteReaderContactsWithBasicDetails
                                // matches against PhoneNo, not this column.
                                SqlCmd.Parameters.Add(new SQLiteParameter("DialablePhoneNo", phone.number.ExtractDigit()));
                                SqlCmd.Parameters.Add(new SQLiteParameter("ContactType", Convert.ToInt32(man.contactType)));

                                SqlCmd.ExecuteNonQuery();
                            }
                            // One email row per address, keyed by the contact id. A null emails
                            // list throws and fails the contact.
                            foreach (EmailDestination email in man.emails)
                            {
                                // Insert in micollabucaemail
                                SqlStatement =
                                    "Insert into [" + TableName.MICOLLABUCAEMAIL +
                                    "] (UUID,EmailId, Address, Label,Preferred,isDefault) values  (?,?,?,?,?,?) ";
                                SqlCmd.Parameters.Clear();
                                SqlCmd.CommandText = SqlStatement;
                                SqlCmd.Parameters.Add(new SQLiteParameter("UUID", man.id));
                                SqlCmd.Parameters.Add(new SQLiteParameter("EmailId", email.ID));
                                SqlCmd.Parameters.Add(new SQLiteParameter("Address", email.Address));
                                SqlCmd.Parameters.Add(new SQLiteParameter("Label", email.Name));
                                SqlCmd.Parameters.Add(new SQLiteParameter("Preferred",
                                                                          ContactType.MessengerContact.ToString()));
                                SqlCmd.Parameters.Add(new SQLiteParameter("IsDefault", email.Preferred));
                                SqlCmd.ExecuteNonQuery();
                            }

                            // Insert in micollabucagroup
                            SqlStatement =
                                "Insert into [" + TableName.MICOLLABUCAGROUP +
                                "](GroupID,UUID,GroupType,IsExpended,IsExpandedTearOffWindow,IsRecyclingGroup,GroupOrder,Name,ParentGroup)" +
                                "values(?,?,?,?,?,?,?,?,?) ";
                            // Exactly one group row is written per contact. man.group fills the
                            // group id, the name and the parent group.
                            SqlCmd.Parameters.Clear();
                            SqlCmd.CommandText = SqlStatement;
                            SqlCmd.Parameters.Add(new SQLiteParameter("GroupID", man.group));
                            SqlCmd.Parameters.Add(new SQLiteParameter("UUID", man.id));
                            SqlCmd.Parameters.Add(new SQLiteParameter("GroupType", GroupType.Corporate));
                            SqlCmd.Parameters.Add(new SQLiteParameter("IsExpended", 1));
                            SqlCmd.Parameters.Add(new SQLiteParameter("IsExpandedTearOffWindow", 1));
                            SqlCmd.Parameters.Add(new SQLiteParameter("IsRecyclingGroup", DbType.AnsiString));
                            SqlCmd.Parameters.Add(new SQLiteParameter("GroupOrder", 1));
                            SqlCmd.Parameters.Add(new SQLiteParameter("Name", man.group));
                            SqlCmd.Parameters.Add(new SQLiteParameter("ParentGroup", man.group));
                            SqlCmd.ExecuteNonQuery();

                            // Insert MicollabUCAMessenger
                            foreach (IMAddressDestination presence in man.presences)
                            {
                                // Null entries are skipped, so messenger rows exist only for real
                                // presences. A null presences list still throws at the foreach and
                                // fails the contact.
                                if (presence != null)
                                {
                                    var contactModel = new Contact();
                                    // Built from the login only so that its PresenceProvider can
                                    // be stored as a short and checked for a default below.
                                    var contactPresenceModel = new ContactCommunicatorPresence(presence.Login);

                                    // marks the default messenger
                                    var isDefaultMessenger = contactModel.GetDefaultMessenger(contactPresenceModel.PresenceProvider) == null;
                                    // IsDefault is written as 1 when GetDefaultMessenger on a
                                    // newly created Contact returns null for this presence's
                                    // provider, otherwise 0.
                                    SqlStatement =
                                        "Insert into [" + TableName.MICOLLABUCAMESSENGER +
                                        "] ([UUID],[LoginName],[DisplayName],[PresenceProvider],[PresenceStatus] ,[ContactType] ,[IsDefault]) values  (?,?,?,?,?,?,?)";

                                    SqlCmd.Parameters.Clear();
                                    SqlCmd.CommandText = SqlStatement;
                                    SqlCmd.Parameters.Add(new SQLiteParameter("UUID", man.id));
                                    // Logins are stored in lower case. The loginName search below
                                    // compares with = against the value exactly as passed.
                                    SqlCmd.Parameters.Add(new SQLiteParameter("LoginName", presence.Login.ToLower()));
                                    SqlCmd.Parameters.Add(new SQLiteParameter("DisplayName", presence.Name));
                                    SqlCmd.Parameters.Add(new SQLiteParameter("PresenceProvider", Convert.ToInt16(contactPresenceModel.PresenceProvider)));
                                    SqlCmd.Parameters.Add(new SQLiteParameter("PresenceStatus", Convert.ToInt16(PresenceState.Unknown)));
                                    SqlCmd.Parameters.Add(new SQLiteParameter("ContactType", Convert.ToInt16(ContactType.MessengerContact)));
                                    SqlCmd.Parameters.Add(new SQLiteParameter("IsDefault", isDefaultMessenger ? 1 : 0));
                                    SqlCmd.ExecuteNonQuery();
                                }
                            }

                            // Insert in micollabucacontact
                            SqlStatement =
                                "Insert into [" + ContactTableName + "] (UUID,Address, CompanyName, ContactType, " +
                                @"
                                                    FirstName,PictureURL,VoiceMailBox ,VoiceMailNumber,MiddleName,LastName,
                                          AddressDestination,AddressDestinationLogin,AddressDestinationId,PresenceType,PeeringType,GroupId)
                                          values  (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?) ";
                            // Sixteen columns and sixteen parameters, added below in the same
                            // order as the column list.
                            SqlCmd.Parameters.Clear();
                            SqlCmd.CommandText = SqlStatement;

                            //All the Mandatory Data has to be passed check in MASDuringInAppUpgrade           

                            SqlCmd.Parameters.Add(new SQLiteParameter("UUID", man.id));
                            SqlCmd.Parameters.Add(new SQLiteParameter("Address", man.address));
                            SqlCmd.Parameters.Add(new SQLiteParameter("CompanyName", man.companyName));
                            // Stored as the enum's integer. The reader converts this column with
                            // Convert.ToInt32, so it must not end up NULL.
                            SqlCmd.Parameters.Add(new SQLiteParameter("ContactType", (int)man.contactType));
                            SqlCmd.Parameters.Add(new SQLiteParameter("FirstName", man.firstName));
                            SqlCmd.Parameters.Add(new SQLiteParameter("PictureURL", man.pictureUrl));
                            SqlCmd.Parameters.Add(new SQLiteParameter("VoiceMailBox", man.voicemailBox));
                            SqlCmd.Parameters.Add(new SQLiteParameter("VoiceMailNumber", man.voicemailNumber));
                            SqlCmd.Parameters.Add(new SQLiteParameter("MiddleName", man.middleName));
                            SqlCmd.Parameters.Add(new SQLiteParameter("LastName", man.lastName));
                            // Only the first presence fills the contact row. An empty list leaves
                            // these columns empty, while a null first entry fails on .Name and
                            // counts the contact as a failure.
                            if (man.presences != null && man.presences.Any())
                            {
                                SqlCmd.Parameters.Add(new SQLiteParameter("AddressDestination", man.presences[0].Name));
                                SqlCmd.Parameters.Add(new SQLiteParameter("AddressDestinationLogin",
                                                                          man.presences[0].Login));
                                SqlCmd.Parameters.Add(new SQLiteParameter("AddressDestinationId",
                                                                          man.presences[0].ID));
                                SqlCmd.Parameters.Add(new SQLiteParameter("PresenceType", PresenceState.Unknown));
                            }
                            else
                            {
                                SqlCmd.Parameters.Add(new SQLiteParameter("AddressDestination", string.Empty));
                                SqlCmd.Parameters.Add(new SQLiteParameter("AddressDestinationLogin", string.Empty));
                                SqlCmd.Parameters.Add(new SQLiteParameter("AddressDestinationId", string.Empty));
                                SqlCmd.Parameters.Add(new SQLiteParameter("PresenceType", PresenceProvider.Unknown));
                            }
                            // The peering type is stored as its integer value.
                            SqlCmd.Parameters.Add(new SQLiteParameter("PeeringType", Convert.ToInt32(man.contactPeeringType)));
                            SqlCmd.Parameters.Add(new SQLiteParameter("GroupId", man.group));
                            SqlCmd.ExecuteNonQuery();

                            // Insert MicollabUCASearchAttribute

                            SqlStatement = "Insert into [" + TableName.MICOLLABUCASEARCHATTRIBUTE +
                                           @"]
                                        (UUID,AttributeName, AttributeValue) values  (?,?,?) ";
                            // Each non-empty name or company gets its own attribute row under a
                            // fixed name. Empty or null values produce no row.
                            if (!string.IsNullOrEmpty(man.firstName))
                            {
                                //this batch creates elements of MICOLLABUCASEARCHATTRIBUTE
                                SqlCmd.Parameters.Clear();
                                SqlCmd.CommandText = SqlStatement;
                                SqlCmd.Parameters.Add(new SQLiteParameter("UUID", man.id));
                                SqlCmd.Parameters.Add(new SQLiteParameter("AttributeName", "FirstName"));
                                SqlCmd.Parameters.Add(new SQLiteParameter("AttributeValue", man.firstName));
                                SqlCmd.ExecuteNonQuery();
                            }

                            if (!string.IsNullOrEmpty(man.middleName))
                            {
                                //this batch creates elements of MICOLLABUCASEARCHATTRIBUTE
                                SqlCmd.Parameters.Clear();
                                SqlCmd.CommandText = SqlStatement;

                                SqlCmd.Parameters.Add(new SQLiteParameter("UUID", man.id));
                                SqlCmd.Parameters.Add(new SQLiteParameter("AttributeName", "MiddleName"));
                                SqlCmd.Parameters.Add(new SQLiteParameter("AttributeValue", man.middleName));
                                SqlCmd.ExecuteNonQuery();
                            }

                            if (!string.IsNullOrEmpty(man.lastName))
                            {
                                //this batch creates elements of MICOLLABUCASEARCHATTRIBUTE
                                SqlCmd.Parameters.Clear();
                                SqlCmd.CommandText = SqlStatement;
                                SqlCmd.Parameters.Add(new SQLiteParameter("UUID", man.id));
                                SqlCmd.Parameters.Add(new SQLiteParameter("AttributeName", "LastName"));
                                SqlCmd.Parameters.Add(new SQLiteParameter("AttributeValue", man.lastName));
                                SqlCmd.ExecuteNonQuery();
                            }

                            if (!string.IsNullOrEmpty(man.companyName))
                            {
                                //this batch creates elements of MICOLLABUCASEARCHATTRIBUTE
                                SqlCmd.Parameters.Clear();
                                SqlCmd.CommandText = SqlStatement;
                                SqlCmd.Parameters.Add(new SQLiteParameter("UUID", man.id));
                                SqlCmd.Parameters.Add(new SQLiteParameter("AttributeName", "CompanyName"));
                                SqlCmd.Parameters.Add(new SQLiteParameter("AttributeValue", man.companyName));
                                SqlCmd.ExecuteNonQuery();
                            }
                            
                            // Extra server attributes go into the same search table as the four
                            // fixed ones.
                            if (man.accountAdditionalInfoList != null && man.accountAdditionalInfoList.Count > 0)
                            {
                                foreach (var accountAdditionalInfo in man.accountAdditionalInfoList)
                                {
                                    // Any attribute whose name contains one of the four fixed
                                    // names as a case-sensitive substring is skipped, so
                                    // "FirstNamePhonetic" is dropped too. A null AttributeName
                                    // throws and fails the contact.
                                    if (!accountAdditionalInfo.AttributeName.Contains("FirstName") &&
                                        !accountAdditionalInfo.AttributeName.Contains("LastName") &&
                                        !accountAdditionalInfo.AttributeName.Contains("MiddleName") &&
                                        !accountAdditionalInfo.AttributeName.Contains("CompanyName"))
                                    {
                                        // Attributes with empty values are not stored.
                                        if (!string.IsNullOrEmpty(accountAdditionalInfo.AttributeValue))
                                        {
                                            SqlCmd.Parameters.Clear();
                                            SqlCmd.CommandText = SqlStatement;
                                            SqlCmd.Parameters.Add(new SQLiteParameter("UUID", man.id));
                                            SqlCmd.Parameters.Add(new SQLiteParameter("AttributeName", accountAdditionalInfo.AttributeName));
                                            SqlCmd.Parameters.Add(new SQLiteParameter("AttributeValue", accountAdditionalInfo.AttributeValue));
                                            SqlCmd.ExecuteNonQuery();
                                        }
                                    }
                                }
                            }

                            // Count grows for failed contacts as well, so it is the position in
                            // the input list, not the number stored.
                            Count = Count + 1;

                            // Checked only on the success path. If the 500th contact fails, no
                            // message is sent for that step. The text receives e.g. "1000" and
                            // "2500" as its two arguments.
                            if (Count % 500 == 0) //Send Progress Notification on every 500 contacts
                            {
                                statusMsg = string.Format(localizedStringHelper.Get("ProgessingContacts"),
                                                                 Convert.ToString(Count), Convert.ToString(Contacts.Count));
                                Messenger.Default.Send(new CorporateContactsSyncStatusChangeMessage(statusMsg));
                            }
                        }
                        catch (Exception ex)
                        {
                            // The contact id and names are logged so the rejected entry can be
                            // found in the source data.
                            this.logger.Error("Error while inserting contact --> " + man.id + "--" + man.firstName + "--" + man.lastName, ex);

                            Count = Count + 1;
                            ErrorcontactsCount = ErrorcontactsCount + 1;

                            // The thresholds are checked only when the contact at position 20, 200
                            // or 2000 is itself the one failing. Rethrowing leaves the transaction
                            // block, which rolls back the whole import.
                            switch (Count)
                            {
                                // Aborts only if all of the first 20 failed. If contact 1
                                // succeeded and 2 to 20 failed, the counts are 20 and 19 and the
                                // import goes on.
                                case 20:
                                    {
                                        if (Count == ErrorcontactsCount)
                                        {
                                            //First 20 contacts are unable to insert
                                            //Throwing exception showing database is not initialized properly
                                            throw ex;
                                        }
                                        break;
                                    }

                                case 200:
                                case 2000:
                                    {
                                        // Integer percentage of failures so far. At position 200
                                        // with 45 errors, 4500/200 = 22 and the import aborts.
                                        // With 40 errors it is exactly 20, which is not above 20,
                                        // so the import continues.
                                        var percentage = (ErrorcontactsCount * 100) / Count;
                                        if (percentage > 20)
                                        {
                                            //20% of first 200 contacts are unable to insert or 
                                            // 20% of first 2000 contacts are unable to insert
                                            // Throwing exception showing database is not initialized properly
                                            throw ex;
                                        }
                                        break;
                                    }
                            }

                            // Moves on to the next contact after a tolerated failure.
                            continue;
                        }
                    }

                    // Reached only when no threshold was crossed. This commits every successful
                    // contact and any partial rows of failed ones.
                    transaction.Commit();
                    Result = true;

                }
                Conn.Close();

            }
            catch (Exception exception)
            {
                // Any escaped exception, including a threshold abort, leaves Result false.
                logger.Error(exception);
            }
            finally
            {
                // Runs on every path. After a commit the connection was already closed above, so
                // this is a second Close.
                Conn.Close();

                Conn = null;
                SqlCmd = null;
            }
            // True only when the commit succeeded.
            return Result;
        }

        /// <summary>
        /// Returns the contacts found by ExecuteReaderContactsWithBasicDetails. Any exception that
        /// method lets through, such as failing to open the connection, is logged here and an empty
        /// list is returned. Because timeTaken is passed by reference, it then holds
        /// double.MinValue as assigned inside that method.
        /// </summary>
        public List<IContact> ResolveContact(string tableName, string ConnectionString, out double timeTaken,
                                             int limitRecordToDisplay,
                                             string UUID, string PhoneNumber = null, string FirstName = null, string LastName = null, string CompanyName = null, string loginName = null)
        {
            // The out parameter must be assigned before the call, but the callee overwrites it at
            // once.
            timeTaken = default(double);
            var contactList = new List<IContact>();

            try
            {
                contactList = ExecuteReaderContactsWithBasicDetails(tableName, ConnectionString, out timeTaken,
                                                                    limitRecordToDisplay, UUID, PhoneNumber, FirstName, LastName, CompanyName, loginName);
            }
            catch (Exception ex)
            {
                // The returned list stays empty when the call throws.
                logger.Error(ex);
            }
            return contactList;
        }

        /// <summary>
        /// Runs one filtered select on the contacts table, where the first non-empty filter wins
        /// and the others are ignored. For each row found it builds a Contact, attaches its phones
        /// from a second query and its extra attributes, and reports the elapsed time through
        /// totalTime.
        /// </summary>
        public List<IContact> ExecuteReaderContactsWithBasicDetails(string tableName, string ConnectionString,
                                                                    out double totalTime, int limitRecordToDisplay,
                                                                    string UUID, string PhoneNumber = null,
                                                                    string FirstName = null, string LastName = null,
                                                                    string CompanyName = null, string loginName = null)
        {
            // double.MinValue marks a read that did not finish. It is replaced only once every row
            // has been read.
            totalTime = double.MinValue;

            var stopWatchObj = Stopwatch.StartNew();

            var lstIContacts = new List<IContact>();
            lstIContacts.Clear();

            SQLiteConnection SqlConn = null;

            SqlConn = new SQLiteConnection(ConnectionString);
            int recordsRetrievedCount = 0;

            // Opening happens outside the try, so a failure here propagates to the caller rather
            // than being logged by the catch below.
            if (SqlConn != null && SqlConn.State == ConnectionState.Closed)
            {
                SqlConn.Open();
            }

            // One command serves whichever single branch runs, so only one parameter is ever added
            // to it.
            var sqlcmd = new SQLiteCommand(SqlConn);
            string SqlQueryStmt = string.Empty;

            try
            {
                // Assigns the passed name to the shared TableName.MICOLLABUCACONTACTS, which keeps
                // this value after the method returns for any other code that reads it.
                TableName.MICOLLABUCACONTACTS = tableName;
                SQLiteDataReader dr = null;

                // Filter priority is UUID, then PhoneNumber, FirstName, LastName, CompanyName,
                // loginName. With UUID "42" and FirstName "Ann", only the UUID query runs.
                if (!string.IsNullOrEmpty(UUID))
                {
                    // The limit is appended as text. In SQLite, LIMIT 0 returns no rows and a
                    // negative limit returns all matching rows.
                    SqlQueryStmt = "Select * from [" + TableName.MICOLLABUCACONTACTS + "]" +
                                   " Where UUID = ?" + " Limit " + limitRecordToDisplay;
                    sqlcmd.CommandText = SqlQueryStmt;
                    sqlcmd.Parameters.Add(new SQLiteParameter("UUID", UUID));
                    dr = sqlcmd.ExecuteReader();
                }
                else if (!string.IsNullOrEmpty(PhoneNumber))
                {
                    // The phone match is a substring LIKE on the stored PhoneNo. "555" finds "+1
                    // 555 0100", but "5550100" does not find "555-0100".
                    SqlQueryStmt = "Select * from [" + TableName.MICOLLABUCACONTACTS + "]" + //contactstable
                                   " Where UUID in (Select UUID from  [" + TableName.MICOLLABUCAPHONE + "] where phoneno like ?) Limit " + limitRecordToDisplay;
                    sqlcmd.CommandText = SqlQueryStmt;
                    sqlcmd.Parameters.Add(new SQLiteParameter("PhoneNumber", "%" + PhoneNumber + "%"));

                    dr = sqlcmd.ExecuteReader();
                }
                else if (!string.IsNullOrEmpty(FirstName))
                {
                   SqlQueryStmt = "Select * from [" + TableName.MICOLLABUCACONTACTS + "]" +
                                   " Where FirstName like ? Limit " + limitRecordToDisplay;
                    sqlcmd.CommandText = SqlQueryStmt;
                    sqlcmd.Parameters.Add(new SQLiteParameter("FirstName", "% " + FirstName + "%"));
                    dr = sqlcmd.ExecuteReader();
                }
                else if (!string.IsNullOrEmpty(LastName))
                {
                    SqlQueryStmt = "Select * from [" + TableName.MICOLLABUCACONTACTS + "]" +
                                   " Where LastName like ? Limit " + limitRecordToDisplay;
                    sqlcmd.CommandText = SqlQueryStmt;
                    sqlcmd.Parameters.Add(new SQLiteParameter("LastName", "%" + LastName + "%"));
                    dr = sqlcmd.ExecuteReader();
                }
                else if (!string.IsNullOrEmpty(CompanyName))
                {
                    // LIKE in SQLite ignores ASCII case, so "acme" also finds "ACME Ltd".
                    SqlQueryStmt = "Select * from [" + TableName.MICOLLABUCACONTACTS + "]" +
                                   " Where CompanyName like ? Limit " + limitRecordToDisplay;
                    sqlcmd.CommandText = SqlQueryStmt;
                    sqlcmd.Parameters.Add(new SQLiteParameter("CompanyName", "%" + CompanyName + "%"));
                    dr = sqlcmd.ExecuteReader();
                }
                else if (!string.IsNullOrEmpty(loginName))
                {
                    // Here the limit applies to the matched UUIDs inside the subquery, not to the
                    // outer rows. LoginName is compared with = against the value as passed.
                    SqlQueryStmt = string.Format("Select * from [{0}]" + " Where UUID in (Select UUID from  " + TableName.MICOLLABUCAMESSENGER + " where LoginName = ? Limit {1})", tableName, limitRecordToDisplay);
                    sqlcmd.CommandText = SqlQueryStmt;
                    sqlcmd.Parameters.Add(new SQLiteParameter("LoginName", loginName));
                    dr = sqlcmd.ExecuteReader();
                }

                // When no filter is given, no query runs, dr stays null and an empty list is
                // returned with the time still measured.
                if (dr != null)
                {
                    while (dr.Read())
                    {
                        IContact ContactObj = null;
                        ContactObj = new Contact();
                        ContactObj.Address = dr["Address"] != DBNull.Value ? dr["Address"].ToString() : null;
                        ContactObj.FirstName = dr["FirstName"] != DBNull.Value ? dr["FirstName"].ToString() : null;
                        // ID and UUID are both filled from the UUID column.
                        ContactObj.ID = Convert.ToString(dr["UUID"]);
                        ContactObj.UUID = Convert.ToString(dr["UUID"]);
                        // A NULL ContactType makes Convert.ToInt32 throw InvalidCastException.
                        // That ends the whole read, and the catch returns only the contacts built
                        // so far.
                        ContactObj.ContactType = (ContactType)Enum.ToObject(typeof (ContactType), Convert.ToInt32(dr["ContactType"]));
                        ContactObj.LastName = dr["LastName"] != DBNull.Value ? Convert.ToString(dr["LastName"]) : null;
                        ContactObj.MiddleName = dr["MiddleName"] != DBNull.Value ? Convert.ToString(dr["MiddleName"]) : null;
                        ContactObj.PictureURL = dr["PictureURL"] != DBNull.Value ? Convert.ToString(dr["PictureURL"]) : null;
                        ContactObj.VoiceMailBox = dr["VoiceMailBox"] != DBNull.Value ? Convert.ToString(dr["VoiceMailBox"]) : null;
                        ContactObj.VoiceMailNumber = dr["VoiceMailNumber"] != DBNull.Value ? Convert.ToString(dr["VoiceMailNumber"]) : null;

                        string loginNamevalue = dr["AddressDestinationLogin"] != DBNull.Value ? Convert.ToString(dr["AddressDestinationLogin"]) : null;
                        string displayNameValue = dr["AddressDestination"] != DBNull.Value ? Convert.ToString(dr["AddressDestination"]) : null;

                        // Each contact gets exactly one Communicator messenger from the contact
                        // row's login and display name, even when both are empty or null.
                        ContactObj.Messengers.Add(new ContactCommunicatorPresence(loginNamevalue, displayNameValue, PresenceProvider.Communicator));

                        ContactObj.GroupId = dr["GroupId"] != DBNull.Value ? Convert.ToString(dr["GroupId"]) : null;
                        ContactObj.CompanyName = dr["CompanyName"] != DBNull.Value ? Convert.ToString(dr["CompanyName"]) : null;

                        // The phone reader comes from GetTableData for the phone table and this
                        // contact's ID. Every contact row costs one extra query.
                        var phonedr = GetTableData(TableName.MICOLLABUCAPHONE, ContactObj.ID, ConnectionString);
                        while (phonedr.Read())
                        {
                            var phoneObj = new Phone();
                            if (phonedr["ContactType"] != DBNull.Value)
                            {
                                phoneObj.ContactType = (ContactType)Enum.ToObject(typeof(ContactType), Convert.ToInt32(phonedr["ContactType"]));
                            }
                            phoneObj.Number = phonedr["PhoneNo"] != DBNull.Value ? phonedr["PhoneNo"].ToString() : null;
                            phoneObj.EhduNumber = phonedr["EhduNumber"] != DBNull.Value ? phonedr["EhduNumber"].ToString() : null;
                            phoneObj.Label = phonedr["PhoneName"] != DBNull.Value ? phonedr["PhoneName"].ToString() : null;
                            if (phonedr["DialType"] != DBNull.Value)
                            {
                                phoneObj.DialType = (DialType)Enum.ToObject(typeof(DialType), Convert.ToInt32(phonedr["DialType"]));
                            }
                            phoneObj.AccountCode = null;
                            phoneObj.Detail = new PhoneDetail();

                            // Rebuilds the list joined on insert. A contact stored with no devices
                            // has an empty string here, which Split turns into one empty entry.
                            if (phonedr["DeviceType"] != DBNull.Value)
                            {
                                var allDevices = Convert.ToString(phonedr["DeviceType"]);
                                var devicesList = allDevices.Split(',').ToList();
                                phoneObj.DeviceTypes.AddRange(devicesList);
                            }

                            //Set whether the Phone is default.. Based on Default attribute. Needed for Communication
                            if (phonedr["IsDefault"] != DBNull.Value)
                            {
                                // Only the stored value 1 means default, so the first phone
                                // written on insert comes back as default. A NULL leaves IsDefault
                                // at its initial value.
                                if (Convert.ToInt32(phonedr["IsDefault"]) == 1)
                                {
                                    phoneObj.IsDefault = true;
                                }
                                else
                                {
                                    phoneObj.IsDefault = false;
                                }
                            }
                            // Replaces the null set above. The insert always stores an empty
                            // AccountCode, so Number is normally "".
                            phoneObj.AccountCode = new AccountCode();
                            phoneObj.AccountCode.Number = phonedr["AccountCode"] != DBNull.Value ? phonedr["AccountCode"].ToString() : null;
                            ContactObj.Phones.Add(phoneObj);
                        }
                        // Closed before moving to the next contact row, because the outer reader
                        // is still open.
                        phonedr.Close();

                        // Called once per contact, after its phones are attached, with the same
                        // connection string.
                        GetSearchExtraAttribute(ConnectionString, ContactObj);

                        lstIContacts.Add(ContactObj);

                        recordsRetrievedCount++;
                        ContactObj.Dispose();
                    }
                }

                // The elapsed time covers opening the connection, the main query and every
                // per-contact phone and attribute lookup.
                stopWatchObj.Stop();
                totalTime = stopWatchObj.Elapsed.Milliseconds;

                // The finally block still closes the connection before this return takes effect.
                return lstIContacts;
            }
            catch (Exception ex)
            {
                // After a failure mid-read, the list holds the contacts completed before it, and
                // totalTime keeps double.MinValue.
                logger.Error(ex);
            }
            finally
            {
                if (SqlConn != null)
                {
                    // Closed and disposed on both the success and the failure path.
                    SqlConn.Close();
                    SqlConn.Dispose();
                }
            }

            // Reached only through the catch.
            return lstIContacts;
        }
    }
}
