/*
 * Plays whole quests through the theGame harness, from new game and slot resume through saving,
 * stat and item changes, endings and achievement unlocks. theGame.play() loads a quest. The tests
 * then set Fungus flowchart variables with int or string commands and call Camera methods such as
 * printChanges, SaveN, LoadN or the end methods. Flowchart 000 holds the hero's stats, name and
 * current block, 888 holds items and 777 holds story flags. Saved values are read back from
 * PlayerPrefs keys built from language, quest, variable and slot, for example en_AwScroll_1.
 */
using UnityEngine;
using Xunit;

public class QuestTests
{
	[Fact]
	public void NewGameTakesTheKeptNameAndStartsCharacterCreation ()
	{
		theGame.menu();
		// The quest's old kept name "Old" must not win over the default name saved just before the
		// new game.
		PlayerPrefs.SetString("en_AwcharName", "Old");
		theGame.run("type nameInputLabel Kira", "call Camera saveDefaultCharName", "call Camera load_AwCover", "call Camera load0", "wait 4.1");
		Assert.Equal("Kira", theGame.flowchart("000").GetStringVariable("cName"));
		// Flowchart 001 is still idle at 4.1 s. One second later block "1" runs and shows the
		// green +10 Health alert.
		Assert.Null(theGame.flowchart("001").ExecutingBlock);
		theGame.run("wait 1");
		Assert.Equal("1", theGame.flowchart("001").ExecutingBlock);
		Assert.Contains("[44aa00]Health +10[-]", theGame.text("alertLabel"));
	}

	[Fact]
	public void ResumingASlotBringsItsVariablesBackAndRunsItsBlock ()
	{
		theGame.play();
		theGame.run("int \"Flowchart 000\" Strength 3", "int \"Flowchart 888\" Goldcoin 2", "int \"Flowchart 777\" foundSecret 1",
			"string \"Flowchart 000\" actualBlock cave", "string \"Flowchart 000\" cName Kira", "call Camera Save1");
		// load2 resumes the slot written by Save1. The variables of all three flowcharts come
		// back, isLoaded is set to 1, and the saved block "cave" runs in Flowchart 001.
		theGame.play("load_AwCover", "load2", false);
		Fungus.Flowchart story = theGame.flowchart("000");
		Assert.Equal(3, story.GetIntegerVariable("Strength"));
		Assert.Equal(2, theGame.flowchart("888").GetIntegerVariable("Goldcoin"));
		Assert.Equal(1, theGame.flowchart("777").GetIntegerVariable("foundSecret"));
		Assert.Equal("cave", story.GetStringVariable("actualBlock"));
		Assert.Equal("Flowchart 001", story.GetStringVariable("actualFlowChart"));
		Assert.Equal("Kira", story.GetStringVariable("cName"));
		Assert.Equal(1, story.GetIntegerVariable("isLoaded"));
		Assert.Equal("cave", theGame.flowchart("001").ExecutingBlock);
	}

	[Fact]
	public void SaveSlotsKeepAndBringBackTheVariables ()
	{
		theGame.play();
		// Scroll is saved as 4, changed to 1 and then loaded, so the loaded slot must give 4 back.
		// Slot 1 is checked the same way and through its key en_AwScroll_1.
		theGame.run("int \"Flowchart 888\" Scroll 4", "call Camera Save0", "int \"Flowchart 888\" Scroll 1", "call Camera Load0");
		Assert.Equal(4, theGame.flowchart("888").GetIntegerVariable("Scroll"));
		theGame.run("call Camera Save1", "int \"Flowchart 888\" Scroll 0", "call Camera Load1");
		Assert.Equal(4, theGame.flowchart("888").GetIntegerVariable("Scroll"));
		Assert.Equal(4, PlayerPrefs.GetInt("en_AwScroll_1"));
		theGame.run("call questMenu loadButtonCheck");
		Assert.True(theGame.shown("loadSlot1Button"));
		// The saved notice is set active and is expected to be still visible at 1.4 s and gone by
		// 1.5 s.
		theGame.run("call saved SetActive True", "wait 1.4");
		Assert.True(theGame.shown("saved"));
		theGame.run("wait 0.1");
		Assert.False(theGame.shown("saved"));
		// After an ending, Save0 no longer writes, so slot 0 keeps 4 rather than the new 2.
		theGame.run("call Camera endLoose", "int \"Flowchart 888\" Scroll 2", "call Camera Save0");
		Assert.Equal(4, PlayerPrefs.GetInt("en_AwScroll_0"));
	}

