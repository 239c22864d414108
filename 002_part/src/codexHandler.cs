/*
 * Each frame reads "actualBlock" from Flowchart 000, and when it differs from the previous frame's
 * value it looks for that block in cID. On a match it shows the codex panel with the entry's title
 * and text. For LANG 1 or 2 it also stores them in PlayerPrefs under a language-specific id for
 * codexMainMenu. With no match, the panel is hidden.
 */
using UnityEngine;

public class codexHandler : MonoBehaviour {

	public string[] codexTexts;
	public string[] codexTitles;

	public string[] codexTexts2;
	public string[] codexTitles2;

	public string[] idOfCodex;

	public string[] cID;

	private string lastBlock;
	private Fungus.Flowchart flowchart;
	public UILabel cDesc;
	public UILabel cTitle;

	public GameObject codex;
	string codexID;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		flowchart = GameObject.Find ("Flowchart 000").GetComponent<Fungus.Flowchart> ();
		string actBlock = flowchart.GetStringVariable ("actualBlock");


		// The work runs only when the block changes. cID, idOfCodex and the text and title arrays
		// are matched by index.
		if (actBlock != lastBlock) {
			int counter = 0;
			int found = 0;

			foreach (string theblock in cID) {
				if (theblock == actBlock) {
					codex.SetActive(true);
					cDesc.text = codexTexts[counter];
					cTitle.text = codexTitles[counter];

					// For LANG values other than 1 or 2 the English text set above stays on screen
					// but nothing is saved. Example key: idOfCodex "4" gives "codex_4_EN".
					if (PlayerPrefs.GetInt ("LANG") == 1) {
						cDesc.text = codexTexts[counter];
						cTitle.text = codexTitles[counter];
						codexID = "codex_" + idOfCodex[counter] + "_EN";
						PlayerPrefs.SetInt (codexID, 1);
						PlayerPrefs.SetString(codexID + "_title", codexTitles[counter]);
						PlayerPrefs.SetString(codexID + "_desc", codexTexts[counter]);
						Debug.Log(codexID + "codex saved");
					}
					if (PlayerPrefs.GetInt ("LANG") == 2) {
						cDesc.text = codexTexts2[counter];
						cTitle.text = codexTitles2[counter];
						codexID = "codex_" + idOfCodex[counter] + "_HU";
						PlayerPrefs.SetInt (codexID, 1);
						PlayerPrefs.SetString(codexID + "_title", codexTitles2[counter]);
						PlayerPrefs.SetString(codexID + "_desc", codexTexts2[counter]);
						Debug.Log(codexID + "codex saved");
					}
					found = 1;
				}
				counter ++;
			}
			if(found == 0){
				// No match hides the panel and its third child.
				codex.transform.GetChild(2).gameObject.SetActive(false);
				codex.SetActive(false);
			}
		}
		lastBlock = actBlock;
	}
}
