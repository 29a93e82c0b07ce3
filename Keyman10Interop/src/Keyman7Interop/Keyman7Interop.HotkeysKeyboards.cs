/*
 * Declares managed views of COM dual interfaces for a hotkey collection, keyboards and keyboard
 * collections, so .NET code can call the native objects through their vtables or through IDispatch
 * using the DispIds given. IKeymanKeyboard holds the shared keyboard properties.
 * IKeymanKeyboardFile adds an install step for a keyboard read from a file.
 * IKeymanKeyboardInstalled adds load state and ownership for a keyboard that is already installed.
 * IKeymanKeyboardsInstalled extends IKeymanKeyboards with lookup by file, an indexer that returns
 * installed keyboards, and collection-level Install and Apply. Every interface is ComImport, so
 * inherited members are declared again with new in the base's order, and the declaration order
 * must match the native vtable.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Keyman7Interop
{
  /// <summary>
  /// The Guid must equal the native interface IID. Casting a runtime-callable wrapper to this
  /// interface runs QueryInterface with it, so a mismatch makes the cast fail.
  /// </summary>
  [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), ComImport, Guid("0E98E153-F019-4450-8D4C-1AE9A8CEE8F3")]
  internal interface IKeymanHotkeys : IKeymanCollection
  {
    /// <summary>
    /// Base members are repeated because a ComImport interface does not inherit its parents' vtable
    /// slots. These declarations fill the first slots, so moving or dropping one shifts every later
    /// method onto the wrong native entry.
    /// </summary>
    [DispId(401)]
    new void SerializeXML([MarshalAs(UnmanagedType.BStr)] out string XML, [In] tagKeymanSerializeFlags Flags, [In, MarshalAs(UnmanagedType.BStr)] string ImagePath, [MarshalAs(UnmanagedType.Struct)] out object References);

    [DispId(402)]
    new int UniqueIndex { [DispId(402)] get; }

    [DispId(1)]
    new int Count { [DispId(1)] get; }

    /// <summary>
    /// DispId -4 is the standard DISPID_NEWENUM. The custom marshaler wraps the returned
    /// IEnumVARIANT as an IEnumerator so foreach works, and FRestricted hides the member from
    /// type-library browsers.
    /// </summary>
    [DispId(-4), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new global::System.Collections.IEnumerator GetEnumerator();

    [DispId(2)]
    void Refresh();

    /// <summary>
    /// DispId 0 makes this the default member, and IndexerName exposes the C# indexer to other
    /// languages as Items. The index here is a plain int, unlike the VARIANT index of
    /// IKeymanKeyboardsInstalled.
    /// </summary>
    [DispId(0), IndexerName("Items")]
    IKeymanHotkey this[[In] int Index] { [DispId(0)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// Value and Target pass through as 32-bit integers, and the result comes back as an interface
    /// pointer wrapped for managed use.
    /// </summary>
    [DispId(404)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IKeymanHotkey Add([In] int Value, [In] int Target);

    [DispId(405)]
    new void Delete([In] int Index);

    [DispId(407)]
    new void Apply();

    [DispId(406)]
    new void Clear();
  }

  [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), ComImport, Guid("A4E08956-64AB-41F5-950B-3073F38D32B2")]
  internal interface IKeymanKeyboard : IKeymanObject
  {
    [DispId(401)]
    new void SerializeXML([MarshalAs(UnmanagedType.BStr)] out string XML, [In] tagKeymanSerializeFlags Flags, [In, MarshalAs(UnmanagedType.BStr)] string ImagePath, [MarshalAs(UnmanagedType.Struct)] out object References);

    [DispId(402)]
    new int UniqueIndex { [DispId(402)] get; }

    [DispId(1)]
    string Name { [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(2)]
    string Filename { [DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(3)]
    string Message { [DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(4)]
    string Copyright { [DispId(4)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    /// <summary>
    /// Hotkey is the only read-write property in IKeymanKeyboard. Its get and set share DispId 5,
    /// as a COM property pair does, and the value travels as a raw int.
    /// </summary>
    [DispId(5)]
    int Hotkey { [DispId(5)] get; [DispId(5)] [param: In] set; }

    /// <summary>
    /// Bitmap comes back as the OLE IPicture type from the stdole assembly, so callers need a
    /// reference to that assembly to use it.
    /// </summary>
    [DispId(6)]
    stdole.IPicture Bitmap { [DispId(6)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(9)]
    string KeyboardName { [DispId(9)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    /// <summary>
    /// ComAliasName records the type-library alias for the enum, but marshaling still passes the
    /// enum's underlying integer.
    /// </summary>
    [DispId(10), ComAliasName("Keyman7Interop.KeymanKeyboardEncodings")]
    KeymanKeyboardEncodings Encodings { [DispId(10)] [return: ComAliasName("Keyman7Interop.KeymanKeyboardEncodings")] get; }

    [ComAliasName("Keyman7Interop.KeymanKeyboardLayoutType"), DispId(301)]
    KeymanKeyboardLayoutType LayoutType { [DispId(301)] [return: ComAliasName("Keyman7Interop.KeymanKeyboardLayoutType")] get; }

  }

  [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), ComImport, Guid("0D773297-5EFA-40E9-B08A-813958DDCFE3")]
  internal interface IKeymanKeyboardFile : IKeymanKeyboard
  {
    [DispId(401)]
    new void SerializeXML([MarshalAs(UnmanagedType.BStr)] out string XML, [In] tagKeymanSerializeFlags Flags, [In, MarshalAs(UnmanagedType.BStr)] string ImagePath, [MarshalAs(UnmanagedType.Struct)] out object References);

    [DispId(402)]
    new int UniqueIndex { [DispId(402)] get; }

    [DispId(1)]
    new string Name { [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(2)]
    new string Filename { [DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(3)]
    new string Message { [DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(4)]
    new string Copyright { [DispId(4)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(5)]
    new int Hotkey { [DispId(5)] get; [DispId(5)] [param: In] set; }

    [DispId(6)]
    new stdole.IPicture Bitmap { [DispId(6)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(9)]
    new string KeyboardName { [DispId(9)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(10), ComAliasName("Keyman7Interop.KeymanKeyboardEncodings")]
    new KeymanKeyboardEncodings Encodings { [DispId(10)] [return: ComAliasName("Keyman7Interop.KeymanKeyboardEncodings")] get; }

    [DispId(301), ComAliasName("Keyman7Interop.KeymanKeyboardLayoutType")]
    new KeymanKeyboardLayoutType LayoutType { [DispId(301)] [return: ComAliasName("Keyman7Interop.KeymanKeyboardLayoutType")] get; }

    /// <summary>
    /// On a COM interface, bool parameters marshal as VARIANT_BOOL by default, so true reaches
    /// native code as -1 and false as 0.
    /// </summary>
    [DispId(11)]
    void Install([In] bool AllUsers, [In] bool Force);
  }

  [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), ComImport, Guid("2BA44E6E-C3EE-4ABE-B1EF-55FC386DDC1B")]
  internal interface IKeymanKeyboardInstalled : IKeymanKeyboard
  {
    [DispId(401)]
    new void SerializeXML([MarshalAs(UnmanagedType.BStr)] out string XML, [In] tagKeymanSerializeFlags Flags, [In, MarshalAs(UnmanagedType.BStr)] string ImagePath, [MarshalAs(UnmanagedType.Struct)] out object References);

    [DispId(402)]
    new int UniqueIndex { [DispId(402)] get; }

    [DispId(1)]
    new string Name { [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(2)]
    new string Filename { [DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(3)]
    new string Message { [DispId(3)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(4)]
    new string Copyright { [DispId(4)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(5)]
    new int Hotkey { [DispId(5)] get; [DispId(5)] [param: In] set; }

    [DispId(6)]
    new stdole.IPicture Bitmap { [DispId(6)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(9)]
    new string KeyboardName { [DispId(9)] [return: MarshalAs(UnmanagedType.BStr)] get; }

    [DispId(10), ComAliasName("Keyman7Interop.KeymanKeyboardEncodings")]
    new KeymanKeyboardEncodings Encodings { [DispId(10)] [return: ComAliasName("Keyman7Interop.KeymanKeyboardEncodings")] get; }

    [DispId(301), ComAliasName("Keyman7Interop.KeymanKeyboardLayoutType")]
    new KeymanKeyboardLayoutType LayoutType { [DispId(301)] [return: ComAliasName("Keyman7Interop.KeymanKeyboardLayoutType")] get; }

    /// <summary>
    /// Uninstall and the members after it are the slots added beyond IKeymanKeyboard. Their
    /// position after the repeated block fixes their vtable offsets.
    /// </summary>
    [DispId(11)]
    void Uninstall();

    [DispId(12)]
    int KeymanID { [DispId(12)] get; }

    /// <summary>
    /// Loaded can be written, so assigning it is a COM property-put call. A failing HRESULT from
    /// that call surfaces as a .NET exception rather than a return value.
    /// </summary>
    [DispId(13)]
    bool Loaded { [DispId(13)] get; [DispId(13)] [param: In] set; }

    [DispId(14)]
    bool InstalledByAdmin { [DispId(14)] get; }

    [DispId(15)]
    IKeymanPackageInstalled OwnerPackage { [DispId(15)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(16)]
    IKeymanVisualKeyboard VisualKeyboard { [DispId(16)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    [DispId(17)]
    void InstallVisualKeyboard([In, MarshalAs(UnmanagedType.BStr)] string Filename);

    [DispId(18)]
    IKeymanProduct OwnerProduct { [DispId(18)] [return: MarshalAs(UnmanagedType.Interface)] get; }

  }

  [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), ComImport, Guid("A3426A95-4890-4A64-870F-CEE536E91EFE")]
  internal interface IKeymanKeyboards : IKeymanCollection
  {
    [DispId(401)]
    new void SerializeXML([MarshalAs(UnmanagedType.BStr)] out string XML, [In] tagKeymanSerializeFlags Flags, [In, MarshalAs(UnmanagedType.BStr)] string ImagePath, [MarshalAs(UnmanagedType.Struct)] out object References);

    [DispId(402)]
    new int UniqueIndex { [DispId(402)] get; }

    [DispId(1)]
    new int Count { [DispId(1)] get; }

    [DispId(-4), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new global::System.Collections.IEnumerator GetEnumerator();

    [DispId(2)]
    new void Refresh();

    /// <summary>
    /// IndexOf sends the name as a BSTR and returns a plain int, with no managed check on the
    /// result.
    /// </summary>
    [DispId(5)]
    int IndexOf([In, MarshalAs(UnmanagedType.BStr)] string Name);

  }

  [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), ComImport, Guid("FDD63849-ED59-4D5C-B690-994A83E044A2")]
  internal interface IKeymanKeyboardsInstalled : IKeymanKeyboards
  {
    [DispId(401)]
    new void SerializeXML([MarshalAs(UnmanagedType.BStr)] out string XML, [In] tagKeymanSerializeFlags Flags, [In, MarshalAs(UnmanagedType.BStr)] string ImagePath, [MarshalAs(UnmanagedType.Struct)] out object References);

    [DispId(402)]
    new int UniqueIndex { [DispId(402)] get; }

    [DispId(1)]
    new int Count { [DispId(1)] get; }

    [DispId(-4), TypeLibFunc(TypeLibFuncFlags.FRestricted)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new global::System.Collections.IEnumerator GetEnumerator();

    [DispId(2)]
    new void Refresh();

    [DispId(5)]
    new int IndexOf([In, MarshalAs(UnmanagedType.BStr)] string Name);

    /// <summary>
    /// GetKeyboardFromFile returns an IKeymanKeyboardFile, whose own Install(AllUsers, Force) is
    /// one way to install. The collection's Install below takes the file name directly instead.
    /// </summary>
    [DispId(6)]
    [return: MarshalAs(UnmanagedType.Interface)]
    IKeymanKeyboardFile GetKeyboardFromFile([In, MarshalAs(UnmanagedType.BStr)] string Filename);

    /// <summary>
    /// The index is marshaled as a VARIANT, so the runtime type of the object passed decides what
    /// the native getter receives: an int becomes VT_I4 and a string becomes VT_BSTR.
    /// FDefaultCollelem marks this getter as the default collection element.
    /// </summary>
    [DispId(0), IndexerName("Items")]
    IKeymanKeyboardInstalled this[[In, MarshalAs(UnmanagedType.Struct)] object Index] { [DispId(0), TypeLibFunc(TypeLibFuncFlags.FDefaultCollelem)] [return: MarshalAs(UnmanagedType.Interface)] get; }

    /// <summary>
    /// This uses the same AllUsers and Force flags as IKeymanKeyboardFile.Install, with both bools
    /// marshaled as VARIANT_BOOL.
    /// </summary>
    [DispId(16)]
    void Install([In, MarshalAs(UnmanagedType.BStr)] string Filename, [In] bool AllUsers, [In] bool Force);

    /// <summary>
    /// Apply takes no arguments and returns nothing, so its only failure signal is an exception
    /// translated from the HRESULT.
    /// </summary>
    [DispId(17)]
    void Apply();

  }
}
