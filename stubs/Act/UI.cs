// Stand-in for the Act! SDK's host side (Act.UI, Act.UI.Core, Act.UI.Contacts): the Act!
// application window that loads plug-ins, its menus and commands, the current contact and
// company, the contact and activity views and the contact picker.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Act.Framework;
using Act.Framework.Activities;
using Act.Framework.Companies;
using Act.Framework.Contacts;
using Act.UI.Core;

namespace Act.UI
{
    public interface IPlugin
    {
        void OnLoad(ActApplication app);

        void OnUnLoad();
    }

    public delegate void CommandHandler(string command);

    public enum RegisterType
    {
        /// <summary>Keeps a handler already registered for the command.</summary>
        Singleton,
        /// <summary>Replaces a handler already registered for the command.</summary>
        Override
    }

    public class ActApplication : Form
    {
        private readonly Dictionary<string, CommandHandler> commands = new Dictionary<string, CommandHandler>();

        public ActApplication(ActFramework framework)
        {
            ActFramework = framework;
            Explorer = new Explorer();
            ApplicationState = new ApplicationState(this);
            UIContactManager = new UIContactManager(this);
            UIActivityManager = new UIActivityManager();
        }

        /// <summary>
        /// Nothing in this stub raises AfterLogon or BeforeLogoff. Act! raises them when the user
        /// logs on and before logging off, so a plug-in that waits for them gets no call here.
        /// </summary>
        public event EventHandler AfterLogon;
        public event EventHandler BeforeLogoff;
        public event EventHandler CurrentViewChanged;
        public event EventHandler CurrentContactChanged;
        public event EventHandler CurrentCompanyChanged;

        public ActFramework ActFramework { get; }

        public Explorer Explorer { get; }

        public ApplicationState ApplicationState { get; }

        public UIContactManager UIContactManager { get; }

        public UIActivityManager UIActivityManager { get; }

        /// <summary>
        /// Handlers are only stored here, and no menu or button click ever calls them. In Act!, the
        /// registered handler runs when the user chooses its command.
        /// </summary>
        public void RegisterCommand(string command, CommandHandler handler, RegisterType type)
        {
            lock (commands)
            {
                if (type == RegisterType.Override || !commands.ContainsKey(command))
                    commands[command] = handler;
            }
        }

        public void RevokeCommand(string command)
        {
            lock (commands)
            {
                commands.Remove(command);
            }
        }

        internal void RaiseCurrentContactChanged() => CurrentContactChanged?.Invoke(this, EventArgs.Empty);

        internal void RaiseCurrentCompanyChanged() => CurrentCompanyChanged?.Invoke(this, EventArgs.Empty);

        internal void RaiseCurrentViewChanged() => CurrentViewChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>The main window's menus and tool bars.</summary>
    public class Explorer
    {
        private static readonly string[] Menus = { "file", "edit", "view", "lookup", "contacts", "groups", "companies", "schedule", "write", "reports", "tools", "help" };

        /// <summary>
        /// Only the top-level menus are built, each with its act-ui URN and no items beneath it, so
        /// a lookup by the URN of a menu item finds nothing. Act! fills these menus with its own
        /// commands.
        /// </summary>
        public Explorer()
        {
            var menuBar = new CommandBar("Connected Menus");
            foreach (string menu in Menus)
                menuBar.ControlCollection.Add(new CommandBarControl(char.ToUpper(menu[0]) + menu.Substring(1), "act-ui://com.act/application/menu/" + menu));
            CommandBarCollection = new CommandBars();
            CommandBarCollection.Add(menuBar);
        }

        public CommandBars CommandBarCollection { get; }
    }

    public class ApplicationState
    {
        private readonly ActApplication app;
        private Contact currentContact;
        private Company currentCompany;

        internal ApplicationState(ActApplication app)
        {
            this.app = app;
        }

        public Contact CurrentContact
        {
            get { return currentContact; }
            set { currentContact = value; app.RaiseCurrentContactChanged(); }
        }

        public Company CurrentCompany
        {
            get { return currentCompany; }
            set { currentCompany = value; app.RaiseCurrentCompanyChanged(); }
        }

        public string CurrentView { get; internal set; }
    }

    public class UIContactManager
    {
        private readonly ActApplication app;

        internal UIContactManager(ActApplication app)
        {
            this.app = app;
        }

        /// <summary>Makes the contact the current one.</summary>
        public void ShowContact(Contact contact)
        {
            app.ApplicationState.CurrentContact = contact;
        }

