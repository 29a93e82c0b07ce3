namespace Keyman7Interop
{
	// Interfaces and enums that the declarations in this folder name. Their interface IDs and
	// enum values are not in this code, so none is given, and no code calls a member of them.
	internal interface IKeymanObject { }
	internal interface IKeymanAddin { }
	internal interface IKeymanPackage { }
	internal interface IKeymanPackageFile { }
	internal interface IKeymanKeyboardsPackage { }
	internal interface IKeymanVisualKeyboard { }

	internal enum tagKeymanSerializeFlags { }
	internal enum KeymanKeyboardEncodings { }
	internal enum KeymanKeyboardLayoutType { }
	internal enum KeymanFileType { }
	internal enum KeymanPackageSubFileCopyLocation { }
}