	[Fact]
	public void ChangesShowGainsAndLossesAndDriveTheButtonsHealthBarAndDeath ()
	{
		theGame.play();
		// From starting Health 10, setting 7 is reported as -3. Gains are green and losses are
		// orange-red, and the negative Redkey is not listed but set to 0. The health bar is 31
		// pixels per point: 7 gives 217 and 10 gives 310.
		theGame.run("int \"Flowchart 888\" Goldcoin 2", "int \"Flowchart 888\" Redkey -3", "int \"Flowchart 888\" Ornatechest 1",
			"int \"Flowchart 000\" Health 7", "call Camera printChanges");
		Assert.Equal("[44aa00]Ornate chest +1[-]\n[44aa00]Gold coin +2[-]\n[ff4500]Health -3[-]\n", theGame.text("alertLabel"));
		Assert.Equal(0, theGame.flowchart("888").GetIntegerVariable("Redkey"));
		Assert.True(theGame.shown("useItemPanel") && theGame.shown("chestButton"));
		Assert.False(theGame.shown("potionButton") || theGame.shown("scrollButton"));
		Assert.Equal(217, theGame.get<UITexture>("hpBar").width);
		// A printChanges call with nothing changed hides the alert text.
		theGame.run("call Camera printChanges");
		Assert.False(theGame.shown("alertText"));
		// Health 15 is capped at 10. With no chest left the use-item panel hides.
		theGame.run("int \"Flowchart 888\" Ornatechest 0", "int \"Flowchart 000\" Health 15", "call Camera printChanges");
		Assert.False(theGame.shown("useItemPanel"));
		Assert.Equal(10, theGame.flowchart("000").GetIntegerVariable("Health"));
		Assert.Equal(310, theGame.get<UITexture>("hpBar").width);
		// Agility at 0 swaps the options table for the death table.
		theGame.run("int \"Flowchart 000\" Agility 0", "call Camera printChanges");
		Assert.False(theGame.shown("optionsTable"));
		Assert.True(theGame.shown("deathTable"));
	}

	[Fact]
	public void ChangesUseEachQuestsOwnNamesAndLanguage ()
	{
		theGame.menu();
		theGame.run("call languageSelect setHU");
		theGame.play("load_jadCover_hun", "load0", false);
		// Item names come from each quest and language: Badge shows its Hungarian name, and the sw
		// item gyogy shows as "Health potion" in English.
		theGame.run("int \"Flowchart 888\" Badge 1", "call Camera printChanges");
		Assert.Equal("[44aa00]Jelvény +1[-]\n", theGame.text("alertLabel"));
		theGame.run("int \"Flowchart 000\" Cunning 0", "call Camera printChanges");
		Assert.True(theGame.shown("deathTable"));
		theGame.play("load_swCover", "load0");
		// Health 0 reports -10 and opens the death table. The potion button stays hidden until
		// Health is back to 5.
		theGame.run("int \"Flowchart 888\" gyogy 1", "int \"Flowchart 000\" Health 0", "call Camera printChanges");
		Assert.Equal("[44aa00]Health potion +1[-]\n[ff4500]Health -10[-]\n", theGame.text("alertLabel"));
		Assert.False(theGame.shown("potionButton"));
		Assert.True(theGame.shown("deathTable"));
		theGame.run("int \"Flowchart 000\" Health 5", "call Camera printChanges");
		Assert.True(theGame.shown("potionButton"));
	}

