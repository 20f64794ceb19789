using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Win32;
using SyriFen.DesktopAssistant.PIM;
using SyriFen.Library;
using SyriFen.Search.Engine;
using SyriFen.Search.PIMSearch;
using SyriFen.Telephony;
using Elderix.Communicator.Collections;
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.ExtensionMethods;
using Elderix.Communicator.Licensing;
using Elderix.Communicator.Messaging;
using Elderix.Communicator.Models;
using Elderix.Communicator.Services;
using Elderix.Communicator.Settings;
using Elderix.Communicator.Views.ViewModels;
using Elderix.Communicator.WebServices;
using Elderix.Communicator.WebServices.UCSWebService;
using Contact = Elderix.Communicator.Models.Contact;
using ContactType = Elderix.Communicator.Models.ContactType;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Common.Logging;
using SyriFen.YA3.DataProviders;


namespace Elderix.Communicator.Views
{
  /// <summary>
  /// ContactActions contains all of the interactions that can occur between select contacts and the client application.
  /// </summary>
  public class ContactActions : IContactActions
  {
    /// <summary>
    /// VoIP Dial Delay character
    /// </summary>
    private const string DialDelayCharacter = ",";

    private readonly IAccountProvider accountProvider;
    private readonly ICollaborationActions collaborationActions;
    private readonly IContactsProvider contactsProvider;
    private readonly IDialogFactory dialogFactory;
    private readonly IDialService dialService;
    private readonly IFeatureListProvider featureListProvider;
    private readonly IMessageBoxHelper messageBoxHelper;
    private readonly ILog logger = LogManager.GetLogger<ContactActions>();
    private readonly IPIMService pimService;
    private readonly IStateProvider stateProvider;
    private readonly IViewModelFactory viewModelFactory;
    private readonly IWebServicesService webServicesService;
    private readonly IApplicationSettings applicationSettings;
    private ICommand addContactCommand;
    private ICommand callContactCommand;
    private ICommand callPhoneCommand;
    private ICommand callNumberCommand;
    private ICommand skipTranslationAndCallNumberCommand;
    private ICommand callNumberNoContactCommand;
    private ICommand callPhoneWithInfoCommand;
    private ICommand callVoiceMailCommand;
    private ICommand chatCommand;
    private ICommand performDefaultActionCommand;
    private ICommand disableLoginNotifyCommand;
    private ICommand emailEmailCommand;
    private ICommand enableLoginNotifyCommand;
    private ICommand msnChatCommand;
    private ICommand newGroupCommand;
    private ICommand noOpCommand;
    private ICommand ocsChatCommand;
    private ICommand showCallHistoryCommand;
    private ICommand showCallPartyContextCommand;
    private ICommand showChatHistoryCommand;
    private ICommand showContactInformationCommand;
    private ICommand showKnowledgeManagementCommand;
    private ICommand toggleGroupMembershipCommand;
    private ICommand videoCallContactCommand;
    private ICommand videoCallPhoneCommand;
    private ICommand videoCallPhoneWithInfoCommand;
    
    ///<summary>
    ///Initializes a new instance of the <see cref="ContactActions" />
    ///class.
    ///</summary>
    ///<param name="accountProvider">IAccountProvider.</param>
    ///<param name="collaborationActions">ICollaborationActions.</param>
    ///<param name="contactsProvider">IContactsProvider.</param>
    ///<param name="dialogFactory">IDialogFactory.</param>
    ///<param name="dialService">IDialService.</param>
    ///<param name="featureListProvider">IFeatureListProvider.</param>
    ///<param name="messageBoxHelper">IMessageBoxHelper.</param>
    ///<param name="pimService">IPIMService.</param>
    ///<param name="stateProvider">IStateProvider.</param>
    ///<param name="viewModelFactory">IViewModelFactory.</param>
    ///<param name="webServicesService">IWebServicesService.</param>
    public ContactActions(IAccountProvider accountProvider
      , ICollaborationActions collaborationActions
      , IContactsProvider contactsProvider
      , IDialogFactory dialogFactory
      , IDialService dialService
      , IFeatureListProvider featureListProvider
      , IMessageBoxHelper messageBoxHelper
      , IPIMService pimService
      , IStateProvider stateProvider
      , IViewModelFactory viewModelFactory
      , IWebServicesService webServicesService
      , IApplicationSettings applicationSettings)
    {
      // Dependencies are stored as given without null checks. Most members dereference
      // accountProvider, stateProvider and featureListProvider directly, so those must be
      // supplied.
      this.accountProvider = accountProvider;
      this.collaborationActions = collaborationActions;
      this.contactsProvider = contactsProvider;
      this.dialogFactory = dialogFactory;
      this.dialService = dialService;
      this.featureListProvider = featureListProvider;
      this.pimService = pimService;
      this.messageBoxHelper = messageBoxHelper;
      this.stateProvider = stateProvider;
      this.viewModelFactory = viewModelFactory;
      this.webServicesService = webServicesService;
      this.applicationSettings = applicationSettings;

      // Sent from the dial mailslot's thread; the contact window is made on the UI thread.
      Messenger.Default.ThreadSafeRegister<Messaging.AddContactMessage>(this, message => GalaSoft.MvvmLight.Threading.DispatcherHelper.CheckBeginInvokeOnUI(() => this.ShowContactInformation(message.Contact)));
      Messenger.Default.ThreadSafeRegister<InstantMessageUCContactMessage>(this, this.HandleInstantMessageUCContact);
      Messenger.Default.ThreadSafeRegister<ShowKnowledgeManagementWindowMessage>(this, message => this.dialogFactory.Show(DialogWindows.KMWindow, new KMWindowViewModel(message.Contact, ServiceLocator.Get<SyriFen.KMCore.IKMService>()), false));
    }

    /// <summary>
    /// Enumermation for Collaboration Audio Web Types.
    /// </summary>
    private enum AudioWebConferencingType
    {
      /// <summary>
      /// Audio Only
      /// </summary>
      AudioOnly = 1,

      /// <summary>
      /// Web Only
      /// </summary>
      WebOnly = 2,

      /// <summary>
      /// Audio And Web
      /// </summary>
      AudioAndWeb = 3
    }
    #region commands
    #region Eligibility of commands
    /// <summary>
    /// Gets a command that when executed, it will add a contact to a group containing
    /// partial contacts.
    /// </summary>
    /// <value>
    /// The add contact command.
    /// </value>
    public ICommand AddContactCommand
    {
      get
      {
        // Each command is created on first access and then reused, so bindings keep the same
        // instance and its CanExecute delegate.
        this.addContactCommand = this.addContactCommand ?? new RelayCommand<string>((number) => this.AddContact(number), (number) => this.CanAddContact(number));
        return this.addContactCommand;
      }
    }

    /// <summary>
    /// Gets a command that when executed, it will call the default phone number for a
    /// given contact.
    /// </summary>
    /// <value>
    /// The call command handler.
    /// </value>
    public ICommand CallContactCommand
    {
      get
      {
        // The execute lambda reads contact.DefaultPhone without a null test. It depends on CanCall
        // having rejected a null contact.
        this.callContactCommand = this.callContactCommand ?? new RelayCommand<IContact>((contact) => this.Call(contact, contact.DefaultPhone, false), (contact) => this.CanCall(contact));
        return this.callContactCommand;
      }
    }

    /// <summary>
    /// Gets a command that when executed, it will call the phone number for a given contact.
    /// </summary>
    /// <value>
    /// The call command handler.
    /// </value>
    public ICommand CallNumberCommand
    {
      get
      {
        this.callNumberCommand = this.callNumberCommand ?? new RelayCommand<CallPhoneParameters>(
            (parameters) =>
            {
              if (parameters != null)
              {
                if (parameters.Contact != null)
                {
                  this.Call(parameters.Contact, parameters.Phone, false);
                }
                else if (parameters.Contact == null)
                {
                  this.Call(parameters.Number);
                }
              }
            },
            (parameters) =>
            {
              if (parameters != null)
              {
                // Enabled when the contact and phone can be called, or for any non-empty number
                // when online, or offline with a soft phone. Execution goes through Call(string),
                // which also requires destinations and an online active device, so an enabled
                // command can still end without dialing.
                return this.CanCall(parameters.Contact, parameters.Phone)
                       || ((string.IsNullOrEmpty(parameters.Number) == false && this.stateProvider.IsOnline)
                       || ((string.IsNullOrEmpty(parameters.Number) == false && this.stateProvider.IsOnline == false && this.CanOfflineCall())));
              }
              return false;
            });
        return this.callNumberCommand;
      }
    }
    /// <summary>
    /// Gets a command that when executed, it will call the phone number for a given contact.
    /// </summary>
    /// <value>
    /// The call command handler.
    /// </value>
    public ICommand SkipTranslationAndCallNumberCommand
    {
      get
      {
        this.skipTranslationAndCallNumberCommand = this.skipTranslationAndCallNumberCommand ?? new RelayCommand<CallPhoneParameters>(
            (parameters) =>
            {
              if (parameters != null)
              {            
                if (parameters.Contact != null)
                {
                  this.Call(parameters.Contact, parameters.Phone, false);
                }
                else if (parameters.Contact == null)
                {
                  // Translation is switched off for this one call only on the number-only path.
                  // The contact path above leaves the flag unchanged.
                  IDeviceCall call;
                  this.Call(parameters.Number, out call, false);
                }                
              }
            },
            (parameters) => { return parameters != null && (this.CanCall(parameters.Contact, parameters.Phone) || (string.IsNullOrEmpty(parameters.Number) == false && this.stateProvider.IsOnline)); });
        return this.skipTranslationAndCallNumberCommand;
      }
    }
    /// <summary>
    /// Gets a command that when executed, it will call the phone number for a given contact.
    /// </summary>
    /// <value>
    /// The call command handler.
    /// </value>
    public ICommand CallNumberNoContactCommand
    {
      get
      {
        this.callNumberNoContactCommand = this.callNumberNoContactCommand ?? new RelayCommand<string>((number) => this.Call(number), (number) => this.CanCall(number));
        return this.callNumberNoContactCommand;
      }
    }

    /// <summary>
    /// Gets a command that when executed, it will call a given phone number
    /// for a given contact. This command is bound to the submenu that shows
    /// all of a contact's phone numbers in the autoassist popup when the
    /// default phone number belongs to a contact other than the selected
    /// contact.
    ///
    /// Parameter is CallPhoneParamters.
    /// </summary>
    /// <value>
    /// The call command handler.
    /// </value>
    public ICommand CallPhoneCommand
    {
      get
      {
        this.callPhoneCommand = this.callPhoneCommand ?? new RelayCommand<CallPhoneParameters>((parameters) => { if (parameters != null) { this.Call(parameters.Contact, parameters.Phone, false); } }, (parameters) => parameters != null && this.CanCall(parameters.Contact, parameters.Phone));
        return this.callPhoneCommand;
      }
    }

    /// <summary>
    /// Gets a command that when executed, it will call a given phone number
    /// for a given contact. The same as the CallPhoneCommand above, but
    /// bound to the phone numbers in the call window.
    ///
    /// Parameter is CallPhoneParamters.
    /// </summary>
    /// <value>
    /// The call command handler.
    /// </value>
    public ICommand CallPhoneWithInfoCommand
    {
      get
      {
        this.callPhoneWithInfoCommand = this.callPhoneWithInfoCommand ?? new RelayCommand<CallPhoneParameters>((parameters) => { if (parameters != null) { this.Call(parameters.Contact, parameters.Phone, true); } }, (parameters) => parameters != null && this.CanCallWithInfo(parameters.Contact, parameters.Phone));
        return this.callPhoneWithInfoCommand;
      }
    }

