/*
 * Fills the pre-built rows of codexTable with codex entries saved for the current language, and
 * shows noCodex when none are found.
 */
using UnityEngine;

public class codexMainMenu : MonoBehaviour {

	string codexID;
	public Transform codexTable;
	public GameObject noCodex;
	int x;
	// Use this for initialization
	void Start () {

		// Checks ids 1 to 99 in order and fills rows 0, 1, 2 and so on, so the table needs at
		// least as many children as there are saved entries. For LANG values other than 1 or 2,
		// codexID is never assigned.
		for (int i = 1; i < 100; i++) {
			if (PlayerPrefs.GetInt ("LANG") == 1) {
				codexID = "codex_" + i + "_EN";
			}
			if (PlayerPrefs.GetInt ("LANG") == 2) {
				codexID = "codex_" + i + "_HU";
			}
			
			if (PlayerPrefs.HasKey (codexID)) {
				codexTable.GetChild (x).GetChild (0).gameObject.GetComponent<UILabel> ().text = PlayerPrefs.GetString (codexID + "_title");
				codexTable.GetChild (x).GetChild (2).GetChild (0).gameObject.GetComponent<UILabel> ().text = PlayerPrefs.GetString (codexID + "_desc");
				codexTable.GetChild (x).gameObject.SetActive (true);
				x++;
			}
		}
		if (x == 0) {
			noCodex.SetActive (true);
		} else {
			noCodex.SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
