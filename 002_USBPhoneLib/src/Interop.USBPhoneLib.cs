/*
 * Declares the .NET view of a COM phone-device library, so managed code can create its objects and
 * call them through runtime-callable wrappers. USBPhoneServicesClass handles discovery:
 * GetDeviceIDs yields ID strings, which go back into OpenDevice or GetHIDAttributesEx, and the
 * opened IHIDDevice returns its Commands object as a bare IUnknown for the caller to cast. The
 * four phone classes share IUSBPhoneCommands, whose calls take PHONE_STATE and PHONE_STATE_ATTR
 * values, and they declare the same seven phone events; on top of that they add handset, LCD or
 * message calls. The enum values and the member order of every interface must match the native
 * side, so neither may be renumbered or reordered.
 */
namespace USBPhoneLib
{
	using System;
	using System.Runtime.InteropServices;

	/// <summary>
	/// For a ComImport interface the declaration order sets the vtable slots, so members here must
	/// keep their order; each property pairs a getter and a setter under one DispId.
	/// </summary>
	[ComImport]
	[TypeLibType(((short)4288))]
	[Guid("7FC28A94-3AB4-4223-A2DE-E5A0CB2B3268")]
	public interface IHIDAttributesEx : IHIDAttributes
	{
		/// <summary>
		/// VendorID, ProductID and VersionNumber are 16-bit unsigned, so their values run from 0 to
		/// 65535.
		/// </summary>
		[DispId(1)]
		ushort VendorID { [DispId(1)] get; [TypeLibFunc(((short)64))] [DispId(1)] [param: In] set; }
		[DispId(2)]
		ushort ProductID { [DispId(2)] get; [TypeLibFunc(((short)64))] [DispId(2)] [param: In] set; }
		[DispId(3)]
		ushort VersionNumber { [DispId(3)] get; [TypeLibFunc(((short)64))] [DispId(3)] [param: In] 
			set; }
		/// <summary>
		/// The string properties travel as BSTRs in both directions, and the wrapper converts them
		/// to and from .NET strings.
		/// </summary>
		[DispId(4)]
		string ManufacturerString { [DispId(4)] [return: MarshalAs(UnmanagedType.BStr)] get; [TypeLibFunc(((short)64))]
		[DispId(4)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
		[DispId(5)]
		string ProductString { [DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [TypeLibFunc(((short)64))] [DispId(5)] [param: In] 
			[param: MarshalAs(UnmanagedType.BStr)] set; }
		[DispId(6)]
		string SerialNumberString { [DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [TypeLibFunc(((short)64))]
		[DispId(6)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }
	}

	/// <summary>
	/// Read-only view of one opened device, obtained from IHIDServices.OpenDevice.
	/// </summary>
	[ComImport]
	[TypeLibType(((short)4288))]
	[Guid("F043CEAA-BD50-46DA-978E-E10B23CA0CF7")]
	public interface IHIDDevice
	{
		/// <summary>
		/// Comes back as a plain object marshalled from IUnknown, so callers reach a command
		/// interface by casting, which performs a QueryInterface on the COM object and throws
		/// InvalidCastException if that interface is not supported.
		/// </summary>
		[DispId(1)]
		object Commands { [DispId(1)] [return: MarshalAs(UnmanagedType.IUnknown)] get; }
		[DispId(2)]
		IHIDAttributesEx HIDAttributesEx { [DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)] get; }
		[DispId(3)]
		string DeviceID { [DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; }
	}

	/// <summary>
	/// Collection of device ID strings that can be walked with foreach or by index, feeding
	/// OpenDevice and GetHIDAttributesEx.
	/// </summary>
	[ComImport]
	[TypeLibType(((short)4288))]
	[Guid("55417367-7009-4B0A-8575-09180ED89F53")]
	public interface IHIDDeviceIDs : System.Collections.IEnumerable
	{
		/// <summary>
		/// -4 is the standard COM enumerator DISPID; the custom marshaler wraps the native
		/// IEnumVARIANT as an IEnumerator, and "new" replaces IEnumerable.GetEnumerator so foreach
		/// goes through this member.
		/// </summary>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new System.Collections.IEnumerator GetEnumerator();

		/// <summary>
		/// DispId 0 makes the indexer the default member; with Count it lets callers read IDs
		/// without the enumerator.
		/// </summary>
		[DispId(0)]
		string this[[In] int nIndex] { [DispId(0)]
		[return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(1)]
		int Count { [DispId(1)] get; }
	}

	[ComImport]
	[TypeLibType(((short)4288))]
	[Guid("B612B62E-912D-4B7C-81B1-9A06CB135FB4")]
	public interface IHIDServices
	{
		/// <summary>
		/// Entry point of discovery; the strings it yields are the only input the other two methods
		/// take.
		/// </summary>
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IHIDDeviceIDs GetDeviceIDs();
		/// <summary>
		/// Takes one ID string as a BSTR and returns the device interface, whose Commands object
		/// then gives access to the phone calls.
		/// </summary>
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IHIDDevice OpenDevice([In] [MarshalAs(UnmanagedType.BStr)] string bstrDeviceID);
		/// <summary>
		/// Takes the same ID string and returns the attribute interface directly, without going
		/// through IHIDDevice.
		/// </summary>
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Interface)]
		IHIDAttributesEx GetHIDAttributesEx([In] [MarshalAs(UnmanagedType.BStr)] string bstrDeviceID);
	}

	[ComImport]
	[TypeLibType(((short)4288))]
	[Guid("01DE7554-0202-4FCE-8E44-0B8929C0A6A7")]
	public interface IUSBCLIPMessage
	{
		[DispId(1)]
		void SetLineReversal();
		/// <summary>
		/// The message attributes object is passed as a COM interface pointer rather than copied
		/// field by field.
		/// </summary>
		[DispId(2)]
		void Send([In] [MarshalAs(UnmanagedType.Interface)] CLIPMessageAttr pCLIPMessageAttr);
	}

	[ComImport]
	[TypeLibType(((short)4288))]
	[Guid("87A80D27-9874-4420-8FFC-D5A4C8602E2B")]
	public interface IUSBHandset
	{
		/// <summary>
		/// A bool parameter in a COM interface is marshalled as VARIANT_BOOL by default.
		/// </summary>
		[DispId(1)]
		void EnableAutoHook([In] bool vntbEnableAutoHook);
	}

	[ComImport]
	[TypeLibType(((short)4288))]
	[Guid("47617EE3-BC06-443C-9741-11418666A5B4")]
	public interface IUSBPhoneCommands
	{
		/// <summary>
		/// Each call selects one PHONE_STATE; GetState and SetState carry PHSA_ON (0) or PHSA_OFF
		/// (1), and enums cross as their int value.
		/// </summary>
		[DispId(1)]
		bool IsStateSupported([In] PHONE_STATE enPhoneState);
		[DispId(2)]
		PHONE_STATE_ATTR GetState([In] PHONE_STATE enPhoneState);
		[DispId(3)]
		void SetState([In] PHONE_STATE enPhoneState, [In] PHONE_STATE_ATTR enPhoneStateAttr);
	}

	[ComImport]
	[TypeLibType(((short)4288))]
	[Guid("3C00C446-0FAD-4AC7-8365-4086A0F1E160")]
	public interface IUSBPhoneLCD
	{
		/// <summary>
		/// Reuses PHONE_STATE_ATTR, so the backlight takes the same 0 or 1 values as SetState.
		/// </summary>
		[DispId(1)]
		void SetBackLight([In] PHONE_STATE_ATTR enBackLightState);
		/// <summary>
		/// A byte limits the contrast to 0 through 255.
		/// </summary>
		[DispId(2)]
		void SetContrast([In] byte byContrastValue);
		[DispId(3)]
		void Clear();
		/// <summary>
		/// The four edges are ushort, so each coordinate lies between 0 and 65535; the pixel data
		/// follows as a System.Array.
		/// </summary>
		[DispId(4)]
		void SetBitmap([In] ushort uLeft, [In] ushort uTop, [In] ushort uRight, [In] ushort uBottom, 
			[In] Array saBitmapBits);
	}

	[ComImport]
	[TypeLibType(((short)4288))]
	[Guid("3656FC45-130F-40B6-B8AE-0E97666BF8FC")]
	public interface IUSBSpeakerCommands
	{
		/// <summary>
		/// Each speaker setting is read and written as one byte, 0 to 255, selected by
		/// SPEAKER_STATE.
		/// </summary>
		[DispId(1)]
		byte GetValue([In] SPEAKER_STATE enSpeakerState);
		[DispId(2)]
		void SetValue([In] SPEAKER_STATE enSpeakerState, [In] byte byNewValue);
	}

	/// <summary>
	/// Members carry implicit values counting up from -1, so CALL_TYPE is 0 and NMS_STATUS is 7;
	/// inserting a member would shift every later value away from the native numbering.
	/// </summary>
	public enum MESSAGE_PARAMETER
	{
		[TypeLibVar(((short)64))]
		MP_INVALID_LEFT = -1,
		MP_CALL_TYPE,
		MP_DATE_TIME,
		MP_CALLER_NUMBER,
		MP_NUMBER_ABSENCE_REASON,
		MP_CALLED_NUMBER,
		MP_CALLER_NAME,
		MP_NAME_ABSENCE_REASON,
		MP_NMS_STATUS,
		/// <summary>
		/// The two hidden ends bracket the run: here -1 and 8.
		/// </summary>
		[TypeLibVar(((short)64))]
		MP_INVALID_RIGHT,
	}

	/// <summary>
	/// PHBS_ON is 0, PHBS_OFF 1 and the right end 2.
	/// </summary>
	public enum PHONE_BTN_STATE
	{
		[TypeLibVar(((short)64))] PHBS_INVALID_LEFT = -1,
		PHBS_ON,
		PHBS_OFF,
		[TypeLibVar(((short)64))] PHBS_INVALID_RIGHT,
		/// <summary>
		/// BTN_DOWN is a second name for 0; declared last, it shifts nothing, and Enum.ToString for
		/// 0 may return either name.
		/// </summary>
		BTN_DOWN = PHBS_ON,
	}

	/// <summary>
	/// Starting at 511 puts PH_DTMF_0 at 512, PH_DTMF_9 at 521, A to D at 522 to 525, ASTERISK at
	/// 526, SHARP at 527 and the right end at 528.
	/// </summary>
	public enum PHONE_DTMF
	{
		[TypeLibVar(((short)64))]
		PH_DTMF_INVALID_LEFT = 511,
		PH_DTMF_0,
		PH_DTMF_1,
		PH_DTMF_2,
		PH_DTMF_3,
		PH_DTMF_4,
		PH_DTMF_5,
		PH_DTMF_6,
		PH_DTMF_7,
		PH_DTMF_8,
		PH_DTMF_9,
		/// <summary>
		/// A to D carry the same hidden attribute as the ends yet lie inside the range, so their
		/// values still count.
		/// </summary>
		[TypeLibVar(((short)64))]
		PH_DTMF_A,
		[TypeLibVar(((short)64))]
		PH_DTMF_B,
		[TypeLibVar(((short)64))]
		PH_DTMF_C,
		[TypeLibVar(((short)64))]
		PH_DTMF_D,
		PH_DTMF_ASTERISK,
		PH_DTMF_SHARP,
		[TypeLibVar(((short)64))]
		PH_DTMF_INVALID_RIGHT,
	}

	public enum PHONE_ERROR
	{
		[TypeLibVar(((short)64))]
		PHER_INVALID_LEFT = -1,
		PHER_RECOVERABLE,
		PHER_FATAL,
		[TypeLibVar(((short)64))]
		PHER_INVALID_RIGHT,
		/// <summary>
		/// EV_ERR_FATAL aliases PHER_FATAL, value 1, after the right end at 2.
		/// </summary>
		EV_ERR_FATAL = PHER_FATAL,
	}

	public enum PHONE_FUNC
	{
		/// <summary>
		/// From 767 the keys run F1 at 768 through MUTE at 778, with the right end at 779.
		/// </summary>
		[TypeLibVar(((short)64))]
		PH_FUNC_INVALID_LEFT = 767,
		PH_FUNC_F1,
		PH_FUNC_F2,
		PH_FUNC_F3,
		PH_FUNC_F4,
		PH_FUNC_UP,
		PH_FUNC_DOWN,
		PH_FUNC_DIAL,
		PH_FUNC_REDIAL,
		PH_FUNC_CANCEL,
		PH_FUNC_PLUS,
		PH_FUNC_MUTE,
		[TypeLibVar(((short)64))]
		PH_FUNC_INVALID_RIGHT,
	}

	public enum PHONE_HOOK
	{
		/// <summary>
		/// PH_HOOK_ON is 256 and PH_HOOK_OFF 257.
		/// </summary>
		[TypeLibVar(((short)64))]
		PH_HOOK_INVALID_LEFT = 255,
		PH_HOOK_ON,
		PH_HOOK_OFF,
		[TypeLibVar(((short)64))]
		PH_HOOK_INVALID_RIGHT,
	}

	public enum PHONE_LINE
	{
		/// <summary>
		/// PH_LINE_HOOK_ON is 1280 and PH_LINE_HOOK_OFF 1281, separate numbers from PHONE_HOOK
		/// although the names match.
		/// </summary>
		[TypeLibVar(((short)64))]
		PH_LINE_INVALID_LEFT = 1279,
		PH_LINE_HOOK_ON,
		PH_LINE_HOOK_OFF,
		[TypeLibVar(((short)64))]
		PH_LINE_INVALID_RIGHT,
	}

	public enum PHONE_SPKR
	{
		/// <summary>
		/// From 1023 the values run PH_SPKR_ON at 1024 through PH_SPKR_TX_OFF at 1029.
		/// </summary>
		[TypeLibVar(((short)64))]
		PH_SPKR_INVALID_LEFT = 1023,
		PH_SPKR_ON,
		PH_SPKR_OFF,
		PH_SPKR_RX_ON,
		PH_SPKR_RX_OFF,
		PH_SPKR_TX_ON,
		PH_SPKR_TX_OFF,
		[TypeLibVar(((short)64))]
		PH_SPKR_INVALID_RIGHT,
	}

	/// <summary>
	/// Selector for IUSBPhoneCommands: PHS_HOOK is 0 and PHS_LED2 is 11, with the right end at 12.
	/// </summary>
	public enum PHONE_STATE
	{
		[TypeLibVar(((short)64))] PHS_INVALID_LEFT = -1,
		PHS_HOOK,
		PHS_LED_GLOBAL,
		PHS_LED_FLASH_FAST,
		PHS_LED_ON_HOOK_FLASH,
		PHS_LED_OFF_HOOK_FLASH,
		PHS_MUTE_ON_HOOK,
		PHS_MUTE_OFF_HOOK,
		PHS_VOLUME_ENABLE,
		PHS_RINGER,
		PHS_SPEAKER,
		PHS_LED1,
		PHS_LED2,
		[TypeLibVar(((short)64))]
		PHS_INVALID_RIGHT,
	}

	/// <summary>
	/// ON is 0 and OFF 1, used both for states and for the backlight.
	/// </summary>
	public enum PHONE_STATE_ATTR
	{
		[TypeLibVar(((short)64))] PHSA_INVALID_LEFT = -1,
		PHSA_ON,
		PHSA_OFF,
		[TypeLibVar(((short)64))] PHSA_INVALID_RIGHT,
	}

	/// <summary>
	/// QUIET_DELAY is 256, TX_THRESHOLD 257 and RX_THRESHOLD 258.
	/// </summary>
	public enum SPEAKER_STATE
	{
		[TypeLibVar(((short)64))]
		SPST_INVALID_LEFT = 255,
		SPST_QUIET_DELAY,
		SPST_TX_THRESHOLD,
		SPST_RX_THRESHOLD,
		[TypeLibVar(((short)64))]
		SPST_INVALID_RIGHT,
	}

	/// <summary>
	/// ComImport class: new creates the COM object registered under this Guid, and its events come
	/// from the source interface named in ComSourceInterfaces, whose string lists names separated
	/// by null characters.
	/// </summary>
	[ComSourceInterfaces("USBPhoneLib._IUSBPhoneEvents\0\0")]
	[Guid("B00A3E34-CCCF-4096-8093-32DB403487B8")]
	[ClassInterface(((short)0))]
	[ComImport]
	public class USBCLIPMessageClass : IUSBPhoneCommands, USBCLIPMessage, _IUSBPhoneEvents_Event, 
		IUSBCLIPMessage
	{
		/// <summary>
		/// The DispIds here repeat those of IUSBPhoneCommands so dispatch calls reach the same
		/// methods.
		/// </summary>
		[DispId(1)]
		public virtual extern bool IsStateSupported([In] PHONE_STATE enPhoneState);
		[DispId(2)]
		public virtual extern PHONE_STATE_ATTR GetState([In] PHONE_STATE enPhoneState);
		[DispId(3)]
		public virtual extern void SetState([In] PHONE_STATE enPhoneState, [In] PHONE_STATE_ATTR enPhoneStateAttr);
		public virtual extern void SetLineReversal();
		public virtual extern void Send([In] [MarshalAs(UnmanagedType.Interface)] CLIPMessageAttr pCLIPMessageAttr);
		public virtual extern event _IUSBPhoneEvents_OnPhoneHookEventHandler OnPhoneHook;
		public virtual extern event _IUSBPhoneEvents_OnPhoneDTMFEventHandler OnPhoneDTMF;
		public virtual extern event _IUSBPhoneEvents_OnPhoneFuncEventHandler OnPhoneFunc;
		public virtual extern event _IUSBPhoneEvents_OnUnknownEventEventHandler OnUnknownEvent;
		public virtual extern event _IUSBPhoneEvents_OnErrorEventHandler OnError;
		public virtual extern event _IUSBPhoneEvents_OnPhoneSpeakerEventHandler OnPhoneSpeaker;
		public virtual extern event _IUSBPhoneEvents_OnPhoneLineEventHandler OnPhoneLine;
	}

	/// <summary>
	/// Handset object: the shared state calls and events plus EnableAutoHook.
	/// </summary>
	[ComSourceInterfaces("USBPhoneLib._IUSBPhoneEvents\0\0")]
	[ClassInterface(((short)0))]
	[Guid("3F398153-1645-4AB4-B521-9F89A1969B89")]
	[ComImport]
	public class USBHandsetClass : IUSBPhoneCommands, USBHandset, _IUSBPhoneEvents_Event, IUSBHandset
	{
		[DispId(1)]
		public virtual extern bool IsStateSupported([In] PHONE_STATE enPhoneState);
		[DispId(2)]
		public virtual extern PHONE_STATE_ATTR GetState([In] PHONE_STATE enPhoneState);
		[DispId(3)]
		public virtual extern void SetState([In] PHONE_STATE enPhoneState, [In] PHONE_STATE_ATTR enPhoneStateAttr);
		public virtual extern void EnableAutoHook([In] bool vntbEnableAutoHook);
		public virtual extern event _IUSBPhoneEvents_OnPhoneHookEventHandler OnPhoneHook;
		public virtual extern event _IUSBPhoneEvents_OnPhoneDTMFEventHandler OnPhoneDTMF;
		public virtual extern event _IUSBPhoneEvents_OnPhoneFuncEventHandler OnPhoneFunc;
		public virtual extern event _IUSBPhoneEvents_OnUnknownEventEventHandler OnUnknownEvent;
		public virtual extern event _IUSBPhoneEvents_OnErrorEventHandler OnError;
		public virtual extern event _IUSBPhoneEvents_OnPhoneSpeakerEventHandler OnPhoneSpeaker;
		public virtual extern event _IUSBPhoneEvents_OnPhoneLineEventHandler OnPhoneLine;
	}

	/// <summary>
	/// Offers only the shared state calls and the seven events.
	/// </summary>
	[ComSourceInterfaces("USBPhoneLib._IUSBPhoneEvents\0\0")]
	[Guid("55173C3B-F27C-4648-9AA4-BA2347AD370F")]
	[ClassInterface(((short)0))]
	[ComImport]
	public class USBPhoneCommandsClass : IUSBPhoneCommands, USBPhoneCommands, 
		_IUSBPhoneEvents_Event
	{
		[DispId(1)]
		public virtual extern bool IsStateSupported([In] PHONE_STATE enPhoneState);
		[DispId(2)]
		public virtual extern PHONE_STATE_ATTR GetState([In] PHONE_STATE enPhoneState);
		[DispId(3)]
		public virtual extern void SetState([In] PHONE_STATE enPhoneState, [In] PHONE_STATE_ATTR enPhoneStateAttr);
		public virtual extern event _IUSBPhoneEvents_OnPhoneHookEventHandler OnPhoneHook;
		public virtual extern event _IUSBPhoneEvents_OnPhoneDTMFEventHandler OnPhoneDTMF;
		public virtual extern event _IUSBPhoneEvents_OnPhoneFuncEventHandler OnPhoneFunc;
		public virtual extern event _IUSBPhoneEvents_OnUnknownEventEventHandler OnUnknownEvent;
		public virtual extern event _IUSBPhoneEvents_OnErrorEventHandler OnError;
		public virtual extern event _IUSBPhoneEvents_OnPhoneSpeakerEventHandler OnPhoneSpeaker;
		public virtual extern event _IUSBPhoneEvents_OnPhoneLineEventHandler OnPhoneLine;
	}

	/// <summary>
	/// The widest phone class: shared calls, EnableAutoHook and the full LCD set.
	/// </summary>
	[ComSourceInterfaces("USBPhoneLib._IUSBPhoneEvents\0\0")]
	[ClassInterface(((short)0))]
	[Guid("F93BF1A7-3E13-432C-BF2F-FAC3D593F87B")]
	[ComImport]
	public class USBPhoneLCDClass : IUSBPhoneCommands, USBPhoneLCD, _IUSBPhoneEvents_Event, 
		IUSBHandset, IUSBPhoneLCD
	{
		[DispId(1)]
		public virtual extern bool IsStateSupported([In] PHONE_STATE enPhoneState);
		[DispId(2)]
		public virtual extern PHONE_STATE_ATTR GetState([In] PHONE_STATE enPhoneState);
		[DispId(3)]
		public virtual extern void SetState([In] PHONE_STATE enPhoneState, [In] PHONE_STATE_ATTR enPhoneStateAttr);
		public virtual extern void EnableAutoHook([In] bool vntbEnableAutoHook);
		public virtual extern void SetBackLight([In] PHONE_STATE_ATTR enBackLightState);
		public virtual extern void SetContrast([In] byte byContrastValue);
		public virtual extern void Clear();
		public virtual extern void SetBitmap([In] ushort uLeft, [In] ushort uTop, [In] ushort uRight, [In] ushort uBottom, 
			[In] Array saBitmapBits);
		public virtual extern event _IUSBPhoneEvents_OnPhoneHookEventHandler OnPhoneHook;
		public virtual extern event _IUSBPhoneEvents_OnPhoneDTMFEventHandler OnPhoneDTMF;
		public virtual extern event _IUSBPhoneEvents_OnPhoneFuncEventHandler OnPhoneFunc;
		public virtual extern event _IUSBPhoneEvents_OnUnknownEventEventHandler OnUnknownEvent;
		public virtual extern event _IUSBPhoneEvents_OnErrorEventHandler OnError;
		public virtual extern event _IUSBPhoneEvents_OnPhoneSpeakerEventHandler OnPhoneSpeaker;
		public virtual extern event _IUSBPhoneEvents_OnPhoneLineEventHandler OnPhoneLine;
	}

	/// <summary>
	/// Creating this class gives the discovery service that produces device IDs.
	/// </summary>
	[TypeLibType(((short)2))]
	[Guid("16D8A4B1-18BF-473F-81A4-892970281B96")]
	[ClassInterface(((short)0))]
	[ComSourceInterfaces("USBPhoneLib._IHIDServicesEvents\0\0")]
	[ComImport]
	public class USBPhoneServicesClass : IHIDServices, USBPhoneServices, _IHIDServicesEvents_Event
	{
		[DispId(1)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IHIDDeviceIDs GetDeviceIDs();
		[DispId(2)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IHIDDevice OpenDevice([In] [MarshalAs(UnmanagedType.BStr)]
			string bstrDeviceID);
		[DispId(3)]
		[return: MarshalAs(UnmanagedType.Interface)]
		public virtual extern IHIDAttributesEx GetHIDAttributesEx([In] [MarshalAs(UnmanagedType.BStr)]
			string bstrDeviceID);
		/// <summary>
		/// Plug events report devices arriving and leaving, so a cached ID list from GetDeviceIDs
		/// can go stale.
		/// </summary>
		public virtual extern event _IHIDServicesEvents_OnPlugInDeviceEventHandler OnPlugInDevice;
		public virtual extern event _IHIDServicesEvents_OnPlugOutDeviceEventHandler OnPlugOutDevice;
	}
}
