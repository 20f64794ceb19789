using Common.Logging;
using Elderix.Communicator.Collections;
using Elderix.Communicator.Models;
using Elderix.Communicator.WebServices.UCSWebService;
using Elderix.DataAccessLayer;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Documents;
using Contact = Elderix.Communicator.WebServices.UCSWebService.Contact;

namespace SyriFen.YA3.DataProviders
{
    /// <summary>
    /// Contact provider using a SQLite database.
    /// </summary>
    public class SQLContactProvider : IDisposable
    {
        /// <summary>
        /// The is disposed flag.
        /// </summary>
        private bool isDisposed;

        /// <summary>
        /// The local contact list.
        /// </summary>
        private static List<IContact> localContact = new List<IContact>();
        
        /// <summary>
        /// The logger
        /// </summary>
        private readonly ILog logger = LogManager.GetLogger<SQLContactProvider>();

        /// <summary>
        /// Initializes a new instance of the SQLContactProvider class.
        /// </summary>
        public SQLContactProvider()
        {
        }

        /// <summary>
        /// Initializes a new instance of the SQLContactProvider class.
        /// </summary>
        /// <param name="dbpath">DBPath parameter</param>
        public SQLContactProvider(string dbpath)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SQLContactProvider"/> class.
        /// </summary>
        /// <param name="dbpath">dbpath</param>
        /// <param name="dbname">database name</param>
        /// <param name="tableName">table name</param>
        public SQLContactProvider(string dbpath, string dbname, string tableName)
        {
            // The path and name are joined with a backslash, so dbpath "C:\Data" and dbname
            // "contacts.db" give "DataSource=C:\Data\contacts.db". A dbpath that already ends in a
            // backslash yields a doubled separator.
            this.TableName = tableName;
            this.DBPath = dbpath;
            this.DBName = dbname;
            this.ConnetionString = "DataSource=" + dbpath + "\\" + dbname;
        }

        /// <summary>
        /// Initializes a new instance of the SQLContactProvider class.
        /// </summary>
        /// <param name="tableName">Table name</param>
        /// <param name="connectionString">Connection string</param>
        public SQLContactProvider(string tableName, string connectionString)
        {
            // DBPath and DBName stay null with this constructor. The methods below use only
            // ConnetionString and TableName.
            this.ConnetionString = connectionString;
            this.TableName = tableName;
        }

        /// <summary>
        /// Finalizes an instance of the SQLContactProvider class.
        /// </summary>
        ~SQLContactProvider()
        {
            // Dispose only sets the flag, so the finalizer releases nothing. No method checks
            // isDisposed, so calls keep working after Dispose.
            if (!isDisposed)
            {
                Dispose();
            }
        }

        /// <summary>
        /// Gets or sets the DB path.
        /// </summary>
        public string DBPath { get; set; }

        /// <summary>
        /// Gets or sets the DB name.
        /// </summary>
        public string DBName { get; set; }

        /// <summary>
        /// Gets or sets the table name.
        /// </summary>
        public string TableName { get; set; }

        /// <summary>
        /// Gets or sets the connetion string.
        /// </summary>
        public string ConnetionString { get; set; }

        /// <summary>
        /// Gets or sets the search result.
        /// </summary>
        public IList<IContact> SearchResult { get; set; }

        /// <summary>
        /// Gets or sets the local contact.
        /// </summary>
        public IList<IContact> LocalContact { get; set; }

        /// <summary>
        /// Gets or sets serverGroups
        /// </summary>
        public static IList<IContactGroup> ServerGroups { get; set; }

        /// <summary>
        /// Gets or sets corporate GroupID
        /// </summary>
        public string CorporateGroupID { get; set; }

        /// <summary>
        /// Gets or sets LocalContacts
        /// </summary>
        public List<IContact> LocalContacts { get; set; }

