/*
 * Unlocks achievements for one quest when this object starts. For every achievement whose slug
 * equals questSlug and that has no key yet for the current language, it tests the AND and OR
 * variable lists against Flowcharts 000, 777 and 888. Each achievement that passes gets a new row
 * under achiTable and stores PlayerPrefs keys that achiMainMenu reads, and the "new achievements"
 * heading is shown. Table and scroll-view layout is refreshed after each checked achievement,
 * again at the end, and once more one second later through a coroutine.
 */
using UnityEngine;
using System.Collections;

public class achivementChecker : MonoBehaviour {

	public string questSlug;
	public Transform achiTable;
	public GameObject achiRow;
	public GameObject achiFind;
	public GameObject sV;
	public UITable endTable;
	public achiDB DB;
	int achiCount;
	int achiOK;

	Fungus.Flowchart flowchart;
	// Use this for initialization
	void Start () {
		DB = GameObject.Find("achievementsDataBase").GetComponent<achiDB>();

		flowchart = GameObject.Find ("Flowchart 000").GetComponent<Fungus.Flowchart> ();

		for (int i = 0; i < DB.AchievementList.Length; i++) {
			achiOK = 1;
			bool isUnlocked = false;
			if (PlayerPrefs.GetInt("LANG") == 2) {
				// Only the key's presence counts, so any stored value marks the achievement as
				// unlocked.
				isUnlocked = PlayerPrefs.HasKey(DB.AchievementList[i].achievementTitle + "_hu");
			}else{
				isUnlocked = PlayerPrefs.HasKey(DB.AchievementList[i].achievementTitle + "_en");
			}
			if(DB.AchievementList[i].achievementQuestSlug == questSlug && !isUnlocked) {
				Debug.Log(DB.AchievementList[i].achievementTitle);

				// The AND rule fails if any listed variable exists on any of the three flowcharts
				// with value 0. A variable found on none of them does not fail the rule, and any
				// nonzero value, negative included, passes.
				if (DB.AchievementList[i].achievementANDVariables.Length > 0) {
					foreach (string variableName in DB.AchievementList[i].achievementANDVariables) {
					
						flowchart = GameObject.Find ("Flowchart 000").GetComponent<Fungus.Flowchart> ();
						if(flowchart.HasVariable(variableName) && flowchart.GetIntegerVariable(variableName) == 0){
							achiOK = 0;
						}
			
						flowchart = GameObject.Find ("Flowchart 777").GetComponent<Fungus.Flowchart> ();
						if(flowchart.HasVariable(variableName) && flowchart.GetIntegerVariable(variableName) == 0){
							achiOK = 0;
						}

						flowchart = GameObject.Find ("Flowchart 888").GetComponent<Fungus.Flowchart> ();
						if(flowchart.HasVariable(variableName) && flowchart.GetIntegerVariable(variableName) == 0){
							achiOK = 0;
						}

					}
				}

				// The OR rule is checked only after the AND rule passes. It needs at least one
				// listed variable above 0 on any of the three flowcharts. With both lists empty,
				// the achievement unlocks at once.
				if (achiOK == 1 && DB.AchievementList[i].achievementORVariables.Length > 0) {
					achiOK = 0;
					foreach (string variableName in DB.AchievementList[i].achievementORVariables) {
						
						flowchart = GameObject.Find ("Flowchart 000").GetComponent<Fungus.Flowchart> ();
						if(flowchart.HasVariable(variableName) && flowchart.GetIntegerVariable(variableName) > 0){
							
							
							
							
							achiOK = 1;
							
							
						}

						flowchart = GameObject.Find ("Flowchart 777").GetComponent<Fungus.Flowchart> ();
						if(flowchart.HasVariable(variableName) && flowchart.GetIntegerVariable(variableName) > 0){
							
							
							
							
							achiOK = 1;
							
							
						}

						flowchart = GameObject.Find ("Flowchart 888").GetComponent<Fungus.Flowchart> ();
						if(flowchart.HasVariable(variableName) && flowchart.GetIntegerVariable(variableName) > 0){
							

							
							achiOK = 1;


						}
					}
				}

				if(achiOK == 1){
					GameObject field = (GameObject)Instantiate (achiRow, transform.position,Quaternion.identity);
					field.transform.parent = achiTable;
					field.transform.localScale = new Vector3(1f, 1f, 1f);
					field.SetActive(true);
					achiFind.SetActive(true);

					if (PlayerPrefs.GetInt("LANG") == 2) {
						achiFind.GetComponent<UILabel>().text = "Új trófeák:";
						field.transform.GetChild(0).gameObject.GetComponent<UILabel>().text = DB.AchievementList[i].achievementTitleLoc1;
						field.transform.GetChild(1).gameObject.GetComponent<UILabel>().text = DB.AchievementList[i].achievementDescriptionLoc1;
						// This language-specific key is what the unlock check above and
						// achiMainMenu look for.
						PlayerPrefs.SetInt(DB.AchievementList[i].achievementTitle + "_hu",1);
					}else{
						achiFind.GetComponent<UILabel>().text = "New achievements:";
						field.transform.GetChild(0).gameObject.GetComponent<UILabel>().text = DB.AchievementList[i].achievementTitle;
						field.transform.GetChild(1).gameObject.GetComponent<UILabel>().text = DB.AchievementList[i].achievementDescription;
						PlayerPrefs.SetInt(DB.AchievementList[i].achievementTitle + "_en",1);
					}

					achiTable.gameObject.GetComponent<UITable>().repositionNow = true;
					// Also sets the bare title key to 1, independent of language.
					PlayerPrefs.SetInt(DB.AchievementList[i].achievementTitle, 1);
				}
				achiTable.gameObject.GetComponent<UITable>().repositionNow = true;
				endTable.repositionNow = true;
				sV.GetComponent<UIScrollView>().ResetPosition();
				// Each checked achievement starts another delayed refresh, in addition to the one
				// after the loop.
				StartCoroutine(reFreshTable());
			}
		}
		achiTable.gameObject.GetComponent<UITable>().repositionNow = true;
		endTable.repositionNow = true;
		sV.GetComponent<UIScrollView>().ResetPosition();
		StartCoroutine(reFreshTable());

		
	}

	/// <summary>
	/// Repeats the table repositioning one second after it is started.
	/// </summary>
	IEnumerator reFreshTable(){
		yield return new WaitForSeconds(1f);
		achiTable.gameObject.GetComponent<UITable>().repositionNow = true;
		endTable.repositionNow = true;
	}
}
