/*
 * Reports how inventory counts and ability scores changed since the last check, and keeps the
 * quick-use item buttons, the health bar and the death panel in line with the story state. Awake
 * builds a language-prefixed quest key from PlayerPrefs "LANG" and the questDB prefix. addValues
 * uses that key to pick parallel arrays of flowchart variable names and display names.
 * printChanges then reads item counts from "Flowchart 888" and abilities and Health from
 * "Flowchart 000", and compares them with the values stored on its previous call. The single
 * flowchart field is repointed at whichever flowchart is being read, so each section reloads it
 * before use.
 */
using UnityEngine;

public class abilityChangeAlert : MonoBehaviour
{
	/// <summary>
	/// Panel shown whenever printChanges appends at least one change line, and hidden when none is
	/// appended.
	/// </summary>
	public GameObject alertText;
	/// <summary>
	/// NGUI label whose text uses colour tags, [ff4500] for losses and [44aa00] for gains, each
	/// closed by [-].
	/// </summary>
	public UILabel alertLabel;
	/// <summary>
	/// Last seen value per entry of items, indexed by position, read from Flowchart 888. Starts at
	/// zero, so the first printChanges reports every nonzero count as a gain.
	/// </summary>
	private int [] itValues = new int[10000];
	/// <summary>
	/// Last seen value per entry of abilities, indexed by position, read from Flowchart 000.
	/// </summary>
	private int [] abValues = new int[10000];
	/// <summary>
	/// After Awake this holds a language code, an underscore and the quest prefix, for example
	/// "hu_SW". Every branch in addValues and printChanges compares against these full strings.
	/// </summary>
	string preFix;
	
	/// <summary>
	/// printChanges repoints this field between "Flowchart 000" and "Flowchart 888", so which one
	/// it holds between calls is not fixed.
	/// </summary>
	private Fungus.Flowchart flowchart;
	public GameObject useItemPanel;
	public GameObject potionBtn;
	public GameObject chestBtn;
	public GameObject scrollBtn;
	
	private int Kc;

	private string lastBlock;
	private string[] items;
	private string[] itemsT;
	private string[] abilities;
	private string[] abilitiesT;
	private int counterI;
	private int counter;
	private string actBlock;
	/// <summary>
	/// Read once in Awake and used both as the Health cap and as the full width of the health bar.
	/// It stays 0 for quests other than SW, SWFULL and Aw.
	/// </summary>
	private int maxHP;
	public GameObject deathTable;
	