    /// <summary>
    /// Gets a command that when executed, it will send a collaboration
    /// invitation to the contact's voice mail box.
    /// </summary>
    /// <value>
    /// The call command handler.
    /// </value>
    public ICommand CallVoiceMailCommand
    {
      get
      {
        this.callVoiceMailCommand = this.callVoiceMailCommand ?? new RelayCommand<IContact>((contact) => { if (contact != null) { this.CallVoiceMail(contact); } }, (contact) => contact != null && this.CanCallVoiceMail(contact));
        return this.callVoiceMailCommand;
      }
    }

    /// <summary>
    /// Gets a command that when executed, it will start a collaboration
    /// chat session with the given contact.
    /// </summary>
    /// <value>
    /// The call command handler.
    /// </value>
    public ICommand ChatCommand
    {
      get
      {
        this.chatCommand = this.chatCommand ?? new RelayCommand<IList<IContact>>((contacts) => this.Chat(contacts), (contacts) => this.CanChat(contacts));
        return this.chatCommand;
      }
    }

    /// <summary>
    /// Gets a command that when executed, it will start a collaboration
    /// chat session with the given contact.
    /// </summary>
    /// <value>
    /// The call command handler.
    /// </value>
    public ICommand PerformDefaultActionCommand
    {
      get
      {
        this.performDefaultActionCommand = this.performDefaultActionCommand ?? new RelayCommand<IContact>((contact) => this.PerformDefaultAction(contact), (contact) => this.CanPerformDefaultAction(contact));
        return this.performDefaultActionCommand;
      }
    }

    /// <summary>
    /// Gets a command that when executed, it will remove a contact from the login nofitications contacts group.
    /// </summary>
    /// <value>
    /// The <see cref="ICommand"/>.
    /// </value>
    public ICommand DisableLoginNotifyCommand
    {
      get
      {
        this.disableLoginNotifyCommand = this.disableLoginNotifyCommand ?? new RelayCommand<IList<IContact>>((contacts) => this.DisableLoginNotify(contacts), (contacts) => this.CanDisableLoginNotify(contacts));
        return this.disableLoginNotifyCommand;
      }
    }

    /// <summary>
    /// Gets a command that when executed, it will start eMail client a collaboration
    /// eMail session with the given contact.
    /// </summary>
    /// <value>
    /// The call command handler.
    /// </value>
    public ICommand EmailEmailCommand
    {
      get
      {
        this.emailEmailCommand = this.emailEmailCommand ?? new RelayCommand<IEmail>((e) => this.Email(e), (e) => this.CanEmail(e));
        return this.emailEmailCommand;
      }
    }

    /// <summary>
    /// Gets a command that when executed, it will add a contact to the login nofitications contacts group.
    /// </summary>
    /// <value>
    /// The <see cref="ICommand"/>.
    /// </value>
    public ICommand EnableLoginNotifyCommand
    {
      get
      {
        this.enableLoginNotifyCommand = this.enableLoginNotifyCommand ?? new RelayCommand<IList<IContact>>((contacts) => this.EnableLoginNotify(contacts), (contacts) => this.CanEnableLoginNotify(contacts));
        return this.enableLoginNotifyCommand;
      }
    }

    /// <summary>
    /// Gets a command that when executed, it will send a MSN chat message to a contact.
    /// </summary>
    /// <value>
    /// The <see cref="ICommand"/>.
    /// </value>
    public ICommand MsnChatCommand
    {
      get
      {
        this.msnChatCommand = this.msnChatCommand ?? new RelayCommand<IContact>((contact) => this.MsnChat(contact), (contact) => this.CanMsnChat(contact));
        return this.msnChatCommand;
      }
    }

    /// <summary>
    /// Gets a command that when executed, it will ask the user if they want to
    /// create a new group and will prepopulated it with the member from the
    /// given contact.
    /// </summary>
    /// <value>
    /// The <see cref="ICommand"/>.
    /// </value>
    public ICommand NewGroupCommand
    {
      get
      {
        this.newGroupCommand = this.newGroupCommand ?? new RelayCommand<IContact>((contact) => this.NewGroup(contact), (contact) => this.CanNewGroup(contact));
        return this.newGroupCommand;
      }
    }

    /// <summary>
    /// Gets a command that will handle an update from the window, but do nothing.
    /// For example, binding a TextBox.LostFocus={Binding SomeCommand} would fire
    /// a command on every build, since they are not intelligent enough to
    /// wait until the control is loaded. If the command is null... a loaded event fires
    /// and WPF tries to rebind because it doesn't know if we are up to date.
    /// </summary>
    /// <value>
    /// The <see cref="ICommand"/>.
    /// </value>
    public ICommand NoOpCommand
    {
      get
      {
        if (this.noOpCommand == null)
        {
          this.noOpCommand = new RelayCommand(() => { return; });
        }

        return this.noOpCommand;
      }
    }

    /// <summary>
    /// Gets a command that when executed, it will send an OCS chat message to a contact.
    /// </summary>
    /// <value>
    /// The <see cref="ICommand"/>.
    /// </value>
    public ICommand OcsChatCommand
    {
      get
      {
        this.ocsChatCommand = this.ocsChatCommand ?? new RelayCommand<IContact>((contact) => this.OcsChat(contact), (contact) => this.CanOcsChat(contact));
        return this.ocsChatCommand;
      }
    }

    /// <summary>
    /// Gets a command that when executed, it will show the context of a call party.
    /// </summary>
    /// <value>
    /// The <see cref="ICommand"/>.
    /// </value>
    public ICommand ShowCallPartyContextCommand
    {
      get
      {
        this.showCallPartyContextCommand = this.showCallPartyContextCommand ?? new RelayCommand<IResolvedContactItem>((item) => this.ShowCallPartyContext(item), (item) => this.CanShowCallPartyContext(item));
        return this.showCallPartyContextCommand;
      }
    }

    /// <summary>
    /// Gets a command that when exceuted will show the call history for a given contact.
    /// </summary>
    /// <value>
    /// The <see cref="ICommand"/>.
    /// </value>
    public ICommand ShowCallHistoryCommand
    {
      get
      {
        this.showCallHistoryCommand = this.showCallHistoryCommand ?? new RelayCommand<IContact>((contact) => this.ShowCallHistory(contact), (contact) => this.CanShowCallHistory(contact));
        return this.showCallHistoryCommand;
      }
    }

    /// <summary>
    /// Gets a command that when exceuted will show the chat history for a given contact.
    /// </summary>
    /// <value>
    /// The <see cref="ICommand"/>.
    /// </value>
    public ICommand ShowChatHistoryCommand
    {
      get
      {
        this.showChatHistoryCommand = this.showChatHistoryCommand ?? new RelayCommand<IContact>((contact) => this.ShowChatHistory(contact), (contact) => this.CanShowChatHistory(contact));
        return this.showChatHistoryCommand;
      }
    }

    /// <summary>
    /// Gets a command that when exceuted, shows a chosen contact's contact information.
    /// </summary>
    /// <value>
    /// The <see cref="ShowContactInformationCommand"/>.
    /// </value>
    public ICommand ShowContactInformationCommand
    {
      get
      {
        this.showContactInformationCommand = this.showContactInformationCommand ?? new RelayCommand<IContact>((contact) => this.ShowContactInformation(contact), (contact) => this.CanShowContactInformation(contact));
        return this.showContactInformationCommand;
      }
    }

    /// <summary>
    /// Gets a command that when exceuted, shows a chosen contact's knowledge management window.
    /// </summary>
    /// <value>
    /// The <see cref="ShowKnowledgeManagementCommand"/>.
    /// </value>
    public ICommand ShowKnowledgeManagementCommand
    {
      get
      {
        this.showKnowledgeManagementCommand = this.showKnowledgeManagementCommand ?? new RelayCommand<IContact>((contact) => this.ShowKnowledgeManagement(contact), (contact) => this.CanShowKnowledgeManagement(contact));
        return this.showKnowledgeManagementCommand;
      }
    }

    /// <summary>
    /// Gets a command that when executed, it will toggle a contact's
    /// membership in a given group.
    ///
    /// Parameter is ToggleGroupMembershipParamters.
    /// </summary>
    /// <value>
    /// The <see cref="ToggleGroupMembershipCommand"/>.
    /// </value>
    public ICommand ToggleGroupMembershipCommand
    {
      get
      {
        this.toggleGroupMembershipCommand = this.toggleGroupMembershipCommand ?? new RelayCommand<ToggleGroupMembershipParameters>((parameters) => { if (parameters != null) { this.ToggleGroupMembership(parameters.Contact, parameters.Group); } }, (parameters) => { return parameters != null && this.CanToggleGroupMembership(parameters.Contact, parameters.Group); });
        return this.toggleGroupMembershipCommand;
      }
    }
    /// <summary>
    /// Gets a command that when executed, it will video call the default phone number for a
    /// given contact.
    /// </summary>
    /// <value>
    /// The call command handler.
    /// </value>
    public ICommand VideoCallContactCommand
    {
      get
      {
        // As with CallContactCommand, a null contact is stopped by CanVideoCall before
        // DefaultPhone is read.
        this.videoCallContactCommand = this.videoCallContactCommand ?? new RelayCommand<IContact>((c) => this.VideoCall(c, c.DefaultPhone, false), (c) => this.CanVideoCall(c));
        return this.videoCallContactCommand;
      }
    }

    /// <summary>
    /// Gets a command that when executed, it will video call a given phone number
    /// for a given contact. This command is bound to the submenu that shows
    /// all of a contact's phone numbers in the autoassist popup when the
    /// default phone number belongs to a contact other than the selected
    /// contact.
    ///
    /// Parameter is CallPhoneParamters.
    /// </summary>
    /// <value>
    /// The call command handler.
    /// </value>
    public ICommand VideoCallPhoneCommand
    {
      get
      {
        this.videoCallPhoneCommand = this.videoCallPhoneCommand ?? new RelayCommand<CallPhoneParameters>((parameters) => { if (parameters != null) { this.VideoCall(parameters.Contact, parameters.Phone, false); } }, (parameters) => parameters != null && this.CanVideoCall(parameters.Contact, parameters.Phone));
        return this.videoCallPhoneCommand;
      }
    }

    /// <summary>
    /// Gets a command that when executed, it will video call the phone number for a specific
    /// contact.
    /// </summary>
    /// <value>
    /// The call command handler.
    /// </value>
    public ICommand VideoCallPhoneWithInfoCommand
    {
      get
      {
        this.videoCallPhoneWithInfoCommand = this.videoCallPhoneWithInfoCommand ?? new RelayCommand<CallPhoneParameters>((parameters) => { if (parameters != null) { this.VideoCall(parameters.Contact, parameters.Phone, true); } }, (parameters) => parameters != null && this.CanVideoCallWithInfo(parameters.Contact, parameters.Phone));
        return this.videoCallPhoneWithInfoCommand;
      }
    }
    #endregion Eligibility of commands
    #endregion commands

