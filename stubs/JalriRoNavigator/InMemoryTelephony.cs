// Stands in for the navigator COM server's telephony object (NavigatorTelephony with the
// _INavigatorTelephonyEvents source), its button collection (ButtonCollection) and its keys
// (PhoneButton). The phone's identity and keys are held in memory.
namespace JalriRo
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Threading;

    public class InMemoryTelephony : NavigatorTelephony, ButtonCollection
    {
        private static readonly Regex SetButtonIMState = new Regex(@"SetButtonIMState:Button(\w+)=(\d+);");
        private readonly List<InMemoryPhoneButton> buttons = new List<InMemoryPhoneButton>();

        public InMemoryTelephony(string modelName, string modelNumber, string phoneMac)
        {
            ModelName = modelName;
            ModelNumber = modelNumber;
            PhoneMAC = phoneMac;
            FirmwareVersion = string.Empty;
        }

        public string ModelName { get; private set; }
        public string ModelNumber { get; private set; }
        public string FirmwareVersion { get; private set; }
        public string PhoneMAC { get; private set; }
        public int PhoneMode { get; set; }
        public int CommunicationsMode { get; set; }
        public int CommunicationsStatus { get; set; }
        public int SystemStatus { get; set; }

        /// <summary>Adds a key to the phone; its index is its position, from "1".</summary>
        public InMemoryPhoneButton AddButton(string label, string function, string associatedNumber, bool readOnly)
        {
            var button = new InMemoryPhoneButton(this, (buttons.Count + 1).ToString(), label, function, associatedNumber, readOnly);
            buttons.Add(button);
            return button;
        }

        public ButtonCollection Buttons
        {
            get { return this; }
        }

        int ButtonCollection.Count
        {
            get { return buttons.Count; }
        }

        PhoneButton ButtonCollection.this[int index]
        {
            get { return buttons[index]; }
        }

        /// <summary>
        /// Handles SetButtonIMState requests: stores the state on the key and returns 1. An unknown
        /// key or any other request reports a CSTA error and returns 0.
        /// </summary>
        public int SendCSTA(string csta)
        {
            Match match = SetButtonIMState.Match(csta);
            if (!match.Success)
            {
                RaiseCSTAErrorCode("invalidFeature");
                return 0;
            }
            InMemoryPhoneButton button = buttons.FirstOrDefault(b => b.Index == match.Groups[1].Value);
            if (button == null)
            {
                RaiseCSTAErrorCode("invalidButtonIdentifier");
                return 0;
            }
            button.IMState = int.Parse(match.Groups[2].Value);
            CSTASent?.Invoke(csta);
            return 1;
        }

        internal void RaiseCSTAErrorCode(string code)
        {
            CSTAErrorCode?.Invoke("<CSTAErrorCode>" + code + "</CSTAErrorCode>");
        }

        internal void RaiseBackInService()
        {
            BackInService?.Invoke();
        }

        internal void RaiseButtonInformation(string index)
        {
            ButtonInformation?.Invoke(index);
        }

        public event _INavigatorTelephonyEvents_CSTAReceivedEventHandler CSTAReceived;
        public event _INavigatorTelephonyEvents_CSTAErrorCodeEventHandler CSTAErrorCode;
        public event _INavigatorTelephonyEvents_ConferencedEventHandler Conferenced;
        public event _INavigatorTelephonyEvents_ConnectionClearedEventHandler ConnectionCleared;
        public event _INavigatorTelephonyEvents_DeliveredEventHandler Delivered;
        public event _INavigatorTelephonyEvents_EstablishedEventHandler Established;
        public event _INavigatorTelephonyEvents_FailedEventHandler Failed;
        public event _INavigatorTelephonyEvents_HeldEventHandler Held;
        public event _INavigatorTelephonyEvents_NetworkReachedEventHandler NetworkReached;
        public event _INavigatorTelephonyEvents_OriginatedEventHandler Originated;
        public event _INavigatorTelephonyEvents_RetrievedEventHandler Retrieved;
        public event _INavigatorTelephonyEvents_ServiceInitiatedEventHandler ServiceInitiated;
        public event _INavigatorTelephonyEvents_TransferredEventHandler Transferred;
        public event _INavigatorTelephonyEvents_ButtonInformationEventHandler ButtonInformation;
        public event _INavigatorTelephonyEvents_ButtonPressEventHandler ButtonPress;
        public event _INavigatorTelephonyEvents_LampModeEventHandler LampMode;
        public event _INavigatorTelephonyEvents_MessageWaitingEventHandler MessageWaiting;
        public event _INavigatorTelephonyEvents_DoNotDisturbEventHandler DoNotDisturb;
        public event _INavigatorTelephonyEvents_ForwardingEventHandler Forwarding;
        public event _INavigatorTelephonyEvents_BackInServiceEventHandler BackInService;
        public event _INavigatorTelephonyEvents_OutOfServiceEventHandler OutOfService;
        public event _INavigatorTelephonyEvents_DNChangedEventHandler DNChanged;
        public event _INavigatorTelephonyEvents_CSTASentEventHandler CSTASent;
    }

    public class InMemoryPhoneButton : PhoneButton
    {
        private readonly InMemoryTelephony telephony;

        internal InMemoryPhoneButton(InMemoryTelephony telephony, string index, string label, string function, string associatedNumber, bool readOnly)
        {
            this.telephony = telephony;
            Index = index;
            values = new[] { label, function, associatedNumber };
            ReadOnly = readOnly;
        }

        // Label, function and number change together, in one swap.
        private volatile string[] values;

        public string Index { get; private set; }
        public bool ReadOnly { get; private set; }
        public string Label { get { return values[0]; } }
        public string Function { get { return values[1]; } }
        public string AssociatedNumber { get { return values[2]; } }
        public int IMState { get; internal set; }

        /// <summary>
        /// A read-only key reports buttonNotSupported and returns 0. Otherwise the request is
        /// accepted (1) and the phone asks for the key's information at once, while the new label,
        /// function and number (the function parameter) reach the key a moment later, as on the
        /// desk phone.
        /// </summary>
        public int SetButtonFunction(int mode, string label, string function, string associatedLine, string functionParameter)
        {
            if (ReadOnly)
            {
                telephony.RaiseCSTAErrorCode("buttonNotSupported");
                return 0;
            }
            telephony.RaiseButtonInformation(Index);
            ThreadPool.QueueUserWorkItem(o =>
            {
                Thread.Sleep(50);
                values = new[] { label, function, functionParameter };
            });
            return 1;
        }
    }
}
