/*
 * Copies the text of the label named theTextInputLabel into the Flowchart 000 string variable
 * whose name is in vName, on every key press and on deselect. When isNameField is set, the first
 * child's label starts with the saved charName.
 */
using UnityEngine;
using System.Collections;

public class getInputText : MonoBehaviour {
	private Fungus.Flowchart fc;
	public bool isNameField=false;
	public string vName=""; 
	
	// Use this for initialization
	void Start () {
		fc=GameObject.Find("Flowchart 000").GetComponent<Fungus.Flowchart>();
		if (isNameField){
			transform.GetChild(0).gameObject.GetComponent<UILabel>().text=PlayerPrefs.GetString("charName");
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Each key press starts a new coroutine. The write happens at once, and the wait after it
		// does nothing further.
		if( Input.anyKeyDown ) {
			StartCoroutine (getTxt());
		}
	}

	public void setVName(string vN){
		transform.GetChild(0).gameObject.GetComponent<UILabel>().text="";
		vName=vN;
	}

	public void OnDeselect(){
		string aText=GameObject.Find ("theTextInputLabel").GetComponent<UILabel>().text;	
		fc.SetStringVariable(vName,aText);
		
	}

	public IEnumerator getTxt(){
		string iTxt=GameObject.Find ("theTextInputLabel").GetComponent<UILabel>().text;
		fc.SetStringVariable(vName,iTxt);
		yield return new WaitForSeconds (0.1f);
	}
}
