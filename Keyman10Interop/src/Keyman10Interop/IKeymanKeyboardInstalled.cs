/*
 * Exposes an installed keyboard to managed code. It carries the same metadata a keyboard file
 * reports, plus per-installation state: its languages, options, owning package and visual
 * keyboard, and the calls that change that installation. DispIds 1–14 and 401 match those in the
 * keyboard-file interface, so a late-bound caller can use those ids on either kind. DispIds
 * 257–265 cover the installed-only members. Each member forwards to the COM object. Members must
 * stay in their current order, because vtable slots follow declaration order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Keyman10Interop;
using stdole;

namespace Keyman10Interop
{
	[Guid("DF01AA44-06FC-46AC-A6E9-31102C30F5CA")]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	internal interface IKeymanKeyboardInstalled : IKeymanKeyboard
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(401)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string SerializeXML([In] tagKeymanSerializeFlags Flags, [In, MarshalAs(UnmanagedType.BStr)] string ImagePath, [MarshalAs(UnmanagedType.Struct)] out object References);

		[DispId(1)]
		IPicture Bitmap { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(2)]
		string Copyright { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(3)]
		string DefaultBCP47Languages { [DispId(3), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(4)]
		int DefaultPrimaryLanguage { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; }

		[DispId(5)]
		string DefaultWindowsLanguages { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(6)]
		IKeymanHotkey DefaultHotkey { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(7), ComAliasName("Keyman10Interop.KeymanKeyboardEncodings")]
		KeymanKeyboardEncodings Encodings { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [return: ComAliasName("Keyman10Interop.KeymanKeyboardEncodings")] get; }

		[DispId(8)]
		string Filename { [MethodImpl(MethodImplOptions.InternalCall), DispId(8)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetCharsUsed();

		[DispId(10)]
		string ID { [DispId(10), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(11), ComAliasName("Keyman10Interop.KeymanKeyboardLayoutType")]
		KeymanKeyboardLayoutType LayoutType { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] [return: ComAliasName("Keyman10Interop.KeymanKeyboardLayoutType")] get; }

		[DispId(12)]
		string Message { [DispId(12), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(13)]
		string Name { [DispId(13), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(14)]
		string Version { [DispId(14), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(257)]
		string IconFilename { [MethodImpl(MethodImplOptions.InternalCall), DispId(257)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		/// <summary>
		/// Filename is passed as a BSTR and the COM object performs the work. A failing HRESULT
		/// surfaces as an exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(258)]
		void InstallVisualKeyboard([In, MarshalAs(UnmanagedType.BStr)] string Filename);

		/// <summary>
		/// KeymanID is an int kept apart from the string ID at DispId 10. Nothing here converts one
		/// into the other.
		/// </summary>
		[DispId(259)]
		int KeymanID { [MethodImpl(MethodImplOptions.InternalCall), DispId(259)] get; }

		/// <summary>
		/// Returns the language collection for this keyboard. Each item in it exposes an
		/// OwnerKeyboard typed as this interface.
		/// </summary>
		[DispId(260)]
		IKeymanKeyboardLanguagesInstalled Languages { [MethodImpl(MethodImplOptions.InternalCall), DispId(260)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		/// <summary>
		/// Loaded is the only property here with a setter. Assigning it forwards the bool to the
		/// COM object, and reading it asks the COM object again, since the interface holds no state
		/// of its own.
		/// </summary>
		[DispId(261)]
		bool Loaded { [MethodImpl(MethodImplOptions.InternalCall), DispId(261)] get; [param: In] [MethodImpl(MethodImplOptions.InternalCall), DispId(261)] set; }

		/// <summary>
		/// Returns the options collection, whose items carry a name and a writable string value.
		/// </summary>
		[DispId(262)]
		IKeymanKeyboardOptions Options { [MethodImpl(MethodImplOptions.InternalCall), DispId(262)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(263)]
		IKeymanPackageInstalled OwnerPackage { [MethodImpl(MethodImplOptions.InternalCall), DispId(263)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(264)]
		IKeymanVisualKeyboard VisualKeyboard { [MethodImpl(MethodImplOptions.InternalCall), DispId(264)] [return: MarshalAs(UnmanagedType.Interface)] get; }

		/// <summary>
		/// Removal happens inside the COM object. A failing HRESULT is raised as a managed
		/// exception.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(265)]
		void Uninstall();
	}
}
