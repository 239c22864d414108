using UnityEngine;

public class logoScreen : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Seeds defaults so later scenes find charName and LANG (1, English).
		if (!PlayerPrefs.HasKey("charName")){PlayerPrefs.SetString("charName","Arkhon");}
		if (!PlayerPrefs.HasKey("LANG")){PlayerPrefs.SetInt("LANG",1);}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
