/*
 * Shows the load button only when a save exists for the current language and quest, then asks the
 * table to lay out its rows again.
 */
using UnityEngine;

public class questmenuHandler : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}

	public void loadButtonCheck(){
		// With LANG 2 and a quest prefix q1, the key read below is hu_q1actualFlowChart_1.
		string preFix = (PlayerPrefs.GetInt("LANG")==2?"hu_":"en_")+GameObject.Find("questDB").GetComponent<questData>().preFix;
		if (PlayerPrefs.GetString(preFix+"actualFlowChart_1").Length>1){
			gameObject.transform.GetChild(4).GetChild(2).gameObject.SetActive(true);
		}
		else{
			gameObject.transform.GetChild(4).GetChild(2).gameObject.SetActive(false);
		}
		gameObject.transform.GetChild(4).gameObject.GetComponent<UITable>().repositionNow=true;
	}
}
