using UnityEngine;
using Xunit;

// The Vietnamese input method on a chat input: with the Telex keyboard option typed letters become
// Vietnamese letters; with the English option they stay as typed.
[Collection("GameSocket")]
public class TelexTests
{
	[Theory]
	[InlineData("as", "á")]          // a tone
	[InlineData("aa", "â")]          // a doubled vowel
	[InlineData("dd", "đ")]
	[InlineData("tieengs", "tiếng")] // the tone goes to the vowel, not the last letter
	[InlineData("ass", "as")]        // a repeated tone undoes itself
	[InlineData("as as", "á á")]     // a space ends the word
	public void Telex_keyboard_types_Vietnamese_letters(string typed, string shown)
	{
		UIInput input = Input(0);
		input.Type(typed);
		Assert.Equal(shown, input.value);
	}

	[Fact]
	public void English_keyboard_keeps_the_letters()
	{
		UIInput input = Input(1);
		input.Type("tieengs");
		Assert.Equal("tieengs", input.value);
	}

	static UIInput Input(int keyboard)
	{
		Config.setInt(CONFIGIDX.OPTION_KEYBOARDCHANGE_PC, keyboard);
		cVietnam ime = cVietnam.Instance != null ? cVietnam.Instance : new GameObject("cVietnam").AddComponent<cVietnam>();
		ime.ChatClear();
		UIInput input = new GameObject("input").AddComponent<UIInput>();
		input.onValidate = ime.Telex(0, input);
		return input;
	}
}
