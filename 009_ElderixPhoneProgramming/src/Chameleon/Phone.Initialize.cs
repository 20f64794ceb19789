namespace Elderix.Phone.Programming.Chameleon
{
    using JalriRo;

    public partial class Phone
    {
        /// <summary>
        /// Creates the two thread pools, takes the telephony object from the navigator and hooks
        /// the navigator and telephony events to this phone's handlers. Each pool has one thread,
        /// so events are raised, and phone callbacks handled, in the order they arrive.
        /// </summary>
        private void Initialize(IElderixNavigator2 navigator, IElderixNavigatorEvents_Event navigatorEvent)
        {
            EventThreadPool = new SimpleThreadPool(1);
            EventThreadPool.SetThreadNames("PhoneEvents");
            InternalThreadPool = new SimpleThreadPool(1);
            InternalThreadPool.SetThreadNames("PhoneInternal");

            Navigator = navigator;
            NavigatorEvent = navigatorEvent;
            Telephony = navigator.Telephony;

            NavigatorEvent.Error += ChameleonError;

            Telephony.CSTAErrorCode += TelephonyCSTAErrorCode;
            Telephony.ButtonInformation += TelephonyButtonInformation;
            Telephony.OutOfService += TelephonyOutOfService;
            Telephony.BackInService += TelephonyBackInService;
            Telephony.ServiceInitiated += TelephonyServiceInitiated;
            Telephony.CSTAReceived += Telephony_CSTAReceived;
            Telephony.CSTASent += Telephony_CSTASent;
            Telephony.Conferenced += Telephony_Conferenced;
            Telephony.ConnectionCleared += Telephony_ConnectionCleared;
            Telephony.Delivered += Telephony_Delivered;
            Telephony.Established += Telephony_Established;
            Telephony.Failed += Telephony_Failed;
            Telephony.Held += Telephony_Held;
            Telephony.NetworkReached += Telephony_NetworkReached;
            Telephony.Originated += Telephony_Originated;
            Telephony.Retrieved += Telephony_Retrieved;
            Telephony.Transferred += Telephony_Transferred;
            Telephony.ButtonPress += Telephony_ButtonPress;
            Telephony.LampMode += Telephony_LampMode;
            Telephony.MessageWaiting += Telephony_MessageWaiting;
            Telephony.DoNotDisturb += Telephony_DoNotDisturb;
            Telephony.Forwarding += Telephony_Forwarding;
            Telephony.DNChanged += Telephony_DNChanged;
        }
    }
}