        /// <summary>
        /// Searches contacts; the result is currently always empty.
        /// </summary>
        /// <param name="filterText">Filter text</param>
        /// <returns>Search contact</returns>
        public IList<IContact> SearchContact(string filterText)
        {
            var objDBAccess = new DBAccess();
            string fileName = "\\ContactsJsonFile.dat";
            string path = System.Environment.CurrentDirectory;
            path = path + fileName;
            // A new empty list is returned on every call, never null, whatever filterText holds.
            return new List<IContact>();
        }

        /// <summary>
        /// Always reports success.
        /// </summary>
        /// <returns>Returns is comversation succesfull</returns>
        public bool TakeBack()
        {
            bool isComversationSuccesfull = false;

            try
            {
                return true;
            }
            catch (Exception ex)
            {
                logger.Error(ex);
                return isComversationSuccesfull;
            }
        }

        /// <summary>
        /// Check whether table has data or empty.
        /// </summary>
        /// <param name="tableName">Table name</param>
        /// <returns>return whether data populated or not</returns>
        public bool IsDataPopulated(string tableName)
        {
            bool isDataPopulated = false;
            try
            {
                var objDBAccess = new DBAccess();

                // The table is created if it is missing before it is checked, so a fresh database
                // reads as not populated instead of failing. Creation uses the TableName property,
                // while the check uses the tableName argument.
                if (objDBAccess.CreateDBAndTable(ConnetionString, TableName))
                {
                    isDataPopulated = objDBAccess.IsDataPopulated(ConnetionString, tableName);
                }

                return isDataPopulated;
            }
            catch (Exception ex)
            {
                // Any exception is logged and swallowed, so false means either "empty" or "could
                // not be checked".
                this.logger.Error(ex);
                var message = ex.Message;
                isDataPopulated = false;
            }

            return isDataPopulated;
        }

        /// <summary>
        /// Get all local contacts
        /// </summary>
        /// <returns>List of contacts</returns>
        public List<IContact> GetAllLoaclContacts()
        {
            try
            {
                DBAccess objDBAccess = new DBAccess();
                // If this throws, LocalContacts keeps whatever the previous load left (null before
                // the first success), and that stale value is returned.
                LocalContacts = objDBAccess.GetAllLocalContacts(TableName, ConnetionString);
            }
            catch (Exception ex)
            {
                this.logger.Error(ex);
            }

            return LocalContacts;
        }

        /// <summary>
        /// Loads all contacts into the shared LocalContacts property and returns it.
        /// isDownloadZipFile is passed to DBAccess unchanged. On failure, the previous
        /// LocalContacts is returned.
        /// </summary>
        public List<IContact> GetAllContacts(bool isDownloadZipFile)
        {
            try
            {
                DBAccess objDBAccess = new DBAccess();
                LocalContacts = objDBAccess.GetAllContacts(TableName, ConnetionString, isDownloadZipFile);
            }
            catch (Exception ex)
            {
                this.logger.Error(ex);
            }

            return LocalContacts;
        }

        /// <summary>
        /// Get all pim contacts
        /// </summary>
        /// <returns>List of contacts</returns>
        public List<IContact> GetAllPIMContacts()
        {
            try
            {
                DBAccess objDBAccess = new DBAccess();
                // GetAllLoaclContacts, GetAllContacts and this method all write the same
                // LocalContacts property, so each call replaces what the others loaded.
                LocalContacts = objDBAccess.GetAllPIMContacts(TableName, ConnetionString);
            }
            catch (Exception ex)
            {
                this.logger.Error(ex);
            }

            return LocalContacts;
        }

        /// <summary>
        /// Save contact data into SQLite database.
        /// </summary>
        /// <param name="lobjContact">IContact object</param>
        /// <returns>Status as boolean</returns>
        public bool SaveContact(IContact lobjContact)
        {
            bool status = false;
            try
            {
                var objDBAccess = new DBAccess();
                // Status becomes true only when DBAccess returns without throwing. Exceptions are
                // logged and not rethrown.
                objDBAccess.SaveContact(lobjContact,  ConnetionString, TableName);
                status = true;
                return status;
            }
            catch (Exception ex)
            {
                this.logger.Error(ex);
                return status;
            }
        }

