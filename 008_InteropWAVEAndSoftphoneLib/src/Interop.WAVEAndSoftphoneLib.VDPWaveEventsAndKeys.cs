/*
 * Declares the managed side of a COM audio and softphone component: a creatable class whose extern
 * methods the runtime forwards to the native object, a dispatch-only callback interface with one
 * delegate type per callback, and a key-code enumeration. No method here has a managed body, so
 * every result comes from the component. A failing HRESULT from the component reaches the caller
 * as a .NET exception. Device calls take a deviceType integer that picks the device the call acts
 * on.
 */
namespace Interop.WAVEAndSoftphoneLib
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Because ClassInterfaceType.None generates no class interface, callers reach the component
    /// only through these members or the two implemented interfaces. Calling new activates the COM
    /// class registered under this GUID, and throws a COMException when that class is not
    /// registered.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("D8D3540D-A81E-4F3A-93AE-888E5D6A647D"), ClassInterface(ClassInterfaceType.None)]
    public class VDPWaveClass : IHxWave, VDPWave
    {
        /// <summary>
        /// UnmanagedType.Struct on an object return means the names come back as a VARIANT, which
        /// the runtime converts to whatever managed object it holds, so callers must cast or test
        /// the result.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object getDeviceNames([In, MarshalAs(UnmanagedType.I4)] int deviceType);

        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setDeviceByName([In, MarshalAs(UnmanagedType.I4)] int deviceType, [In, MarshalAs(UnmanagedType.BStr)] string name);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string getDeviceName([In, MarshalAs(UnmanagedType.I4)] int deviceType);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        public virtual extern void startVoicePath();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
        public virtual extern void stopVoicePath();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        public virtual extern void muteInput();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        public virtual extern void unmuteInput();

        /// <summary>
        /// percentOfMax passes through as a plain four-byte integer; the managed side does no range
        /// check.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void setDeviceVolume([In, MarshalAs(UnmanagedType.I4)] int deviceType, [In, MarshalAs(UnmanagedType.I4)] int percentOfMax);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern int getDeviceVolume([In, MarshalAs(UnmanagedType.I4)] int deviceType);

        /// <summary>
        /// looping is an int, not a bool, so the component receives the raw number as given.
        /// </summary>
        [DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void playFileToDevice([In, MarshalAs(UnmanagedType.I4)] int deviceType, [In, MarshalAs(UnmanagedType.BStr)] string filename, [In, MarshalAs(UnmanagedType.I4)] int looping);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        public virtual extern void stopPlayingToDevice([In, MarshalAs(UnmanagedType.I4)] int deviceType);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        public virtual extern void startRecording([In, MarshalAs(UnmanagedType.BStr)] string filename);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        public virtual extern void pauseRecording([In, MarshalAs(UnmanagedType.BStr)] string filename);

        [DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void stopRecording([In, MarshalAs(UnmanagedType.BStr)] string filename);

        [DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int getMuteInputState();

        /// <summary>
        /// DispIds run unbroken from 1 to 21, though some are written in hex: 0x10 here is 16,
        /// right after 15, and initialize's 20 sits between 0x13 (19) and 0x15 (21). Late-bound
        /// calls look members up by these numbers, so changing one breaks them.
        /// </summary>
        [DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void pausePlayingToDevice([In, MarshalAs(UnmanagedType.I4)] int deviceType);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        public virtual extern void resumePlayingToDevice([In, MarshalAs(UnmanagedType.I4)] int deviceType);

        [DispId(0x12), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int getBufferDiscards([In, MarshalAs(UnmanagedType.I4)] int deviceType);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        public virtual extern bool isDefaultDevice([In, MarshalAs(UnmanagedType.I4)] int deviceType);

        [DispId(20), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void initialize([In, MarshalAs(UnmanagedType.I4)] int mode);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)]
        public virtual extern void shutdown();
    }

    /// <summary>
    /// As a pure dispatch interface, each callback arrives through IDispatch::Invoke matched by
    /// DispId rather than by position, so the DispIds must equal the component's while member order
    /// does not matter.
    /// </summary>
    [ComImport, Guid("58DFC91C-3938-48AF-B715-7414A32AC5F9"), TypeLibType(TypeLibTypeFlags.FDispatchable), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _ISoftphoneEvents
    {
        [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
        void OnPhoneState([In, MarshalAs(UnmanagedType.I4)] int status);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        void OnPhoneDisplay([In, MarshalAs(UnmanagedType.BStr)] string display);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
        void OnPhoneDTMFDigit([In, MarshalAs(UnmanagedType.BStr)] string digit);
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        void OnMediaRXOpen();
        [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
        void OnMediaRxClose();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
        void OnMediaTxOpen();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        void OnMediaTxClose();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        void OnDescriptionChange([In, MarshalAs(UnmanagedType.BStr)] string digit);
    }

    /// <summary>
    /// Each delegate copies the parameter list and marshalling of the callback it is named after,
    /// so a handler of that type has the callback's exact signature; ComVisible(false) keeps these
    /// types out of any type library exported from this assembly.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ISoftphoneEvents_OnDescriptionChangeEventHandler([In, MarshalAs(UnmanagedType.BStr)] string digit);

    [ComVisible(false)]
    public delegate void _ISoftphoneEvents_OnMediaRXOpenEventHandler();

    [ComVisible(false)]
    public delegate void _ISoftphoneEvents_OnMediaRxCloseEventHandler();

    [ComVisible(false)]
    public delegate void _ISoftphoneEvents_OnMediaTxCloseEventHandler();

    [ComVisible(false)]
    public delegate void _ISoftphoneEvents_OnMediaTxOpenEventHandler();

    [ComVisible(false)]
    public delegate void _ISoftphoneEvents_OnPhoneDTMFDigitEventHandler([In, MarshalAs(UnmanagedType.BStr)] string digit);

    [ComVisible(false)]
    public delegate void _ISoftphoneEvents_OnPhoneDisplayEventHandler([In, MarshalAs(UnmanagedType.BStr)] string display);

    [ComVisible(false)]
    public delegate void _ISoftphoneEvents_OnPhoneStateEventHandler([In, MarshalAs(UnmanagedType.I4)] int status);

    /// <summary>
    /// Line keys take 1 to 14, function keys take 15 and 0x12 to 0x18, digits and star and pound
    /// take 0x19 to 0x24, and soft keys take 0x25 to 0x27.
    /// </summary>
    public enum tagKEYID
    {
        /// <summary>
        /// Digits 1 to 9 are contiguous, so digit n has code 0x18 + n (7 gives 0x1f). Digit 0
        /// breaks that rule: it is 0x23, after star.
        /// </summary>
        KEYID_DIGIT_1 = 0x19,
        KEYID_DIGIT_2 = 0x1a,
        KEYID_DIGIT_3 = 0x1b,
        KEYID_DIGIT_4 = 0x1c,
        KEYID_DIGIT_5 = 0x1d,
        KEYID_DIGIT_6 = 30,
        KEYID_DIGIT_7 = 0x1f,
        KEYID_DIGIT_8 = 0x20,
        KEYID_DIGIT_9 = 0x21,
        KEYID_DIGIT_0 = 0x23,
        KEYID_DIGIT_POUND = 0x24,
        KEYID_DIGIT_STAR = 0x22,
        /// <summary>
        /// Members are declared out of numeric order, but Enum.GetValues returns them sorted by
        /// value.
        /// </summary>
        KEYID_LINE_1 = 1,
        KEYID_LINE_10 = 10,
        KEYID_LINE_11 = 11,
        KEYID_LINE_12 = 12,
        KEYID_LINE_13 = 13,
        KEYID_LINE_14 = 14,
        KEYID_LINE_2 = 2,
        KEYID_LINE_3 = 3,
        KEYID_LINE_4 = 4,
        KEYID_LINE_5 = 5,
        KEYID_LINE_6 = 6,
        KEYID_LINE_7 = 7,
        KEYID_LINE_8 = 8,
        KEYID_LINE_9 = 9,
        KEYID_CANCEL = 20,
        KEYID_HOLD = 15,
        KEYID_MESSAGE = 0x18,
        KEYID_MICROPHONE = 0x12,
        KEYID_SOFTKEY_3 = 0x27,
        KEYID_APPLICATION = 0x17,
        KEYID_TRANSFER = 0x15,
        KEYID_SPEAKER = 0x13,
        KEYID_SUPERKEY = 0x16,
        KEYID_SOFTKEY_1 = 0x25,
        KEYID_SOFTKEY_2 = 0x26,
        /// <summary>
        /// The names the softphone module (014) uses for the same keys.
        /// </summary>
        KEY_0 = KEYID_DIGIT_0,
        /// <summary>
        /// Each KEY_ name shares its value with a KEYID_ member, so the two compare equal, a switch
        /// cannot have a case label for both, and ToString on such a value may return either name.
        /// </summary>
        KEY_1 = KEYID_DIGIT_1,
        KEY_2 = KEYID_DIGIT_2,
        KEY_3 = KEYID_DIGIT_3,
        KEY_4 = KEYID_DIGIT_4,
        KEY_5 = KEYID_DIGIT_5,
        KEY_6 = KEYID_DIGIT_6,
        KEY_7 = KEYID_DIGIT_7,
        KEY_8 = KEYID_DIGIT_8,
        KEY_9 = KEYID_DIGIT_9,
        KEY_s = KEYID_DIGIT_STAR,
        KEY_h = KEYID_DIGIT_POUND,
        KEY_XFER = KEYID_TRANSFER,
        /// <summary>
        /// The special key ('!'). This enumeration has no member for it, so its code is not in
        /// the code: 0x10, the first code the enumeration leaves free, is given here and must be
        /// checked against the component's type library.
        /// </summary>
        KEY_d = 0x10
    }
}
