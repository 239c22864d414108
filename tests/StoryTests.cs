using UnityEngine;
using Xunit;

public class StoryTests
{
	[Fact]
	public void EachCheckFillsTheWindowThenShowsTheResultAndCloses ()
	{
		game.play();
		string[] kinds = { "body", "Strength check", "strIcon", "int", "Cunning check", "intIcon", "agi", "Agility check", "agiIcon",
			"sen", "Senses check", "senIcon", "hp", "Health check", "hpIcon", "item", "Item check", "itemIcon" };
		for (int i = 0; i < kinds.Length; i += 3) {
			foreach (bool success in new[] { true, false }) {
				game.run("call Camera " + kinds[i] + (success ? "Success" : "Failure"));
				Assert.True(game.shown("checkWindow"));
				Assert.False(game.shown("checkResult"));
				Assert.Equal(kinds[i + 1], game.text("checkTitle"));
				Assert.Equal(kinds[i + 2], game.get<UISprite>("checkIcon").spriteName);
				Assert.Equal(success ? "Success!" : "Failed!", game.text("checkResult"));
				Assert.Equal(success ? new Color32(255, 142, 0, 255) : new Color(1f, 0f, 0f, 1f), game.get<UILabel>("checkResult").color);
				game.run("wait 3.5");
				Assert.True(game.shown("checkResult"));
				game.run("wait 0.5");
				Assert.False(game.shown("checkWindow"));
			}
		}
		PlayerPrefs.SetInt("LANG", 0);
		game.run("call Camera hpFailure");
		Assert.Equal("Életerőpróba", game.text("checkTitle"));
		Assert.Equal("Nem sikerült!", game.text("checkResult"));
	}

	[Fact]
	public void CodexEntryOfTheBlockIsShownAndKeptForTheMenuAndCover ()
	{
		game.play("load_jadCover");
		game.run("string \"Flowchart 000\" actualBlock tower", "");
		Assert.True(game.shown("codexPanel"));
		Assert.Equal("About the tower", game.text("codexTitle"));
		Assert.Equal("What is known of the tower.", PlayerPrefs.GetString("codex_7_EN_desc"));
		game.run("string \"Flowchart 000\" actualBlock 2", "");
		Assert.False(game.shown("codexPanel"));
		game.run("call Camera load_jadCover", "");
		Assert.Equal("1 / 15", game.text("codexNumberLabel"));
		game.run("call Camera load_mainMenu", "");
		Assert.Equal("About the tower", game.text("codexRowTitle"));
		game.run("call languageSelect setHU");
		game.play("load_jadCover_hun", "load0", false);
		game.run("string \"Flowchart 000\" actualBlock market", "");
		Assert.Equal("A helyszín: market", game.text("codexTitle"));
		Assert.Equal(1, PlayerPrefs.GetInt("codex_6_HU"));
	}

	[Fact]
	public void PicturesAndRefreshFadeTheStoryBackIn ()
	{
		game.menu();
		game.run("call Camera load_AwCover", "call Camera load0", "wait 4.2");
		Assert.True(game.get<UITable>("theMainTable").repositionNow);
		game.run("string \"Flowchart 000\" actualBlock cave", "call Camera reFreshScrollView");
		Assert.Equal("Aw_cave", game.get<UI2DSprite>("picture").sprite2D.name);
		Assert.Equal(0f, game.get<UIPanel>("theMainScrollView").alpha);
		game.run("wait 0.6");
		Assert.Equal(1f, game.get<UIPanel>("theMainScrollView").alpha);
		game.run("string \"Flowchart 000\" actualBlock market", "call Camera showPicture");
		Assert.False(game.shown("picture"));
		game.get<UITable>("useItemTable").repositionNow = false;
		game.run("call Camera reFreshUseItemTable");
		Assert.True(game.get<UITable>("useItemTable").repositionNow);
	}

	[Fact]
	public void TypedAnswersReachTheStoryVariables ()
	{
		game.play();
		Assert.Equal("Arkhon", game.text("theTextInputLabel"));
		game.run("type theTextInputLabel Kira", "key Return");
		Assert.Equal("Kira", game.flowchart("000").GetStringVariable("cName"));
		game.run("call textInput setVName riddle", "type theTextInputLabel fire", "call textInput OnDeselect");
		Assert.Equal("fire", game.flowchart("000").GetStringVariable("riddle"));
		game.run("type answerLabel1 Zora", "type answerLabel2 Dawn", "type answerLabel3 two", "type answerLabel4 three",
			"call answerInput addCharName", "call answerInput nameMagicBlade", "call answerInput addAnswer2", "call answerInput addAnswer3");
		game.run("type answerLabel1 one", "call answerInput addAnswer");
		Fungus.Flowchart story = game.flowchart("000");
		Assert.Equal(new[] { "Zora", "Dawn", "one", "two", "three" }, new[] { story.GetStringVariable("cName"), story.GetStringVariable("vkard"),
			story.GetStringVariable("puzzle"), story.GetStringVariable("puzzle2"), story.GetStringVariable("puzzle3") });
	}

	[Fact]
	public void StoryTextGetsTheNameAndIsMirroredIntoItsLabel ()
	{
		game.play();
		game.run("type storyText Hello @name@!", "type choiceText <color=#FFFFFF00>Run</color>");
		Assert.Equal("Hello Arkhon!", game.get<UnityEngine.UI.Text>("storyText").text);
		Assert.Equal("Hello Arkhon!", game.text("storyText"));
		Assert.Equal("Run</color>", game.text("choiceText"));
		game.run("string \"Flowchart 000\" cName Kira", "type storyText Bye @name@.");
		Assert.Equal("Bye Kira.", game.text("storyText"));
	}

	[Fact]
	public void InventoryTitleFollowsTheNameInTheLanguage ()
	{
		game.play();
		Assert.Equal("Inventory of ", game.text("inventoryTitle"));
		game.run("string \"Flowchart 000\" cName Kira");
		Assert.Equal("Kira's Inventory", game.text("inventoryTitle"));
		game.menu();
		game.run("call languageSelect setHU");
		game.play("load_AwCover_hun", "load0", false);
		game.run("string \"Flowchart 000\" cName Kira");
		Assert.Equal("Kira Tárgyai", game.text("inventoryTitle"));
	}

	[Fact]
	public void BlockLabelShowsTheActualBlockEveryThirtyFrames ()
	{
		game.play();
		int frames = 0;
		game.run("string \"Flowchart 000\" actualBlock temple");
		for (; game.text("blockNameLabel") != "temple" && frames < 40; frames++) game.run("");
		Assert.InRange(frames, 0, 31);
		game.run("string \"Flowchart 000\" actualBlock cave");
		for (frames = 1; game.text("blockNameLabel") != "cave" && frames < 40; frames++) game.run("");
		Assert.Equal(31, frames);
	}
}
