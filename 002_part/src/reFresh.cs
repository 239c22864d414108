/*
 * Hides the main scroll view, updates the scene picture and lays out the tables again. After a
 * short delay it lays them out once more and fades the view back in.
 */
using UnityEngine;
using System.Collections;

public class reFresh : MonoBehaviour {
	private	Fungus.Flowchart flowchart;
	private int toRefresh=0;
	private	int counter=0;
	public UITable reFreshTable;
	public abilityChangeAlert aBC;
	public UITable optionsTable;
	// Use this for initialization
	void Start () {
		flowchart=GameObject.Find("Flowchart 001").GetComponent<Fungus.Flowchart>();
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void reFreshScrollView(){
		
		GameObject oGM = GameObject.Find ("theMainScrollView");
		UIPanel panel = oGM.GetComponent<UIPanel>();
		// Alpha is zeroed both directly and by a near-instant tween, so the content stays hidden
		// while it is laid out.
		panel.alpha = 0.00f;
		TweenAlpha.Begin(oGM,0.001f,0);
		GameObject.Find("Camera").GetComponent<pictureHandler>().showPicture();
		optionsTable.repositionNow=true;
		GameObject.Find ("theMainTable").GetComponent<UITable>().repositionNow=true;
		oGM.GetComponent<UIScrollView>().ResetPosition();
		StartCoroutine (reFreshPlus ());
	}
	IEnumerator reFreshPlus(){
		GameObject fadeOutOb = GameObject.Find("theMainScrollView");
		TweenAlpha.Begin(fadeOutOb,0.001f,0);
		// The tables are repositioned again after 0.15 s, and the fade-in of 0.25 s starts after
		// another 0.15 s, so the view reappears about 0.3 s after the call.
		yield return new WaitForSeconds (0.15f);
		optionsTable.repositionNow=true;
		GameObject.Find ("theMainTable").GetComponent<UITable>().repositionNow=true;
		GameObject.Find ("theMainScrollView").GetComponent<UIScrollView>().ResetPosition();
		yield return new WaitForSeconds (0.15f);
		TweenAlpha.Begin(fadeOutOb,0.25f,1);
	}

	public void reFreshUseItemTable(){
		reFreshTable.repositionNow=true;
	}
}
