using UnityEngine;
using Xunit;

public class QuestTests
{
	[Fact]
	public void NewGameTakesTheKeptNameAndStartsCharacterCreation ()
	{
		game.menu();
		PlayerPrefs.SetString("en_AwcharName", "Kira");
		game.run("call Camera load_AwCover", "call Camera load0", "wait 4.1");
		Assert.Equal("Kira", game.flowchart("000").GetStringVariable("cName"));
		Assert.Null(game.flowchart("001").ExecutingBlock);
		game.run("wait 1");
		Assert.Equal("1", game.flowchart("001").ExecutingBlock);
		Assert.Contains("[44aa00]Health +10[-]", game.text("alertLabel"));
	}

	[Fact]
	public void ResumingASlotBringsItsVariablesBackAndRunsItsBlock ()
	{
		game.play();
		game.run("int \"Flowchart 000\" Strength 3", "int \"Flowchart 888\" Goldcoin 2", "int \"Flowchart 777\" foundSecret 1",
			"string \"Flowchart 000\" actualBlock cave", "string \"Flowchart 000\" cName Kira", "call Camera Save1");
		game.play("load_AwCover", "load2", false);
		Fungus.Flowchart story = game.flowchart("000");
		Assert.Equal(3, story.GetIntegerVariable("Strength"));
		Assert.Equal(2, game.flowchart("888").GetIntegerVariable("Goldcoin"));
		Assert.Equal(1, game.flowchart("777").GetIntegerVariable("foundSecret"));
		Assert.Equal("cave", story.GetStringVariable("actualBlock"));
		Assert.Equal("Flowchart 001", story.GetStringVariable("actualFlowChart"));
		Assert.Equal("Kira", story.GetStringVariable("cName"));
		Assert.Equal(1, story.GetIntegerVariable("isLoaded"));
		Assert.Equal("cave", game.flowchart("001").ExecutingBlock);
	}

	[Fact]
	public void SaveSlotsKeepAndBringBackTheVariables ()
	{
		game.play();
		game.run("int \"Flowchart 888\" Scroll 4", "call Camera Save0", "int \"Flowchart 888\" Scroll 1", "call Camera Load0");
		Assert.Equal(4, game.flowchart("888").GetIntegerVariable("Scroll"));
		game.run("call Camera Save1", "int \"Flowchart 888\" Scroll 0", "call Camera Load1");
		Assert.Equal(4, game.flowchart("888").GetIntegerVariable("Scroll"));
		Assert.Equal(4, PlayerPrefs.GetInt("en_AwScroll_1"));
		game.run("call questMenu loadButtonCheck");
		Assert.True(game.shown("loadSlot1Button"));
		game.run("call saved SetActive True", "wait 1.4");
		Assert.True(game.shown("saved"));
		game.run("wait 0.1");
		Assert.False(game.shown("saved"));
		game.run("call Camera endLoose", "int \"Flowchart 888\" Scroll 2", "call Camera Save0");
		Assert.Equal(4, PlayerPrefs.GetInt("en_AwScroll_0"));
	}

	[Fact]
	public void ChangesShowGainsAndLossesAndDriveTheButtonsHealthBarAndDeath ()
	{
		game.play();
		game.run("int \"Flowchart 888\" Goldcoin 2", "int \"Flowchart 888\" Redkey -3", "int \"Flowchart 888\" Ornatechest 1",
			"int \"Flowchart 000\" Health 7", "call Camera printChanges");
		Assert.Equal("[44aa00]Ornate chest +1[-]\n[44aa00]Gold coin +2[-]\n[ff4500]Health -3[-]\n", game.text("alertLabel"));
		Assert.Equal(0, game.flowchart("888").GetIntegerVariable("Redkey"));
		Assert.True(game.shown("useItemPanel") && game.shown("chestButton"));
		Assert.False(game.shown("potionButton") || game.shown("scrollButton"));
		Assert.Equal(217, game.get<UITexture>("hpBar").width);
		game.run("call Camera printChanges");
		Assert.False(game.shown("alertText"));
		game.run("int \"Flowchart 888\" Ornatechest 0", "int \"Flowchart 000\" Health 15", "call Camera printChanges");
		Assert.False(game.shown("useItemPanel"));
		Assert.Equal(10, game.flowchart("000").GetIntegerVariable("Health"));
		Assert.Equal(310, game.get<UITexture>("hpBar").width);
		game.run("int \"Flowchart 000\" Agility 0", "call Camera printChanges");
		Assert.False(game.shown("optionsTable"));
		Assert.True(game.shown("deathTable"));
	}

