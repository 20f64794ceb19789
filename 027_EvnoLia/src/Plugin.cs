using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using Microsoft.Win32;
using System.Windows.Forms;
using Act.Framework.Companies;
using Act.Framework.Contacts;
using Act.Framework.Activities;
using Act.Framework.Entities;
using Act.UI;
using Act.UI.Core;
using Act.UI.Contacts;
using Act.Framework;
using Act.Shared.Collections;
using Act.Framework.MutableEntities;

namespace EvnoLia
{
    /// <summary>
    /// This is the main class for the PhoneIntegrator plug-in that implements the interface Act.UI.IPlugin
    /// </summary>
    public class Plugin : IPlugin
    {
        // keep a reference to the application object for use throughout the plug-in
        private ActApplication actApp;
        private WMCOPYDATA channel;
        private Hashtable entityTable;
        private string menuText;
        private string toolTipText;

        Act.Framework.Contacts.Contact me;
        Act.Framework.Contacts.Contact lastCurrent;
        #region IPlugin Members

        /// <summary>
        /// This API method will be called by the act framework when the plug-in is to be loaded.
        /// During this time, the plug-in must do all its initialization and value loading.
        /// </summary>
        /// <param name="app">This is the ActApplication object for the current user.</param>
        public void OnLoad(ActApplication app)
        {
            // Holds the last sent snapshot of each contact and contact-less company, keyed by
            // record ID.
            entityTable = new Hashtable();
            // keep a reference of the application
            actApp = app;
            actApp.AfterLogon += AfterLogon;
            actApp.BeforeLogoff += BeforeLogoff;
            actApp.CurrentViewChanged += CurrentViewChanged;

            // The inbound channel exists from load onward, so requests from the phone can arrive
            // before logon, when the user's own record is still unset.
            channel = new WMCOPYDATA(PConstants.InboundChannelName);
            channel.Initialize();
            channel.MessageReceived += OnChannelMessageReceived;
        }

