/*
 * Searches a local SQLite contact store and turns each matching contact row into an IContact with
 * its phones, emails, messenger entries and extra searchable attributes.
 * ExecuteReaderContactsWithOtherDetails picks one of three queries from the shape of the input:
 * empty input lists contacts outside "Corporate Directory" groups, input made only of digits, *
 * and # matches stored phone numbers, and other input matches space-separated words against the
 * search attribute table. For each contact row it reads the phone, email and messenger rows
 * through GetTableData, keyed by the contact's UUID, then GetSearchExtraAttribute adds the
 * remaining attributes. The method also writes TableName.MICOLLABUCACONTACTS, so any later code
 * that reads that name sees the last table passed here.
 */
using System.Linq;
using System.Windows.Forms;
#region Using Directives

using System.Text.RegularExpressions;
using System;
using System.Collections.Generic;
using Common.Logging;
using Elderix.Communicator.Models;
using System.Data;
using System.Data.SQLite;
using System.IO;


#endregion

namespace Elderix.DataAccessLayer
{
    using Phone = Elderix.Communicator.Models.Phone;
    public partial class DBAccess
    {
        #region Public Methods
        /// <summary>
        /// Returns matching contacts; on any exception it still returns the contacts built so far.
        /// Queries that use a limit fetch up to limitRecordToDisplay + 2 rows, so with
        /// limitRecordToDisplay of 10 at most 12 are returned. totalTime gets the elapsed
        /// milliseconds only when the reading loop finishes without error.
        /// </summary>
        public List<IContact> ExecuteReaderContactsWithOtherDetails(string sqlQuery, out double totalTime, int limitRecordToDisplay, string DBPath, String tableName, String GroupID = "")
        {
            // Attribute names left out of the word search, so words typed by the user never match
            // on these attributes.
            string[] strTempAttributeToExcludeForSS = new string[] { "title", "other phone", "additional phone", "business fax", "position", "photo" };

            string strAttributeToExcludeForSS = string.Empty;

            // Builds a quoted, comma-separated SQL list, e.g. the first two entries give
            // "'title','other phone',", and the trailing comma is trimmed below.
            foreach (string strTempAttribute in strTempAttributeToExcludeForSS)
            {
                strAttributeToExcludeForSS = strAttributeToExcludeForSS + "'" + strTempAttribute + "',";
            }
            if (strAttributeToExcludeForSS.EndsWith(","))
            {
                strAttributeToExcludeForSS = strAttributeToExcludeForSS.Substring(0, strAttributeToExcludeForSS.Length - 1);
            }

            // The phone-number branch reads the contacts table name from this shared field, so it
            // must be set before the query is built.
            TableName.MICOLLABUCACONTACTS = tableName;
            // Stays Double.MinValue if an exception skips the timing code, which lets a caller
            // tell a failed search from a timed one.
            totalTime = Double.MinValue;
            var watch = System.Diagnostics.Stopwatch.StartNew();
            var currentQuery = string.Empty;
            var resultCount = 0;


            List<IContact> lobjListContact = new List<IContact>();

            lobjListContact.Clear();
            SQLiteConnection conn = null;
            // DBPath is used as the full connection string, and the connection is opened before
            // the command is bound to it.
            conn = new SQLiteConnection(DBPath);
            if (conn != null && conn.State == ConnectionState.Closed)
            {
                conn.Open();
            }
            using (SQLiteCommand command = new SQLiteCommand(conn))
            {
                {
                    try
                    {
                        SQLiteDataReader dr = null;
                        // Null or empty input lists every contact whose UUID belongs to a group
                        // whose parentgroup does not start with "Corporate Directory", with no row
                        // limit.
                        if (string.IsNullOrEmpty(sqlQuery))
                        {
                            var allCommand = @"SELECT * FROM [{0}] where UUID IN(select uuid from [" + TableName.MICOLLABUCAGROUP + @"] where parentgroup not like 'Corporate Directory%') order by  firstName, lastName ";
                            currentQuery = string.Format(allCommand, tableName);
                        }

                        else
                        {
                            // Matches only digits, * and #, e.g. "555*" or "#12" take the phone
                            // branch, while "55 5" or "ann" take the word branch.
                            var Regx = new Regex(@"^[\d\*#]+$", RegexOptions.Compiled);
                            if (Regx.Match(sqlQuery).Success)
                            {
                                // Substring match on phone numbers. The LIMIT sits inside the
                                // subquery, so it caps the phone rows, not the contacts; several
                                // numbers of one contact count more than once toward it.
                                currentQuery = "SELECT * FROM [" + TableName.MICOLLABUCACONTACTS + "] WHERE uuid in (select uuid from [" + TableName.MICOLLABUCAPHONE + "] where phoneno like '%" + sqlQuery + "%' Limit " + (limitRecordToDisplay + 2) + ") order by  firstName, lastName";
                            }
                            else
                            {
                                // Splits on single spaces, so "ann  lee" yields an empty middle
                                // word, and its pattern '' || '%' matches any value.
                                string[] searchString = sqlQuery.Split(' ');
                                if (searchString.Length > 0)
                                {
                                    // The first word must be a prefix of some attribute value of
                                    // the contact. Table names stay as {0} and {1} until the
                                    // string.Format below; user words are bound as @searchN
                                    // parameters rather than placed in the text.
                                    var commandText = "SELECT * FROM {0} WHERE UUID IN (SELECT DISTINCT UUID FROM {1} WHERE ATTRIBUTENAME not in (" + strAttributeToExcludeForSS + ") and ATTRIBUTEVALUE LIKE @search0 || '%' )";
                                    command.Parameters.AddWithValue("@search0", searchString[0]);
                                    string tempCommand = string.Empty;
                                    for (int i = 1; i < searchString.Length; i++)
                                    {
                                        // Each later word adds an AND UUID IN subquery, so every
                                        // word must match, possibly on different attributes, as a
                                        // prefix of the value or after a space inside it. For "ann
                                        // lee" a contact needs a value starting with "ann" and a
                                        // value starting with "lee" or containing " lee".
                                        tempCommand += string.Format(" AND UUID IN( SELECT UUID FROM {0} WHERE ATTRIBUTENAME not in (" + strAttributeToExcludeForSS + ") and  (ATTRIBUTEVALUE LIKE @search{1} || '%' OR ATTRIBUTEVALUE LIKE '% ' || @search{1} || '%'))", TableName.MICOLLABUCASEARCHATTRIBUTE, i);
                                        command.Parameters.AddWithValue("@search" + i, searchString[i]);
                                    }
                                    commandText += tempCommand;
                                    // {0} becomes the contacts table and {1} the search attribute
                                    // table, in both the first clause and the appended ones.
                                    currentQuery = string.Format(commandText, tableName, TableName.MICOLLABUCASEARCHATTRIBUTE);

                                    currentQuery = currentQuery + " ORDER BY FIRSTNAME,LASTNAME LIMIT " + (limitRecordToDisplay + 2);

                                }
                            }

                        }

                        command.CommandText = currentQuery;
                        dr = command.ExecuteReader();


                        // One IContact per contact row; phone, email and messenger rows are read
                        // per contact, so each result row costs three extra readers.
                        while (dr.Read())
                        {
                            IContact lobjContact = new Contact();
                            lobjContact.UUID = dr["UUID"].ToString();
                            using (SQLiteDataReader drPhone = GetTableData(TableName.MICOLLABUCAPHONE, lobjContact.UUID, DBPath))
                            while (drPhone.Read())
                            {
                                Phone lobjPhone = new Phone();
                                // The phone starts with the contact's own type; the phone row's
                                // ContactType, when present, overrides it further down.
                                lobjPhone.ContactType = (Elderix.Communicator.Models.ContactType)Enum.ToObject(typeof(Elderix.Communicator.Models.ContactType), (Convert.ToInt32(dr["ContactType"])));
                                lobjPhone.Number = drPhone["PhoneNo"] != DBNull.Value ? drPhone["PhoneNo"].ToString() : string.Empty;
                                lobjPhone.EhduNumber = drPhone["EhduNumber"] != DBNull.Value ? drPhone["EhduNumber"].ToString() : string.Empty;
                                // A missing label stays null, while missing numbers become empty
                                // strings.
                                lobjPhone.Label = drPhone["PhoneName"] != DBNull.Value ? drPhone["PhoneName"].ToString() : null;

                                if (drPhone["DialType"] != DBNull.Value)
                                {
                                    lobjPhone.DialType = (DialType)Enum.ToObject(typeof(DialType), Convert.ToInt32(drPhone["DialType"]));
                                }
                                lobjPhone.Detail = new PhoneDetail();
                                if (drPhone["DeviceType"] != DBNull.Value)
                                {
                                    // Stored as one comma-separated string, e.g. "a,b" adds the
                                    // two device types "a" and "b".
                                    var deviceType = Convert.ToString(drPhone["DeviceType"]);
                                    var deviceTypeList = deviceType.Split(',').ToList();
                                    lobjPhone.DeviceTypes.AddRange(deviceTypeList);
                                }
                                // Only 1 counts as default; any other number gives false, and null
                                // leaves IsDefault unchanged.
                                if (drPhone["IsDefault"] != DBNull.Value)
                                {
                                    if (Convert.ToInt32(drPhone["IsDefault"]) == 1)
                                    {
                                        lobjPhone.IsDefault = true;
                                    }
                                    else
                                    {
                                        lobjPhone.IsDefault = false;
                                    }
                                }
                                lobjPhone.AccountCode = new AccountCode();
                                lobjPhone.AccountCode.Number = drPhone["AccountCode"] != DBNull.Value ? Convert.ToString(drPhone["AccountCode"]) : null;
                                if (drPhone["ContactType"] != DBNull.Value)
                                {
                                    lobjPhone.ContactType = (ContactType)Enum.ToObject(typeof(ContactType), Convert.ToInt32(drPhone["ContactType"]));
                                }

                                lobjContact.Phones.Add(lobjPhone);
                            }
                            using (SQLiteDataReader drEmail = GetTableData(TableName.MICOLLABUCAEMAIL, lobjContact.UUID, DBPath))
                            while (drEmail.Read())
                            {
                                IEmail lobjEmail = new Email();
                                // A null EmailId gives ID 0.
                                lobjEmail.ID = drEmail["EmailId"] != DBNull.Value ? Convert.ToInt32(drEmail["EmailId"]) : 0;
                                lobjEmail.EmailAddress = drEmail["Address"] != DBNull.Value ? drEmail["Address"].ToString() : null;

                                if (drEmail["ContactType"] != DBNull.Value)
                                {
                                    lobjEmail.ContactType = (ContactType)Enum.ToObject(typeof(ContactType), Convert.ToInt32(drEmail["ContactType"]));
                                }
                                lobjEmail.Label = drEmail["Label"] != DBNull.Value ? drEmail["Label"].ToString() : null;
                                lobjEmail.IsDefault = drEmail["IsDefault"] != DBNull.Value ? Convert.ToBoolean(drEmail["IsDefault"]) : false;
                                lobjContact.Emails.Add(lobjEmail);


                            }
                            // Loads the extra attributes before the name fields below are filled;
                            // it uses only the UUID already set.
                            GetSearchExtraAttribute(DBPath, lobjContact);
                            lobjContact.Address = dr["Address"] != DBNull.Value ? dr["Address"].ToString() : null;
                            lobjContact.FirstName = dr["FirstName"] != DBNull.Value ? dr["FirstName"].ToString() : null;
                            lobjContact.ID = Convert.ToString(dr["UUID"]);
                            lobjContact.CompanyName = dr["CompanyName"] != DBNull.Value ? dr["CompanyName"].ToString() : null;
                            // ContactType is converted without a null check; a null here throws,
                            // and the catch below ends the whole search with the contacts read so
                            // far.
                            lobjContact.ContactType = (Elderix.Communicator.Models.ContactType)Enum.ToObject(typeof(Elderix.Communicator.Models.ContactType), Convert.ToInt32(dr["ContactType"]));
                            // Local contacts are marked with the Mab PIM type.
                            if (lobjContact.ContactType == Elderix.Communicator.Models.ContactType.Local)
                            {
                                lobjContact.PIMType = Elderix.Communicator.Models.PIMType.Mab;
                            }
                            lobjContact.LastName = dr["LastName"] != DBNull.Value ? Convert.ToString(dr["LastName"]) : null;
                            lobjContact.MiddleName = dr["MiddleName"] != DBNull.Value ? Convert.ToString(dr["MiddleName"]) : null;
                            lobjContact.PictureURL = dr["PictureURL"] != DBNull.Value ? Convert.ToString(dr["PictureURL"]) : null;
                            lobjContact.VoiceMailBox = dr["VoiceMailBox"] != DBNull.Value ? Convert.ToString(dr["VoiceMailBox"]) : null;
                            lobjContact.VoiceMailNumber = dr["VoiceMailNumber"] != DBNull.Value ? Convert.ToString(dr["VoiceMailNumber"]) : null;
                            lobjContact.ForeignKey = dr["ForeignKey"] != DBNull.Value ? Convert.ToString(dr["ForeignKey"]) : null;

                            // Local contacts get their Communicator presence entry from the
                            // contact row's destination columns, not from the messenger table.
                            if (lobjContact.ContactType == Elderix.Communicator.Models.ContactType.Local)
                            {
                                string destinationlogin = dr["AddressDestinationLogin"] != DBNull.Value ? dr["AddressDestinationLogin"].ToString() : null;
                                string destination = dr["AddressDestination"] != DBNull.Value ? Convert.ToString(dr["AddressDestination"]) : null;
                                lobjContact.Messengers.Add(new ContactCommunicatorPresence(destinationlogin, destination, PresenceProvider.Communicator));
                            }
                            using (SQLiteDataReader drMessanger = GetTableData(TableName.MICOLLABUCAMESSENGER, lobjContact.UUID, DBPath))
                            while (drMessanger.Read())
                            {
                                // Messenger rows for the Communicator provider are skipped, so a
                                // local contact has only the entry added from its contact row.
                                int presenceprovider = Convert.ToInt16(drMessanger["PresenceProvider"]);
                                if (Convert.ToInt16(PresenceProvider.Communicator) != presenceprovider)
                                {
                                    IContactCommunicatorPresence obgMessanger = new Elderix.Communicator.Models.ContactCommunicatorPresence();
                                    obgMessanger.IsDefault = drMessanger["IsDefault"] != DBNull.Value ? Convert.ToBoolean(drMessanger["IsDefault"]) : false;
                                    obgMessanger.DisplayName = drMessanger["DisplayName"] != DBNull.Value ? drMessanger["DisplayName"].ToString() : null;
                                    if (drMessanger["ContactType"] != DBNull.Value)
                                    {
                                        obgMessanger.ContactType = (ContactType)Enum.ToObject(typeof(ContactType), Convert.ToInt32(drMessanger["ContactType"]));
                                    }
                                    obgMessanger.Label = drMessanger["Label"] != DBNull.Value ? Convert.ToString(drMessanger["Label"]) : null;
                                    // The provider is set from the number already read, so the
                                    // row's PresenceProvider is converted once.
                                    obgMessanger.PresenceProvider = (PresenceProvider)Enum.ToObject(typeof(PresenceProvider), presenceprovider);
                                    obgMessanger.LoginName = drMessanger["LoginName"] != DBNull.Value ? Convert.ToString(drMessanger["LoginName"]) : null;
                                    lobjContact.Messengers.Add(obgMessanger);
                                }

                            }
                            lobjContact.GroupId = dr["GroupId"] != DBNull.Value ? Convert.ToString(dr["GroupId"]) : null;
                            // Every returned contact starts unsubscribed from presence, whatever
                            // was stored.
                            lobjContact.IsSubscribedForPresence = false;
                            lobjListContact.Add(lobjContact);
                            resultCount++;
                            lobjContact.Dispose();
                        }

                        // Timing and the log line are reached only when every row was read without
                        // an exception.
                        watch.Stop();
                        var elapsedMs = watch.Elapsed;
                        totalTime = elapsedMs.TotalMilliseconds;
                        logger.InfoFormat("Query {0} execute in {1} MilliSecond with results {2}", currentQuery, totalTime, resultCount);
                    }
                    catch (Exception ex)
                    {

                        // Errors are logged and not rethrown; the caller receives the partial list
                        // and totalTime stays Double.MinValue.
                        logger.Error(ex);
                    }
                    // Runs after both success and a caught exception, since the catch does not
                    // leave the method.
                    if (conn != null)
                    {
                        conn.Close();
                        conn.Dispose();
                    }

                    return lobjListContact;
                }


            }

        }

