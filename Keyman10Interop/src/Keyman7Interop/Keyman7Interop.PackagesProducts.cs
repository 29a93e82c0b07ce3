/*
 * Declares managed views of COM dual interfaces for installed packages, the files inside a
 * package, package collections, products and product collections. .NET code can call a COM server
 * through them either early-bound, through the vtable, or late-bound, through IDispatch using the
 * DispId on each member. The implementations come from the COM objects behind runtime callable
 * wrappers, so there is no code body here, and strings cross as BSTRs. The collection interfaces
 * share Count, a restricted DispId -4 enumerator and Refresh, and all but IKeymanPackages add a
 * DispId 0 indexer. Objects are reached through those indexers or through properties such as
 * Keyboards and Hotkeys.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Keyman7Interop
{
    /// <summary>
    /// Installed package object. SerializeXML and UniqueIndex come first, ahead of its own members,
    /// because a ComImport interface's vtable is built only from the members it declares, in
    /// declaration order. Base members must therefore be declared again at the front, and moving
    /// any member would shift every later slot, so early-bound calls would reach the wrong native
    /// method.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("07C9D604-DB99-4E61-82CE-310604DC9E72")]
    internal interface IKeymanPackageInstalled : IKeymanPackage
    {
        /// <summary>
        /// XML comes back as a BSTR converted to a managed string, and References comes back as a
        /// VARIANT boxed into object. Flags and ImagePath are input only.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(401)]
        void SerializeXML([MarshalAs(UnmanagedType.BStr)] out string XML, [In] tagKeymanSerializeFlags Flags, [In][MarshalAs(UnmanagedType.BStr)] string ImagePath, [MarshalAs(UnmanagedType.Struct)] out object References);
        
        /// <summary>
        /// Every interface here uses DispIds 401 and 402 for these two members. Late-bound callers
        /// find members by these numbers, not by name, so the numbers must match the server's type
        /// library.
        /// </summary>
        [DispId(402)]
        int UniqueIndex
        {
            [DispId(402)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1)]
        string Name
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(2)]
        string Description
        {
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(3)]
        IKeymanKeyboardsPackage Keyboards
        {
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(4)]
        string Filename
        {
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// With no MarshalAs, a bool on a COM interface crosses as VARIANT_BOOL, so the server
        /// receives -1 for true and 0 for false.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Uninstall([In] bool RemoveFonts);
        
        [DispId(11)]
        bool InstalledByAdmin
        {
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// A single file inside a package. Its layout again starts with SerializeXML and UniqueIndex at
    /// DispIds 401 and 402, followed by its own members in DispId order 1 to 5.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("4267EA59-CF06-4FED-B670-C9FBEAFEF77F")]
    internal interface IKeymanPackageSubFile : IKeymanObject
    {
        [DispId(401)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SerializeXML([MarshalAs(UnmanagedType.BStr)] out string XML, [In] tagKeymanSerializeFlags Flags, [In][MarshalAs(UnmanagedType.BStr)] string ImagePath, [MarshalAs(UnmanagedType.Struct)] out object References);
        
        [DispId(402)]
        int UniqueIndex
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(402)]
            get;
        }
        
        [DispId(1)]
        string Filename
        {
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// FileType and CopyLocation cross as plain integers typed by the enum, and ComAliasName
        /// records the enum's type library name. A value the enum does not define still arrives as
        /// an unnamed enum value and is not rejected.
        /// </summary>
        [DispId(2)]
        [ComAliasName("Keyman7Interop.KeymanFileType")]
        KeymanFileType FileType
        {
            [DispId(2)]
            [return: ComAliasName("Keyman7Interop.KeymanFileType")]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(3)]
        string Description
        {
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(4)]
        [ComAliasName("Keyman7Interop.KeymanPackageSubFileCopyLocation")]
        KeymanPackageSubFileCopyLocation CopyLocation
        {
            [DispId(4)]
            [return: ComAliasName("Keyman7Interop.KeymanPackageSubFileCopyLocation")]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// AsStream is marshaled as a bare IUnknown and returned as object. Callers must cast it to
        /// the COM interface they need, and the cast throws InvalidCastException if the object does
        /// not support that interface.
        /// </summary>
        [DispId(5)]
        object AsStream
        {
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// The managed side offers no add or remove here, only Count, enumeration, Refresh and lookup
    /// by index.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("81EA70FD-5A0E-46E6-9912-92ECF8098207")]
    [ComImport]
    internal interface IKeymanPackageSubFiles : IKeymanCollection
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(401)]
        void SerializeXML([MarshalAs(UnmanagedType.BStr)] out string XML, [In] tagKeymanSerializeFlags Flags, [In][MarshalAs(UnmanagedType.BStr)] string ImagePath, [MarshalAs(UnmanagedType.Struct)] out object References);
        
        [DispId(402)]
        int UniqueIndex
        {
            [DispId(402)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        /// <summary>
        /// DispId -4 is DISPID_NEWENUM. The server returns an IEnumVARIANT, and the custom
        /// marshaler wraps it as an IEnumerator, which is what lets foreach walk the collection.
        /// FRestricted hides this member from scripting clients.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        
        /// <summary>
        /// Refresh is declared after GetEnumerator, and that order, not the DispIds, fixes their
        /// vtable slots for early-bound calls.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Refresh();
        
        /// <summary>
        /// DispId 0 makes this the default member, and IndexerName gives the generated property the
        /// name Items. The index is a VARIANT, so an int or a string is boxed and passed through
        /// unchanged, and the server decides which kinds of index it accepts.
        /// </summary>
        [DispId(0)]
        [IndexerName("Items")]
        IKeymanPackageSubFile this[[In][MarshalAs(UnmanagedType.Struct)] object Index]
        {
            [DispId(0)]
            [TypeLibFunc(TypeLibFuncFlags.FDefaultCollelem)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
    }
    
    /// <summary>
    /// There is no indexer here. IKeymanPackagesInstalled declares these same members again and
    /// adds an indexer that returns IKeymanPackageInstalled.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("438799C8-F4A0-4838-9D54-17EF1A2FE6AD")]
    [ComImport]
    internal interface IKeymanPackages : IKeymanCollection
    {
        [DispId(401)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SerializeXML([MarshalAs(UnmanagedType.BStr)] out string XML, [In] tagKeymanSerializeFlags Flags, [In][MarshalAs(UnmanagedType.BStr)] string ImagePath, [MarshalAs(UnmanagedType.Struct)] out object References);
        
        [DispId(402)]
        int UniqueIndex
        {
            [DispId(402)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        IEnumerator GetEnumerator();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Refresh();
    }
    
    /// <summary>
    /// Although it derives from IKeymanPackages, this interface must declare SerializeXML,
    /// UniqueIndex, Count, GetEnumerator and Refresh again, in that same order, before its own
    /// indexer and methods. Otherwise the vtable slots would not line up with the native interface.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("3FE3D351-3625-4550-94E9-05D225A4F450")]
    [ComImport]
    internal interface IKeymanPackagesInstalled : IKeymanPackages
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(401)]
        void SerializeXML([MarshalAs(UnmanagedType.BStr)] out string XML, [In] tagKeymanSerializeFlags Flags, [In][MarshalAs(UnmanagedType.BStr)] string ImagePath, [MarshalAs(UnmanagedType.Struct)] out object References);
        
        [DispId(402)]
        int UniqueIndex
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(402)]
            get;
        }
        
        [DispId(1)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        [MethodImpl(MethodImplOptions.InternalCall)]
        IEnumerator GetEnumerator();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Refresh();
        
        [IndexerName("Items")]
        [DispId(0)]
        IKeymanPackageInstalled this[[In][MarshalAs(UnmanagedType.Struct)] object Index]
        {
            [TypeLibFunc(TypeLibFuncFlags.FDefaultCollelem)]
            [DispId(0)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// GetPackageFromFile takes a file name and returns an IKeymanPackageFile, which is a
        /// different type from the IKeymanPackageInstalled items this collection's indexer yields.
        /// </summary>
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        IKeymanPackageFile GetPackageFromFile([In][MarshalAs(UnmanagedType.BStr)] string Filename);
        
        /// <summary>
        /// The methods here return HRESULTs that are not preserved, so a failing HRESULT from the
        /// server surfaces as a COMException or a mapped .NET exception rather than as a return
        /// value. Install has no other way to report failure.
        /// </summary>
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Install([In][MarshalAs(UnmanagedType.BStr)] string Filename, [In] bool AllUsers, [In] bool Force, [In][MarshalAs(UnmanagedType.BStr)] string ShortcutRootPath);
        
        /// <summary>
        /// IndexOf has DispId 3, which sits between Refresh (2) and GetPackageFromFile (5) for
        /// late-bound calls. It is declared last, though, so its vtable slot comes after Install.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        int IndexOf([In][MarshalAs(UnmanagedType.BStr)] string Name);
    }
    
    /// <summary>
    /// FHidden hides this interface from type library browsers. It does not change how calls
    /// through it behave.
    /// </summary>
    [Guid("DE196E97-18DD-42FB-BA6E-93EFF80C0836")]
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    internal interface IKeymanProduct : IKeymanObject
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(401)]
        void SerializeXML([MarshalAs(UnmanagedType.BStr)] out string XML, [In] tagKeymanSerializeFlags Flags, [In][MarshalAs(UnmanagedType.BStr)] string ImagePath, [MarshalAs(UnmanagedType.Struct)] out object References);
        
        [DispId(402)]
        int UniqueIndex
        {
            [DispId(402)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1)]
        int ProductID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        [DispId(2)]
        string Filename
        {
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(3)]
        string Name
        {
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(4)]
        string Description
        {
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Valid is a read-only property at DispId 5. Validate, at DispId 7, is a separate method
        /// that takes a window value as a 32-bit int and returns its own bool.
        /// </summary>
        [DispId(5)]
        bool Valid
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(6)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Uninstall();
        
        [DispId(7)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        bool Validate([In] int ParentWindow);
        
        [DispId(8)]
        bool AllUsers
        {
            [DispId(8)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(9)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Start();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void Stop();
        
        [DispId(11)]
        bool Running
        {
            [DispId(11)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// All three results come back through out parameters in one call, which the marshaler
        /// copies into the caller's variables.
        /// </summary>
        [DispId(12)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetActivationData(out int ActivatedState, out int TrialDayCount, out int DaysUsed);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        void Activate([In][MarshalAs(UnmanagedType.BStr)] string ActivationResponseBlob);
        
        /// <summary>
        /// A BSTR goes in and a second BSTR comes back through the out parameter. The marshaler
        /// converts the returned BSTR to a managed string and frees the native copy.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        void GetActivationRequestCode([In][MarshalAs(UnmanagedType.BStr)] string LicenceNumber, [MarshalAs(UnmanagedType.BStr)] out string ActivationRequestBlob);
        
        [DispId(15)]
        string RegistryKey
        {
            [DispId(15)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(201)]
        void OpenConfiguration();
        
        [DispId(202)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void OpenHelp([In][MarshalAs(UnmanagedType.BStr)] string topic);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(203)]
        void OpenAbout();
        
        /// <summary>
        /// Hotkeys and OpenProduct use DispIds 301 and 302, apart from the 201 to 203 Open methods.
        /// Vtable order still follows declaration order, so OpenProduct keeps the last slot.
        /// </summary>
        [DispId(301)]
        IKeymanHotkeys Hotkeys
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [DispId(301)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(302)]
        void OpenProduct();
    }
    
    /// <summary>
    /// Product collection with the shared collection members, plus Install and a second lookup that
    /// takes an int.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("4AE5C324-1553-45DA-9A42-CA8790B5DC62")]
    [ComImport]
    internal interface IKeymanProducts : IKeymanCollection
    {
        [DispId(401)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SerializeXML([MarshalAs(UnmanagedType.BStr)] out string XML, [In] tagKeymanSerializeFlags Flags, [In][MarshalAs(UnmanagedType.BStr)] string ImagePath, [MarshalAs(UnmanagedType.Struct)] out object References);
        
        [DispId(402)]
        int UniqueIndex
        {
            [DispId(402)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        [DispId(1)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Refresh();
        
        [IndexerName("Items")]
        [DispId(0)]
        IKeymanProduct this[[In][MarshalAs(UnmanagedType.Struct)] object Index]
        {
            // Besides FDefaultCollelem, this getter carries FUiDefault, which marks it as the
            // default member for user interfaces. The other indexers in this file lack that flag.
            [DispId(0)]
            [TypeLibFunc(TypeLibFuncFlags.FDefaultCollelem | TypeLibFuncFlags.FUiDefault)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Unlike IKeymanPackagesInstalled.Install, this version takes a window value first and an
        /// install directory, and it has no ShortcutRootPath. Its two bools cross as VARIANT_BOOL.
        /// </summary>
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Install([In] int ParentWindow, [In][MarshalAs(UnmanagedType.BStr)] string Filename, [In][MarshalAs(UnmanagedType.BStr)] string InstallDir, [In] bool AllUsers, [In] bool Force);
        
        /// <summary>
        /// This is a plain method with SpecialName set and no matching property declared. It takes
        /// an int Index, in contrast to the VARIANT index that Items accepts, and returns an
        /// IKeymanProduct marshaled as an interface pointer.
        /// </summary>
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [SpecialName]
        IKeymanProduct get_ItemsByProductID([In] int Index);
    }
}
