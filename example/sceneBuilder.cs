/*
 * Builds the objects of each scene when the scene loads, choosing the builder by the scene's name:
 * the splash, two main-menu names, the cover scenes of the covers table and the quest scenes named
 * in the quests table; any other name loads with no objects. Each builder makes its objects
 * through obj, which keeps every top-level one inactive and records it in roots, and then sets the
 * fields of their components. Only after that does build activate the roots in creation order and
 * empty the list. So components get their first messages after all of a scene's objects and values
 * exist, but one woken under an earlier root still sees later roots as inactive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Builds each scene's objects when it loads: the names, children and inspector values that the scripts
/// look up, in their plainest form. Inspector values are set before an object is activated, so that
/// Awake sees them.
/// </summary>
public static class sceneBuilder {
	/// <summary>
	/// The scene that consoleHost loads first, and also the build case that makes the splash
	/// objects, so changing it changes both.
	/// </summary>
	public const string first = "splash";
	/// <summary>
	/// Top-level objects of the scene being built, in creation order: obj adds to it, and build
	/// activates and clears it once the builder has returned.
	/// </summary>
	static readonly List<GameObject> roots = new List<GameObject>();
	/// <summary>The quest of each cover, by its prefix.</summary>
	static readonly Dictionary<string, string> covers = new Dictionary<string, string> {
		{ "awCover", "Aw" }, { "awCover_hun", "Aw" }, { "jadDemoCover", "JAD" }, { "JADFullCover", "JAD" },
		{ "jadCover_hun", "JAD" }, { "swCover", "SWFULL" }, { "swFullCover", "SWFULL" }, { "swCover_hun", "SWFULL" },
	};
	/// <summary>The scene of each quest, by its prefix.</summary>
	static readonly Dictionary<string, string> quests = new Dictionary<string, string> {
		{ "Aw", "awakenings" }, { "JAD", "jadQuest" }, { "SWFULL", "swQuest" },
	};

	public static void build (Scene scene) {
		switch (scene.name) {
		case first: splash(); break;
		case "mainMenu": case "mainMenu_hun": mainMenu(); break;
		default:
			// A cover scene gives its quest's prefix: "jadCover_hun" maps to "JAD", and cover then
			// finds that quest's scene as quests["JAD"], which is "jadQuest".
			if (covers.ContainsKey(scene.name)) { cover(covers[scene.name]); break; }
			// A quest scene is found by value, and the prefix is taken from the matching entry:
			// "swQuest" gives "SWFULL". Each scene name appears as a value only once, so First has
			// a single match.
			if (quests.ContainsValue(scene.name)) { quest(quests.First(q => q.Value == scene.name).Key); break; }
			// Returns early, so there is no "loaded" line and roots, which no builder filled, is
			// left as it is.
			Console.WriteLine("Scene " + scene.name + " has no builder here: it loads empty."); return;
		}
		Console.WriteLine("Scene " + scene.name + " loaded.");
		// Activation wakes each root's components and then those of its children that are active
		// themselves, root by root in the order obj made them; children made with active false
		// stay asleep.
		foreach (GameObject go in roots) go.SetActive(true);
		roots.Clear();
	}

	/// <summary>An object; one at the top waits, inactive, until the whole scene is built.</summary>
	static GameObject obj (string name, GameObject parent = null, bool active = true) {
		// A new object starts at the top of the hierarchy. A child is then moved under its parent,
		// and only a top-level object is remembered in roots.
		GameObject go = new GameObject(name);
		if (parent == null) roots.Add(go);
		else go.transform.parent = parent.transform;
		// A top-level object is always made inactive, whatever active says, while a child keeps
		// its own flag. So obj("settingsPop", ui, false) stays hidden even after build switches
		// "UI Root" on.
		go.SetActive(parent != null && active);
		return go;
	}

	/// <summary>
	/// The object is still inactive in the hierarchy at this point, so AddComponent does not wake
	/// the component. The fields that callers set right after are therefore in place before Awake.
	/// </summary>
	static T add<T> (GameObject go) where T : Component, new() {
		return go.AddComponent<T>();
	}

	static UILabel label (string name, GameObject parent, string text = "", bool active = true) {
		UILabel l = add<UILabel>(obj(name, parent, active));
		l.text = text;
		return l;
	}

	static UISprite sprite (string name, GameObject parent, string spriteName) {
		UISprite s = add<UISprite>(obj(name, parent));
		s.spriteName = spriteName;
		return s;
	}

	static GameObject table (string name, GameObject parent) {
		GameObject go = obj(name, parent);
		add<UITable>(go);
		return go;
	}

	/// <summary>
	/// The UIPanel and UIScrollView share one object, so a caller can take the scroll view with
	/// GetComponent on the returned object, as quest does for txtThief2.
	/// </summary>
	static GameObject scrollView (string name, GameObject parent) {
		GameObject go = obj(name, parent);
		add<UIPanel>(go);
		add<UIScrollView>(go);
		return go;
	}

	/// <summary>The first scene: logo, splash and a fading overlay, then the main menu.</summary>
	static void splash () {
		// Three top-level objects, which build activates in this order: logo, splash, fade.
		add<logoScreen>(obj("logo"));
		GameObject s = obj("splash");
		add<splashScreen>(s).time = 2f;
		// The Text is added to the splash object itself, so txt and the splashScreen share one
		// object; time is set first, through the component that add returned.
		s.GetComponent<splashScreen>().txt = add<UnityEngine.UI.Text>(s);
		add<Fadein>(obj("fade")).bg = new Texture { name = "blank" };
	}

	static void mainMenu () {
		GameObject ui = obj("UI Root");
		// The settings popup is hidden. Its title label is active itself, so it shows once the
		// popup is switched on.
		label("settingsPopTitle", obj("settingsPop", ui, false), "Settings: language, default name, promo code");
		scrollView("theMainScrollView", ui);
		UILabel charName = label("charNameLabel", ui);
		label("nameInputLabel", ui);
		UILabel promo = label("promoInputField", ui);
		UILabel feedback = label("promoFeedbackLabel", ui);

		languageHandler lh = add<languageHandler>(obj("languageHandler", ui));
		lh.language1ID = "EN";
		lh.language2ID = "HU";
		// The texts of each language are in the same order as the four labels given to LABELS
		// below: "Quests" and "Kalandok" both go with questsTitle.
		lh.language1texts = new[] { "Quests", "Achievements", "Codex", "Settings" };
		lh.language2texts = new[] { "Kalandok", "Trófeák", "Kódex", "Beállítások" };
		lh.LABELS = new[] { label("questsTitle", ui), label("achievementsTitle", ui), label("codexTitle", ui), label("settingsTitle", ui) };
		lh.enFocus = sprite("enFocus", ui, "focus").gameObject;
		lh.huFocus = sprite("huFocus", ui, "focus").gameObject;
		add<languageSelect>(obj("languageSelect", ui)).isMainMenu = true;

		purchaseHandler p = add<purchaseHandler>(obj("purchaseHandler", ui));
		p.JadDemoButton = label("jadDemoButton", ui, "Just Another Day (demo)").gameObject;
		p.JadFullButton = label("jadFullButton", ui, "Just Another Day").gameObject;
		p.swDemoButton = label("swDemoButton", ui, "Shipwrecked (demo)").gameObject;
		p.swFullButton = label("swFullButton", ui, "Shipwrecked").gameObject;
		p.promoCode = promo;
		p.promoCodeFeedback1 = feedback;

		GameObject achievements = obj("achievementsPanel", ui);
		achiMainMenu am = add<achiMainMenu>(achievements);
		am.achiTable = table("achiTable", achievements).transform;
		// The template row sits inside the table and is hidden. The row given to achiRow is a
		// separate hidden row under the panel, not inside the table.
		achiRow("achiTemplateRow", am.achiTable.gameObject, false);
		am.achiRow = achiRow("achiRow", achievements, false);
		am.achievementsNumberLabel = label("achiCountLabel", achievements);

		GameObject codex = obj("codexPanel", ui);
		codexMainMenu cm = add<codexMainMenu>(codex);
		cm.codexTable = table("codexTable", codex).transform;
		// Makes 31 hidden rows, codexRow1 to codexRow31, each with a title, an icon and a text
		// that is held one level down in codexRowBody.
		for (int i = 1; i <= 31; i++) {
			GameObject row = obj("codexRow" + i, cm.codexTable.gameObject, false);
			label("codexRowTitle", row);
			sprite("codexRowIcon", row, "codexIcon");
			label("codexRowText", obj("codexRowBody", row));
		}
		cm.noCodex = label("noCodex", codex, "You have found no codex entries yet.", false).gameObject;

		add<tipHandler>(label("tipLabel", ui).gameObject);
		add<UIPanel>(obj("loadObject", ui));

		// The camera holds the menu scripts. nextLevel and nextLevelCS are also added in cover,
		// and in neither place are any of their fields set.
		GameObject cam = obj("Camera");
		add<mainMenuHandler>(cam).cNameLabel = charName;
		add<ToggleGood>(cam);
		add<nextLevel>(cam);
		add<nextLevelCS>(cam);
		// mainMenu, cover and quest each end by building their own achievementsDataBase object.
		achievementsDataBase();
	}

	/// <summary>A quest's cover: what was found so far, and the way into the quest.</summary>
	static void cover (string preFix) {
		GameObject cam = obj("Camera");
		coverHandler c = add<coverHandler>(cam);
		c.preFix = preFix;
		// preFix is always a value of covers, and each of those values ("Aw", "JAD", "SWFULL") is
		// a key of quests, so this lookup finds the quest scene to load next.
		c.nextLevel = quests[preFix];
		add<nextLevel>(cam);
		add<nextLevelCS>(cam);
		GameObject ui = obj("UI Root");
		GameObject buttons = table("buttonTable", ui);
		label("newGameButton", buttons, "New game");
		// The continue and load buttons each come as two labels, one worded for when there is
		// something to load and one for when there is not; the handler receives all four.
		c.buttonLoad0 = label("continueButton", buttons, "Continue").gameObject;
		c.buttonLoad0b = label("continueButtonDisabled", buttons, "Continue (nothing to continue)").gameObject;
		c.buttonLoad1 = label("loadButton", buttons, "Load saved game").gameObject;
		c.buttonLoad1b = label("loadButtonDisabled", buttons, "Load (no saved game)").gameObject;
		label("endingNumberLabel", ui);
		label("codexNumberLabel", ui);
		label("achiNumberLabel", ui);
		table("mainTable", ui);
		add<UIScrollView>(obj("Scroll View", ui));
		// The loading sprite starts fully transparent, and fadeOut gets it as bg even though it
		// sits on a separate object from loadingFade.
		UISprite loading = sprite("loadingScreen", ui, "loading");
		loading.alpha = 0f;
		add<fadeOut>(obj("loadingFade", ui)).bg = loading;
		add<UIPanel>(obj("loadObject", ui));
		add<playerData>(obj("playerDB"));
		achievementsDataBase();
	}

	/// <summary>Each quest's stats (Flowchart 000), items (Flowchart 888) and other ints (Flowchart 777).</summary>
	static readonly Dictionary<string, string[][]> variables = new Dictionary<string, string[][]> {
		{ "Aw", new[] { new[] { "Strength", "Agility", "Senses", "Health" }, new[] { "Goldcoin", "Redkey", "Bluekey", "Healthpotion", "Ornatechest", "Scroll" } } },
		{ "JAD", new[] { new[] { "Body", "Cunning", "Senses" }, new[] { "Badge", "Lekvár", "Levelek", "Healthpotion", "Ornatechest", "Scroll" } } },
		{ "SWFULL", new[] { new[] { "Fighting", "Cunning", "Senses", "Health" }, new[] { "csonak", "gyogy", "aranypenz", "Healthpotion", "Ornatechest", "Scroll" } } },
	};

	/// <summary>A quest: its flowcharts and the objects of the quest scripts.</summary>
	static void quest (string preFix) {
		add<questData>(obj("questDB")).preFix = preFix;
		add<playerData>(obj("playerDB"));
		achievementsDataBase();
		Fungus.Flowchart story = flowchart("Flowchart 000");
		// Health starts at 10 and every other stat at 5: Aw gets 5 for Strength, Agility and
		// Senses and 10 for Health, while JAD, which has no Health stat, gets three 5s.
		foreach (string stat in variables[preFix][0]) story.SetIntegerVariable(stat, stat == "Health" ? 10 : 5);
		story.SetIntegerVariable("isLoaded", 0);
		story.SetStringVariable("actualBlock", "1");
		// The story begins at block "1" of "Flowchart 001", the flowchart made below with no
		// variables set.
		story.SetStringVariable("actualFlowChart", "Flowchart 001");
		story.SetStringVariable("cName", "");
		Fungus.Flowchart items = flowchart("Flowchart 888");
		foreach (string item in variables[preFix][1]) items.SetIntegerVariable(item, 0);
		Fungus.Flowchart others = flowchart("Flowchart 777");
		others.SetIntegerVariable("foundSecret", 0);
		others.SetIntegerVariable("metStranger", 0);
		flowchart("Flowchart 001");

		GameObject ui = obj("UI Root");
		GameObject mainScroll = scrollView("theMainScrollView", ui);
		// storyText sits in theMainTable inside theMainScrollView and carries both a Text and a
		// UILabel.
		GameObject storyText = obj("storyText", table("theMainTable", mainScroll));
		add<UnityEngine.UI.Text>(storyText);
		add<UILabel>(storyText);
		// txtThief2 gets the UIScrollView that scrollView put on mainScroll.
		add<txtThief2>(storyText).uSV = mainScroll.GetComponent<UIScrollView>();
		GameObject options = table("optionsTable", ui);
		GameObject choice = obj("choiceText", options);
		add<UnityEngine.UI.Text>(choice).text = "Go on";
		add<UILabel>(choice);
		add<txtThief>(choice);
		GameObject input = obj("textInput", ui);
		label("theTextInputLabel", input);
		// The input writes to "cName", the string variable that was set to "" on Flowchart 000
		// above.
		getInputText typed = add<getInputText>(input);
		typed.isNameField = true;
		typed.vName = "cName";
		txtThiefInput answers = add<txtThiefInput>(obj("answerInput", ui));
		answers.uL = label("answerLabel1", answers.gameObject);
		answers.uL2 = label("answerLabel2", answers.gameObject);
		answers.uL3 = label("answerLabel3", answers.gameObject);
		answers.uL4 = label("answerLabel4", answers.gameObject);
		UILabel inventory = label("inventoryTitle", ui);
		add<inventoryName>(inventory.gameObject).inName = inventory;
		add<getTheActualBlockName>(label("blockNameLabel", ui).gameObject);
		add<reFreshMe>(obj("refresher", ui));
		// The health bar starts 310 wide; show in consoleHost prints this width.
		add<UITexture>(obj("hpBar", ui)).width = 310;
		// alertText, useItemPanel and deathTable start hidden. Their children are made active, so
		// they appear together with them.
		GameObject alert = obj("alertText", ui, false);
		GameObject useItems = obj("useItemPanel", ui, false);
		GameObject useItemTable = table("useItemTable", useItems);
		GameObject death = obj("deathTable", ui, false);
		label("deathText", death, "You have died.");

		// The ending window starts hidden, with its scroll view, table, text, sprite and
		// new-achievement list inside it.
		GameObject end = obj("endingWindow", ui, false);
		GameObject endScroll = scrollView("endScrollView", end);
		GameObject endTable = table("endTable", endScroll);
		label("endText", endTable);
		sprite("endSprite", endTable, "");
		GameObject achievements = obj("newAchievements", end);
		achivementChecker checker = add<achivementChecker>(achievements);
		checker.questSlug = preFix;
		checker.achiTable = table("newAchiTable", achievements).transform;
		// As in the main menu, the row given to the checker is a hidden row that lies outside the
		// table it fills.
		checker.achiRow = achiRow("newAchiRow", achievements, false);
		checker.achiFind = label("newAchiLabel", achievements, "", false).gameObject;
		checker.sV = endScroll;
		checker.endTable = endTable.GetComponent<UITable>();

		GameObject menu = obj("questMenu", ui);
		add<questmenuHandler>(menu);
		label("menuTitle", menu, "Menu");
		label("saveButton", menu, "Save");
		label("loadButton", menu, "Load");
		label("exitButton", menu, "Main menu");
		GameObject slots = table("slotTable", menu);
		label("loadAutosaveButton", slots, "Load autosave");
		label("saveSlot1Button", slots, "Save to slot 1");
		label("loadSlot1Button", slots, "Load slot 1", false);
		add<savedFeedbackHandler>(label("saved", ui, "Saved!", false).gameObject);

		GameObject cam = obj("Camera");
		add<saveLoad>(cam).endingPop = end;
		abilityChangeAlert changes = add<abilityChangeAlert>(cam);
		changes.alertText = alert;
		changes.alertLabel = label("alertLabel", alert);
		changes.useItemPanel = useItems;
		changes.potionBtn = label("potionButton", useItemTable, "Drink a potion").gameObject;
		changes.chestBtn = label("chestButton", useItemTable, "Open the chest").gameObject;
		changes.scrollBtn = label("scrollButton", useItemTable, "Read the scroll").gameObject;
		changes.deathTable = death;
		endingHandler endings = add<endingHandler>(cam);
		endings.endW = end;
		endings.endBigWinText = "You have won!";
		endings.endBigWinTextHU = "Győztél!";
		endings.endBigWinSpriteName = "bigWin";
		endings.endSmallWinText = "You have won, at a price.";
		endings.endSmallWinTextHU = "Győztél, de nagy áron.";
		endings.endSmallWinSpriteName = "smallWin";
		endings.endLoseText = "You have failed.";
		endings.endLoseTextHU = "Elbuktál.";
		endings.endLoseSpriteName = "lose";
		endings.endDeathText = "You have died.";
		endings.endDeathTextHU = "Meghaltál.";
		endings.endDeathSpriteName = "death";
		add<nextLevel>(cam);
		checks(cam, ui);
		codex(cam, ui, preFix);
		pictureHandler pictures = add<pictureHandler>(cam);
		pictures.bID = new[] { "1", "cave", "tower", "wreck" };
		// One sprite is made for each block of bID, in the same order, named by prefix and block:
		// for JAD these are "JAD_1", "JAD_cave", "JAD_tower" and "JAD_wreck".
		pictures.sprites = pictures.bID.Select(block => new Sprite { name = preFix + "_" + block }).ToArray();
		pictures.gamePic = obj("picture", ui);
		add<UI2DSprite>(pictures.gamePic);
		// reFresh gets the table of item buttons, the abilityChangeAlert made above and the
		// options table that holds the "Go on" choice.
		reFresh refresh = add<reFresh>(cam);
		refresh.reFreshTable = useItemTable.GetComponent<UITable>();
		refresh.aBC = changes;
		refresh.optionsTable = options.GetComponent<UITable>();
	}

	/// <summary>The check window, filled by testHandler for each kind of check.</summary>
	static void checks (GameObject cam, GameObject ui) {
		// The window is hidden. All its parts are active children, so they appear together with
		// it.
		GameObject window = obj("checkWindow", ui, false);
		label("checkTitle", window);
		sprite("checkIcon", window, "");
		GameObject result = label("checkResult", window).gameObject;
		for (int i = 3; i <= 6; i++) obj("checkFrame" + i, window);
		add<UI2DSpriteAnimation>(obj("checkAnimation", window));
		add<testPopHandler>(window).sLabel = result;
		testHandler t = add<testHandler>(cam);
		t.testWindow = window;
		t.titleTextStr = "Strength check"; t.titleTextStrHU = "Erőpróba"; t.spriteNameStr = "strIcon";
		t.titleTextAgi = "Agility check"; t.titleTextAgiHU = "Ügyességpróba"; t.spriteNameAgi = "agiIcon";
		t.titleTextInt = "Cunning check"; t.titleTextIntHU = "Furfangpróba"; t.spriteNameInt = "intIcon";
		t.titleTextSen = "Senses check"; t.titleTextSenHU = "Érzékpróba"; t.spriteNameSen = "senIcon";
		t.titleTextHp = "Health check"; t.titleTextHpHU = "Életerőpróba"; t.spriteNameHp = "hpIcon";
		t.titleTextItem = "Item check"; t.titleTextItemHU = "Tárgypróba"; t.spriteNameItem = "itemIcon";
	}

	/// <summary>The codex panel and two entries of the quest, with ids in the quest's range.</summary>
	static void codex (GameObject cam, GameObject ui, string preFix) {
		// The codex panel starts hidden, and its title and text labels go to the codexHandler on
		// the camera.
		GameObject panel = obj("codexPanel", ui, false);
		codexHandler c = add<codexHandler>(cam);
		c.codex = panel;
		c.cTitle = label("codexTitle", panel);
		c.cDesc = label("codexText", panel);
		label("codexNew", panel, "New codex entry!");
		// Aw numbers its entries from 1, JAD from 6, and any other prefix, here SWFULL, from 21.
		int first = preFix == "Aw" ? 1 : preFix == "JAD" ? 6 : 21;
		// Two ids in a row: JAD gives "6" and "7".
		c.idOfCodex = new[] { first.ToString(), (first + 1).ToString() };
		c.cID = preFix == "Aw" ? new[] { "cave", "temple" } : preFix == "JAD" ? new[] { "market", "tower" } : new[] { "beach", "wreck" };
		// All titles and texts follow cID by position: JAD's "market" gives "About the market" and
		// "A helyszín: market".
		c.codexTitles = c.cID.Select(block => "About the " + block).ToArray();
		c.codexTexts = c.cID.Select(block => "What is known of the " + block + ".").ToArray();
		c.codexTitles2 = c.cID.Select(block => "A helyszín: " + block).ToArray();
		c.codexTexts2 = c.cID.Select(block => "Amit a helyszínről (" + block + ") tudni lehet.").ToArray();
	}

	/// <summary>
	/// Each flowchart is its own top-level object, inactive until build ends; quest sets its
	/// variables straight away through the returned component.
	/// </summary>
	static Fungus.Flowchart flowchart (string name) {
		return add<Fungus.Flowchart>(obj(name));
	}

	/// <summary>A row of an achievement list: title, description and thumbnail.</summary>
	static GameObject achiRow (string name, GameObject parent, bool active) {
		GameObject row = obj(name, parent, active);
		label("achiTitle", row);
		label("achiDescription", row);
		sprite("achiThumbnail", row, "achievementIcon");
		return row;
	}

	/// <summary>The achievements of the three quests, each unlocked by variables of its quest's flowcharts.</summary>
	static void achievementsDataBase () {
		// Two achievements per quest, each tied to its quest by slug. Every variable named here is
		// one that quest sets up for that same quest: the items in Flowchart 888, and foundSecret
		// and metStranger in Flowchart 777.
		add<achiDB>(obj("achievementsDataBase")).AchievementList = new[] {
			achievement("Aw", "Treasure Hunter", "Find a gold coin.", "Kincsvadász", "Találj egy aranypénzt.", new[] { "Goldcoin" }, new string[0]),
			achievement("Aw", "Explorer", "Find the secret and a key.", "Felfedező", "Találd meg a titkot és egy kulcsot.", new[] { "foundSecret" }, new[] { "Redkey", "Bluekey" }),
			achievement("JAD", "Sweet Tooth", "Get the jam.", "Édesszájú", "Szerezd meg a lekvárt.", new[] { "Lekvár" }, new string[0]),
			achievement("JAD", "Detective", "Find the letters or the badge.", "Nyomozó", "Találd meg a leveleket vagy a jelvényt.", new string[0], new[] { "Levelek", "Badge" }),
			achievement("SWFULL", "Castaway", "Get a boat.", "Hajótörött", "Szerezz egy csónakot.", new[] { "csonak" }, new string[0]),
			achievement("SWFULL", "Survivor", "Meet a stranger and keep a potion or gold.", "Túlélő", "Találkozz egy idegennel, és tarts meg egy italt vagy aranyat.", new[] { "metStranger" }, new[] { "gyogy", "aranypenz" }),
		};
	}

	/// <summary>
	/// The Hungarian title and description go into the Loc1 fields, and the and and or arrays fill
	/// the AND and OR variable lists unchanged.
	/// </summary>
	static achiDB.Achievements achievement (string slug, string title, string description, string titleHU, string descriptionHU, string[] and, string[] or) {
		return new achiDB.Achievements {
			achievementQuestSlug = slug,
			achievementTitle = title,
			achievementDescription = description,
			achievementTitleLoc1 = titleHU,
			achievementDescriptionLoc1 = descriptionHU,
			achievementANDVariables = and,
			achievementORVariables = or,
		};
	}
}
