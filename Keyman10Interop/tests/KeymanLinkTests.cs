/*
 * Tests KeymanLink against a keyman.exe and a data folder that the constructor points
 * KEYMAN_STUB_DIR at. Helpers write the files that folder holds: registry.txt for installed
 * versions and their root paths, keyboards.txt for the keyboard list, and an empty Keyman50 file
 * whose presence the tests treat as Keyman running. Each test writes these files before it creates
 * or queries a Link, because the assertions depend on what the files hold at the moment of each
 * call.
 */
using System;
using System.IO;
using Xunit;
using Link = KeymanLink.KeymanLink;

namespace KeymanLink.Tests
{
	// Runs KeymanLink on the stand-in built from stubs/keymanstub.c, with a data folder of its own
	// for each test. The stand-in keyman.exe lies beside the test assembly.
	public class KeymanLinkTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so every test gets its own random folder
		/// under the temp path.
		/// </summary>
		private readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		/// <summary>
		/// Ends in a separator, so stubs + "keyman.exe" is the full path that GetKeymanVersion is
		/// expected to report.
		/// </summary>
		private static readonly string stubs = Path.GetDirectoryName(typeof(KeymanLinkTests).Assembly.Location) + Path.DirectorySeparatorChar;

		public KeymanLinkTests()
		{
			Directory.CreateDirectory(dir);
			Environment.SetEnvironmentVariable("KEYMAN_STUB_DIR", dir);
		}

		public void Dispose()
		{
			// Recursive, so the other/ folder and every written file go too.
			Directory.Delete(dir, true);
		}

		private void Registry(params string[] rootPaths)
		{
			// rootPaths: version, root path, version, root path ...
			string[] lines = new string[rootPaths.Length / 2];
			// Pairs are read two at a time; for example, Registry("5.0", a, "6.0", b) gives two
			// lines, and an odd trailing argument is dropped.
			for (int i = 0; i < lines.Length; i++)
				lines[i] = @"HKLM\SOFTWARE\Tavultesoft\keyman\" + rootPaths[2 * i] + "\troot path\t" + rootPaths[2 * i + 1];
			File.WriteAllLines(Path.Combine(dir, "registry.txt"), lines);
		}

		private void Keyboards(params string[] lines)
		{
			File.WriteAllLines(Path.Combine(dir, "keyboards.txt"), lines);
		}

		private Link Running()
		{
			// The Keyman50 file makes KeymanOn true, and the two rows give one keyboard marked 1
			// and one marked 0.
			File.WriteAllText(Path.Combine(dir, "Keyman50"), "");
			Keyboards("1001\tUS English\t1", "1003\tIPA\t0");
			return new Link();
		}

		private string OtherInstall()
		{
			// Gives a root path ending in a separator whose keyman.exe exists but is an empty
			// file.
			string other = Path.Combine(dir, "other") + Path.DirectorySeparatorChar;
			Directory.CreateDirectory(other);
			File.WriteAllText(other + "keyman.exe", "");
			return other;
		}

		[Fact]
		public void KeymanOnFollowsTheKeymanWindow()
		{
			Link link = new Link();
			Assert.False(link.KeymanOn());
			File.WriteAllText(Path.Combine(dir, "Keyman50"), "");
			Assert.True(link.KeymanOn());
		}

		[Fact]
		public void GetKeymanVersionTakes60Before50()
		{
			// 5.0 is listed first, yet 6.0 wins, so the order of the registry lines does not
			// decide.
			Registry("5.0", OtherInstall(), "6.0", stubs);
			object path = null;
			Assert.Equal(60, new Link().GetKeymanVersion(ref path));
			Assert.Equal(stubs + "keyman.exe", path);
		}

		[Fact]
		public void GetKeymanVersionFallsThroughARootPathWithoutKeymanExe()
		{
			string other = OtherInstall();
			Registry("6.0", dir + "/missing/", "5.0", other);
			object path = null;
			Assert.Equal(50, new Link().GetKeymanVersion(ref path));
			Assert.Equal(other + "keyman.exe", path);
			File.Delete(other + "keyman.exe");
			// With no keyman.exe under either root, the result is 0 and path is reset to "" even
			// though it held a value.
			Assert.Equal(0, new Link().GetKeymanVersion(ref path));
			Assert.Equal("", path);
		}

		[Fact]
		public void StartKeymanRunsKeymanExeAndLoadsTheKeyboards()
		{
			Registry("6.0", stubs);
			Keyboards("1001\tUS English\t1");
			Link link = new Link();
			Assert.True(link.StartKeyman());
			Assert.True(link.KeymanOn());
			Assert.Equal(1, link.KeyboardCount);
		}

		[Fact]
		public void StartKeymanWithOnly50GivesFalse()
		{
			Registry("5.0", OtherInstall());
			Link link = new Link();
			Assert.False(link.StartKeyman());
			Assert.False(link.KeymanOn());
		}

		[Fact]
		public void ListsTheKeyboardsLoadedOrNot()
		{
			Link link = Running();
			Assert.Equal(2, link.KeyboardCount);
			Assert.Equal("US English", link.Keyboards[0].KbdName);
			Assert.Equal("IPA", link.KeyboardName(1));
			Assert.Equal(1003, link.KeymanID("IPA"));
			// An unknown name gives -1 rather than throwing.
			Assert.Equal(-1, link.KeymanID("Greek"));
			Keyboards("1002\tGreek\t0");
			// Without an argument, Initialize keeps the earlier list, so the count stays 2 after
			// keyboards.txt is rewritten; Initialize(true) reloads it.
			Assert.True(link.Initialize());
			Assert.Equal(2, link.KeyboardCount);
			Assert.True(link.Initialize(true));
			Assert.Equal("Greek", link.KeyboardName(0));
		}

		[Fact]
		public void EmptyListHasNoKeyboards()
		{
			File.WriteAllText(Path.Combine(dir, "Keyman50"), "");
			Keyboards();
			Link link = new Link();
			Assert.True(link.Initialize());
			Assert.Equal(0, link.KeyboardCount);
		}

		[Fact]
		public void KeyboardNameOutOfRangeIsEmpty()
		{
			Link link = Running();
			// Index 2 equals the count, so it is one past the end.
			Assert.Equal("", link.KeyboardName(2));
		}

		[Fact]
		public void SelectsAKeyboardAndReadsItBack()
		{
			Link link = Running();
			Assert.Null(link.ActiveKeymanKeyboard());
			link.SelectKeymanKeyboard("IPA");
			Assert.Equal("IPA", link.ActiveKeymanKeyboard().KbdName);
		}

		[Theory]
		[InlineData("")]
		[InlineData("Greek")]
		public void EmptyOrUnknownNameTurnsKeymanOff(string name)
		{
			Link link = Running();
			link.SelectKeymanKeyboard("IPA");
			link.SelectKeymanKeyboard(name);
			Assert.Null(link.ActiveKeymanKeyboard());
		}

		[Fact]
		public void CallsWhileKeymanIsNotRunningThrow()
		{
			// No Keyman50 file is written, so Initialize fails and every keyboard call throws
			// KeymanLinkException.
			Keyboards("1001\tUS English\t1");
			Link link = new Link();
			Assert.False(link.Initialize());
			Assert.Throws<Link.KeymanLinkException>(() => link.SelectKeymanKeyboard("US English"));
			Assert.Throws<Link.KeymanLinkException>(() => link.KeyboardName(0));
			Assert.Throws<Link.KeymanLinkException>(() => link.KeymanID("US English"));
			Assert.Throws<Link.KeymanLinkException>(() => link.ActiveKeymanKeyboard());
		}
	}
}
