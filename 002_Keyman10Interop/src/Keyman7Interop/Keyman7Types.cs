namespace Keyman7Interop
{
	// Base interfaces and enums that the declarations in this folder name. Their interface IDs and
	// enum values are not in this code, so none is given, and no code calls a member of them.
	internal interface IKeymanObject { }
	internal interface IKeymanAddin : IKeymanObject { }
	internal interface IKeymanPackage : IKeymanObject { }
	internal interface IKeymanPackageFile : IKeymanPackage { }
	internal interface IKeymanKeyboardsPackage : IKeymanObject { }
	internal interface IKeymanVisualKeyboard : IKeymanObject { }

	internal enum tagKeymanSerializeFlags { }
	internal enum KeymanKeyboardEncodings { }
	internal enum KeymanKeyboardLayoutType { }
	internal enum KeymanFileType { }
	internal enum KeymanPackageSubFileCopyLocation { }
}
