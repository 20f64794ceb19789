/*
 * Keeps the account's statuses, current status, destinations, device lines, e-mail and IM
 * addresses, routing rules and contact presence in step with the server, driven by messenger
 * messages and a retry timer. Each handler registered in the constructor either updates the
 * account provider directly or calls the server, and each server fetch copies its result into a
 * shared collection of the account provider under a timed Monitor lock on that collection, then
 * announces the change with another message. Destinations are reconciled in bulk after credentials
 * are validated, with a doubling retry timer on failure. Presence updates that arrive before then
 * are kept and replayed once the list exists. UpdateActiveDestination waits for that first
 * reconciliation before it picks an active device.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Logging;
using GalaSoft.MvvmLight.Messaging;
using Elderix.Communicator.Collections;
using Elderix.Communicator.DataProviders;
using Elderix.Communicator.ExtensionMethods;
using Elderix.Communicator.Licensing;
using Elderix.Communicator.Messaging;
using Elderix.Communicator.Models;
using Elderix.Communicator.Settings;
using Elderix.Communicator.Views;
using Elderix.Communicator.WebServices;
using SyriFen.Library;
using SyriFen.Telephony;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Newtonsoft.Json.Linq;

namespace Elderix.Communicator.Listeners
{
  public class StatusListener
  {
    readonly ILog logger = LogManager.GetLogger<StatusListener>();

    IAccountProvider accountProvider;
    ICstaWebService cstaProxy;
    IContactsProvider contactsProvider;
    IFeatureListProvider featureListProvider;
    IMessageBoxHelper messageBoxHelper;
    IStateProvider stateProvider;
    IWebServicesService webServicesService;
    /// <summary>
    /// Last presence batch seen, kept so RetrieveDestinationsFromServer can replay it after the
    /// destinations are loaded; a presence message for a destination not yet in the list finds
    /// nothing to update when it first arrives.
    /// </summary>
    IList<UpdateDestinationPresenceMessage> delayedPresenceMessages = new List<UpdateDestinationPresenceMessage>();
    /// <summary>
    /// Created with no due time, so it stays idle until RetrieveDestinationsFromServer arms it
    /// after a failed reconciliation; each arming fires RetrieveDestinationsFromServerTimer once.
    /// </summary>
    System.Threading.Timer retrieveDestinationsFromServerTimer;
    /// <summary>
    /// Seconds until the next destination retry: starts at 20, doubles after each failure up to
    /// 320, and returns to 20 after a success.
    /// </summary>
    int retryInterval;
    /// <summary>
    /// Set only by RetrieveDestinationsFromServer once it has reconciled the list;
    /// UpdateActiveDestination returns early until then, so no active device is chosen before the
    /// first reconciliation.
    /// </summary>
    Boolean isDestinationListInitialized = false;

    /// <summary>
    /// Stores the collaborators, creates the idle retry timer and subscribes to each message this
    /// class reacts to; nothing is fetched until one of those messages arrives.
    /// </summary>
    public StatusListener(IAccountProvider accountProvider, ICstaWebService cstaProxy, IContactsProvider contactsProvider, IFeatureListProvider featureListProvider,
        IMessageBoxHelper messageBoxHelper, IStateProvider stateProvider, IWebServicesService webServicesService)
    {
      this.accountProvider = accountProvider;
      this.cstaProxy = cstaProxy;
      this.contactsProvider = contactsProvider;
      this.featureListProvider = featureListProvider;
      this.messageBoxHelper = messageBoxHelper;
      this.stateProvider = stateProvider;
      this.webServicesService = webServicesService;

      // Timer with a callback only; no due time is given, so nothing runs until Change is called.
      this.retrieveDestinationsFromServerTimer = new System.Threading.Timer(RetrieveDestinationsFromServerTimer);
      this.retryInterval = 20;

      // Handlers that fetch lists or single items start that work on the thread pool or a task.
      // The status, inline-text, collaboration and routing-rule requests call the server on the
      // sending thread.
      Messenger.Default.ThreadSafeRegister<AccountConfigurationChangedMessage>(this, HandleAccountConfigurationChanged);
      Messenger.Default.ThreadSafeRegister<ApplicationTerminatingMessage>(this, HandleApplicationTerminatingMessage);
      Messenger.Default.ThreadSafeRegister<CredentialsValidatedMessage>(this, HandleCredentialsValidated);
      Messenger.Default.ThreadSafeRegister<CurrentStatusChangedMessage>(this, HandleCurrentStatusChanged);
      Messenger.Default.ThreadSafeRegister<DestinationListChangedMessage>(this, HandleDestinationListChanged);
      Messenger.Default.ThreadSafeRegister<RequestActiveDeviceChangeMessage>(this, HandleRequestActiveDeviceChange);
      Messenger.Default.ThreadSafeRegister<RequestInlineTextChangeMessage>(this, HandleRequestInlineTextChange);
      Messenger.Default.ThreadSafeRegister<RequestStatusChangeMessage>(this, HandleRequestStatusChange);
      Messenger.Default.ThreadSafeRegister<RetrieveCollaborationUserConfigurationMessage>(this, HandleRetrieveCollaborationUserConfiguration);
      Messenger.Default.ThreadSafeRegister<RetrievePreferentialRoutingRulesMessage>(this, HandleRetrievePreferentialRoutingRules);
      Messenger.Default.ThreadSafeRegister<StatusesChangedMessage>(this, HandleStatusesChanged);
      Messenger.Default.ThreadSafeRegister<StatusDetailsChangedMessage>(this, HandleStatusChanged);
      // Presence arrives as a whole batch in one IEnumerable rather than one message per
      // destination.
      Messenger.Default.ThreadSafeRegister<IEnumerable<UpdateDestinationPresenceMessage>>(this, HandleUpdateDestinationPresence);
      Messenger.Default.ThreadSafeRegister<SubscribeForPresenceMessage>(this, HandleSubscribeForPresence);
      Messenger.Default.ThreadSafeRegister<UnsubscribeForPresenceMessage>(this, HandleUnsubscribeForPresence);
      Messenger.Default.ThreadSafeRegister<ProcessPresenceItemMessage>(this, HandleProcessPresenceItem);
      // The contact refresh runs on a task; RetrieveContactPresenceFromServer itself skips
      // contacts without presence data or UUID.
      Messenger.Default.ThreadSafeRegister<RequestContactMessengerStatusUpdateMessage>(this, message => Task.Factory.StartNew(() => this.RetrieveContactPresenceFromServer(message.Contact)));
    }

    #region MessageHandling

    /// <summary>
    /// Maps each configuration change to a single-item fetch or removal on a task, keyed by
    /// message.ID. Whatever the type, the collaboration configuration is refetched afterwards.
    /// </summary>
    void HandleAccountConfigurationChanged(AccountConfigurationChangedMessage message)
    {
      switch (message.Type)
      {
        case AccountConfigurationChangedMessage.ChangeType.Destination:
          switch (message.OperationPerformed)
          {
            case OperationChangedMessage.Operation.Add:
            case OperationChangedMessage.Operation.Modify:
              Task.Factory.StartNew(() => this.RetrieveDestinationFromServer(message.ID));
              break;

            case OperationChangedMessage.Operation.Remove:
              Task.Factory.StartNew(() => this.RemoveDestination(message.ID));
              break;
          }
          break;

        case AccountConfigurationChangedMessage.ChangeType.Email:
          switch (message.OperationPerformed)
          {
            case OperationChangedMessage.Operation.Add:
            case OperationChangedMessage.Operation.Modify:
              Task.Factory.StartNew(() => this.RetrieveEmailFromServer(message.ID));
              break;

            case OperationChangedMessage.Operation.Remove:
              Task.Factory.StartNew(() => this.RemoveEmail(message.ID));
              break;
          }
          break;

        case AccountConfigurationChangedMessage.ChangeType.ImAddress:
          switch (message.OperationPerformed)
          {
            case OperationChangedMessage.Operation.Add:
            case OperationChangedMessage.Operation.Modify:
              Task.Factory.StartNew(() => this.RetrieveImAddressFromServer(message.ID));
              break;

            case OperationChangedMessage.Operation.Remove:
              Task.Factory.StartNew(() => this.RemoveImAddress(message.ID));
              break;
          }
          break;

        // A change of the current status id needs no refetch in this switch; only the
        // collaboration fetch after it runs.
        case AccountConfigurationChangedMessage.ChangeType.CurrentStatusId:
          break;

        case AccountConfigurationChangedMessage.ChangeType.UserSettings:
        case AccountConfigurationChangedMessage.ChangeType.Unspecified:
        // User settings, unspecified and any other type refetch the whole account info.
        default:
          ThreadPool.QueueUserWorkItem(this.RetrieveAccountInfo);
          break;
      }

      // See if he has some collaboration services configured.
      ThreadPool.QueueUserWorkItem(this.RetrieveCollaborationUserConfigurationFromServer);
    }

    /// <summary>
    /// After login, the five account fetches are queued independently and may finish in any order;
    /// each guards its own collection with its own lock.
    /// </summary>
    void HandleCredentialsValidated(CredentialsValidatedMessage message)
    {
      ThreadPool.QueueUserWorkItem(this.RetrieveDestinationsFromServer);
      ThreadPool.QueueUserWorkItem(this.RetrieveCurrentStatusFromServer);
      ThreadPool.QueueUserWorkItem(this.RetrieveStatusesFromServer);
      ThreadPool.QueueUserWorkItem(this.RetrievePreferentialRoutingRulesFromServer);
      ThreadPool.QueueUserWorkItem(this.RetrieveCollaborationUserConfigurationFromServer);
      Messenger.Default.ThreadSafeSend(new RssWindowMessage());

      try
      {
        // Runs on the sending thread after the fetches are queued; a server failure here is logged
        // and does not cancel them.
        this.webServicesService.SetIMStatus(IMStatuses.Offline, string.Empty);
      }
      catch (Exception exception)
      {
        logger.Error("Failed to update the IM status to idle.", exception);
      }
    }

    void HandleCurrentStatusChanged(CurrentStatusChangedMessage message)
    {
      // A status change and a destination list change can both leave ActiveDevice unset, so each
      // gives UpdateActiveDestination another chance to pick one.
      this.UpdateActiveDestination();
    }

    void HandleDestinationListChanged(DestinationListChangedMessage message)
    {
      this.UpdateActiveDestination();
    }

    void HandleRequestActiveDeviceChange(RequestActiveDeviceChangeMessage message)
    {
      // Sets the device locally, without a server call, then re-announces the unchanged current
      // status.
      this.accountProvider.ActiveDevice = message.ActiveDevice;
      // This also reaches HandleCurrentStatusChanged here; if ActiveDevice was set to null,
      // UpdateActiveDestination then picks a fallback device.
      Messenger.Default.ThreadSafeSend(new CurrentStatusChangedMessage(this.accountProvider.CurrentStatus));
      Messenger.Default.ThreadSafeSend(new NotificationEventMessage());
    }

    void HandleRequestInlineTextChange(RequestInlineTextChangeMessage message)
    {
      try
      {
        // An empty AccountID means the user's own account; text for another account is sent to the
        // server but not mirrored into the local current status.
        var inlineTextChangeSucccess = this.webServicesService.SetInlineText(message.InlineText, message.AccountID);
        if (inlineTextChangeSucccess && string.IsNullOrEmpty(message.AccountID))
        {
          this.accountProvider.CurrentStatus.InlineText = message.InlineText;
        }
      }
      catch (Exception exception)
      {

        logger.Error("Failed to set inline text.", exception);
      }
    }

    void HandleRequestStatusChange(RequestStatusChangeMessage message)
    {
      try
      {
        // The status is set on the server first; local state changes only if the server reports
        // success and the id actually differs, so selecting the current status again sends no
        // message.
        var requestStatusChangeSucccess = this.webServicesService.SetCurrentStatusID(message.Status.Id, string.Empty);
        if (requestStatusChangeSucccess && message.Status.Id != this.accountProvider.CurrentStatus.Id)
        {
          this.accountProvider.CurrentStatus.CopyPropertiesFrom(message.Status);
          var isWelralinSipLogIn = false;

          // A Welralin PBX user on a SIP softphone keeps the active device while any call is
          // listed in Calls.
          if ((this.accountProvider.AccountInfo.IsWelralinPBX) && (this.accountProvider.Calls.Count > 0) &&
                this.accountProvider.ActiveDevice.IsSip && this.accountProvider.ActiveDevice.IsSoftPhone)
          {
            isWelralinSipLogIn = true;
            logger.InfoFormat("Active deive will not change as Sipsoftphone call is going");
          }

          // Due to historic reasons, the server can manage with it's own what destination the user is currently using.
          // This always results in the client staying with that destination, even though another destination is used to login.
          // Therefore, the active device is unset here.
          if ((message.Status.CallSourceId != 0) && !isWelralinSipLogIn)
          {
            // With ActiveDevice null, the CurrentStatusChangedMessage below makes
            // UpdateActiveDestination pick the destination whose Id equals the new CallSourceId.
            this.accountProvider.ActiveDevice = null;
          }

          Messenger.Default.ThreadSafeSend(new CurrentStatusChangedMessage(message.Status));
        }
      }
      catch (Exception exception)
      {
        // Any failure, including one in the local copy, is shown to the user through the message
        // box helper using resource keys.
        logger.Error("Failed to change status.", exception);
        messageBoxHelper.ShowMessage("StatusManagerServiceErrorCaption", "StatusManagerServiceErrorDetail");
      }
    }

    private void HandleRetrieveCollaborationUserConfiguration(RetrieveCollaborationUserConfigurationMessage message)
    {
      // Runs synchronously on the sending thread; the null argument only fills the thread-pool
      // callback signature.
      this.RetrieveCollaborationUserConfigurationFromServer(null);
    }

    void HandleRetrievePreferentialRoutingRules(RetrievePreferentialRoutingRulesMessage message)
    {
      // The rules are cleared before the fetch, so if the fetch fails the collection stays empty.
      this.accountProvider.PreferentialRoutingRules.Clear();
      this.RetrievePreferentialRoutingRulesFromServer(null);
    }

    void HandleStatusChanged(StatusDetailsChangedMessage message)
    {
      // Add and Modify both refetch the single status, because RetrieveStatusFromServer updates an
      // existing entry or inserts a new one.
      switch (message.OperationPerformed)
      {
        case OperationChangedMessage.Operation.Add:
          Task.Factory.StartNew(() => this.RetrieveStatusFromServer(message.ID));
          break;

        case OperationChangedMessage.Operation.Remove:
          Task.Factory.StartNew(() => this.RemoveStatus(message.ID));
          break;

        case OperationChangedMessage.Operation.Modify:
          Task.Factory.StartNew(() => this.RetrieveStatusFromServer(message.ID));
          break;

        default:
          break;
      }
    }

    void HandleStatusesChanged(StatusesChangedMessage message)
    {
      // Same refetch set as after login, without the collaboration configuration, the news-window
      // message and the IM status reset.
      ThreadPool.QueueUserWorkItem(this.RetrieveDestinationsFromServer);
      ThreadPool.QueueUserWorkItem(this.RetrieveCurrentStatusFromServer);
      ThreadPool.QueueUserWorkItem(this.RetrieveStatusesFromServer);
      ThreadPool.QueueUserWorkItem(this.RetrievePreferentialRoutingRulesFromServer);
    }

    /// <summary>
    /// Copies online, do-not-disturb and, outside Welralin, auto-answer flags from a presence batch
    /// onto matching local destinations, and keeps the batch for replay by
    /// RetrieveDestinationsFromServer.
    /// </summary>
    void HandleUpdateDestinationPresence(IEnumerable<UpdateDestinationPresenceMessage> message)
    {
      // The whole batch is kept first, so a batch that matches no local destination is still
      // replayed after the next destination reconciliation; the copy also separates the field from
      // the argument when the replay passes the field itself.
      this.delayedPresenceMessages = new List<UpdateDestinationPresenceMessage>(message);
      var updated = false;

      // Where is lazy: this predicate, which also writes the destination flags and sets updated,
      // runs only while Any and the list copy below enumerate it.
      var presenceMessages = message.Where(presence =>
      {
        // On a Welralin PBX, every destination with this number is updated. An empty match still
        // counts as handled.
        if (this.accountProvider.AccountInfo.IsWelralinPBX)
        {
          // Matches by Number only; on other switches PrgDN is matched as well.
          var matchingDestinations = this.accountProvider.Destinations.ThreadSafeWhere(d => d.Number == presence.DeviceExtension);
          if (matchingDestinations == null)
          {
            return false;
          }

          foreach (var destination in matchingDestinations)
          {
            destination.IsDndEnabled = presence.DNDEnabled;
            destination.IsOnline = presence.IsOnline;
          }

          updated = true;
          return true;
        }

        var localDest = this.accountProvider.Destinations.ThreadSafeFirstOrDefault(d => d.Number == presence.DeviceExtension || d.PrgDN == presence.DeviceExtension);
        if (localDest == null)
        {
          return false;
        }

        // For the configured SIP softphone, auto answer follows the current status rather than the
        // presence message; RetrieveCurrentStatusFromServer applies the same rule.
        if (localDest.IsSip && ApplicationSettings.Default.IsSipSoftPhoneEnabled && localDest.Number.Equals(ApplicationSettings.Default.SipSoftPhoneDn))
        {
          localDest.IsAutoAnswerEnabled = this.accountProvider.CurrentStatus.AutoAnswer;
        }
        else
        {
          localDest.IsAutoAnswerEnabled = presence.AutoAnswerEnabled;
        }

        localDest.IsDndEnabled = presence.DNDEnabled;
        localDest.IsOnline = presence.IsOnline;
        updated = true;
        return true;
      });

      // Any stops at the first match. If one matched, the copy narrows the replay batch to
      // matching messages; for example, a batch for extensions 201 and 202 with only 201 known
      // keeps just the 201 message.
      if (presenceMessages.Any())
      {
        this.delayedPresenceMessages = new List<UpdateDestinationPresenceMessage>(presenceMessages);
      }

      if (updated)
      {
        // Sent only when at least one destination was written; this class's own handler then
        // reruns UpdateActiveDestination.
        Messenger.Default.ThreadSafeSend(new DestinationListChangedMessage(true));
      }
    }

    /// <summary>
    /// Presence is counted per contact: the first subscription fetches the contact's status from
    /// the server, the last release ends the subscription.
    /// </summary>
    void HandleSubscribeForPresence(SubscribeForPresenceMessage message)
    {
      // Null contacts are ignored. The reference count rises on every call, but the server fetch
      // starts only while the flag is still false, so later subscribers reuse presence already
      // fetched or pushed through HandleProcessPresenceItem.
      var contact = message.Contact;
      if (contact == null)
      {
        return;
      }

      contact.AddSubscriptionReference();
      if (!contact.IsSubscribedForPresence)
      {
        contact.IsSubscribedForPresence = true;
        Task.Factory.StartNew(() => this.RetrieveContactPresenceFromServer(contact));
      }
    }

    void HandleUnsubscribeForPresence(UnsubscribeForPresenceMessage message)
    {
      var contact = message.Contact;
      // An unsubscribe with no references left does nothing, so no extra release is made.
      if (contact == null || contact.AreAllSubscriptionReferencesReleased)
      {
        return;
      }

      contact.ReleaseSubscriptionReference();
      if (contact.AreAllSubscriptionReferencesReleased)
      {
        // Clearing the flag makes HandleProcessPresenceItem ignore this contact and lets the next
        // subscribe fetch again.
        contact.IsSubscribedForPresence = false;
      }
    }

    /// <summary>
    /// A presence item from the server (an account's new status) updates the contact of that account
    /// while it is subscribed for presence.
    /// </summary>
    void HandleProcessPresenceItem(ProcessPresenceItemMessage message)
    {
      // The payload must be a JObject, or the cast throws; accountId selects the contact by UUID
      // and status is deserialized into a UserStatus.
      var item = (JObject)message.Data;
      var contact = this.contactsProvider.Contacts.GetByUUID(item.GetStringValue("accountId"));
      // Items for contacts that are not subscribed, or that have no presence data, are dropped.
      if (contact != null && contact.IsSubscribedForPresence && contact.CommunicatorPresence != null)
      {
        contact.CommunicatorPresence.UserStatus = item["status"].ToObject<UserStatus>();
        contact.HasRequestedPresence = true;
      }
    }

    void HandleApplicationTerminatingMessage(ApplicationTerminatingMessage message)
    {
      // Only the device lines are cleared; destinations and statuses stay in the account provider.
      this.accountProvider.DeviceLines.Clear();
    }

    #endregion

    #region Helpers

    /// <summary>
    /// Treats the account as new when the server returns no statuses, or exactly one with no name
    /// and no destination ids. Example: one status with empty Name and null DestinationIds gives
    /// false; the same status named Available gives true; two statuses give true.
    /// </summary>
    Boolean IsAccountInitialized(IList<Status> serverList)
    {
      if (serverList == null || serverList.Count <= 0)
      {
        return false;
      }

      if (serverList.Count == 1)
      {
        var currentStatus = serverList[0];
        if (string.IsNullOrEmpty(currentStatus.Name) && (currentStatus.DestinationIds == null || currentStatus.DestinationIds.Count <= 0))
        {
          return false;
        }
      }

      return true;
    }

    void RetrieveAccountInfo(object threadContext)
    {
      IClientAccountInfo accountInfo = null;
      // At most two attempts; after an exception it waits 250 ms and reinitializes the web service
      // before the second try. A null return with no exception gets the second attempt at once.
      for (int i = 0; (i < 2) && (accountInfo == null); i++)
      {
        try
        {
          accountInfo = this.webServicesService.GetAccountInfo();
        }
        catch (Exception exception)
        {
          logger.Error("Exception while trying to retrieve account information. Re-trying request.", exception);
          Thread.Sleep(250);
          this.webServicesService.Reinitialize();
        }
      }

      // Without account info nothing is stored and no message is sent, so the previous AccountInfo
      // stays in place.
      if (accountInfo == null)
      {
        logger.Fatal("Failed to retrieve vital account information. Please make sure client version is compatible with the server.");
        return;
      }

      this.accountProvider.AccountInfo = accountInfo;
      this.accountProvider.SetIsUsingNuPoint(this.featureListProvider);
      // The news window's URL and visibility come from the account info.
      Messenger.Default.ThreadSafeSend(new RssWindowMessage());

      if (featureListProvider.Features[ElderixFeature.IndependentProfilesPerDestination].Enabled)
      {
        // Set on the stored object after the news-window message has already gone out.
        accountInfo.IsDefaultProfile = true;
      }
    }

    void RetrieveCurrentStatusFromServer(object threadContext)
    {
      try
      {
        // An empty id asks for the user's own status; RetrieveContactPresenceFromServer passes a
        // contact UUID instead.
        var newStatus = this.webServicesService.GetCurrentStatus(string.Empty);

        // The first load installs the server object itself; later loads copy into the existing
        // object, so code holding that reference sees the new values.
        if (this.accountProvider.CurrentStatus == null)
        {
          this.accountProvider.CurrentStatus = newStatus;
        }
        else
        {
          bool lockTaken = false;
          try
          {
            // The current status object serves as its own lock; on a 2-second timeout the refresh
            // is dropped and no CurrentStatusChangedMessage is sent.
            Monitor.TryEnter(this.accountProvider.CurrentStatus, 2000, ref lockTaken);
            if (!lockTaken)
            {
              logger.Warn("RetrieveCurrentStatusFromServer: Timeout waiting on lock.");
              return;
            }

            // Copies only when something differs, the auto-answer state included.
            if (!newStatus.CopyIsEqual(this.accountProvider.CurrentStatus, copyAutoAnswerState: true))
            {
              this.accountProvider.CurrentStatus.CopyPropertiesFrom(newStatus, copyAutoAnswerState: true);
            }

            if (ApplicationSettings.Default.IsSipSoftPhoneEnabled)
            {
              // The configured SIP softphone destination takes its auto-answer flag from the
              // status, the same rule HandleUpdateDestinationPresence uses.
              this.accountProvider.Destinations.Where(a => a.IsSip && a.Number.Equals(ApplicationSettings.Default.SipSoftPhoneDn)).ForEach(a => a.IsAutoAnswerEnabled = newStatus.AutoAnswer);
            }
          }
          finally
          {
            if (lockTaken) Monitor.Exit(this.accountProvider.CurrentStatus);
          }
        }

        // Sends the fetched object, which after the first load is a separate instance from
        // accountProvider.CurrentStatus.
        Messenger.Default.ThreadSafeSend(new CurrentStatusChangedMessage(newStatus));
      }
      catch (Exception exception)
      {
        logger.Fatal("Failed to retrieve the current status from the server.", exception);
      }
    }

    /// <summary>
    /// A contact's current status (the user status of its communicator presence) from the server.
    /// </summary>
    void RetrieveContactPresenceFromServer(IContact contact)
    {
      // Contacts without presence data or UUID are skipped with no server call; a null status from
      // the server leaves the presence unchanged.
      var presence = contact != null ? contact.CommunicatorPresence : null;
      if (presence == null || string.IsNullOrEmpty(contact.UUID))
      {
        return;
      }

      try
      {
        var status = this.webServicesService.GetCurrentStatus(contact.UUID);
        if (status != null)
        {
          presence.UserStatus = status;
          contact.HasRequestedPresence = true;
        }
      }
      catch (Exception exception)
      {
        logger.Error((formatter) => formatter("Failed to retrieve the presence of contact '{0}'", contact.UUID), exception);
      }
    }

    void RetrieveCollaborationUserConfigurationFromServer(object threadContext)
    {
      try
      {
        // Overwrites the configuration with whatever the server returns; on failure the previous
        // value stays.
        this.accountProvider.CollaborationUserConfiguration = this.webServicesService.GetCollaborationUserConfiguration();
      }
      catch (Exception exception)
      {
        logger.Error("Could not retrieve collaboration user configuration.", exception);
      }
    }

    void RetrievePreferentialRoutingRulesFromServer(object threadContext)
    {
      try
      {
        var serverList = this.webServicesService.GetPrefRoutingRules();

        // Replace receives the server list and a callback that copies a server rule into a matched
        // local one.
        accountProvider.PreferentialRoutingRules.Replace(serverList, (destination, source) =>
        {
          destination.CopyPropertiesFrom(source);
        });
      }
      catch (Exception exception)
      {
        logger.Error("Could not retrieve preferential routing rules.", exception);
      }

    }

    /// <summary>
    /// Upserts one destination. The server copy is fetched before the lock, so the 2-second wait
    /// does not include the network call; an existing entry is updated in place and its lines
    /// re-diffed, and a new one gets lines and is appended.
    /// </summary>
    void RetrieveDestinationFromServer(Int64 destinationID)
    {
      var lockTaken = false;
      try
      {
        var serverDestination = this.webServicesService.GetDestination(destinationID);

        Monitor.TryEnter(this.accountProvider.Destinations, 2000, ref lockTaken);
        if (!lockTaken)
        {
          this.logger.Warn("RetrieveDestinationFromServer: Timeout waiting on lock.");
          return;
        }

        var macAddress = string.Empty;
        // The softphone MAC is read from the local entry before CopyTo overwrites it.
        var localDestination = this.accountProvider.Destinations.FirstOrDefault(d => d.Id == serverDestination.Id);
        var MinetDestination = this.accountProvider.Destinations.FirstOrDefault(d => d.Id == serverDestination.Id && d.IsSip == false && d.IsSoftPhone == true && d.IsMinetSoftPhone == true);

        if ((null != MinetDestination) && (MinetDestination.IsMinetSoftPhone))
        {
          macAddress = MinetDestination.MacAddress;
        }
        // An existing entry keeps its identity; a new destination has its device lines created
        // before it is appended to Destinations.
        if (localDestination != null)
        {
          serverDestination.CopyTo(localDestination);
          if (localDestination.DialableFrom)
          {
            this.UpdateDeviceLines(localDestination);
          }
        }
        else
        {
          this.AddDeviceLines(serverDestination);
          this.accountProvider.Destinations.Add(serverDestination);
        }

        // Update the destination MAC address.
        if (!string.IsNullOrEmpty(macAddress) && (serverDestination.MacAddress != macAddress))
        {
          // The local Minet softphone had a MAC different from the server's, so that entry is
          // given the server's MAC and softphone settings listeners are told through IsMACChanged.
          this.accountProvider.Destinations.FirstOrDefault(d => (d.Id == serverDestination.Id) && !d.IsSip && d.IsSoftPhone && d.IsMinetSoftPhone).MacAddress = serverDestination.MacAddress;
          SoftPhoneSettingsChangedMessage message = new SoftPhoneSettingsChangedMessage();
          message.IsMACChanged = true;
          Messenger.Default.ThreadSafeSend(message);
        }

        // Sent while the Destinations lock is still held; finally releases it.
        Messenger.Default.ThreadSafeSend(new DestinationListChangedMessage(false, true));
      }
      catch (WebServiceException exception)
      {
        // Web service failures and other failures are logged with different wording; neither is
        // rethrown.
        this.logger.Error((formatter) => formatter("Failed to retrieve destination '{0}' from server", destinationID), exception);
      }
      catch (Exception exception)
      {
        this.logger.Error((formatter) => formatter("Failed to retrieve destination '{0}'", destinationID), exception);
      }
      finally
      {
        if (lockTaken) Monitor.Exit(this.accountProvider.Destinations);
      }
    }

    /// <summary>
    /// Reconciles the whole destination list with the server under the Destinations lock, then
    /// reloads e-mail and IM addresses, replays kept presence and announces the list.
    /// Per-destination failures and a failed server call both arm the retry timer.
    /// </summary>
    void RetrieveDestinationsFromServer(object threadContext)
    {
      var retryLater = false;
      var lockTaken = false;
      try
      {
        // A 2-second lock timeout returns at once with no retry scheduled, since retryLater is
        // still false; finally then resets the interval to 20.
        Monitor.TryEnter(this.accountProvider.Destinations, 2000, ref lockTaken);
        if (!lockTaken)
        {
          this.logger.Warn("RetrieveDestinationsFromServer: Timeout waiting on lock.");
          return;
        }

        // Stop the timer if this is the reason for the retrieval.
        this.retrieveDestinationsFromServerTimer.Change(Timeout.Infinite, Timeout.Infinite);

        var serverDestinations = this.webServicesService.GetDestinations();
        // A lazy query over the server list, evaluated again by each set operation below.
        var serverDestinationIds = serverDestinations.Select(d => d.Id);
        var localDestinationIds = this.accountProvider.Destinations.Select(d => d.Id).ToList();
        // ToRemove holds ids present only on the server, and those are added below; ToAdd holds
        // ids present only locally, and those are removed; ToUpdate holds ids in both. Example:
        // local {1,2}, server {2,3} gives ToAdd {1}, ToUpdate {2}, ToRemove {3}.
        var localDestinationIdsToRemove = serverDestinationIds.Except(localDestinationIds).ToList();
        var localDestinationIdsToUpdate = serverDestinationIds.Intersect(localDestinationIds).ToList();
        var localDestinationIdsToAdd = localDestinationIds.Except(serverDestinationIds).ToList();

        // Local-only destinations lose their device lines first, then leave the list; this loop
        // has no inner catch, so a failure here ends the whole pass and arms the retry.
        localDestinationIdsToAdd.ForEach(destId =>
        {
          var dest = this.accountProvider.Destinations.FirstOrDefault(d => d.Id == destId);
          if (dest != null)
          {
            this.accountProvider.DeviceLines.RemoveAll(destLine => destLine.Destination == dest);
            this.accountProvider.Destinations.Remove(dest);
          }
        });

        // Each shared id copies the server data in place; a failure on one destination is logged,
        // flags a retry and does not stop the others.
        localDestinationIdsToUpdate.ForEach(destId =>
        {
          try
          {
            var localDest = this.accountProvider.Destinations.FirstOrDefault(d => d.Id == destId);
            var serverDest = serverDestinations.FirstOrDefault(d => d.Id == destId);
            if (localDest != null && serverDest != null)
            {
              serverDest.CopyTo(localDest);
              if (localDest.DialableFrom)
              {
                this.UpdateDeviceLines(localDest);
              }
            }
          }
          catch (Exception exception)
          {
            logger.Error("Failed to process destination.", exception);
            retryLater = true;
          }
        });

        // Server-only destinations get device lines and are appended; as with updates, a failure
        // flags a retry.
        localDestinationIdsToRemove.ForEach(destId =>
        {
          try
          {
            var serverDestination = serverDestinations.FirstOrDefault(d => d.Id == destId);
            this.AddDeviceLines(serverDestination);
            this.accountProvider.Destinations.Add(serverDestination);
          }
          catch (Exception exception)
          {
            logger.Error("Failed to process destination.", exception);
            retryLater = true;
          }
        });

        // Set even when some destinations failed and a retry is pending, so
        // UpdateActiveDestination can work with the destinations already in the list.
        this.isDestinationListInitialized = true;

        // E-mail and IM addresses are reloaded here under the Destinations lock, not their own; a
        // failure here also arms the retry.
        var emailDestinations = webServicesService.GetEmailAddresses();
        if (emailDestinations != null)
        {
          accountProvider.EmailDestinations.Replace(emailDestinations, (destination, source) =>
          {
            destination.CopyPropertiesFrom(source);
          });
        }

        var imAddressDestinations = webServicesService.GetIMAddresses();
        if (imAddressDestinations != null)
        {
          accountProvider.IMAddressDestinations.Replace(imAddressDestinations, (destination, source) =>
          {
            destination.CopyPropertiesFrom(source);
          });
        }

        // Replays the kept presence batch now that destinations exist; it runs synchronously on
        // this thread and may send its own DestinationListChangedMessage.
        HandleUpdateDestinationPresence(this.delayedPresenceMessages);

        Messenger.Default.ThreadSafeSend(new DestinationListChangedMessage(false, true));

        foreach (var dest in this.accountProvider.Destinations)
        {
          logger.TraceFormat("Destination {0}: {1}", dest.Id, dest.ToString());
        }
      }
      catch (Exception exception)
      {
        logger.Error("Could not initialize webServicesService.GetDestinations", exception);
        retryLater = true;
      }
      finally
      {
        if (retryLater)
        {
          // Back-off trace: retries come after 20, 40, 80 and 160 seconds and then every 320,
          // because the interval doubles only while below 320.
          this.retrieveDestinationsFromServerTimer.Change(this.retryInterval * 1000, Timeout.Infinite);
          this.retryInterval = this.retryInterval < 320 ? this.retryInterval * 2 : 320;
        }
        else
        {
          // Any pass that does not flag a retry resets the back-off, including the early return on
          // lock timeout.
          this.retryInterval = 20;
        }

        if (lockTaken) Monitor.Exit(this.accountProvider.Destinations);
      }
    }

    /// <summary>
    /// Creates device lines for a new destination; a destination that is not DialableFrom gets
    /// none.
    /// </summary>
    void AddDeviceLines(Destination dest)
    {
      // On an Elderix switch, EHDU destinations are marked online and in EHDU here rather than by
      // presence.
      if ((this.accountProvider.AccountInfo.SwitchType == Views.SwitchType.Elderix) && dest.IsEhdu)
      {
        dest.IsOnline = true;
        dest.IsInEhdu = true;
      }

      if (dest.DialableFrom)
      {
        // Throws ApplicationException if the line lookup fails; callers catch and log it, and
        // RetrieveDestinationsFromServer then schedules a retry.
        var createParamsList = this.GetDestinationLineCreateParamsForDestination(dest);

        createParamsList.ForEach(lineCreateParams =>
        {
          var destLine = DestinationLine.Create(this.accountProvider, this.cstaProxy, this.featureListProvider, dest, lineCreateParams, this.webServicesService);
          this.accountProvider.DeviceLines.Add(destLine);

          // The account's own softphone starts through its line.
          var softPhoneLine = destLine as SoftPhoneDestinationLineBase;
          // The connect runs on a task so line creation does not wait for it; it needs the line's
          // extension to equal the account's softphone and the Softphone feature to be enabled.
          if (softPhoneLine != null && softPhoneLine.Extension == this.accountProvider.AccountInfo.SoftPhone && this.featureListProvider.Features[ElderixFeature.Softphone].Enabled)
          {
            Task.Factory.StartNew(() => softPhoneLine.Connect());
          }
        });
      }
    }

    /// <summary>
    /// Diffs the destination's existing lines against the server's line parameters by monitor
    /// handle. Example: existing handles {1,2} and new {2,3} remove the line with handle 1, create
    /// one for 3 and leave 2 untouched.
    /// </summary>
    void UpdateDeviceLines(Destination localDest)
    {
      var existingDeviceLines = this.accountProvider.DeviceLines.Where(destLine => destLine.Destination == localDest);
      var lcps = GetDestinationLineCreateParamsForDestination(localDest);
      var monitorHandles = existingDeviceLines.Select(destLine => destLine.MonitorHandle);
      var newMonitorHandles = lcps.Select(lcp => lcp.LINE_MONITOR);
      // Both handle sequences are lazy over DeviceLines; ToList fixes the results before RemoveAll
      // changes the collection.
      var monitorHandlesToAdd = newMonitorHandles.Except(monitorHandles).ToList();
      var monitorHandlesToStopMonitoring = monitorHandles.Except(newMonitorHandles).ToList();

      monitorHandlesToStopMonitoring.ForEach(destLineId =>
      {
        // Removes lines with that handle from any destination, not only localDest.
        this.accountProvider.DeviceLines.RemoveAll(destLine => destLine.MonitorHandle == destLineId);
      });
      monitorHandlesToAdd.ForEach(destLineId =>
      {
        // When several parameter sets share a handle, the first one is used.
        var destinationMonitorHandle = lcps.FirstOrDefault(lcp => lcp.LINE_MONITOR == destLineId);
        var destLine = DestinationLine.Create(this.accountProvider, this.cstaProxy, this.featureListProvider, localDest, destinationMonitorHandle, this.webServicesService);
        this.accountProvider.DeviceLines.Add(destLine);
      });
    }

    /// <summary>
    /// Timer callback on a pool thread; it reruns the full reconciliation, which disarms the timer
    /// before calling the server.
    /// </summary>
    private void RetrieveDestinationsFromServerTimer(Object state)
    {
      this.RetrieveDestinationsFromServer(null);
    }

    private List<LineCreateParams> GetDestinationLineCreateParamsForDestination(Destination localDest)
    {
      var lcps = new List<LineCreateParams>();

      var destinationNumber = localDest.PrgDN;
      if (string.IsNullOrEmpty(destinationNumber))
      {
        destinationNumber = localDest.Number;
      }

      System.Collections.ArrayList lineList = null;
      // A false result aborts with an exception, while a null list yields an empty result.
      bool result = this.cstaProxy.GetLineInfoForDevice(localDest, out lineList);
      if (!result)
      {
        throw new ApplicationException("CSTAProxyGetLineFailed");
      }

      if (lineList != null)
      {
        foreach (var entry in lineList)
        {
          // Entries of other types in the untyped list are skipped.
          var lcp = entry as LineCreateParams;
          if (lcp != null)
          {
            lcps.Add(lcp);
          }
        }
      }

      return lcps;
    }

    private void RemoveDestination(Int64 destinationID)
    {
      var lockTaken = false;
      try
      {
        // Removal waits up to 10 seconds for the lock; a timeout is thrown into its own catch and
        // only logged.
        Monitor.TryEnter(this.accountProvider.Destinations, 10000, ref lockTaken);
        if (!lockTaken)
        {
          throw new ApplicationException("Unable to lock Destinations instance.");
        }

        var localDestination = this.accountProvider.Destinations.FirstOrDefault(s => s.Id == destinationID);
        if (localDestination != null)
        {
          // Lines go before the destination, then listeners are told; an unknown id changes
          // nothing and sends no message.
          this.accountProvider.DeviceLines.RemoveAll(destLine => destLine.Destination == localDestination);
          this.accountProvider.Destinations.Remove(localDestination);
          Messenger.Default.ThreadSafeSend(new DestinationListChangedMessage(false, true));
        }
      }
      catch (Exception exception)
      {
        this.logger.Error((formatter) => formatter("Failed to remove destination '{0}'", destinationID), exception);
      }
      finally
      {
        if (lockTaken) Monitor.Exit(this.accountProvider.Destinations);
      }
    }

    private void RemoveStatus(Int64 statusID)
    {
      var lockTaken = false;
      try
      {
        Monitor.TryEnter(this.accountProvider.Statuses, 10000, ref lockTaken);
        if (!lockTaken)
        {
          throw new ApplicationException("Unable to lock Statuses instance.");
        }

        // An unknown id leaves the list alone and sends no StatusListChangedMessage.
        var status = this.accountProvider.Statuses.FirstOrDefault(s => s.Id == statusID);
        if (status != null)
        {
          this.accountProvider.Statuses.Remove(status);
          Messenger.Default.ThreadSafeSend(new StatusListChangedMessage());
        }
      }
      catch (Exception exception)
      {
        this.logger.Error((formatter) => formatter("Failed to remove status '{0}'", statusID), exception);
      }
      finally
      {
        if (lockTaken) Monitor.Exit(this.accountProvider.Statuses);
      }
    }

    /// <summary>
    /// Upserts one status: an existing entry is updated in place without a list message, and a new
    /// one is appended with a StatusListChangedMessage.
    /// </summary>
    private void RetrieveStatusFromServer(Int64 statusID)
    {
      var lockTaken = false;
      try
      {
        var status = this.webServicesService.GetStatus(statusID);

        Monitor.TryEnter(this.accountProvider.Statuses, 10000, ref lockTaken);
        if (!lockTaken)
        {
          throw new ApplicationException("Unable to lock Statuses instance.");
        }

        var localStatus = this.accountProvider.Statuses.FirstOrDefault(s => s.Id == status.Id);

        if (localStatus != null)
        {
          localStatus.CopyPropertiesFrom(status);
        }
        else
        {
          this.accountProvider.Statuses.Add(status);
          Messenger.Default.ThreadSafeSend(new StatusListChangedMessage());
        }

        // update current status in settings
        if ((status != null) && (this.accountProvider.CurrentStatus.Id == statusID))
        {
          // When the fetched status is the current one, only its DestinationIds are copied into
          // CurrentStatus, and the list message announces it.
          this.accountProvider.CurrentStatus.DestinationIds = status.DestinationIds;
          Messenger.Default.ThreadSafeSend(new StatusListChangedMessage());
        }
      }
      catch (WebServiceException exception)
      {
        this.logger.Error((formatter) => formatter("Fail to retrieve status '{0}' from server", statusID), exception);
      }
      catch (Exception exception)
      {
        this.logger.Error((formatter) => formatter("Failed to retrieve status '{0}'", statusID), exception);
      }
      finally
      {
        if (lockTaken) Monitor.Exit(this.accountProvider.Statuses);
      }
    }

    /// <summary>
    /// Replaces the whole status list; the server call runs before the 10-second lock wait.
    /// </summary>
    void RetrieveStatusesFromServer(object threadContext)
    {
      var lockTaken = false;
      try
      {
        var serverList = this.webServicesService.GetStatuses(String.Empty);

        Monitor.TryEnter(this.accountProvider.Statuses, 10000, ref lockTaken);
        if (!lockTaken)
        {
          throw new ApplicationException("Unable to lock Statuses instance.");
        }

        // The list is cleared even when the server returns none, and listeners are told either
        // way.
        this.accountProvider.Statuses.Clear();
        if ((serverList != null) && (serverList.Count > 0))
        {
          this.accountProvider.Statuses.AddRange(serverList);

          foreach (var s in this.accountProvider.Statuses)
            this.logger.InfoFormat("Status: {0}, Id={1}", s.Name, s.Id);
        }

        Messenger.Default.ThreadSafeSend(new StatusListChangedMessage());

        // This is the first time the account is created, add default list of Statuses
        if (!this.IsAccountInitialized(serverList))
        {
          // For a new account, nine default statuses are created on the server, keyed by English
          // name with localized display names from resources.
          var statusP = new Dictionary<string, string>();
          statusP.Add("At Lunch", LocalizationHelper.FindString("StatusNameAtLunch"));
          statusP.Add("Available", LocalizationHelper.FindString("StatusNameAvailable"));
          statusP.Add("Do not disturb", LocalizationHelper.FindString("StatusNameDoNotDisturb"));
          statusP.Add("Gone for the day", LocalizationHelper.FindString("StatusNameGoneForTheDay"));
          statusP.Add("In a meeting", LocalizationHelper.FindString("StatusNameInAMeeting"));
          statusP.Add("In the office", LocalizationHelper.FindString("StatusNameInTheOffice"));
          statusP.Add("Mobile", LocalizationHelper.FindString("StatusNameMobile"));
          statusP.Add("Out of the office", LocalizationHelper.FindString("StatusNameOutOfTheOffice"));
          statusP.Add("Working from home", LocalizationHelper.FindString("StatusNameWorkingFromHome"));


          // After creation the list is fetched again by a recursive call on this thread; Monitor
          // is re-entrant, so that call re-acquires the Statuses lock this one already holds.
          webServicesService.CreateDefaultAccountStatuses(statusP);

          // Retrieve the list of statuses from server again.
          RetrieveStatusesFromServer(threadContext);
        }
      }
      catch (Exception exception)
      {
        this.logger.Error("Could not initialize webServicesService.GetStatuses", exception);
      }
      finally
      {
        if (lockTaken) Monitor.Exit(this.accountProvider.Statuses);
      }
    }

    /// <summary>
    /// Upserts one e-mail destination by ID; unlike the status and destination fetches, no change
    /// message is sent.
    /// </summary>
    private void RetrieveEmailFromServer(Int64 emailID)
    {
      var lockTaken = false;
      try
      {
        var email = this.webServicesService.GetEmailAddress(emailID);

        Monitor.TryEnter(this.accountProvider.EmailDestinations, 10000, ref lockTaken);
        if (!lockTaken)
        {
          throw new ApplicationException("Unable to lock EmailDestinations instance.");
        }

        var localEmail = this.accountProvider.EmailDestinations.FirstOrDefault(e => e.ID == email.ID);

        if (localEmail != null)
        {
          localEmail.CopyPropertiesFrom(email);
        }
        else
        {
          this.accountProvider.EmailDestinations.Add(email);
        }
      }
      catch (WebServiceException exception)
      {
        this.logger.Error((formatter) => formatter("Fail to retrieve email '{0}' from server", emailID), exception);
      }
      catch (Exception exception)
      {
        this.logger.Error((formatter) => formatter("Failed to retrieve email '{0}'", emailID), exception);
      }
      finally
      {
        if (lockTaken) Monitor.Exit(this.accountProvider.EmailDestinations);
      }
    }

    /// <summary>
    /// Removes one e-mail destination by ID under a 10-second lock; an unknown id is ignored and
    /// nothing is announced.
    /// </summary>
    private void RemoveEmail(Int64 emailID)
    {
      var lockTaken = false;
      try
      {
        Monitor.TryEnter(this.accountProvider.EmailDestinations, 10000, ref lockTaken);
        if (!lockTaken)
        {
          throw new ApplicationException("Unable to lock EmailDestinations instance.");
        }

        var email = this.accountProvider.EmailDestinations.FirstOrDefault(e => e.ID == emailID);
        if (email != null)
        {
          this.accountProvider.EmailDestinations.Remove(email);
        }
      }
      catch (Exception exception)
      {
        this.logger.Error((formatter) => formatter("Failed to remove email '{0}'", emailID), exception);
      }
      finally
      {
        if (lockTaken) Monitor.Exit(this.accountProvider.EmailDestinations);
      }
    }

    /// <summary>
    /// Same upsert as RetrieveEmailFromServer, for IM addresses under their own lock.
    /// </summary>
    private void RetrieveImAddressFromServer(Int64 imAddressID)
    {
      var lockTaken = false;
      try
      {
        var imAddress = this.webServicesService.GetIMAddress(imAddressID);

        Monitor.TryEnter(this.accountProvider.IMAddressDestinations, 10000, ref lockTaken);
        if (!lockTaken)
        {
          throw new ApplicationException("Unable to lock IMAddressDestinations instance.");
        }

        var localIM = this.accountProvider.IMAddressDestinations.FirstOrDefault(im => im.ID == imAddress.ID);

        if (localIM != null)
        {
          localIM.CopyPropertiesFrom(imAddress);
        }
        else
        {
          this.accountProvider.IMAddressDestinations.Add(imAddress);
        }
      }
      catch (WebServiceException exception)
      {
        this.logger.Error((formatter) => formatter("Fail to retrieve IM address '{0}' from server", imAddressID), exception);
      }
      catch (Exception exception)
      {
        this.logger.Error((formatter) => formatter("Failed to retrieve IM address '{0}'", imAddressID), exception);
      }
      finally
      {
        if (lockTaken) Monitor.Exit(this.accountProvider.IMAddressDestinations);
      }
    }

    /// <summary>
    /// Same as RemoveEmail, for IM addresses: an unknown id is ignored.
    /// </summary>
    private void RemoveImAddress(Int64 imAddressID)
    {
      var lockTaken = false;
      try
      {
        Monitor.TryEnter(this.accountProvider.IMAddressDestinations, 10000, ref lockTaken);
        if (!lockTaken)
        {
          throw new ApplicationException("Unable to lock IMAddressDestinations instance.");
        }

        var imDestination = this.accountProvider.IMAddressDestinations.FirstOrDefault(im => im.ID == imAddressID);
        if (imDestination != null)
        {
          this.accountProvider.IMAddressDestinations.Remove(imDestination);
        }
      }
      catch (Exception exception)
      {
        this.logger.Error((formatter) => formatter("Failed to remove IM address '{0}'", imAddressID), exception);
      }
      finally
      {
        if (lockTaken) Monitor.Exit(this.accountProvider.IMAddressDestinations);
      }
    }

    /// <summary>
    /// Chooses an active device only when none is set, and only after the first destination
    /// reconciliation.
    /// </summary>
    private void UpdateActiveDestination()
    {
      if ((this.accountProvider == null) || (this.accountProvider.CurrentStatus == null) || !this.isDestinationListInitialized)
      {
        return;
      }

      // With no call source in the status, the first generic phone wins, then the first company
      // phone, then the first SIP destination; if none exists, ActiveDevice stays null.
      if ((this.accountProvider.CurrentStatus.CallSourceId == 0) && (this.accountProvider.ActiveDevice == null))
      {
        var destination = this.accountProvider.Destinations.FirstOrDefault(d => d.DestType == DestinationType.DestTypeGenericPhone);
        if (destination != null)
        {
          this.accountProvider.ActiveDevice = destination;
          return;
        }

        destination = this.accountProvider.Destinations.FirstOrDefault(d => d.DestType == DestinationType.DestTypeCompanyPhone);
        if (destination != null)
        {
          this.accountProvider.ActiveDevice = destination;
          return;
        }

        destination = this.accountProvider.Destinations.FirstOrDefault(d => d.DestType == DestinationType.DestTypeSip);
        if (destination != null)
        {
          this.accountProvider.ActiveDevice = destination;
          return;
        }
      }
      else if ((this.accountProvider.CurrentStatus.CallSourceId != 0) && (this.accountProvider.ActiveDevice == null))
      {
        // With a call source, the destination with that Id becomes active; if it is not in the
        // list yet, the next list or status change tries again.
        var destination = this.accountProvider.Destinations.FirstOrDefault(d => d.Id == this.accountProvider.CurrentStatus.CallSourceId);
        if (destination != null)
        {
          this.accountProvider.ActiveDevice = destination;
        }
      }
    }

    #endregion
  }
}