        /// <summary>
        /// Save contact data into SQLite database.
        /// </summary>
        /// <param name="lobjContact">IContact object</param>
        /// <returns>Status as boolean</returns>
        public bool SavePimContact(IContact lobjContact)
        {
            bool status = false;
            try
            {
                var objDBAccess = new DBAccess();
                // Same contract as SaveContact: true means the call did not throw.
                objDBAccess.SavePimContact(lobjContact, ConnetionString, TableName);
                status = true;
                return status;
            }
            catch (Exception ex)
            {
                this.logger.Error(ex);
                return status;
            }
        }
        
        /// <summary>
        /// dbpath is ignored and the lookup always runs against ConnetionString. whereClause goes
        /// to DBAccess as given. Exceptions are not caught here and reach the caller.
        /// </summary>
        public bool IsRecordExist(string tableName, string whereClause, string dbpath)
        {
            var objDBAccess = new DBAccess();
            return objDBAccess.IsRecordExist(tableName, whereClause, ConnetionString);
                
        }

        /// <summary>
        /// This overload passes no connection string to DBAccess, unlike the one below. Exceptions
        /// reach the caller.
        /// </summary>
        public void SaveGroup(ThreadSafeObservableCollection<IContactGroup> groups, string contactId)
        {
            var objDBAccess = new DBAccess();
            objDBAccess.InsertConatctGroup(groups, contactId);
        }

        /// <summary>
        /// dbpath is ignored and ConnetionString is used instead. Exceptions reach the caller.
        /// </summary>
        public void SaveGroup(IContactGroup group, string contactId, string dbpath)
        {
            var objDBAccess = new DBAccess();
            objDBAccess.InsertConatctGroup(group, contactId, ConnetionString);
        }

        /// <summary>
        /// Save contact information into sqlite database
        /// </summary>
        /// <param name="lobjContactList">IContact list object</param>
        /// <returns>Status as boolean</returns>
        public bool InsertContactsInformation(IList<IContact> lobjContactList)
        {
            bool status = false;
            try
            {
                var objDBAccess = new DBAccess();
                // True only when the bulk insert did not throw. On failure, the error is logged
                // and false is returned.
                objDBAccess.InsertContactsInformation(ConnetionString, lobjContactList, TableName);
                status = true;
            }
            catch (Exception ex)
            {
                this.logger.Error(ex);
                status = false;
            }

            return status;
        }
        
        /// <summary>
        /// Insert contact information into sqlite database
        /// </summary>
        /// <param name="lobjContact">IContact object</param>
        /// <returns>Status as boolean</returns>
        public bool InsertContactInformation(IContact lobjContact)
        {
            bool status = false;
            try
            {
                var objDBAccess = new DBAccess();
                objDBAccess.InsertContactInformation(ConnetionString, lobjContact, TableName);
                status = true;
            }
            catch (Exception ex)
            {
                this.logger.Error(ex);
                status = false;
            }

            return status;
        }
        
        /// <summary>
        /// Removes a contact from a group.
        /// </summary>
        /// <param name="contactUUID">Contact UUID</param>
        /// <param name="groupID">Group ID</param>
        /// <param name="dbpath">DB path</param>
        /// <returns>Return whether contact is deleted.</returns>
        public bool DeleteContactGroup(string contactUUID, string groupID, string dbpath)
        {
            bool isContactDeleted = false;
            try
            {
                var objDBAccess = new DBAccess();
                // dbpath is ignored. True means only that the call did not throw. Any value
                // DBAccess might report about affected rows is not examined.
                objDBAccess.DeleteContactGroup(contactUUID, groupID, ConnetionString);
                isContactDeleted = true;
            }
            catch (Exception ex)
            {
                this.logger.Error(ex);
            }

            return isContactDeleted;
        }

