using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class CoverTests
{
	[Fact]
	public void CountsTheQuestsEndingsCodexAndAchievementsInTheLanguage ()
	{
		game.menu();
		foreach (string key in new[] { "en_JAD_ending_1", "en_JAD_ending_3", "hu_JAD_ending_2", "en_Aw_ending_1",
			"codex_6_EN", "codex_20_EN", "codex_5_EN", "codex_21_EN", "codex_7_HU", "Sweet Tooth_en", "Treasure Hunter_en", "Detective_hu" })
			PlayerPrefs.SetInt(key, 1);
		game.run("call Camera load_jadCover", "");
		Assert.Equal("2 / 3", game.text("endingNumberLabel"));
		Assert.Equal("2 / 15", game.text("codexNumberLabel"));
		Assert.Equal("1 / 2", game.text("achiNumberLabel"));
		Assert.Contains("Analytics event: login", game.log.ToString());
	}

	[Fact]
	public void ContinueButtonsFollowTheKeptSlots ()
	{
		game.menu();
		game.run("call Camera load_AwCover", "");
		Assert.True(game.shown("continueButtonDisabled") && game.shown("loadButtonDisabled"));
		Assert.False(game.shown("continueButton") || game.shown("loadButton"));
		PlayerPrefs.SetString("en_AwactualFlowChart_0", "");
		PlayerPrefs.SetString("en_AwactualFlowChart_1", "Flowchart 001");
		PlayerPrefs.SetString("hu_AwactualFlowChart_1", "Flowchart 001");
		game.run("call Camera load_AwCover", "");
		Assert.True(game.shown("continueButton") && game.shown("loadButton"));
		PlayerPrefs.DeleteKey("en_AwactualFlowChart_1");
		game.run("call Camera load_AwCover", "");
		Assert.True(game.shown("loadButtonDisabled"));
	}

	[Fact]
	public void LoadButtonsKeepTheStateAcrossTheLoadIntoTheQuest ()
	{
		game.menu();
		game.run("call Camera load_AwCover", "call Camera load2", "call loadingFade fadeOut2", "");
		Assert.Equal(0.2f, game.get<UISprite>("loadingScreen").alpha, 3);
		game.run("wait 3.9");
		Assert.Equal("awCover", game.scene);
		game.run("wait 0.1");
		Assert.Equal("awakenings", game.scene);
		Assert.Equal(2, game.get<playerData>("playerDB").loadState);
		SceneManager.LoadScene("swCover");
		game.run("", "call Camera load0", "wait 4");
		Assert.Equal("swQuest", game.scene);
		Assert.Equal(0, game.get<playerData>("playerDB").loadState);
		Assert.Single(SceneManager.GetActiveScene().GetRootGameObjects(), g => g.name == "playerDB");
	}

	[Fact]
	public void EscapeGoesBackToTheMenu ()
	{
		game.menu();
		game.run("call Camera load_swCover", "key Escape");
		Assert.Equal("mainMenu", game.scene);
	}

	[Fact]
	public void OnlyACompletedPurchaseUnlocksTheFullQuest ()
	{
		game.menu();
		game.run("call Camera load_jadCover", "call Camera buyFullJAD");
		Assert.Equal(0, PlayerPrefs.GetInt("jadBuy"));
		game.get<coverHandler>("Camera").buyFullJAD();
		game.run("");
		Assert.Equal("JADFullCover", game.scene);
		Assert.Equal(9, PlayerPrefs.GetInt("jadBuy"));
		game.run("call Camera load_mainMenu", "");
		Assert.True(game.shown("jadFullButton") && game.shown("swDemoButton"));
		Assert.False(game.shown("jadDemoButton") || game.shown("swFullButton"));
	}
}
