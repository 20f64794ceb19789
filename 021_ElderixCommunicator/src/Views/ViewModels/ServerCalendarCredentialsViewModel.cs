/*
 * Collects calendar credentials for switching to, or updating, an Exchange 2010 or Google calendar
 * integration. The constructor takes the current values and both the previous and new calendar
 * types; NewCalendar decides the title, which fields are required and whether the Google ID is
 * shown. Submit closes the window with true once CanSubmit holds, Cancel closes with false, and
 * the entered values stay readable in the properties. The string indexer gives per-field messages
 * for bindings, while Error always returns null.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Input;
using GalaSoft.MvvmLight.Command;
using Elderix.Communicator.Models;
using SyriFen.Library;

namespace Elderix.Communicator.Views.ViewModels
{
    public class ServerCalendarCredentialsViewModel : WindowViewModel, IDataErrorInfo
    {
        private readonly CalendarIntegrationType previousCalendar;
        private readonly CalendarIntegrationType newCalendar;
        private string primaryEmail;
        private string userName;
        private string password;
        private bool isImpersonated;
        private ICommand submitCommand;
        private ICommand cancelCommand;
        private ICommand whatsThisCommand;
        private string googleCalendarId;

        public ServerCalendarCredentialsViewModel(string primaryId, string userName, bool isImpersonated, string googleId, CalendarIntegrationType newCalendar, CalendarIntegrationType previousCalendar)
        {
            primaryEmail = primaryId;
            // googleId is assigned a few lines below, so GoogleCalendarId ends up holding
            // googleId, not primaryId.
            googleCalendarId = primaryId;
            this.userName = userName;
            this.isImpersonated = isImpersonated;
            googleCalendarId = googleId;
            this.newCalendar = newCalendar;
            this.previousCalendar = previousCalendar;
        }

        public bool IsImpersonated
        {
            get { return isImpersonated; }
            set
            {
                if(value != isImpersonated)
                {
                    isImpersonated = value;
                    RaisePropertyChanged("IsImpersonated");
                }
            }
        }

        public string PrimaryEmail
        {
            get { return primaryEmail; }
            set
            {
                if(value != primaryEmail)
                {
                    primaryEmail = value;
                    RaisePropertyChanged("PrimaryEmail");
                }
            }
        }

        public string UserName
        {
            get { return userName; }
            set
            {
                if(value != userName)
                {
                    userName = value;
                    RaisePropertyChanged("UserName");
                }
            }
        }

        public string Password
        {
            get { return password; }
            set
            {
                if(value != password)
                {
                    password = value;
                    RaisePropertyChanged("Password");
                }
            }
        }

        public CalendarIntegrationType PreviousCalendar
        {
            get { return previousCalendar; }
        }

        public CalendarIntegrationType NewCalendar
        {
            get { return newCalendar; }
        }

        public string WindowTitle
        {
            get
            {
                // Any type other than Exchange2010 gets the Google title.
                return NewCalendar == CalendarIntegrationType.Exchange2010
                           ? LocalizationHelper.FindString("ExchangeCalendar")
                           : LocalizationHelper.FindString("GoogleCalendar");
            }
        }

        public bool IsGoogle
        {
            get { return NewCalendar == CalendarIntegrationType.GoogleCalendarAPIv3; }
        }

        public string GoogleCalendarId
        {
            get { return googleCalendarId; }
            set
            {
                if(value != googleCalendarId)
                {
                    googleCalendarId = value;
                    RaisePropertyChanged("GoogleCalendarId");
                }
            }
        }

        public bool IsUpdatingFromAnotherCalendar
        {
            // True when the dialog is switching calendar types rather than re-entering credentials
            // for the same one.
            get { return (previousCalendar != newCalendar); }
        }

        /// <summary>
        /// The command to execute on the Okay button. Validate the credentials and close the window
        /// </summary>
        public ICommand SubmitCommand
        {
            get
            {
                // CanSubmit is re-evaluated on command requery; closing with true only reports
                // acceptance, without checking the credentials against any server.
                return submitCommand ?? (submitCommand = new RelayCommand(() => RaiseCloseRequest(true), () => CanSubmit));
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                return cancelCommand ?? (cancelCommand = new RelayCommand(() => RaiseCloseRequest(false)));
            }
        }

        public ICommand WhatsThisCommand
        {
            get { return whatsThisCommand ?? (whatsThisCommand = new RelayCommand(WhatsThis)); }
        }

        public string Error
        {
            get { return null; }
        }

        protected bool CanSubmit
        {
            get
            {
                // Exchange needs a valid email, and a user name unless impersonation is on; Google
                // needs only a non-blank calendar ID. Example: Exchange2010 with a valid email,
                // blank user name and IsImpersonated true is allowed; with IsImpersonated false it
                // is not.
                if(!SyriFen.Library.StringTools.IsValidEmail(primaryEmail) && NewCalendar == CalendarIntegrationType.Exchange2010)
                    return false;
                if(String.IsNullOrWhiteSpace(googleCalendarId) && NewCalendar == CalendarIntegrationType.GoogleCalendarAPIv3)
                    return false;
                if(!isImpersonated && String.IsNullOrWhiteSpace(userName) && NewCalendar == CalendarIntegrationType.Exchange2010)
                    return false;

                return true;
            }
        }

        public string this[string propertyName]
        {
            get
            {
                if(propertyName == "PrimaryEmail")
                {
                    // The email is checked whatever the calendar type, so a Google dialog can show
                    // this message while Submit stays enabled.
                    if(!SyriFen.Library.StringTools.IsValidEmail(PrimaryEmail))
                    {
                        return LocalizationHelper.FindString("EmailIsNotValid");
                    }
                }
                else if(propertyName == "UserName")
                {
                    // The user name is required for every type except GoogleCalendarAPIv3, whether
                    // or not IsImpersonated is set.
                    if(String.IsNullOrWhiteSpace(UserName) && NewCalendar != CalendarIntegrationType.GoogleCalendarAPIv3)
                    {
                        return LocalizationHelper.FindString("UsernameCannotBeBlank");
                    }
                }

                return null;
            }
        }

        protected void WhatsThis()
        {
            // Opens the Google_Calendar_ID.htm topic of help.chm with no owner window.
            Help.ShowHelp(null, "help.chm", "Google_Calendar_ID.htm");
        }
    }
}