	[Fact]
	public void EachEndingShowsItsWindowIsCountedAndEndsTheAutosave ()
	{
		// Each triple is the end method, its English text and its sprite. Every ending is counted
		// as 1 of 1 on the Aw cover and leaves continue disabled.
		foreach (string[] end in new[] { new[] { "endBigWin", "You have won!", "bigWin" }, new[] { "endSmallWin", "You have won, at a price.", "smallWin" },
			new[] { "endLoose", "You have failed.", "lose" }, new[] { "endDeath", "You have died.", "death" } }) {
			theGame.play();
			theGame.run("call Camera setEnd 1", "call Camera " + end[0]);
			Assert.True(theGame.shown("endingWindow"));
			Assert.Equal(end[1], theGame.text("endText"));
			Assert.Equal(end[2], theGame.get<UISprite>("endSprite").spriteName);
			theGame.run("call Camera load_AwCover", "");
			Assert.Equal("1 / 1", theGame.text("endingNumberLabel"));
			Assert.True(theGame.shown("continueButtonDisabled"));
		}
		theGame.menu();
		theGame.run("call languageSelect setHU");
		theGame.play("load_AwCover_hun", "load0", false);
		theGame.run("call Camera endDeath");
		Assert.Equal("Meghaltál.", theGame.text("endText"));
	}

	[Fact]
	public void EndingUnlocksTheAchievementsWhoseVariablesHold ()
	{
		theGame.play();
		// Goldcoin 1 and foundSecret 1 unlock only Treasure Hunter. The unlock is kept as
		// "Treasure Hunter_en" = 1, and Explorer_en is never written.
		theGame.run("int \"Flowchart 888\" Goldcoin 1", "int \"Flowchart 777\" foundSecret 1", "call Camera endBigWin", "");
		Assert.Equal("New achievements:", theGame.text("newAchiLabel"));
		Assert.Equal(1, theGame.rows("newAchiTable"));
		Assert.Equal("Treasure Hunter", theGame.text("achiTitle"));
		Assert.Equal(1, PlayerPrefs.GetInt("Treasure Hunter_en"));
		Assert.False(PlayerPrefs.HasKey("Explorer_en"));
		theGame.run("call Camera load_AwCover", "");
		Assert.Equal("1 / 2", theGame.text("achiNumberLabel"));
		theGame.run("call Camera load_mainMenu", "");
		Assert.Equal("Achievements: 1 / 6", theGame.text("achiCountLabel"));
	}

	[Fact]
	public void EndingUnlocksNeedEveryAndVariableAndOneOrVariable ()
	{
		theGame.menu();
		theGame.run("call languageSelect setHU");
		theGame.play("load_swCover_hun", "load0", false);
		// metStranger 1 with aranypenz 2 unlocks only Survivor. With metStranger 0 and gyogy and
		// csonak set, only Castaway is unlocked.
		theGame.run("int \"Flowchart 777\" metStranger 1", "int \"Flowchart 888\" aranypenz 2", "call Camera endDeath", "");
		Assert.Equal("Új trófeák:", theGame.text("newAchiLabel"));
		Assert.Equal("Túlélő", theGame.text("achiTitle"));
		Assert.Equal(1, PlayerPrefs.GetInt("Survivor_hu"));
		Assert.False(PlayerPrefs.HasKey("Castaway_hu"));
		theGame.play("load_swCover_hun", "load0", false);
		theGame.run("int \"Flowchart 777\" metStranger 0", "int \"Flowchart 888\" gyogy 1", "int \"Flowchart 888\" csonak 1", "call Camera endDeath", "");
		Assert.Equal(1, theGame.rows("newAchiTable"));
		Assert.Equal("Hajótörött", theGame.text("achiTitle"));
	}
}
