/*
 * Contract behind main menu items. Four read-only Can* flags and CanImport gate the items, and the
 * void methods open windows, resync, send an error report or terminate the application.
 * ShowMainWindow takes a mustShowMainWindow flag.
 */
namespace Elderix.Communicator.Views
{
    public interface IMainMenuActions
    {
        bool CanResyncCorporateDirectory { get; }
        bool CanSendErrorReport { get; }
        bool CanShowConsole { get; }
        bool CanShowDynamicStatus { get; }
        void ImportContacts();
        bool CanImport();
        void ResyncCorporateDirectory();
        void SendErrorReport();
        void ShowAboutWindow();
        void ShowAccountInfo();
        void ShowConfiguration();
        void ShowConsole();
        void ShowDynamicStatus();
        void ShowMainWindow(bool mustShowMainWindow);
        void TerminateApplication();
        void ShowChangePasswordWindow();
    }
}
