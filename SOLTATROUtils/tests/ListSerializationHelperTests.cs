/*
 * Checks that LoadOrCreateListFromString reads XmlSerializer output for List<string> back in its
 * order, and gives an empty list rather than null or an exception for a serialized null or
 * unreadable text.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using SOLTATRO.Utils;
using Xunit;

namespace SOLTATRO.Utils.Tests
{
	public class ListSerializationHelperTests
	{
		private static string Serialize(List<string> list)
		{
			StringWriter writer = new StringWriter();
			new XmlSerializer(typeof(List<string>)).Serialize(writer, list);
			return writer.ToString();
		}

		[Fact]
		public void LoadsTheItemsInOrder()
		{
			string data = Serialize(new List<string> { "b", "a", "c" });
			Assert.Equal(new[] { "b", "a", "c" }, ListSerializationHelper.LoadOrCreateListFromString<string>(data, false));
		}

		[Fact]
		public void SerializedNullGivesAnEmptyList()
		{
			// Serialize(null) still writes XML, and the helper must turn it into an empty list;
			// Assert.Empty would fail on null.
			Assert.Empty(ListSerializationHelper.LoadOrCreateListFromString<string>(Serialize(null), false));
		}

		[Fact]
		public void UnreadableStringGivesAnEmptyListWithoutThrowing()
		{
			Assert.Empty(ListSerializationHelper.LoadOrCreateListFromString<string>("<not a list", false));
		}
	}
}
