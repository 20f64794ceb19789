/*
 * Reads and writes contact data held in SQLite tables for the communicator. It lists a contact's
 * phones, renames or inserts contact-group rows, and searches contacts by name or phone number.
 * The search joins the contact, phone, group, e-mail and messenger tables, then folds the repeated
 * joined rows into one web-service Contact per UUID. The group and search methods each open and
 * dispose their own connection. Errors in those methods are logged and swallowed, so callers learn
 * of failure only through a false result, an unchanged database or a partial list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SQLite;
using Elderix.Communicator.WebServices;
using Elderix.Communicator.WebServices.UCSWebService;
using System.Data;
using System.Diagnostics;
using Elderix.Communicator.Models;
using Contact = Elderix.Communicator.WebServices.UCSWebService.Contact;
using DialType = Elderix.Communicator.Models.DialType;

namespace Elderix.DataAccessLayer
{
    public partial class DBAccess
    {
        /// <summary>
        /// Builds one model Phone for each phone row GetTableData returns for the UUID. The list is
        /// empty when the reader yields no rows.
        /// </summary>
        public List<IPhone> GetPhoneDetailsByUUID(String uuid, String ConnectionString)
        {

            // The reader is consumed row by row here and closed only after the loop finishes.
            SQLiteDataReader dr = GetTableData(TableName.MICOLLABUCAPHONE, uuid, ConnectionString);
            List<IPhone> Phonelist = new List<IPhone>();
            while (dr.Read())
            {
                Communicator.Models.Phone phone = new Communicator.Models.Phone();
                // Enum.ToObject accepts any integer, so a stored code outside the enum still
                // produces a value rather than an error. A NULL column makes Convert.ToInt32
                // return 0.
                phone.ContactType = (Communicator.Models.ContactType)Enum.ToObject(typeof(Communicator.Models.ContactType), Convert.ToInt32(dr["ContactType"]));
                phone.Number = dr["PhoneNo"].ToString();
                phone.EhduNumber = dr["EhduNumber"].ToString();
                phone.Label = dr["PhoneName"].ToString();
                phone.DialType = (DialType)Enum.ToObject(typeof(DialType), Convert.ToInt32(dr["DialType"]));
                phone.AccountCode = null;
                phone.Detail = new PhoneDetail();
                string Device_type = Convert.ToString(dr["DeviceType"]);
                // Convert.ToString turns a NULL column into an empty string, so the split always
                // yields at least one element. For example, "Desk,Mobile" gives ["Desk","Mobile"]
                // and an empty column gives [""].
                var devList = Device_type.Split(',').ToList();
                ((List<string>)phone.DeviceTypes).AddRange(devList);
                phone.DialType = (DialType)(Convert.ToInt32(dr["DialType"]));
                // When IsDefault is NULL the phone keeps its constructed default. Any stored
                // integer other than 1 counts as not default.
                if (dr["IsDefault"] != DBNull.Value)
                {
                    if (Convert.ToInt32(dr["IsDefault"]) == 1)
                    {
                        phone.IsDefault = true;
                    }
                    else
                    {
                        phone.IsDefault = false;

                    }
                }
                // A NULL AccountCode column becomes an empty string, so each returned phone
                // carries a non-null AccountCode object.
                phone.AccountCode = new AccountCode();
                phone.AccountCode.Number = dr["AccountCode"].ToString();
                Phonelist.Add(phone);
            }
            dr.Close();
            return Phonelist;
        }

        /// <summary>
        /// Gives one group row a new name and writes the same value into ParentGroup, so both
        /// columns stay equal after a rename.
        /// </summary>
        public void RenameContactGroup(string GroupId, string GroupNewName, string ConnectionString)
        {
            SQLiteCommand cmd = new SQLiteCommand();
            SQLiteConnection conn = new SQLiteConnection(ConnectionString);
            try
            {
                if (conn.State == ConnectionState.Closed)
                    conn.Open();
                // Only the values are bound as parameters. The table name comes from TableName and
                // is placed inside brackets.
                String query = "Update [" + TableName.MICOLLABUCAGROUP + "] set name=@name, ParentGroup=@name WHERE GroupID=@groupId";
                cmd = new SQLiteCommand();
                cmd.CommandText = query;
                // Null arguments are bound as empty strings instead of DBNull, so a null GroupId
                // matches rows whose GroupID is an empty string.
                cmd.Parameters.AddWithValue("@name", GroupNewName ?? string.Empty);
                cmd.Parameters.AddWithValue("@groupId", GroupId ?? string.Empty);
                cmd.Connection = conn;
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            finally
            {
                // Both objects are disposed on every path, including when the open itself throws.
                cmd.Dispose();
                conn.Dispose();
            }
        }

        /// <summary>
        /// Inserts a single group row linking the contact UUID to the group. It returns true only
        /// if ExecuteNonQuery completes without throwing.
        /// </summary>
        public bool AddContactinNewGroup(IContactGroup newGroup, string ContactUUID, string ConnectionString)
        {
            bool returnvalue = false;
            SQLiteCommand cmd = new SQLiteCommand();
            SQLiteConnection conn = new SQLiteConnection(ConnectionString);
            try
            {
                if (conn.State == ConnectionState.Closed)
                    conn.Open();
                // The numeric and flag fields are written into the SQL text, while the text fields
                // are bound as parameters. Booleans become 1 or 0, so IsExpanded true with Order 3
                // adds "...,1 ,...,3,". ParentGroup receives the group name, matching the rename
                // rule.
                String query = "Insert into [" + TableName.MICOLLABUCAGROUP + "] (GroupID ,UUID ,GroupType,IsExpended,IsExpandedTearOffWindow ,IsRecyclingGroup ,GroupOrder ,Name ,ParentGroup) values  ( @groupId  , @uuid"
                    + ", " + Convert.ToInt32(newGroup.GroupType) + "," + Convert.ToString(newGroup.IsExpanded ? 1 : 0) + " , " + Convert.ToString(newGroup.IsExpandedTearOffWindow ? 1 : 0) +
                    "," + Convert.ToString(newGroup.IsRecyclingGroup ? 1 : 0) +
                     "," + Convert.ToString(newGroup.Order) + ",@name,@parentGroup)";
                cmd = new SQLiteCommand();
                cmd.CommandText = query;
                // Convert.ToString returns an empty string for a null object, so a missing ID or
                // Name is stored as an empty string.
                cmd.Parameters.AddWithValue("@groupId", Convert.ToString(newGroup.ID) ?? string.Empty);
                cmd.Parameters.AddWithValue("@uuid", ContactUUID ?? string.Empty);
                cmd.Parameters.AddWithValue("@name", Convert.ToString(newGroup.Name) ?? string.Empty);
                cmd.Parameters.AddWithValue("@parentGroup", Convert.ToString(newGroup.Name) ?? string.Empty);
                cmd.Connection = conn;
                cmd.ExecuteNonQuery();
                returnvalue = true;
            }
            catch (Exception ex)
            {
                returnvalue = false;
                logger.Error(ex);
            }
            finally
            {
                cmd.Dispose();
                conn.Dispose();
            }
            return returnvalue;
        }

        /// <summary>
        /// Searches contacts whose first or last name, or any phone number, contains the search
        /// text. It returns one Contact per matching UUID with its phones, e-mails, presences and
        /// group merged in. totalTime reports the elapsed milliseconds, or stays Double.MinValue if
        /// the query or the row mapping throws.
        /// </summary>
        public List<Elderix.Communicator.WebServices.UCSWebService.Contact> ExecuteReaderServerContactsWithAllDetails(String sqlQuery,
            out double totalTime, int limitRecordToDisplay, string DBPath, string ContacttableName)
        {
            totalTime = Double.MinValue;
            var watch = Stopwatch.StartNew();
            List<Elderix.Communicator.WebServices.UCSWebService.Contact> ContactListCollection = new List<Elderix.Communicator.WebServices.UCSWebService.Contact>();
            ContactListCollection.Clear();
            SQLiteConnection connection = null;
            // The connection is opened outside the try block, so an open failure propagates to the
            // caller instead of being logged.
            connection = new SQLiteConnection(DBPath);
            if (connection != null && connection.State == ConnectionState.Closed)
                connection.Open();
            string query = string.Empty;
            int totalRecordsCount = 0;
            DataSet ds = new DataSet();
            SQLiteCommand cmd = new SQLiteCommand(connection);
            try
            {
                if (!string.IsNullOrEmpty(query))
                {
                    query = "Select * from [" + ContacttableName + "]   T1 LEFT JOIN [" + TableName.MICOLLABUCAPHONE + "] T2 ON T2.UUID=T1.UUID LEFT JOIN [" + TableName.MICOLLABUCAGROUP + "] T3 ON T3.UUID=T2.UUID LEFT JOIN [" + TableName.MICOLLABUCAEMAIL + "] T4 ON T4.UUID=T3.UUID where T1.uuid in(Select UUID from [" + TableName.MICOLLABUCAGROUP + "] where parentgroup not like 'Corporate Directory%' ) order by T1.FirstName , T1.LastName ";
                }
                else
                {
                    // The limit is raised by two before it is placed in the SQL. For example, 20
                    // becomes "limit 22". In SQLite the limit applies to the whole union of
                    // matching UUIDs, so it caps distinct contacts, not joined rows.
                    limitRecordToDisplay = limitRecordToDisplay + 2;
                    // Each join keys on the contact. Each contact repeats once per phone, group,
                    // e-mail and messenger combination. "Address" is the contact's own column, so
                    // the e-mail table's address is read as EmailAddress.
                    query = "Select *, T4.Address AS EmailAddress from [" + ContacttableName + "]   T1 LEFT JOIN [" + TableName.MICOLLABUCAPHONE + "] T2 ON T2.UUID=T1.UUID LEFT JOIN [" + TableName.MICOLLABUCAGROUP + "] T3 ON T3.UUID=T1.UUID LEFT JOIN [" + TableName.MICOLLABUCAEMAIL + "] T4 ON T4.UUID=T1.UUID  LEFT JOIN [" + TableName.MICOLLABUCAMESSENGER + "] T5 ON T5.UUID=T1.UUID  where T1.uuid in(Select UUID from [" + ContacttableName + "] where FirstName  like @search or  LastName  like @search"
                        + " union Select UUID from [" + TableName.MICOLLABUCAPHONE + "] where PhoneNo like @search limit " + limitRecordToDisplay.ToString() + " ) order by T1.FirstName , T1.LastName ";
                }
                cmd.CommandText = query;
                // The search text is wrapped in wildcards for a substring LIKE match. "ann"
                // becomes "%ann%" and matches "Joanna". SQLite's LIKE is case-insensitive for
                // ASCII letters.
                cmd.Parameters.AddWithValue("@search", "%" + sqlQuery + "%");
                SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
                da.Fill(ds);
                DataTable dt = ds.Tables[0];
                // This counts joined rows, not contacts. A contact with two phones, three e-mails,
                // one group and one messenger row produces 2×3×1×1 = 6 rows.
                totalRecordsCount = dt.Rows.Count;
                foreach (DataRow row in dt.Rows)
                {
                    string RowUUID = Convert.ToString(row["UUID"]);
                    // Each UUID is added to the list only once, when it is first seen, so
                    // SingleOrDefault finds at most one match. The lookup scans the whole list for
                    // every row.
                    Contact contact = ContactListCollection.SingleOrDefault(c => c.id == RowUUID);
                    if (contact == null)
                    {
                        contact = new Contact();
                        contact.address = row["Address"].ToString();
                        contact.firstName = row["FirstName"].ToString();
                        contact.id = Convert.ToString(row["UUID"]);
                        contact.contactType = (Communicator.WebServices.UCSWebService.ContactType)Enum.ToObject(typeof(Communicator.WebServices.UCSWebService.ContactType), Convert.ToInt32(row["ContactType"]));
                        contact.lastName = Convert.ToString(row["LastName"]);
                        contact.middleName = Convert.ToString(row["MiddleName"]);
                        contact.pictureUrl = Convert.ToString(row["PictureURL"]);
                        contact.voicemailBox = Convert.ToString(row["VoiceMailBox"]);
                        contact.voicemailNumber = Convert.ToString(row["VoiceMailNumber"]);
                        // The presence list is seeded with an entry built from the contact row's
                        // AddressDestination columns before any messenger rows are merged.
                        Contact.presencesType presenceType = new Contact.presencesType();
                        Communicator.Models.IMAddressDestination mAddressDestinationSession = new IMAddressDestination();
                        presenceType.Add(mAddressDestinationSession);
                        mAddressDestinationSession.Login = Convert.ToString(row["AddressDestinationLogin"]);
                        mAddressDestinationSession.Name = Convert.ToString(row["AddressDestination"]);
                        mAddressDestinationSession.Type = (Communicator.Models.IMAddressType)Convert.ToInt16(row["PresenceType"]);
                        contact.presences = presenceType;
                        contact.group = Convert.ToString(row["GroupId"]);
                        contact.companyName = Convert.ToString(row["CompanyName"]);

                        if (row["PhoneNo"] != DBNull.Value)
                        {
                            string RowPhoneNumber = Convert.ToString(row["PhoneNo"]);
                            if (!string.IsNullOrEmpty(RowPhoneNumber))
                            {
                                Communicator.WebServices.UCSWebService.Phone phone = new Communicator.WebServices.UCSWebService.Phone();
                                phone.number = Convert.ToString(row["PhoneNo"]);
                                phone.ehduNum = Convert.ToString(row["EhduNumber"]);
                                phone.name = Convert.ToString(row["PhoneName"]);
                                // On a contact's first row the phone, e-mail and messenger values
                                // come from that row alone. Later rows for the same UUID go
                                // through the merge branch below.
                                contact.phones = new Contact.phonesType();
                                contact.phones.Add(phone);
                            }

                        }
                        if (row["EmailAddress"] != DBNull.Value)
                        {
                            string RowEmailAddr = Convert.ToString(row["EmailAddress"]);
                            if (!string.IsNullOrEmpty(RowEmailAddr))
                            {
                                Communicator.Models.EmailDestination email = new Communicator.Models.EmailDestination();
                                email.Address = Convert.ToString(row["EmailAddress"]);
                                email.Name = Convert.ToString(row["Label"]);
                                contact.emails = new Contact.emailsType();
                                contact.emails.Add(email);

                            }
                        }
                        // The messenger login is compared against existing presences, including
                        // the seeded entry. A login equal to AddressDestinationLogin is therefore
                        // not added a second time.
                        if (row["LoginName"] != DBNull.Value)
                        {
                            string strPresenceLoginName = Convert.ToString(row["LoginName"]);
                            Communicator.Models.IMAddressDestination imaddress = null;
                            if (contact.presences != null)
                            {
                                imaddress = contact.presences.FirstOrDefault(c => c.Login == strPresenceLoginName);
                            }
                            if (imaddress == null)
                            {
                                imaddress = new IMAddressDestination();
                                imaddress.Login = strPresenceLoginName;
                                imaddress.Name = Convert.ToString(row["DisplayName"]);
                                imaddress.Type = (Communicator.Models.IMAddressType)Enum.ToObject(typeof(Communicator.Models.IMAddressType), Convert.ToInt32(row["PresenceProvider"]));
                                contact.presences.Add(imaddress);
                            }

                        }
                        // The group assigned just above is overwritten only with a non-empty
                        // GroupId.
                        if (!String.IsNullOrEmpty(Convert.ToString(row["GroupId"])))
                        {
                            contact.group = Convert.ToString(row["GroupId"]);
                        }
                        ContactListCollection.Add(contact);
                    }

                    else
                    {
                        // Later rows overwrite the group, so the last non-empty GroupId in row
                        // order wins. For example, rows with "Family" then "Work" leave "Work".
                        if (!String.IsNullOrEmpty(Convert.ToString(row["GroupId"])))
                        {
                            contact.group = Convert.ToString(row["GroupId"]);
                        }
                        // Phones are de-duplicated by number, because the joins repeat each phone
                        // once for every e-mail and messenger combination.
                        if (row["PhoneNo"] != DBNull.Value)
                        {
                            string phoneNo = Convert.ToString(row["PhoneNo"]);
                            Communicator.WebServices.UCSWebService.Phone phone = null;
                            if (contact.phones != null)
                            {
                                // The first phone row sharing this number supplies ehduNum and
                                // name. Later rows with the same number but a different label are
                                // dropped.
                                phone = contact.phones.FirstOrDefault(c => c.number == phoneNo);
                            }
                            if (phone == null)
                            {
                                phone = new Communicator.WebServices.UCSWebService.Phone();
                                phone.number = Convert.ToString(row["PhoneNo"]);
                                phone.ehduNum = Convert.ToString(row["EhduNumber"]);
                                phone.name = Convert.ToString(row["PhoneName"]);
                                if (contact.phones == null)
                                {
                                    contact.phones = new Contact.phonesType();
                                }
                                contact.phones.Add(phone);
                            }
                        }
                        // Presences are de-duplicated by login. The first row's DisplayName and
                        // PresenceProvider are the ones kept.
                        if (row["LoginName"] != DBNull.Value)
                        {
                            string strPresenceLoginName = Convert.ToString(row["LoginName"]);
                            Communicator.Models.IMAddressDestination imaddress = null;
                            if (contact.presences != null)
                            {
                                imaddress = contact.presences.FirstOrDefault(c => c.Login == strPresenceLoginName);
                            }
                            if (imaddress == null)
                            {
                                imaddress = new IMAddressDestination();
                                imaddress.Login = strPresenceLoginName;
                                imaddress.Name = Convert.ToString(row["DisplayName"]);
                                imaddress.Type = (Communicator.Models.IMAddressType)Enum.ToObject(typeof(Communicator.Models.IMAddressType), Convert.ToInt32(row["PresenceProvider"]));
                                contact.presences.Add(imaddress);
                            }

                        }
                        if (row["EmailAddress"] != DBNull.Value)
                        {
                            string RowEmailAddr = Convert.ToString(row["EmailAddress"]);
                            Communicator.Models.EmailDestination mEmailDestination = null;
                            if (contact.emails != null)
                            {
                                // E-mails are de-duplicated by address, and the label from the
                                // first row carrying that address is kept.
                                mEmailDestination = contact.emails.FirstOrDefault(c => c.Address == RowEmailAddr);
                            }
                            if (mEmailDestination == null)
                            {

                                mEmailDestination = new Communicator.Models.EmailDestination();
                                mEmailDestination.Address = Convert.ToString(row["EmailAddress"]);
                                mEmailDestination.Name = Convert.ToString(row["Label"]);
                                if (contact.emails == null)
                                {
                                    contact.emails = new Contact.emailsType();
                                }
                                contact.emails.Add(mEmailDestination);
                            }
                        }

                    }


                }

                // The timer covers the query and the whole merge loop. It is stopped only on
                // success, so totalTime stays Double.MinValue when an exception occurs.
                watch.Stop();


                TimeSpan ts = watch.Elapsed;
                totalTime = ts.TotalMilliseconds;
                // The log entry includes the full SQL text and the joined-row count, not the
                // number of contacts returned.
                logger.InfoFormat("Query {0} execute in {1} MilliSecond with results {2}", query, totalTime, totalRecordsCount);

            }
            catch (Exception ex)
            {
                logger.Error(ex);
                string strMessage = ex.Message;
            }
            if (connection != null)
            {
                // The close runs after the catch. The catch swallows every exception, so the
                // connection is closed on each path that gets past the open.
                connection.Close();
            }
            return ContactListCollection;
        }

    }
}