    /// <summary>
    /// Determines whether contact presence indicators can be shown.
    /// </summary>
    /// <value>
    /// <c>true</c> if contact presence indicators can be shown; otherwise, <c>false</c>.
    /// </value>
    public bool CanShowPresence
    {
      get
      {
        return this.featureListProvider.Features[ElderixFeature.CommunicatorPresence].Enabled;
      }
    }

    /// <summary>
    /// Determines whether contacts presence indicators show chat availability.
    /// </summary>
    /// <value>
    /// <c>true</c> if contact presence indicators can be shown; otherwise, <c>false</c>.
    /// </value>
    public bool CanShowChatPresence
    {
      get
      {
        // Chat presence is shown only with TeamIM and when not in IsLyncMode.
        return this.featureListProvider.Features[ElderixFeature.TeamIM].Enabled && !this.accountProvider.IsLyncMode;
      }
    }

    /// <summary>
    /// Determines whether contacts presence indicators show video availability.
    /// </summary>
    /// <value>
    /// <c>true</c> if contact presence indicators can be shown; otherwise, <c>false</c>.
    /// </value>
    public bool CanShowVideoPresence
    {
      get
      {
        return this.featureListProvider.Features[ElderixFeature.Video].Enabled;
      }
    }

    /// <summary>
    /// Gets a value indicating whether or not we're logged into the default profile or not
    /// </summary>
    /// <value>
    /// <c>false</c> is logged into a non-default profile; <c>true</c> is logged into the default profile.
    /// </value>
    public bool IsDefaultProfile
    {
      get
      {
        return this.accountProvider.AccountInfo.IsDefaultProfile;
      }
    }

    /// <summary>
    /// Adds a contact.
    /// </summary>
    /// <param name="number">The number of contact.</param>
    public void AddContact(string number)
    {
      var recyclingGroup = this.contactsProvider.ContactHierarchy.GetRecyclingGroup();

      // The new contact is partial, with one default phone labelled "Phone" and no account code.
      // It is offered for the recycling group through the contact information dialog.
      IContact partialContact = new Contact();
      partialContact.ContactType = ContactType.Partial;

      IPhone phone = new Models.Phone("Phone", number);
      phone.ContactType = ContactType.Partial;
      phone.IsDefault = true;
      phone.AccountCode = null;
      
      partialContact.Phones.Add(phone);

      var viewModel = new ContactInformationViewModel(this.messageBoxHelper, partialContact, this, recyclingGroup, this.contactsProvider, applicationSettings);

      if (this.dialogFactory.ShowDialog("ContactInformation", viewModel) == true)
      {
        // Views refresh only when the dialog is accepted.
        Messenger.Default.ThreadSafeSend(new RefreshContactsViewMessage());
      }

      // The partial contact is disposed whether or not the dialog was accepted.
      partialContact.Dispose();
    }

    /// <summary>
    /// Calls the called party's default phone.
    /// </summary>
    /// <param name="contact">The contact to call.</param>
    /// <param name="phone">The phone to call.</param>
    /// <param name="callWithInfo">True if call was initiated with info, false otherwise.</param>
    /// <returns>
    /// True if successful
    /// </returns>
    public bool Call(IContact contact, IPhone phone, bool callWithInfo)
    {
      // Checks run in this order: eligibility, phone, microphone (which can show a message box),
      // then the optional subject dialog. If any of them fails, false is returned before anything
      // is dialed.
      if (this.CanCall(contact) == false)
      {
        return false;
      }

      if (phone == null)
      {
        return false;
      }

      if (this.MicrophoneAvailable() == false)
      {
        return false;
      }

      string subject = string.Empty;
      bool highPriority = false;
      if (callWithInfo)
      {
        var callWithInfoWindowViewModel = new CallWithInfoWindowViewModel(this.accountProvider);
        var result = this.dialogFactory.ShowDialog("CallWithInfoWindow", callWithInfoWindowViewModel);
        if (result == true)
        {
          subject = callWithInfoWindowViewModel.Subject;
          highPriority = callWithInfoWindowViewModel.HighPriority;
        }
        else
        {
          return false;
        }
      }

      if (contact != null)
      {
        try
        {
          IDialHandler dialHandler = null;
          // When PrepareToDial returns true, the user must confirm or edit the number, and
          // cancelling abandons the call with false. When it returns false, the handler's
          // EditedNumber is dialed as prepared.
          if (this.dialService.PrepareToDial(contact, phone, out dialHandler))
          {
            string editPhoneNumber = string.Empty;
            if (this.dialService.ShowEditPhoneDialog(phone.Number, dialHandler.EditedNumber, out editPhoneNumber))
            {
              dialHandler.EditedNumber = editPhoneNumber;
            }
            else
            {
              return false;
            }
          }

          // Only the plain call looks for the delay character. The with-info path passes the
          // number to Dial unchanged, together with the subject and priority from the dialog.
          if (callWithInfo == false)
          {
            var editedNumber = dialHandler.EditedNumber;
            if (editedNumber.IndexOf(DialDelayCharacter) != -1)
            {
              // The number is split at the comma with translation off. The previous flag value is
              // put back afterwards, so later calls through the shared dial service keep the
              // setting they had.
              bool storedTranslationInfo = this.dialService.IsTranslationRequired;
              this.dialService.IsTranslationRequired = false;
              IDeviceCall call;
              this.CallAndOutpulseDigits(editedNumber, out call);
              this.dialService.IsTranslationRequired = storedTranslationInfo;
            }
            else
            {
              this.dialService.Dial(dialHandler, string.Empty, false);
            }
          }
          else
          {
            this.dialService.Dial(dialHandler, subject, highPriority);
          }
        }
        catch (Exception ex)
        {
          logger.Error("Exception in DialContact", ex);
          ServiceLocator.Get<IMessageBoxHelper>().ShowMessage("DetailedCallInfoErrorCaptionDial", "DetailedCallInfoErrorDetailDialUnknown");
        }
      }

      // Returns true once the checks and dialogs have passed, including when dialing threw and the
      // error was shown to the user above.
      return true;
    }

    /// <summary>
    /// Calls the specified phone number
    /// </summary>
    /// <param name="number">number to call</param>
    /// <returns>
    /// True if successful
    /// </returns>
    public bool Call(string number)
    {
      IDeviceCall call;

      return this.Call(number, out call);
    }

    /// <summary>
    /// Calls the specified phone number
    /// </summary>
    /// <param name="number">number to call</param>
    /// <param name="call">the call object</param>
    /// <param name="translationRequired">True: if number needs to be translated. False otherwise.</param>
    /// <returns>
    /// True if successful
    /// </returns>
    public bool Call(string number, out IDeviceCall call, bool translationRequired = true)
    {
      // Passing false clears the flag for this call only. The previous value is put back
      // afterwards, also when the call is refused before the dial service has reset it.
      bool storedTranslationInfo = this.dialService.IsTranslationRequired;
      if (!translationRequired)
      {
        this.dialService.IsTranslationRequired = false;
      }

      var result = this.Call(number, null, out call);
      this.dialService.IsTranslationRequired = storedTranslationInfo;
      return result;
    }

