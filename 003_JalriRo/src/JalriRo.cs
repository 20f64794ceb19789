/*
 * Declares the navigator server's COM surface for .NET callers: the dispatch source interfaces the
 * server calls to report events, a delegate matching each source method, .NET event interfaces,
 * dual interfaces for the navigator, its telephony object and its keys, and the creatable class
 * JalriRoClass. A client creates JalriRoClass, calls MakeConnection, then reads Telephony, whose
 * NavigatorTelephony type joins the telephony calls with their events. Attaching a handler to
 * either event interface goes through the event provider that ComEventInterface names, which holds
 * the sink helpers and the server's connection point. Disposing a provider unadvises each helper's
 * cookie and releases the connection point while it holds the lock on the provider.
 */
namespace JalriRo
{
    using System;
    using System.Runtime.InteropServices;

    // The navigator server's type library, as far as the parts use it: the two source interfaces
    // with their delegates and .NET event interfaces, the navigator, its telephony object, the
    // button collection and a button, and the navigator COM class. The IIDs of the two source
    // interfaces come from the event providers. The other GUIDs and all dispatch ids are not in
    // the code; they are given here and must be replaced by the registered type library's values
    // before the real server is used.

    /// <summary>
    /// Navigator source interface (IID from IElderixNavigatorEvents_EventProvider). DispIds 1 and
    /// 2 are given here.
    /// </summary>
    [ComImport, Guid("53A5E1A1-2D1E-4553-9A74-83AB230BF4DF"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface IElderixNavigatorEvents
    {
        /// <summary>
        /// The server reaches these methods through IDispatch by DispId, so the number decides
        /// which handler runs and the order of members here does not.
        /// </summary>
        [DispId(1), PreserveSig]
        void Error([In] int a);
        /// <summary>
        /// BankSwitched takes one int like Error, and its delegate below must keep that single int
        /// so the sink can pass the argument on unchanged.
        /// </summary>
        [DispId(2), PreserveSig]
        void BankSwitched([In] int a);
    }

    /// <summary>
    /// Each delegate repeats its source method's parameter list, because the sink helper calls the
    /// delegate with exactly the arguments the server sent.
    /// </summary>
    [ComVisible(false)]
    public delegate void IElderixNavigatorEvents_ErrorEventHandler([In] int a);
    /// <summary>
    /// ComVisible(false) leaves the delegate out of anything exported to COM; only .NET subscribers
    /// use it.
    /// </summary>
    [ComVisible(false)]
    public delegate void IElderixNavigatorEvents_BankSwitchedEventHandler([In] int a);

    /// <summary>
    /// ComEventInterface ties this .NET interface to its source interface and to the provider
    /// class, which the runtime creates when a handler is first attached to a COM object that
    /// implements it.
    /// </summary>
    [ComEventInterface(typeof(IElderixNavigatorEvents), typeof(IElderixNavigatorEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IElderixNavigatorEvents_Event
    {
        /// <summary>
        /// A handler added here is routed through IElderixNavigatorEvents_EventProvider, whose
        /// cleanup appears further down.
        /// </summary>
        event IElderixNavigatorEvents_ErrorEventHandler Error;
        event IElderixNavigatorEvents_BankSwitchedEventHandler BankSwitched;
    }

    /// <summary>
    /// Telephony source interface (IID from _INavigatorTelephonyEvents_EventProvider). The
    /// methods keep the sink helper's order; DispIds 1 to 23 follow that order and are given here.
    /// </summary>
    [ComImport, Guid("88D49F9F-2159-4DEC-A5D8-9650959C6EB9"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch), TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _INavigatorTelephonyEvents
    {
        /// <summary>
        /// Every string argument in this interface is marshalled as a BSTR, so the server's text
        /// arrives as a .NET string.
        /// </summary>
        [DispId(1), PreserveSig]
        void CSTAReceived([In, MarshalAs(UnmanagedType.BStr)] string a);
        [DispId(2), PreserveSig]
        void CSTAErrorCode([In, MarshalAs(UnmanagedType.BStr)] string a);
        [DispId(3), PreserveSig]
        void Conferenced([In, MarshalAs(UnmanagedType.BStr)] string a);
        [DispId(4), PreserveSig]
        void ConnectionCleared([In, MarshalAs(UnmanagedType.BStr)] string a);
        /// <summary>
        /// Delivered is the only event with two string arguments; its delegate and the provider's
        /// mapping must keep both strings in this order.
        /// </summary>
        [DispId(5), PreserveSig]
        void Delivered([In, MarshalAs(UnmanagedType.BStr)] string a, [In, MarshalAs(UnmanagedType.BStr)] string b);
        [DispId(6), PreserveSig]
        void Established([In, MarshalAs(UnmanagedType.BStr)] string a);
        [DispId(7), PreserveSig]
        void Failed([In, MarshalAs(UnmanagedType.BStr)] string a);
        [DispId(8), PreserveSig]
        void Held([In, MarshalAs(UnmanagedType.BStr)] string a);
        [DispId(9), PreserveSig]
        void NetworkReached([In, MarshalAs(UnmanagedType.BStr)] string a);
        [DispId(10), PreserveSig]
        void Originated([In, MarshalAs(UnmanagedType.BStr)] string a);
        [DispId(11), PreserveSig]
        void Retrieved([In, MarshalAs(UnmanagedType.BStr)] string a);
        [DispId(12), PreserveSig]
        void ServiceInitiated([In, MarshalAs(UnmanagedType.BStr)] string a);
        [DispId(13), PreserveSig]
        void Transferred([In, MarshalAs(UnmanagedType.BStr)] string a);
        [DispId(14), PreserveSig]
        void ButtonInformation([In, MarshalAs(UnmanagedType.BStr)] string a);
        [DispId(15), PreserveSig]
        void ButtonPress([In, MarshalAs(UnmanagedType.BStr)] string a);
        /// <summary>
        /// LampMode is the only event with numeric arguments, two 16-bit shorts, matched exactly by
        /// its delegate.
        /// </summary>
        [DispId(16), PreserveSig]
        void LampMode([In] short a, [In] short b);
        [DispId(17), PreserveSig]
        void MessageWaiting([In, MarshalAs(UnmanagedType.BStr)] string a);
        [DispId(18), PreserveSig]
        void DoNotDisturb([In, MarshalAs(UnmanagedType.BStr)] string a);
        [DispId(19), PreserveSig]
        void Forwarding([In, MarshalAs(UnmanagedType.BStr)] string a);
        /// <summary>
        /// BackInService, OutOfService and DNChanged carry no arguments, so their delegates take
        /// none.
        /// </summary>
        [DispId(20), PreserveSig]
        void BackInService();
        [DispId(21), PreserveSig]
        void OutOfService();
        [DispId(22), PreserveSig]
        void DNChanged();
        /// <summary>
        /// CSTASent ends the sequence at 23; since the DispIds follow the sink helper's order,
        /// inserting a method earlier would shift every later number and send server calls to the
        /// wrong handler.
        /// </summary>
        [DispId(23), PreserveSig]
        void CSTASent([In, MarshalAs(UnmanagedType.BStr)] string a);
    }

    /// <summary>
    /// One delegate per source method, in the same order and with the same parameters; the
    /// provider's add_ and remove_ methods take these types.
    /// </summary>
    [ComVisible(false)]
    public delegate void _INavigatorTelephonyEvents_CSTAReceivedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string a);
    [ComVisible(false)]
    public delegate void _INavigatorTelephonyEvents_CSTAErrorCodeEventHandler([In, MarshalAs(UnmanagedType.BStr)] string a);
    [ComVisible(false)]
    public delegate void _INavigatorTelephonyEvents_ConferencedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string a);
    [ComVisible(false)]
    public delegate void _INavigatorTelephonyEvents_ConnectionClearedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string a);
    /// <summary>
    /// Two string parameters, matching the Delivered source method.
    /// </summary>
    [ComVisible(false)]
    public delegate void _INavigatorTelephonyEvents_DeliveredEventHandler([In, MarshalAs(UnmanagedType.BStr)] string a, [In, MarshalAs(UnmanagedType.BStr)] string b);
    [ComVisible(false)]
    public delegate void _INavigatorTelephonyEvents_EstablishedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string a);
    [ComVisible(false)]
    public delegate void _INavigatorTelephonyEvents_FailedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string a);
    [ComVisible(false)]
    public delegate void _INavigatorTelephonyEvents_HeldEventHandler([In, MarshalAs(UnmanagedType.BStr)] string a);
    [ComVisible(false)]
    public delegate void _INavigatorTelephonyEvents_NetworkReachedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string a);
    [ComVisible(false)]
    public delegate void _INavigatorTelephonyEvents_OriginatedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string a);
    [ComVisible(false)]
    public delegate void _INavigatorTelephonyEvents_RetrievedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string a);
    [ComVisible(false)]
    public delegate void _INavigatorTelephonyEvents_ServiceInitiatedEventHandler([In, MarshalAs(UnmanagedType.BStr)] string a);
    [ComVisible(false)]
    public delegate void _INavigatorTelephonyEvents_TransferredEventHandler([In, MarshalAs(UnmanagedType.BStr)] string a);
    [ComVisible(false)]
    public delegate void _INavigatorTelephonyEvents_ButtonInformationEventHandler([In, MarshalAs(UnmanagedType.BStr)] string a);
    [ComVisible(false)]
    public delegate void _INavigatorTelephonyEvents_ButtonPressEventHandler([In, MarshalAs(UnmanagedType.BStr)] string a);
    /// <summary>
    /// Two short parameters, matching the LampMode source method.
    /// </summary>
    [ComVisible(false)]
    public delegate void _INavigatorTelephonyEvents_LampModeEventHandler([In] short a, [In] short b);
    [ComVisible(false)]
    public delegate void _INavigatorTelephonyEvents_MessageWaitingEventHandler([In, MarshalAs(UnmanagedType.BStr)] string a);
    [ComVisible(false)]
    public delegate void _INavigatorTelephonyEvents_DoNotDisturbEventHandler([In, MarshalAs(UnmanagedType.BStr)] string a);
    [ComVisible(false)]
    public delegate void _INavigatorTelephonyEvents_ForwardingEventHandler([In, MarshalAs(UnmanagedType.BStr)] string a);
    /// <summary>
    /// No parameters, as BackInService has none.
    /// </summary>
    [ComVisible(false)]
    public delegate void _INavigatorTelephonyEvents_BackInServiceEventHandler();
    [ComVisible(false)]
    public delegate void _INavigatorTelephonyEvents_OutOfServiceEventHandler();
    [ComVisible(false)]
    public delegate void _INavigatorTelephonyEvents_DNChangedEventHandler();
    [ComVisible(false)]
    public delegate void _INavigatorTelephonyEvents_CSTASentEventHandler([In, MarshalAs(UnmanagedType.BStr)] string a);

    /// <summary>
    /// Same linkage as for the navigator events: this interface is paired with
    /// _INavigatorTelephonyEvents, and _INavigatorTelephonyEvents_EventProvider implements it
    /// through the explicit event members below.
    /// </summary>
    [ComEventInterface(typeof(_INavigatorTelephonyEvents), typeof(_INavigatorTelephonyEvents_EventProvider))]
    [ComVisible(false), TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface _INavigatorTelephonyEvents_Event
    {
        /// <summary>
        /// The 23 events match the 23 source methods one to one, by name and by delegate.
        /// </summary>
        event _INavigatorTelephonyEvents_CSTAReceivedEventHandler CSTAReceived;
        event _INavigatorTelephonyEvents_CSTAErrorCodeEventHandler CSTAErrorCode;
        event _INavigatorTelephonyEvents_ConferencedEventHandler Conferenced;
        event _INavigatorTelephonyEvents_ConnectionClearedEventHandler ConnectionCleared;
        event _INavigatorTelephonyEvents_DeliveredEventHandler Delivered;
        event _INavigatorTelephonyEvents_EstablishedEventHandler Established;
        event _INavigatorTelephonyEvents_FailedEventHandler Failed;
        event _INavigatorTelephonyEvents_HeldEventHandler Held;
        event _INavigatorTelephonyEvents_NetworkReachedEventHandler NetworkReached;
        event _INavigatorTelephonyEvents_OriginatedEventHandler Originated;
        event _INavigatorTelephonyEvents_RetrievedEventHandler Retrieved;
        event _INavigatorTelephonyEvents_ServiceInitiatedEventHandler ServiceInitiated;
        event _INavigatorTelephonyEvents_TransferredEventHandler Transferred;
        event _INavigatorTelephonyEvents_ButtonInformationEventHandler ButtonInformation;
        event _INavigatorTelephonyEvents_ButtonPressEventHandler ButtonPress;
        event _INavigatorTelephonyEvents_LampModeEventHandler LampMode;
        event _INavigatorTelephonyEvents_MessageWaitingEventHandler MessageWaiting;
        event _INavigatorTelephonyEvents_DoNotDisturbEventHandler DoNotDisturb;
        event _INavigatorTelephonyEvents_ForwardingEventHandler Forwarding;
        event _INavigatorTelephonyEvents_BackInServiceEventHandler BackInService;
        event _INavigatorTelephonyEvents_OutOfServiceEventHandler OutOfService;
        event _INavigatorTelephonyEvents_DNChangedEventHandler DNChanged;
        event _INavigatorTelephonyEvents_CSTASentEventHandler CSTASent;
    }

    /// <summary>
    /// One programmable key of the phone. SetButtonFunction returns nonzero on success.
    /// </summary>
    [ComImport, Guid("45CE3ACA-F963-45AA-B914-51A89761CF12"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface PhoneButton
    {
        /// <summary>
        /// Index comes back as a BSTR string, unlike the int that ButtonCollection's indexer takes.
        /// </summary>
        [DispId(1)]
        string Index { [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(2)]
        bool ReadOnly { [DispId(2)] get; }
        [DispId(3)]
        string Label { [DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(4)]
        string Function { [DispId(4)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(5)]
        string AssociatedNumber { [DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// The five properties above have only getters, so this method is the only member of the
        /// interface that changes a key.
        /// </summary>
        [DispId(6)]
        int SetButtonFunction([In] int mode, [In, MarshalAs(UnmanagedType.BStr)] string label, [In, MarshalAs(UnmanagedType.BStr)] string function,
            [In, MarshalAs(UnmanagedType.BStr)] string associatedLine, [In, MarshalAs(UnmanagedType.BStr)] string functionParameter);
    }

    /// <summary>
    /// The phone's keys, indexed from 0.
    /// </summary>
    [ComImport, Guid("4691DEF1-4818-449F-B619-D40517EB875A"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface ButtonCollection
    {
        /// <summary>
        /// Count bounds the indexer: with Count 12 the valid indexes are 0 to 11.
        /// </summary>
        [DispId(1)]
        int Count { [DispId(1)] get; }
        /// <summary>
        /// DispId 0 marks this as the default member, so buttons[i] in C# and a late-bound
        /// default-value call both reach the same getter.
        /// </summary>
        [DispId(0)]
        PhoneButton this[[In] int index] { [DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// The telephony object of a connected phone: its keys, identity and modes, and the CSTA
    /// channel. SendCSTA returns 1 when the phone accepts the request.
    /// </summary>
    [ComImport, Guid("4156AB05-75CD-459E-84AC-C68120984B4C"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface INavigatorTelephony
    {
        /// <summary>
        /// Each read of Buttons is a call to the server, which returns a ButtonCollection interface
        /// pointer.
        /// </summary>
        [DispId(1)]
        ButtonCollection Buttons { [DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        [DispId(2)]
        string ModelName { [DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(3)]
        string ModelNumber { [DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(4)]
        string FirmwareVersion { [DispId(4)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// PhoneMode, CommunicationsMode, CommunicationsStatus and SystemStatus are plain ints, and
        /// this declaration sets no range for them.
        /// </summary>
        [DispId(5)]
        int PhoneMode { [DispId(5)] get; }
        [DispId(6)]
        int CommunicationsMode { [DispId(6)] get; }
        [DispId(7)]
        int CommunicationsStatus { [DispId(7)] get; }
        [DispId(8)]
        int SystemStatus { [DispId(8)] get; }
        [DispId(9)]
        string PhoneMAC { [DispId(9)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// The request travels as one BSTR; the int result is to be compared with 1, not treated as
        /// a boolean.
        /// </summary>
        [DispId(10)]
        int SendCSTA([In, MarshalAs(UnmanagedType.BStr)] string csta);
    }

    /// <summary>
    /// The telephony object with its events (_INavigatorTelephonyEvents).
    /// </summary>
    [ComImport, Guid("4156AB05-75CD-459E-84AC-C68120984B4C")]
    public interface NavigatorTelephony : INavigatorTelephony, _INavigatorTelephonyEvents_Event
    {
    }

    /// <summary>
    /// The navigator: connects to a desk phone by IP address and password and gives its telephony
    /// object.
    /// </summary>
    [ComImport, Guid("788804AD-CA6C-45AA-8385-5A1FAD969984"), TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual)]
    public interface IElderixNavigator2
    {
        /// <summary>
        /// Success or failure comes back as a bool that callers must test; both arguments pass as
        /// BSTRs.
        /// </summary>
        [DispId(1)]
        bool MakeConnection([In, MarshalAs(UnmanagedType.BStr)] string ipAddress, [In, MarshalAs(UnmanagedType.BStr)] string password);
        [DispId(2)]
        void CloseConnection();
        /// <summary>
        /// Telephony is typed as NavigatorTelephony, which adds the telephony events, so handlers
        /// can be attached to the returned object directly, and the runtime then creates a
        /// _INavigatorTelephonyEvents_EventProvider for it.
        /// </summary>
        [DispId(3)]
        NavigatorTelephony Telephony { [DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }

    /// <summary>
    /// The navigator COM class; its CLSID is given here.
    /// </summary>
    [ComImport, Guid("AC01B00A-32F1-4F7C-89A1-894C091615A1"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [ComSourceInterfaces("JalriRo.IElderixNavigatorEvents\0\0")]
    public class JalriRoClass : IElderixNavigator2, IElderixNavigatorEvents_Event
    {
        /// <summary>
        /// These members are extern and have no body: the runtime forwards each call to the COM
        /// object, so each DispId here must equal the one on IElderixNavigator2.
        /// </summary>
        [DispId(1)]
        public virtual extern bool MakeConnection([In, MarshalAs(UnmanagedType.BStr)] string ipAddress, [In, MarshalAs(UnmanagedType.BStr)] string password);
        [DispId(2)]
        public virtual extern void CloseConnection();
        [DispId(3)]
        public virtual extern NavigatorTelephony Telephony { [DispId(3)] [return: MarshalAs(UnmanagedType.Interface)] get; }
        /// <summary>
        /// The events are extern as well; ComSourceInterfaces on the class names
        /// IElderixNavigatorEvents as its only source interface, and the double null ends that
        /// list.
        /// </summary>
        public virtual extern event IElderixNavigatorEvents_ErrorEventHandler Error;
        public virtual extern event IElderixNavigatorEvents_BankSwitchedEventHandler BankSwitched;
    }

    internal sealed partial class IElderixNavigatorEvents_EventProvider
    {
        /// <summary>
        /// The cleanup Dispose runs: unadvises every sink helper still attached and releases the
        /// connection point. Errors from a server that has already gone are ignored.
        /// </summary>
        private void Finalize()
        {
            // Locking on the provider serialises this cleanup with any other code that locks the
            // same object, so the sink list cannot change while it is walked.
            System.Threading.Monitor.Enter(this);
            // Enter comes before the try, so if it threw, the finally would not call Exit on a
            // lock that was never taken.
            try
            {
                // With no connection point there is nothing to unadvise or release, and the method
                // only takes the lock and lets it go.
                if (this.m_ConnectionPoint != null)
                {
                    // Each helper holds the cookie that Advise returned, and unadvising by that
                    // cookie detaches exactly that sink.
                    foreach (IElderixNavigatorEvents_SinkHelper helper in this.m_aEventSinkHelpers)
                    {
                        // If one Unadvise throws, the empty catch ends the loop, and neither the
                        // remaining helpers nor the connection point are handled.
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    // The release comes after all the unadvises because Unadvise needs the
                    // connection point alive.
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Exit sits in the finally, so the lock is released even when the catch swallows
                // an error.
                System.Threading.Monitor.Exit(this);
            }
        }
    }

    /// <summary>
    /// The provider subscribes through add_X/remove_X methods; the events of
    /// _INavigatorTelephonyEvents_Event map onto them.
    /// </summary>
    internal sealed partial class _INavigatorTelephonyEvents_EventProvider
    {
        /// <summary>
        /// Each explicit accessor passes the handler to the provider's add_ or remove_ method for
        /// the same event, so these events are reached only through
        /// _INavigatorTelephonyEvents_Event and not as members of the class.
        /// </summary>
        event _INavigatorTelephonyEvents_CSTAReceivedEventHandler _INavigatorTelephonyEvents_Event.CSTAReceived { add { add_CSTAReceived(value); } remove { remove_CSTAReceived(value); } }
        event _INavigatorTelephonyEvents_CSTAErrorCodeEventHandler _INavigatorTelephonyEvents_Event.CSTAErrorCode { add { add_CSTAErrorCode(value); } remove { remove_CSTAErrorCode(value); } }
        event _INavigatorTelephonyEvents_ConferencedEventHandler _INavigatorTelephonyEvents_Event.Conferenced { add { add_Conferenced(value); } remove { remove_Conferenced(value); } }
        event _INavigatorTelephonyEvents_ConnectionClearedEventHandler _INavigatorTelephonyEvents_Event.ConnectionCleared { add { add_ConnectionCleared(value); } remove { remove_ConnectionCleared(value); } }
        /// <summary>
        /// Delivered's mapping carries the two-string delegate.
        /// </summary>
        event _INavigatorTelephonyEvents_DeliveredEventHandler _INavigatorTelephonyEvents_Event.Delivered { add { add_Delivered(value); } remove { remove_Delivered(value); } }
        event _INavigatorTelephonyEvents_EstablishedEventHandler _INavigatorTelephonyEvents_Event.Established { add { add_Established(value); } remove { remove_Established(value); } }
        event _INavigatorTelephonyEvents_FailedEventHandler _INavigatorTelephonyEvents_Event.Failed { add { add_Failed(value); } remove { remove_Failed(value); } }
        event _INavigatorTelephonyEvents_HeldEventHandler _INavigatorTelephonyEvents_Event.Held { add { add_Held(value); } remove { remove_Held(value); } }
        event _INavigatorTelephonyEvents_NetworkReachedEventHandler _INavigatorTelephonyEvents_Event.NetworkReached { add { add_NetworkReached(value); } remove { remove_NetworkReached(value); } }
        event _INavigatorTelephonyEvents_OriginatedEventHandler _INavigatorTelephonyEvents_Event.Originated { add { add_Originated(value); } remove { remove_Originated(value); } }
        event _INavigatorTelephonyEvents_RetrievedEventHandler _INavigatorTelephonyEvents_Event.Retrieved { add { add_Retrieved(value); } remove { remove_Retrieved(value); } }
        event _INavigatorTelephonyEvents_ServiceInitiatedEventHandler _INavigatorTelephonyEvents_Event.ServiceInitiated { add { add_ServiceInitiated(value); } remove { remove_ServiceInitiated(value); } }
        event _INavigatorTelephonyEvents_TransferredEventHandler _INavigatorTelephonyEvents_Event.Transferred { add { add_Transferred(value); } remove { remove_Transferred(value); } }
        event _INavigatorTelephonyEvents_ButtonInformationEventHandler _INavigatorTelephonyEvents_Event.ButtonInformation { add { add_ButtonInformation(value); } remove { remove_ButtonInformation(value); } }
        event _INavigatorTelephonyEvents_ButtonPressEventHandler _INavigatorTelephonyEvents_Event.ButtonPress { add { add_ButtonPress(value); } remove { remove_ButtonPress(value); } }
        /// <summary>
        /// LampMode's mapping carries the two-short delegate.
        /// </summary>
        event _INavigatorTelephonyEvents_LampModeEventHandler _INavigatorTelephonyEvents_Event.LampMode { add { add_LampMode(value); } remove { remove_LampMode(value); } }
        event _INavigatorTelephonyEvents_MessageWaitingEventHandler _INavigatorTelephonyEvents_Event.MessageWaiting { add { add_MessageWaiting(value); } remove { remove_MessageWaiting(value); } }
        event _INavigatorTelephonyEvents_DoNotDisturbEventHandler _INavigatorTelephonyEvents_Event.DoNotDisturb { add { add_DoNotDisturb(value); } remove { remove_DoNotDisturb(value); } }
        event _INavigatorTelephonyEvents_ForwardingEventHandler _INavigatorTelephonyEvents_Event.Forwarding { add { add_Forwarding(value); } remove { remove_Forwarding(value); } }
        event _INavigatorTelephonyEvents_BackInServiceEventHandler _INavigatorTelephonyEvents_Event.BackInService { add { add_BackInService(value); } remove { remove_BackInService(value); } }
        event _INavigatorTelephonyEvents_OutOfServiceEventHandler _INavigatorTelephonyEvents_Event.OutOfService { add { add_OutOfService(value); } remove { remove_OutOfService(value); } }
        event _INavigatorTelephonyEvents_DNChangedEventHandler _INavigatorTelephonyEvents_Event.DNChanged { add { add_DNChanged(value); } remove { remove_DNChanged(value); } }
        /// <summary>
        /// The last of the 23 mappings, one for each event of the interface.
        /// </summary>
        event _INavigatorTelephonyEvents_CSTASentEventHandler _INavigatorTelephonyEvents_Event.CSTASent { add { add_CSTASent(value); } remove { remove_CSTASent(value); } }

        /// <summary>
        /// The finalizer runs Dispose(false), so sinks that a subscriber never removed are still
        /// unadvised when the provider is collected.
        /// </summary>
        ~_INavigatorTelephonyEvents_EventProvider()
        {
            // The flag marks a call from the finalizer, though the method body does the same work
            // for either value.
            Dispose(false);
        }

        /// <summary>
        /// Unadvises every sink helper still attached and releases the connection point, from
        /// Dispose and from the finalizer alike. Errors from a server that has already gone are
        /// ignored.
        /// </summary>
        private void Dispose(bool disposing)
        {
            // Same lock as in the navigator provider's Finalize, keeping the sink list fixed
            // during the loop.
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint != null)
                {
                    // Each helper is unadvised by its own cookie, in list order.
                    foreach (_INavigatorTelephonyEvents_SinkHelper helper in m_aEventSinkHelpers)
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    // The release follows the loop, because Unadvise still needs the connection
                    // point.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    // Clearing both fields after the release means a second call, such as Dispose
                    // followed later by the finalizer, finds no connection point and does nothing.
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Exit in the finally releases the lock on every path, including a swallowed
                // error.
                System.Threading.Monitor.Exit(this);
            }
        }
    }
}
