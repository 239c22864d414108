/*
 * On scene wake, writes one language's strings into LABELS and toggles the matching focus marker.
 * LANG 1 picks language 1, LANG 2 picks language 2, and no saved LANG also picks language 1.
 */
using UnityEngine;

public class languageHandler : MonoBehaviour {
	public string language1ID;
	public string language2ID;
	public UILabel[] LABELS;
	[TextArea(1,10)]
	public string[] language1texts;
	[TextArea(1,10)]
	public string[] language2texts;
	private int counter=0;

	public GameObject enFocus;
	public GameObject huFocus;
	public bool needFocus=true;

	void Awake(){
		// A saved LANG other than 1 or 2 fills nothing.
		if (PlayerPrefs.HasKey("LANG")){
			if (PlayerPrefs.GetInt("LANG")==1){
				Localization.language ="EN";
				fillLang1texts();
			}
			if (PlayerPrefs.GetInt("LANG")==2){
				Localization.language ="HUN";
				fillLang2texts();
			}
		}
		else{
			fillLang1texts();
		}
	}


	public void fillLang1texts(){
		counter=0;
		foreach(string item in language1texts){
			if (needFocus){
				enFocus.SetActive(true);
				huFocus.SetActive(false);
			}
			// Texts map to LABELS by position, so each text array must be no longer than LABELS.
			LABELS[counter].text=item;
			counter++;
		}
	}
	public void fillLang2texts(){
		counter=0;
		foreach(string item in language2texts){
			if (needFocus){
				enFocus.SetActive(false);
				huFocus.SetActive(true);
			}

			LABELS[counter].text=item;
			counter++;
		}
	}
}
