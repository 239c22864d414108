/*
 * Builds the main-menu achievement list with one row per achiDB entry, in English or Hungarian by
 * LANG. Rows unlocked in the current language are coloured and moved to the top, and a label shows
 * the unlocked count against the total. Unlock state comes from the PlayerPrefs keys that
 * achivementChecker writes.
 */
using UnityEngine;

public class achiMainMenu : MonoBehaviour {

	public Transform achiTable;
	public GameObject achiRow;
	public achiDB DB;
	public Sprite awSprite;
	public Sprite jadSprite;
	public Sprite SWSprite;
	public UILabel achievementsNumberLabel;
	
	// Use this for initialization
	void Start () {
		DB = GameObject.Find("achievementsDataBase").GetComponent<achiDB>();
		
		// Indexes entry 0 before the loop, so AchievementList must not be empty.
		achiTable.GetChild(0).GetChild(0).gameObject.GetComponent<UILabel>().text = DB.AchievementList[0].achievementTitle;
		achiTable.gameObject.GetComponent<UITable>().repositionNow = true;

		int achiNumber = 0;

		for (int i = 0; i < DB.AchievementList.Length; i++) {
			GameObject field = (GameObject)Instantiate (achiRow, transform.position,Quaternion.identity);
			field.transform.parent = achiTable;
			field.transform.localScale = new Vector3(1f, 1f, 1f);
			field.SetActive(true);

			// Unlock state is stored per language under title + "_hu" or title + "_en". An
			// achievement unlocked only while playing in English therefore shows as locked in
			// Hungarian.
			if (PlayerPrefs.GetInt("LANG") == 2) {
				field.transform.GetChild(0).gameObject.GetComponent<UILabel>().text = DB.AchievementList[i].achievementTitleLoc1;
				field.transform.GetChild(1).gameObject.GetComponent<UILabel>().text = DB.AchievementList[i].achievementDescriptionLoc1;

				
			
				if (PlayerPrefs.GetInt(DB.AchievementList[i].achievementTitle + "_hu") > 0) {
					field.transform.GetChild(0).gameObject.GetComponent<UILabel>().color = new Color32(255, 240, 118, 255);
					// Each unlocked row is moved above all others, so unlocked rows end up in
					// reverse list order at the top. The count is taken per language, matching the
					// key checked.
					field.transform.SetAsFirstSibling();
					achiNumber++;
				}
			}else{
				field.transform.GetChild(0).gameObject.GetComponent<UILabel>().text = DB.AchievementList[i].achievementTitle;
				field.transform.GetChild(1).gameObject.GetComponent<UILabel>().text = DB.AchievementList[i].achievementDescription;

				if (PlayerPrefs.GetInt(DB.AchievementList[i].achievementTitle + "_en") > 0) {
					field.transform.GetChild(0).gameObject.GetComponent<UILabel>().color = new Color32(255, 240, 118, 255);
					field.transform.SetAsFirstSibling();
					achiNumber++;
				}
			}


			// Only these three slugs set a thumbnail; any other slug keeps the prefab's sprite.
			if (DB.AchievementList [i].achievementQuestSlug == "JAD") {
				field.transform.GetChild(2).gameObject.GetComponent<UISprite>().spriteName = "JADThumbnail";
			}

			if (DB.AchievementList [i].achievementQuestSlug == "Aw") {
				field.transform.GetChild(2).gameObject.GetComponent<UISprite>().spriteName = "awakeningsThumbnail";
			}

			if (DB.AchievementList [i].achievementQuestSlug == "SWFULL") {
				field.transform.GetChild(2).gameObject.GetComponent<UISprite>().spriteName = "swThumbnail";
			}


			achiTable.gameObject.GetComponent<UITable>().repositionNow = true;
		}


		// The count label is in Hungarian for LANG 2 and in English otherwise, as the rows are.
		if (PlayerPrefs.GetInt("LANG") != 2) {
			achievementsNumberLabel.text = "Achievements: " + achiNumber + " / " + DB.AchievementList.Length.ToString();
		}

		if (PlayerPrefs.GetInt("LANG") == 2) {
			achievementsNumberLabel.text = "Trófeák:" + achiNumber + " / " + DB.AchievementList.Length.ToString();
		}

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
