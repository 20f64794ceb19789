/*
 * Reads contacts from SQLite tables into Contact models, and writes the extra attributes of server
 * contacts to the search-attribute table. Two of the readers build a query and pass it to
 * ReadContacts, which opens its own connection, maps each row and fills the contact's phones and
 * e-mails by looking them up by UUID. GetTableDataForConsole delegates to
 * ExecuteReaderContactsForConsoleWindow instead. Read failures are logged and give an empty or
 * partial list rather than an exception, while SaveSearchableAttribute lets its exceptions reach
 * the caller.
 */
namespace Elderix.DataAccessLayer
{
    using System;
    using System.Collections.Generic;
    using System.Data.SQLite;
    using Elderix.Communicator.Collections;
    using Elderix.Communicator.Models;
    using UCS = Elderix.Communicator.WebServices.UCSWebService;

    /// <summary>
    /// Contacts by group and of personal organizers, the console search, and the extra
    /// searchable attributes of server contacts.
    /// </summary>
    public partial class DBAccess
    {
        /// <summary>
        /// The contacts imported from a personal organizer (those with a foreign key), each with
        /// its phones and e-mails. Errors are logged and give the contacts read so far.
        /// </summary>
        public List<IContact> GetAllPIMContacts(string tableName, string connectionString)
        {
            // Rows whose ForeignKey is NULL or empty are left out, so only imported contacts come
            // back, sorted by first name and then by last name.
            return this.ReadContacts(connectionString, "SELECT * FROM [" + EscapeTableName(tableName) + "] WHERE ForeignKey IS NOT NULL AND ForeignKey <> '' ORDER BY FirstName, LastName");
        }

        /// <summary>
        /// The contacts that are members of the group with the given ID.
        /// </summary>
        public ThreadSafeObservableCollection<IContact> GetContactsByGroupID(string groupID, string tableName, string connectionString)
        {
            // Only the group ID is passed as a parameter, and the table names are placed in the
            // SQL text. Membership is resolved by an IN subquery, so a contact listed twice in the
            // group still gives one row.
            return new ThreadSafeObservableCollection<IContact>(this.ReadContacts(
                connectionString,
                "SELECT * FROM [" + EscapeTableName(tableName) + "] WHERE UUID IN (SELECT UUID FROM [" + TableName.MICOLLABUCAGROUP + "] WHERE GroupID = @groupId) ORDER BY FirstName, LastName",
                new SQLiteParameter("@groupId", groupID)));
        }

        /// <summary>
        /// The console window's search: by number prefix or by name words, within a group when
        /// groupID names one (see ExecuteReaderContactsForConsoleWindow).
        /// </summary>
        public List<IContact> GetTableDataForConsole(string tableName, string filterText, string groupID, out double timeTaken, int maxResult, string connectionString)
        {
            // The out value is set before the try because the catch path returns without the call
            // having assigned it, so a failure reports 0.
            timeTaken = 0;
            try
            {
                return this.ExecuteReaderContactsForConsoleWindow(filterText, out timeTaken, maxResult, connectionString, tableName, groupID);
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return new List<IContact>();
            }
        }