	void Awake(){
		preFix = GameObject.Find("questDB").GetComponent<questData>().preFix;

		// Only LANG 2 gives "hu_". LANG 1 and every other value, including an unset key, give
		// "en_", so prefix "Aw" with LANG 0 becomes "en_Aw".
		if (PlayerPrefs.GetInt("LANG") == 1) {
			preFix = "en_" + preFix;
		}
		else if(PlayerPrefs.GetInt("LANG") == 2){
			preFix = "hu_" + preFix;
		}else{
			preFix = "en_" + preFix;
		}
		
		// For these quests the Health value at this moment becomes the maximum, so it must still
		// hold its starting value when Awake runs.
		if (preFix == "en_SW" || preFix == "hu_SW" || preFix == "en_SWFULL" || preFix == "hu_SWFULL" || preFix == "en_Aw" || preFix == "hu_Aw" ) {
			flowchart = GameObject.Find ("Flowchart 000").GetComponent<Fungus.Flowchart> ();
			maxHP = flowchart.GetIntegerVariable("Health");
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		// printChanges has the same guard, so the arrays are built only once, whichever method
		// runs first.
		if (items == null) {
			addValues();
		}


	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	/// <summary>
	/// Fills items with variable names and itemsT with display text, and does the same for
	/// abilities and abilitiesT. Each pair is matched by position, so paired arrays must have the
	/// same length, and items can hold at most 10000 entries, the size of itValues. printChanges
	/// iterates these arrays, so it needs one of the branches below to match preFix.
	/// </summary>
	public void addValues ()
	{	

		if (preFix == "en_Aw") {
			items = new string[]{
				"Keycrystal",
				"Purplecrystal",
				"Ornatedoorhandle",
				"Monkeypaw",
				"Strangecoin",
				"Sling",
				"Magicalblade",
				"Redkey",
				"Smallbomb",
				"Bluekey",
				"Yellowkey",
				"Multicolouredkey",
				"Healthpotion",
				"Oldcape",
				"Serpentring",
				"Colorfularmband",
				"Pieceofparchment",
				"Rustycrown",
				"Ornatechest",
				"Goldcoin",
				"Scroll"
			};
				
			itemsT = new string[]{
				"Key crystal",
				"Purple crystal",
				"Ornate door handle",
				"Monkey paw",
				"Strange coin",
				"Sling",
				"Magical blade",
				"Red key",
				"Small bomb",
				"Blue key",
				"Yellow key",
				"Multicoloured key",
				"Health potion",
				"Old cape",
				"Serpent ring",
				"Colorful armband",
				"Piece of parchment",
				"Rusty crown",
				"Ornate chest",
				"Gold coin",
				"Scroll"
			};

			abilities = new string[]{
				"Strength",
				"Agility",
				"Senses",
				"Health"
			};
			
			abilitiesT = new string[]{
				"Strength",
				"Agility",
				"Senses",
				"Health"
			};
		}

		// Uses the same variable names as en_Aw and changes only the display texts.
		if (preFix == "hu_Aw") {
			items = new string[]{
				"Keycrystal",
				"Purplecrystal",
				"Ornatedoorhandle",
				"Monkeypaw",
				"Strangecoin",
				"Sling",
				"Magicalblade",
				"Redkey",
				"Smallbomb",
				"Bluekey",
				"Yellowkey",
				"Multicolouredkey",
				"Healthpotion",
				"Oldcape",
				"Serpentring",
				"Colorfularmband",
				"Pieceofparchment",
				"Rustycrown",
				"Ornatechest",
				"Goldcoin",
				"Scroll"
			};

			itemsT = new string[]{
				"Pecsétkristály", 
				"Lila kristály",
				"Díszes kilincs",
				"Majom mancs",
				"Különös érme",
				"Parittya",
				"Varázskard",
				"Piros kulcs",
				"Bomba",
				"Kék kulcs",
				"Sárga kulcs",
				"Sokszínű kulcs",
				"Gyógyital",
				"Öreg köpeny",
				"Kígyó gyűrű",
				"Színes karszalag",
				"Pergamendarab",
				"Rozsdás korona",
				"Díszes ládikó",
				"Aranypénz",
				"Varázstekercs"
			};

			abilities = new string[]{
				"Strength",
				"Agility",
				"Senses",
				"Health"
			};
			
			abilitiesT = new string[]{
				"Erő",
				"Ügyesség",
				"Érzékek",
				"Életerő"
			};
		}

		// items holds the keys looked up on Flowchart 888 and itemsT the English text, position by
		// position. The first and last keys differ but both are shown as "Badge".
		if (preFix == "en_JAD" || preFix == "en_JADdemo") {
			items = new string[]{
				"Badge",
				"Baton",
				"Goldcoin",
				"Lekvár",
				"Bors",
				"Grenna",
				"Levelek",
				"Különöspéksütemény",
				"Aprócsomagocska",
				"Gyógyital",
				"Jelvény"
			};
			
			itemsT = new string[]{
				"Badge",
				"Baton",
				"Gold coin",
				"Jam",
				"Pepper",
				"Grenna",
				"Letters",
				"Special pastry",
				"A small bundle",
				"Healing potion",
				"Badge"
			};
			
			abilities = new string[]{
				"Body",
				"Cunning",
				"Senses"
			};
			
			abilitiesT = new string[]{
				"Body",
				"Cunning",
				"Senses"
			};
		}

		if (preFix == "hu_JAD" || preFix == "hu_JADdemo") {
			items = new string[]{
				"Badge",
				"Baton",
				"Goldcoin",
				"Lekvár",
				"Bors",
				"Grenna",
				"Levelek",
				"Különöspéksütemény",
				"Aprócsomagocska",
				"Gyógyital",
				"Jelvény"
			};
			
			itemsT = new string[]{
				"Jelvény",
				"Csendőrpálca",
				"Aranypénz",
				"Lekvár",
				"Bors",
				"Grenna",
				"Levelek",
				"Különleges péksütemény",
				"Kis csomag",
				"Gyógyital",
				"Jelvény"
			};
			
			abilities = new string[]{
				"Body",
				"Cunning",
				"Senses"
			};
			
			abilitiesT = new string[]{
				"Test",
				"Furfang",
				"Érzékek"
			};
		}


		// The key "Fighting" is shown as "Body" here, because display text and key are paired only
		// by position.
		if (preFix == "en_SW" || preFix == "en_SWFULL") {
			abilities = new string[]{
				"Fighting",
				"Cunning",
				"Senses",
				"Health"
			};
			
			abilitiesT = new string[]{
				"Body",
				"Cunning",
				"Senses",
				"Health"
			};

			// SWFULL prefixes also enter this block. They keep these abilities, but their item
			// arrays are replaced below.
			items = new string[]{
				"Club",
				"Ornatedagger",
				"Seabluepearl",
				"Mushrooms",
				"Silverring",
				"Bűzbomba",
				"Goldcoin",
				"Gyógyital",
				"Rum",
				"Tengerészkard",
				"Tengerészzsák",
				"Csónak",
				"Vöröskő",
				"Zöldkő",
				"Sárgakő",
				"Kékkő",
				"Kulcs",
				"Iránytű",
				"Csontfurulya"
			};

			itemsT = new string[]{
				"Club",
				"Ornate dagger",
				"Sea-blue pearl",
				"Mushrooms",
				"Silver ring",
				"Stink bomb",
				"Gold coin",
				"Healing potion",
				"Rum",
				"Sword",
				"Sailor bag",
				"Sturdy boat",
				"Red stone",
				"Green stone",
				"Yellow stone",
				"Blue stone",
				"Key",
				"Compass",
				"Bone flute"
			};
		}

		if (preFix == "hu_SW" || preFix == "hu_SWFULL") {
			abilities = new string[]{
				"Fighting",
				"Cunning",
				"Senses",
				"Health"
			};
			
			abilitiesT = new string[]{
				"Test",
				"Furfang",
				"Érzékek",
				"Életerő"
			};

			items = new string[]{
				"Club",
				"Ornatedagger",
				"Seabluepearl",
				"Mushrooms",
				"Silverring",
				"Bűzbomba",
				"Goldcoin",
				"Gyógyital",
				"Rum",
				"Tengerészkard",
				"Tengerészzsák",
				"Csónak",
				"Vöröskő",
				"Zöldkő",
				"Sárgakő",
				"Kékkő",
				"Kulcs",
				"Iránytű",
				"Csontfurulya"
			};

			itemsT = new string[]{
				"Husáng",
				"Díszes tőr",
				"Tengerkék gyöngy",
				"Gomba",
				"Ezüst gyűrű",
				"Bűzbomba",
				"Aranypénz",
				"Gyógyital",
				"Rum",
				"Tengerészkard",
				"Tengerészzsák",
				"Csónak",
				"Vörös kő",
				"Zöld kő",
				"Sárga kő",
				"Kék kő",
				"Kulcs",
				"Iránytű",
				"Csontfurulya"
			};
		}

		// The SWFULL blocks run after the SW ones and replace the item arrays with a 20-entry
		// list keyed by different variable names.
		if (preFix == "en_SWFULL") {
			
			itemsT = new string[]{
				"Club",
				"Ornate dagger",
				"Sea-blue pearl",
				"Mushrooms",
				"Silver ring",
				"Stink bomb",
				"Gold coin",
				"Health potion",
				"Rum",
				"Tengerészkard",
				"Tengerészzsák",
				"Sturdy boat",
				"Red stone",
				"Green stone",
				"Yellow stone",
				"Blue stone",
				"Key",
				"Compass",
				"Bone flute",
				"Journal Page"
			};
			
			// Pairing is by position, so key "gyogy" at index 7 is shown as "Health potion".
			// printChanges also reads "gyogy" as the potion count for SWFULL.
			items = new string[]{
				"husang",
				"dtor",
				"gyongy",
				"gomba",
				"ezustgyuru",
				"buzbomba",
				"aranypenz",
				"gyogy",
				"abilitypack",
				"szablya",
				"itempack",
				"csonak",
				"vorosko",
				"zoldko",
				"sargako",
				"kekko",
				"kulcs",
				"iranytu",
				"furulya",
				"jpage"
			};
		}

		if (preFix == "hu_SWFULL") {
			
			itemsT = new string[]{
				"Husáng",
				"Díszes tőr",
				"Tengerkék gyöngy",
				"Gomba",
				"Ezüst gyűrű",
				"Bűzbomba",
				"Aranypénz",
				"Gyógyital",
				"Rum",
				"Tengerészkard",
				"Tengerészzsák",
				"Csónak",
				"Vörös kő",
				"Zöld kő",
				"Sárga kő",
				"Kék kő",
				"Kulcs",
				"Iránytű",
				"Csontfurulya",
				"Lap a naplóból"
			};
			
			items = new string[]{
				"husang",
				"dtor",
				"gyongy",
				"gomba",
				"ezustgyuru",
				"buzbomba",
				"aranypenz",
				"gyogy",
				"abilitypack",
				"szablya",
				"itempack",
				"csonak",
				"vorosko",
				"zoldko",
				"sargako",
				"kekko",
				"kulcs",
				"iranytu",
				"furulya",
				"jpage"
			};
		}
	}

	/// <summary>
	/// Saves first and clears isLoaded. It then sets up the quick-use panel from the potion, chest
	/// and scroll counts, caps Health and resizes the health bar, and shows the death table when a
	/// stat reaches zero. Negative Flowchart 888 integers are then raised to 0, and every item and
	/// ability is compared with its stored value to build the alert text. Because the clamp runs
	/// before the comparison, a count that went to -1 is reported as a drop to 0.
	/// </summary>
	public void printChanges ()
	{
		// Save0 runs before any of the adjustments below, so the saved state has not yet been
		// capped or clamped.
		GameObject.Find("Camera").GetComponent<saveLoad>().Save0();
		
		flowchart = GameObject.Find ("Flowchart 000").GetComponent<Fungus.Flowchart> ();
		flowchart.SetIntegerVariable ("isLoaded", 0);
		
		int aktualHP = flowchart.GetIntegerVariable ("Health");

		flowchart = GameObject.Find ("Flowchart 888").GetComponent<Fungus.Flowchart> ();
		int potNum = flowchart.GetIntegerVariable("Healthpotion");

		int chestNum = 	flowchart.GetIntegerVariable("Ornatechest");
		int scrollNum = flowchart.GetIntegerVariable("Scroll");



		// For SWFULL the potion count is read from "gyogy" instead of "Healthpotion".
		if (preFix == "en_SWFULL" || preFix == "hu_SWFULL") {
			potNum = flowchart.GetIntegerVariable("gyogy");
		}

		Debug.Log ("::::AKTUALHP" + aktualHP);

		// With Health above zero, each button is shown only when its count is above zero, and the
		// panel turns on if any one is shown. For example, 2 potions, 0 chests and 0 scrolls show
		// the panel and the potion button and hide the other two.
		if (aktualHP > 0) {
			Debug.Log ("::::AKTUALHP:::::turnoN::::" + aktualHP);
			if (potNum > 0) {
				useItemPanel.SetActive(true);
				potionBtn.SetActive(true);
			}else{
				potionBtn.SetActive(false);
			}
			
			if (chestNum > 0) {
				useItemPanel.SetActive(true);
				chestBtn.SetActive(true);
			}else{
				chestBtn.SetActive(false);
			}
			
			if (scrollNum > 0) {
				useItemPanel.SetActive(true);
				scrollBtn.SetActive(true);
				
			
				
			}else{
				scrollBtn.SetActive(false);
			}

			// If all three counts are zero, the panel is hidden even when an earlier call had
			// turned it on.
			if (potNum == 0 && scrollNum == 0 && chestNum == 0) {
				useItemPanel.SetActive(false);
				scrollBtn.SetActive(false);
				chestBtn.SetActive(false);
				potionBtn.SetActive(false);
				
			}
		}else{
			
			// Health at or below zero hides the panel and all three buttons, whatever the counts
			// are. This uses Health read before the cap below.
			useItemPanel.SetActive(false);
			scrollBtn.SetActive(false);
			chestBtn.SetActive(false);
			potionBtn.SetActive(false);
		}

		flowchart = GameObject.Find ("Flowchart 000").GetComponent<Fungus.Flowchart> ();

		if (preFix == "en_SWFULL" || preFix == "hu_SWFULL" || preFix == "en_SW" || preFix == "hu_SW" || preFix == "en_Aw" || preFix == "hu_Aw" ) {
			int actHP = flowchart.GetIntegerVariable("Health");
			
			// The ?. skips hiding when no "optionsTable" object is found, and the death table is
			// shown either way.
			if (actHP <= 0) {
				GameObject.Find("optionsTable")?.SetActive(false);
				deathTable.SetActive(true);
			}
			
			// The cap is written back to the flowchart, so Health never stays above the value read
			// in Awake.
			if (actHP > maxHP) {
				actHP = maxHP;
				flowchart.SetIntegerVariable("Health", maxHP);
			}
			
			// Bar width is floor(actHP × 310 / maxHP). For example, maxHP 12 and actHP 7 give 7 ×
			// 310 / 12 = 180.83, so the width is 180.
			GameObject.Find("hpBar").GetComponent<UITexture>().width = Mathf.FloorToInt(actHP * 310f / maxHP);	
		}

		if (preFix == "en_Aw" || preFix == "hu_Aw" ) {
			int strength = flowchart.GetIntegerVariable("Strength");
			int agility = flowchart.GetIntegerVariable("Agility");
			int senses = flowchart.GetIntegerVariable("Senses");
			
			// In Aw, any one of the three abilities at 0 or below also shows the death table.
			if (strength <= 0 || agility <= 0 || senses <= 0) {
				GameObject.Find("optionsTable")?.SetActive(false);
				deathTable.SetActive(true);
			}
				
		}	

		if (preFix == "en_JAD" || preFix == "hu_JAD" || preFix == "en_JADdemo" || preFix == "hu_JADdemo") {
			int body = flowchart.GetIntegerVariable("Body");
			int senses = flowchart.GetIntegerVariable("Senses");
			int cunning = flowchart.GetIntegerVariable("Cunning");
			
			if (body <= 0 || senses <= 0 || cunning <= 0) {
				GameObject.Find("optionsTable")?.SetActive(false);
				deathTable.SetActive(true);
			}
		}

		// Starts from an empty, hidden alert; each change line appended below turns it back on.
		alertLabel.text = string.Empty;
		alertText.SetActive (false);
		flowchart = GameObject.Find("Flowchart 888").GetComponent<Fungus.Flowchart>();
		string[] vars = flowchart.listVariables();

		// Every negative integer variable on Flowchart 888 is set to 0, not only those listed in
		// items.
		foreach (string theVar in vars) {
			if (flowchart.GetIntegerVariable(theVar) < 0) {
				flowchart.SetIntegerVariable(theVar,0);
			}
		}

		int c = 0;
		if (items == null) {
			addValues();
		}
		// For example, a stored 3 and a new 1 append "[ff4500]Name -2[-]", and a stored 0 and a
		// new 2 append "[44aa00]Name +2[-]". The minus sign comes from the difference itself. The
		// stored value is updated every time, so each change is reported once.
		foreach (string theItem in items) {	
			
			int newValue = flowchart.GetIntegerVariable(theItem);
			if (itValues[c] != newValue) { 
				if (itValues[c] > newValue) { 
					alertText.SetActive (true);
					alertLabel.text += "[ff4500]"+itemsT[c]+" "+(newValue - itValues[c])+"[-]\n";
				}
				if (itValues[c] < newValue) { 
					alertText.SetActive (true);
					alertLabel.text += "[44aa00]"+itemsT[c]+" +"+(newValue - itValues[c])+"[-]\n";
				}
				// Runs once for each changed entry, so the table relayouts as lines are added.
				reFreshScrollView();
			}
			itValues[c] = newValue;
			c++;
		}
	
		flowchart = GameObject.Find("Flowchart 000").GetComponent<Fungus.Flowchart>();
		c = 0;
		// Abilities are read from Flowchart 000, which the negative clamp above does not touch.
		foreach (string theAbility in abilities) {	
			
			int newValue = flowchart.GetIntegerVariable(theAbility);
			if (abValues[c] != newValue) {
				if (abValues[c] > newValue) { 
					alertText.SetActive (true);
					alertLabel.text += "[ff4500]"+abilitiesT[c]+" "+(newValue - abValues[c])+"[-]\n";
				}
				if (abValues[c] < newValue) { 
					alertText.SetActive (true);
					alertLabel.text += "[44aa00]"+abilitiesT[c]+" +"+(newValue - abValues[c])+"[-]\n";
				}
				reFreshScrollView();
			}
			abValues[c] = newValue;
			c++;
		}
		
		
		
		// Empty text means nothing changed, so the alert stays hidden.
		if (alertLabel.text.Length > 0) {
			
		} else {
			alertText.SetActive (false);
		}
	}
	
	/// <summary>
	/// Looks both objects up by name on every call, marks the table for repositioning and resets
	/// the scroll view so newly added lines are laid out.
	/// </summary>
	void reFreshScrollView ()
	{
		GameObject.Find ("theMainTable").GetComponent<UITable> ().repositionNow = true;
		GameObject.Find ("theMainScrollView").GetComponent<UIScrollView> ().ResetPosition ();
	}
}
