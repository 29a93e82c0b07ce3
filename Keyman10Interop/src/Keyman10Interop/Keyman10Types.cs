namespace Keyman10Interop
{
	// Interfaces and enums that the declarations in this folder name. Their interface IDs and
	// enum values are not in this code, so none is given, and no code calls a member of them.
	internal interface IKeymanObject { }
	internal interface IKeymanLanguage { }
	internal interface IKeymanLanguages { }
	internal interface IKeymanOptions { }
	internal interface IKeymanSystemInfo { }
	internal interface IKeymanKeyboardsInstalled { }
	internal interface IKeymanPackagesInstalled { }
	internal interface IKeymanPackageInstalled { }
	internal interface IKeymanVisualKeyboard { }

	internal enum tagKeymanSerializeFlags { }
	internal enum KeymanHotkeyModifiers { }
	internal enum KeymanHotkeyTarget { }
	internal enum KeymanKeyboardEncodings { }
	internal enum KeymanKeyboardLayoutType { }
}