        #endregion


        /// <summary>
        /// Replaces the contact's searchable attributes with the rows of the search attribute table
        /// for its UUID, skipping names that the contact row already carries as fields.
        /// </summary>
        private void GetSearchExtraAttribute(string DBPath, IContact lobjContact)
        {
            // Clearing first means repeated calls on the same contact do not pile up duplicate
            // attributes.
            lobjContact.SearchableAttributes.Clear();
            using (SQLiteDataReader drSearchAttribute = GetTableData(TableName.MICOLLABUCASEARCHATTRIBUTE, lobjContact.UUID, DBPath))
            while (drSearchAttribute.Read())
            {
                SearchableAttributes objSearchableAttributes = new SearchableAttributes();
                string attributecheck = drSearchAttribute["AttributeName"] != DBNull.Value ? drSearchAttribute["AttributeName"].ToString() : string.Empty;
                switch (attributecheck)
                {
                    // These names mirror fields filled from the contact row, so they are not added
                    // again.
                    case "UUID":
                    case "FirstName":
                    case "MiddleName":
                    case "LastName":
                    case "CompanyName":
                        {
                            // Leaves the switch and moves on to the next attribute row.
                            continue;
                        }
                    default:
                        {
                            // A missing name or value becomes an empty string, never null.
                            objSearchableAttributes.AttributeName = drSearchAttribute["AttributeName"] != DBNull.Value ? drSearchAttribute["AttributeName"].ToString() : string.Empty;
                            objSearchableAttributes.AttributeValue = drSearchAttribute["AttributeValue"] != DBNull.Value ? drSearchAttribute["AttributeValue"].ToString() : string.Empty;
                            lobjContact.SearchableAttributes.Add(objSearchableAttributes);
                            break;

                        }

                }

            }
        }
    }
}