        /// <summary>
        /// Method returns whether contact is added to existing group
        /// </summary>
        /// <param name="contactUUID">Contact UUID</param>
        /// <param name="groupItem">IContactGroup object</param>
        /// <param name="tableName">Table Name</param>
        /// <param name="dbpath">DB path parameter</param>
        /// <returns>Returns whether contact is added to existing group</returns>
        public bool SaveContactFromExistingGroup(string contactUUID, IContactGroup groupItem, string tableName, string dbpath)
        {
            bool isContactDeletedSuccessfully = false;
            try
            {
                var objDBAccess = new DBAccess();
                // Uses the tableName argument rather than the TableName property, and ignores
                // dbpath. The returned flag reports only that this call completed without an
                // exception.
                objDBAccess.SaveContactFromExistingGroup(contactUUID, groupItem, tableName, ConnetionString);
                isContactDeletedSuccessfully = true;
            }
            catch (Exception ex)
            {
                this.logger.Error(ex);
            }

            return isContactDeletedSuccessfully;
        }
        
        /// <summary>
        /// Read data into table.
        /// </summary>
        /// <param name="filterText">Search text</param>
        /// <param name="MaxResult">Maximum number of results</param>
        /// <returns>List of IContact.</returns>
        public List<IContact> GetTableData(string filterText, int MaxResult)
        {
            List<IContact> _lstContact = null;
            try
            {
                double timetaken = 0.0;
                DBAccess objDBAccess = new DBAccess();
                // The elapsed-time output is discarded. The result is null, not an empty list,
                // when the query throws.
                _lstContact = objDBAccess.GetTableData(TableName, filterText, out timetaken, MaxResult, ConnetionString);
            }
            catch (Exception ex)
            {
                this.logger.Error(ex);
            }

            return _lstContact;
        }

        public ThreadSafeObservableCollection<IContact> GetContactsFromGroup(string groupUuid)
        {
            ThreadSafeObservableCollection<IContact> contacts = null;
            try
            {
                var objDBAccess = new DBAccess();
                // Returns null if the lookup throws, so callers must handle null as well as an
                // empty collection.
                contacts = objDBAccess.GetContactsByGroupID(groupUuid, TableName, ConnetionString);
            }
            catch (Exception ex)
            {
                this.logger.Error(ex);
            }

            return contacts;
        }

        /// <summary>
        /// Updates an existing contact.
        /// </summary>
        /// <param name="lobjContact">Contact to update</param>
        /// <returns>Return whether contact is updated.</returns>
        public bool UpdateContact(IContact lobjContact)
        {
            bool isContactUpdated = false;
            try
            {
                var objDBAccess = new DBAccess();
                // Exceptions are logged and swallowed here and in the delete and update methods
                // below.
                objDBAccess.UpdateContact(lobjContact, ConnetionString, TableName);
                isContactUpdated = true;
            }
            catch (Exception ex)
            {
                this.logger.Error(ex);
            }

            return isContactUpdated;
        }

        /// <summary>
        /// Deletes an existing contacts.
        /// </summary>
        /// <param name="UUIDs">Contact to delete</param>
        /// <returns>Return whether contact is updated.</returns>
        public bool DeleteContactFromUUIDs(string UUIDs)
        {
            bool isContactUpdated = false;
            try
            {
                var objDBAccess = new DBAccess();
                objDBAccess.DeleteContact(UUIDs, ConnetionString, TableName);
                isContactUpdated = true;
            }
            catch (Exception ex)
            {
                this.logger.Error(ex);
            }

            return isContactUpdated;
        }

        public bool DeletePimContactByForeignKey(string ForeignKey)
        {
            bool isContactUpdated = false;
            try
            {
                var objDBAccess = new DBAccess();
                objDBAccess.DeletePimContact(ForeignKey, ConnetionString, TableName);
                isContactUpdated = true;
            }
            catch (Exception ex)
            {
                this.logger.Error(ex);
            }

            return isContactUpdated;
        }

