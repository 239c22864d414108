/*
 * Each frame, this replaces the @name@ placeholder in the UI Text on this object with a character
 * name. It then copies the result into the UILabel on the same object. The name comes from the
 * Fungus flowchart variable cName when it is non-empty, and otherwise from the saved charName
 * preference.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class txtThief2 : MonoBehaviour
{
	public UIScrollView uSV;
	private Fungus.Flowchart flowchart;
	private int dimC=0;
	
	void Start () {
		
		flowchart = GameObject.Find("Flowchart 000").GetComponent<Fungus.Flowchart>();
	}
	
	// Update is called once per frame
	void Update () {
	
		if (flowchart.GetStringVariable("cName").Length > 0 ) {
		// Text is only reassigned while a placeholder remains, so after the first replacement
		// later frames write nothing.
		if (GetComponent<UnityEngine.UI.Text>().text != GetComponent<UnityEngine.UI.Text>().text.Replace("@name@",flowchart.GetStringVariable("cName")) ) { 
		GetComponent<UnityEngine.UI.Text>().text = GetComponent<UnityEngine.UI.Text>().text.Replace("@name@",flowchart.GetStringVariable("cName")); }
		
		}else {
		if (GetComponent<UnityEngine.UI.Text>().text != GetComponent<UnityEngine.UI.Text>().text.Replace("@name@",PlayerPrefs.GetString("charName")) ) { 
		GetComponent<UnityEngine.UI.Text>().text = GetComponent<UnityEngine.UI.Text>().text.Replace("@name@",PlayerPrefs.GetString("charName")); }
		
		}
		
		
		// Drops the transparent color opening tag before mirroring, e.g. Text
		// "<color=#FFFFFF00>Hi" gives the label "Hi"; the label is written only when it differs.
		if (GetComponent<UILabel>().text != GetComponent<UnityEngine.UI.Text>().text.Replace("<color=#FFFFFF00>","") ) 
		{ 
				GetComponent<UILabel>().text = GetComponent<UnityEngine.UI.Text>().text.Replace("<color=#FFFFFF00>",""); 
		}
		
		
	}
	
	void LateUpdate() {
		
		
		if (dimC == 0 ) {
		}
		
	}
}
