/*
 * Edits the PIM configuration of an Act! source. The constructor reads the file name, user name
 * and password through GetValue, the view edits them, and StoreConfiguration writes them back. OK
 * is allowed only once a file name is set, either typed or picked through Browse.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    using System.IO;
    using System.Windows.Input;

    using GalaSoft.MvvmLight.Command;

    using Elderix.Communicator.Settings;
    using SyriFen.PIM;

    /// <summary>
    /// Act! configuration: the database file and the credentials to open it with.
    /// </summary>
    public class ActConfigurationViewModel : PIMConfigurationViewModelBase
    {
        private string fileName;
        private ICommand browseCommand;

        public ActConfigurationViewModel(PIMConfig configuration, PimConfigurator pimConfigurator)
            : base(configuration, pimConfigurator)
        {
            // Sets the field directly, so no change notification is raised during construction.
            this.fileName = GetValue(this.Configuration, "FileName");
            this.UserName = GetValue(this.Configuration, "UserName");
            this.Password = GetValue(this.Configuration, "Password");
        }

        public string FileName
        {
            get
            {
                return this.fileName;
            }

            set
            {
                this.fileName = value;
                this.RaisePropertyChanged("FileName");
            }
        }

        public string UserName { get; set; }

        public string Password { get; set; }

        public ICommand BrowseCommand
        {
            get { return this.browseCommand ?? (this.browseCommand = new RelayCommand(this.Browse)); }
        }

        protected override string SourceName
        {
            get { return PIMSources.Act.Name; }
        }

        protected override bool CanOk()
        {
            return !string.IsNullOrEmpty(this.FileName);
        }

        protected override void StoreConfiguration()
        {
            this.Configuration["FileName"].Data = this.FileName;
            // The source name is taken from the file name, e.g. "C:\Data\Sales.pad" gives "Sales".
            this.Configuration["Name"].Data = Path.GetFileNameWithoutExtension(this.FileName);
            this.Configuration["UserName"].Data = this.UserName;
            this.Configuration["Password"].Data = this.Password;
            // Only the password entry is flagged for encryption here.
            this.Configuration["Password"].Encrypt = true;
        }

        private void Browse()
        {
            // The dialog lists only .pad files and opens on the current file name.
            var dialog = new Microsoft.Win32.OpenFileDialog { Filter = "ACT! database (*.pad)|*.pad", FileName = this.FileName };
            // ShowDialog returns a nullable bool, so comparing to true treats cancel and null
            // alike and leaves FileName unchanged.
            if (dialog.ShowDialog() == true)
            {
                this.FileName = dialog.FileName;
            }
        }
    }
}
