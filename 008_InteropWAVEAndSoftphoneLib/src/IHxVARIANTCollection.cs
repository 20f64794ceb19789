using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace Interop.WAVEAndSoftphoneLib {

	/// <summary>
	/// Dual interface, so callers can bind through the vtable or through IDispatch using the
	/// DispIds.
	/// </summary>
	[ Guid( "EBF4E1EB-F5DE-4331-AEC3-5007F734F73C" ), TypeLibType( TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable )]
	[ComImport]
	public interface IHxVARIANTCollection : IEnumerable
	{
		/// <summary>
		/// new hides IEnumerable.GetEnumerator so that the COM DISPID_NEWENUM member is bound with
		/// the enumerator marshaler.
		/// </summary>
		[return: MarshalAs( UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[MethodImpl( MethodImplOptions.InternalCall )]
		[DispId( -4 )]
		new IEnumerator GetEnumerator();

		[MethodImpl( MethodImplOptions.InternalCall )]
		[DispId( 2 )]
		void Add([In]  [MarshalAs( UnmanagedType.Struct )] object pVal);

		/// <summary>
		/// Count and the 1-based item indexer, which the softphone module reads. Their DispIds
		/// (1 and the default member 0) and their slots after Add are given here, not taken from
		/// the component's type library.
		/// </summary>
		[DispId( 1 )]
		int Count { [MethodImpl( MethodImplOptions.InternalCall )] [DispId( 1 )] get; }

		[DispId( 0 )]
		object this[[In] int index] { [MethodImpl( MethodImplOptions.InternalCall )] [DispId( 0 )] [return: MarshalAs( UnmanagedType.Struct )] get; }
	}
}
