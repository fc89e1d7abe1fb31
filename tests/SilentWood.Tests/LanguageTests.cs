/*
 * Reads the English strings file that ships beside the tests and checks it holds one non-blank
 * entry per StringKey value.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

[Collection("game")]
public class LanguageTests
{
	[Fact]
	public void TheEnglishFileHoldsOneEntryPerKey()
	{
		string text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources/Languages/english.txt"));
		// Entries end with "~" and a newline. N entries therefore split into N + 1 pieces, the
		// last one empty.
		string[] lines = Regex.Split(text, "~\\n");

		Assert.Equal(Enum.GetValues(typeof(LanguageManager.StringKey)).Length + 1, lines.Length);
		Assert.Equal(string.Empty, lines[lines.Length - 1]);
		for (int i = 0; i < lines.Length - 1; i++)
		{
			// The cast names the key for index i, counting keys by their enum value from 0.
			Assert.False(string.IsNullOrWhiteSpace(lines[i]), (LanguageManager.StringKey)i + " is empty");
		}
	}
}
