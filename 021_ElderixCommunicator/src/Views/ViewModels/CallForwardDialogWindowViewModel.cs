/*
 * Backs a dialog that shows the deskphone's current call-forward number and lets the user change
 * or clear it. On construction the active forward is read from the account's devices into
 * CallForwardNumber. CanOkay compares the entry with that value and checks that a non-blank entry
 * translates to a display number; its result enables the OK command and drives IDataErrorInfo
 * validation. Okay applies the change on a background task and closes the dialog without waiting.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Common.Logging;
using GalaSoft.MvvmLight.Command;
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.Helpers;
using Elderix.Communicator.Services;
using Elderix.Communicator.WebServices;
using SyriFen.Library;

namespace Elderix.Communicator.Views.ViewModels
{
	public class CallForwardDialogWindowViewModel : WindowViewModel, IDataErrorInfo
	{
		private readonly ILog logger = LogManager.GetCurrentClassLogger();
		private readonly IAccountProvider accountProvider;
		private readonly IContactActions contactActions;
		private string callForwardNumber = string.Empty;
		private IWebServicesService webServicesService;
		private ICommand okayCommand;
		private ICommand cancelCommand;
		private ICallActions callActions;
		private ILocalizedStringHelper localizedStringHelper;
        private IMessageBoxHelper messageBoxHelper;

		public CallForwardDialogWindowViewModel(IWebServicesService webServicesService,
			IEncryptionService encryptionService, IAccountProvider accountProvider, ICallActions callActions,
            IMessageBoxHelper messageBoxHelper, ILocalizedStringHelper localizedStringHelper, IContactActions contactActions)
		{
			this.webServicesService = webServicesService;
			this.accountProvider = accountProvider;
			this.callActions = callActions;
		    this.messageBoxHelper = messageBoxHelper;
			this.localizedStringHelper = localizedStringHelper;
			// Depends on accountProvider being assigned above, since GetCFWANumberDeskphone reads
			// its devices and destinations.
			CallForwardNumber = GetCFWANumberDeskphone();
			this.contactActions = contactActions;
			logger.DebugFormat("Call Forwarding status - Number {0}", CallForwardNumber.ToString());
		}

		public string CallForwardNumber
		{
			get { return callForwardNumber; }
			set
			{
				if ((callForwardNumber != value))
				{
					callForwardNumber = value;
					RaisePropertyChanged("CallForwardNumber");
					RaisePropertyChanged("CanOkay");
				}
			}
		}

		public string Error { get { return null; } }

		/// <summary>
		/// For CallForwardNumber, an acceptable entry yields an empty string and an unacceptable
		/// one yields "False", which binding validation shows as an error. Any other property name
		/// yields "True" or "False".
		/// </summary>
		public string this[string propertyName]
		{
			get
			{
				bool canOkay = CanOkay();
				if (propertyName == "CallForwardNumber")
				{
					if (canOkay)
					{
						return string.Empty;
					}
				}
				return canOkay.ToString();
			}
		}

		public ICommand OkayCommand
		{
			get
			{
				return okayCommand ??
					   (okayCommand = new RelayCommand(Okay, () => CanOkay()));
			}
		}

		public ICommand CancelCommand
		{
			get
			{
				return cancelCommand ??
					   (cancelCommand = new RelayCommand(Cancel));
			}
		}

		private bool CanOkay()
		{
			string displayNumberEntered = string.Empty;

			// An entry equal to the active forward would change nothing: with current "1234" and
			// entry "1234", OK is disabled. Two blanks also end here.
			if (CallForwardNumber == GetCFWANumberDeskphone())
			{
				return false;
			}

			// A blank entry switches forwarding off, which only makes sense while a forward is active.
			if (string.IsNullOrWhiteSpace(CallForwardNumber))
			{
				return !string.IsNullOrWhiteSpace(GetCFWANumberDeskphone());
			}

			IDialHandler dialhandler;
			// A non-blank entry is accepted only if translation yields a handler with a non-blank
			// display number.
			contactActions.GetTranslatedNumber(CallForwardNumber, out dialhandler);
			if (!Equals(dialhandler, null))
			{
				displayNumberEntered = dialhandler.DisplayNumber;
			}

            if (string.IsNullOrWhiteSpace(displayNumberEntered))
			{
				return false;
			}
			return true;	
		}

		private void Okay()
		{
			// RaiseCloseRequest below follows at once, so the dialog closes before the outcome is
			// known and a failure shows only through the message box.
			Task.Factory.StartNew(() =>
			{
				var callForwardActivated = false;
				// The raw entry is sent here, not the translated display number that CanOkay
				// checked.
				string displayNumberEntered = CallForwardNumber;

				// A blank entry skips the DND and auto-answer changes and goes straight to
				// ToggleCFWADeskphone, which is how forwarding is switched off.
				if (!string.IsNullOrWhiteSpace(displayNumberEntered))
				{
					// DND cannot be activated with Call Forwarding, deactivate first if it is on
					if (callActions.IsDNDEnabledDeskphone())
					{
						callActions.ToggleDNDDeskphone(false);
					}
					// AutoAns cannot be activated with Call Forwarding, deactivate first if it is on
					if (callActions.IsAutoAnsEnabledOnDeskPhone() && !accountProvider.AccountInfo.IsAastraPBX)
					{
						callActions.ToggleAADeskphone(false);
					}
				}
                
				logger.DebugFormat("Setting the call forwarding to {0}", displayNumberEntered);
				callForwardActivated = callActions.ToggleCFWADeskphone(displayNumberEntered);

				if (!callForwardActivated)
				{
					messageBoxHelper.ShowMessage("ButtonProgrammingSelection_CallForwarding",
						"Error_CallForward");
				}
			});

			RaiseCloseRequest();
		}

		private void Cancel()
		{
			RaiseCloseRequest();
		}

		/// <summary>
		/// Makes two passes over the devices. The first pass takes only devices whose extension
		/// matches a destination with PrgIndex 1; the second takes any matching destination. The
		/// first active, non-blank, non-voicemail forward found is returned through ParseNumber,
		/// and an empty string is returned if there is none.
		/// </summary>
		private string GetCFWANumberDeskphone()
		{
		    foreach (var device in accountProvider.CurrentStatus.DeviceList)
		    {
		        var destination = accountProvider.Destinations.FindFirst(d => d.DisplayNumber == device.DeviceExtension && d.PrgIndex == 1);
                if (destination != null)
                {
		            var fwdSet = device.ForwardingInfo.FwdSettings
                        .Where(f => !string.IsNullOrWhiteSpace(f.FwdNumber) && f.ActivateForward);

		            foreach (var forwardingSetting in fwdSet)
		            {
		                // ignore voicemail
		                if (forwardingSetting.FwdNumber != accountProvider.AccountInfo.VoiceMailNumber)
		                {
		                    return ParseNumber(forwardingSetting.FwdNumber);
		                }
		            }
		        }
		    }

            foreach (var device in accountProvider.CurrentStatus.DeviceList)
            {
                var destination = accountProvider.Destinations.FindFirst(d => d.DisplayNumber == device.DeviceExtension);
                if (destination != null)
                {
                    var fwdSet = device.ForwardingInfo.FwdSettings
                                    .Where(f => !string.IsNullOrWhiteSpace(f.FwdNumber) && f.ActivateForward);

                    foreach (var forwardingSetting in fwdSet)
                    {
                        // ignore voicemail
                        if (forwardingSetting.FwdNumber != accountProvider.AccountInfo.VoiceMailNumber)
                        {
                            return ParseNumber(forwardingSetting.FwdNumber);
                        }
                    }
                }
            }

		    return string.Empty;
		}

		/// <summary>
		/// Strips the dialling prefix only when the number starts with it and the rest is longer
		/// than the extension length. With prefix "0" and length 4, "012345" becomes "12345", while
		/// "01234" stays unchanged because "1234" is not longer than 4.
		/// </summary>
		private string ParseNumber(string number)
		{
			string diallingPrefix = accountProvider.AccountInfo.DiallingPrefix.Trim();
		    var exntLength = accountProvider.AccountInfo.ExtensionLength;

			if (!string.IsNullOrWhiteSpace(diallingPrefix) &&
				number.IndexOf(diallingPrefix) == 0 && number.Substring(diallingPrefix.Length).Length > exntLength)
			{
				return number.Substring(diallingPrefix.Length);
			}
			return number;
		}
	}
}
