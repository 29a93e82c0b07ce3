/*
 * Declares the COM interface that lets managed code read a keyboard file's metadata and install
 * that keyboard. Every call is forwarded to the underlying COM object. The interface is dual. Each
 * DispId serves late-bound IDispatch calls, while each member's place in the declaration fixes its
 * early-bound vtable slot. Members of a base interface are not carried into a ComImport vtable, so
 * any that are shared must be redeclared in matching order. Reordering members here would move
 * slots even when the DispIds stay the same.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Keyman10Interop;
using stdole;

namespace Keyman10Interop
{
	[Guid("80959B80-C7A9-4EB1-AB46-3762F8E5315B")]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	internal interface IKeymanKeyboardFile : IKeymanKeyboard
	{
		/// <summary>
		/// Returns the XML as a BSTR and fills References with a VARIANT, which reaches the caller
		/// boxed as whatever type the COM side stored.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(401)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string SerializeXML([In] tagKeymanSerializeFlags Flags, [In, MarshalAs(UnmanagedType.BStr)] string ImagePath, [MarshalAs(UnmanagedType.Struct)] out object References);

		[DispId(1)]
		IPicture Bitmap { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(2)]
		string Copyright { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(3)]
		string DefaultBCP47Languages { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(4)]
		int DefaultPrimaryLanguage { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }

		[DispId(5)]
		string DefaultWindowsLanguages { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(6)]
		IKeymanHotkey DefaultHotkey { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		/// <summary>
		/// ComAliasName keeps the type-library alias for this enum-typed property, but the value
		/// crosses the boundary as a plain integer enum.
		/// </summary>
		[DispId(7), ComAliasName("Keyman10Interop.KeymanKeyboardEncodings")]
		KeymanKeyboardEncodings Encodings { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [return: ComAliasName("Keyman10Interop.KeymanKeyboardEncodings")] get; }

		[DispId(8)]
		string Filename { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetCharsUsed();

		[DispId(10)]
		string ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(10)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(11), ComAliasName("Keyman10Interop.KeymanKeyboardLayoutType")]
		KeymanKeyboardLayoutType LayoutType { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [return: ComAliasName("Keyman10Interop.KeymanKeyboardLayoutType")] get; }

		[DispId(12)]
		string Message { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(13)]
		string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(14)]
		string Version { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		/// <summary>
		/// This is the only member of the interface that acts rather than reports. Force is
		/// marshaled as a COM boolean. A failing HRESULT from the install is raised as a managed
		/// exception instead of being returned.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(256)]
		void Install([In] bool Force);
	}
}
