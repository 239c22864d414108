/*
 * Titles the inventory label with the Flowchart 000 cName variable, in English for LANG 1 and
 * Hungarian for LANG 2.
 */
using UnityEngine;

public class inventoryName : MonoBehaviour {
	private Fungus.Flowchart flowchart;
	public UILabel inName;
	private string Name="";
	// Use this for initialization
	void Start () {
		flowchart=GameObject.Find("Flowchart 000").GetComponent<Fungus.Flowchart>();
		Name = flowchart.GetStringVariable("cName");
		if (PlayerPrefs.GetInt("LANG")==1){
			inName.text="Inventory of "+Name;
		}
		if (PlayerPrefs.GetInt("LANG")==2){
			inName.text=Name+" Tárgyai";
		}
	}
	
	// Update is called once per frame
	void Update () {
		string newName = flowchart.GetStringVariable("cName");
		// Any name longer than one character passes, so the label is rewritten every frame and the
		// English wording becomes the possessive form.
		if (newName.Length > 1 || newName != Name){
			Name=newName;
			if (PlayerPrefs.GetInt("LANG")==1){
				inName.text=Name+"'s Inventory";
			}
			if (PlayerPrefs.GetInt("LANG")==2){
				inName.text=Name+" Tárgyai";
			}
		}
	}
}