    /// <summary>
    /// Calls the specified phone number.
    /// </summary>
    /// <param name="number">Number to dial.</param>
    /// <param name="sourcePhone">The call source.</param>
    /// <param name="call">The call.</param>
    /// <returns>True if the call succeeded, otherwise false.</returns>
    public bool Call(string number, Destination sourcePhone, out IDeviceCall call)
    {
      call = null;
      if (this.CanCall(number) == false)
      {
        return false;
      }

      if (this.MicrophoneAvailable() == false)
      {
        return false;
      }

      IDialHandler dialHandler;
      // There is no subject dialog here. The number goes through the optional edit dialog, and
      // then either the delay-character split or a direct Dial with the given source phone.
      if (this.dialService.PrepareToDial(number, out dialHandler))
      {
        string editPhoneNumber;
        if (this.dialService.ShowEditPhoneDialog(dialHandler.OriginalNumber, dialHandler.EditedNumber, out editPhoneNumber) == false)
        {
          return false;
        }

        dialHandler.EditedNumber = editPhoneNumber;
      }

      string newNumber = dialHandler.EditedNumber;
      if (newNumber.IndexOf(DialDelayCharacter) != -1)
      {
        // Same save-and-restore of the translation flag as in the contact overload. On this path
        // the result is true whatever happened inside CallAndOutpulseDigits.
        bool storedTranslationInfo = this.dialService.IsTranslationRequired;
        this.dialService.IsTranslationRequired = false;
        this.CallAndOutpulseDigits(newNumber, out call);
        this.dialService.IsTranslationRequired = storedTranslationInfo;
      }
      else if (this.dialService.Dial(dialHandler, string.Empty, false, null, sourcePhone, out call) == false)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Sends an invitation for collaboration to the contact's voice mail box.
    /// </summary>
    /// <param name="contact">The contact to send a collaboration invitation to their voice mailbox.</param>
    /// <returns>
    /// True if successful
    /// </returns>
    public bool CallVoiceMail(IContact contact)
    {
      if (this.CanCallVoiceMail(contact) == false)
      {
        return false;
      }

      IDialHandler dialHandler;
      // The return value of PrepareToDial is ignored, and no edit dialog or microphone check runs
      // on this path.
      this.dialService.PrepareToDial(contact.VoiceMailNumber, out dialHandler);

      // The mailbox digits are sent as the extra dial string after the voice mail number. With a
      // prefix "8" and box "4021", the string sent is "84021".
      var dialString = this.accountProvider.VoiceMailDialingPrefix + contact.VoiceMailBox;
      logger.InfoFormat("Calling voice mail box {0} and sending {1}.", contact.VoiceMailNumber, dialString);
      this.dialService.Dial(dialHandler, string.Empty, false, dialString);

      return true;
    }

    /// <summary>
    /// Determines whether the specified number can be used to create a new partial contact.
    /// </summary>
    /// <param name="number">The phone number.</param>
    /// <returns>
    /// <c>true</c> if the specified number can be added as a partial contact otherwise, <c>false</c>.
    /// </returns>
    public bool CanAddContact(string number)
    {
      IContact contact;
      bool contactNumberIsNotUnique;
      // A number is addable when it matches no contact, or when it matches several, because
      // ResolveNumber leaves the contact null in both cases. Only a single exact match blocks
      // adding.
      this.ResolveNumber(number, out contact, out contactNumberIsNotUnique);
      if (contact == null)
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Determines whether the specified contact can be called.
    /// </summary>
    /// <param name="contact">The contact to call.</param>
    /// <returns>
    /// <c>true</c> if the specified contact can be called; otherwise, <c>false</c>.
    /// </returns>
    public bool CanCall(IContact contact)
    {
      if (contact == null)
      {
        return false;
      }

      // Calling oneself is refused, matched by UUID against the account's contact ID.
      if (this.accountProvider != null && this.accountProvider.AccountInfo != null && contact.UUID == this.accountProvider.AccountInfo.ContactID)
      {
        return false;
      }

      // In this overload the offline check comes before the device checks. When offline, an active
      // soft phone is enough even with no destinations. The two other CanCall overloads test
      // destinations and the device first.
      if (this.stateProvider.IsOnline == false)
      {
        return this.CanOfflineCall();
      }

      // When online, there must be at least one destination and an active device that is itself
      // online.
      if ((this.accountProvider != null && this.accountProvider.Destinations == null) || this.accountProvider.Destinations.Count <= 0 || this.accountProvider.ActiveDevice == null || this.accountProvider.ActiveDevice.IsOnline == false)
      {
        return false;
      }

      // Teamwork mode refuses calls. So does a contact without a default phone or with an empty
      // phone list.
      if (this.accountProvider.AccountInfo.TeamworkMode == true || contact.DefaultPhone == null || contact.Phones == null || contact.Phones.Count <= 0)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Determines whether [is unique person contact] [the specified c].
    /// </summary>
    /// <param name="contact">The contact.</param>
    /// <param name="phone">The phone.</param>
    /// <returns>
    ///   <c>true</c> if [is unique person contact] [the specified c]; otherwise, <c>false</c>.
    /// </returns>
    public bool CanCall(IContact contact, IPhone phone)
    {
      // The phone is checked for a number only after the account, device and online checks. When
      // offline, an active soft phone allows the call whatever the phone is.
      if (contact == null || this.accountProvider == null || this.accountProvider.AccountInfo == null)
      {
        return false;
      }

      if (contact.UUID == this.accountProvider.AccountInfo.ContactID)
      {
        return false;
      }

      if (this.accountProvider.Destinations == null || this.accountProvider.Destinations.Count <= 0 || this.accountProvider.ActiveDevice == null || this.accountProvider.ActiveDevice.IsOnline == false)
      {
        return false;
      }

      if (this.stateProvider.IsOnline == false)
      {
        return this.CanOfflineCall();
      }

      // Only allow calling of team members if we're in team work mode.
      if (this.accountProvider.AccountInfo.TeamworkMode == true || phone == null || string.IsNullOrEmpty(phone.Number))
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Determines whether  the specified number can be dialed.
    /// </summary>
    /// <param name="number">The number to be called.</param>
    /// <returns>
    /// <c>true</c> if the specified number can be called; otherwise, <c>false</c>.
    /// </returns>
    public bool CanCall(string number)
    {
      // Empty and null numbers are refused before any account state is read.
      if (string.IsNullOrEmpty(number))
      {
        return false;
      }

      // Device checks come before the online test, so even offline calls need a destination and an
      // online active device.
      if (this.accountProvider.Destinations == null || this.accountProvider.Destinations.Count <= 0 || this.accountProvider.ActiveDevice == null || this.accountProvider.ActiveDevice.IsOnline == false)
      {
        return false;
      }

      if (this.stateProvider.IsOnline == false)
      {
        return this.CanOfflineCall();
      }

      // Only allow calling of team members if we're in team work mode.
      if (this.accountProvider.AccountInfo.TeamworkMode == true)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Determines whether the specified contact's voice mail can be called.
    /// </summary>
    /// <param name="contact">The contact to collaborate with.</param>
    /// <returns>
    /// <c>true</c> if the specified contact's voice mail can be called; otherwise, <c>false</c>.
    /// </returns>
    public bool CanCallVoiceMail(IContact contact)
    {
      // Voice mail needs the client online and both a voice mail number and a mailbox on the
      // contact.
      if (this.stateProvider.IsOnline == false)
      {
        return false;
      }

      if (contact == null)
      {
        return false;
      }

      return !string.IsNullOrEmpty(contact.VoiceMailNumber) && !string.IsNullOrEmpty(contact.VoiceMailBox);
    }

    /// <summary>
    /// Determines whether this instance can chat the specified number.
    /// </summary>
    /// <param name="contacts">Contacts.</param>
    /// <returns>
    /// <c>true</c> if this instance can chat the specified contacts; otherwise, <c>false</c>.
    /// </returns>
    public bool CanChat(IList<IContact> contacts)
    {
      if (contacts == null)
      {
        return false;
      }

      if (contacts.Count <= 0)
      {
        return false;
      }

      if (!this.accountProvider.CanChat)
      {
        return false;
      }

      if (this.stateProvider.IsOnline == false)
      {
        return false;
      }

      // Without TeamIM, chat is allowed only on the default profile.
      if (this.featureListProvider.Features[ElderixFeature.TeamIM].Enabled == false && !this.accountProvider.AccountInfo.IsDefaultProfile)
      {
        return false;
      }

      // All contacts must pass. A single null contact, self, offline IM peer or excluded contact
      // blocks the chat for the whole list.
      foreach (IContact contact in contacts)
      {
        if (contact == null)
        {
          return false;
        }

        if (contact.UUID == this.accountProvider.AccountInfo.ContactID)
        {
          return false;
        }

        if (this.featureListProvider.Features[ElderixFeature.TeamIM].Enabled)
        {
          // With TeamIM, each contact needs a known IM status that is not Offline. A missing
          // presence or user status counts as unknown.
          if (contact.CommunicatorPresence == null || contact.CommunicatorPresence.UserStatus == null || contact.CommunicatorPresence.UserStatus.IMStatus == IMStatuses.Unknown || contact.CommunicatorPresence.UserStatus.IMStatus == IMStatuses.Offline)
          {
            return false;
          }
        }

        // On the default profile, Personal contacts are never chat targets.
        if (this.accountProvider.AccountInfo.IsDefaultProfile && contact.ContactType.Equals(ContactType.Personal))
        {
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Determines whether this instance can chat the specified number based on cached IM state.
    /// </summary>
    /// <param name="contacts">Contacts.</param>
    /// <returns>
    /// <c>true</c> if this instance can chat the specified contacts; otherwise, <c>false</c>.
    /// </returns>
    public bool CanChatBasedOnIMState(IList<IContact> contacts)
    {
      if (contacts == null)
      {
        return false;
      }

      if (contacts.Count <= 0)
      {
        return false;
      }

      foreach (IContact contact in contacts)
      {
        // These account-wide checks sit inside the loop, so they run again for every contact.
        if (!this.accountProvider.CanChat)
        {
          return false;
        }

        if (contact == null)
        {
          return false;
        }

        if (contact.UUID == this.accountProvider.AccountInfo.ContactID)
        {
          return false;
        }

        if (this.stateProvider.IsOnline == false || this.featureListProvider.Features[ElderixFeature.TeamIM].Enabled == false)
        {
          return false;
        }

        // This queries the web service once per contact instead of using cached presence. The IM
        // state is compared by name, ignoring case, against Unknown and Offline.
        var statusSnapShot = this.webServicesService.GetStatusSnapShot(contact.UUID);
        if (statusSnapShot == null || statusSnapShot.imState.ToString().ToLower() == IMStatuses.Unknown.ToString().ToLower() || statusSnapShot.imState.ToString().ToLower() == IMStatuses.Offline.ToString().ToLower())
        {
          return false;
        }
      }

      return true;
    }

    /// <summary>
    /// Determines whether this instance can msn chat the specified number.
    /// </summary>
    /// <param name="contact">contact.</param>
    /// <returns>
    /// <c>true</c> if this instance can msn chat the specified number; otherwise, <c>false</c>.
    /// </returns>
    public bool CanMsnChat(IContact contact)
    {
      if (contact == null)
      {
        return false;
      }

      if (contact.UUID == this.accountProvider.AccountInfo.ContactID)
      {
        return false;
      }

      // MSN chat needs the messenger to be initialized and a default messenger entry on the
      // contact.
      if (this.accountProvider.IsMessengerInitialized == false || contact.GetDefaultMessenger(PresenceProvider.Messenger) == null)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Determines whether this instance can new group the specified number.
    /// </summary>
    /// <param name="contact">contact.</param>
    /// <returns>
    /// <c>true</c> if this instance can new group the specified number; otherwise, <c>false</c>.
    /// </returns>
    public bool CanNewGroup(IContact contact)
    {
      if (this.stateProvider.IsOnline == false)
      {
        return false;
      }

      if (contact == null)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Determines whether this instance can ocs chat the specified number.
    /// </summary>
    /// <param name="contact">contact.</param>
    /// <returns>
    /// <c>true</c> if this instance can ocs chat the specified number; otherwise, <c>false</c>.
    /// </returns>
    public bool CanOcsChat(IContact contact)
    {
      if (contact == null)
      {
        return false;
      }

      if (contact.UUID == this.accountProvider.AccountInfo.ContactID)
      {
        return false;
      }

      // OCS chat needs the communicator to be initialized and a default communicator entry on the
      // contact.
      if (this.accountProvider.IsCommunicatorInitialized == false || contact.GetDefaultMessenger(PresenceProvider.Communicator) == null)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Determines whether this instance can perform default action with the specified contact.
    /// </summary>
    /// <param name="contact">The contact to start a chat with.</param>
    /// <returns>
    /// <c>true</c> if this instance can perform default action with the specified contact; otherwise, <c>false</c>.
    /// </returns>
    public bool CanPerformDefaultAction(IContact contact)
    {
      // Any contact other than self is accepted. Each branch of PerformDefaultAction applies its
      // own checks.
      if (contact == null || contact.UUID == this.accountProvider.AccountInfo.ContactID)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Determines whether this instance can email the specified person.
    /// </summary>
    /// <param name="contact">The contact to email.</param>
    /// <returns>
    /// <c>true</c> if this instance can email the specified contact; otherwise, <c>false</c>.
    /// </returns>
    public bool CanEmail(IContact contact)
    {
      if (contact == null)
      {
        return false;
      }

      if (contact.UUID == this.accountProvider.AccountInfo.ContactID)
      {
        return false;
      }

      if (contact.DefaultEmail == null || contact.Emails == null || contact.Emails.Count <= 0)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Determines whether this instance can email the specified contact.
    /// </summary>
    /// <param name="contacts">Contacts.</param>
    /// <returns>
    ///  True: If any of the given contacts can email.
    ///  False: Otherwise.
    /// </returns>
    public bool CanEmail(IList<IContact> contacts)
    {
      // True when at least one contact qualifies. The list itself must not be null.
      foreach (var contact in contacts)
      {
        if (this.CanEmail(contact))
        {
          return true;
        }
      }

      return false;
    }

    /// <summary>
    /// Determines whether this instance can email the specified email.
    /// </summary>
    /// <param name="email">The email to send a message to.</param>
    /// <returns>
    ///  True: if email is valid.
    ///  False: Otherwise.
    /// </returns>
    public bool CanEmail(IEmail email)
    {
      return email != null && !string.IsNullOrEmpty(email.EmailAddress);
    }

    /// <summary>
    /// Determines whether the specified contact can be video called.
    /// </summary>
    /// <param name="contact">The contact to video call.</param>
    /// <returns>
    /// <c>true</c> if the specified contact can be video called; otherwise, <c>false</c>.
    /// </returns>
    public bool CanVideoCall(IContact contact)
    {
      if (this.CanCall(contact) == false)
      {
        return false;
      }

      if (contact == null)
      {
        return false;
      }

      if (contact.UUID == this.accountProvider.AccountInfo.ContactID)
      {
        return false;
      }

      if (this.stateProvider.IsOnline == false || this.featureListProvider.Features[ElderixFeature.Video].Enabled == false)
      {
        return false;
      }

      // Only an exact Available video status passes. A missing presence or user status counts as
      // unavailable.
      if (contact.CommunicatorPresence == null || contact.CommunicatorPresence.UserStatus == null || contact.CommunicatorPresence.UserStatus.VideoStatus != VideoStatuses.Available)
      {
        return false;
      }

      // In Teamwork mode we need to have some kind of phone to place the call.
      if (contact.DefaultPhone == null || contact.Phones == null || contact.Phones.Count <= 0)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Determines whether the specified contact can be video called.
    /// </summary>
    /// <param name="contact">The contact to video call.</param>
    /// <param name="phone">The phone number to video call.</param>
    /// <returns>
    /// <c>true</c> if the specified contact can be video called; otherwise, <c>false</c>.
    /// </returns>
    public bool CanVideoCall(IContact contact, IPhone phone)
    {
      if (this.CanCall(contact, phone) == false)
      {
        return false;
      }

      if (contact == null)
      {
        return false;
      }

      if (contact.UUID == this.accountProvider.AccountInfo.ContactID)
      {
        return false;
      }

      if (this.stateProvider.IsOnline == false || this.featureListProvider.Features[ElderixFeature.Video].Enabled == false)
      {
        return false;
      }

      if (phone == null || string.IsNullOrEmpty(phone.Number))
      {
        return false;
      }

      // This overload rejects only NotAvailable, while CanVideoCall(IContact) requires exactly
      // Available. A status such as busy therefore passes here but not there.
      if (contact.CommunicatorPresence == null || contact.CommunicatorPresence.UserStatus == null || contact.CommunicatorPresence.UserStatus.VideoStatus == VideoStatuses.NotAvailable)
      {
        return false;
      }

      // Two routes qualify. A direct call needs the active device's line to allow video and the
      // contact to offer the SIP video type. A conference needs collaboration to allow it and the
      // contact to offer the MCA type.
      var activeLine = this.accountProvider.DeviceLines.Where(l => l.Destination == this.accountProvider.ActiveDevice).FirstOrDefault();
      if (activeLine != null && activeLine.CanMakeVideoCall && this.CanCall(contact, phone) && contact.CommunicatorPresence.UserStatus.VideoTypes.Contains(UserStatus.VideoTypeSIP))
      {
        return true;
      }

      if (this.collaborationActions.IsVideoConferenceAllowed(new[] { contact }) && contact.CommunicatorPresence.UserStatus.VideoTypes.Contains(UserStatus.VideoTypeMCA))
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Determines whether [can video [with info] call] [the specified contact].
    /// </summary>
    /// <param name="contact">The contact.</param>
    /// <param name="phone">The phone.</param>
    /// <returns>Returns whether this instance can video call.</returns>
    public bool CanVideoCallWithInfo(IContact contact, IPhone phone)
    {
      // Calls with info are refused when the active device is the configured SIP soft phone DN.
      // Other video checks follow in CanVideoCall.
      if (this.accountProvider.ActiveDevice == null ||
          this.accountProvider.ActiveDevice.Number.Equals(ApplicationSettings.Default.SipSoftPhoneDn))
      {
        return false;
      }

      return this.CanVideoCall(contact, phone);
    }

    /// <summary>
    /// Determines whether this instance can show contact info the specified contact.
    /// </summary>
    /// <param name="contact">The contact to show info for.</param>
    /// <returns>
    /// <c>true</c> if this instance can show contact info the specified contact; otherwise, <c>false</c>.
    /// </returns>
    public bool CanShowContactInformation(IContact contact)
    {
      if (contact == null)
      {
        return false;
      }

      if (contact.UUID == this.accountProvider.AccountInfo.ContactID)
      {
        return false;
      }

      // Device contacts and contacts of Unknown type have no information dialog, and self is
      // excluded as well.
      if (contact.ContactType == ContactType.Device)
      {
        return false;
      }

      const ContactType UnknownContactType = ContactType.Unknown;
      if (contact.ContactType == UnknownContactType)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Determines whether this instance can show knowledge management the specified contact.
    /// </summary>
    /// <param name="contact">The contact to show info for.</param>
    /// <returns>
    /// <c>true</c> if this instance can show knowledge management the specified contact; otherwise, <c>false</c>.
    /// </returns>
    public bool CanShowKnowledgeManagement(IContact contact)
    {
      if (contact == null)
      {
        return false;
      }

      if (contact.UUID == this.accountProvider.AccountInfo.ContactID)
      {
        return false;
      }

      if (contact.ContactType == ContactType.Device)
      {
        return false;
      }

      // The KM feature must be enabled, and IsLyncMode disables it regardless of the contact.
      if (!this.featureListProvider.Features[ElderixFeature.KM].Enabled)
      {
        return false;
      }

      const ContactType UnknownContactType = ContactType.Unknown;
      if (contact.ContactType == UnknownContactType)
      {
        return false;
      }

      if (this.accountProvider.IsLyncMode)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Determines whether this instance can enable login notify the specified contacts.
    /// </summary>
    /// <param name="contacts">The contacts to check.</param>
    /// <returns>
    /// <c>true</c> if this instance can enable login notify the specified contacts; otherwise, <c>false</c>.
    /// </returns>
    public bool CanEnableLoginNotify(IList<IContact> contacts)
    {
      if (this.stateProvider.IsOnline == false)
      {
        return false;
      }

      if (contacts == null || this.featureListProvider.Features[ElderixFeature.CommunicatorPresence].Enabled == false)
      {
        return false;
      }

      if (contacts.Count <= 0)
      {
        return false;
      }

      // Self is refused only when it is the sole selection. In larger lists self is skipped by the
      // membership test below.
      if (contacts.Count == 1 && contacts[0].UUID == this.accountProvider.AccountInfo.ContactID)
      {
        return false;
      }

      var loginNotifyGroup = this.contactsProvider.ContactHierarchy.GetLoginNotifyGroup();
      // Enabling needs both the login notify group and the account contact. Without either, the
      // command stays disabled.
      if (loginNotifyGroup != null && this.accountProvider.AccountContact != null)
      {
        // if there is at least one contact which is not already a member
        var foundContactNotAlreadyInGroup = contacts.FirstOrDefault(c => c.Groups != null && c.ContactType == ContactType.Person && !c.Groups.Contains(loginNotifyGroup) && c.UUID != this.accountProvider.AccountContact.UUID);
        return foundContactNotAlreadyInGroup == null ? false : true;
      }

      return false;
    }

    /// <summary>
    /// Determines whether this instance can disable login notify the specified contacts.
    /// </summary>
    /// <param name="contacts">The contacts to check.</param>
    /// <returns>
    /// <c>true</c> if this instance can disable login notify the specified contacts; otherwise, <c>false</c>.
    /// </returns>
    public bool CanDisableLoginNotify(IList<IContact> contacts)
    {
      if (this.stateProvider.IsOnline == false)
      {
        return false;
      }

      if (contacts == null || this.featureListProvider.Features[ElderixFeature.CommunicatorPresence].Enabled == false)
      {
        return false;
      }

      if (contacts.Count <= 0)
      {
        return false;
      }

      if (contacts.Count == 1 && contacts[0].UUID == this.accountProvider.AccountInfo.ContactID)
      {
        return false;
      }

      var loginNotifyGroup = this.contactsProvider.ContactHierarchy.GetLoginNotifyGroup();
      if (loginNotifyGroup != null && this.accountProvider.AccountContact != null)
      {
        // if there is at least one contact which is already a member
        var foundContactAlreadyInGroup = contacts.FirstOrDefault(c => c.Groups != null && c.ContactType == ContactType.Person && c.Groups.Contains(loginNotifyGroup) && c.UUID != this.accountProvider.AccountContact.UUID);
        return foundContactAlreadyInGroup == null ? false : true;
      }

      return false;
    }

    /// <summary>
    /// Determines whether this instance can show call history the specified contact.
    /// </summary>
    /// <param name="contact">The contact to show info for.</param>
    /// <returns>
    /// <c>true</c> if this instance can show call history the specified contact; otherwise, <c>false</c>.
    /// </returns>
    public bool CanShowCallHistory(IContact contact)
    {
      if (contact == null)
      {
        return false;
      }

      if (contact.UUID == this.accountProvider.AccountInfo.ContactID)
      {
        return false;
      }

      return false;
    }

    /// <summary>
    /// Determines whether this instance can show call party context the specified contact.
    /// </summary>
    /// <param name="item">The contact to show info for.</param>
    /// <returns>
    /// <c>true</c> if this instance can show call party context the specified contact; otherwise, <c>false</c>.
    /// </returns>
    public bool CanShowCallPartyContext(IResolvedContactItem item)
    {
      // The party must be resolved and either have one contact or be flagged as matching several.
      // An unresolved or unmatched number has nothing to show.
      return item != null && item.IsContactResolved && (item.Contact != null || item.ContactNumberIsNotUnique);
    }

    /// <summary>
    /// Determines whether this instance can show chat history the specified contact.
    /// </summary>
    /// <param name="contact">The contact to show info for.</param>
    /// <returns>
    /// <c>true</c> if this instance can show chat history the specified contact; otherwise, <c>false</c>.
    /// </returns>
    public bool CanShowChatHistory(IContact contact)
    {
      if (contact == null)
      {
        return false;
      }

      if (contact.UUID == this.accountProvider.AccountInfo.ContactID)
      {
        return false;
      }

      // The chat log file is expected at "<ChatHistoryDirectory>\<UUID>.txt", so contact "42" uses
      // "42.txt". The file system is checked on every CanExecute evaluation.
      var chatLogFilePath = Path.Combine(ApplicationSettings.Default.ChatHistoryDirectory, string.Format("{0}.txt", contact.UUID));
      if (!File.Exists(chatLogFilePath))
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Determines whether this instance can toggle group membership for the specified contact.
    /// </summary>
    /// <param name="contact">The contact in question.</param>
    /// <param name="group">The group that the contact may or may not be a member of.</param>
    /// <returns>
    /// <c>true</c> if this instance can toggle group membership for the specified contact; otherwise, <c>false</c>.
    /// </returns>
    public bool CanToggleGroupMembership(IContact contact, IContactGroup group)
    {
      if (this.stateProvider.IsOnline == false)
      {
        return false;
      }

      if (contact == null || contact.ContactType == ContactType.Device)
      {
        return false;
      }

      // The group must be non-null, since GroupType is read without a test. Calling groups never
      // change membership here.
      return this.webServicesService.IsSupportingContactGrouping && contact != null && group.GroupType != GroupType.Calling;
    }

    /// <summary>
    /// Starts a collaboration chat session with a set of contacts.
    /// </summary>
    /// <param name="contacts">Contacts.</param>
    public void Chat(IList<IContact> contacts)
    {
      if (this.CanChat(contacts) == false)
      {
        return;
      }

      // Chat is started by message. The window is opened by whoever handles
      // InstantMessageUCContactMessage.
      Messenger.Default.ThreadSafeSend(new InstantMessageUCContactMessage(contacts));
    }

    /// <summary>
    /// Starts a collaboration chat session with a set of contacts based on IM state.
    /// </summary>
    /// <param name="contacts">Contacts.</param>
    /// <returns>True if successful.</returns>
    public bool ChatBasedOnIMState(IList<IContact> contacts)
    {
      if (this.CanChatBasedOnIMState(contacts) == false)
      {
        return false;
      }

      // Same message as Chat, but eligibility comes from the live status snapshot instead of
      // cached presence.
      Messenger.Default.ThreadSafeSend(new InstantMessageUCContactMessage(contacts));
      return true;
    }

    /// <summary>
    /// Disables login notification for the the specified contacts.
    /// </summary>
    /// <param name="contacts">The contacts to disable login notification for.</param>
    public void DisableLoginNotify(IList<IContact> contacts)
    {
      if (this.CanDisableLoginNotify(contacts) == false)
      {
        return;
      }

      var loginNotifyGroup = this.contactsProvider.ContactHierarchy.GetLoginNotifyGroup();
      if (loginNotifyGroup != null)
      {
        foreach (var contact in contacts)
        {
          // Self is matched here by AccountContact.UUID, while the eligibility checks also use
          // AccountInfo.ContactID.
          if (contact.UUID != this.accountProvider.AccountContact.UUID && contact.Groups != null && contact.Groups.Contains(loginNotifyGroup))
          {
            try
            {
              // The server removal comes first. The group and contact lists change only when it
              // reports success, and a failure for one contact is logged while the rest are still
              // processed.
              if (this.webServicesService.RemoveContactGroupMember(loginNotifyGroup, contact))
              {
                loginNotifyGroup.Members.Remove(contact);
                contact.Groups.Remove(loginNotifyGroup);
                this.logger.InfoFormat("DisableLoginNotify: Removing {0} from group {1}.", contact.UUID, loginNotifyGroup.Name);
              }
            }
            catch (Exception ex)
            {
              logger.Error("Failed to remove login notify group member.", ex);
              continue;
            }
          }
        }
      }
    }

    /// <summary>
    /// Opens an email session with a set of contacts.
    /// </summary>
    /// <param name="contact">The contact.</param>
    public void Email(IContact contact)
    {
        if (this.CanEmail(contact) == false)
        {
            return;
        }

        this.Email(new[] { contact.DefaultEmail.EmailAddress });
    }

    /// <summary>
    /// Opens an email session an email address.
    /// </summary>
    /// <param name="email">The email.</param>
    public void Email(IEmail email)
    {
        if (this.CanEmail(email) == false)
        {
            return;
        }

        this.Email(new[] { email.EmailAddress });
    }

    /// <summary>
    /// Opens an email session with a set of contacts.
    /// </summary>
    /// <param name="contacts">The set of contacts to email.</param>
    public void Email(IList<IContact> contacts)
    {
        if (this.CanEmail(contacts) == false)
        {
            return;
        }

        List<string> emails = new List<string>();
        // Collection is looser than CanEmail: once any contact qualifies, every non-null contact
        // with a default email is included.
        foreach (IContact contact in contacts)
        {
            if (contact != null && contact.DefaultEmail != null)
            {
                emails.Add(contact.DefaultEmail.EmailAddress);
            }
        }

        if (emails.Count > 0)
        {
            this.Email(emails.ToArray());
        }
    }

    /// <summary>
    /// Enables login notification for the the specified contacts.
    /// </summary>
    /// <param name="contacts">The contacts to enable login notification for.</param>
    public void EnableLoginNotify(IList<IContact> contacts)
    {
      if (this.CanEnableLoginNotify(contacts) == false)
      {
        return;
      }

      var loginNotifyGroup = this.contactsProvider.ContactHierarchy.GetLoginNotifyGroup();
      if (loginNotifyGroup != null)
      {
        foreach (var contact in contacts)
        {
          if (contact.UUID != this.accountProvider.AccountContact.UUID && contact.Groups != null && !contact.Groups.Contains(loginNotifyGroup))
          {
            try
            {
              // Each contact is added on the server first. A false result or an exception shows a
              // message naming the contact, and the loop moves on to the next one.
              if (this.webServicesService.AddContactGroupMember(loginNotifyGroup, contact) == true)
              {
                loginNotifyGroup.Members.Add(contact);
                contact.Groups.Add(loginNotifyGroup);
                this.logger.InfoFormat("EnableLoginNotify: Adding {0} to group {1}.", contact.UUID, loginNotifyGroup.Name);
              }
              else
              {
                this.messageBoxHelper.ShowMessage("LoginNotifyCaption", "EnableLoginNotifyFail", contact.LogName);
              }
            }
            catch (Exception ex)
            {
              logger.Error("failed to add login notify member.", ex);
              this.messageBoxHelper.ShowMessage("LoginNotifyCaption", "EnableLoginNotifyFail", contact.LogName);
              continue;
            }
          }
        }
      }
    }

    /// <summary>
    /// Starts an MSN chat session with a set of contacts.
    /// </summary>
    /// <param name="contact">The contact to start a chat with.</param>
    public void MsnChat(IContact contact)
    {
      if (this.CanMsnChat(contact) == false)
      {
        return;
      }

      Messenger.Default.ThreadSafeSend(new InstantMessageMessengerContactMessage(contact));
    }

    /// <summary>
    /// Creates a new group with the specified contacts as a member.
    /// </summary>
    /// <param name="contact">The contact to prepopulate the new group members.</param>
    public void NewGroup(IContact contact)
    {
      if (this.CanNewGroup(contact) == false)
      {
        return;
      }

      // The group editor comes from the service locator and is switched to create mode, seeded
      // with the contact.
      var groupEditor = ServiceLocator.Get<GroupEditorViewModel>();
      groupEditor.IsEditOperation = false;
      groupEditor.InitialContact = contact;

      this.dialogFactory.ShowDialog("GroupEditorWindow", groupEditor);
    }

    /// <summary>
    /// Starts an OCS chat session with a specific contact.
    /// </summary>
    /// <param name="contact">The contact to start a chat with.</param>
    public void OcsChat(IContact contact)
    {
      if (this.CanOcsChat(contact) == false)
      {
        return;
      }

      Messenger.Default.ThreadSafeSend(new InstantMessageCommunicatorContactMessage(contact));
    }

    /// <summary>
    /// Performs the default action with the specified contact.
    /// </summary>
    /// <param name="contact">The contact to start a chat with.</param>
    public void PerformDefaultAction(IContact contact)
    {
      // In teamwork mode a Call setting is rewritten to Chat in the shared settings object. Later
      // double-clicks then chat as well, not only this one.
      if (this.accountProvider.AccountInfo.TeamworkMode && ApplicationSettings.Default.DoubleClickOp == DoubleClickAction.Call)
      {
        ApplicationSettings.Default.DoubleClickOp = DoubleClickAction.Chat;
      }

      if (ApplicationSettings.Default.DoubleClickOp == DoubleClickAction.Call)
      {
        // The default phone is read without a null test. It relies on CanPerformDefaultAction
        // having rejected a null contact.
        if (this.CanCall(contact, contact.DefaultPhone))
        {
          this.Call(contact, contact.DefaultPhone, false);
        }
        else if (contact.DefaultPhone == null || string.IsNullOrEmpty(contact.DefaultPhone.Number))
        {
          ServiceLocator.Get<IMessageBoxHelper>().ShowMessage("DoubleClickToCallFailedCaption", "DoubleClickToCallFailedNoNumber");
        }
        else
        {
          ServiceLocator.Get<IMessageBoxHelper>().ShowMessage("DoubleClickToCallFailedCaption", "DoubleClickToCallFailed");
        }
      }
      else if (ApplicationSettings.Default.DoubleClickOp == DoubleClickAction.Chat)
      {
        IList<IContact> contacts = new List<IContact> { contact };
        if (this.CanChat(contacts))
        {
          this.Chat(contacts);
        }
        else if (this.accountProvider.AccountInfo.IsDefaultProfile || this.featureListProvider.Features[ElderixFeature.TeamIM].Enabled)
        {
          if (contact.ContactType != ContactType.Person)
          {
            ServiceLocator.Get<IMessageBoxHelper>().ShowMessage("DoubleClickToChatFailedCaption", "DoubleClickToChatFailedNotContact");
          }
          else
          {
            ServiceLocator.Get<IMessageBoxHelper>().ShowMessage("DoubleClickToChatFailedCaption", "DoubleClickToChatFailedUnavailable");
          }
        }
      }
      else if (ApplicationSettings.Default.DoubleClickOp == DoubleClickAction.ShowInformation)
      {
        // The null branch is reached only when the method is called directly, because the
        // command's CanExecute already rejects null.
        if (contact == null)
        {
          ServiceLocator.Get<IMessageBoxHelper>().ShowMessage("DoubleClickToShowInfoFailedCaption", "DoubleClickToShowInfoFailedUnavailable");
        }
        else
        {
          this.ShowContactInformation(contact);
        }
      }
    }

    /// <summary>
    /// Shows the call history.
    /// </summary>
    /// <param name="contact">The contact to show.</param>
    public void ShowCallHistory(IContact contact)
    {
      this.CanShowCallHistory(contact);
    }

    /// <summary>
    /// Shows the contact for the given number, which it resolves itself within a global
    /// context at this time. If more than one contact matches the number, then the contact
    /// chooser will be displayed.
    /// </summary>
    /// <param name="item">The contact to show info for.</param>
    public void ShowCallPartyContext(IResolvedContactItem item)
    {
      if (this.CanShowCallPartyContext(item) == false)
      {
        return;
      }

      if (item.ContactNumberIsNotUnique)
      {
        // The call that holds this party, active or held, supplies the contact choices already
        // made for its numbers, so the chooser starts from them.
        var call = this.accountProvider.Calls.FirstOrDefault(c =>
        {
          return c.Parties != null && (c.Parties.Contains(item) || c.HeldParties.Contains(item));
        });

        var matchingContacts = this.contactsProvider.Contacts.GetByNumber(item.Number, (call != null) ? call.SelectedContactMatches : null);

        var viewModel = new ContactChooserViewModel(matchingContacts);
        var result = this.dialogFactory.ShowDialog("ContactChooserWindow", viewModel);
        // On OK the choice is stored on the call, keyed by number. Later lookups of the same
        // number on that call then resolve to this contact, and an existing entry for the number
        // is not overwritten.
        if (result == true && viewModel.SelectedContact.Contact != null)
        {
          item.Contact = viewModel.SelectedContact.Contact;
          item.ContactNumberIsNotUnique = false;
          if (call != null && item.Contact != null && !call.SelectedContactMatches.ContainsKey(item.Number))
          {
            call.SelectedContactMatches.Add(item.Number, item.Contact.UUID);
          }

          // Listeners are told which number changed so they can update other views of the same
          // party. The method then returns without opening the contact.
          Messenger.Default.ThreadSafeSend(new ContactMatchSelectionChangedMessage(item.Number));
          return;
        }
      }

      // Reached for resolved parties and when the chooser was cancelled. A cancelled chooser with
      // no contact shows nothing.
      if (item.Contact != null)
      {
        this.ShowContactDetails(item.Contact);
      }
    }

    /// <summary>
    /// Show the chat history for a given contact.
    /// </summary>
    /// <param name="contact">The contact to show.</param>
    public void ShowChatHistory(IContact contact)
    {
      if (this.CanShowChatHistory(contact) == false)
      {
        return;
      }

      var viewModel = new ChatLogViewModel(this.contactsProvider, this.viewModelFactory, contact);
      this.dialogFactory.Show("ChatHistoryWindow", viewModel, true);
    }

    /// <summary>
    /// Opens the chat window of the chat room (or of the open room with exactly these contacts,
    /// else of a new outgoing room with them).
    /// </summary>
    private void HandleInstantMessageUCContact(InstantMessageUCContactMessage message)
    {
      var chatRoom = message.ChatRoom;
      if (chatRoom == null && message.Contacts != null)
      {
        var contacts = message.Contacts.Where(c => c != null).ToList();
        chatRoom = this.accountProvider.ChatRooms.FindFirst(r => r.Participants.Count == contacts.Count && contacts.All(c => r.Participants.Contains(c)));
        if (chatRoom == null)
        {
          chatRoom = new ChatRoom(Guid.NewGuid().ToString(), ChatRoomDirection.Outgoing);
          chatRoom.Participants.AddRange(contacts);
          this.accountProvider.ChatRooms.Add(chatRoom);
        }
      }

      if (chatRoom == null)
      {
        return;
      }

      if (chatRoom.ChatWindow != null)
      {
        chatRoom.ChatWindow.Activate();
      }
      else
      {
        this.dialogFactory.Show(DialogWindows.ChatWindow, this.viewModelFactory.CreateChatWindowViewModel(chatRoom), false);
      }
    }

    /// <summary>
    /// Shows contact information for a given contact.
    /// </summary>
    /// <param name="contact">The contact to show information for.</param>
    public void ShowContactInformation(IContact contact)
    {
      this.ShowContactInformation(contact, null);
    }

    /// <summary>
    /// Shows contact information for a given contact within a given group.
    /// </summary>
    /// <param name="contact">The contact to show information for.</param>
    /// <param name="group">The group that the contact belongs to.</param>
    public void ShowContactInformation(IContact contact, IContactGroup group)
    {
      if (this.CanShowContactInformation(contact) == false)
      {
        return;
      }

      var viewModel = new ContactInformationViewModel(this.messageBoxHelper, contact, this, group, this.contactsProvider, this.applicationSettings);
      this.dialogFactory.Show("ContactInformation", viewModel, false);
    }

    /// <summary>
    /// Shows knowledge management window.
    /// </summary>
    /// <param name="contact">The contact to show information for.</param>
    public void ShowKnowledgeManagement(IContact contact)
    {
      if (this.CanShowKnowledgeManagement(contact))
      {
        Messenger.Default.Send(new ShowKnowledgeManagementWindowMessage(contact));
      }
    }

    /// <summary>
    /// Toggles the group membership.
    /// </summary>
    /// <param name="contact">The contact to edit groups for.</param>
    /// <param name="group">The group the contact is to be added or removed from.</param>
    public void ToggleGroupMembership(IContact contact, IContactGroup group)
    {
      if (this.CanToggleGroupMembership(contact, group) == false)
      {
        return;
      }

      if (contact != null && group != null)
      {
        // Membership is matched on group ID, not object identity. A match means remove, no match
        // means add.
        IContactGroup currentGroup = contact.Groups.FirstOrDefault(g => g.ID == group.ID);
        IContactGroup recyclingGroup = this.contactsProvider.ContactHierarchy.GetRecyclingGroup();

        if (currentGroup != null)
        {
          CorpContactGroupMembers removedMembers = new CorpContactGroupMembers();
          removedMembers.Add(new CorpContactGroupMember() { id = contact.UUID });
          try
          {
            // The server call comes first. Local lists, the database and the recycling group
            // change only when it returns without throwing. A group ID that is not numeric makes
            // Convert.ToInt64 throw, and the catch logs it with nothing changed.
            this.webServicesService.EditCorpContactGroupMembership(Convert.ToInt64(group.ID), null, removedMembers);
            group.Members.Remove(contact);
            contact.Groups.Remove(group);
            this.logger.InfoFormat("ToggleGroupMembership1: Removing {0} from group {1}.", contact.UUID, group.Name);
            if (this.applicationSettings.SaveContactInDB == true)
            {
              using (SQLContactProvider provider = new SQLContactProvider(this.applicationSettings.ContactDBPath, this.applicationSettings.ContactDBName, this.applicationSettings.ContactTable))
              {
                provider.DeleteContactGroup(contact.UUID, group.ID, this.applicationSettings.ContactDBPath);
                // In database mode a Personal contact leaving a group is saved again under the
                // recycling group, so it still has a stored group row.
                if ((recyclingGroup != null) && contact.ContactType == ContactType.Personal)
                {
                  provider.SaveContactFromExistingGroup(contact.UUID, recyclingGroup, this.applicationSettings.ContactTable, this.applicationSettings.ContactDBPath);
                }

                // The contact is dropped from LocalContacts by UUID. When no local copy exists,
                // Remove is handed null and nothing is removed.
                var tempContact = this.contactsProvider.LocalContacts.Where(cont => cont.UUID.Equals(contact.UUID)).FirstOrDefault();
                this.contactsProvider.LocalContacts.Remove(tempContact);

              }
            }

            // A contact that is not a Person and is left with no groups is parked in the recycling
            // group, which keeps it in the hierarchy.
            if (recyclingGroup != null && contact.Groups.Count <= 0 && contact.ContactType != ContactType.Person)
            {
              contact.Groups.Add(recyclingGroup);
              recyclingGroup.Members.Add(contact);
              this.logger.InfoFormat("ToggleGroupMembership1: Adding {0} to group {1}.", contact.UUID, recyclingGroup.Name);
            }

            // Without the database, the whole contact set is saved through a message. With it, the
            // rows above are already written.
            if (!this.applicationSettings.SaveContactInDB)
            {
              Messenger.Default.ThreadSafeSend(new SaveContactsMessage());
            }

            Messenger.Default.ThreadSafeSend(new RefreshContactsViewMessage());
          }
          catch (Exception ex)
          {
              logger.Error("Failed to remove members from the group.", ex);
          }
        }
        else
        {
          CorpContactGroupMembers addedMembers = new CorpContactGroupMembers();
          addedMembers.Add(new CorpContactGroupMember() { id = contact.UUID });
          try
          {
            // As with removal, the server is updated before any local change. A failure leaves the
            // local state and the database as they were.
            this.webServicesService.EditCorpContactGroupMembership(Convert.ToInt64(group.ID), addedMembers, null);

            // The recycling group is left only when it is the contact's sole group. Contacts with
            // other groups keep their current memberships untouched.
            if (recyclingGroup != null && contact.Groups.Count == 1 && contact.Groups[0] == recyclingGroup)
            {
              contact.Groups.Remove(recyclingGroup);
              recyclingGroup.Members.Remove(contact);
              this.logger.InfoFormat("ToggleGroupMembership2: Removing {0} from group {1}.", contact.UUID, recyclingGroup.Name);
            }

            group.Members.Add(contact);
            contact.Groups.Add(group);

            if (this.applicationSettings.SaveContactInDB == true)
            {
              using (SQLContactProvider provider = new SQLContactProvider(this.applicationSettings.ContactDBPath, this.applicationSettings.ContactDBName, this.applicationSettings.ContactTable))
              {
                provider.SaveContactFromExistingGroup(contact.UUID, group, this.applicationSettings.ContactTable, this.applicationSettings.ContactDBPath);
                // Mirrors the removal path: a Personal contact's recycling-group row is deleted
                // once it has a real group.
                if (recyclingGroup != null && contact.ContactType == ContactType.Personal)
                {
                  provider.DeleteContactGroup(contact.UUID, recyclingGroup.ID, this.applicationSettings.ContactDBPath);
                }

                this.contactsProvider.LocalContacts.Add(contact);
              }
            }

            this.logger.InfoFormat("ToggleGroupMembership2: Adding {0} to group {1}.", contact.UUID, group.Name);
            if (!this.applicationSettings.SaveContactInDB)
            {
              Messenger.Default.ThreadSafeSend(new SaveContactsMessage());
            }

            Messenger.Default.ThreadSafeSend(new RefreshContactsViewMessage());
          }
          catch (Exception ex)
          {
            logger.Error("Failed to add members to the group.", ex);
          }
        }
      }
    }

    /// <summary>
    /// Converts and dials a string, as long as it has met the outpulsing requirements.
    /// </summary>
    /// <param name="number">The number to translate and dial.</param>
    /// <returns>
    /// True: if number is translated and dialed.
    /// False: Otherwise.
    /// </returns>
    public bool TranslateAndDialNumber(string number)
    {
      if (string.IsNullOrWhiteSpace(number))
      {
        return false;
      }

      if (this.MicrophoneAvailable() == false)
      {
        return false;
      }

      if (string.IsNullOrWhiteSpace(number))
      {
        return false;
      }

      // Unlike the Call overloads, this path leaves IsTranslationRequired unchanged around the
      // delay-character split, and it returns true without looking at the outcome.
      if (number.IndexOf(DialDelayCharacter) != -1)
      {
        IDeviceCall call;
        this.CallAndOutpulseDigits(number, out call);
        return true;
      }

      // Numbers without a delay character skip PrepareToDial and the edit dialog and go straight
      // to DialString.
      return this.dialService.DialString(number);
    }

    /// <summary>
    /// Shows generic information about a contact only if it is a PIM contact.
    /// </summary>
    /// <param name="contact">The contact to lookup PIM details for.</param>
    public void ShowContactDetails(IContact contact)
    {
      // The PIM index is read before the type check, so it is needed even for contacts that are
      // not PIM contacts.
      PIMIndex pimIndex = this.pimService.PIMIndex;
      // Contacts that are not PIM contacts fall back to the contact information dialog, which
      // applies its own eligibility checks.
      if (contact is PIMContact == false)
      {
        this.ShowContactInformation(contact);
        return;
      }

      // A PIM contact opens in its data source only when its ID is "-1" and an active PIM index is
      // named. Otherwise nothing is shown.
      if (contact.ID == (-1).ToString(CultureInfo.InvariantCulture) && string.IsNullOrEmpty(pimIndex.ActivePIMIndex) == false)
      {
        try
        {
          // Any failure while building the data source or showing the contact is logged and not
          // surfaced to the user.
          IDataSourceFactory dataSourceFactory = pimIndex.GetDataSourceFactory(pimIndex.ActivePIMIndex);
          IDataSourceParameters fullOptions = pimIndex.GetPIMIndex(pimIndex.ActivePIMIndex).DataSourceParameters;

          PIMDataSource source = dataSourceFactory.CreateDataSource(fullOptions) as PIMDataSource;

          PIMContact c = contact as PIMContact;

          if (source != null)
          {
            source.ShowContact(c.PimID);
          }
        }
        catch (Exception ex)
        {
          logger.Error("ShowContactDetailsActionHandler", ex);
        }
      }
    }

    /// <summary>
    /// Video calls the specified phone.
    /// </summary>
    /// <param name="contact">The contact to video call.</param>
    /// <param name="phone">The phone to call.</param>
    /// <param name="callWithInfo">True if call was initiated with info, false otherwise.</param>
    /// <returns>True if the call method is called; false otherwise.</returns>
    public bool VideoCall(IContact contact, IPhone phone, bool callWithInfo)
    {
      // Eligibility comes from CanVideoCall with the phone. The null phone check repeats part of
      // it so the dial paths below can use phone directly.
      if (this.CanVideoCall(contact, phone) == false)
      {
        return false;
      }

      if (phone == null)
      {
        return false;
      }

      string subject = string.Empty;
      bool highPriority = false;
      if (callWithInfo)
      {
        var callWithInfoWindowViewModel = new CallWithInfoWindowViewModel(this.accountProvider);
        var result = this.dialogFactory.ShowDialog("CallWithInfoWindow", callWithInfoWindowViewModel);
        if (result == true)
        {
          subject = callWithInfoWindowViewModel.Subject;
          highPriority = callWithInfoWindowViewModel.HighPriority;
        }
        else
        {
          return false;
        }
      }

      // A subject entered in the with-info dialog replaces the localized default topic.
      var videoTopic = LocalizationHelper.FindString("CollaborationInvitationVideoTopic");
      if (!string.IsNullOrEmpty(subject))
      {
        videoTopic = subject;
      }

      if (contact != null)
      {
        // The direct video path is used only when the active device's line is a local SIP soft
        // phone. Every other device goes to the collaboration conference below.
        var softPhone = this.accountProvider.DeviceLines.Where(l => l.Destination == this.accountProvider.ActiveDevice).FirstOrDefault() as SipSoftPhoneDestinationLine;
        if (softPhone != null && softPhone.IsLocalSoftPhone)
        {
          try
          {
            IDialHandler dialHandler = null;
            if (this.dialService.PrepareToDial(contact, phone, out dialHandler))
            {
              string editedNumber;
              if (this.dialService.ShowEditPhoneDialog(phone.Number, dialHandler.EditedNumber, out editedNumber))
              {
                dialHandler.EditedNumber = editedNumber;
              }
              else
              {
                return false;
              }
            }

            var editedNumber2 = dialHandler.EditedNumber;
            // A delay character is only logged here. It is not split off as it is for voice calls.
            if (editedNumber2.IndexOf(DialDelayCharacter) != -1)
            {
              logger.WarnFormat("Found DialDelayCharacter in video call. This is probably going to fail: '{0}' '{1}'", contact.ID, phone.Number);
            }

            logger.TraceFormat("Placing video call as P2P video, not collab: '{0}' '{1}'", contact.ID, phone.Number);
            IDeviceCall call;
            return this.dialService.DialVideo(dialHandler, videoTopic, highPriority, string.Empty, out call);
          }
          catch (Exception ex)
          {
            // After an error on the direct path, the method shows a message and then falls through
            // to the collaboration route below.
            logger.Error("HandleMakeVideoCallToContact failed", ex);
            this.messageBoxHelper.ShowMessage("FailedToDialCaption", "FailedToDial", "the conference call");
          }
        }

        try
        {
          logger.TraceFormat("Placing collab video call", new object[0]);

          // The collaboration route is used when there is no local soft phone, or after the direct
          // attempt threw.
          return this.collaborationActions.StartPrivateVideoConference(contact, phone, videoTopic, highPriority);
        }
        catch (Exception ex)
        {
          logger.Error("Exception in VideoCall", ex);
          ServiceLocator.Get<IMessageBoxHelper>().ShowMessage("DetailedCallInfoErrorCaptionDial", "DetailedCallInfoErrorDetailDialUnknown");
        }
      }

      return false;
    }

    /// <summary>
    /// Translates the called number and gives back a dial handler with the translated number.
    /// </summary>
    /// <param name="dialNumber">The called number that needs translation.</param>
    /// <param name="newDialhandler">The output dial handler containing the translated number.</param>
    public void GetTranslatedNumber(string dialNumber, out IDialHandler newDialhandler)
    {
      // Exposes only the handler filled in by PrepareToDial. Its boolean result is discarded.
      this.dialService.PrepareToDial(dialNumber, out newDialhandler);
    }

    /// <summary>
    /// Calls and outpulses digits.
    /// </summary>
    /// <param name="dialNumber">A number with at least one comma in it.</param>
    /// <param name="call">The outgoing call.</param>
    private void CallAndOutpulseDigits(string dialNumber, out IDeviceCall call)
    {
      // Callers must pass a number that contains at least one delay character; without one,
      // IndexOf gives -1 and Substring throws. Spaces are removed before the split position is
      // taken. For "555 0100,,42" the compacted text is "5550100,,42", the first comma is at index
      // 7, the dial part is "5550100" and the outpulse part is ",,42" with its leading commas
      // kept.
      dialNumber = dialNumber.Replace(" ", string.Empty);
      var delayPosition = dialNumber.IndexOf(DialDelayCharacter);
      var dial = dialNumber.Substring(0, delayPosition).Trim();
      var outpulseString = dialNumber.Substring(delayPosition).Trim();

      IDialHandler newDialhandler;
      // Only the part before the first comma is prepared for dialing. The rest, commas included,
      // goes to Dial as the separate extra string.
      this.dialService.PrepareToDial(dial, out newDialhandler);

      this.logger.Debug(string.Format("Dialing into collaboration server: {0} outpulsing: {1}.", dial, outpulseString));
      this.dialService.Dial(newDialhandler, string.Empty, false, outpulseString, out call);
    }

    /// <summary>
    /// Checks to see if this contact can be collaborated with based on email or contact status.
    /// </summary>
    /// <param name="contact">The contact to evaluate.</param>
    /// <returns>Whether this instance can collaborate with contact.</returns>
    private bool CanCollaborateWithContact(IContact contact)
    {
      // A contact without a usable default email can still be collaborated with, but only when it
      // is online and not peered as OfflineExchange.
      bool foundAnEmail = true;
      if (contact.DefaultEmail == null || string.IsNullOrEmpty(contact.DefaultEmail.EmailAddress))
      {
        foundAnEmail = false;
      }

      if (contact.IsOnline == false && foundAnEmail == false)
      {
        return false;
      }

      if (contact.PeeringType == PeeringType.OfflineExchange && foundAnEmail == false)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Sends an email message to the specified email addresses. Since eudora
    /// refuses to support use of the semicolon as a delimiter and mail send wants
    /// semicolon so we need to determine who grabs the registry entry.
    /// </summary>
    /// <param name="emailAddresses">The email addresses to email.</param>
    private void Email(IEnumerable<string> emailAddresses)
    {
      // The work runs on a background task. The registry read and the mailto launch do not block
      // the caller, and launch errors are only logged.
      Task.Factory.StartNew((object state) =>
        {
          IEnumerable<string> emails = state as IEnumerable<string>;
          if (emails != null)
          {
            string emailTo = string.Empty;
            string seperator = "; ";

            using (RegistryKey emailClient = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Clients\Mail"))
            {
              // The separator depends on the default value of the HKLM mail client key. The
              // default is "; ". When the value equals the one name checked here it is ", ", so
              // two addresses become "a@x; b@y" or "a@x, b@y".
              if (emailClient != null && object.Equals(emailClient.GetValue(string.Empty), "Eudora"))
              {
                seperator = ", ";
              }
            }

            StringBuilder sb = new StringBuilder();
            foreach (string email in emails)
            {
              if (sb.Length > 0)
              {
                sb.Append(seperator);
              }

              sb.Append(email);
            }

            emailTo = sb.ToString();
            // Nothing is launched when the list joins to an empty string.
            if (string.IsNullOrEmpty(emailTo) == false)
            {
              try
              {
                Process.Start(string.Format("mailto:{0}", emailTo));
              }
              catch (Exception ex)
              {
                this.logger.ErrorFormat("Failed to send message to {0}", ex, emailTo);
              }
            }
          }
        }, emailAddresses.Cast<string>());
    }

    /// <summary>
    /// Determines whether the specified contact can be called.
    /// </summary>
    /// <param name="contact">The contact to call.</param>
    /// <param name="phone">The phone.</param>
    /// <returns><c>true</c> if the specified contact can be called; otherwise, <c>false</c>.</returns>
    private bool CanCallWithInfo(IContact contact, IPhone phone)
    {
      if (this.CanCall(contact, phone) == false)
      {
        return false;
      }

      // With info, the contact must also be online. A null contact has already been rejected by
      // CanCall.
      if (contact != null && contact.IsOnline == false)
      {
        return false;
      }

      // As for video with info, the configured SIP soft phone DN cannot place calls with info.
      if (this.accountProvider.ActiveDevice == null ||
          this.accountProvider.ActiveDevice.Number.Equals(ApplicationSettings.Default.SipSoftPhoneDn))
      {
        return false;
      }

      // Accounts flagged IsWelralinPBX never get the with-info call.
      if (!object.Equals(this.accountProvider, null) &&
          !object.Equals(this.accountProvider.AccountInfo, null) &&
          this.accountProvider.AccountInfo.IsWelralinPBX)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Determines whether this instance can offline call the specified call type.
    /// </summary>
    /// <returns>True or false</returns>
    private bool CanOfflineCall()
    {
      // Offline calling needs an active device that is a soft phone or an HD soft phone. Desk
      // devices cannot call while the client is offline.
      return this.accountProvider != null && this.accountProvider.ActiveDevice != null && (this.accountProvider.ActiveDevice.IsSoftPhone || this.accountProvider.ActiveDevice.IsHdOnMinetSoftphone);
    }

    /// <summary>
    /// Chooses a contact from a set of contacts.
    /// </summary>
    /// <param name="contacts">The set of contacts to choose from.</param>
    /// <returns>The contact chosen.</returns>
    private IContact ChooseContact(IEnumerable<IContact> contacts)
    {
      // At least one contact must be passed, since the cancel path returns the first entry.
      var viewModel = new ContactChooserViewModel(contacts);
      var result = this.dialogFactory.ShowDialog("ContactChooserWindow", viewModel);
      if (result == true)
      {
        return viewModel.SelectedContact.Contact;
      }

      // cancel returns the first matched ADR contact that the user had a chance to select from.
      return viewModel.Contacts[0].Contact;
    }

    /// <summary>
    /// Resolves the contact using the given number.
    /// </summary>
    /// <param name="number">The number to resolve a contact for.</param>
    /// <param name="contact">Full matched contact, or null if numbers match multiple contacts.</param>
    /// <param name="contactNumberIsNotUnique">True if 'number' was match exactly against 1+ ADR contacts.</param>
    /// <param name="selectedContactMatches">Contacts already chosen for numbers that match more than one contact.</param>
    private void ResolveNumber(string number, out IContact contact, out bool contactNumberIsNotUnique, Dictionary<string, string> selectedContactMatches = null)
    {
      // With zero matches the contact is null and the flag false. With one match the contact is
      // set. With two or more, the contact stays null and the flag is true.
      contact = null;
      contactNumberIsNotUnique = false;

      var results = this.contactsProvider.Contacts.GetByNumber(number, selectedContactMatches);
      if (results != null && results.Count > 0)
      {
        if (results.Count == 1)
        {
          contact = results[0];
          return;
        }

        contactNumberIsNotUnique = true;
      }
    }

    /// <summary>
    /// Check for the microphone.
    /// </summary>
    /// <returns>
    /// True: Microphone is available.
    /// False: Microphone is not available.
    /// </returns>
    private bool MicrophoneAvailable()
    {
      //// Check for the microphone if we are using a soft phone.
      var softPhone = accountProvider.DeviceLines.Where(l => l.Destination == this.accountProvider.ActiveDevice).FirstOrDefault() as SipSoftPhoneDestinationLine;
      // The microphone is checked only for a local SIP soft phone or a Minet soft phone. Desk
      // phones skip it.
      bool isLocalSoftphone = (softPhone != null && softPhone.IsLocalSoftPhone);

      // With no active device, this check reports the microphone as available, and the callers'
      // own device checks decide.
      if (this.accountProvider.ActiveDevice != null)
      {
        if (isLocalSoftphone || this.accountProvider.ActiveDevice.IsMinetSoftPhone)
        {
          var capture = SoundFactory.SoundInstance.GetDeviceNames(SoundDevice.Microphone);
          // Only an empty device list counts as missing. A null list is treated as available.
          if (capture != null && capture.Count() == 0)
          {
            logger.InfoFormat("Microphone not available");

            ServiceLocator.Get<IMessageBoxHelper>().ShowMessage(
              "FailedToDialCaption",
              "SoftphoneConfigSettingsAudioUnavailable",
              string.Join(",", LocalizationHelper.FindString("SoundDeviceMicrophone")));

            return false;
          }
        }
      }

      return true;
    }
  }
}
