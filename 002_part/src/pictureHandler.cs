/*
 * Shows the sprite whose bID entry matches the Flowchart 000 actualBlock variable, or hides
 * gamePic when none matches.
 */
using UnityEngine;

public class pictureHandler : MonoBehaviour {
	public Sprite[] sprites;
	public string[] bID;
	private string lastBlock;
	private Fungus.Flowchart flowchart;
	public GameObject gamePic;
	// Use this for initialization
	void Start () {
	}
	
	public void showPicture(){
		flowchart=GameObject.Find("Flowchart 000").GetComponent<Fungus.Flowchart>();
		string actualBlock=flowchart.GetStringVariable("actualBlock");
		int counter=0;
		int found=0;
		// bID and sprites are parallel arrays, and with duplicate IDs the last match wins.
		foreach(string item in bID){
			if (item==actualBlock){
				gamePic.SetActive(true);
				gamePic.GetComponent<UI2DSprite>().sprite2D=sprites[counter];
				found=1;
			}
			counter++;
		}
		if (found == 0){
			gamePic.SetActive(false);
		}
		
	}
}