        /// <summary>Switches to the detail view of the current contact.</summary>
        public void ShowDetailView()
        {
            app.ApplicationState.CurrentView = "ContactDetailView";
            app.RaiseCurrentViewChanged();
        }
    }

    public class UIActivityManager
    {
        /// <summary>Opens the activity in an editor for its regarding text (and details); OK saves it.</summary>
        public DialogResult EditActivity(Activity activity, bool showDetails)
        {
            // This editor has only a regarding box, an optional details box and an OK button.
            // Act!'s Schedule Activity dialog also edits dates, times, type and contacts. Here, OK
            // copies the text back and calls Update on the activity.
            using (var form = new Form { Text = "Schedule Activity", Width = 400, Height = showDetails ? 300 : 140 })
            {
                var regarding = new TextBox { Text = activity.EventName, Dock = DockStyle.Top };
                var details = new TextBox { Text = activity.Details, Multiline = true, Dock = DockStyle.Fill, Visible = showDetails };
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
                form.Controls.AddRange(new Control[] { details, regarding, ok });
                form.AcceptButton = ok;
                DialogResult result = form.ShowDialog();
                if (result == DialogResult.OK)
                {
                    activity.EventName = regarding.Text;
                    if (showDetails)
                        activity.Details = details.Text;
                    activity.Update();
                }
                return result;
            }
        }
    }
}

namespace Act.UI.Core
{
    public class CommandBars
    {
        private readonly Dictionary<string, CommandBar> bars = new Dictionary<string, CommandBar>();

        public CommandBar this[string name] => bars.TryGetValue(name, out CommandBar bar) ? bar : null;

        internal void Add(CommandBar bar)
        {
            bars[bar.Name] = bar;
        }
    }

    public class CommandBar
    {
        internal CommandBar(string name)
        {
            Name = name;
        }

        public string Name { get; }

        public CommandBarControlCollection ControlCollection { get; } = new CommandBarControlCollection();
    }

    public class CommandBarControlCollection
    {
        private readonly List<CommandBarControl> controls = new List<CommandBarControl>();

        /// <summary>The control with this command URN, at any depth of the bar; null if none.</summary>
        public CommandBarControl this[string command] => controls.Select(c => c.Find(command)).FirstOrDefault(c => c != null);

        internal void Add(CommandBarControl control)
        {
            controls.Add(control);
        }
    }

    public class CommandBarControl
    {
        public enum ItemDisplayStyle
        {
            Default,
            Text,
            TextOnly,
            Image,
            ImageAndText
        }

        private readonly List<CommandBarControl> subItems = new List<CommandBarControl>();

        public CommandBarControl(string text, string command)
        {
            Text = text;
            Command = command;
        }

        public string Text { get; set; }

        public string ToolTipText { get; set; }

        public string Command { get; }

        public bool HasSeparator { get; set; }

        public ItemDisplayStyle DisplayStyle { get; set; }

        public IList<CommandBarControl> SubItems => subItems.AsReadOnly();

        public void AddSubItem(CommandBarControl control, int index)
        {
            subItems.Insert(Math.Min(Math.Max(index, 0), subItems.Count), control);
        }

        public void RemoveSubItem(CommandBarControl control)
        {
            subItems.Remove(control);
        }

        internal CommandBarControl Find(string command)
        {
            return Command == command ? this : subItems.Select(c => c.Find(command)).FirstOrDefault(c => c != null);
        }
    }

    public class CommandBarButton : CommandBarControl
    {
        public CommandBarButton(string text, string toolTipText, Image image, string command, Image largeImage, object tag)
            : base(text, command)
        {
            ToolTipText = toolTipText;
            Image = image;
            LargeImage = largeImage;
            Tag = tag;
        }

        public Image Image { get; }

        public Image LargeImage { get; }

        public object Tag { get; }
    }
}

namespace Act.UI.Contacts
{
    /// <summary>Lets the user tick contacts from a list; SelectedContacts holds the ticked ones after OK.</summary>
    public class ContactPickerDialog : Form
    {
        private readonly ContactList contacts;
        private readonly CheckedListBox list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };

        public ContactPickerDialog(ActApplication app, ContactList contacts, ContactList selected)
        {
            this.contacts = contacts;
            for (int i = 0; i < contacts.Count; i++)
                list.Items.Add(contacts[i].FullName, selected != null && selected.Cast<Contact>().Contains(contacts[i]));
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.AddRange(new Control[] { list, ok });
            AcceptButton = ok;
        }

        public ContactList SelectedContacts { get; private set; }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
                SelectedContacts = new ContactList(list.CheckedIndices.Cast<int>().Select(i => contacts[i]), null);
            base.OnFormClosed(e);
        }
    }
}
