/*
 * Checks the story screen through the theGame harness: check windows, codex entries, pictures and
 * fades, typed answers, name substitution, the inventory title and the label showing the current
 * block. Most tests call theGame.play(), then set Flowchart 000 variables such as actualBlock or
 * cName, or call Camera, textInput or answerInput methods. They check labels, sprites, panel alpha
 * and PlayerPrefs, often after a timed wait through run("wait …"). Empty run("") steps advance
 * frames so that per-frame updates can take effect.
 */
using UnityEngine;
using Xunit;

public class StoryTests
{
	[Fact]
	public void EachCheckFillsTheWindowThenShowsTheResultAndCloses ()
	{
		theGame.play();
		// The array holds triples: method prefix, window title and icon sprite. Each prefix is
		// called with Success and with Failure.
		string[] kinds = { "body", "Strength check", "strIcon", "int", "Cunning check", "intIcon", "agi", "Agility check", "agiIcon",
			"sen", "Senses check", "senIcon", "hp", "Health check", "hpIcon", "item", "Item check", "itemIcon" };
		for (int i = 0; i < kinds.Length; i += 3) {
			foreach (bool success in new[] { true, false }) {
				theGame.run("call Camera " + kinds[i] + (success ? "Success" : "Failure"));
				Assert.True(theGame.shown("checkWindow"));
				// The result is set at once but hidden. It shows by 3.5 s, and the whole window
				// closes by 4.0 s; success is orange and failure red.
				Assert.False(theGame.shown("checkResult"));
				Assert.Equal(kinds[i + 1], theGame.text("checkTitle"));
				Assert.Equal(kinds[i + 2], theGame.get<UISprite>("checkIcon").spriteName);
				Assert.Equal(success ? "Success!" : "Failed!", theGame.text("checkResult"));
				Assert.Equal(success ? new Color32(255, 142, 0, 255) : new Color(1f, 0f, 0f, 1f), theGame.get<UILabel>("checkResult").color);
				theGame.run("wait 3.5");
				Assert.True(theGame.shown("checkResult"));
				theGame.run("wait 0.5");
				Assert.False(theGame.shown("checkWindow"));
			}
		}
		// Setting LANG to 0 makes the check title and result Hungarian.
		PlayerPrefs.SetInt("LANG", 0);
		theGame.run("call Camera hpFailure");
		Assert.Equal("Életerőpróba", theGame.text("checkTitle"));
		Assert.Equal("Nem sikerült!", theGame.text("checkResult"));
	}

	[Fact]
	public void CodexEntryOfTheBlockIsShownAndKeptForTheMenuAndCover ()
	{
		theGame.play("load_jadCover");
		// Entering block tower shows its codex panel and stores the description under
		// codex_7_EN_desc. Block 2 has no entry and hides the panel.
		theGame.run("string \"Flowchart 000\" actualBlock tower", "");
		Assert.True(theGame.shown("codexPanel"));
		Assert.Equal("About the tower", theGame.text("codexTitle"));
		Assert.Equal("What is known of the tower.", PlayerPrefs.GetString("codex_7_EN_desc"));
		theGame.run("string \"Flowchart 000\" actualBlock 2", "");
		Assert.False(theGame.shown("codexPanel"));
		theGame.run("call Camera load_jadCover", "");
		// The entry kept in the quest is counted on the cover as 1 of 15 and is listed in the
		// menu.
		Assert.Equal("1 / 15", theGame.text("codexNumberLabel"));
		theGame.run("call Camera load_mainMenu", "");
		Assert.Equal("About the tower", theGame.text("codexRowTitle"));
		theGame.run("call languageSelect setHU");
		theGame.play("load_jadCover_hun", "load0", false);
		theGame.run("string \"Flowchart 000\" actualBlock market", "");
		// In Hungarian the market entry gets a generated title and sets codex_6_HU.
		Assert.Equal("A helyszín: market", theGame.text("codexTitle"));
		Assert.Equal(1, PlayerPrefs.GetInt("codex_6_HU"));
	}

	[Fact]
	public void PicturesAndRefreshFadeTheStoryBackIn ()
	{
		theGame.menu();
		theGame.run("call Camera load_AwCover", "call Camera load0", "wait 4.2");
		Assert.True(theGame.get<UITable>("theMainTable").repositionNow);
		theGame.run("string \"Flowchart 000\" actualBlock cave", "call Camera reFreshScrollView");
		// reFreshScrollView sets the picture from quest and block ("Aw_" + "cave") and restarts
		// the scroll view's fade from 0. The view is back at 1 after 0.6 s.
		Assert.Equal("Aw_cave", theGame.get<UI2DSprite>("picture").sprite2D.name);
		Assert.Equal(0f, theGame.get<UIPanel>("theMainScrollView").alpha);
		theGame.run("wait 0.6");
		Assert.Equal(1f, theGame.get<UIPanel>("theMainScrollView").alpha);
		theGame.run("string \"Flowchart 000\" actualBlock market", "call Camera showPicture");
		// The market block in Aw has no picture, so showPicture hides it.
		Assert.False(theGame.shown("picture"));
		theGame.get<UITable>("useItemTable").repositionNow = false;
		theGame.run("call Camera reFreshUseItemTable");
		Assert.True(theGame.get<UITable>("useItemTable").repositionNow);
	}

