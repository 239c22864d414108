/*
 * Drives the quest cover screens through the shared theGame harness. Each test starts from the
 * main menu, seeds or changes PlayerPrefs keys, reloads a cover through a Camera call, and then
 * reads labels, button visibility, the active scene or saved values. The keys are what carry
 * progress between the story scenes and the covers, so each test writes them before the reload
 * that reads them.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class CoverTests
{
	[Fact]
	public void CountsTheQuestsEndingsCodexAndAchievementsInTheLanguage ()
	{
		theGame.menu();
		// The ending label expects 2 of 3, so only the two en_JAD ending keys count; the Hungarian
		// and Aw keys do not. Four English codex keys are set but 2 of 15 are expected, so not all
		// of them belong to this cover's count. Of the three achievement keys, one counts and
		// gives 1 of 2.
		foreach (string key in new[] { "en_JAD_ending_1", "en_JAD_ending_3", "hu_JAD_ending_2", "en_Aw_ending_1",
			"codex_6_EN", "codex_20_EN", "codex_5_EN", "codex_21_EN", "codex_7_HU", "Sweet Tooth_en", "Treasure Hunter_en", "Detective_hu" })
			PlayerPrefs.SetInt(key, 1);
		theGame.run("call Camera load_jadCover", "");
		Assert.Equal("2 / 3", theGame.text("endingNumberLabel"));
		Assert.Equal("2 / 15", theGame.text("codexNumberLabel"));
		Assert.Equal("1 / 2", theGame.text("achiNumberLabel"));
		Assert.Contains("Analytics event: login", theGame.log.ToString());
	}

	[Fact]
	public void ContinueButtonsFollowTheKeptSlots ()
	{
		theGame.menu();
		theGame.run("call Camera load_AwCover", "");
		Assert.True(theGame.shown("continueButtonDisabled") && theGame.shown("loadButtonDisabled"));
		Assert.False(theGame.shown("continueButton") || theGame.shown("loadButton"));
		// An empty slot name does not count as a kept slot. After slot 1 is deleted below, only
		// this empty entry is left, and the load button turns disabled again.
		PlayerPrefs.SetString("en_AwactualFlowChart_0", "");
		PlayerPrefs.SetString("en_AwactualFlowChart_1", "Flowchart 001");
		// The Hungarian copy of the slot does not keep the English load button enabled once the
		// English key is deleted.
		PlayerPrefs.SetString("hu_AwactualFlowChart_1", "Flowchart 001");
		theGame.run("call Camera load_AwCover", "");
		Assert.True(theGame.shown("continueButton") && theGame.shown("loadButton"));
		PlayerPrefs.DeleteKey("en_AwactualFlowChart_1");
		theGame.run("call Camera load_AwCover", "");
		Assert.True(theGame.shown("loadButtonDisabled"));
	}

	[Fact]
	public void LoadButtonsKeepTheStateAcrossTheLoadIntoTheQuest ()
	{
		theGame.menu();
		theGame.run("call Camera load_AwCover", "call Camera load2", "call loadingFade fadeOut2", "");
		// One frame of fadeOut2 is expected to leave the loading screen at 0.2 alpha, checked to
		// three decimals.
		Assert.Equal(0.2f, theGame.get<UISprite>("loadingScreen").alpha, 3);
		// The quest scene is expected only after about 4 seconds: it is still the cover at 3.9 s
		// and the quest at 4.0 s.
		theGame.run("wait 3.9");
		Assert.Equal("awCover", theGame.scene);
		theGame.run("wait 0.1");
		Assert.Equal("awakenings", theGame.scene);
		// loadState 2 is carried across the scene change, and load0 later sets it to 0. Afterwards
		// exactly one playerDB root object may exist, so repeated loads do not pile up copies of
		// it.
		Assert.Equal(2, theGame.get<playerData>("playerDB").loadState);
		SceneManager.LoadScene("swCover");
		theGame.run("", "call Camera load0", "wait 4");
		Assert.Equal("swQuest", theGame.scene);
		Assert.Equal(0, theGame.get<playerData>("playerDB").loadState);
		Assert.Single(SceneManager.GetActiveScene().GetRootGameObjects(), g => g.name == "playerDB");
	}

	[Fact]
	public void EscapeGoesBackToTheMenu ()
	{
		theGame.menu();
		theGame.run("call Camera load_swCover", "key Escape");
		Assert.Equal("mainMenu", theGame.scene);
	}

	[Fact]
	public void OnlyACompletedPurchaseUnlocksTheFullQuest ()
	{
		theGame.menu();
		// The buy request made through the script runner leaves jadBuy at 0. The direct call below
		// is expected to unlock the full cover and store 9 after one frame.
		theGame.run("call Camera load_jadCover", "call Camera buyFullJAD");
		Assert.Equal(0, PlayerPrefs.GetInt("jadBuy"));
		theGame.get<coverHandler>("Camera").buyFullJAD();
		theGame.run("");
		Assert.Equal("JADFullCover", theGame.scene);
		Assert.Equal(9, PlayerPrefs.GetInt("jadBuy"));
		theGame.run("call Camera load_mainMenu", "");
		Assert.True(theGame.shown("jadFullButton") && theGame.shown("swDemoButton"));
		Assert.False(theGame.shown("jadDemoButton") || theGame.shown("swFullButton"));
	}
}
