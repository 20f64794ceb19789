/*
 * Runtime-callable wrapper for a creatable COM audio class. It holds no managed state: every
 * extern member is forwarded by the runtime to the COM object, and each DispId fixes the dispatch
 * ID that call uses. Devices are chosen by an integer deviceType, which the same methods use for
 * names, volume, playback, pausing and buffer discard counts, and strings cross the boundary as
 * BSTRs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace Interop.WAVEAndSoftphoneLib {
	[Guid( "1D5F9B3F-5A32-4D91-8DA4-5642663AC7D9" ), ClassInterface( ClassInterfaceType.None ), TypeLibType( TypeLibTypeFlags.FCanCreate )]
	[ComImport]
	public class HxWave2Class : IHxWave, HxWave2
	{
		/// <summary>
		/// The VARIANT result is marshaled to object, so the caller must cast it to the type the
		/// component actually returns.
		/// </summary>
		[return: MarshalAs( UnmanagedType.Struct )]
		[MethodImpl( MethodImplOptions.InternalCall )]
		[DispId( 1 )]
		public virtual extern object getDeviceNames([In]  int deviceType);

		[MethodImpl( MethodImplOptions.InternalCall )]
		[DispId( 2 )]
		public virtual extern void setDeviceByName([In]  int deviceType, [In]  [MarshalAs( UnmanagedType.BStr )] string name);

		[return: MarshalAs( UnmanagedType.BStr )]
		[MethodImpl( MethodImplOptions.InternalCall )]
		[DispId( 3 )]
		public virtual extern string getDeviceName([In]  int deviceType);

		[MethodImpl( MethodImplOptions.InternalCall )]
		[DispId( 4 )]
		public virtual extern void startVoicePath();

		[MethodImpl( MethodImplOptions.InternalCall )]
		[DispId( 5 )]
		public virtual extern void stopVoicePath();

		[MethodImpl( MethodImplOptions.InternalCall )]
		[DispId( 6 )]
		public virtual extern void muteInput();

		[MethodImpl( MethodImplOptions.InternalCall )]
		[DispId( 7 )]
		public virtual extern void unmuteInput();

		/// <summary>
		/// percentOfMax goes to the component exactly as given; this wrapper applies no range check
		/// of its own.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )]
		[DispId( 8 )]
		public virtual extern void setDeviceVolume([In]  int deviceType, [In]  int percentOfMax);

		[MethodImpl( MethodImplOptions.InternalCall )]
		[DispId( 9 )]
		public virtual extern int getDeviceVolume([In]  int deviceType);

		/// <summary>
		/// looping is an int, not a bool, so the component receives the raw integer value the
		/// caller passes.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )]
		[DispId( 10 )]
		public virtual extern void playFileToDevice([In]  int deviceType, [In]  [MarshalAs( UnmanagedType.BStr )] string filename, [In]  int looping);

		[MethodImpl( MethodImplOptions.InternalCall )]
		[DispId( 11 )]
		public virtual extern void stopPlayingToDevice([In]  int deviceType);

		/// <summary>
		/// The wrapper keeps no recording state, so each of the three recording calls passes the
		/// file name itself.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )]
		[DispId( 12 )]
		public virtual extern void startRecording([In]  [MarshalAs( UnmanagedType.BStr )] string filename);

		[MethodImpl( MethodImplOptions.InternalCall )]
		[DispId( 13 )]
		public virtual extern void pauseRecording([In]  [MarshalAs( UnmanagedType.BStr )] string filename);

		[MethodImpl( MethodImplOptions.InternalCall )]
		[DispId( 14 )]
		public virtual extern void stopRecording([In]  [MarshalAs( UnmanagedType.BStr )] string filename);

		/// <summary>
		/// Mute state comes back as a plain int in the component's own encoding, not as a bool.
		/// </summary>
		[MethodImpl( MethodImplOptions.InternalCall )]
		[DispId( 15 )]
		public virtual extern int getMuteInputState();

		[MethodImpl( MethodImplOptions.InternalCall )]
		[DispId( 16 )]
		public virtual extern void pausePlayingToDevice([In]  int deviceType);

		[MethodImpl( MethodImplOptions.InternalCall )]
		[DispId( 17 )]
		public virtual extern void resumePlayingToDevice([In]  int deviceType);

		[MethodImpl( MethodImplOptions.InternalCall )]
		[DispId( 18 )]
		public virtual extern int getBufferDiscards([In]  int deviceType);

		[MethodImpl( MethodImplOptions.InternalCall )]
		[DispId( 19 )]
		public virtual extern bool isDefaultDevice([In]  int deviceType);

		[MethodImpl( MethodImplOptions.InternalCall )]
		[DispId( 20 )]
		public virtual extern void initialize([In]  int mode);

		[MethodImpl( MethodImplOptions.InternalCall )]
		[DispId( 21 )]
		public virtual extern void shutdown();
	}
}
