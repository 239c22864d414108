/*
 * Saves the chosen language as LANG 1 or 2 and refreshes the texts at once, but only in the main
 * menu. Outside it, Start saves a default character name if none exists.
 */
using UnityEngine;

public class languageSelect : MonoBehaviour {

	public bool isMainMenu=true;
	// Use this for initialization
	void Start () {
		if (!isMainMenu && !PlayerPrefs.HasKey("charName")){
			PlayerPrefs.SetString("charName","Arkhon");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void setEN(){
		PlayerPrefs.SetInt("LANG",1);
		if (isMainMenu){
			GameObject.Find("languageHandler").GetComponent<languageHandler>().fillLang1texts();
		}
	}
	public void  setHU(){
		PlayerPrefs.SetInt("LANG",2);
		if (isMainMenu){
			GameObject.Find("languageHandler").GetComponent<languageHandler>().fillLang2texts();
		}
	}
}
