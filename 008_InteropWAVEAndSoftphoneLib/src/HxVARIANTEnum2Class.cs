/*
 * Runtime-callable wrapper for a creatable COM enumerator class; its only member, init, passes a
 * collection and a starting position straight through COM interop to the component.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;


namespace Interop.WAVEAndSoftphoneLib {
	[Guid( "3256BD73-087D-4C8E-ADC2-925AAF3B788E" ), ClassInterface( ClassInterfaceType.None ), TypeLibType( TypeLibTypeFlags.FCanCreate )]
	[ComImport]
	public class HxVARIANTEnum2Class : IHxVARIANTEnum, HxVARIANTEnum2
	{
		[MethodImpl( MethodImplOptions.InternalCall )]
		public virtual extern void init([In]  [MarshalAs( UnmanagedType.Interface )] HxVARIANTCollection2 pCol, [In]  int start);
	}
}
