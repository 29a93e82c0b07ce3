/*
 * Wraps the COM collection of an installed keyboard's languages. It can be counted, indexed by
 * int, walked with foreach, refreshed, and extended by a BCP 47 code or a Windows language id.
 * Items come back as language-entry interfaces.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Keyman10Interop;

namespace Keyman10Interop
{
	[Guid("F5CFFF42-4294-44C7-8F97-67EB2E83BB1F")]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	internal interface IKeymanKeyboardLanguagesInstalled : IKeymanCollection
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(401)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string SerializeXML([In] tagKeymanSerializeFlags Flags, [In, MarshalAs(UnmanagedType.BStr)] string ImagePath, [MarshalAs(UnmanagedType.Struct)] out object References);

		[DispId(1)]
		int Count { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }

		/// <summary>
		/// DispId -4 is the COM new-enumerator id. The custom marshaler turns the COM enumerator
		/// into an IEnumerator, which is what lets foreach walk the items. The restricted flag
		/// hides this member from late-bound browsing.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FRestricted), DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		IEnumerator GetEnumerator();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		void Refresh();

		/// <summary>
		/// DispId 0 with the default-collection flag makes this the default member, so late-bound
		/// callers can index the collection directly. The managed indexer is exposed under the name
		/// Items.
		/// </summary>
		[DispId(0), IndexerName("Items")]
		IKeymanKeyboardLanguageInstalled this[[In] int Index] { [DispId(0), TypeLibFunc(TypeLibFuncFlags.FDefaultCollelem), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		/// <summary>
		/// The two install calls take the language either as a BCP 47 string or as an int language
		/// id.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x10)]
		void Install([In, MarshalAs(UnmanagedType.BStr)] string BCP47Code);

		[DispId(0x11), MethodImpl(MethodImplOptions.InternalCall)]
		void InstallByLangID([In] int LangID);
	}
}
