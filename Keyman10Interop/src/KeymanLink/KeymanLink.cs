using System;
using System.Linq;
using System.Text;
using System.Threading;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Security.Permissions;
using System.Security;
using System.Runtime.InteropServices;
using KeymanLink.My;

namespace KeymanLink
{
/// <summary>
/// Wraps the keyman32.dll exports. Initialize builds the keyboard list once, and later calls reuse
/// it until Initialize(true) clears the flag.
/// </summary>
internal class KeymanLink
{
	// Keyman Engine interface
	// Declares the Keyman Engine public API functions that can be called by Keyman client
	// applications.

	private bool Initialized;
	public KeymanKeyboard[] Keyboards;

	/// <summary>
	/// Boxed int. Before Initialize succeeds this is 0. An empty list has upper bound -1, so that
	/// also gives 0.
	/// </summary>
	public object KeyboardCount
	{
		get
		{
			if (!Initialized)
			{
				return 0;
			}
			else
			{
				return Keyboards.GetUpperBound(0) + 1;
			}
		}
	}

	/// <summary>
	/// Are keyboards quiescent?  Formerly determined by checking for KFILE.EXE
	/// Can check for presence of Keyman32 window
	/// </summary>
	/// <returns></returns>
	public bool KeymanOn()
	{
		string windowName = "Keyman50";
		// The string goes in the second argument, which FindWindowA matches against window titles.
		// The null first argument matches any class. A nonzero handle means the engine is running.
		return KeymanLink_Windows.FindWindow(null, ref windowName) != 0;
	}

	public KeymanLink() : base()
	{
		Initialized = false;
		Initialize();
	}

	/// <summary>
	/// checks the registry for keyman6 or keyman5 installed,
	/// and returns 60 or 50 if installed.  If not, returns 0, and Path is set to an empty string.
	/// If Keyman is installed, it copies the path of keyman.exe into Path.
	/// </summary>
	/// <param name="Path"></param>
	/// <returns></returns>
	public object GetKeymanVersion(ref object Path)
	{
        string PathName;
		// 6.0 is checked before 5.0, so a newer install wins when both exist. The root path is
		// joined to "keyman.exe" with no separator added, so it must already end in one.
		string SPath = KeymanLink_Windows.GetRegStringValue(KeymanLink_Windows.HKLM, @"SOFTWARE\Tavultesoft\keyman\6.0", "root path", "");
		if (string.CompareOrdinal(SPath, "") != 0)
		{
			PathName = SPath + "keyman.exe";
			// Dir returns "" when no file matches. A registry entry whose keyman.exe is gone falls
			// through to the next version.
			if (string.CompareOrdinal(FileSystem.Dir(PathName, FileAttribute.Normal), "") != 0)
			{
				Path = PathName;
				return 60;
			}
		}
		SPath = KeymanLink_Windows.GetRegStringValue(KeymanLink_Windows.HKLM, @"SOFTWARE\Tavultesoft\keyman\5.0", "root path", "");
		if (string.CompareOrdinal(SPath, "") != 0)
		{
			PathName = SPath + "keyman.exe";
			if (string.CompareOrdinal(FileSystem.Dir(PathName, FileAttribute.Normal), "") != 0)
			{
				Path =PathName;
				return 50;
			}
		}
		// Path is set on every return path, to "" here.
		Path = "";
		return 0;
	}


	/// <summary>
	/// This starts the Keyman process, waits for it to load, and then checks to
	/// see whether the load was successful.  If KEYMAN32.DLL
	/// was not loaded, it returns 0, otherwise returns 1
	/// </summary>
	/// <returns></returns>
	public bool StartKeyman()
	{

		string PathName = null;
		int cnt;
		object PathValue;
		object Version;

		// If the engine is already running, this returns true without calling Initialize.
		if ( KeymanOn())
	{
			return true;
		}

		PathValue = PathName;
		Version = GetKeymanVersion(ref PathValue);
		PathName = Conversions.ToString(PathValue);
		// Only version 60 is launched. A 5.0 install, or none, returns false.
		if (Operators.ConditionalCompareObjectNotEqual(Version, 60, false))
		{
			return false;
		}

		// With Wait false, Shell returns the new process id at once. 0 means no process was
		// started.
		if ( (0 ==  Interaction.Shell(PathName, AppWinStyle.MinimizedFocus, false, -1)))
		{
			return false;
		}

		// we have started the program.

		// wait up to 5 seconds for the process to finish loading
		Thread.Sleep(500);
		// After the first 500 ms pause, the window is checked up to ten times (cnt 500, 1000 ...
		// 5000), 500 ms apart. About 5.5 s pass before giving up.
		for ( cnt = 500; cnt <= 5000; cnt += 500)
		{
			if ( KeymanOn())
			{
				// Give the Keyman engine another moment to get itself set up...
				Thread.Sleep(2500);
				// Success depends on the keyboard list loading, not just on the window appearing.
				return Initialize();
			}
			Thread.Sleep(500);
		}

		// keyman did not start
		return false;

	}