        /// <summary>
        /// Deletes an existing contacts.
        /// </summary>
        /// <param name="UUIDs">Contact to delete</param>
        /// <returns>Return whether contact is updated.</returns>
        public bool DeleteContactsFromUUIDs(string UUIDs)
        {
            bool isContactUpdated = false;
            try
            {
                var objDBAccess = new DBAccess();
                // Calls DeleteContacts, whereas DeleteContactFromUUIDs calls DeleteContact. Both
                // pass the UUIDs string unchanged.
                objDBAccess.DeleteContacts(UUIDs, ConnetionString, TableName);
                isContactUpdated = true;
            }
            catch (Exception ex)
            {
                this.logger.Error(ex);
            }

            return isContactUpdated;
        }

        /// <summary>
        /// Deletes an existing corporate contacts.
        /// </summary>
        /// <returns>Return whether contact is deleted.</returns>
        public bool DeleteCorporateContacts()
        {
            bool isContactUpdated = false;
            try
            {
                var objDBAccess = new DBAccess();
                objDBAccess.DeleteCorporateContacts(ConnetionString, TableName);
                isContactUpdated = true;
            }
            catch (Exception ex)
            {
                this.logger.Error(ex);
            }

            return isContactUpdated;
        }
        
        /// <summary>
        /// Updates an contacts.
        /// </summary>
        /// <param name="lobjContacts">Contacts to update</param>
        /// <returns>Return whether contact is updated.</returns>
        public bool UpdateContacts(IList<IContact> lobjContacts)
        {
            bool isContactUpdated = false;
            try
            {
                var objDBAccess = new DBAccess();
                objDBAccess.UpdateContacts(lobjContacts, ConnetionString, TableName);
                isContactUpdated = true;
            }
            catch (Exception ex)
            {
                this.logger.Error(ex);
            }

            return isContactUpdated;
        }

        /// <summary>
        /// Updates an contacts.
        /// </summary>
        /// <param name="lobjContacts">Contacts to update</param>
        /// <returns>Return whether contact is updated.</returns>
        public bool UpdateContacts(IList<Contact> lobjContacts)
        {
            bool isContactUpdated = false;
            try
            {
                var objDBAccess = new DBAccess();
                // This overload takes the web-service Contact type aliased in the usings, not
                // IContact.
                objDBAccess.UpdateContacts(lobjContacts, ConnetionString, TableName);
                isContactUpdated = true;
            }
            catch (Exception ex)
            {
                this.logger.Error(ex);
            }

            return isContactUpdated;
        }
        
        /// <summary>
        /// Dispose method.
        /// </summary>
        public void Dispose()
        {
            // Only marks the instance disposed. No connection or other resource is held between
            // calls, so there is nothing to release.
            isDisposed = true;
        }

        /// <summary>
        /// This method adds the server contacts in database
        /// </summary>
        /// <param name="lobjServerContacts">Contacts from server</param>
        /// <returns>True, if inserted else false.</returns>
        public bool InsertServerContactsInformation(IList<Contact> lobjServerContacts)
        {
            bool status = false;
            try
            {
                var objDBAccess = new DBAccess();
                // Server records arrive as the web-service Contact type and are written to
                // TableName.
                status = objDBAccess.InsertServerContactsInformation(lobjServerContacts, ConnetionString, TableName);
            }
            catch (Exception ex)
            {
                this.logger.Error(ex);
            }

            return status;
        }

        /// <summary>
        /// Searches for contact using phone number.
        /// </summary>
        /// <param name="filterText">The filter test.</param>
        /// <param name="tableName">Name of the table.</param>
        /// <returns>List of contacts.</returns>
        public List<IContact> SearchContactByPhoneNo(string filterText, string tableName)
        {
            List<IContact> _searchResult = new List<IContact>();
            DBAccess objDBAccess = new DBAccess();
            // Exceptions are not caught here and reach the caller. Uses the tableName argument,
            // not the TableName property.
            _searchResult = objDBAccess.SearchContactByPhone(filterText, tableName, ConnetionString);
            return _searchResult;
        }

