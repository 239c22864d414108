/*
 * Checks the splash and main menu through the theGame harness: the defaults written at start,
 * switching language, the default name, promo codes, the achievement and codex lists, and the
 * buttons that load scenes. Each test starts with theGame.menu() or start() and then calls methods
 * on Camera, languageSelect or purchaseHandler. It checks the results in label text, in which
 * objects are shown, and in PlayerPrefs. Language is kept in the LANG key, where 2 selects
 * Hungarian, and several tests switch it before reloading the menu to check the localized labels.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void StartKeepsTheDefaultsAndTheSplashOpensTheMenu ()
	{
		theGame.start();
		theGame.run("wait 1");
		// A fresh start writes "Arkhon" as the name and 1 as LANG. After one second the splash is
		// still up with its fade between 0.5 and 0.7, and by 2.1 s in total the main menu is
		// shown.
		Assert.Equal("Arkhon", PlayerPrefs.GetString("charName"));
		Assert.Equal(1, PlayerPrefs.GetInt("LANG"));
		Assert.InRange(theGame.get<Fadein>("fade").alpha, 0.5f, 0.7f);
		Assert.Equal("splash", theGame.scene);
		theGame.run("wait 1.1");
		Assert.Equal("mainMenu", theGame.scene);
		Assert.Equal("Arkhon", theGame.text("charNameLabel"));
	}

	[Fact]
	public void LanguageChoiceFillsTheLabelsAndIsKept ()
	{
		theGame.menu();
		theGame.run("call languageSelect setHU");
		Assert.Equal(2, PlayerPrefs.GetInt("LANG"));
		Assert.Equal("Kalandok", theGame.text("questsTitle"));
		Assert.True(theGame.shown("huFocus"));
		Assert.False(theGame.shown("enFocus"));
		theGame.run("call languageSelect setEN");
		Assert.Equal("Quests", theGame.text("questsTitle"));
		Assert.True(theGame.shown("enFocus"));
		// Loading the _hun variant of the menu also switches the localization library to "HUN",
		// not only the LANG key.
		theGame.run("call languageSelect setHU", "call Camera load_mainMenu_hun");
		Assert.Equal("Beállítások", theGame.text("settingsTitle"));
		Assert.Equal("HUN", Localization.language);
	}

	[Fact]
	public void DefaultNameIsKeptAndShownInTheNextMenu ()
	{
		theGame.menu();
		theGame.run("type nameInputLabel Zora", "call Camera saveDefaultCharName", "call Camera load_mainMenu", "");
		Assert.Equal("Zora", PlayerPrefs.GetString("charName"));
		Assert.Equal("Zora", theGame.text("charNameLabel"));
		theGame.run("call languageSelect setHU");
		// consoleHost.Start and a 2.1 s wait, the same span the splash needed in the first test,
		// lead back to the menu. The language and name kept before must then still be shown.
		consoleHost.Start();
		theGame.run("wait 2.1");
		Assert.Equal(2, PlayerPrefs.GetInt("LANG"));
		Assert.Equal("Zora", theGame.text("charNameLabel"));
	}

	[Fact]
	public void RefusedPromoCodesSayWhyAndClearAllDeletesThePrefs ()
	{
		theGame.menu();
		// submitPromoCode and getPromoCode report a wrong code with different messages. The
		// getPromoCode message is red and follows the current language.
		theGame.run("type promoInputField nothing-here", "call Camera submitPromoCode");
		Assert.Equal("Wrong promo code!", theGame.text("promoFeedbackLabel"));
		theGame.run("call purchaseHandler getPromoCode");
		Assert.Equal("You have entered an invalid code!", theGame.text("promoFeedbackLabel"));
		Assert.Equal(new Color(1f, 0f, 0f, 1f), theGame.get<UILabel>("promoFeedbackLabel").color);
		theGame.run("call languageSelect setHU", "call purchaseHandler getPromoCode");
		Assert.Equal("Érvénytelen kódot adtál meg!", theGame.text("promoFeedbackLabel"));
		// A refused code must not set either purchase key.
		Assert.Equal(0, PlayerPrefs.GetInt("jadBuy") + PlayerPrefs.GetInt("swBuy"));
		// The special code clear.all makes getPromoCode delete the prefs, which is checked here
		// through LANG being gone.
		theGame.run("type promoInputField clear.all", "call purchaseHandler getPromoCode");
		Assert.False(PlayerPrefs.HasKey("LANG"));
	}

	[Fact]
	public void NothingBoughtShowsTheDemoButtons ()
	{
		theGame.menu();
		Assert.True(theGame.shown("jadDemoButton") && theGame.shown("swDemoButton"));
		Assert.False(theGame.shown("jadFullButton") || theGame.shown("swFullButton"));
	}

	[Fact]
	public void EscapeTogglesTheSettingsPopup ()
	{
		theGame.menu();
		theGame.run("key Escape");
		Assert.True(theGame.shown("settingsPop"));
		theGame.run("key Escape");
		Assert.False(theGame.shown("settingsPop"));
	}

	[Fact]
	public void AchievementsListPutsTheUnlockedOnesFirstInGoldAndCountsThem ()
	{
		theGame.menu();
		// One English and one Hungarian achievement are set. Each language's list puts its own
		// unlocked entry in the first row.
		PlayerPrefs.SetInt("Detective_en", 1);
		PlayerPrefs.SetInt("Castaway_hu", 1);
		theGame.run("call Camera load_mainMenu", "");
		Transform first = theGame.find("achiTable").transform.GetChild(0);
		Assert.Equal("Detective", first.GetChild(0).GetComponent<UILabel>().text);
		// An unlocked row shows its title in gold (255, 240, 118) in its first child and the
		// quest's thumbnail sprite in its third child. The count keeps 6 as the total in both
		// languages.
		Assert.Equal((Color)new Color32(255, 240, 118, 255), first.GetChild(0).GetComponent<UILabel>().color);
		Assert.Equal("JADThumbnail", first.GetChild(2).GetComponent<UISprite>().spriteName);
		Assert.Equal(6, theGame.rows("achiTable"));
		Assert.Equal("Achievements: 1 / 6", theGame.text("achiCountLabel"));
		theGame.run("call languageSelect setHU", "call Camera load_mainMenu", "");
		first = theGame.find("achiTable").transform.GetChild(0);
		Assert.Equal("Hajótörött", first.GetChild(0).GetComponent<UILabel>().text);
		Assert.Equal("Trófeák:1 / 6", theGame.text("achiCountLabel"));
	}

	[Fact]
	public void CodexListFillsARowForEachKeptEntryOfTheLanguage ()
	{
		theGame.menu();
		Assert.True(theGame.shown("noCodex"));
		PlayerPrefs.SetInt("codex_7_EN", 1);
		PlayerPrefs.SetString("codex_7_EN_title", "The Market");
		PlayerPrefs.SetString("codex_7_EN_desc", "Stalls and thieves.");
		// The Hungarian entry is ignored in the English menu, so one row is expected. The row's
		// title and text come from the _title and _desc keys.
		PlayerPrefs.SetInt("codex_8_HU", 1);
		theGame.run("call Camera load_mainMenu", "");
		Assert.False(theGame.shown("noCodex"));
		Assert.Equal(1, theGame.rows("codexTable"));
		Assert.Equal("The Market", theGame.text("codexRowTitle"));
		Assert.Equal("Stalls and thieves.", theGame.text("codexRowText"));
	}

	[Fact]
	public void TipLabelShowsATip ()
	{
		theGame.menu();
		Assert.StartsWith("[i] ", theGame.text("tipLabel"));
	}

	[Fact]
	public void SceneButtonsLinksRestartAndQuit ()
	{
		// Each pair is a Camera method and the scene it should load, each run from a fresh menu.
		// next_Level and nextLevel both take the scene name as an argument.
		foreach (string[] load in new[] { new[] { "load_Aw_async", "awakenings" }, new[] { "load_jadFullCover", "JADFullCover" },
			new[] { "next_Level swCover", "swCover" }, new[] { "nextLevel swFullCover", "swFullCover" } }) {
			theGame.menu();
			theGame.run("call Camera " + load[0]);
			Assert.Equal(load[1], theGame.scene);
		}
		theGame.menu();
		theGame.run("call Camera showLoadPanel", "call Camera rate_App", "call Camera openFacebook");
		// showLoadPanel raises the load panel's depth to 10. rate_App and openFacebook are checked
		// only through the OpenURL lines they write to the log.
		Assert.Equal(10, theGame.get<UIPanel>("loadObject").depth);
		Assert.Contains("OpenURL: http://play.google.com/store/apps/details?id=com.samplestudio.story_game", theGame.log.ToString());
		Assert.Contains("OpenURL: http://www.facebook.com/SampleStudioGames/", theGame.log.ToString());
		GameObject camera = theGame.find("Camera");
		theGame.run("call Camera restartScene");
		Assert.Equal("mainMenu", theGame.scene);
		// The Camera object taken before restartScene reads as false afterwards, because the scene
		// reload destroyed it.
		Assert.False(camera);
		// The runner is expected to return false for the quitApp call.
		Assert.False(theGame.run("call Camera quitApp"));
	}
}
