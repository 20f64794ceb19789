/*
 * Holds the Lotus Notes ID password for the address book configuration window, read from the
 * stored configuration when built and written back, marked for encryption, when the base class
 * stores the entered values before opening the source.
 */
namespace Elderix.Communicator.Views.ViewModels
{
    using Elderix.Communicator.Settings;
    using SyriFen.PIM;

    /// <summary>
    /// Lotus Notes configuration: the password of the Notes ID.
    /// </summary>
    public class NotesConfigurationViewModel : PIMConfigurationViewModelBase
    {
        public NotesConfigurationViewModel(PIMConfig configuration, PimConfigurator pimConfigurator)
            : base(configuration, pimConfigurator)
        {
            // Null when the stored value is not a string.
            this.Password = GetValue(this.Configuration, "Password");
        }

        public string Password { get; set; }

        protected override string SourceName
        {
            get { return PIMSources.LotusNotes.Name; }
        }

        protected override void StoreConfiguration()
        {
            this.Configuration["Password"].Data = this.Password;
            this.Configuration["Password"].Encrypt = true;
        }
    }
}
