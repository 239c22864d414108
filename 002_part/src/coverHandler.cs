/*
 * Fills a quest cover screen with progress counts read from PlayerPrefs and lets the player
 * continue or load a save. Start picks the codex id range and ending total for the quest named by
 * preFix, then counts stored ending keys, codex keys for the current LANG and achievements from
 * the achiDB list. Each count goes into an NGUI label as "found / total". It then tags preFix with
 * the language and shows either the normal or the alternate button for each save slot. The load
 * methods store a slot in playerData and switch to nextLevel after a delay, while refresh and
 * Update keep the tables laid out.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;



public class coverHandler : MonoBehaviour {
	public GameObject buttonLoad0,buttonLoad1,buttonLoad0b,buttonLoad1b;
	public string preFix,nextLevel;
	/// <summary>
	/// Update calls seen so far; from the seventh call on, the tables are repositioned every frame.
	/// </summary>
	int count;
	int minCodex;
	int maxCodex;
	int Ending;
	int maxEnding;
	public achiDB DB;
	void Awake(){
		if(preFix=="Aw"){

		}
	}
	
	void Start () {
		Firebase.Analytics.FirebaseAnalytics.LogEvent(
			Firebase.Analytics.FirebaseAnalytics.EventLogin
			);
		int endcount=0;
		string pr = string.Empty;

		// Each quest block sets the inclusive codex id range and the ending total shown after the
		// slash. pr becomes the language-tagged ending key stem, in the same form that
		// endingHandler.setEnd writes.
		if (preFix=="Aw")
		{
			minCodex=1;
			maxCodex=5;
			maxEnding=1;
			if(PlayerPrefs.GetInt("LANG")==1)
			{
					pr="en_Aw_ending_";
			}
			if(PlayerPrefs.GetInt("LANG")==2)
			{
					pr="hu_Aw_ending_";
			}
			// Probes ending numbers 1 through 3 and counts each key that is present.
			for(int endingCount =1; endingCount<4;endingCount++){
				if(PlayerPrefs.HasKey(pr+endingCount)){
					endcount++;
				}
				Debug.Log("END PREFIX READ: "+preFix+pr+endingCount);
			}
		}

		if (preFix=="JAD")
		{
			minCodex=6;
			maxCodex=20;
			maxEnding=3;
			if(PlayerPrefs.GetInt("LANG")==1)
			{
				pr="en_JAD_ending_";
			}
			if(PlayerPrefs.GetInt("LANG")==2)
			{
				pr="hu_JAD_ending_";
			}
			for(int endingCount =1; endingCount<4;endingCount++){
				if(PlayerPrefs.HasKey(pr+endingCount)){
					endcount++;
				}
				Debug.Log("END PREFIX READ: "+preFix+pr+endingCount);
			}
		}

		if (preFix=="SWFULL")
		{
			minCodex=21;
			maxCodex=31;
			maxEnding=2;
			if(PlayerPrefs.GetInt("LANG")==1)
			{
				pr="en_SWFULL_ending_";
			}
			if(PlayerPrefs.GetInt("LANG")==2)
			{
				pr="hu_SWFULL_ending_";
			}
			for(int endingCount =1; endingCount<4;endingCount++){
				if(PlayerPrefs.HasKey(pr+endingCount)){
					endcount++;
				}
				Debug.Log("END PREFIX READ: "+preFix+pr+endingCount);
			}
		}
		string ends = endcount+" / "+maxEnding;
		GameObject.Find("endingNumberLabel").GetComponent<UILabel>().text=ends;
		int codexcount=0;
		string myKey = string.Empty;
		// The key for each id is codex_<id>_EN or codex_<id>_HU, chosen by LANG.
		for(int i =minCodex;i<=maxCodex;i++)
		{
			if(PlayerPrefs.GetInt("LANG")==1)
			{
				myKey = "codex_"+i+"_EN";
			}
			if(PlayerPrefs.GetInt("LANG")==2)
			{
				myKey = "codex_"+i+"_HU";
			}
			if(PlayerPrefs.HasKey(myKey)){
				codexcount++;
			}
		}
		
		// The total is inclusive: for JAD, 20 - 6 + 1 = 15, so the label reads like "4 / 15".
		GameObject.Find("codexNumberLabel").GetComponent<UILabel>().text=codexcount+" / "+(maxCodex-minCodex+1);
		DB=GameObject.Find("achievementsDataBase").GetComponent<achiDB>();
		int achicount =0;
		int achiachieved =0;
		// Only entries whose quest slug equals the untagged preFix are counted. LANG 2 reads the
		// title+_hu value and any other LANG reads title+_en; a stored value above 0 counts as
		// achieved.
		for(int i = 0;i <DB.AchievementList.Length;i++)
		{
			if(DB.AchievementList[i].achievementQuestSlug==preFix)
			{
				if(PlayerPrefs.GetInt("LANG")==2)
				{
					if(PlayerPrefs.GetInt(DB.AchievementList[i].achievementTitle+"_hu")>0)
					{
						achiachieved++;
					}
				}else{
					if(PlayerPrefs.GetInt(DB.AchievementList[i].achievementTitle+"_en")>0)
					{
						achiachieved++;
					}
				}
				achicount++;
			}
		}
		Debug.Log("::::"+achiachieved+" / "+achicount);
		GameObject.Find("achiNumberLabel").GetComponent<UILabel>().text=achiachieved+" / "+ achicount;
		// The language tag is added only here, after the checks above that need the bare name; for
		// example, JAD becomes en_JAD.
		if(PlayerPrefs.GetInt("LANG")==1)
		{
			preFix = "en_"+preFix;
		}
		if(PlayerPrefs.GetInt("LANG")==2)
		{
			preFix = "hu_"+preFix;
		}
		// Slot 0 exists while its key is present. The end methods in endingHandler delete that
		// key, so a finished run shows buttonLoad0b.
		if(PlayerPrefs.HasKey(preFix+"actualFlowChart_0")){
			buttonLoad0.SetActive(true);
			buttonLoad0b.SetActive(false);
		}
		else{
			buttonLoad0.SetActive(false);
			buttonLoad0b.SetActive(true);
		}
		// Slot 1 counts as saved only when its stored string is longer than one character; a
		// missing key reads as empty.
		if (PlayerPrefs.GetString(preFix+"actualFlowChart_1").Length>1)
		{
			buttonLoad1.SetActive(true);
			buttonLoad1b.SetActive(false);
		}
		else{
			buttonLoad1.SetActive(false);
			buttonLoad1b.SetActive(true);
		}
		GameObject.Find("mainTable").GetComponent<UITable>().repositionNow=true;
		GameObject.Find("Scroll View").GetComponent<UIScrollView>().ResetPosition();
		StartCoroutine(refresh());
	}

	/// <summary>
	/// Repeats the table reposition and scroll reset 0.1 s and 0.2 s after Start, following the one
	/// done in Start itself.
	/// </summary>
	public IEnumerator refresh()
	{
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("mainTable").GetComponent<UITable>().repositionNow=true;
		GameObject.Find("Scroll View").GetComponent<UIScrollView>().ResetPosition();
		yield return new WaitForSeconds(0.1f);
		GameObject.Find("mainTable").GetComponent<UITable>().repositionNow=true;
		GameObject.Find("Scroll View").GetComponent<UIScrollView>().ResetPosition();
	}

	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			UnityEngine.SceneManagement.SceneManager.LoadScene("mainMenu");
		}
		// count starts at 0, so calls 0 through 5 skip the reposition.
		if(count>5)
		{
			GameObject.Find("mainTable").GetComponent<UITable>().repositionNow=true;
			GameObject.Find("buttonTable").GetComponent<UITable>().repositionNow=true;
		}
		count ++;
	}

	/// <summary>
	/// Each load method stores its slot number in the playerData found on playerDB, then starts
	/// lObj, which loads nextLevel four seconds later.
	/// </summary>
	public void load0()
	{
		GameObject.Find("playerDB").GetComponent<playerData>().loadState=0;
		StartCoroutine(lObj());
	}
	public void load1()
	{
		GameObject.Find("playerDB").GetComponent<playerData>().loadState=1;
		StartCoroutine(lObj());
	}
	public void load2()
	{
		GameObject.Find("playerDB").GetComponent<playerData>().loadState=2;
		StartCoroutine(lObj());
	}
	public IEnumerator lObj()
	{
		yield return new WaitForSeconds(4f);
		UnityEngine.SceneManagement.SceneManager.LoadScene(nextLevel);
	}
	/// <summary>
	/// Sets the purchase flag to 9 and opens the full-version cover scene; buyFullSW does the same
	/// for its own key and scene.
	/// </summary>
	public void buyFullJAD()
	{
		PlayerPrefs.SetInt("jadBuy",9);
		UnityEngine.SceneManagement.SceneManager.LoadScene("JADFullCover");
	}
	public void buyFullSW()
	{
		PlayerPrefs.SetInt("swBuy",9);
		UnityEngine.SceneManagement.SceneManager.LoadScene("swFullCover");
	}
}