	[Fact]
	public void TypedAnswersReachTheStoryVariables ()
	{
		theGame.play();
		// The input starts with the default name. Return writes it to cName, and setVName
		// redirects a later OnDeselect to the named variable.
		Assert.Equal("Arkhon", theGame.text("theTextInputLabel"));
		theGame.run("type theTextInputLabel Kira", "key Return");
		Assert.Equal("Kira", theGame.flowchart("000").GetStringVariable("cName"));
		theGame.run("call textInput setVName riddle", "type theTextInputLabel fire", "call textInput OnDeselect");
		Assert.Equal("fire", theGame.flowchart("000").GetStringVariable("riddle"));
		// Each answerInput method reads its own label: addCharName reads label 1 into cName,
		// nameMagicBlade label 2 into vkard, addAnswer2 label 3 into puzzle2 and addAnswer3 label
		// 4 into puzzle3. addAnswer then reads label 1 again into puzzle.
		theGame.run("type answerLabel1 Zora", "type answerLabel2 Dawn", "type answerLabel3 two", "type answerLabel4 three",
			"call answerInput addCharName", "call answerInput nameMagicBlade", "call answerInput addAnswer2", "call answerInput addAnswer3");
		theGame.run("type answerLabel1 one", "call answerInput addAnswer");
		Fungus.Flowchart story = theGame.flowchart("000");
		Assert.Equal(new[] { "Zora", "Dawn", "one", "two", "three" }, new[] { story.GetStringVariable("cName"), story.GetStringVariable("vkard"),
			story.GetStringVariable("puzzle"), story.GetStringVariable("puzzle2"), story.GetStringVariable("puzzle3") });
	}

	[Fact]
	public void StoryTextGetsTheNameAndIsMirroredIntoItsLabel ()
	{
		theGame.play();
		// "@name@" is replaced by the current cName. The result is copied into the matching label,
		// where only the opening transparent colour tag is removed and "</color>" stays.
		theGame.run("type storyText Hello @name@!", "type choiceText <color=#FFFFFF00>Run</color>");
		Assert.Equal("Hello Arkhon!", theGame.get<UnityEngine.UI.Text>("storyText").text);
		Assert.Equal("Hello Arkhon!", theGame.text("storyText"));
		Assert.Equal("Run</color>", theGame.text("choiceText"));
		theGame.run("string \"Flowchart 000\" cName Kira", "type storyText Bye @name@.");
		Assert.Equal("Bye Kira.", theGame.text("storyText"));
		theGame.run("type storyText <color=#FFFFFF00>Hi</color>");
		Assert.Equal("Hi</color>", theGame.text("storyText"));
	}

	[Fact]
	public void InventoryTitleFollowsTheNameInTheLanguage ()
	{
		theGame.play();
		// English uses "Name's Inventory" and Hungarian "Name Tárgyai", and both update when cName
		// changes.
		Assert.Equal("Arkhon's Inventory", theGame.text("inventoryTitle"));
		theGame.run("string \"Flowchart 000\" cName Kira");
		Assert.Equal("Kira's Inventory", theGame.text("inventoryTitle"));
		theGame.menu();
		theGame.run("call languageSelect setHU");
		theGame.play("load_AwCover_hun", "load0", false);
		theGame.run("string \"Flowchart 000\" cName Kira");
		Assert.Equal("Kira Tárgyai", theGame.text("inventoryTitle"));
	}

	[Fact]
	public void BlockLabelShowsTheActualBlockEveryThirtyFrames ()
	{
		theGame.play();
		int frames = 0;
		theGame.run("string \"Flowchart 000\" actualBlock temple");
		// The first refresh may come anywhere within 31 frames, depending on where the 30-frame
		// cycle stands.
		for (; theGame.text("blockNameLabel") != "temple" && frames < 40; frames++) theGame.run("");
		Assert.InRange(frames, 0, 31);
		theGame.run("string \"Flowchart 000\" actualBlock cave");
		// frames starts at 1 and goes up once per empty frame, so 31 means the label caught up
		// after exactly 30 empty frames.
		for (frames = 1; theGame.text("blockNameLabel") != "cave" && frames < 40; frames++) theGame.run("");
		Assert.Equal(31, frames);
	}
}
