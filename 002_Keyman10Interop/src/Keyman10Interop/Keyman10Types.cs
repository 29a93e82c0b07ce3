namespace Keyman10Interop
{
	// Base interfaces and enums that the declarations in this folder name. Their interface IDs and
	// enum values are not in this code, so none is given, and no code calls a member of them.
	internal interface IKeymanObject { }
	internal interface IKeymanLanguage : IKeymanObject { }
	internal interface IKeymanLanguages : IKeymanObject { }
	internal interface IKeymanOptions : IKeymanObject { }
	internal interface IKeymanSystemInfo : IKeymanObject { }
	internal interface IKeymanKeyboardsInstalled : IKeymanObject { }
	internal interface IKeymanPackagesInstalled : IKeymanObject { }
	internal interface IKeymanPackageInstalled : IKeymanObject { }
	internal interface IKeymanVisualKeyboard : IKeymanObject { }

	internal enum tagKeymanSerializeFlags { }
	internal enum KeymanHotkeyModifiers { }
	internal enum KeymanHotkeyTarget { }
	internal enum KeymanKeyboardEncodings { }
	internal enum KeymanKeyboardLayoutType { }
}
