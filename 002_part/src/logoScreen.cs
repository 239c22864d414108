using UnityEngine;

public class logoScreen : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		PlayerPrefs.SetString("charName","Arkhon");
		PlayerPrefs.SetInt("LANG",1);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
