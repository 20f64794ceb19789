/*
 * Runtime-callable wrapper for a creatable COM collection class. Because it is marked ComImport
 * with ClassInterface None, every extern member is forwarded by the runtime to the COM object, and
 * the class exposes the members of IHxVARIANTCollection together with managed enumeration. Items
 * go in through Add and come back by index, through Count, or through the enumerator.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace Interop.WAVEAndSoftphoneLib {
	[Guid( "7C478705-5FBD-4767-BB59-2F1931B1F1A3" ), ClassInterface( ClassInterfaceType.None ), TypeLibType( TypeLibTypeFlags.FCanCreate )]
	[ComImport]
	public class HxVARIANTCollection2Class : IHxVARIANTCollection, HxVARIANTCollection2, IEnumerable
	{
		/// <summary>
		/// The custom marshaler turns the component's IEnumVARIANT into a managed IEnumerator, so
		/// foreach can walk the collection.
		/// </summary>
		[return: MarshalAs( UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" )]
		[MethodImpl( MethodImplOptions.InternalCall )]
		[DispId( -4 )]
		public virtual extern IEnumerator GetEnumerator();

		[MethodImpl( MethodImplOptions.InternalCall )]
		[DispId( 2 )]
		public virtual extern void Add([In]  [MarshalAs( UnmanagedType.Struct )] object pVal);

		[DispId( 1 )]
		public virtual extern int Count { [MethodImpl( MethodImplOptions.InternalCall )] [DispId( 1 )] get; }

		[DispId( 0 )]
		public virtual extern object this[[In] int index] { [MethodImpl( MethodImplOptions.InternalCall )] [DispId( 0 )] [return: MarshalAs( UnmanagedType.Struct )] get; }
	}
}
