/*
 * Connects the Act application to a separate program through window messages. After logon it adds
 * an export menu command and caches a snapshot of every contact and of each company without
 * contacts. It then follows field changes on the current contact and company: a tracked field that
 * differs from the cache is sent as XML with update='True'. The export command sends the picked
 * contacts with update='False'. WMCOPYDATA runs a hidden window on its own thread; it sends to a
 * peer window found by title and receives requests to show a contact or open an activity.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Act.UI;
using Microsoft.Win32;
using Act.Framework;
using Act.Framework.Activities;
using Act.Framework.Companies;
using Act.Framework.Contacts;
using Act.Framework.Search;
using Act.Framework.MutableEntities;
using Act.Shared.Collections;
using Act.Shared.Filtering;
using Act.UI.Contacts;
using Act.UI.Core;

namespace EvnoLia {
   public class Plugin : Act.UI.IPlugin {

      /// <summary>
      /// Lets EditActivity go through actApp.Invoke with its arguments, so the activity editor
      /// opens on the UI thread.
      /// </summary>
      private delegate DialogResult EditActivityDelegate(Activity act, bool details);
      
      private ActApplication actApp;

      private WMCOPYDATA channel;

      /// <summary>
      /// Keyed by Act entity ID, it holds Contact wrappers and Company wrappers for contactless
      /// companies. It is the baseline each change is compared with, and after the initial fill it
      /// is updated only when a change is sent.
      /// </summary>
      private Hashtable entityTable;

      private string menuText;
      private string toolTipText;

      /// <summary>
      /// The contact whose FieldChanged currently calls OnContactChanged, kept so the handler can
      /// be detached before the plugin follows another contact.
      /// </summary>
      private Act.Framework.Contacts.Contact lastCurrent = null;

      private Act.Framework.Contacts.Contact me;

      /// <summary>
      /// Initialize blocks until the hidden window exists. It returns false and creates no window
      /// when a window with the inbound title is already open.
      /// </summary>
      public void OnLoad(ActApplication app) {
         entityTable = new Hashtable();
         actApp = app;
         actApp.AfterLogon += AfterLogon;
         actApp.BeforeLogoff += BeforeLogoff;
         actApp.CurrentViewChanged += CurrentViewChanged;

         channel = new WMCOPYDATA(PConstants.InboundChannelName);
         channel.Initialize();
         channel.MessageReceived += OnChannelMessageReceived;
      }

      public void OnUnLoad() {
         actApp.AfterLogon -= AfterLogon;
         actApp.BeforeLogoff -= BeforeLogoff;

         if (lastCurrent != null) {
            lastCurrent.Fields.FieldChanged -= OnContactChanged;
            lastCurrent = null;
         }

         actApp.CurrentContactChanged -= OnCurrentContactChanged;

         channel.MessageReceived -= OnChannelMessageReceived;
         channel.Close();
      }
      private void BeforeLogoff(object Sender, EventArgs e) {
         RemoveMenuItem(PConstants.ExportURN);
      }
      private void AfterLogon(object Sender, EventArgs e) {
         RegistryKey subKey = Registry.LocalMachine;
         subKey = subKey.OpenSubKey(PConstants.MenuSubKey);
         // Without the registry key, the default text serves as both the menu caption and the
         // tooltip.
         menuText = (subKey != null) ? subKey.GetValue(PConstants.MenuTextKey).ToString() : PConstants.DefaultMenuText;
         toolTipText = (subKey != null) ? subKey.GetValue(PConstants.MenuToolTipKey).ToString() : PConstants.DefaultMenuText;
         AddMenuItem(PConstants.ExportURN, menuText, toolTipText, ExportContacts, true);

         actApp.CurrentContactChanged += OnCurrentContactChanged;

         actApp.CurrentCompanyChanged += OnCurrentCompanyChanged;

         me = actApp.ActFramework.Contacts.GetMyRecord();

         PopulateEntityTable();
      }

      /// <summary>
      /// Fills the baseline in two passes: every contact first, then each company for which
      /// HasContacts is false. Both lists are fetched with null sort criteria.
      /// </summary>
      private void PopulateEntityTable() {
         SortCriteria[] sc = null;
         ContactList contacts = actApp.ActFramework.Contacts.GetContacts(sc);
         for (int i = 0; i < contacts.Count; i++) {
            Act.Framework.Contacts.Contact act = contacts[i];
            entityTable[act.ID] = new Contact(act, actApp.ActFramework);
         }

         CompanyList companies = actApp.ActFramework.Companies.GetCompanies(sc);
         for (int i = 0; i < companies.Count; i++) {
            Act.Framework.Companies.Company company = companies[i];
            if (!HasContacts(company))
               entityTable[company.ID] = new Company(company, actApp.ActFramework);
         }
      }

      /// <summary>
      /// True when any of the three contact relations is non-empty; checking stops at the first one
      /// that is.
      /// </summary>
      private static bool HasContacts(Act.Framework.Companies.Company company) {
         SortCriteria[] sc = null;
         return
            company.GetContacts(sc).Count > 0 ||
            company.GetLinkedContacts(sc).Count > 0 ||
            company.GetStaticContacts(sc).Count > 0;
      }

      /// <summary>
      /// Removing an existing item first keeps repeated logons from adding a second button. The
      /// button goes under the control named by the URN minus its last segment, at position 1, and
      /// the URN is registered as a singleton command.
      /// </summary>
      private void AddMenuItem(string urn, string mText, string tooltipText, CommandHandler handler, bool separator) {
         if (MenuItemExists(urn))
            RemoveMenuItem(urn);

         CommandBar menu = GetConnectedMenu();
         CommandBarControl ctrl = menu.ControlCollection[GetParentControlURN(urn)];
         CommandBarButton button = new CommandBarButton(mText, tooltipText, null, urn, null, null);
         button.DisplayStyle = CommandBarControl.ItemDisplayStyle.TextOnly;
         button.HasSeparator = separator;
         RegisterType rType = RegisterType.Singleton;
         actApp.RegisterCommand(urn, new CommandHandler(handler), rType);
         ctrl.AddSubItem(button, 1);
      }

      private bool MenuItemExists(string urn) {
         return (GetConnectedMenu().ControlCollection[urn] != null);
      }

      private void RemoveMenuItem(string urn) {
         actApp.RevokeCommand(urn);
         CommandBar menu = GetConnectedMenu();
         CommandBarControl ctrl = menu.ControlCollection[urn];
         string partUrn = GetParentControlURN(urn);
         menu.ControlCollection[partUrn].RemoveSubItem(ctrl);
      }

      private CommandBar GetConnectedMenu() {
         CommandBars menus = actApp.Explorer.CommandBarCollection;
         return menus[PConstants.ConnectedMenus];
      }

      private string GetParentControlURN(string urn) {
         return urn.Substring(0, urn.LastIndexOf("/"));
      }

      /// <summary>
      /// Expects the text form of a contact GUID, which new Guid requires. An ID that matches no
      /// contact does nothing.
      /// </summary>
      private void ShowContact(string id) {
         Guid gid = new Guid(id);
         Guid[] gids = { gid };
         ContactList contacts = actApp.ActFramework.Contacts.GetContactsByID(null, gids);
         if (contacts.Count > 0) {
            // Requests come in on the window thread, so the UI work runs through Invoke.
            actApp.Invoke(new MethodInvoker(delegate {
               actApp.UIContactManager.ShowDetailView();
               actApp.UIContactManager.ShowContact(contacts[0]);
               actApp.BringToFront();
            }), new object[0]);
         }
      }

      /// <summary>
      /// Searches the user's own activities, personal ones included, for one whose ActivityId text
      /// equals id. act is reset on each miss, so it is null when nothing matches. A match is
      /// marked not cleared and opened on the UI thread.
      /// </summary>
      private void ShowActivityItem(string id) {
         ActivityList list = actApp.ActFramework.Activities.GetActivitiesForContact(me, FirstInstanceRestriction.IncludePersonalActivities);
         Activity act = null;
         for (int i = 0; i < list.Count; i++) {
            act = list[i];
            if (act.ActivityId.ToString() == id)
               break;
            else
               act = null;
         }
         if (act != null) {
            act.IsCleared = false;
            actApp.Invoke(new EditActivityDelegate(EditActivity), new object[] { act, false });
         }
      }

      private DialogResult EditActivity(Activity act, bool details) {
         return actApp.UIActivityManager.EditActivity(act, details);
      }

      /// <summary>
      /// Run by the export menu command. The sorted contacts are shown in a picker titled with the
      /// menu text, and only an OK with a non-null selection sends anything.
      /// </summary>
      public void ExportContacts(string foo) {
         SortCriteria[] sc = null;
         ContactList contacts = actApp.ActFramework.Contacts.GetContacts(sc);

         // Sort the contacts by last name, first name so they are sorted appropriately in Contact Picker
         ContactFieldDescriptor lastName = actApp.ActFramework.Contacts.GetContactFieldDescriptor(PConstants.LASTNAME, true);
         ContactFieldDescriptor firstName = actApp.ActFramework.Contacts.GetContactFieldDescriptor(PConstants.FIRSTNAME, true);
         SortCriteria[] sortCriteria = new SortCriteria[2];
         sortCriteria[0] = new SortCriteria(lastName, ListSortDirection.Ascending);
         sortCriteria[1] = new SortCriteria(firstName, ListSortDirection.Ascending);
         contacts.Sort(sortCriteria);

         ContactPickerDialog picker = new ContactPickerDialog(actApp, contacts, null);

         picker.Text = menuText;

         if (picker.ShowDialog(actApp) == DialogResult.OK) {
            ContactList list = picker.SelectedContacts;
            if (list != null) {
               ArrayList arr = new ArrayList();
               foreach (Act.Framework.Contacts.Contact act in list) {
                  arr.Add(new Contact(act, actApp.ActFramework));
               }
               SendUpdateMessage(arr, false);
            }
         }
      }

      /// <summary>
      /// Example: two contacts with isUpdate false give &lt;contacts
      /// update='False'&gt;&lt;contact&gt;…&lt;/contact&gt;&lt;contact&gt;…&lt;/contact&gt;&lt;/contacts&gt;.
      /// </summary>
      private void SendUpdateMessage(IList list, bool isUpdate) {
         string xmlString = PConstants.XMLPrologueStart + isUpdate + PConstants.XMLPrologueEnd;
         foreach (BaseEntity e in list)
            xmlString += e.ToXML();
         xmlString += PConstants.XMLEpilogue;
         SendMessageAsync(PCommand.ExportContactList, xmlString);
      }

      private delegate int SendMessageDelegate(int messageID,
         ref byte[] messageData, string destWindowName);

      /// <summary>
      /// Encodes the text as ASCII and runs channel.SendMessage on a thread-pool thread, so the
      /// caller does not wait for the peer's reply. The delegate is passed as state so the callback
      /// can end the call.
      /// </summary>
      private void SendMessageAsync(int cmd, string message) {
         byte[] data = Encoding.ASCII.GetBytes(message);
         AsyncCallback cb = new AsyncCallback(OnSendMessageComplete);
         SendMessageDelegate del = new SendMessageDelegate(channel.SendMessage);
         del.BeginInvoke(cmd, ref data, PConstants.OutboundChannelName, cb, del);
      }

      /// <summary>
      /// EndInvoke completes the asynchronous call; its return code and the ref array are not used.
      /// </summary>
      private void OnSendMessageComplete(IAsyncResult ar) {
         SendMessageDelegate del = (SendMessageDelegate)ar.AsyncState;
         byte[] retrieved = null;
         del.EndInvoke(ref retrieved, ar);
      }

      /// <summary>
      /// Runs on the channel's window thread. Empty payloads are ignored. Otherwise the ASCII text
      /// is treated as an ID: message 0 shows a contact, 1 opens an activity, and any other id is
      /// dropped.
      /// </summary>
      private int OnChannelMessageReceived(object sender, IPCMessageEventArgs e) {
         int messageID = e.MessageID;
         byte[] messageData = e.MessageData;
         if (messageData != null && messageData.Length > 0) {
            string strFromNH = Encoding.ASCII.GetString(messageData);
            switch (messageID) {
               case PCommand.ExportContact:
                  ShowContact(strFromNH);
                  break;
               case PCommand.ExportActivity:
                  ShowActivityItem(strFromNH);
                  break;
            }
         }
         return 0; //ACK with nothing
      }

      /// <summary>
      /// Compares a fresh wrapper of the current contact with the cached one, or with a NullEntity
      /// when its ID is not cached, on the changed field only. Example: for field
      /// TBL_CONTACT.MOBILE_PHONE with cached 555-0100 and now 555-0101, the cache entry is
      /// replaced and one contact is sent. The hook then moves to whichever contact is current.
      /// </summary>
      private void OnContactChanged(string fieldName) {
         Act.Framework.Contacts.Contact c = actApp.ApplicationState.CurrentContact;
         Contact newContact = new Contact(c, actApp.ActFramework);
         BaseEntity oldContact =
         entityTable.ContainsKey(c.ID) ?
            (entityTable[c.ID] as Contact) : (BaseEntity)new NullEntity();
         if (EntityChanged(fieldName, newContact, oldContact)) {
            entityTable[c.ID] = newContact;
            SendUpdateMessage(new Contact[] { newContact }, true);
         }
         SubscribeToContactChangeEvent();
      }

      private void OnCurrentContactChanged(object sender, EventArgs e) {
         SubscribeToContactChangeEvent();
      }

      /// <summary>
      /// Only the property fed by the changed field is compared, so unlisted fields such as the
      /// middle name never count as changes. Contact and company field names for fax, phone and
      /// company name share a case because both wrappers expose them through the same property.
      /// </summary>
      static bool EntityChanged(string fieldName, BaseEntity newContact, BaseEntity oldContact) {
         switch (fieldName) {
            case "TBL_COMPANY.TOLL-FREE_PHONE":
               return (oldContact.TollFree != newContact.TollFree);
            case "TBL_CONTACT.BUSINESS_EMAIL":
               return (oldContact.Email != newContact.Email);
            case "TBL_CONTACT.MOBILE_PHONE":
               return (oldContact.Mobile != newContact.Mobile);
            case "TBL_CONTACT.FAX_PHONE":
            case "TBL_COMPANY.FAX_PHONE":
               return (oldContact.Fax != newContact.Fax);
            case "TBL_COMPANY.BUSINESS_PHONE":
            case "TBL_CONTACT.BUSINESS_PHONE":
               return (oldContact.Phone != newContact.Phone);
            case "TBL_CONTACT.FIRSTNAME":
               return (oldContact.FirstName != newContact.FirstName);
            case "TBL_CONTACT.LASTNAME":
               return (oldContact.LastName != newContact.LastName);
            case "TBL_CONTACT.COMPANYNAME":
            case "TBL_COMPANY.NAME":
               return (oldContact.CompanyName != newContact.CompanyName);
            default:
               return false;
         }
      }

      /// <summary>
      /// Detaches from the previous contact before attaching to the current one, so at most one
      /// contact calls OnContactChanged. A null current contact leaves none attached.
      /// </summary>
      void SubscribeToContactChangeEvent() {
         if (lastCurrent != null)
            lastCurrent.Fields.FieldChanged -= OnContactChanged;
         lastCurrent = actApp.ApplicationState.CurrentContact;
         if (lastCurrent != null)
            lastCurrent.Fields.FieldChanged += OnContactChanged;
      }


      void SubscribeToCompanyChangeEvent() {
         actApp.ApplicationState.CurrentCompany.Fields.FieldChanged += OnCompanyChanged;
      }

      void OnCurrentCompanyChanged(object sender, EventArgs e) {
         SubscribeToCompanyChangeEvent();
      }

      /// <summary>
      /// Same comparison as OnContactChanged, limited to companies without contacts, which is the
      /// same set PopulateEntityTable caches.
      /// </summary>
      void OnCompanyChanged(string fieldName) {
         Act.Framework.Companies.Company c = actApp.ApplicationState.CurrentCompany;
         if (!HasContacts(c)) {
            Company newCompany = new Company(c, actApp.ActFramework);
            BaseEntity oldCompany =
               (entityTable.ContainsKey(c.ID)) ? entityTable[c.ID] as Company : (BaseEntity)new NullEntity();
            if (EntityChanged(fieldName, newCompany, oldCompany)) {
               entityTable[c.ID] = newCompany;
               SendUpdateMessage(new Company[] { newCompany }, true);
            }
         }
      }

      /// <summary>
      /// Sends message 1 with a zero-length payload.
      /// </summary>
      private void CurrentViewChanged(object sender, EventArgs e) {
         SendMessageAsync(PCommand.ViewChanged, string.Empty);
      }

   }


   /// <summary>
   /// Message channel built on a hidden native window. Peers find it by its title and deliver
   /// WM_COPYDATA to it, and it sends WM_COPYDATA to windows it finds by title. The window has its
   /// own background thread and message loop, so received messages are handled on that thread.
   /// </summary>
   class WMCOPYDATA {

      private object syncobject = new object();

      private bool initialized = false;

      private Thread tWindow = null;

      /// <summary>
      /// Set by the window thread once fx has a handle; Initialize waits on it so that fx is set by
      /// the time Initialize returns true.
      /// </summary>
      private AutoResetEvent windowCreatedSignal;
      private FormX fx;

      private string name;

      public delegate int EventHandler(object sender, IPCMessageEventArgs e);

      public event EventHandler MessageReceived;

      public WMCOPYDATA(string name) {

         this.name = name;

         windowCreatedSignal = new AutoResetEvent(false);

      }

      bool Initialized {
         get {
            lock (syncobject) {
               return initialized;
            }
         }
         set {
            lock (syncobject) {
               initialized = value;
            }
         }
      }

      /// <summary>
      /// Returns false without acting when already initialized or when any window already has this
      /// title. Otherwise it starts the window thread as a background thread, which cannot keep the
      /// process alive, waits for the window to be created and returns true.
      /// </summary>
      public bool Initialize() {

         if (Initialized) {
            return false;
         }

         // if our window already exists, return quickly.
         IntPtr ip = FormX.FindWindow(null, name);

         if (!ip.Equals(IntPtr.Zero)) {
            return false;
         }

         // create a thread to hold the invisible form while the plugin lives.
         tWindow = new Thread(new ThreadStart(windowThread));
         tWindow.IsBackground = true;
         tWindow.Start();

         windowCreatedSignal.WaitOne();

         Initialized = true;

         return true;
      }

      /// <summary>
      /// Posts WM_CLOSE to the window found by title; its WndProc exits the message loop,
      /// Application.Run returns, and Join waits for that. If no such window is found it returns
      /// early, leaving Initialized true.
      /// </summary>
      public void Close() {

         if (!Initialized) {
            return;
         }

         // Stop the window thread if its running
         IntPtr ip = FormX.FindWindow(null, name);

         if (ip.Equals(IntPtr.Zero)) {
            return;
         }

         // send a message to the form to close (it should only be from this plugin)
         FormX.PostMessage(ip, FormX.WM_CLOSE, 0, 0);

         // Wait for window thread to die
         if (tWindow != null) {
            tWindow.Join();
            tWindow = null;
         }

         Initialized = false;

      }

      /// <summary>
      /// Returns -1 before the window exists, for a null array, or for a null or empty title.
      /// Otherwise it returns the native result, which is also -1 when no window has that title.
      /// </summary>
      public int SendMessage(int messageID,
         ref Byte[] messageData, string destWindowName) {

         if (null == fx) {
            return -1;
         }

         if (null == messageData) {
            return -1;
         }

         if (null == destWindowName) {
            return -1;
         }

         if (destWindowName.Length == 0) {
            return -1;
         }

         return fx.SendMessage(messageID, ref messageData, destWindowName);
      }

      public string WindowName {
         get {
            return name;
         }
      }

      /// <summary>
      /// Uses name as the window caption so FindWindow(null, name) finds it, signals Initialize,
      /// then pumps messages until ApplicationExitThread ends the loop.
      /// </summary>
      void windowThread() {
         // Create a window to receive messages.
         CreateParams cp = new CreateParams();
         cp.Caption = name;
         fx = new FormX();
         fx.parent = this;
         fx.CreateHandle(cp);

         // Signal the creation of the window
         windowCreatedSignal.Set();

         // Start a message pump on the created window.
         Application.Run();
      }

      internal void RaiseMessageReceived(int messageID, ref byte[] messageData) {
         if (MessageReceived != null) {
            MessageReceived(MessageReceived, new IPCMessageEventArgs(messageID, ref messageData));
         }
      }

      internal void ApplicationExitThread() {
         Application.ExitThread();
      }

      class FormX : NativeWindow {

         internal WMCOPYDATA parent;

         const int WCOPYDATA = 0x004A;
         public const int WM_CLOSE = 0x0010;

         /// <summary>
         /// Managed form of the Win32 COPYDATASTRUCT: dwData carries the message id, cbData the
         /// byte count and lpData the bytes.
         /// </summary>
         public struct COPYDATASTRUCT {
            public int dwData;
            public int cbData;
            public IntPtr lpData;
         }

         [DllImport(PConstants.USER32DLL)]
         public static extern IntPtr FindWindow(string classname, string title);

         [DllImport(PConstants.USER32DLL, CharSet = CharSet.Auto)]
         public static extern bool PostMessage(IntPtr hwnd, int message, int wParam, int lParam);


         [DllImport(PConstants.USER32DLL)]
         static extern int SendMessage(IntPtr hWnd, uint Msg, uint wParam, ref COPYDATASTRUCT lParam);

         protected override void WndProc(ref Message m) {
            if (WCOPYDATA == m.Msg) {
               COPYDATASTRUCT o = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));
               int messageID = o.dwData;

               // Accepts a zero length, even with a null pointer, or a positive length with a
               // non-null pointer; anything else is dropped. The bytes are copied because the
               // sender's buffer is valid only while this message is being handled.
               if (o.cbData >= 0 && (o.cbData == 0 || o.lpData != IntPtr.Zero)) {
                  byte[] msgData = new byte[o.cbData];

                  // actual length of data in buffer
                  if (o.cbData > 0)
                     Marshal.Copy(o.lpData, msgData, 0, o.cbData);

                  parent.RaiseMessageReceived(messageID, ref msgData);
               }
            }
            else if (WM_CLOSE == m.Msg) {
               parent.ApplicationExitThread();
            }
            base.WndProc(ref m);
         }

         /// <summary>
         /// Copies the bytes into unmanaged memory referenced by the COPYDATASTRUCT. The native
         /// send waits for the receiver, so the buffer is freed only after it has been read.
         /// Returns -1 when no window has destWindowName as its title.
         /// </summary>
         public int SendMessage(int messageID, ref Byte[] messageData, string destWindowName) {
            IntPtr methodWindow = FindWindow(null, destWindowName);

            if (methodWindow.Equals(IntPtr.Zero)) {
               return -1;
            }

            COPYDATASTRUCT cds;
            cds.dwData = messageID;
            IntPtr tmp = Marshal.AllocHGlobal(messageData.Length);
            Marshal.Copy(messageData, 0, tmp, messageData.Length);
            cds.lpData = tmp;
            cds.cbData = messageData.Length;

            int retInt = SendMessage(methodWindow, WMCOPYDATA.FormX.WCOPYDATA, (uint)base.Handle, ref cds);

            Marshal.FreeHGlobal(tmp);
            return retInt;
         }
      }
   }
}
