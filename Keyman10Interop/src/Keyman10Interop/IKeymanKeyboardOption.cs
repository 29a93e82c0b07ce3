/*
 * Represents one named keyboard option. Its string value can be read and written through the COM
 * object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Keyman10Interop;

namespace Keyman10Interop
{
	[Guid("E0E3821D-08D7-4699-B453-EA4FDADE9B9B")]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable | TypeLibTypeFlags.FDual)]
	internal interface IKeymanKeyboardOption : IKeymanObject 
	{
		[MethodImpl(MethodImplOptions.InternalCall), DispId(401)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string SerializeXML([In] tagKeymanSerializeFlags Flags, [In, MarshalAs(UnmanagedType.BStr)] string ImagePath, [MarshalAs(UnmanagedType.Struct)] out object References);

		[DispId(1)]
		string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

		[DispId(2)]
		string Value 
		{ 
			[DispId(2), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; 
			// Setting Value hands the new string to the COM object as a BSTR. Reading it back
			// queries the COM object again rather than returning a managed copy.
			[MethodImpl(MethodImplOptions.InternalCall), DispId(2)] [param: In, MarshalAs(UnmanagedType.BStr)] set; 
		}

	}
}
