/*
 * Shows the saved character name and resets the main scroll view. It toggles the settings popup on
 * Escape, saves the typed name and checks promo codes.
 */
using UnityEngine;

public class mainMenuHandler : MonoBehaviour {
	public UILabel cNameLabel;
	public string[] promoCodes=new string[]{"promocode1","promocode2","promocode3"};
	// Use this for initialization
	void Start () {
		cNameLabel.text = PlayerPrefs.GetString("charName");
		Debug.Log("cname:"+PlayerPrefs.GetString("charName"));
		GameObject.Find("theMainScrollView").GetComponent<UIScrollView>().ResetPosition();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)){
			// transform.Find is used under UI Root because, unlike GameObject.Find, it also
			// reaches inactive children such as a hidden popup.
			GameObject oGM = GameObject.Find ("UI Root").transform.Find("settingsPop").gameObject;
			GameObject.Find("Camera").GetComponent<ToggleGood>().toggleGameObject(oGM);
		}
	}
	public void saveDefaultCharName(){
		string inText = GameObject.Find("nameInputLabel").GetComponent<UILabel>().text;
		PlayerPrefs.SetString("charName",inText);
		string pCodeText = GameObject.Find("promoInputField").GetComponent<UILabel>().text;
		// This check only logs and changes no saved state.
		if (pCodeText.Contains("axh")){
			Debug.Log("pc oké");
		}
	}
	public void submitPromoCode(){
		string pCodeText = GameObject.Find("promoInputField").GetComponent<UILabel>().text;
		int found=0;
		// Only an exact match counts. The loop does not stop early, and a match only changes the
		// feedback text.
		foreach(string item in promoCodes){
			if (item==pCodeText){found=1;}
		}
		if (found==1){
			GameObject.Find("promoFeedbackLabel").GetComponent<UILabel>().text="Promo code successfully submitted";
		}
		else{
			GameObject.Find("promoFeedbackLabel").GetComponent<UILabel>().text="Wrong promo code!";
		}

	}
}
