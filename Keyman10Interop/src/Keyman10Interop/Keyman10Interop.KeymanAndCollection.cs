/*
 * Declares two COM dual interfaces through which managed code reaches the Keyman engine's object
 * model. The first is a root object with Apply and Refresh, a read-write AutoApply flag, and
 * get-only accessors for its child objects. The second is a generic collection with a count, a
 * refresh and enumeration. The runtime forwards every call to the native object, so no managed
 * code runs here. Early-bound calls use slots in declared order, so members must not be reordered,
 * inserted or removed.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Keyman10Interop
{
    /// <summary>
    /// This GUID must equal the native interface id, or casting the COM object to this interface
    /// throws InvalidCastException.
    /// </summary>
    [Guid("6B363F95-6459-404A-BB5E-F06AFB986BAA")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    internal interface IKeyman : IKeymanObject
    {
        // Methods:
        [DispId(401)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string SerializeXML([In] tagKeymanSerializeFlags Flags, [In, MarshalAs(UnmanagedType.BStr)] string ImagePath, [MarshalAs(UnmanagedType.Struct)] out object References);
        [DispId(1)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Apply();

        /// <summary>
        /// The property and both accessors carry dispatch id 2, so late-bound get and put of
        /// AutoApply reach the same member.
        /// </summary>
        [DispId(2)]
        bool AutoApply
        {
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            // The setter's value is marked as input only, so nothing is copied back to the caller.
            [param: In]
            [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }

        /// <summary>
        /// Each child accessor is get-only and returns an interface pointer as a managed interface
        /// reference, so callers can read the child objects but not replace them.
        /// </summary>
        [DispId(3)]
        IKeymanControl Control
        {
            [DispId(3), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(4)]
        IKeymanErrors Errors
        {
            [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(5)]
        IKeymanHotkeys Hotkeys
        {
            [DispId(5), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(6)]
        IKeymanKeyboardsInstalled Keyboards
        {
            [DispId(6), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(7)]
        IKeymanLanguages Languages
        {
            [DispId(7), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(8)]
        IKeymanOptions Options
        {
            [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        [DispId(9)]
        IKeymanPackagesInstalled Packages
        {
            [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

        // Methods:
        [DispId(10)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Refresh();

        /// <summary>
        /// SystemInfo is declared after Refresh, and its slot follows that order.
        /// </summary>
        [DispId(11)]
        IKeymanSystemInfo SystemInfo
        {
            [DispId(11), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }

    }

    /// <summary>
    /// Inheriting IEnumerable lets foreach walk a collection. GetEnumerator uses dispatch id -4,
    /// the standard new-enum id, and a custom marshaler wraps the returned native IEnumVARIANT as a
    /// managed IEnumerator.
    /// </summary>
    [Guid("A2FB4733-30DE-4C7C-8ED5-F6CAFA09BB2F")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
    [ComImport]
    internal interface IKeymanCollection : IKeymanObject, IEnumerable
    {
        // Methods:
        [DispId(401)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string SerializeXML([In] tagKeymanSerializeFlags Flags, [In, MarshalAs(UnmanagedType.BStr)] string ImagePath, [MarshalAs(UnmanagedType.Struct)] out object References);

        [DispId(1)]
        int Count
        {
            [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        // Methods:
        [DispId(-4)]
        [TypeLibFunc(TypeLibFuncFlags.FRestricted)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        IEnumerator GetEnumerator();

        /// <summary>
        /// Refresh sits in the slot after GetEnumerator.
        /// </summary>
        [DispId(2)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Refresh();
    }
}
