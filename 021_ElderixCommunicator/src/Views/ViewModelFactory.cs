/*
 * Builds view models by reflection. Each Create… method wraps its arguments in named
 * ConstructorArgument objects and calls CreateViewModel, which hands the type to Create. Create
 * picks the constructor and calls Resolve for each parameter in declaration order. All these calls
 * share one list of arguments not yet used. Value types and strings fall back on defaults,
 * services come from SimpleIoc.Default, and unregistered concrete classes are built by recursing
 * into Create with no arguments.
 */
namespace Elderix.Communicator.Views
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using GalaSoft.MvvmLight.Ioc;
    using Elderix.Communicator.Models;
    using Elderix.Communicator.Views.ViewModels;
    using Ninject.Parameters;
    using SyriFen.Telephony;

    /// <summary>
    /// Creates view models through the container: the public constructor with the most parameters
    /// is called; each argument is the given parameter of that name, else a given value of that
    /// type, else the service the container holds for an interface (or a registered class), else a
    /// new instance of an unregistered class built the same way (a search view model per view).
    /// </summary>
    public class ViewModelFactory : IViewModelFactory
    {
        /// <summary>
        /// SimpleIoc's parameterless generic IsRegistered&lt;T&gt;(), fetched once so Resolve can
        /// call it through MakeGenericMethod for a type known only at run time.
        /// </summary>
        private static readonly MethodInfo IsRegisteredMethod = typeof(SimpleIoc).GetMethod("IsRegistered", Type.EmptyTypes);

        public ACDViewModel CreateACDViewModel(bool isTearOffWindow)
        {
            // The flag reaches a parameter named isTearOffWindow. Failing a name match, it goes to
            // the first unfilled parameter whose type accepts a boxed bool.
            return this.CreateViewModel<ACDViewModel>(Arg("isTearOffWindow", isTearOffWindow));
        }

        public ActiveCallsViewModel CreateActiveCallsViewModel(bool isTearOffWindow)
        {
            return this.CreateViewModel<ActiveCallsViewModel>(Arg("isTearOffWindow", isTearOffWindow));
        }

        public CallDetailsViewModel CreateCallDetailsViewModel(IDeviceCall call)
        {
            return this.CreateViewModel<CallDetailsViewModel>(Arg("call", call));
        }

        public CallHistoryViewModel CreateCallHistoryViewModel(bool isTearOffWindow)
        {
            return this.CreateViewModel<CallHistoryViewModel>(Arg("isTearOffWindow", isTearOffWindow));
        }

        public CallNotificationViewModel CreateCallNotificationViewModel(IDeviceCall call, IContact contact)
        {
            // A constructor with parameters named call and contact receives these by name; its
            // other parameters are resolved as usual.
            return this.CreateViewModel<CallNotificationViewModel>(Arg("call", call), Arg("contact", contact));
        }

        public ChatNotificationViewModel CreateChatNotificationViewModel(IChatRoom chatRoom)
        {
            return this.CreateViewModel<ChatNotificationViewModel>(Arg("chatRoom", chatRoom));
        }

        public ChatWindowViewModel CreateChatWindowViewModel(IChatRoom chatRoom)
        {
            return this.CreateViewModel<ChatWindowViewModel>(Arg("chatRoom", chatRoom));
        }

        public ConfigurationViewModel CreateConfigurationViewModel()
        {
            return this.CreateViewModel<ConfigurationViewModel>();
        }

        public ContactIndexConfigViewModel CreateContactIndexConfigViewModel()
        {
            return this.CreateViewModel<ContactIndexConfigViewModel>();
        }

        public ContactsViewViewModel CreateContactsViewViewModel(bool isTearOffWindow)
        {
            return this.CreateViewModel<ContactsViewViewModel>(Arg("isTearOffWindow", isTearOffWindow));
        }

        public ContactViewModel CreateContactViewModel(IContactGroupMemberViewModel parent, IContact contact)
        {
            return this.CreateViewModel<ContactViewModel>(Arg("parent", parent), Arg("contact", contact));
        }

        public DestinationActiveCallsViewModel CreateDestinationActiveCallsViewModel(Destination destination)
        {
            return this.CreateViewModel<DestinationActiveCallsViewModel>(Arg("destination", destination));
        }

        public DestinationSipSoftPhoneActiveCallsViewModel CreateSipSoftPhoneDestinationActiveCallsViewModel(Destination destination)
        {
            return this.CreateViewModel<DestinationSipSoftPhoneActiveCallsViewModel>(Arg("destination", destination));
        }

        public DestinationMinetSoftPhoneActiveCallsViewModel CreateMinetSoftPhoneDestinationActiveCallsViewModel(Destination destination)
        {
            return this.CreateViewModel<DestinationMinetSoftPhoneActiveCallsViewModel>(Arg("destination", destination));
        }

        public DynamicStatusViewModel CreateDynamicStatusViewModel()
        {
            return this.CreateViewModel<DynamicStatusViewModel>();
        }

        public EnterPasswordViewModel CreateEnterPasswordViewModel()
        {
            return this.CreateViewModel<EnterPasswordViewModel>();
        }

        public InviteChatParticipantsViewModel CreateInviteChatParticipantsViewModel(IEnumerable<IContact> excludedContacts, IChatRoom chatRoom)
        {
            // The sequence is copied into a list before any constructor sees it; a null stays
            // null, and a null value can only match by name.
            return this.CreateViewModel<InviteChatParticipantsViewModel>(Arg("excludedContacts", excludedContacts == null ? null : excludedContacts.ToList()), Arg("chatRoom", chatRoom));
        }

        public LaunchPadViewModel CreateLaunchPadViewModel(bool isTearOffWindow)
        {
            return this.CreateViewModel<LaunchPadViewModel>(Arg("isTearOffWindow", isTearOffWindow));
        }

        public LoginNotificationViewModel CreateLoginNotificationViewModel(IContact contact, bool hasLoggedIn)
        {
            return this.CreateViewModel<LoginNotificationViewModel>(Arg("contact", contact), Arg("hasLoggedIn", hasLoggedIn));
        }

        public MessagesViewModel CreateMessagesViewModel(bool isTearOffWindow)
        {
            return this.CreateViewModel<MessagesViewModel>(Arg("isTearOffWindow", isTearOffWindow));
        }

        public ResetPasswordViewModel CreateResetPasswordViewModel()
        {
            return this.CreateViewModel<ResetPasswordViewModel>();
        }

        public SipSoftPhoneCredentialsViewModel CreateSipSoftPhoneCredentialsViewModel(SipSoftPhoneDestinationLine sipSoftPhoneDestinationLine)
        {
            return this.CreateViewModel<SipSoftPhoneCredentialsViewModel>(Arg("sipSoftPhoneDestinationLine", sipSoftPhoneDestinationLine));
        }

        public StartConferenceViewModel CreateStartConferenceViewModel(IEnumerable<IContact> initialParticipants, bool vidyoConference)
        {
            return this.CreateViewModel<StartConferenceViewModel>(Arg("initialParticipants", initialParticipants), Arg("vidyoConference", vidyoConference));
        }

        public UpgradeNotificationViewModel CreateUpgradeNotificationViewModel()
        {
            return this.CreateViewModel<UpgradeNotificationViewModel>();
        }

        public UpgradeVersionWindowViewModel CreateUpgradeVersionWindowViewModel(bool onStartup, string version, string fileUrl)
        {
            return this.CreateViewModel<UpgradeVersionWindowViewModel>(Arg("onStartup", onStartup), Arg("version", version), Arg("fileUrl", fileUrl));
        }

        public TDialogViewModel CreateViewModel<TDialogViewModel>(params IParameter[] parameters)
        {
            // Also the path every named Create… method takes; the object Create builds is cast to
            // the requested type.
            return (TDialogViewModel)Create(typeof(TDialogViewModel), parameters);
        }

        public DownloadVidyoWindowViewModel CreateDownloadVidyoWindowViewModel(bool onStartup, string version, string fileUrl, CollaborationActions collaborationActions)
        {
            return this.CreateViewModel<DownloadVidyoWindowViewModel>(Arg("onStartup", onStartup), Arg("version", version), Arg("fileUrl", fileUrl), Arg("collaborationActions", collaborationActions));
        }

        private static IParameter Arg(string name, object value)
        {
            // Wraps a name and value as a Ninject ConstructorArgument; this class reads only its
            // Name and Value.
            return new ConstructorArgument(name, value);
        }

        private static object Create(Type type, IParameter[] parameters)
        {
            // Only public constructors count; the one with the most parameters wins, e.g. one
            // taking (IContact, bool) beats one taking (IContact).
            var constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).FirstOrDefault();
            if (constructor == null)
            {
                // Thrown for any type without a public constructor, such as one whose constructors
                // are all private.
                throw new InvalidOperationException(type.FullName + " has no public constructor.");
            }

            // A copy, so each given argument is used at most once and the caller's array is left
            // alone.
            var unused = parameters.ToList();
            // Resolve may remove an argument from unused at each step. So an earlier parameter can
            // take an argument by type before a later parameter with that name asks for it.
            var arguments = constructor.GetParameters().Select(p => Resolve(p, unused)).ToArray();
            return constructor.Invoke(arguments);
        }

        private static object Resolve(ParameterInfo parameter, IList<IParameter> unused)
        {
            // Name first, then the first argument whose non-null value fits the parameter type.
            var given = unused.FirstOrDefault(a => a.Name == parameter.Name)
                ?? unused.FirstOrDefault(a => a.Value != null && parameter.ParameterType.IsInstanceOfType(a.Value));
            if (given != null)
            {
                // Removed so the same argument is not handed to a second parameter of a compatible
                // type.
                unused.Remove(given);
                return given.Value;
            }

            var type = parameter.ParameterType;
            if (type.IsValueType || type == typeof(string))
            {
                // Value types and strings never come from the container: a declared default wins,
                // else default(T) for value types (false, 0) and null for strings.
                return parameter.HasDefaultValue ? parameter.DefaultValue : (type.IsValueType ? Activator.CreateInstance(type) : null);
            }

            // Interfaces and abstract types always go to the container; a concrete class does only
            // if SimpleIoc reports it registered, checked through the cached generic method.
            if (type.IsInterface || type.IsAbstract || (bool)IsRegisteredMethod.MakeGenericMethod(type).Invoke(SimpleIoc.Default, null))
            {
                return SimpleIoc.Default.GetInstance(type);
            }

            // Values given to the outer call are not passed down, so each such parameter gets its
            // own new instance built with no arguments.
            return Create(type, new IParameter[0]);
        }
    }
}
