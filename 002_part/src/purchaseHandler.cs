/*
 * Shows the demo or full button for each of two adventures from their saved unlock flags. Text
 * typed into promoCode unlocks them or switches developer options.
 */
using UnityEngine;

public class purchaseHandler : MonoBehaviour {
	
	public GameObject JadDemoButton;
	public GameObject JadFullButton;
	public GameObject swDemoButton;
	public GameObject swFullButton;
	public UILabel promoCode;
	public UILabel promoCodeFeedback1;
	private int x=0;
	
	// Use this for initialization
	void Start () {
		// A saved value of 9 marks an adventure as unlocked. Any other value, including the
		// default 0, shows the demo button.
		if (PlayerPrefs.GetInt("jadBuy")==9){
			JadFullButton.SetActive(true);
			JadDemoButton.SetActive(false);
		}
		else{
			JadFullButton.SetActive(false);
			JadDemoButton.SetActive(true);
		}
		if (PlayerPrefs.GetInt("swBuy")==9){
			swFullButton.SetActive(true);
			swDemoButton.SetActive(false);
		}
		else{
			swFullButton.SetActive(false);
			swDemoButton.SetActive(true);
		}
		// Developer mode overrides both checks above and shows all four buttons.
		if (PlayerPrefs.GetInt("devMode")==1){
			JadFullButton.SetActive(true);
			JadDemoButton.SetActive(true);
			swFullButton.SetActive(true);
			swDemoButton.SetActive(true);
		}
	}
	
	public void getPromoCode(){
		if (promoCode.text.ToString().Contains("axh")){
			if (PlayerPrefs.GetInt("LANG")==2){
				promoCodeFeedback1.text="Köszönjük! A teljes Szürke Hétköznapok kaland mostantól elérhető!";
				promoCodeFeedback1.color=new Color32(255,142,0,255);
				PlayerPrefs.SetInt("jadBuy",9);
			}
			else{
				promoCodeFeedback1.text="Thanks! You have unlocked the full version of Just Another Day!";
				promoCodeFeedback1.color=new Color32(255,142,0,255);
				PlayerPrefs.SetInt("jadBuy",9);
			}
		}
		else if (promoCode.text.ToString().Contains("puk")){
			if (PlayerPrefs.GetInt("LANG")==2){
				promoCodeFeedback1.text="Köszönjük! A teljes Hajótörött kaland mostantól elérhető!";
				promoCodeFeedback1.color=new Color32(255,142,0,255);
				PlayerPrefs.SetInt("swBuy",9);
			}
			else{
				promoCodeFeedback1.text="Thanks! You have unlocked the full version of Shipwrecked!";
				promoCodeFeedback1.color=new Color32(255,142,0,255);
				PlayerPrefs.SetInt("swBuy",9);
			}
		}
		else {
			if (PlayerPrefs.GetInt("LANG")==2){
				promoCodeFeedback1.text="Érvénytelen kódot adtál meg!";
				promoCodeFeedback1.color=new Color32(255,0,0,255);
			}
			else{
				promoCodeFeedback1.text="You have entered an invalid code!";
				promoCodeFeedback1.color=new Color32(255,0,0,255);
			}
		}
		// These commands are checked apart from the branches above, so typing one alone also shows
		// the invalid-code message.
		if (promoCode.text.ToString().Contains("dev.mode.on")){
			PlayerPrefs.SetInt("devMode",1);
		}
		if (promoCode.text.ToString().Contains("dev.mode.off")){
			PlayerPrefs.SetInt("devMode",0);
		}
		// This runs last, so it also wipes any unlock flag set above, along with LANG, charName
		// and every other saved key.
		if (promoCode.text.ToString().Contains("clear.all")){
			PlayerPrefs.DeleteAll();
		}
	}
	void Update(){
		x++;
		// This runs only on the second frame and resets the scroll view once, after the buttons
		// have been shown or hidden.
		if (x==2){
			GameObject.Find("theMainScrollView").GetComponent<UIScrollView>().ResetPosition();
		}
	}
	
}
