using System;
using Link = KeymanLink.KeymanLink;

namespace KeymanLink.Example
{
	// Shows what Keyman is installed and whether it runs, starts it when it doesn't, lists its
	// keyboards and selects the one named on the command line (none: Keyman off).
	public static class Program
	{
		public static void Main(string[] args)
		{
			Link link = new Link();
			object path = null;
			object version = link.GetKeymanVersion(ref path);
			Console.WriteLine("Version " + version + " at '" + path + "', running: " + link.KeymanOn());
			if (!link.KeymanOn())
				Console.WriteLine("Started: " + link.StartKeyman());
			for (int i = 0; i < (int)link.KeyboardCount; i++)
				Console.WriteLine(i + ": " + link.KeyboardName(i) + " (" + link.KeymanID(link.KeyboardName(i)) + ")");
			link.SelectKeymanKeyboard(args.Length > 0 ? args[0] : "");
			Link.KeymanKeyboard active = link.ActiveKeymanKeyboard();
			Console.WriteLine("Active: " + (active == null ? "none" : active.KbdName));
		}
	}
}