	public bool Initialize(bool ForceReload = false)
	{
		KeymanLink_API.KEYBOARDINFO[] KIs;
		int pCount;
		int i;
		IntPtr p;
		IntPtr pKIs;
		string KeyboardName;
		int pKeyboard;
		// ForceReload only clears the flag. The old array stays until it is rebuilt.
		if ( ForceReload)
		{
			Initialized = false;
		}
		// This is checked before the cache, so a stopped engine returns false even with a list
		// already loaded.
		if ( ! KeymanOn())
		{
			return false;
		}
		if ( Initialized)
		{
			return true;
		}
		pCount = 0;
		// The first pass uses the int overload of the same export to send a null buffer, only to
		// learn the count.
		if (0 ==  KeymanLink_API.Keyman_BuildKeyboardList(0, ref pCount))
		{
			return false;
		}
		// An empty list leaves Initialized false, so every later call queries the engine again.
		if (0 == pCount)
		{
			Keyboards = new KeymanKeyboard[0];
			return true;
		}
		Keyboards = new KeymanKeyboard[pCount];
		KIs = new KeymanLink_API.KEYBOARDINFO[pCount];
		// Unmanaged buffer holding pCount structs back to back. Names are read only after it is
		// freed, so they come from the managed copies.
		pKIs = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(KeymanLink_API.KEYBOARDINFO)) * pCount);
		if (0 ==  KeymanLink_API.Keyman_BuildKeyboardList(pKIs, ref pCount))
		{
			Marshal.FreeHGlobal(pKIs);
			return false;
		}
		p = pKIs;
		for ( i = 0; i <= pCount - 1; i++)
		{
			// Element i sits at i times the marshalled struct size from the buffer start.
			p = pKIs + Marshal.SizeOf(typeof(KeymanLink_API.KEYBOARDINFO)) * i;
			KIs[i] = (KeymanLink_API.KEYBOARDINFO) Marshal.PtrToStructure(p, typeof(KeymanLink_API.KEYBOARDINFO));
		}
		Marshal.FreeHGlobal(pKIs);
		for ( i = 0; i <= pCount - 1; i++)
		{
			KeyboardName = "";
			pKeyboard = KIs[i].pKeyboard;
			// A loaded keyboard's name comes from its TSS_NAME store. Otherwise the fixed 256-char
			// KbdName field is used, up to its first NUL.
			if (pKeyboard != 0)
			{
				KeyboardName = Marshal.PtrToStringUni(KeymanLink_API.GetSystemStore(pKeyboard, KeymanLink_API.TSS_NAME));
			}
			else
			{
				KeyboardName = new string(KIs[i].KbdName).Split('\0')[0];
			}
			Keyboards[i] = new KeymanKeyboard(KeyboardName, KIs[i].KeymanID);
		}
		// Set only after every entry is built, so an early return leaves the cache marked invalid.
		Initialized = true;
		return true;
	}
	public void SelectKeymanKeyboard(string pKbdName = "", bool Enable = true)
	{
		int kid;
		if (! Initialize())
		{
			throw new KeymanLinkException("Keyman could not be initialized");
		}

		// An empty name or Enable false keeps this -1, which turns the engine off.
		kid =  KeymanLink_API.KEYMANID_NONKEYMAN;
		// by setting the Keyboard ID to -1, which is the KEYMANID_NONKEYMAN menu item
		// KEYMAN will disable itself.

		if (string.CompareOrdinal(pKbdName, "") == 0 || ! Enable)
	{
	}
	else
		{
			// An unknown name yields -1 as well, so it also turns the engine off rather than
			// failing.
			kid =  KeymanID(pKbdName);
		}
		// Posted, not sent, to the window that has focus in this thread. Nothing waits for the
		// switch to happen.
		KeymanLink_Windows.PostMessage( KeymanLink_Windows.GetFocus(), KeymanLink_API.wm_kmselectlang, 1, kid);
	}

	public string KeyboardName(int KeybdNo)
	{
		string result = "";
		if (!Initialize())
		{
			throw new KeymanLinkException("Keyman could not be initialized");
		}
		// Out-of-range indexes give "" instead of throwing.
		if ( ((KeybdNo >=  Keyboards.GetLowerBound(0)) && (KeybdNo <=  Keyboards.GetUpperBound(0))))
		{
			result = Keyboards[KeybdNo].KbdName;
		}
		return result;
	}

	public int KeymanID(string KbdName)
	{
		if (!Initialize())
		{
			throw new KeymanLinkException("Keyman could not be initialized");
		}
		int i;
		int from = Keyboards.GetLowerBound(0);
		int to = Keyboards.GetUpperBound(0);
		for (i = from; i <= to; i++)
		{
			// Ordinal, case-sensitive match. With duplicate names, the first one wins.
			if (string.CompareOrdinal(Keyboards[i].KbdName, KbdName) == 0)
			{
				return Conversions.ToInteger(Keyboards[i].ID);
			}
		}
		// Passing this on means "engine off".
		return KeymanLink_API.KEYMANID_NONKEYMAN;
	}

	public KeymanKeyboard ActiveKeymanKeyboard()
	{
		int ID;
        KeymanKeyboard result = default(KeymanKeyboard);
		if (!Initialize())
		{
			throw new KeymanLinkException("Keyman could not be initialized");
		}
		// ID is interpreted as a long signed integer
		ID =  KeymanLink_API.GetActiveKeymanID();
		// KEYMANID_NONKEYMAN means no engine keyboard is active. An ID missing from the cached list
		// also leaves the result null.
		if (ID != KeymanLink_API.KEYMANID_NONKEYMAN)
		{
			int i;
			int from = Keyboards.GetLowerBound(0);
			int to = Keyboards.GetUpperBound(0);
			for (i = from; i <= to; i++)
			{
				// ID is held as a string, so Val parses it back to a number for the comparison.
				if (ID == Conversion.Val( Keyboards[i].ID))
				{
					return Keyboards[i];
				}
			}
		}
		else
		{
			result = null;
		}
		return result;
	}

		public class KeymanLinkException : ApplicationException
		{
			public KeymanLinkException(): base()
			{
			}

			public KeymanLinkException(string message): base(message)
			{
			}

			public KeymanLinkException(string message, Exception inner): base(message, inner)
			{
			}
		}

		/// <summary>
		/// Immutable name and ID pair. The ID is stored as an int and handed out as its decimal
		/// string.
		/// </summary>
		public class KeymanKeyboard
		{
			private string FKbdName;
			private int FID;
			public string KbdName
			{
				get
				{
					return FKbdName;
				}
			}
			public string ID
			{
				get
				{
					return Conversions.ToString(FID);
				}
			}

			public KeymanKeyboard(string AKbdName, int AID)
			{
				FKbdName = AKbdName;
				FID = AID;
			}
		}
	private sealed class KeymanLink_API
	{
		/// <summary>
		/// Filled by the static constructor. RegisterWindowMessage returns the same number for the
		/// same string in every process, so both sides agree on it.
		/// </summary>
		public static int wm_kmselectlang;

		[StructLayout(LayoutKind.Sequential)]
		public struct KEYBOARDINFO
		{
			public int KeymanID;
			public int HotKey;
			public int KeyboardID;
			/// <summary>
			/// Sequential layout and the 256-element array must match the native struct exactly, or
			/// every field after KbdName shifts.
			/// </summary>
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)] public char[] KbdName;
			public int pKeyboard;
			public int nIMDLLs;
			public int IMDLLs;
		}
		/// <summary>
		/// The same export is declared with an int parameter so the count query can pass a zero
		/// pointer.
		/// </summary>
		[DllImport("keyman32.dll", EntryPoint = "Keyman_BuildKeyboardList", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)] public static extern int Keyman_BuildKeyboardList(int pKbdInfo, ref int pCount);
		[DllImport("keyman32.dll", EntryPoint = "Keyman_BuildKeyboardList", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)] public static extern int Keyman_BuildKeyboardList(IntPtr pKbdInfo, ref int pCount);
		[DllImport("keyman32.dll", EntryPoint = "GetSystemStore", ExactSpelling = true, CharSet = CharSet.Unicode, SetLastError = true)] public static extern IntPtr GetSystemStore(int pKeybd, int Index);
		[DllImport("keyman32.dll", EntryPoint = "GetActiveKeymanID", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)] public static extern int GetActiveKeymanID();
		// https://keyman.com/developer/windows/technical-reference/Constants.htm#GetSystemStore
		public const int TSS_NAME = 7;
		// Normal keyboard index
		public const int skKeymanID = 1;
		public const string RWM_KMSELECTLANG = "WM_KMSELECTLANG";
		public const int KEYMANID_NONKEYMAN = -1;
		static KeymanLink_API()
		{
			string lpString = RWM_KMSELECTLANG;
			wm_kmselectlang = KeymanLink_Windows.RegisterWindowMessage(ref lpString);
		}
	}
	private sealed class KeymanLink_Windows
	{
		// For some reason, keyman stores the root path in HKLM. Vitally important that we look there as well as in HKCU,
		// because Keyman's giant transparent overlay window can (and does) block all access to the registry via the UI
		// (try starting up regedit: the whole screen is blocked!)

        public struct SECURITY_ATTRIBUTES
		{
			public int nLength;
			public int lpSecurityDescriptor;
			public bool bInheritHandle;
		}
		/// <summary>
		/// Predefined root key handles as signed ints: HKCU is 0x80000001 (-0x7FFFFFFF) and HKLM is
		/// 0x80000002 (-0x7FFFFFFE).
		/// </summary>
		public const int HKROOT = -2147483648;
		public const int HKCU = -0x7FFFFFFF;
		public const int HKLM = -0x7FFFFFFE;
		public const int REG_SZ = 1;
		public const int KEY_READ = 0x20019;
		[DllImport("Kernel32", EntryPoint = "Sleep", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)] public static extern int Sleep(int mSec);
		[DllImport("Kernel32", EntryPoint = "lstrcpyW", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)] public static extern int lstrcpyW([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpString1, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpString2);
		[DllImport("Kernel32", EntryPoint = "lstrlenW", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)] public static extern int lstrlenW([MarshalAs(UnmanagedType.VBByRefStr)] ref string lpString1);
		[DllImport("User32", EntryPoint = "FindWindowA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)] public static extern int FindWindow(string clName, [MarshalAs(UnmanagedType.VBByRefStr)] ref string wName);
		[DllImport("User32", EntryPoint = "RegisterWindowMessageA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)] public static extern int RegisterWindowMessage([MarshalAs(UnmanagedType.VBByRefStr)] ref string MessageID);
		[DllImport("User32", EntryPoint = "GetFocus", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)] public static extern int GetFocus();
		[DllImport("User32", EntryPoint = "PostMessageA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)] public static extern int PostMessage(int hWnd, int Msg, int wParam, int lParam);
		[DllImport("advapi32.dll", EntryPoint = "RegCloseKey", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)] public static extern int RegCloseKey(int hKey);
		[DllImport("advapi32.dll", EntryPoint = "RegOpenKeyExA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)] public static extern int RegOpenKeyEx(int hKey, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpSubKey, int ulOptions, int samDesired, ref int phkResult);
		[DllImport("advapi32.dll", EntryPoint = "RegQueryValueExA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)] public static extern int RegQueryValueExString(int hKey, [MarshalAs(UnmanagedType.VBByRefStr)] ref string lpValueName, int lpReserved, ref int lpType, StringBuilder lpData, ref int lpcbData);

		/// <summary>
		/// Returns Deflt when the key won't open, the value can't be read, or its type isn't
		/// REG_SZ.
		/// </summary>
		public static string GetRegStringValue(int HKeyBase, string KeyString, string ValueName, string Deflt = "")
		{
			int hKey = 0;
			int ValueType = 0;
            string result;
			StringBuilder StrValue;
			if (string.CompareOrdinal(Deflt, "") == 0)
			{
				result = "";
			}
			else
			{
				result = Deflt;
			}
			if (RegOpenKeyEx(HKeyBase, ref KeyString, 0, KEY_READ, ref hKey) != 0)
			{
				return result;
			}
			StrValue = new StringBuilder(512);
			int cbData = StrValue.Capacity;
			if (RegQueryValueExString(hKey, ref ValueName, 0, ref ValueType, StrValue, ref cbData) != 0)
			{
				RegCloseKey(hKey);
				return result;
			}
			RegCloseKey(hKey);
			if (ValueType != REG_SZ)
			{
				return result;
			}
			return StrValue.ToString();
		}
	}
}
}