        /// <summary>
        /// This API method will be called by the act framework when the plug-in is to be unloaded.
        /// During this time, the plug-in must close all registered resources that are no longer needed.
        /// </summary>
        public void OnUnLoad()
        {
            actApp.AfterLogon -= AfterLogon;
            actApp.BeforeLogoff -= BeforeLogoff;
            
            if(lastCurrent != null)
            {
                lastCurrent.Fields.FieldChanged -= OnContactChanged;
                lastCurrent = null;
            }

            actApp.CurrentContactChanged -= new EventHandler(OnCurrentContactChanged);
            
            channel.MessageReceived -= OnChannelMessageReceived ;
            channel.Close();
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// This event handler is called when the user is about to log off and close current act database.
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        private void BeforeLogoff(object Sender, EventArgs e)
        {
            // remove any menu items
            RemoveMenuItem(PConstants.ExportURN);
        }

        /// <summary>
        /// This event handler is called after the user has authenticated to a given act database.
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        private void AfterLogon(object Sender, EventArgs e)
        {
            using(RegistryKey key = Registry.LocalMachine.OpenSubKey(PConstants.MenuSubKey))
            {
                // Either value falls back to the default menu text when the key or value is
                // missing; the tooltip has no separate default.
                menuText = key != null && key.GetValue(PConstants.MenuTextKey) != null ? key.GetValue(PConstants.MenuTextKey).ToString() : PConstants.DefaultMenuText;
                toolTipText = key != null && key.GetValue(PConstants.MenuToolTipKey) != null ? key.GetValue(PConstants.MenuToolTipKey).ToString() : PConstants.DefaultMenuText;
            }

            AddMenuItem(PConstants.ExportURN , menuText , toolTipText , ExportContacts , true);

            actApp.CurrentContactChanged += OnCurrentContactChanged;
            actApp.CurrentCompanyChanged += OnCurrentCompanyChanged;

            // The user's own record, used later to look up open activities by ID.
            me = actApp.ActFramework.Contacts.GetMyRecord();

            // Filled after logon because the database is only reachable then; each logon
            // overwrites entries with the same ID.
            PopulateEntityTable();
        }

        private void PopulateEntityTable()
        {
            ContactList contacts = actApp.ActFramework.Contacts.GetContacts(null);
            for(int i = 0 ; i < contacts.Count ; i++)
            {
                Act.Framework.Contacts.Contact contact = contacts[i];
                // Keyed by the record ID object, not its string form; lookups elsewhere must use
                // the same key type.
                entityTable[contact.ID] = new Contact(contact , actApp.ActFramework);
            }

            CompanyList companies = actApp.ActFramework.Companies.GetCompanies(null);

            for(int i = 0 ; i < companies.Count ; i++)
            {
                Act.Framework.Companies.Company company = companies[i];
                // Companies with any contacts are left out, as their data already reaches the
                // phone through those contacts.
                if(HasContacts(company) == false)
                {
                    entityTable[company.ID] = new Company(company , actApp.ActFramework);
                }
            }
        }

        /// <summary>
        /// A company counts as having contacts if it has any direct, linked or static ones.
        /// </summary>
        private static bool HasContacts(Act.Framework.Companies.Company company)
        {
            return company.GetContacts(null).Count != 0 ||
                company.GetLinkedContacts(null).Count != 0 ||
                company.GetStaticContacts(null).Count != 0;
        }

        #endregion

        #region Place the plug-in in the Menus
        /// <summary>
        /// This method helps adding context sensitive menu items to the 
        /// explorer window of the application
        /// </summary>
        /// <param name="urn">The URN of the new menu item to be created.</param>
        /// <param name="mText">The text to be displayed for this new menu item.</param>
        /// <param name="tooltipText">The help text/tooltip associated with this new menu item.</param>
        /// <param name="handler">The method to invoke when the new menu item is clicked.</param>
        private void AddMenuItem(string urn, string mText, string tooltipText, CommandHandler handler, bool separator)
        {
            // Removing first avoids a duplicate entry after logging on again without a logoff.
            if(MenuItemExists(urn))
            {
                RemoveMenuItem(urn);
            }

            // get a handle to the connected menus
            CommandBar connectedMenu = GetConnectedMenu();
            // get the parent menu
            CommandBarControl parentControl = connectedMenu.ControlCollection[GetParentControlURN(urn)];
            var button = new CommandBarButton(mText , tooltipText , null, urn , null, null)
            {
                DisplayStyle = CommandBarControl.ItemDisplayStyle.Text, 
                HasSeparator = separator
            };
            // create a new menu item
            // register this command to be handled by the plug-in
            actApp.RegisterCommand(urn , new CommandHandler( handler.Invoke ) , RegisterType.Override);
            // add a new command to the parent menu
            parentControl.AddSubItem(button , 1);
        }

        /// <summary>
        /// This method checks for the existance of a given menu URN.
        /// </summary>
        /// <param name="urn">The URN value to check for existance.</param>
        /// <returns>true, if the menu item already exists; false, otherwise.</returns>
        private bool MenuItemExists(string urn)
        {
            return GetConnectedMenu().ControlCollection[urn] != null;
        }

        /// <summary>
        /// This method removes a given menu item from the Connected Menus.
        /// </summary>
        /// <param name="urn">The URN of the menu item to be removed.</param>
        private void RemoveMenuItem(string urn)
        {
            actApp.RevokeCommand(urn);
            // get a handle to the connected menus
            var connectedMenu = GetConnectedMenu();
            var controlToDelete = connectedMenu.ControlCollection[urn];
            string parentUrn = GetParentControlURN(urn);
            // Assumes the item is present under its parent; callers check or add it first.
            connectedMenu.ControlCollection[parentUrn].RemoveSubItem(controlToDelete);
        }

        #endregion

        #region Menu Utility Methods
        /// <summary>
        /// This method returns the connected menu bar collection of the act application
        /// </summary>
        /// <returns></returns>
        private CommandBar GetConnectedMenu()
        {
            CommandBars cmdBars = actApp.Explorer.CommandBarCollection;
            return cmdBars[PConstants.ConnectedMenus];
        }

        /// <summary>
        /// This method will return the parent menu urn for a given menu urn
        /// </summary>
        /// <param name="urn"></param>
        /// <returns></returns>
        private string GetParentControlURN(string urn)
        {
            // current urn is like "act-ui://com.act/application/menu/tools/plugindemo"
            // I need to get "act-ui://com.act/application/menu/tools"
            return urn.Substring(0, urn.LastIndexOf("/", StringComparison.Ordinal));
        }
        #endregion

        /// <summary>
        /// This callback method will be called after the user selects the 'Export Contacts...' menu item
        /// </summary>
        /// <param name="foo"></param>
        public void ExportContacts(string foo)
        {
            ContactList allContacts = actApp.ActFramework.Contacts.GetContacts(null);
            ContactFieldDescriptor nc = actApp.ActFramework.Contacts.GetContactFieldDescriptor("TBL_CONTACT.LASTNAME",true);
            ContactFieldDescriptor fnc = actApp.ActFramework.Contacts.GetContactFieldDescriptor("TBL_CONTACT.FIRSTNAME",true);

            // Last name then first name, both ascending, so the picker lists people alphabetically
            // by surname.
            SortCriteria[] sort = {
                new SortCriteria(nc, ListSortDirection.Ascending), 
                new SortCriteria(fnc , ListSortDirection.Ascending)
            };

            allContacts.Sort(sort);

            ContactPickerDialog picker = new ContactPickerDialog(actApp, allContacts, null);
            picker.Text = menuText;

            if(picker.ShowDialog(actApp) == DialogResult.OK)
            {
                ContactList selectedContacts = picker.SelectedContacts;
                if(selectedContacts != null)
                {
                    ArrayList list = new ArrayList();
                    foreach (Act.Framework.Contacts.Contact selectedContact in selectedContacts)
                    {
                        list.Add(new Contact(selectedContact, actApp.ActFramework));
                    }

                    // false marks this batch as a user export rather than a change notice.
                    SendUpdateMessage(list, false);
                }
            }
        }
        private void SendUpdateMessage(IList list , bool isUpdate)
        {
            // bool concatenates as "True" or "False", so the receiver sees that capitalisation.
            string xml = "<contacts update='" + isUpdate + "'>";

			foreach(BaseEntity contact in list)
			{
				xml += contact.ToXML();
			}
			xml += "</contacts>";

			SendMessageAsync(0, xml);
        }
        private void SendMessageAsync(int cmd, string message)
		{
			// ASCII encoding turns any non-ASCII character into '?', so accented names arrive
			// altered.
			byte[] msg = Encoding.ASCII.GetBytes(message);
			var callback = new AsyncCallback(OnSendMessageComplete);
			SendMessageDelegate dlg = channel.SendMessage;
			
			// Sent asynchronously so the UI thread is not held while the phone application handles
			// the message; the delegate travels as state so the callback can end the call.
			dlg.BeginInvoke(cmd, ref msg, PConstants.OutboundChannelName, callback, dlg);
		}

        private void OnSendMessageComplete(IAsyncResult ar)
		{
			var dlg = (SendMessageDelegate)ar.AsyncState;
			byte[] retVal = null;
			// EndInvoke must be called to finish the asynchronous call and free its resources; the
			// returned buffer is discarded.
			dlg.EndInvoke(ref retVal,	ar);
		}

		private int OnChannelMessageReceived(object sender, IPCMessageEventArgs e)
		{
			int messageId = e.MessageID;
			byte[] data = e.MessageData;
			// Empty messages are ignored; message 0 opens a contact by GUID, message 1 opens an
			// activity by ID, any other ID is dropped.
			if(data != null && data.Length > 0)
			{
				string text = Encoding.ASCII.GetString(data);
				switch (messageId)
				{
				    case 0:
				        ShowContact(text);
				        break;
				    case 1:
				        ShowActivityItem(text);
				        break;
				}
			}
			return 0;
		}

		private void ShowContact(string id)
		{
			// Expects the text to be a GUID string; any other text makes the Guid constructor
			// throw.
			var guid = new System.Guid(id);
			var ids = new System.Guid[1];
			ids[0] = guid;
			ContactList list = actApp.ActFramework.Contacts.GetContactsByID(null, ids);
			if(list.Count > 0)
			{
				Act.Framework.Contacts.Contact contact = list[0];
				// Messages may arrive off the UI thread, and the contact view must be shown on it.
				if(actApp.InvokeRequired)
				{
					actApp.Invoke(new ShowContactInvoker(ShowContactImpl), new object[] { contact });
				}
				else
				{
					ShowContactImpl(contact);
				}
			}
		}

		private void ShowContactImpl(Act.Framework.Contacts.Contact c)
		{
			actApp.UIContactManager.ShowContact(c);
			actApp.UIContactManager.ShowDetailView();
			actApp.BringToFront();
		}

		private void ShowActivityItem(string id)
		{
			// Only open activities for the user's own record are searched; an ID matching nothing
			// is quietly ignored.
			ActivityList actList = actApp.ActFramework.Activities.GetActivitiesForContact(me, FirstInstanceRestriction.IncludeOpenOnly);
			Activity activity = null;

			for(int i = 0; i < actList.Count; i++)
			{
				Activity candidate = actList[i] ;
				var guid = candidate.ActivityId;
				// Compares against the Guid's default string form, so the sender must use the same
				// lowercase hyphenated form.
				if(guid.ToString() == id)
				{
					activity = candidate;
					break;
				}
			}

			if(activity != null)
			{
				activity.IsCleared = false;
				// Always marshals through Invoke, without checking InvokeRequired as ShowContact
				// does.
				actApp.Invoke(new EditActivityDelegate(EditActivity), new object[] { activity, false });
			}
		}

		private delegate DialogResult EditActivityDelegate(Activity act, bool details);

		private delegate int SendMessageDelegate(int messageID, ref byte[] messageData, string destWindowName);

		private delegate void ShowContactInvoker(Act.Framework.Contacts.Contact c);

		private DialogResult EditActivity(Activity act, bool details)
		{
			return actApp.UIActivityManager.EditActivity(act, details);
		}

		private void OnContactChanged(string fieldName)
		{
			// Rebuilds from the current contact, assuming the changed field belongs to it, which
			// holds because only the current contact is subscribed.
			Act.Framework.Contacts.Contact actContact = actApp.ApplicationState.CurrentContact;
			var contact = new Contact(actContact , actApp.ActFramework);

		    BaseEntity existing;
            if (entityTable.ContainsKey(actContact.ID))
            {
                existing = entityTable[actContact.ID] as Contact;
            }
            else
            {
                existing = new NullEntity();
            }

            // Only fields named in EntityChanged trigger a send; other edits leave the stored
            // snapshot untouched.
            if (EntityChanged(fieldName, contact, existing))
            {
                entityTable[actContact.ID] = contact;
                SendUpdateMessage(new Contact[] {contact}, true);
            }

		    // Resubscribing drops the old handler first, so the contact never ends up with two
		    // handlers.
		    SubscribeToContactChangeEvent();
		}

        private void OnCurrentContactChanged(object sender, EventArgs e)
        {
            SubscribeToContactChangeEvent();
        }

        /// <summary>
        /// Compares only the field that changed; the company and contact names of the same field
        /// share one property because both types map them onto the same members.
        /// </summary>
        private static bool EntityChanged(string fieldName, BaseEntity newContact, BaseEntity oldContact)
        {
            switch(fieldName)
            {
				case PConstants.TOLLFREE_PHONE:
					return oldContact.TollFree != newContact.TollFree;

				case PConstants.BUSINESS_EMAIL:
					return oldContact.Email != newContact.Email;

				case PConstants.MOBILE_PHONE:
					return oldContact.Mobile != newContact.Mobile;

                case PConstants.COMPANY_FAX:
                case PConstants.FAX_PHONE:
					return oldContact.Fax != newContact.Fax;

                case PConstants.COMPANY_PHONE:
                case PConstants.BUSINESS_PHONE:
					return oldContact.Phone != newContact.Phone;

				case PConstants.FIRSTNAME:
					return oldContact.FirstName != newContact.FirstName;

				case PConstants.LASTNAME:
					return oldContact.LastName != newContact.LastName;

				case PConstants.COMPANYNAME:
					return oldContact.CompanyName != newContact.CompanyName;

                case PConstants.COMPANY_NAME:
					return oldContact.CompanyName != newContact.CompanyName;
            }

            return false;
        }

        private void SubscribeToContactChangeEvent()
        {
            // Unsubscribing the previous contact keeps one field handler active at a time.
            if (lastCurrent != null)
            {
                lastCurrent.Fields.FieldChanged -= new MutableEntity.FieldCollection.FieldChangedHandler(OnContactChanged);
            }
            lastCurrent = actApp.ApplicationState.CurrentContact;
            if (lastCurrent != null)
            {
                lastCurrent.Fields.FieldChanged += new MutableEntity.FieldCollection.FieldChangedHandler(OnContactChanged);
            }
        }

        private void SubscribeToCompanyChangeEvent()
        {
            // Nothing removes this handler, so each change of current company adds one more
            // subscription.
            actApp.ApplicationState.CurrentCompany.Fields.FieldChanged += new MutableEntity.FieldCollection.FieldChangedHandler(OnCompanyChanged);
        }

        private void OnCurrentCompanyChanged(object sender, EventArgs e)
        {
            SubscribeToCompanyChangeEvent();
        }

        private void OnCompanyChanged(string fieldName)
        {
            Act.Framework.Companies.Company currentCompany = actApp.ApplicationState.CurrentCompany;

            // Companies with contacts are not tracked, matching how the table was filled.
            if (!HasContacts(currentCompany))
            {
                Company newCompany = new Company(currentCompany, actApp.ActFramework);

                BaseEntity actCompany;
                if (entityTable.ContainsKey(currentCompany.ID))
                {
                    actCompany = entityTable[currentCompany.ID] as Company;
                }
                else
                {
                    actCompany = new NullEntity();
                }

                if (EntityChanged(fieldName, newCompany, actCompany))
                {
                    entityTable[currentCompany.ID] = newCompany;
                    SendUpdateMessage(new Company[] {newCompany}, true);
                }
            }
        }

		/// <summary>
		/// This callback method will be called after the user switches
		/// from a different view to another view.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CurrentViewChanged(object sender, EventArgs e)
        {
            // Message 1 with an empty body is sent on every view change; what the phone
            // application does with it is not shown here.
            SendMessageAsync(1, string.Empty);
        }
    }
}
