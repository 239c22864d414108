using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void StartKeepsTheDefaultsAndTheSplashOpensTheMenu ()
	{
		game.start();
		game.run("wait 1");
		Assert.Equal("Arkhon", PlayerPrefs.GetString("charName"));
		Assert.Equal(1, PlayerPrefs.GetInt("LANG"));
		Assert.InRange(game.get<Fadein>("fade").alpha, 0.5f, 0.7f);
		Assert.Equal("splash", game.scene);
		game.run("wait 1.1");
		Assert.Equal("mainMenu", game.scene);
		Assert.Equal("Arkhon", game.text("charNameLabel"));
	}

	[Fact]
	public void LanguageChoiceFillsTheLabelsAndIsKept ()
	{
		game.menu();
		game.run("call languageSelect setHU");
		Assert.Equal(2, PlayerPrefs.GetInt("LANG"));
		Assert.Equal("Kalandok", game.text("questsTitle"));
		Assert.True(game.shown("huFocus"));
		Assert.False(game.shown("enFocus"));
		game.run("call languageSelect setEN");
		Assert.Equal("Quests", game.text("questsTitle"));
		Assert.True(game.shown("enFocus"));
		game.run("call languageSelect setHU", "call Camera load_mainMenu_hun");
		Assert.Equal("Beállítások", game.text("settingsTitle"));
		Assert.Equal("HUN", Localization.language);
	}

	[Fact]
	public void DefaultNameIsKeptAndShownInTheNextMenu ()
	{
		game.menu();
		game.run("type nameInputLabel Zora", "call Camera saveDefaultCharName", "call Camera load_mainMenu", "");
		Assert.Equal("Zora", PlayerPrefs.GetString("charName"));
		Assert.Equal("Zora", game.text("charNameLabel"));
	}

	[Fact]
	public void RefusedPromoCodesSayWhyAndClearAllDeletesThePrefs ()
	{
		game.menu();
		game.run("type promoInputField nothing-here", "call Camera submitPromoCode");
		Assert.Equal("Wrong promo code!", game.text("promoFeedbackLabel"));
		game.run("call purchaseHandler getPromoCode");
		Assert.Equal("You have entered an invalid code!", game.text("promoFeedbackLabel"));
		Assert.Equal(new Color(1f, 0f, 0f, 1f), game.get<UILabel>("promoFeedbackLabel").color);
		game.run("call languageSelect setHU", "call purchaseHandler getPromoCode");
		Assert.Equal("Érvénytelen kódot adtál meg!", game.text("promoFeedbackLabel"));
		Assert.Equal(0, PlayerPrefs.GetInt("jadBuy") + PlayerPrefs.GetInt("swBuy"));
		game.run("type promoInputField clear.all", "call purchaseHandler getPromoCode");
		Assert.False(PlayerPrefs.HasKey("LANG"));
	}

	[Fact]
	public void NothingBoughtShowsTheDemoButtons ()
	{
		game.menu();
		Assert.True(game.shown("jadDemoButton") && game.shown("swDemoButton"));
		Assert.False(game.shown("jadFullButton") || game.shown("swFullButton"));
	}

	[Fact]
	public void EscapeTogglesTheSettingsPopup ()
	{
		game.menu();
		game.run("key Escape");
		Assert.True(game.shown("settingsPop"));
		game.run("key Escape");
		Assert.False(game.shown("settingsPop"));
	}

	[Fact]
	public void AchievementsListPutsTheUnlockedOnesFirstInGoldAndCountsThem ()
	{
		game.menu();
		PlayerPrefs.SetInt("Detective_en", 1);
		PlayerPrefs.SetInt("Castaway_hu", 1);
		game.run("call Camera load_mainMenu", "");
		Transform first = game.find("achiTable").transform.GetChild(0);
		Assert.Equal("Detective", first.GetChild(0).GetComponent<UILabel>().text);
		Assert.Equal((Color)new Color32(255, 240, 118, 255), first.GetChild(0).GetComponent<UILabel>().color);
		Assert.Equal("JADThumbnail", first.GetChild(2).GetComponent<UISprite>().spriteName);
		Assert.Equal(6, game.rows("achiTable"));
		Assert.Equal("Achievements: 1 / 6", game.text("achiCountLabel"));
		game.run("call languageSelect setHU", "call Camera load_mainMenu", "");
		first = game.find("achiTable").transform.GetChild(0);
		Assert.Equal("Hajótörött", first.GetChild(0).GetComponent<UILabel>().text);
		Assert.Equal("Trófeák:1 / 6", game.text("achiCountLabel"));
	}

	[Fact]
	public void CodexListFillsARowForEachKeptEntryOfTheLanguage ()
	{
		game.menu();
		Assert.True(game.shown("noCodex"));
		PlayerPrefs.SetInt("codex_7_EN", 1);
		PlayerPrefs.SetString("codex_7_EN_title", "The Market");
		PlayerPrefs.SetString("codex_7_EN_desc", "Stalls and thieves.");
		PlayerPrefs.SetInt("codex_8_HU", 1);
		game.run("call Camera load_mainMenu", "");
		Assert.False(game.shown("noCodex"));
		Assert.Equal(1, game.rows("codexTable"));
		Assert.Equal("The Market", game.text("codexRowTitle"));
		Assert.Equal("Stalls and thieves.", game.text("codexRowText"));
	}

	[Fact]
	public void TipLabelShowsATip ()
	{
		game.menu();
		Assert.StartsWith("[i] ", game.text("tipLabel"));
	}

	[Fact]
	public void SceneButtonsLinksRestartAndQuit ()
	{
		foreach (string[] load in new[] { new[] { "load_Aw_async", "awakenings" }, new[] { "load_jadFullCover", "JADFullCover" },
			new[] { "next_Level swCover", "swCover" }, new[] { "nextLevel swFullCover", "swFullCover" } }) {
			game.menu();
			game.run("call Camera " + load[0]);
			Assert.Equal(load[1], game.scene);
		}
		game.menu();
		game.run("call Camera showLoadPanel", "call Camera rate_App", "call Camera openFacebook");
		Assert.Equal(10, game.get<UIPanel>("loadObject").depth);
		Assert.Contains("OpenURL: http://play.google.com/store/apps/details?id=com.samplestudio.story_game", game.log.ToString());
		Assert.Contains("OpenURL: http://www.facebook.com/SampleStudioGames/", game.log.ToString());
		GameObject camera = game.find("Camera");
		game.run("call Camera restartScene");
		Assert.Equal("mainMenu", game.scene);
		Assert.False(camera);
		Assert.False(game.run("call Camera quitApp"));
	}
}
