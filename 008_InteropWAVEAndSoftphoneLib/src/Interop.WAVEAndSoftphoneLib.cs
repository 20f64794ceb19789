/*
 * Declares managed bindings for native COM audio and softphone components, so .NET code can call
 * them as ordinary interfaces and classes. Each of the four classes ties a COM class ID to a
 * managed type. Creating one with new asks COM for the registered object, and its extern members
 * forward to that object through the interfaces it lists. The two softphone classes share the
 * ISoftphone contract and raise notifications through the _ISoftphoneEvents source. The two
 * sound-player classes share ISoundPlayer. No class here implements IHxWave or IHxVARIANTEnum.
 */
namespace Interop.WAVEAndSoftphoneLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Declared IUnknown-based, so calls go only through the vtable. init sits in the first slot
    /// after QueryInterface, AddRef and Release, and adding or reordering members would shift which
    /// native function runs. It passes the collection as a COM interface pointer together with an
    /// int start value.
    /// </summary>
    [ComImport, Guid("083AA993-A7D0-4EC5-B4C8-79DA9151117B"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IHxVARIANTEnum
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        void init([In, MarshalAs(UnmanagedType.Interface)] HxVARIANTCollection2 pCol, [In] int start);
    }

    /// <summary>
    /// This ComImport interface has no InterfaceType attribute, so the runtime treats it as dual.
    /// Early-bound calls use the vtable in declaration order, and late-bound callers use the DispId
    /// values. Both the order and the IDs have to stay in step with the native type library.
    /// </summary>
    [ComImport, Guid("518454E4-5142-4BF9-9288-277651409218"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface IHxWave
    {
        /// <summary>
        /// No member uses PreserveSig, so a failing HRESULT from the native call surfaces as a
        /// COMException rather than a return code. The return value is marshaled from a VARIANT, so
        /// the caller gets the variant's content as a managed object and must test or cast it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object getDeviceNames([In] int deviceType);
        /// <summary>
        /// name is converted to a BSTR that lives only for the duration of the call; deviceType
        /// crosses as a plain int with no managed-side range check.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void setDeviceByName([In] int deviceType, [In, MarshalAs(UnmanagedType.BStr)] string name);
        /// <summary>
        /// The native BSTR result is copied into a managed string and then freed by the marshaler,
        /// so the caller owns nothing native afterwards.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string getDeviceName([In] int deviceType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void startVoicePath();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void stopVoicePath();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        void muteInput();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void unmuteInput();
        /// <summary>
        /// percentOfMax is passed through unchecked; getDeviceVolume below returns the native
        /// method's retval parameter as an int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        void setDeviceVolume([In] int deviceType, [In] int percentOfMax);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        int getDeviceVolume([In] int deviceType);
        /// <summary>
        /// looping is declared as int, not bool, so a C# bool cannot be passed directly and the
        /// caller chooses the integer that is sent.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        void playFileToDevice([In] int deviceType, [In, MarshalAs(UnmanagedType.BStr)] string filename, [In] int looping);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        void stopPlayingToDevice([In] int deviceType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        void startRecording([In, MarshalAs(UnmanagedType.BStr)] string filename);
        /// <summary>
        /// pauseRecording takes a filename just as startRecording and stopRecording do, and each is
        /// marshaled as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        void pauseRecording([In, MarshalAs(UnmanagedType.BStr)] string filename);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        void stopRecording([In, MarshalAs(UnmanagedType.BStr)] string filename);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        int getMuteInputState();
        /// <summary>
        /// The DispIds switch to hexadecimal here: 0x10 to 0x13 are 16 to 19, followed by 20 and
        /// 21, so this interface's IDs run without a gap from 1 to 21.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        void pausePlayingToDevice([In] int deviceType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        void resumePlayingToDevice([In] int deviceType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x12)]
        int getBufferDiscards([In] int deviceType);
        /// <summary>
        /// The bool has no MarshalAs, so COM interop's default applies: the native VARIANT_BOOL
        /// result, -1 or 0, arrives as true or false.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        bool isDefaultDevice([In] int deviceType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        void initialize([In] int mode);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
        void shutdown();
    }

    /// <summary>
    /// FNonExtensible marks the dispatch surface as fixed, so late-bound callers reach only the
    /// listed members. The DispIds jump from 8 to 10, so they are not simply positions, and each
    /// attribute must stay with its own method when editing.
    /// </summary>
    [ComImport, Guid("1B68EF6D-06FC-4C39-9963-E2124BD43F89"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface ISoftphone
    {
        /// <summary>
        /// Each of the five strings becomes a BSTR for the call, and switchType goes through as an
        /// int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void Register([In, MarshalAs(UnmanagedType.BStr)] string strSwitchIPAddress, [In, MarshalAs(UnmanagedType.BStr)] string strAdapterIPAddress, [In, MarshalAs(UnmanagedType.BStr)] string strNumber, [In, MarshalAs(UnmanagedType.BStr)] string strRegistrationAccessCode, [In, MarshalAs(UnmanagedType.BStr)] string strReplacementAccessCode, [In] int switchType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void Deregister();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void OffHook();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void OnHook();
        /// <summary>
        /// tagKEYID is passed by value with no MarshalAs, so its own declaration decides how it is
        /// laid out for the native call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        void SendKey([In] tagKEYID keyPress);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        void SendDTMF([In, MarshalAs(UnmanagedType.BStr)] string dtmfDigits);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void SetLogPath();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        void SetLoggingLevel([In] int level);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        void MiAudioMakeCall([In, MarshalAs(UnmanagedType.BStr)] string dialledDigits);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        void MiAudioAnswerCall();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        void MiAudioClearCall();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        void MiAudioTransferCall();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        void MiAudioHoldCall();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        void MiAudioRetrieveCall();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        void MiCollabServerStatus([In] int serverStatus);
    }

    /// <summary>
    /// FCanCreate lets new SoftphoneClass() ask COM to create the object registered under this
    /// class ID, and the runtime hands back a wrapper. Each extern member forwards to that object
    /// with its matching DispId. ClassInterface None means no extra class interface is generated,
    /// so the listed interfaces are the only entry points.
    /// </summary>
    [ComImport, ComSourceInterfaces(typeof(_ISoftphoneEvents)), ClassInterface(ClassInterfaceType.None), Guid("D49D5122-F17B-4020-8AAC-AD420BB9C053"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class SoftphoneClass : ISoftphone, Softphone, _ISoftphoneEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void Register([In, MarshalAs(UnmanagedType.BStr)] string strSwitchIPAddress, [In, MarshalAs(UnmanagedType.BStr)] string strAdapterIPAddress, [In, MarshalAs(UnmanagedType.BStr)] string strNumber, [In, MarshalAs(UnmanagedType.BStr)] string strRegistrationAccessCode, [In, MarshalAs(UnmanagedType.BStr)] string strReplacementAccessCode, [In] int switchType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void Deregister();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void OffHook();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void OnHook();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void SendKey([In] tagKEYID keyPress);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void SendDTMF([In, MarshalAs(UnmanagedType.BStr)] string dtmfDigits);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void SetLogPath();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern void SetLoggingLevel([In] int level);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern void MiAudioMakeCall([In, MarshalAs(UnmanagedType.BStr)] string dialledDigits);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern void MiAudioAnswerCall();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern void MiAudioClearCall();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern void MiAudioTransferCall();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        public virtual extern void MiAudioHoldCall();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        public virtual extern void MiAudioRetrieveCall();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        public virtual extern void MiCollabServerStatus([In] int serverStatus);
        /// <summary>
        /// These event accessors are extern, and the runtime implements them by forwarding add and
        /// remove to _ISoftphoneEvents_Event. Handlers then receive whatever the native object
        /// raises through its _ISoftphoneEvents source interface.
        /// </summary>
        public virtual extern event _ISoftphoneEvents_OnPhoneStateEventHandler OnPhoneState;
        public virtual extern event _ISoftphoneEvents_OnPhoneDisplayEventHandler OnPhoneDisplay;
        public virtual extern event _ISoftphoneEvents_OnPhoneDTMFDigitEventHandler OnPhoneDTMFDigit;
        public virtual extern event _ISoftphoneEvents_OnMediaRXOpenEventHandler OnMediaRXOpen;
        public virtual extern event _ISoftphoneEvents_OnMediaRxCloseEventHandler OnMediaRxClose;
        public virtual extern event _ISoftphoneEvents_OnMediaTxOpenEventHandler OnMediaTxOpen;
        public virtual extern event _ISoftphoneEvents_OnMediaTxCloseEventHandler OnMediaTxClose;
        public virtual extern event _ISoftphoneEvents_OnDescriptionChangeEventHandler OnDescriptionChange;
    }

    /// <summary>
    /// play takes the filename as a BSTR and repeat and pause as plain ints; stop takes nothing.
    /// The same dual-interface rules as IHxWave apply to declaration order and DispIds.
    /// </summary>
    [ComImport, Guid("6C0C2CCD-693C-45BB-B8C7-FFA2B2B6152D"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    public interface ISoundPlayer
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void play([In, MarshalAs(UnmanagedType.BStr)] string filename, [In] int repeat, [In] int pause);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void stop();
    }

    /// <summary>
    /// Unlike the softphone classes, it has no event source, so only play and stop are reachable.
    /// Creation works as for SoftphoneClass, but under its own class ID.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), Guid("F42691FA-CCDC-4A9C-9F49-340B35123318"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class SoundPlayer2Class : ISoundPlayer, SoundPlayer2
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void play([In, MarshalAs(UnmanagedType.BStr)] string filename, [In] int repeat, [In] int pause);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void stop();
    }

    /// <summary>
    /// It has the same members, DispIds and events as SoftphoneClass, so code written against
    /// ISoftphone or _ISoftphoneEvents_Event works with either class. The class ID selects a
    /// different registered native component.
    /// </summary>
    [ComImport, Guid("47DE3EE7-4118-4C28-9DB2-D02BC85FD686"), ComSourceInterfaces(typeof(_ISoftphoneEvents)), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class VDPSoftphoneClass : ISoftphone, VDPSoftphone, _ISoftphoneEvents_Event
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void Register([In, MarshalAs(UnmanagedType.BStr)] string strSwitchIPAddress, [In, MarshalAs(UnmanagedType.BStr)] string strAdapterIPAddress, [In, MarshalAs(UnmanagedType.BStr)] string strNumber, [In, MarshalAs(UnmanagedType.BStr)] string strRegistrationAccessCode, [In, MarshalAs(UnmanagedType.BStr)] string strReplacementAccessCode, [In] int switchType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void Deregister();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        public virtual extern void OffHook();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void OnHook();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void SendKey([In] tagKEYID keyPress);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void SendDTMF([In, MarshalAs(UnmanagedType.BStr)] string dtmfDigits);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void SetLogPath();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        public virtual extern void SetLoggingLevel([In] int level);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        public virtual extern void MiAudioMakeCall([In, MarshalAs(UnmanagedType.BStr)] string dialledDigits);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern void MiAudioAnswerCall();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern void MiAudioClearCall();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern void MiAudioTransferCall();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
        public virtual extern void MiAudioHoldCall();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
        public virtual extern void MiAudioRetrieveCall();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
        public virtual extern void MiCollabServerStatus([In] int serverStatus);
        /// <summary>
        /// Handlers added here attach to this object's own event source, independent of any
        /// SoftphoneClass instance.
        /// </summary>
        public virtual extern event _ISoftphoneEvents_OnPhoneStateEventHandler OnPhoneState;
        public virtual extern event _ISoftphoneEvents_OnPhoneDisplayEventHandler OnPhoneDisplay;
        public virtual extern event _ISoftphoneEvents_OnPhoneDTMFDigitEventHandler OnPhoneDTMFDigit;
        public virtual extern event _ISoftphoneEvents_OnMediaRXOpenEventHandler OnMediaRXOpen;
        public virtual extern event _ISoftphoneEvents_OnMediaRxCloseEventHandler OnMediaRxClose;
        public virtual extern event _ISoftphoneEvents_OnMediaTxOpenEventHandler OnMediaTxOpen;
        public virtual extern event _ISoftphoneEvents_OnMediaTxCloseEventHandler OnMediaTxClose;
        public virtual extern event _ISoftphoneEvents_OnDescriptionChangeEventHandler OnDescriptionChange;
    }

    /// <summary>
    /// The counterpart of SoundPlayer2Class under a different class ID; callers holding an
    /// ISoundPlayer reference can use either without code changes.
    /// </summary>
    [ComImport, Guid("FA0F6868-0636-456B-AB74-C08B0BE3E527"), ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class VDPSoundPlayerClass : ISoundPlayer, VDPSoundPlayer
    {
        /// <summary>
        /// This signature and DispId match ISoundPlayer.play exactly, which the interface mapping
        /// relies on to route the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        public virtual extern void play([In, MarshalAs(UnmanagedType.BStr)] string filename, [In] int repeat, [In] int pause);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern void stop();
    }
}
