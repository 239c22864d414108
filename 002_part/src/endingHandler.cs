/*
 * Records and shows the end of a quest run. setEnd stores a flag named from the language tag, the
 * questData prefix, _ending_ and the ending number, which coverHandler counts on the cover screen.
 * Each of the four end methods deletes the run's actualFlowChart_0 save and enables the endW
 * window. It fills the window with that ending's text and sprite, then lays out its table and
 * scroll view again.
 */
using UnityEngine;


public class endingHandler : MonoBehaviour {
	/// <summary>
	/// The window's first child holds a UIScrollView. That child's first child holds a UITable,
	/// whose children 0 and 1 are the text label and the sprite.
	/// </summary>
	public GameObject	endW;
	public string endBigWinText,endBigWinTextHU,endBigWinSpriteName;
	public string endSmallWinText,endSmallWinTextHU,endSmallWinSpriteName;
	public string endLoseText,endLoseTextHU,endLoseSpriteName;
	public string endDeathText,endDeathTextHU,endDeathSpriteName;

	/// <summary>
	/// Takes the ending number. For example, i = 2 with LANG 1 and a quest prefix of JAD writes
	/// en_JAD_ending_2 = 1; a repeated call rewrites the same key.
	/// </summary>
	public void setEnd(int i)
	{
		// LANG 2 gives the hu_ tag and any other value gives en_.
		string preFix = (PlayerPrefs.GetInt("LANG")==2?"hu_":"en_")+GameObject.Find("questDB").GetComponent<questData>().preFix;
		PlayerPrefs.SetInt(preFix+"_ending_"+i,1);
		Debug.Log("END PREFIX: "+preFix+"_ending_"+i);
	}
	public void endBigWin()
	{
		string preFix = (PlayerPrefs.GetInt("LANG")==2?"hu_":"en_")+GameObject.Find("questDB").GetComponent<questData>().preFix;
		// Removing slot 0 makes the cover screen show its alternate load button on the next visit.
		PlayerPrefs.DeleteKey(preFix+"actualFlowChart_0");Debug.Log("Deletekey: "+preFix+"actualFlowChart_0");
		endW.SetActive(true);
		// Only LANG 1 shows the English text; any other value shows the HU text.
		if(PlayerPrefs.GetInt("LANG")==1)
		{
			endW.transform.GetChild(0).GetChild(0).GetChild(0).gameObject.GetComponent<UILabel>().text=endBigWinText;
		}
		else
		{
			endW.transform.GetChild(0).GetChild(0).GetChild(0).gameObject.GetComponent<UILabel>().text=endBigWinTextHU;
		}
		endW.transform.GetChild(0).GetChild(0).GetChild(1).gameObject.GetComponent<UISprite>().spriteName=endBigWinSpriteName;
		// The relayout runs after the text and sprite change, so the table and scroll view are
		// sized to the new content.
		endW.transform.GetChild(0).GetChild(0).gameObject.GetComponent<UITable>().repositionNow=true;
		endW.transform.GetChild(0).gameObject.GetComponent<UIScrollView>().ResetPosition();
	}
	public void endSmallWin()
	{
		// The three branches give the same tag as the one-line form in the other end methods: hu_
		// only for LANG 2, en_ otherwise.
		string preFix = GameObject.Find("questDB").GetComponent<questData>().preFix;
		if(PlayerPrefs.GetInt("LANG")==1)
		{
			preFix = "en_"+preFix;
		}
		else if(PlayerPrefs.GetInt("LANG")==2)
		{
			preFix = "hu_"+preFix;
		}
		else{
			preFix = "en_"+preFix;
		}
		PlayerPrefs.DeleteKey(preFix+"actualFlowChart_0");Debug.Log("Deletekey: "+preFix+"actualFlowChart_0");
		endW.SetActive(true);
		if(PlayerPrefs.GetInt("LANG")==1)
		{
			endW.transform.GetChild(0).GetChild(0).GetChild(0).gameObject.GetComponent<UILabel>().text=endSmallWinText;
		}
		else
		{
			endW.transform.GetChild(0).GetChild(0).GetChild(0).gameObject.GetComponent<UILabel>().text=endSmallWinTextHU;
		}
		endW.transform.GetChild(0).GetChild(0).GetChild(1).gameObject.GetComponent<UISprite>().spriteName=endSmallWinSpriteName;
		endW.transform.GetChild(0).GetChild(0).gameObject.GetComponent<UITable>().repositionNow=true;
		endW.transform.GetChild(0).gameObject.GetComponent<UIScrollView>().ResetPosition();
	}
	/// <summary>
	/// Same steps as endBigWin, using the lose text and sprite.
	/// </summary>
	public void endLoose()
	{
		string preFix = (PlayerPrefs.GetInt("LANG")==2?"hu_":"en_")+GameObject.Find("questDB").GetComponent<questData>().preFix;
		PlayerPrefs.DeleteKey(preFix+"actualFlowChart_0");Debug.Log("Deletekey: "+preFix+"actualFlowChart_0");
		endW.SetActive(true);
		if(PlayerPrefs.GetInt("LANG")==1)
		{
			endW.transform.GetChild(0).GetChild(0).GetChild(0).gameObject.GetComponent<UILabel>().text=endLoseText;
		}
		else
		{
			endW.transform.GetChild(0).GetChild(0).GetChild(0).gameObject.GetComponent<UILabel>().text=endLoseTextHU;
		}
		endW.transform.GetChild(0).GetChild(0).GetChild(1).gameObject.GetComponent<UISprite>().spriteName=endLoseSpriteName;
		endW.transform.GetChild(0).GetChild(0).gameObject.GetComponent<UITable>().repositionNow=true;
		endW.transform.GetChild(0).gameObject.GetComponent<UIScrollView>().ResetPosition();
	}
	/// <summary>
	/// Same steps as endBigWin, using the death text and sprite.
	/// </summary>
	public void endDeath()
	{
		string preFix = (PlayerPrefs.GetInt("LANG")==2?"hu_":"en_")+GameObject.Find("questDB").GetComponent<questData>().preFix;
		PlayerPrefs.DeleteKey(preFix+"actualFlowChart_0");Debug.Log("Deletekey: "+preFix+"actualFlowChart_0");
		endW.SetActive(true);
		if(PlayerPrefs.GetInt("LANG")==1)
		{
			endW.transform.GetChild(0).GetChild(0).GetChild(0).gameObject.GetComponent<UILabel>().text=endDeathText;
		}
		else
		{
			endW.transform.GetChild(0).GetChild(0).GetChild(0).gameObject.GetComponent<UILabel>().text=endDeathTextHU;
		}
		endW.transform.GetChild(0).GetChild(0).GetChild(1).gameObject.GetComponent<UISprite>().spriteName=endDeathSpriteName;
		endW.transform.GetChild(0).GetChild(0).gameObject.GetComponent<UITable>().repositionNow=true;
		endW.transform.GetChild(0).gameObject.GetComponent<UIScrollView>().ResetPosition();
	}
}
