/*
 * Builds contact objects from a SQLite contact store. Each public method joins a caller-named
 * contact table with MICOllABUCAContactGroup and keeps rows by whether their parent group mentions
 * "Corporate Directory". Each row becomes a Contact: phone, email and messenger rows are fetched
 * by UUID through GetTableData, groups are attached by GetGroupsByUUID, and the other columns come
 * from the joined row. GetAllContacts picks either group set with a flag and also adds search
 * attributes. EscapeTableName keeps the caller's table name inside its bracket quoting, and errors
 * are logged while whatever was read so far is returned.
 */
namespace Elderix.DataAccessLayer
{
    using Elderix.Communicator.Models;
    using Common.Logging;
    using System.Collections.Generic;
    using System.Data;
    using System;
    using System.Diagnostics;
    using System.Data.SQLite;
    using System.Linq;

    /// <summary>
    /// Manage SQLite database connection 
    /// and query.
    /// </summary>
    public partial class DBAccess
    {
        /// <summary>
        /// Read records from SQLite to create list of all contacts
        /// </summary>
        public List<IContact> GetAllLocalContacts(string tableName, string DBPath)
        {
            // The list is created outside the try so that it is returned in every case. A failure
            // before the query gives an empty list. A failure while reading gives the contacts
            // finished before the failing row.
            List<IContact> contactadresses = new List<IContact>();
            try
            {
                Stopwatch allStopWatch = Stopwatch.StartNew();
                string queryStr = string.Empty;
                int recordCount = 0;
                contactadresses.Clear();
                SQLiteConnection conn = null;
                // DBPath goes to the SQLiteConnection constructor, which takes a connection
                // string, so the value must be a full connection string and not just a file path.
                conn = new SQLiteConnection(DBPath);
                // A newly constructed connection starts Closed, so in practice this opens it every
                // time.
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }

                DataSet ds = new DataSet();
                SQLiteCommand sqlcon = new SQLiteCommand(conn);
                try
                {
                    SQLiteDataReader dr = null;
                    //// Get the all contacts from the respective client Database
                    queryStr = string.Format("SELECT Contact.*,ContactGroup.ParentGroup from [{0}] AS contact INNER JOIN MICOllABUCAContactGroup AS ContactGroup ON Contact.UUID = ContactGroup.UUID WHERE ContactGroup.ParentGroup NOT LIKE '%Corporate Directory%'", EscapeTableName(tableName));
                    sqlcon.CommandText = queryStr;
                    sqlcon.Connection = conn;
                    dr = sqlcon.ExecuteReader();

                    // Each pass builds one complete contact. An exception anywhere in the body
                    // jumps to the inner catch and ends the loop, so later rows are never read.
                    while (dr.Read())
                    {
                        IContact contactAddress = new Contact();
                        //// Set the properties from the response via DB
                        contactAddress.UUID = dr["UUID"].ToString();
                        // ParentGroup comes from the joined group row, not from the contact table,
                        // so duplicate contacts from several groups differ only in GroupId.
                        contactAddress.GroupId = dr["ParentGroup"] != DBNull.Value ? Convert.ToString(dr["ParentGroup"]) : null;
                        // Child rows are looked up per contact with UUID as the key. This costs
                        // one extra query each for phones, emails and messengers for every contact
                        // row.
                        SQLiteDataReader phoneCount = this.GetTableData(TableName.MICOLLABUCAPHONE, contactAddress.UUID, DBPath);
                        while (phoneCount.Read())
                        {
                            Phone phone = new Phone();
                            if (phoneCount["ContactType"] != DBNull.Value)
                            {
                                // Enum.ToObject accepts integers that have no named member, so an
                                // unknown stored code becomes an unnamed ContactType value rather
                                // than an error.
                                phone.ContactType = (Elderix.Communicator.Models.ContactType)Enum.ToObject(typeof(Communicator.Models.ContactType), Convert.ToInt32(phoneCount["ContactType"]));
                            }

                            // A missing number or extension becomes an empty string, while a
                            // missing label stays null, so only Label needs a null check
                            // downstream.
                            phone.Number = phoneCount["PhoneNo"] != DBNull.Value ? phoneCount["PhoneNo"].ToString() : string.Empty;
                            phone.EhduNumber = phoneCount["EhduNumber"] != DBNull.Value ? phoneCount["EhduNumber"].ToString() : string.Empty;
                            phone.Label = phoneCount["PhoneName"] != DBNull.Value ? phoneCount["PhoneName"].ToString() : null;
                            if (phoneCount["DialType"] != DBNull.Value)
                            {
                                phone.DialType = (DialType)Enum.ToObject(typeof(DialType), Convert.ToInt32(phoneCount["DialType"]));
                            }

                            phone.Detail = new PhoneDetail();
                            if (phoneCount["DeviceType"] != DBNull.Value)
                            {
                                string device = Convert.ToString(phoneCount["DeviceType"]);
                                // DeviceType is stored as a comma-separated list: "Desk,Mobile"
                                // becomes the entries "Desk" and "Mobile". Parts are not trimmed,
                                // so "Desk, Mobile" yields " Mobile", and an empty string yields a
                                // single empty entry.
                                IList<string> deviceType = device.Split(',').ToList();
                                phone.DeviceTypes.AddRange(deviceType);
                            }

                            // Only the stored integer 1 marks a phone as default. Any other number
                            // sets false, and NULL leaves the Phone's initial value untouched.
                            if (phoneCount["IsDefault"] != DBNull.Value)
                            {
                                if (Convert.ToInt32(phoneCount["IsDefault"]) == 1)
                                {
                                    phone.IsDefault = true;
                                }
                                else
                                {
                                    phone.IsDefault = false;
                                }
                            }

                            // A fresh AccountCode is always attached, so AccountCode is never null
                            // on these phones even when its Number is.
                            phone.AccountCode = new AccountCode();
                            phone.AccountCode.Number = (phoneCount["AccountCode"] != DBNull.Value) ? Convert.ToString(phoneCount["AccountCode"]) : null;
                            ////  fill the ContactInfoMode.phone property
                            contactAddress.Phones.Add(phone);
                        }

                        //// Get email from the email table based on the UUID
                        SQLiteDataReader emailCount = this.GetTableData(TableName.MICOLLABUCAEMAIL, contactAddress.UUID, DBPath);
                        while (emailCount.Read())
                        {
                            IEmail email = new Email();
                            // A NULL EmailId becomes 0, so several emails can share ID 0.
                            email.ID = emailCount["EmailId"] != DBNull.Value ? Convert.ToInt32(emailCount["EmailId"]) : 0;
                            email.EmailAddress = emailCount["Address"] != DBNull.Value ? emailCount["Address"].ToString() : null;
                            if (emailCount["ContactType"] != DBNull.Value)
                            {
                                email.ContactType = (ContactType)Enum.ToObject(typeof(ContactType), Convert.ToInt32(emailCount["ContactType"]));
                            }

                            email.Label = emailCount["Label"] != DBNull.Value ? emailCount["Label"].ToString() : null;
                            if (emailCount["IsDefault"] != DBNull.Value)
                            {
                                // Convert.ToBoolean treats any nonzero number as true. A stored 2
                                // therefore marks an email as default, although the same value
                                // would not mark a phone.
                                email.IsDefault = Convert.ToBoolean(emailCount["IsDefault"]);
                            }

                            //// Fill the ContactInfoMode.Email property
                            contactAddress.Emails.Add(email);
                        }

                        // Both child readers are disposed only after both loops have run.
                        phoneCount.Dispose();
                        emailCount.Dispose();
                        // Groups are attached after phones and emails but before the scalar
                        // columns are copied. The method is given the contact object itself rather
                        // than returning a value.
                        this.GetGroupsByUUID(contactAddress, DBPath);
                        // get other values from data base
                        contactAddress.Address = dr["Address"] != DBNull.Value ? dr["Address"].ToString() : null;
                        contactAddress.FirstName = dr["FirstName"] != DBNull.Value ? dr["FirstName"].ToString() : null;
                        contactAddress.ID = Convert.ToString(dr["UUID"]);
                        contactAddress.CompanyName = dr["CompanyName"] != DBNull.Value ? dr["CompanyName"].ToString() : null;
                        // This column has no NULL check, and Convert.ToInt32 throws on DBNull. A
                        // contact row with NULL ContactType ends the whole read at that row.
                        contactAddress.ContactType = (ContactType)Enum.ToObject(typeof(ContactType), Convert.ToInt32(dr["ContactType"]));
                        // UCAddress contacts are tagged with the Lync PIMType. Other types keep
                        // whatever PIMType a new Contact starts with.
                        if (contactAddress.ContactType == ContactType.UCAddress)
                        {
                            contactAddress.PIMType = (PIMType)PIMType.Lync;
                        }

                        contactAddress.LastName = dr["LastName"] != DBNull.Value ? Convert.ToString(dr["LastName"]) : null;
                        contactAddress.MiddleName = (dr["MiddleName"] != DBNull.Value) ? Convert.ToString(dr["MiddleName"]) : null;
                        contactAddress.PictureURL = dr["PictureURL"] != DBNull.Value ? Convert.ToString(dr["PictureURL"]) : null;
                        contactAddress.VoiceMailBox = dr["VoiceMailBox"] != DBNull.Value ? Convert.ToString(dr["VoiceMailBox"]) : null;
                        contactAddress.VoiceMailNumber = dr["VoiceMailNumber"] != DBNull.Value ? Convert.ToString(dr["VoiceMailNumber"]) : null;
                        contactAddress.ForeignKey = dr["ForeignKey"] != DBNull.Value ? Convert.ToString(dr["ForeignKey"]) : null;

                        if (contactAddress.ContactType == ContactType.UCAddress)
                        {
                            if (dr["AddressDestinationLogin"] != DBNull.Value)
                            {
                                string originatorDestinationLogin = dr["AddressDestinationLogin"].ToString();
                            }

                            if (dr["AddressDestination"] != DBNull.Value)
                            {
                                string toAddress = Convert.ToString(dr["AddressDestination"]);
                            }

                            // Convert.ToString turns DBNull into an empty string, so a UCAddress
                            // contact always gets this Lync messenger entry, even when both
                            // address columns are NULL.
                            contactAddress.Messengers.Add(new ContactCommunicatorPresence(Convert.ToString(dr["AddressDestinationLogin"]), Convert.ToString(dr["AddressDestination"]), (PresenceProvider)PresenceProvider.Lync));
                        }
                        SQLiteDataReader messanger = this.GetTableData(TableName.MICOLLABUCAMESSENGER, contactAddress.UUID, DBPath);
                        while (messanger.Read())
                        {
                            // Convert.ToInt16 throws on a NULL PresenceProvider or on a value
                            // outside the Int16 range, and that ends the read like any other
                            // error.
                            int provider = Convert.ToInt16(messanger["PresenceProvider"]);
                            // Messenger rows whose provider is Lync are skipped. The only Lync
                            // entry on a contact is the one built from the contact row just above.
                            if (Convert.ToInt16((int)PresenceProvider.Lync) != provider)
                            {
                                IContactCommunicatorPresence msgrContact = new ContactCommunicatorPresence();
                                // A NULL IsDefault means not default; any nonzero number means
                                // default.
                                msgrContact.IsDefault = messanger["IsDefault"] != DBNull.Value ? Convert.ToBoolean(messanger["IsDefault"]) : false;
                                msgrContact.DisplayName = messanger["DisplayName"] != DBNull.Value ? messanger["DisplayName"].ToString() : null;
                                if (messanger["ContactType"] != DBNull.Value)
                                {
                                    msgrContact.ContactType = (ContactType)Enum.ToObject(typeof(ContactType), Convert.ToInt32(messanger["ContactType"]));
                                }

                                msgrContact.Label = messanger["Label"] != DBNull.Value ? Convert.ToString(messanger["Label"]) : null;
                                // The provider value read above is reused here instead of
                                // rereading the column.
                                msgrContact.PresenceProvider = (PresenceProvider)Enum.ToObject(typeof(PresenceProvider), provider);
                                msgrContact.LoginName = messanger["LoginName"] != DBNull.Value ? Convert.ToString(messanger["LoginName"]) : null;
                                contactAddress.Messengers.Add(msgrContact);
                            }
                        }

                        messanger.Dispose();
                        // The contact is added only after all its child data has been read, so a
                        // failure partway through leaves that contact out of the result.
                        contactadresses.Add(contactAddress);
                        recordCount++;
                        contactAddress.Dispose();
                    }

                    allStopWatch.Stop();
                }
                catch (Exception ex)
                {
                    // The error is only logged, which still lets the connection be closed below.
                    logger.Error(ex);
                    string msg = ex.Message;
                }

                // This is reached both on success and after an inner failure. A failure while
                // opening the connection skips it and goes to the outer catch.
                conn.Close();
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                string msg = ex.Message;
            }