        /// <summary>
        /// Stores the additional information of server contacts (attributes other than the names
        /// and company, which are stored with the contact) as searchable attributes, replacing
        /// the contact's earlier values of the same attribute.
        /// </summary>
        public void SaveSearchableAttribute(string connectionString, List<UCS.Contact> contacts)
        {
            // One connection and one transaction cover every write. If a command throws, Commit is
            // not reached and the exception leaves the method.
            using (var connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                using (SQLiteTransaction transaction = connection.BeginTransaction())
                using (var command = new SQLiteCommand(connection))
                {
                    foreach (UCS.Contact contact in contacts)
                    {
                        if (contact.accountAdditionalInfoList == null)
                        {
                            continue;
                        }

                        foreach (var info in contact.accountAdditionalInfoList)
                        {
                            // Attributes with an empty name or value are skipped, and so is any
                            // attribute whose name contains one of the four name fields. Contains
                            // also matches longer names, such as one ending in FirstName.
                            if (string.IsNullOrEmpty(info.AttributeName) || string.IsNullOrEmpty(info.AttributeValue)
                                || info.AttributeName.Contains("FirstName") || info.AttributeName.Contains("LastName")
                                || info.AttributeName.Contains("MiddleName") || info.AttributeName.Contains("CompanyName"))
                            {
                                continue;
                            }

                            // The single command is reused for every attribute, so its parameters
                            // are cleared and then refilled for this pair, and the DELETE and the
                            // INSERT share them.
                            command.Parameters.Clear();
                            command.Parameters.Add(new SQLiteParameter("@uuid", contact.id));
                            command.Parameters.Add(new SQLiteParameter("@name", info.AttributeName));
                            command.Parameters.Add(new SQLiteParameter("@value", info.AttributeValue));
                            // Deleting before inserting leaves exactly one row for this UUID and
                            // attribute name. For example, saving Department twice for a contact
                            // keeps only the second value.
                            command.CommandText = "DELETE FROM [" + TableName.MICOLLABUCASEARCHATTRIBUTE + "] WHERE UUID = @uuid AND AttributeName = @name";
                            command.ExecuteNonQuery();
                            command.CommandText = "INSERT INTO [" + TableName.MICOLLABUCASEARCHATTRIBUTE + "] (UUID, AttributeName, AttributeValue) VALUES (@uuid, @name, @value)";
                            command.ExecuteNonQuery();
                        }
                    }

                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// The contacts of the rows a query returns, with their phones and e-mails.
        /// </summary>
        private List<IContact> ReadContacts(string connectionString, string sql, params SQLiteParameter[] parameters)
        {
            // The list is created outside the try, so rows mapped before an error are still
            // returned.
            var contacts = new List<IContact>();
            try
            {
                using (var connection = new SQLiteConnection(connectionString))
                {
                    connection.Open();
                    using (var command = new SQLiteCommand(sql, connection))
                    {
                        command.Parameters.AddRange(parameters);
                        using (SQLiteDataReader dr = command.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                var contact = new Contact();
                                // Convert.ToString turns a non-text UUID column into a string, and
                                // the same value becomes the contact's ID.
                                contact.UUID = Convert.ToString(dr["UUID"]);
                                contact.ID = contact.UUID;
                                // The as casts give null for a NULL column (DBNull) instead of
                                // throwing.
                                contact.FirstName = dr["FirstName"] as string;
                                contact.MiddleName = dr["MiddleName"] as string;
                                contact.LastName = dr["LastName"] as string;
                                contact.CompanyName = dr["CompanyName"] as string;
                                contact.Address = dr["Address"] as string;
                                contact.ForeignKey = dr["ForeignKey"] as string;
                                contact.PictureURL = dr["PictureURL"] as string;
                                contact.GroupId = dr["GroupId"] as string;
                                // A NULL ContactType maps to the member with value 0.
                                // Enum.ToObject also accepts numbers that no member defines, so 7
                                // gives a ContactType of 7.
                                contact.ContactType = (ContactType)Enum.ToObject(typeof(ContactType), dr["ContactType"] == DBNull.Value ? 0 : Convert.ToInt32(dr["ContactType"]));
                                contact.Phones.AddRange(this.GetPhoneDetailsByUUID(contact.UUID, connectionString));
                                // The e-mail reader is disposed by its using block before the next
                                // contact row is read.
                                using (SQLiteDataReader emails = this.GetTableData(TableName.MICOLLABUCAEMAIL, contact.UUID, connectionString))
                                {
                                    while (emails.Read())
                                    {
                                        IEmail email = new Email();
                                        email.EmailAddress = emails["Address"] as string;
                                        email.Label = emails["Label"] as string;
                                        // A NULL IsDefault reads as false.
                                        email.IsDefault = emails["IsDefault"] != DBNull.Value && Convert.ToBoolean(emails["IsDefault"]);
                                        contact.Emails.Add(email);
                                    }
                                }

                                contacts.Add(contact);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }

            return contacts;
        }
    }
}
