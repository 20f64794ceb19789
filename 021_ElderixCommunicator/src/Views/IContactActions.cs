/*
 * Contract for the actions available on contacts. It exposes ICommand properties for binding and
 * Can* checks that pair with the action of the same stem. The actions cover calling, video
 * calling, voice mail, chat, email, login notification, group membership and opening history or
 * information views. Number dialing can translate the number first, and the chat and login-notify
 * members take lists, so a single call covers a whole selection.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Elderix.Communicator.Models;
using Elderix.Communicator.Services;

namespace Elderix.Communicator.Views
{
    public interface IContactActions
    {
        ICommand AddContactCommand { get; }
        ICommand CallContactCommand { get; }
        ICommand CallNumberCommand { get; }
        ICommand CallPhoneCommand { get; }
        ICommand CallPhoneWithInfoCommand { get; }
        ICommand CallVoiceMailCommand { get; }
        ICommand ChatCommand { get; }
        ICommand DisableLoginNotifyCommand { get; }
        ICommand EmailEmailCommand { get; }
        ICommand EnableLoginNotifyCommand { get; }
        ICommand MsnChatCommand { get; }
        ICommand NewGroupCommand { get; }
        ICommand NoOpCommand { get; }
        ICommand OcsChatCommand { get; }
        ICommand PerformDefaultActionCommand { get; }
        ICommand ShowCallHistoryCommand { get; }
        ICommand ShowCallPartyContextCommand { get; }
        ICommand ShowChatHistoryCommand { get; }
        ICommand ShowContactInformationCommand { get; }
        ICommand ShowKnowledgeManagementCommand { get; }
        ICommand ToggleGroupMembershipCommand { get; }
        ICommand VideoCallContactCommand { get; }
        ICommand VideoCallPhoneCommand { get; }
        ICommand VideoCallPhoneWithInfoCommand { get; }
        bool IsDefaultProfile { get; }
        void AddContact(string number);
        bool CanAddContact(string number);
        bool Call(IContact contact, IPhone phone, bool callWithInfo);
        bool Call(string number);
        /// <summary>
        /// translationRequired defaults to true, so Call(number, out call) translates unless a
        /// caller passes false; as an out parameter, call must be assigned on every normal return.
        /// </summary>
        bool Call(string number, out IDeviceCall call, bool translationRequired = true);
        /// <summary>
        /// Unlike the overload above, this names the source Destination and has no translation
        /// flag.
        /// </summary>
        bool Call(string number, Destination sourcePhone, out IDeviceCall call);
        bool CallVoiceMail(IContact contact);
        bool CanCall(IContact contact);
        bool CanCall(IContact contact, IPhone phone);
        bool CanCall(string number);
        bool CanCallVoiceMail(IContact contact);
        /// <summary>
        /// This check and the next three take an IList of contacts, so one call can cover a
        /// multi-selection, such as a list of three contacts checked at once.
        /// </summary>
        bool CanChat(IList<IContact> contacts);
        bool CanChatBasedOnIMState(IList<IContact> contacts);
        bool CanDisableLoginNotify(IList<IContact> contacts);
        bool CanEnableLoginNotify(IList<IContact> contacts);
        bool CanEmail(IContact contact);
        bool CanMsnChat(IContact contact);
        bool CanNewGroup(IContact contact);
        bool CanOcsChat(IContact contact);
        bool CanShowContactInformation(IContact contact);
        bool CanShowCallHistory(IContact contact);
        bool CanShowCallPartyContext(IResolvedContactItem item);
        bool CanShowChatHistory(IContact contact);
        bool CanShowKnowledgeManagement(IContact contact);
        bool CanToggleGroupMembership(IContact contact, IContactGroup group);
        bool CanVideoCall(IContact contact);
        void Chat(IList<IContact> contacts);
        bool ChatBasedOnIMState(IList<IContact> contacts);
        void DisableLoginNotify(IList<IContact> contacts);
        void Email(IContact contact);
        void Email(IEmail email);
        void Email(IList<IContact> contacts);
        void EnableLoginNotify(IList<IContact> contacts);
        void MsnChat(IContact contact);
        void NewGroup(IContact contact);
        void OcsChat(IContact contact);
        void ShowCallHistory(IContact contact);
        void ShowCallPartyContext(IResolvedContactItem item);
        void ShowChatHistory(IContact contact);
        void ShowContactInformation(IContact contact, IContactGroup group);
        void ShowKnowledgeManagement(IContact contact);
        void ToggleGroupMembership(IContact contact, IContactGroup group);
        bool TranslateAndDialNumber(string number);
        bool VideoCall(IContact contact, IPhone phone, bool callWithInfo);
        /// <summary>
        /// Returns nothing directly; its result is the IDialHandler out parameter, which every
        /// normal return must assign.
        /// </summary>
        void GetTranslatedNumber(string dialNumber, out IDialHandler newDialhandler);
    }
}
