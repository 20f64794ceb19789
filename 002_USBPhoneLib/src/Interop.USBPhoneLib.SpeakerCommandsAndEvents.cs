/*
 * Declares the managed view of a COM component for a USB phone speaker: a creatable class whose
 * methods query and set phone and speaker states, plus two dispatch event interfaces. One event
 * interface reports hook, key, line, speaker, error and unknown events; the other reports device
 * plug-in and plug-out by device ID string. Calls on the class pass through the runtime to the COM
 * object, and each delegate gives one event method a managed handler type with the same
 * parameters. No state is kept here; all of it lives in the COM object.
 */
namespace USBPhoneLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The GUID names the COM class the runtime creates when this type is constructed.
    /// ClassInterfaceType.None means no extra class interface is generated, so members are reached
    /// through the listed interfaces. The source-interface string is a null-separated list ended by
    /// a double null, naming the single event interface this object raises.
    /// </summary>
    [ComImport, Guid("8759C262-13EA-4517-A075-D21F270F73A1"), ClassInterface(ClassInterfaceType.None), ComSourceInterfaces("USBPhoneLib._IUSBPhoneEvents\0\0")]
    public class USBSpeakerCommandsClass : IUSBPhoneCommands, USBSpeakerCommands, _IUSBPhoneEvents_Event, IUSBSpeakerCommands
    {
        /// <summary>
        /// An extern with InternalCall has no managed body; the runtime forwards the call to the
        /// COM object, and the DispId fixes the dispatch number used for late-bound calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern bool IsStateSupported([In] PHONE_STATE enPhoneState);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern PHONE_STATE_ATTR GetState([In] PHONE_STATE enPhoneState);
        [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetState([In] PHONE_STATE enPhoneState, [In] PHONE_STATE_ATTR enPhoneStateAttr);
        /// <summary>
        /// The speaker value pair carries no DispId here; each SPEAKER_STATE maps to a single byte
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern byte GetValue([In] SPEAKER_STATE enSpeakerState);
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetValue([In] SPEAKER_STATE enSpeakerState, [In] byte byNewValue);
        /// <summary>
        /// Adding a handler to any of these events makes the runtime connect a sink to the COM
        /// object's _IUSBPhoneEvents source. Each event then maps to the interface method of the
        /// same name.
        /// </summary>
        public virtual extern event _IUSBPhoneEvents_OnPhoneHookEventHandler OnPhoneHook;
        public virtual extern event _IUSBPhoneEvents_OnPhoneDTMFEventHandler OnPhoneDTMF;
        public virtual extern event _IUSBPhoneEvents_OnPhoneFuncEventHandler OnPhoneFunc;
        public virtual extern event _IUSBPhoneEvents_OnUnknownEventEventHandler OnUnknownEvent;
        public virtual extern event _IUSBPhoneEvents_OnErrorEventHandler OnError;
        public virtual extern event _IUSBPhoneEvents_OnPhoneSpeakerEventHandler OnPhoneSpeaker;
        public virtual extern event _IUSBPhoneEvents_OnPhoneLineEventHandler OnPhoneLine;
    }

    /// <summary>
    /// This interface is dispatch-only, so the COM side calls it through IDispatch by DispId, and
    /// these numbers must match what the component sends.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDispatchable), Guid("84985C3D-1BFB-4B7F-AEB5-49DBAFC6974D"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IHIDServicesEvents
    {
        /// <summary>
        /// PreserveSig keeps the signature as declared rather than mapping a returned HRESULT to an
        /// exception. The BSTR device ID is marshalled into a managed string.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnPlugInDevice([In, MarshalAs(UnmanagedType.BStr)] string bstrDeviceID);
        [DispId(2), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnPlugOutDevice([In, MarshalAs(UnmanagedType.BStr)] string bstrDeviceID);
    }

    /// <summary>
    /// ComVisible(false) keeps these managed-only delegate types out of anything exposed to COM.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IHIDServicesEvents_OnPlugInDeviceEventHandler([In, MarshalAs(UnmanagedType.BStr)] string bstrDeviceID);
    [ComVisible(false)]
    public delegate void _IHIDServicesEvents_OnPlugOutDeviceEventHandler([In, MarshalAs(UnmanagedType.BStr)] string bstrDeviceID);

    [ComImport, Guid("CF329DA4-70E1-4977-A801-9E06677C94DB"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _IUSBPhoneEvents
    {
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(1)]
        void OnPhoneHook([In] PHONE_HOOK enHookEvent);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(2)]
        void OnPhoneDTMF([In] PHONE_DTMF enDtmfBtnEvent, [In] PHONE_BTN_STATE enBtnState);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(3)]
        void OnPhoneFunc([In] PHONE_FUNC enFuncEvent, [In] PHONE_BTN_STATE enBtnState);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(4)]
        void OnUnknownEvent([In] int nUnknownData);
        /// <summary>
        /// The error code arrives as a raw int and is passed on unchanged, alongside a PHONE_ERROR
        /// severity.
        /// </summary>
        [DispId(5), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnError([In] PHONE_ERROR enSeverity, [In] int hrErrorCode);
        [MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall), DispId(6)]
        void OnPhoneSpeaker([In] PHONE_SPKR enSpeakerEvent);
        [DispId(7), MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
        void OnPhoneLine([In] PHONE_LINE enPhoneLineEvent);
    }

    /// <summary>
    /// Each delegate's parameter list must match its _IUSBPhoneEvents method exactly, since
    /// handlers receive the arguments the COM object sends.
    /// </summary>
    [ComVisible(false)]
    public delegate void _IUSBPhoneEvents_OnErrorEventHandler([In] PHONE_ERROR enSeverity, [In] int hrErrorCode);
    [ComVisible(false)]
    public delegate void _IUSBPhoneEvents_OnPhoneDTMFEventHandler([In] PHONE_DTMF enDtmfBtnEvent, [In] PHONE_BTN_STATE enBtnState);
    [ComVisible(false)]
    public delegate void _IUSBPhoneEvents_OnPhoneFuncEventHandler([In] PHONE_FUNC enFuncEvent, [In] PHONE_BTN_STATE enBtnState);
    [ComVisible(false)]
    public delegate void _IUSBPhoneEvents_OnPhoneHookEventHandler([In] PHONE_HOOK enHookEvent);
    [ComVisible(false)]
    public delegate void _IUSBPhoneEvents_OnPhoneLineEventHandler([In] PHONE_LINE enPhoneLineEvent);
    [ComVisible(false)]
    public delegate void _IUSBPhoneEvents_OnPhoneSpeakerEventHandler([In] PHONE_SPKR enSpeakerEvent);
    [ComVisible(false)]
    public delegate void _IUSBPhoneEvents_OnUnknownEventEventHandler([In] int nUnknownData);
}