            // Never null: an empty list when nothing was read, or a partial list after an error.
            return contactadresses;
        }

        /// <summary>
        /// Read records from SQLite to create list of all contacts
        /// </summary>
        /// <returns>Returns all cached contact</returns>
        public List<IContact> GetAllContacts(string tableName, string DBPath, bool IsDownloadZipFile)
        {
            // The structure is the same as GetAllLocalContacts. It differs only in how the query
            // is chosen and in the per-contact search attributes.
            List<IContact> contactadresses = new List<IContact>();
            try
            {
                Stopwatch allStopWatch = Stopwatch.StartNew();
                string queryStr = string.Empty;
                int recordCount = 0;
                contactadresses.Clear();
                SQLiteConnection conn = null;
                conn = new SQLiteConnection(DBPath);
                if (conn.State == ConnectionState.Closed)
                {
                    conn.Open();
                }

                DataSet ds = new DataSet();
                SQLiteCommand sqlcon = new SQLiteCommand(conn);
                try
                {
                    SQLiteDataReader dr = null;
                    //// Get the all contacts from the respective client Database
                    if (IsDownloadZipFile)
                    {
                        // When IsDownloadZipFile is true, the query matches GetAllLocalContacts:
                        // contacts outside the Corporate Directory groups, with no row limit.
                        queryStr = string.Format("SELECT Contact.*,ContactGroup.ParentGroup from [{0}] AS contact INNER JOIN MICOllABUCAContactGroup AS ContactGroup ON Contact.UUID = ContactGroup.UUID WHERE ContactGroup.ParentGroup NOT LIKE '%Corporate Directory%'", EscapeTableName(tableName));
                    }
                    else
                    {
                        // Otherwise it returns the opposite set, contacts whose group name
                        // contains "Corporate Directory", capped at 1000 joined rows. With no
                        // ORDER BY, SQLite decides which 1000 rows are returned.
                        queryStr = string.Format(string.Format("SELECT Contact.*,ContactGroup.ParentGroup from [{0}] AS contact INNER JOIN MICOllABUCAContactGroup AS ContactGroup ON Contact.UUID = ContactGroup.UUID WHERE ContactGroup.ParentGroup LIKE '%Corporate Directory%' LIMIT 1000", EscapeTableName(tableName)));
                    }
                    sqlcon.CommandText = queryStr;
                    sqlcon.Connection = conn;
                    dr = sqlcon.ExecuteReader();

                    while (dr.Read())
                    {
                        IContact contactAddress = new Contact();
                        //// Set the properties from the response via DB
                        contactAddress.UUID = dr["UUID"].ToString();
                        contactAddress.GroupId = dr["ParentGroup"] != DBNull.Value ? Convert.ToString(dr["ParentGroup"]) : null;
                        // This is the same per-contact child lookup by UUID as in
                        // GetAllLocalContacts.
                        SQLiteDataReader phoneCount = this.GetTableData(TableName.MICOLLABUCAPHONE, contactAddress.UUID, DBPath);
                        while (phoneCount.Read())
                        {
                            Phone phone = new Phone();
                            if (phoneCount["ContactType"] != DBNull.Value)
                            {
                                phone.ContactType = (Elderix.Communicator.Models.ContactType)Enum.ToObject(typeof(Communicator.Models.ContactType), Convert.ToInt32(phoneCount["ContactType"]));
                            }

                            phone.Number = phoneCount["PhoneNo"] != DBNull.Value ? phoneCount["PhoneNo"].ToString() : string.Empty;
                            phone.EhduNumber = phoneCount["EhduNumber"] != DBNull.Value ? phoneCount["EhduNumber"].ToString() : string.Empty;
                            phone.Label = phoneCount["PhoneName"] != DBNull.Value ? phoneCount["PhoneName"].ToString() : null;
                            if (phoneCount["DialType"] != DBNull.Value)
                            {
                                phone.DialType = (DialType)Enum.ToObject(typeof(DialType), Convert.ToInt32(phoneCount["DialType"]));
                            }

                            phone.Detail = new PhoneDetail();
                            if (phoneCount["DeviceType"] != DBNull.Value)
                            {
                                string device = Convert.ToString(phoneCount["DeviceType"]);
                                IList<string> deviceType = device.Split(',').ToList();
                                phone.DeviceTypes.AddRange(deviceType);
                            }

                            // As for phones above, only the stored value 1 counts as default.
                            if (phoneCount["IsDefault"] != DBNull.Value)
                            {
                                if (Convert.ToInt32(phoneCount["IsDefault"]) == 1)
                                {
                                    phone.IsDefault = true;
                                }
                                else
                                {
                                    phone.IsDefault = false;
                                }
                            }

                            phone.AccountCode = new AccountCode();
                            phone.AccountCode.Number = (phoneCount["AccountCode"] != DBNull.Value) ? Convert.ToString(phoneCount["AccountCode"]) : null;
                            ////  fill the ContactInfoMode.phone property
                            contactAddress.Phones.Add(phone);
                        }

                        //// Get email from the email table based on the UUID
                        SQLiteDataReader emailCount = this.GetTableData(TableName.MICOLLABUCAEMAIL, contactAddress.UUID, DBPath);
                        while (emailCount.Read())
                        {
                            IEmail email = new Email();
                            email.ID = emailCount["EmailId"] != DBNull.Value ? Convert.ToInt32(emailCount["EmailId"]) : 0;
                            email.EmailAddress = emailCount["Address"] != DBNull.Value ? emailCount["Address"].ToString() : null;
                            if (emailCount["ContactType"] != DBNull.Value)
                            {
                                email.ContactType = (ContactType)Enum.ToObject(typeof(ContactType), Convert.ToInt32(emailCount["ContactType"]));
                            }

                            email.Label = emailCount["Label"] != DBNull.Value ? emailCount["Label"].ToString() : null;
                            if (emailCount["IsDefault"] != DBNull.Value)
                            {
                                // Any nonzero stored value marks the email as default.
                                email.IsDefault = Convert.ToBoolean(emailCount["IsDefault"]);
                            }

                            //// Fill the ContactInfoMode.Email property
                            contactAddress.Emails.Add(email);
                        }
                        phoneCount.Dispose();
                        emailCount.Dispose();
                        this.GetGroupsByUUID(contactAddress, DBPath);
                        // get other values from data base
                        contactAddress.Address = dr["Address"] != DBNull.Value ? dr["Address"].ToString() : null;
                        contactAddress.FirstName = dr["FirstName"] != DBNull.Value ? dr["FirstName"].ToString() : null;
                        contactAddress.ID = Convert.ToString(dr["UUID"]);
                        contactAddress.CompanyName = dr["CompanyName"] != DBNull.Value ? dr["CompanyName"].ToString() : null;
                        // A NULL ContactType throws here and stops the read at this row, returning
                        // the contacts already finished.
                        contactAddress.ContactType = (ContactType)Enum.ToObject(typeof(ContactType), Convert.ToInt32(dr["ContactType"]));
                        if (contactAddress.ContactType == ContactType.UCAddress)
                        {
                            contactAddress.PIMType = (PIMType)PIMType.Lync;
                        }
                        contactAddress.LastName = dr["LastName"] != DBNull.Value ? Convert.ToString(dr["LastName"]) : null;
                        contactAddress.MiddleName = (dr["MiddleName"] != DBNull.Value) ? Convert.ToString(dr["MiddleName"]) : null;
                        contactAddress.PictureURL = dr["PictureURL"] != DBNull.Value ? Convert.ToString(dr["PictureURL"]) : null;
                        contactAddress.VoiceMailBox = dr["VoiceMailBox"] != DBNull.Value ? Convert.ToString(dr["VoiceMailBox"]) : null;
                        contactAddress.VoiceMailNumber = dr["VoiceMailNumber"] != DBNull.Value ? Convert.ToString(dr["VoiceMailNumber"]) : null;
                        contactAddress.ForeignKey = dr["ForeignKey"] != DBNull.Value ? Convert.ToString(dr["ForeignKey"]) : null;

                        if (contactAddress.ContactType == ContactType.UCAddress)
                        {
                            if (dr["AddressDestinationLogin"] != DBNull.Value)
                            {
                                string originatorDestinationLogin = dr["AddressDestinationLogin"].ToString();
                            }

                            if (dr["AddressDestination"] != DBNull.Value)
                            {
                                string toAddress = Convert.ToString(dr["AddressDestination"]);
                            }

                            // Convert.ToString gives an empty string for NULL columns, so the Lync
                            // entry is added regardless.
                            contactAddress.Messengers.Add(new ContactCommunicatorPresence(Convert.ToString(dr["AddressDestinationLogin"]), Convert.ToString(dr["AddressDestination"]), (PresenceProvider)PresenceProvider.Lync));
                        }
                        SQLiteDataReader messenger = this.GetTableData(TableName.MICOLLABUCAMESSENGER, contactAddress.UUID, DBPath);
                        while (messenger.Read())
                        {
                            int provider = Convert.ToInt16(messenger["PresenceProvider"]);
                            // Lync rows are skipped, leaving the entry built from the contact row
                            // as the only Lync messenger.
                            if (Convert.ToInt16((int)PresenceProvider.Lync) != provider)
                            {
                                IContactCommunicatorPresence msgrContact = new ContactCommunicatorPresence();
                                msgrContact.IsDefault = messenger["IsDefault"] != DBNull.Value ? Convert.ToBoolean(messenger["IsDefault"]) : false;
                                msgrContact.DisplayName = messenger["DisplayName"] != DBNull.Value ? messenger["DisplayName"].ToString() : null;
                                if (messenger["ContactType"] != DBNull.Value)
                                {
                                    msgrContact.ContactType = (ContactType)Enum.ToObject(typeof(ContactType), Convert.ToInt32(messenger["ContactType"]));
                                }

                                msgrContact.Label = messenger["Label"] != DBNull.Value ? Convert.ToString(messenger["Label"]) : null;
                                msgrContact.PresenceProvider = (PresenceProvider)Enum.ToObject(typeof(PresenceProvider), provider);
                                msgrContact.LoginName = messenger["LoginName"] != DBNull.Value ? Convert.ToString(messenger["LoginName"]) : null;
                                contactAddress.Messengers.Add(msgrContact);
                            }
                        }

                        messenger.Dispose();
                        #region Added for search filter (CP/AD/Addressbook)
                        // The attributes used by search filtering are added after messengers and
                        // before the contact is stored. A failure here drops this contact and ends
                        // the loop.
                        this.GetSearchExtraAttribute(DBPath, contactAddress);
                        #endregion
                        contactadresses.Add(contactAddress);
                        recordCount++;
                    }

                    allStopWatch.Stop();
                }
                catch (Exception ex)
                {
                    // The error is logged only; the connection is still closed below and the
                    // partial list is returned.
                    logger.Error(ex);
                    string msg = ex.Message;
                }

                conn.Close();
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                string msg = ex.Message;
            }

            return contactadresses;
        }

        /// <summary>
        /// Escapes a table name for use inside square brackets in a query.
        /// </summary>
        private static string EscapeTableName(string tableName)
        {
            // Inside a bracket-quoted SQLite identifier a closing bracket is written twice, so
            // "my]table" becomes "my]]table" and cannot end the identifier early. Null passes
            // through as null, and string.Format then inserts nothing, producing "[]".
            return tableName == null ? null : tableName.Replace("]", "]]");
        }
    }
}
