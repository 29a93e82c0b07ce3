#pragma warning disable 1591

namespace Keyman10Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// FDual with FDispatchable means the native object takes both vtable calls and IDispatch
    /// calls. The member order here must therefore match the type library named by the Guid, and so
    /// must each DispId. Reordering members or renumbering a DispId would send calls to the wrong
    /// native entry.
    /// </summary>
    [ComImport]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [Guid("4B00DCE2-9DEF-41ED-8254-409DE8746CFF")]
    internal interface IKeymanControl : IKeymanObject
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(401)]
        [return: MarshalAs(UnmanagedType.BStr)]
        new string SerializeXML([In] tagKeymanSerializeFlags Flags, [In, MarshalAs(UnmanagedType.BStr)] string ImagePath, [MarshalAs(UnmanagedType.Struct)] out object References);

        /// <summary>
        /// The getter and setter share DispId 1, as an IDispatch property get and put pair does.
        /// The setter hands the language to the native object as an interface pointer.
        /// </summary>
        [DispId(1)]
        IKeymanLanguage ActiveLanguage
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Interface)]
            set;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        bool IsConfigurationOpen();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        bool IsKeymanRunning();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        bool IsOnlineUpdateCheckOpen();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        bool IsTextEditorOpen();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        bool IsVisualKeyboardOpen();
        
        /// <summary>
        /// Only a getter is declared, so this property cannot be assigned. It comes back as an
        /// unsigned 32-bit integer, not an IntPtr.
        /// </summary>
        [DispId(7)]
        uint LastActiveWindow
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
        }
        
        [DispId(8)]
        uint LastFocusWindow
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            get;
        }
        
        /// <summary>
        /// These void methods are not PreserveSig, so a failing HRESULT from the native call is
        /// thrown as an exception instead of being returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        void OpenConfiguration();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void OpenDiagnostics();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void OpenHelp([In, MarshalAs(UnmanagedType.BStr)] string Topic);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        void OpenTextEditor();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        void OpenUpdateCheck();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        void ShowKeyboardWelcome([In, MarshalAs(UnmanagedType.Interface)] IKeymanKeyboardInstalled Keyboard);
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        void StartKeyman();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        void StartVisualKeyboard();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        void StopKeyman();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        void StopVisualKeyboard();
    }

    /// <summary>
    /// An interface for one error entry; all three of its members are read-only properties.
    /// </summary>
    [ComImport]
    [Guid("1B9B7E43-189F-4852-A84F-E57D4A8C7243")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    internal interface IKeymanError : IKeymanObject
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(401)]
        [return: MarshalAs(UnmanagedType.BStr)]
        new string SerializeXML([In] tagKeymanSerializeFlags Flags, [In, MarshalAs(UnmanagedType.BStr)] string ImagePath, [MarshalAs(UnmanagedType.Struct)] out object References);

        [DispId(1)]
        int ErrorCode
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        [DispId(2)]
        string Description
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(3)]
        int Severity
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            get;
        }
    
    }

    /// <summary>
    /// A collection of IKeymanError items. The members marked new hide the base collection's
    /// members with these typed versions at the same DispIds.
    /// </summary>
    [ComImport]
    [Guid("6A05CFDD-2B7E-4CA5-BAE6-3D5DE193E9CB")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    internal interface IKeymanErrors : IKeymanCollection
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(401)]
        [return: MarshalAs(UnmanagedType.BStr)]
        new string SerializeXML([In] tagKeymanSerializeFlags Flags, [In, MarshalAs(UnmanagedType.BStr)] string ImagePath, [MarshalAs(UnmanagedType.Struct)] out object References);

        /// <summary>
        /// The item count at DispId 1. Valid indexes for the Items indexer come from the native
        /// side, not from here.
        /// </summary>
        [DispId(1)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Refresh();
        
        /// <summary>
        /// DispId 0 makes this the default member, so late-bound clients can index the collection
        /// directly. IndexerName exposes it as Items to other .NET languages. No range check
        /// happens in managed code, and Index is passed on unchanged.
        /// </summary>
        [IndexerName("Items")]
        [DispId(0)]
        new IKeymanError this[[In] int Index]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FDefaultCollelem)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        new void Clear();
    }

    /// <summary>
    /// An interface for one hotkey whose parts can be read and written separately. It is reached
    /// through the hotkeys collection and through IKeymanKeyboard.DefaultHotkey.
    /// </summary>
    [ComImport]
    [Guid("F470447C-2A4D-492C-9A94-91388E648544")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    internal interface IKeymanHotkey : IKeymanObject
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(401)]
        [return: MarshalAs(UnmanagedType.BStr)]
        new string SerializeXML([In] tagKeymanSerializeFlags Flags, [In, MarshalAs(UnmanagedType.BStr)] string ImagePath, [MarshalAs(UnmanagedType.Struct)] out object References);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        new void Clear();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        bool IsEmpty();
        
        [DispId(3)]
        [ComAliasName("Keyman10Interop.KeymanHotkeyModifiers")]
        KeymanHotkeyModifiers Modifiers
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: ComAliasName("Keyman10Interop.KeymanHotkeyModifiers")]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [param: In]
            [param: ComAliasName("Keyman10Interop.KeymanHotkeyModifiers")]
            set;
        }
        
        [DispId(4)]
        int VirtualKey
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In]
            set;
        }
        
        [DispId(5)]
        int RawValue
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In]
            set;
        }
        
        [DispId(6)]
        [ComAliasName("Keyman10Interop.KeymanHotkeyTarget")]
        KeymanHotkeyTarget Target
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: ComAliasName("Keyman10Interop.KeymanHotkeyTarget")]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In]
            [param: ComAliasName("Keyman10Interop.KeymanHotkeyTarget")]
            set;
        }
    }

    /// <summary>
    /// A collection of IKeymanHotkey items. On top of Count, enumeration, Refresh and indexing, it
    /// adds Apply and Reset.
    /// </summary>
    [ComImport]
    [Guid("5CB5DFC0-05EF-48F0-8249-7BC01AF404FF")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    internal interface IKeymanHotkeys : IKeymanCollection
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(401)]
        [return: MarshalAs(UnmanagedType.BStr)]
        new string SerializeXML([In] tagKeymanSerializeFlags Flags, [In, MarshalAs(UnmanagedType.BStr)] string ImagePath, [MarshalAs(UnmanagedType.Struct)] out object References);

        [DispId(1)]
        int Count
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new System.Collections.IEnumerator GetEnumerator();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void Refresh();
        
        [IndexerName("Items")]
        [DispId(0)]
        new IKeymanHotkey this[[In] int Index]
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [TypeLibFunc(TypeLibFuncFlags.FDefaultCollelem)]
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        void Apply();
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        void Reset();
    }

    /// <summary>
    /// A read-only description of a keyboard. All of its members are getters except GetCharsUsed,
    /// which is a method.
    /// </summary>
    [ComImport]
    [Guid("8275AA21-9345-451D-8F73-17B6CB10874C")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    internal interface IKeymanKeyboard : IKeymanObject
    {
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(401)]
        [return: MarshalAs(UnmanagedType.BStr)]
        new string SerializeXML([In] tagKeymanSerializeFlags Flags, [In, MarshalAs(UnmanagedType.BStr)] string ImagePath, [MarshalAs(UnmanagedType.Struct)] out object References);

        [DispId(1)]
        stdole.IPicture Bitmap
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(2)]
        string Copyright
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(3)]
        string DefaultBCP47Languages
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(3)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(4)]
        int DefaultPrimaryLanguage
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
        }
        
        [DispId(5)]
        string DefaultWindowsLanguages
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(6)]
        IKeymanHotkey DefaultHotkey
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        [DispId(7)]
        [ComAliasName("Keyman10Interop.KeymanKeyboardEncodings")]
        KeymanKeyboardEncodings Encodings
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [return: ComAliasName("Keyman10Interop.KeymanKeyboardEncodings")]
            get;
        }

        [DispId(8)]
        string Filename
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(8)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCharsUsed();
        
        [DispId(10)]
        string ID
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(10)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(11)]
        [ComAliasName("Keyman10Interop.KeymanKeyboardLayoutType")]
        KeymanKeyboardLayoutType LayoutType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(11)]
            [return: ComAliasName("Keyman10Interop.KeymanKeyboardLayoutType")]
            get;
        }
        
        [DispId(12)]
        string Message
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(12)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(13)]
        string Name
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }
        
        [DispId(14)]
        string Version
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(14)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

    }
}
