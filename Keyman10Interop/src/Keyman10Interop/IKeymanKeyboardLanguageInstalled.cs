/*
 * Represents one language entry of an installed keyboard: its BCP 47 code, Windows language id and
 * input-profile GUID, a link to the owning keyboard, and a call that removes just this entry. Each
 * member forwards to the COM object. ProfileGUID comes back as a Guid struct rather than a string.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Keyman10Interop;

namespace Keyman10Interop
{
	[Guid("2162FBDF-A165-4460-B99A-BF1FA3C96B76")]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	internal interface IKeymanKeyboardLanguageInstalled : IKeymanObject
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(401)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string SerializeXML([In] tagKeymanSerializeFlags Flags, [In, MarshalAs(UnmanagedType.BStr)] string ImagePath, [MarshalAs(UnmanagedType.Struct)] out object References);

		[DispId(1)]
		string BCP47Code { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(3)]
		int LangID { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }

		[DispId(4)]
		IKeymanKeyboardInstalled OwnerKeyboard { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(5)]
		Guid ProfileGUID { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; }

		[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
		void Uninstall();
	}
}
