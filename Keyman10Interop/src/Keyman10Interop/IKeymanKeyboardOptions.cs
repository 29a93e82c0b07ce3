/*
 * Wraps the COM collection of a keyboard's options. It supports Count, foreach enumeration,
 * Refresh, indexed access with a VARIANT index, and IndexOf, which maps a string ID to an int
 * position.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Keyman10Interop;

namespace Keyman10Interop
{
	[Guid("29D0C83A-DBCE-4C54-80F0-B45ABF9FAB49")]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	internal interface IKeymanKeyboardOptions : IKeymanCollection 
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(401)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string SerializeXML([In] tagKeymanSerializeFlags Flags, [In, MarshalAs(UnmanagedType.BStr)] string ImagePath, [MarshalAs(UnmanagedType.Struct)] out object References);

		[DispId(1)]
		int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// DispId -4 marks the enumerator. The custom marshaler adapts it so foreach works over the
		/// options.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FRestricted), DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		IEnumerator GetEnumerator();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		void Refresh();

		/// <summary>
		/// The index is marshaled as a VARIANT, so the runtime type the caller passes, such as int
		/// or string, reaches the COM object unchanged and is interpreted there.
		/// </summary>
		[IndexerName("Items"), DispId(0)]
		IKeymanKeyboardOption this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [DispId(0), MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FDefaultCollelem)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		/// <summary>
		/// Returns an int position for a string ID. What it returns for an ID that is not present
		/// is decided by the COM object.
		/// </summary>
		[DispId(0x10), MethodImpl(MethodImplOptions.InternalCall)]
		int IndexOf([In, MarshalAs(UnmanagedType.BStr)] string ID);
	}
}
