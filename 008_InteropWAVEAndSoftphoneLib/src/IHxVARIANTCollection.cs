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
	}
}
