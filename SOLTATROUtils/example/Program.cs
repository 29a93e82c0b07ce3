using System;
using System.Collections.Generic;
using System.IO;
using SOLTATRO.Utils;

namespace SOLTATRO.Utils.Example
{
	// Loads the file named on the command line as a List<string>; a reading error is shown in a
	// message box.
	public static class Program
	{
		public static void Main(string[] args)
		{
			List<string> list = ListSerializationHelper.LoadOrCreateListFromString<string>(File.ReadAllText(args[0]), true);
			Console.WriteLine(list.Count + " items");
			foreach (string item in list)
				Console.WriteLine(item);
		}
	}
}
