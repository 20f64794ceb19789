/*
 * Reads and writes a contact's group memberships and contact details in a SQLite store, as part of
 * the DBAccess class. Each group is stored as one row per contact, and its whole ancestry is
 * flattened into a ParentGroup string joined by "->". InsertConatctGroup builds that string
 * through GetAllParentGroups, and GetGroupsByUUID parses it back into a chain of ContactGroup
 * objects through AssignParentGroup. SaveContact is the main write path: for one contact it
 * deletes the existing phone, email, messenger, main and search-attribute rows by UUID, then
 * inserts fresh ones, calling per-detail insert methods that each open their own connection from
 * the same connection string. The phone, email, messenger and delete methods log and swallow
 * exceptions, while SaveContact logs and rethrows.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using Elderix.Communicator.Collections;
using Elderix.Communicator.Models;
using SyriFen.Library;
using Common.Logging;

namespace Elderix.DataAccessLayer
{
    public partial class DBAccess
    {
        #region  IContactGroup Methods
        /// <summary>
        /// Returns one leaf group per stored group row of the contact, with the contact added as
        /// that leaf's member and a freshly built parent chain above it. Parents are not shared
        /// between rows, so two rows under the same path give two separate chains.
        /// </summary>
        public ThreadSafeObservableCollection<IContactGroup> GetGroupsByUUID(IContact contact, string DBPath)
        {
            var groups = new ThreadSafeObservableCollection<IContactGroup>();
            // The reads below look up these columns by name, so a column renamed here must be
            // renamed in those reads too.
            var columnsToSelect = "DISTINCT UUID,GroupID,GROUPTYPE,ISEXPENDED,ISEXPENDED,IsExpandedTearOffWindow,IsRecyclingGroup,Name,GROUPOrder,ParentGroup ";
            // The contact's UUID and DBPath are handed to GetTableDistinctData, and the reader is
            // disposed when the loop ends.
            using (var reader = this.GetTableDistinctData(TableName.MICOLLABUCAGROUP, columnsToSelect, contact.UUID,DBPath))
            while (reader.Read())
            {
                IContactGroup groupItem = new ContactGroup();
                IContactGroup groupItem1 = null;
                // The column holds the enum's integer value, which is how both InsertConatctGroup
                // overloads write it with an (int) cast.
                groupItem.GroupType = (GroupType)Enum.ToObject(typeof(GroupType), Convert.ToInt32(reader["GroupType"]));
                groupItem.ID = reader["GroupID"].ToString();
                // Flags are stored as 1 or 0, and any stored value other than 1 reads back as
                // false.
                groupItem.IsExpanded = Convert.ToInt32(reader["IsExpended"]) == 1;
                groupItem.IsExpandedTearOffWindow = Convert.ToInt32(reader["IsExpandedTearOffWindow"]) == 1;
                groupItem.Name = reader["Name"].ToString();
                groupItem.Order = Convert.ToInt32(reader["GroupOrder"]);
                // The stored path, for example "Corporate Directory->Sales", is what rebuilds the
                // hierarchy. Values read into groupItem reach the result only where
                // AssignParentGroup copies them onto the new nodes.
                string parentGroup = groupItem.Name = reader["ParentGroup"].ToString();
                groupItem1 = AssignParentGroup(parentGroup, groupItem);
                // AssignParentGroup returns null when the path splits into no segments, for
                // example an empty ParentGroup, and such a row adds nothing to the result.
                if (groupItem1 != null)
                {
                    groupItem1.Members.Add(contact);
                    groups.Add(groupItem1);
                }
            }
            return groups;
        }


        /// <summary>
        /// Turns a "-&gt;" path into a linked chain of new ContactGroup objects, root first, and
        /// returns the last node, or null for an empty path. With "Corporate
        /// Directory-&gt;Sales-&gt;East", the root gets ID and name "Corporate Directory", then
        /// "Sales" gets ID "Corporate Directory-&gt;Sales" and "East" gets ID "Corporate
        /// Directory-&gt;Sales-&gt;East". Each node points to the one before it through
        /// ParentGroup.
        /// </summary>
        private IContactGroup AssignParentGroup(string parentGroups,IContactGroup contactGroup)
        {
            // RemoveEmptyEntries drops blanks left by doubled or trailing separators, so "A->->B"
            // yields the two segments A and B.
            var stringParentGroups = parentGroups.Split(new[] { "->" }
                                         , StringSplitOptions.RemoveEmptyEntries);
            // diplayGroup holds the node built for the previous segment and becomes the parent of
            // the next one. newGroup holds the latest node, and that node is what is returned.
            IContactGroup diplayGroup = null;
            IContactGroup newGroup = null;
            foreach (var item in stringParentGroups)
            {
                // This is an exact, case-sensitive match. A matching segment starts a new root
                // with no parent, even in the middle of a path, and this is the only branch that
                // copies Order.
                if (item.Equals("Corporate Directory"))
                {
                    diplayGroup = new ContactGroup( item, item, contactGroup.GroupType);
                    diplayGroup.IsExpanded = contactGroup.IsExpanded;
                    diplayGroup.IsExpandedTearOffWindow = contactGroup.IsExpandedTearOffWindow;
                    diplayGroup.ID = item;
                    diplayGroup.Order = contactGroup.Order;
                    newGroup = diplayGroup;
                }
                else if (diplayGroup == null)
                {
                    // For the first segment of a path that does not start with the directory name,
                    // the node reuses the stored row's ID. For example, ID "7" with name
                    // "Friends", and no parent.
                    newGroup = new ContactGroup(contactGroup.ID, item, contactGroup.GroupType);

                    newGroup.IsExpanded = contactGroup.IsExpanded;
                    newGroup.IsExpandedTearOffWindow = contactGroup.IsExpandedTearOffWindow;
                    newGroup.ParentGroup = diplayGroup;
                    diplayGroup = newGroup;
                }
                else
                {
                    // A child's ID extends its parent's ID, so under a root with ID "7" the
                    // segment "Work" gets "7->Work".
                    var parentGroupID = diplayGroup.ID + "->" + item;
                    newGroup = new ContactGroup( parentGroupID, item,contactGroup.GroupType);

                    newGroup.IsExpanded = contactGroup.IsExpanded;
                    newGroup.IsExpandedTearOffWindow = contactGroup.IsExpandedTearOffWindow;
                    newGroup.ParentGroup =diplayGroup;
                    diplayGroup = newGroup;
                }
               
            }
            return newGroup;

        }

        /// <summary>
        /// Inserts one phone row for the contact over a connection of its own. A failure is logged
        /// and not rethrown, so a caller such as SaveContact carries on with the next phone.
        /// </summary>
        public bool InsertNewContactsPhone(IPhone phone, string contactId, string connectionString)
        {
            SQLiteCommand myCommand = new SQLiteCommand();
            SQLiteConnection myconnection = new SQLiteConnection(connectionString);

            bool returnValue = false;
            try
            {
                if (myconnection.State == ConnectionState.Closed)
                {
                    myconnection.Open();
                }
                // The ten ? placeholders are filled in the order the parameters are added below,
                // so the Add calls must stay in the same order as the column list.
                var query = "Insert into [" + TableName.MICOLLABUCAPHONE +
                            "] (UUID,PhoneName, PhoneNo, EhduNumber,DeviceType,DialType,IsDefault,AccountCode,DialablePhoneNo,ContactType) values  (?,?,?,?,?,?,?,?,?,?) ";

                myCommand.CommandText = query;
                myCommand.Connection = myconnection;
                myCommand.Parameters.Add(new SQLiteParameter("UUID", contactId));
                myCommand.Parameters.Add(new SQLiteParameter("PhoneName", phone.Label));
                myCommand.Parameters.Add(new SQLiteParameter("PhoneNo", phone.Number));
                myCommand.Parameters.Add(new SQLiteParameter("EhduNumber", phone.EhduNumber));
              
                // Several device types are stored as one comma-joined string, so the entries "A"
                // and "B" become "A,B". A null or empty list stores an empty string.
                if (phone.DeviceTypes != null && phone.DeviceTypes.Count > 0)
                {
                    var deviceTypesString = string.Join(",", phone.DeviceTypes);
                    myCommand.Parameters.Add(new SQLiteParameter("DeviceType", deviceTypesString));
                }
                else
                {
                    myCommand.Parameters.Add(new SQLiteParameter("DeviceType", string.Empty));
                }

                // The enum is stored as its integer value.
                myCommand.Parameters.Add(new SQLiteParameter("DialType", Convert.ToInt32(phone.DialType)));
                myCommand.Parameters.Add(new SQLiteParameter("IsDefault", phone.IsDefault));
                
                var forcedAcc = string.Empty;
                // A missing AccountCode, or one with an empty number, is stored as an empty string
                // rather than null.
                if (phone.AccountCode != null && !string.IsNullOrEmpty(phone.AccountCode.Number))
                {
                    forcedAcc = phone.AccountCode.Number;
                }
                myCommand.Parameters.Add(new SQLiteParameter("AccountCode", forcedAcc));
                // The raw Number and the result of ExtractDigit on it are both kept, in separate
                // columns.
                myCommand.Parameters.Add(new SQLiteParameter("DialablePhoneNo", phone.Number.ExtractDigit()));
                myCommand.Parameters.Add(new SQLiteParameter("ContactType", Convert.ToInt32(phone.ContactType)));
                myCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            finally
            {
                // Disposing in finally releases the command and the connection on success and on a
                // logged failure alike.
                myCommand.Dispose();
                myconnection.Dispose();
            }
            return returnValue;
        }

        /// <summary>
        /// Walks from a group up through ParentGroup, appending names leaf first to the shared
        /// parentGroups field, and stops at the group that has no parent. East under Sales under
        /// Corporate Directory gives East, Sales, Corporate Directory. Because the field is
        /// instance state, each caller clears it first, and walks on one instance must not overlap.
        /// </summary>
        private void GetAllParentGroups(IContactGroup group)
        {
            if (group.ParentGroup == null)
            {
                parentGroups.Add(group.Name);
            }
            if(group.ParentGroup != null)
            {
                parentGroups.Add(group.Name);
                this.GetAllParentGroups(group.ParentGroup);
            }
        }

        /// <summary>
        /// Builds one insert per group for the contact. The commands carry no connection of their
        /// own and are handed to ExecuteCommand to run.
        /// </summary>
        public void InsertConatctGroup(ThreadSafeObservableCollection<IContactGroup> groups, string contactId)
        {
            foreach (var groupItem in groups)
            {
                SQLiteCommand myCommand = new SQLiteCommand();

                var query = "Insert into [" + TableName.MICOLLABUCAGROUP +
                        "](GroupID,UUID,GroupType,IsExpended,IsExpandedTearOffWindow,IsRecyclingGroup,GroupOrder,Name,ParentGroup) values (?,?,?,?,?,?,?,?,?)";

                myCommand = new SQLiteCommand();
                myCommand.CommandText = query;
                myCommand.Parameters.Add(new SQLiteParameter("GroupID", groupItem.ID));
                myCommand.Parameters.Add(new SQLiteParameter("UUID", contactId));
                // The flags are written as 1 or 0, matching the == 1 checks in GetGroupsByUUID.
                myCommand.Parameters.Add(new SQLiteParameter("GroupType", (int)groupItem.GroupType));
                myCommand.Parameters.Add(new SQLiteParameter("IsExpended", groupItem.IsExpanded ? 1 : 0));
                myCommand.Parameters.Add(new SQLiteParameter("IsExpandedTearOffWindow", groupItem.IsExpandedTearOffWindow ? 1 : 0));
                myCommand.Parameters.Add(new SQLiteParameter("IsRecyclingGroup", groupItem.IsRecyclingGroup ? 1 : 0));
                myCommand.Parameters.Add(new SQLiteParameter("GroupOrder", groupItem.Order));
                myCommand.Parameters.Add(new SQLiteParameter("Name", groupItem.Name));
                // Clearing first keeps the names from the previous group's walk out of this
                // group's path.
                parentGroups.Clear();
                GetAllParentGroups(groupItem);
                // Reversing the leaf-first list gives the root-first path that AssignParentGroup
                // parses, for example "Corporate Directory->Sales->East". The stored path ends
                // with the group's own name.
                var lParentGroups = string.Join("->", parentGroups.ToArray().AsEnumerable().Reverse());
                myCommand.Parameters.Add(new SQLiteParameter("ParentGroup", lParentGroups));
                this.ExecuteCommand(myCommand);
            }
        }

        /// <param name="groupItem"></param>
        /// <param name="contactId"></param>
        /// <param name="ConnectionString"></param>
        public void InsertConatctGroup(IContactGroup groupItem, string contactId,string ConnectionString)
        {
            // Single-group form of the insert above, run directly over a connection opened from
            // ConnectionString. There is no catch, so failures to open or insert reach the caller.
            SQLiteCommand myCommand = new SQLiteCommand();
            SQLiteConnection myconnection = new SQLiteConnection(ConnectionString);
            if (myconnection.State == ConnectionState.Closed)
            {
                myconnection.Open();
            }
            var query = "Insert into [" + TableName.MICOLLABUCAGROUP +
                        "](GroupID,UUID,GroupType,IsExpended,IsExpandedTearOffWindow,IsRecyclingGroup,GroupOrder,Name,ParentGroup) values (?,?,?,?,?,?,?,?,?) ";

            myCommand = new SQLiteCommand();
            myCommand.CommandText = query;
            myCommand.Connection = myconnection;
            myCommand.Parameters.Add(new SQLiteParameter("GroupID", groupItem.ID));
            myCommand.Parameters.Add(new SQLiteParameter("UUID", contactId));
            myCommand.Parameters.Add(new SQLiteParameter("GroupType", (int)groupItem.GroupType));
            myCommand.Parameters.Add(new SQLiteParameter("IsExpended", groupItem.IsExpanded ? 1 : 0));
            myCommand.Parameters.Add(new SQLiteParameter("IsExpandedTearOffWindow", groupItem.IsExpandedTearOffWindow ? 1 : 0));
            myCommand.Parameters.Add(new SQLiteParameter("IsRecyclingGroup", groupItem.IsRecyclingGroup ? 1 : 0));
            myCommand.Parameters.Add(new SQLiteParameter("GroupOrder", groupItem.Order));
            myCommand.Parameters.Add(new SQLiteParameter("Name", groupItem.Name));
            parentGroups.Clear();
            // Builds the same root-first path as the collection overload, with the same
            // clear-then-walk order on the shared field.
            GetAllParentGroups(groupItem);
            var lParentGroups = string.Join("->", parentGroups.ToArray().AsEnumerable().Reverse());
            myCommand.Parameters.Add(new SQLiteParameter("ParentGroup", lParentGroups));
            myCommand.ExecuteNonQuery();
            
        }

        /// <summary>
        /// Deletes the contact's row for one group. DBPath is used as the connection string, and
        /// errors are logged and swallowed, so the caller cannot tell whether a row was removed.
        /// </summary>
        public void DeleteContactGroup(string contactID, string groupId,string DBPath)
        {
            SQLiteCommand myCommand = new SQLiteCommand();
            SQLiteConnection myconnection = new SQLiteConnection(DBPath);
            try
            {
                if (myconnection.State == ConnectionState.Closed)
                {
                    myconnection.Open();
                }
                // Both values are bound as the named parameters @UUID and @GROUPID, so the delete
                // matches only rows with that exact contact and group.
                var query = "DELETE FROM [" + TableName.MICOLLABUCAGROUP + "] WHERE UUID=@UUID AND GroupID=@GROUPID";
                myCommand = new SQLiteCommand();
                myCommand.CommandText = query;
                myCommand.Connection = myconnection;
                myCommand.Parameters.AddWithValue("@UUID", contactID);
                myCommand.Parameters.AddWithValue("@GROUPID", groupId);
                myCommand.ExecuteNonQuery();
             }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }

        

        /// <summary>
        /// Removes every group row of the contact in one statement, with the same log-and-swallow
        /// handling as the overload above.
        /// </summary>
        public void DeleteContactGroup(string contactID,string DBPath)
        {
            SQLiteCommand myCommand = new SQLiteCommand();
            SQLiteConnection myconnection = new SQLiteConnection(DBPath);
            try
            {
                if (myconnection.State == ConnectionState.Closed)
                {
                    myconnection.Open();
                }
                var query = "DELETE FROM [" + TableName.MICOLLABUCAGROUP + "] WHERE UUID=@UUID";
                myCommand = new SQLiteCommand();
                myCommand.CommandText = query;
                myCommand.Connection = myconnection;
                myCommand.Parameters.AddWithValue("@UUID", contactID);
                myCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
        }
        #endregion

        /// <param name="email">email object</param>
        /// <param name="contactId">Contact ID</param>
        /// <param name="connectionString">UCA Connection String</param>
        public bool InsertNewContactsEmail(IEmail email, string contactId, string connectionString)
        {
            // Inserts one email row over a connection of its own. Like the phone insert, a failure
            // is logged and the caller continues.
            SQLiteConnection myconnection = new SQLiteConnection(connectionString);
            SQLiteCommand myCommand = new SQLiteCommand();

            bool returnValue = false;
            try
            {
                if (myconnection.State == ConnectionState.Closed)
                {
                    myconnection.Open();
                }
                // The seven placeholders are filled in the order of the Add calls, which follow
                // the column list.
                var query = "Insert into [" + TableName.MICOLLABUCAEMAIL +
                            "] (UUID,EmailId, Address, Label,Preferred,IsDefault,ContactType) values  (?,?,?,?,?,?,?) ";

                myCommand.Parameters.Clear();
                myCommand.CommandText = query;
                myCommand.Connection = myconnection;
                myCommand.Parameters.Add(new SQLiteParameter("UUID", contactId));
                myCommand.Parameters.Add(new SQLiteParameter("EmailId", email.ID));
                myCommand.Parameters.Add(new SQLiteParameter("Address", email.EmailAddress));
                myCommand.Parameters.Add(new SQLiteParameter("Label", email.Label));
                // The Preferred column gets the ContactType enum's name as text, while the
                // ContactType column gets its integer value.
                myCommand.Parameters.Add(new SQLiteParameter("Preferred", email.ContactType.ToString()));
                myCommand.Parameters.Add(new SQLiteParameter("IsDefault", email.IsDefault));
                myCommand.Parameters.Add(new SQLiteParameter("ContactType", Convert.ToInt32(email.ContactType)));
                myCommand.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                logger.Error(ex);
            }
            finally
            {
                myCommand.Dispose();
                myconnection.Dispose();
            }
            return returnValue;
        }

        /// <summary>
        /// Insert into messeger table for UCA search
        /// </summary>
        /// <param name="messenger"> IcontactPresence object</param>
        /// <param name="contactId">UUID or any unique to be inserted</param>
        /// <param name="connectionString"> UCA Connection string </param>
        public bool InsertNewContactsMessenger(IContactPresence messenger, string contactId , string connectionString)
        {
          
            // Each call opens and disposes its own connection, so SaveContact's messenger loop
            // opens one connection per messenger.
            SQLiteConnection myconnection = new SQLiteConnection(connectionString);
            SQLiteCommand myCommand = new SQLiteCommand();

            bool returnValue = false;
            try
            {
                if (myconnection.State == ConnectionState.Closed)
                {
                    myconnection.Open();
                }
                myCommand.Connection = myconnection;
                myCommand.CommandText =
                    "Insert into [" + TableName.MICOLLABUCAMESSENGER + "] ([UUID],[LoginName],[DisplayName],[PresenceProvider],[PresenceStatus] ,[ContactType] ,[IsDefault]) values  (?,?,?,?,?,?,?)";
                myCommand.Parameters.Add(new SQLiteParameter("UUID", contactId));
                myCommand.Parameters.Add(new SQLiteParameter("LoginName", messenger.LoginName));
                myCommand.Parameters.Add(new SQLiteParameter("DisplayName", messenger.DisplayName));
                // The enum values and IsDefault are converted to Int16 before binding.
                myCommand.Parameters.Add(new SQLiteParameter("PresenceProvider", Convert.ToInt16(messenger.PresenceProvider)));
                myCommand.Parameters.Add(new SQLiteParameter("PresenceStatus", Convert.ToInt16(messenger.PresenceStatus)));
                myCommand.Parameters.Add(new SQLiteParameter("ContactType", Convert.ToInt16(messenger.ContactType)));
                myCommand.Parameters.Add(new SQLiteParameter("IsDefault", Convert.ToInt16(messenger.IsDefault)));
                myCommand.ExecuteNonQuery();
                
            }
            catch (Exception e)
            {
                logger.Error(e);
            }
            finally
            {
                myCommand.Dispose();
                myconnection.Dispose();
            }
            return returnValue;
        }

        /// <summary>
        /// Builds a literal WHERE fragment for IsRecordExist, doubling single quotes so the UUID
        /// stays inside the string literal. For example, ab'c becomes UUID='ab''c', and a null UUID
        /// gives UUID=''.
        /// </summary>
        private static string UuidFilter(string uuid)
        {
            return string.Format("UUID='{0}'", (uuid ?? string.Empty).Replace("'", "''"));
        }

        /// <summary>
        /// It will insert the contact into respective tables based on the @tableName
        /// </summary>
        /// <param name="contact"> Insert contact Object</param>
        /// <param name="connectionString"> UCA connection string</param>
        /// <param name="tableName"> send Source name as tablename</param>
        public void SaveContact(IContact contact, string connectionString, string tableName)
        {
            // Rewrites every stored record of the contact. For each detail table, rows keyed by
            // its UUID are deleted and then inserted again from the contact object, so saving the
            // same contact twice replaces its rows rather than duplicating them. The deletes run
            // on this method's connection, while phones, emails and messengers are inserted by
            // helpers on their own connections.
            SQLiteCommand myCommand = new SQLiteCommand();
            SQLiteConnection myconnection = new SQLiteConnection(connectionString);
            try
            {
                
                var query = string.Empty;
               
                myconnection.Close();
                if (myconnection.State == ConnectionState.Closed)
                {
                    myconnection.Open();
                }
                // @UUID is bound once here and reused by every delete below, until the
                // Parameters.Clear before the main insert removes it.
                myCommand.Parameters.AddWithValue("@UUID", contact.UUID);

                {

                    // The delete runs only when IsRecordExist finds rows matching the quoted
                    // filter from UuidFilter.
                    if (IsRecordExist(TableName.MICOLLABUCAPHONE, UuidFilter(contact.UUID),
                                      connectionString))
                    {
                        query = "delete from [" + TableName.MICOLLABUCAPHONE +
                                "] where UUID=@UUID";
                        myCommand.CommandText = query;
                        myCommand.Connection = myconnection;
                        myCommand.ExecuteNonQuery();
                    }

                    // Each helper logs its own failure, so one phone that fails to insert stops
                    // neither the remaining phones nor the rest of the save.
                    foreach (var phone in contact.Phones)
                    {
                       InsertNewContactsPhone(phone, contact.UUID, connectionString);
                    }

                    if (IsRecordExist(TableName.MICOLLABUCAEMAIL, UuidFilter(contact.UUID),
                                 connectionString))
                    {
                        query = "delete from [" + TableName.MICOLLABUCAEMAIL +
                                "] where UUID=@UUID";
                        myCommand.CommandText = query;
                        myCommand.Connection = myconnection;
                        myCommand.ExecuteNonQuery();

                    }
                    // Emails follow the same pattern: the old rows are removed above, and then one
                    // insert is made per email through its own connection.
                    foreach (var emails in contact.Emails)
                    {
                         InsertNewContactsEmail(emails, contact.UUID, connectionString);
                    }
                    
                    // The caller's tableName is placed directly into the SQL text, with only the
                    // UUID bound as a parameter, so it must name an existing contact table.
                    if (IsRecordExist(string.Format("{0}", tableName), UuidFilter(contact.UUID),
                                 connectionString))
                    {
                        query = "delete from [" + tableName + "] where UUID=@UUID";
                        myCommand.CommandText = query;
                        myCommand.Connection = myconnection;
                        myCommand.ExecuteNonQuery();
                    }

                    if (IsRecordExist(TableName.MICOLLABUCAMESSENGER, UuidFilter(contact.UUID),
                                 connectionString))
                    {
                        query = "delete from [" + TableName.MICOLLABUCAMESSENGER + "] where UUID=@UUID";
                        myCommand.CommandText = query;
                        myCommand.Connection = myconnection;
                        myCommand.ExecuteNonQuery();
                    }
                    // Messengers are re-inserted only after their old rows are removed, in the
                    // same delete-then-insert order as phones and emails.
                    foreach (var messeneger in contact.Messengers)
                    {
                         InsertNewContactsMessenger(messeneger, contact.UUID, connectionString);
                    }

                    if (IsRecordExist(string.Format("{0}", tableName), UuidFilter(contact.UUID),
                                connectionString))
                    {
                        query = "delete from [" + tableName + "] where UUID=@UUID";
                        myCommand.CommandText = query;
                        myCommand.Connection = myconnection;
                        myCommand.ExecuteNonQuery();
                    }
                    
                    // The seventeen placeholders are filled in the order of the Add calls that
                    // follow, so the calls must track the column list.
                    query = string.Format(
                        "Insert into [{0}] (UUID,Address, CompanyName, ContactType, FirstName,PictureURL,VoiceMailBox ,VoiceMailNumber,MiddleName,LastName, AddressDestination,AddressDestinationLogin,AddressDestinationId,PresenceType,GroupId,PeeringType,ForeignKey) values  (?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?,?) ",
                        tableName);
                    // Clearing removes the @UUID used by the deletes, leaving only the insert's
                    // own parameters bound.
                    myCommand.Parameters.Clear();
                    myCommand.CommandText = query;
                    myCommand.Connection = myconnection;
                    myCommand.Parameters.Add(new SQLiteParameter("UUID", contact.UUID));
                    myCommand.Parameters.Add(new SQLiteParameter("Address", contact.Address));
                    myCommand.Parameters.Add(new SQLiteParameter("CompanyName", contact.CompanyName));
                    myCommand.Parameters.Add(new SQLiteParameter("ContactType", (int)contact.ContactType));
                    myCommand.Parameters.Add(new SQLiteParameter("FirstName", contact.FirstName));
                    myCommand.Parameters.Add(new SQLiteParameter("PictureURL", contact.PictureURL));
                    myCommand.Parameters.Add(new SQLiteParameter("VoiceMailBox", contact.VoiceMailBox));
                    myCommand.Parameters.Add(new SQLiteParameter("VoiceMailNumber", contact.VoiceMailNumber));
                    myCommand.Parameters.Add(new SQLiteParameter("MiddleName", contact.MiddleName));
                    myCommand.Parameters.Add(new SQLiteParameter("LastName", contact.LastName));
                    // With a Communicator presence, the destination columns come from it and
                    // PresenceType is set to Communicator. Without one, the name and login columns
                    // get empty strings and PresenceType is None.
                    if (contact.CommunicatorPresence != null)
                    {
                        myCommand.Parameters.Add(new SQLiteParameter("AddressDestination",contact.CommunicatorPresence.DisplayName));
                        myCommand.Parameters.Add(new SQLiteParameter("AddressDestinationLogin",contact.CommunicatorPresence.LoginName));
                        myCommand.Parameters.Add(new SQLiteParameter("AddressDestinationId",contact.CommunicatorPresence.ID));
                        myCommand.Parameters.Add(new SQLiteParameter("PresenceType",Convert.ToInt32(PresenceProvider.Communicator)));
                    }
                    else
                    {
                        myCommand.Parameters.Add(new SQLiteParameter("AddressDestination",string.Empty));
                        myCommand.Parameters.Add(new SQLiteParameter("AddressDestinationLogin",string.Empty));    
                        myCommand.Parameters.Add(new SQLiteParameter("AddressDestinationId",DbType.AnsiString));
                        myCommand.Parameters.Add(new SQLiteParameter("PresenceType", Convert.ToInt32(PresenceProvider.None)));
                    }
                    myCommand.Parameters.Add(new SQLiteParameter("GroupId", contact.GroupId));
                    myCommand.Parameters.Add(new SQLiteParameter("PeeringType", Convert.ToInt32(contact.PeeringType)));
                    myCommand.Parameters.Add(new SQLiteParameter("ForeignKey", contact.ForeignKey));
                    myCommand.ExecuteNonQuery();

                   
                    // Search-attribute rows are cleared after the main row is inserted. @UUID is
                    // bound again below because the earlier Clear removed it.
                    if (IsRecordExist(TableName.MICOLLABUCASEARCHATTRIBUTE, UuidFilter(contact.UUID),
                                 connectionString))
                    {
                        query = "delete from [" + TableName.MICOLLABUCASEARCHATTRIBUTE +
                                "] where UUID=@UUID";
                        myCommand.Parameters.Clear();
                        myCommand.Parameters.AddWithValue("@UUID", contact.UUID);
                        myCommand.CommandText = query;
                        myCommand.Connection = myconnection;
                        myCommand.ExecuteNonQuery();
                    }
                    // INSTPhonebook contacts get no search-attribute rows. Other contacts get one
                    // row for each non-empty name part or company name, so a contact with only
                    // FirstName "Ann" and LastName "Lee" gets two rows.
                    if (contact.ContactType != ContactType.INSTPhonebook)
                    {
                        query = @"Insert into [" + TableName.MICOLLABUCASEARCHATTRIBUTE + @"]
                                        (UUID,AttributeName, AttributeValue) values  (?,?,?) ";
                        if (!string.IsNullOrEmpty(contact.FirstName))
                        {
                            myCommand.Parameters.Clear();
                            // The command keeps the connection assigned before the delete, so
                            // these inserts run on the same open connection.
                            myCommand.CommandText = query;
                            myCommand.Parameters.Add(new SQLiteParameter("UUID",contact.ID));
                            myCommand.Parameters.Add(new SQLiteParameter("AttributeName","FirstName"));
                            myCommand.Parameters.Add(new SQLiteParameter("AttributeValue",contact.FirstName));
                            myCommand.ExecuteNonQuery();
                        }
                        if (!string.IsNullOrEmpty(contact.MiddleName))
                        {
                            myCommand.Parameters.Clear();
                            myCommand.CommandText = query;
                            myCommand.Parameters.Add(new SQLiteParameter("UUID",contact.ID));
                            myCommand.Parameters.Add(new SQLiteParameter("AttributeName","MiddleName"));
                            myCommand.Parameters.Add(new SQLiteParameter("AttributeValue",contact.MiddleName ));
                            myCommand.ExecuteNonQuery();
                        }
                        if (!string.IsNullOrEmpty(contact.LastName))
                        {
                            myCommand.Parameters.Clear();
                            myCommand.CommandText = query;
                            myCommand.Parameters.Add(new SQLiteParameter("UUID",contact.ID));
                            myCommand.Parameters.Add(new SQLiteParameter("AttributeName","LastName"));
                            myCommand.Parameters.Add(new SQLiteParameter("AttributeValue",contact.LastName));
                            myCommand.ExecuteNonQuery();
                        }
                        if (!string.IsNullOrEmpty(contact.CompanyName))
                        {
                            myCommand.Parameters.Clear();
                            myCommand.CommandText = query;
                            myCommand.Parameters.Add(new SQLiteParameter("UUID",contact.ID));
                            myCommand.Parameters.Add(new SQLiteParameter("AttributeName","CompanyName"));
                            myCommand.Parameters.Add(new SQLiteParameter("AttributeValue",contact.CompanyName));
                            myCommand.ExecuteNonQuery();
                        }
                    }
                    // The connection is closed explicitly on success, and the finally block
                    // disposes it in every case.
                    myconnection.Close();
                }
                
            }
            catch (Exception ex)
            {
                // Unlike the helpers, SaveContact rethrows after logging, so the caller sees the
                // failure. No transaction wraps the steps, so rows deleted or inserted before the
                // failure stay that way.
                logger.Error(ex);
                throw;
            }
            finally
            {
                myCommand.Dispose();
                myconnection.Dispose();
            }
        }
    }
}
