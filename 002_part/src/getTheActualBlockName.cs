using UnityEngine;

public class getTheActualBlockName : MonoBehaviour {
	private Fungus.Flowchart flowchart;
	private int counter=0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Refreshes the label from "actualBlock" roughly every 31 frames, finding the flowchart
		// again each time.
		if (counter>30){
			flowchart=GameObject.Find("Flowchart 000").GetComponent<Fungus.Flowchart>();
			gameObject.GetComponent<UILabel>().text=flowchart.GetStringVariable("actualBlock");
			counter=0;
		}
		counter++;
	}
}