        /// <summary>
        /// Renames an existing contact group.
        /// </summary>
        /// <param name="GroupId">Group Id</param>
        /// <param name="NewGroupName">New group name</param>
        /// <returns>Return operation successfull or not</returns>
        public bool RenameContactGroup(string GroupId, string NewGroupName)
        {
            bool isContactUpdated = false;
            try
            {
                var objDBAccess = new DBAccess();
                objDBAccess.RenameContactGroup(GroupId, NewGroupName, ConnetionString);
                // True only when the rename call did not throw.
                isContactUpdated = true;
            }
            catch (Exception ex)
            {
                this.logger.Error(ex);
            }

            return isContactUpdated;
        }

        /// <summary>
        /// Add 1 new Contact in Personal Group.
        /// </summary>
        /// <param name="newGroup">New group</param>
        /// <param name="ContactUUID">ContactUUid</param>
        /// <returns>Return operation successfull or not</returns>
        public bool AddContactinNewGroup(IContactGroup newGroup, string ContactUUID)
        {
            bool isContactAdded = false;
            try
            {
                var objDBAccess = new DBAccess();
                objDBAccess.AddContactinNewGroup(newGroup, ContactUUID, ConnetionString);
                // True only when DBAccess did not throw.
                isContactAdded = true;
            }
            catch (Exception ex)
            {
                this.logger.Error(ex);
            }

            return isContactAdded;
        }

        public List<IContact> ResolveContact(string UUID = "", string PhoneNumber = "", string FirstName = "", string LastName = "", string CompanyName = "", string loginName = "")
        {
            List<IContact> _list = null;
            try
            {
                double Timetaken = 0.0;
                DBAccess objDBAccess = new DBAccess();
                // Resolution returns at most 10 matches. All criteria default to empty strings,
                // and how DBAccess treats an empty criterion decides what matches.
                int MaxResult = 10;
                _list = objDBAccess.ResolveContact(TableName, ConnetionString, out Timetaken, MaxResult, UUID, PhoneNumber, FirstName, LastName, CompanyName, loginName);
            }
            catch (Exception ex)
            {
                this.logger.Error(ex);
            }

            return _list;
        }

        public List<Contact> GetServerContactsData(string filterText, int MaxResult)
        {
            List<Contact> _lstContact = null;
            try
            {
                double timetaken = 0.0;
                DBAccess objDBAccess = new DBAccess();
                // Returns the web-service Contact type rather than IContact. The result is null
                // when the query throws.
                _lstContact = objDBAccess.GetServerContactsData(TableName, filterText, out timetaken, MaxResult, ConnetionString);
            }
            catch (Exception ex)
            {
                this.logger.Error(ex);
            }

            return _lstContact;
        }

        public List<IContact> GetTableDataForConsole(string filterText, string GroupID, int MaxResult)
        {
            List<IContact> _lstContact = null;
            try
            {
                double timetaken = 0.0;
                DBAccess objDBAccess = new DBAccess();
                // GroupID is passed through to narrow the search. The result is null when the
                // query throws.
                _lstContact = objDBAccess.GetTableDataForConsole(TableName, filterText, GroupID, out timetaken, MaxResult, ConnetionString);
            }
            catch (Exception ex)
            {
                this.logger.Error(ex);
            }

            return _lstContact;
        }
        
        /// <summary>
        /// Mehod save searachable attribute in table
        /// </summary>
        /// <param name="contacts">List od contact</param>
        public void SaveSearchableAttribute(List<Contact> contacts)
        {
            DBAccess objDBAccess = new DBAccess();
            try
            {
                objDBAccess.SaveSearchableAttribute(ConnetionString, contacts);
            }
            catch (Exception e)
            {
                // Failures are logged at Info level and not rethrown, so callers cannot tell
                // whether the attributes were saved.
                logger.InfoFormat("Extra searchable attribute information has been inserted", e.Message);
            }
        }
    }
}
