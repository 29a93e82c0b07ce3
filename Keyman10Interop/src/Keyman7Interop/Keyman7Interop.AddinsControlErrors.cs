/*
 * Declares dual, dispatchable COM interfaces through which managed code calls a native server for
 * add-ins, add-in collections, a control object, errors and hotkeys. Every interface starts with
 * SerializeXML (DispId 401) and UniqueIndex (DispId 402), and each derived interface lists its
 * base members again before its own. A COM import interface does not inherit vtable slots from its
 * base, so the slot order comes only from the order of declarations here. All methods are
 * InternalCall stubs: the runtime marshals strings as BSTR, object as VARIANT and interfaces as
 * COM pointers, and it turns failing HRESULTs into exceptions.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Collections;

namespace Keyman7Interop
{

	/// <summary>
	/// TypeLibType marks the interface dual and dispatchable. Calls go
	/// through the vtable in declaration order, so slots must match the server's layout exactly.
	/// </summary>
	[ComImport, Guid("54D44E7B-31E3-42F6-A0AF-FD54E30E0A96"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	internal interface IKeymanAddinFile : IKeymanAddin
	{
		/// <summary>
		/// Returns the serialized XML as a BSTR, and the References result as a VARIANT. Flags and
		/// ImagePath pass through to the server unchanged. This member has to keep the first slot
		/// in every interface that repeats it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(401)]
		void SerializeXML([Out, MarshalAs(UnmanagedType.BStr)] out string XML, [In] tagKeymanSerializeFlags Flags, [MarshalAs(UnmanagedType.BStr), In] string ImagePath, [MarshalAs(UnmanagedType.Struct)] out object References);

		/// <summary>
		/// This is read-only. There is no setter slot, so adding a setter would shift every slot
		/// that follows it.
		/// </summary>
		[DispId(402)]
		int UniqueIndex
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(402)]
			get;
		}

		/// <summary>
		/// The package comes back as a raw COM interface pointer, wrapped in a runtime callable
		/// wrapper typed as IKeymanPackage.
		/// </summary>
		[DispId(1)]
		IKeymanPackage OwnerPackage
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(2)]
		string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(3)]
		string Filename
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(4)]
		string Description
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// Takes no arguments. In IKeymanAddinInstalled, DispId 5 is InstalledByAdmin instead, so a
		/// DispId is only meaningful within its own interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
		void Install();
	}

	/// <summary>
	/// This interface shares the first six slots with IKeymanAddinFile. From DispId 5 onward it has
	/// a bool property and Uninstall where the file form has Install.
	/// </summary>
	[ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("75864AF3-55D2-4D9E-9937-A58962AD6D75")]
	internal interface IKeymanAddinInstalled : IKeymanAddin
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(401)]
		void SerializeXML([Out, MarshalAs(UnmanagedType.BStr)] out string XML, [In] tagKeymanSerializeFlags Flags, [MarshalAs(UnmanagedType.BStr), In] string ImagePath, [MarshalAs(UnmanagedType.Struct)] out object References);

		[DispId(402)]
		int UniqueIndex
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(402)]
			get;
		}

		[DispId(1)]
		IKeymanPackage OwnerPackage
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		[DispId(2)]
		string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(3)]
		string Filename
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(4)]
		string Description
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// With COM interop's default marshaling, the bool crosses the boundary as a VARIANT_BOOL.
		/// </summary>
		[DispId(5)]
		bool InstalledByAdmin
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
			get;
		}

		[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
		void Uninstall();
	}

	/// <summary>
	/// This is the add-in collection without an indexer. Item access by index is added only in
	/// IKeymanAddinsInstalled.
	/// </summary>
	[ComImport, Guid("F331F8D8-313F-47A8-A8BF-F136ED1F0399"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	internal interface IKeymanAddins : IKeymanCollection
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(401)]
		void SerializeXML([Out, MarshalAs(UnmanagedType.BStr)] out string XML, [In] tagKeymanSerializeFlags Flags, [MarshalAs(UnmanagedType.BStr), In] string ImagePath, [MarshalAs(UnmanagedType.Struct)] out object References);

		[DispId(402)]
		int UniqueIndex
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(402)]
			get;
		}

		/// <summary>
		/// Count is declared read-only here, matching the declaration in IKeymanCollection.
		/// </summary>
		[DispId(1)]
		int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
			get;
		}

		/// <summary>
		/// DispId -4 is the standard new-enum member. The custom marshaler wraps the returned
		/// IEnumVARIANT as an IEnumerator, so foreach works. FRestricted hides it.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FRestricted), DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();

		/// <summary>
		/// Refresh takes no arguments and returns nothing. How it rebuilds the list is left
		/// entirely to the server.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		void Refresh();
	}

	/// <summary>
	/// Repeats every IKeymanAddins slot in the same order, then adds the indexer and Install after
	/// Refresh.
	/// </summary>
	[ComImport, Guid("B914334C-84E6-4A22-BA25-72516533CEC5"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	internal interface IKeymanAddinsInstalled : IKeymanAddins
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(401)]
		void SerializeXML([Out, MarshalAs(UnmanagedType.BStr)] out string XML, [In] tagKeymanSerializeFlags Flags, [MarshalAs(UnmanagedType.BStr), In] string ImagePath, [MarshalAs(UnmanagedType.Struct)] out object References);

		[DispId(402)]
		int UniqueIndex
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(402)]
			get;
		}

		[DispId(1)]
		int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
			get;
		}

		[TypeLibFunc(TypeLibFuncFlags.FRestricted), DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		void Refresh();

		/// <summary>
		/// The index is passed as a VARIANT, so its accepted types are decided by the server.
		/// DispId 0 with FDefaultCollelem makes this the default member for late-bound callers.
		/// IndexerName renames the accessor to get_Items.
		/// </summary>
		[DispId(0)]
		[IndexerName("Items")]
		IKeymanAddinInstalled this[[MarshalAs(UnmanagedType.Struct), In] object Index]
		{
			[MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FDefaultCollelem | TypeLibFuncFlags.FUiDefault), DispId(0)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// Force is a bool, so it goes across as a VARIANT_BOOL like the other bool members. Its
		/// effect is defined by the server.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
		void Install([MarshalAs(UnmanagedType.BStr), In] string Filename, [In] bool Force);
	}

	/// <summary>
	/// This also implements IEnumerable. The new GetEnumerator hides IEnumerable's version, so
	/// foreach over any collection interface below reaches the COM enumerator.
	/// </summary>
	[ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("49C87E53-E98C-4E01-BA36-124A4E6E0F39")]
	internal interface IKeymanCollection : IKeymanObject, IEnumerable
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(401)]
		void SerializeXML([Out, MarshalAs(UnmanagedType.BStr)] out string XML, [In] tagKeymanSerializeFlags Flags, [MarshalAs(UnmanagedType.BStr), In] string ImagePath, [MarshalAs(UnmanagedType.Struct)] out object References);

		[DispId(402)]
		int UniqueIndex
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(402)]
			get;
		}

		[DispId(1)]
		int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
			get;
		}

		/// <summary>
		/// The attribute order differs from the copy in IKeymanAddins, but only the order of member
		/// declarations sets the slot.
		/// </summary>
		[DispId(-4), TypeLibFunc(TypeLibFuncFlags.FRestricted), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		void Refresh();
	}

	/// <summary>
	/// This is the control interface. Its ActiveKeyboard property is the only member here that
	/// takes or returns another interface from this set.
	/// </summary>
	[ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("41D70310-3C7D-4A8E-9403-126342D2DD26")]
	internal interface IKeymanControl : IKeymanObject
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(401)]
		void SerializeXML([Out, MarshalAs(UnmanagedType.BStr)] out string XML, [In] tagKeymanSerializeFlags Flags, [MarshalAs(UnmanagedType.BStr), In] string ImagePath, [MarshalAs(UnmanagedType.Struct)] out object References);

		[DispId(402)]
		int UniqueIndex
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(402)]
			get;
		}

		/// <summary>
		/// The getter and setter share DispId 1. The setter passes the interface pointer in, and a
		/// null reference goes across as a null pointer.
		/// </summary>
		[DispId(1)]
		IKeymanKeyboardInstalled ActiveKeyboard
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
			[param: In, MarshalAs(UnmanagedType.Interface)]
			set;
		}

		[DispId(2)]
		bool VisualKeyboardVisible
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
			get;
		}

		[DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
		void StartVisualKeyboard();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
		void StopVisualKeyboard();

		/// <summary>
		/// The start and stop methods each take the same unsigned 32-bit ProductID. What that value
		/// identifies is defined by the server.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
		void StartKeyman32Engine([In] uint ProductID);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
		void StopKeyman32Engine([In] uint ProductID);

		/// <summary>
		/// LastActiveWindow and LastFocusWindow are unsigned 32-bit values. Anything wider would
		/// not fit without changing the signature.
		/// </summary>
		[DispId(7)]
		uint LastActiveWindow
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
			get;
		}

		[DispId(8)]
		uint LastFocusWindow
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
			get;
		}

		/// <summary>
		/// RegisterControllerWindow and UnregisterControllerWindow take the same kind of uint
		/// value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
		void RegisterControllerWindow([In] uint Value);

		[DispId(10), MethodImpl(MethodImplOptions.InternalCall)]
		void UnregisterControllerWindow([In] uint Value);

		/// <summary>
		/// From here the DispIds jump to the 301–305 range, but these slots still follow directly
		/// after UnregisterControllerWindow.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(301)]
		void RefreshKeyman();

		/// <summary>
		/// Read and write share DispId 302, so the getter and setter occupy two adjacent slots.
		/// </summary>
		[DispId(302)]
		bool AutoRefresh
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(302)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(302)]
			[param: In]
			set;
		}

		/// <summary>
		/// DisableUserInterface and EnableUserInterface come as a pair with consecutive DispIds.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(303)]
		void DisableUserInterface();

		[DispId(304), MethodImpl(MethodImplOptions.InternalCall)]
		void EnableUserInterface();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(305)]
		void ShutdownKeyman32Engine();
	}

	/// <summary>
	/// This holds one error entry: a code, a description, a severity and a list of string
	/// parameters read by index.
	/// </summary>
	[ComImport, Guid("0E4963E8-0A3B-4910-BE59-E6A869B34C43"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	internal interface IKeymanError : IKeymanObject
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(401)]
		void SerializeXML([Out, MarshalAs(UnmanagedType.BStr)] out string XML, [In] tagKeymanSerializeFlags Flags, [MarshalAs(UnmanagedType.BStr), In] string ImagePath, [MarshalAs(UnmanagedType.Struct)] out object References);

		[DispId(402)]
		int UniqueIndex
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(402)]
			get;
		}

		[DispId(1)]
		int ErrorCode
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
			get;
		}

		[DispId(2)]
		string Description
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(6)]
		int ParameterCount
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
			get;
		}

		/// <summary>
		/// A C# interface cannot declare two indexers with the same int parameter list. So only
		/// Parameter is an indexer, and ParameterValue is declared below as a bare accessor.
		/// </summary>
		[DispId(7)]
		[IndexerName("Parameter")]
		string this[[In] int Index]
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// SpecialName marks this as a property getter, so DispId 8 is still exposed as the
		/// ParameterValue property even though C# sees it as a method.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		[SpecialName, MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
		string get_ParameterValue([In] int Index);

		/// <summary>
		/// Severity has DispId 3 but sits in the last slot, because slot order comes from
		/// declaration order, not from DispId.
		/// </summary>
		[DispId(3)]
		int Severity
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(3)]
			get;
		}
	}

	/// <summary>
	/// This is the error collection. Unlike the add-in collection, it is indexed by an int and adds
	/// reboot and clear operations.
	/// </summary>
	[ComImport, Guid("D3BB819F-66BF-4ADF-B6E8-F1E267095CC9"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	internal interface IKeymanErrors : IKeymanCollection
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(401)]
		void SerializeXML([Out, MarshalAs(UnmanagedType.BStr)] out string XML, [In] tagKeymanSerializeFlags Flags, [MarshalAs(UnmanagedType.BStr), In] string ImagePath, [MarshalAs(UnmanagedType.Struct)] out object References);

		[DispId(402)]
		int UniqueIndex
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(402)]
			get;
		}

		[DispId(1)]
		int Count
		{
			[DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
			get;
		}

		[DispId(-4), TypeLibFunc(TypeLibFuncFlags.FRestricted), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();

		[MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
		void Refresh();

		/// <summary>
		/// Unlike IKeymanAddinsInstalled, this index is a plain int, not a VARIANT, and the getter
		/// is not flagged FUiDefault.
		/// </summary>
		[DispId(0), IndexerName("Items")]
		IKeymanError this[[In] int Index]
		{
			[DispId(0), TypeLibFunc(TypeLibFuncFlags.FDefaultCollelem), MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}

		/// <summary>
		/// SetReboot writes the flag that RebootRequired reads back. No argument is passed in.
		/// </summary>
		[DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
		void SetReboot();

		[DispId(6)]
		bool RebootRequired
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
			get;
		}

		/// <summary>
		/// Clear sits in the final slot after RebootRequired, so any new member must go after it to
		/// keep the existing layout.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
		void Clear();
	}

	/// <summary>
	/// A hotkey exposes two read-write integers after the shared serialization members.
	/// </summary>
	[ComImport, Guid("AE08C3B5-3376-4159-A330-C2C7129DCFAA"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
	internal interface IKeymanHotkey : IKeymanObject
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(401)]
		void SerializeXML([Out, MarshalAs(UnmanagedType.BStr)] out string XML, [In] tagKeymanSerializeFlags Flags, [MarshalAs(UnmanagedType.BStr), In] string ImagePath, [MarshalAs(UnmanagedType.Struct)] out object References);

		[DispId(402)]
		int UniqueIndex
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(402)]
			get;
		}

		/// <summary>
		/// The getter and setter share DispId 201. The meaning of the integer is defined by the
		/// server.
		/// </summary>
		[DispId(201)]
		int Value
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(201)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(201)]
			[param: In]
			set;
		}

		/// <summary>
		/// Target is also a read-write int with a shared DispId of 202, so it takes two slots, the
		/// getter first.
		/// </summary>
		[DispId(202)]
		int Target
		{
			[MethodImpl(MethodImplOptions.InternalCall), DispId(202)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall), DispId(202)]
			[param: In]
			set;
		}
	}
}