	[Fact]
	public void ChangesUseEachQuestsOwnNamesAndLanguage ()
	{
		game.menu();
		game.run("call languageSelect setHU");
		game.play("load_jadCover_hun", "load0", false);
		game.run("int \"Flowchart 888\" Badge 1", "call Camera printChanges");
		Assert.Equal("[44aa00]Jelvény +1[-]\n", game.text("alertLabel"));
		game.run("int \"Flowchart 000\" Cunning 0", "call Camera printChanges");
		Assert.True(game.shown("deathTable"));
		game.play("load_swCover", "load0");
		game.run("int \"Flowchart 888\" gyogy 1", "int \"Flowchart 000\" Health 0", "call Camera printChanges");
		Assert.Equal("[44aa00]Health potion +1[-]\n[ff4500]Health -10[-]\n", game.text("alertLabel"));
		Assert.False(game.shown("potionButton"));
		Assert.True(game.shown("deathTable"));
		game.run("int \"Flowchart 000\" Health 5", "call Camera printChanges");
		Assert.True(game.shown("potionButton"));
	}

	[Fact]
	public void EachEndingShowsItsWindowIsCountedAndEndsTheAutosave ()
	{
		foreach (string[] end in new[] { new[] { "endBigWin", "You have won!", "bigWin" }, new[] { "endSmallWin", "You have won, at a price.", "smallWin" },
			new[] { "endLoose", "You have failed.", "lose" }, new[] { "endDeath", "You have died.", "death" } }) {
			game.play();
			game.run("call Camera setEnd 1", "call Camera " + end[0]);
			Assert.True(game.shown("endingWindow"));
			Assert.Equal(end[1], game.text("endText"));
			Assert.Equal(end[2], game.get<UISprite>("endSprite").spriteName);
			game.run("call Camera load_AwCover", "");
			Assert.Equal("1 / 1", game.text("endingNumberLabel"));
			Assert.True(game.shown("continueButtonDisabled"));
		}
		game.menu();
		game.run("call languageSelect setHU");
		game.play("load_AwCover_hun", "load0", false);
		game.run("call Camera endDeath");
		Assert.Equal("Meghaltál.", game.text("endText"));
	}

	[Fact]
	public void EndingUnlocksTheAchievementsWhoseVariablesHold ()
	{
		game.play();
		game.run("int \"Flowchart 888\" Goldcoin 1", "int \"Flowchart 777\" foundSecret 1", "call Camera endBigWin", "");
		Assert.Equal("New achievements:", game.text("newAchiLabel"));
		Assert.Equal(1, game.rows("newAchiTable"));
		Assert.Equal("Treasure Hunter", game.text("achiTitle"));
		Assert.Equal(1, PlayerPrefs.GetInt("Treasure Hunter_en"));
		Assert.False(PlayerPrefs.HasKey("Explorer_en"));
		game.run("call Camera load_AwCover", "");
		Assert.Equal("1 / 2", game.text("achiNumberLabel"));
		game.run("call Camera load_mainMenu", "");
		Assert.Equal("Achievements: 1 / 6", game.text("achiCountLabel"));
	}

	[Fact]
	public void EndingUnlocksNeedEveryAndVariableAndOneOrVariable ()
	{
		game.menu();
		game.run("call languageSelect setHU");
		game.play("load_swCover_hun", "load0", false);
		game.run("int \"Flowchart 777\" metStranger 1", "int \"Flowchart 888\" aranypenz 2", "call Camera endDeath", "");
		Assert.Equal("Új trófeák:", game.text("newAchiLabel"));
		Assert.Equal("Túlélő", game.text("achiTitle"));
		Assert.Equal(1, PlayerPrefs.GetInt("Survivor_hu"));
		Assert.False(PlayerPrefs.HasKey("Castaway_hu"));
		game.play("load_swCover_hun", "load0", false);
		game.run("int \"Flowchart 777\" metStranger 0", "int \"Flowchart 888\" gyogy 1", "int \"Flowchart 888\" csonak 1", "call Camera endDeath", "");
		Assert.Equal(1, game.rows("newAchiTable"));
		Assert.Equal("Hajótörött", game.text("achiTitle"));
	}
}
