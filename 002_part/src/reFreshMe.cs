using UnityEngine;
using System.Collections;

public class reFreshMe : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		StartCoroutine (reFreshPlus ());
	}

	IEnumerator reFreshPlus(){
		// Delayed 0.15 s so the table reposition and scroll reset run after the scene's first
		// frames.
		yield return new WaitForSeconds (0.15f);
		GameObject.Find ("theMainTable").GetComponent<UITable>().repositionNow=true;
		GameObject.Find ("theMainScrollView").GetComponent<UIScrollView>().ResetPosition();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
