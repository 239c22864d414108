using Fungus;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Saves and restores two slots (suffix _0 and _1) of Fungus variables under keys built from
/// preFix, so each quest and language keeps its own pair of slots.
/// </summary>
public class saveLoad : MonoBehaviour
{
	public GameObject endingPop;
	private Flowchart flowchart;
	private Flowchart flowchart2;
	private GameObject playerD;
	string lastBlock;
	string preFix;
	string[] kaki;

	string[] abilities_name;
	string[] items_name;
	string[] elements;

    /// <summary>
    /// Runs before Start, so preFix is ready before any save key is built in Start.
    /// </summary>
    private void Awake()
    {
		//Prefix for different planets
		preFix = GameObject.Find("questDB").GetComponent<questData>().preFix;

		//Prefix for multilanguage
		if (PlayerPrefs.GetInt("LANG") == 1)
        {
			// Language 1 gets "en_", so a quest prefix "q1" becomes "en_q1" and a charName key
			// becomes "en_q1charName".
			preFix = "en_" + preFix;

		}
		else if (PlayerPrefs.GetInt("LANG") == 2)
		{
			preFix = "hu_" + preFix;

		}
        else
		{
			// Any LANG value other than 1 or 2, including 0 when the key was never set, falls back
			// to the English slots.
			preFix = "en_" + preFix;
		}


		flowchart = GameObject.Find("Flowchart 000").GetComponent<Flowchart>();
	}

	// Use this for initialization
	void Start()
    {	//Get zero position variables
		flowchart = GameObject.Find("Flowchart 000").GetComponent<Flowchart>();
		// These three name lists fix which variables Save and Load touch; a variable added to a
		// flowchart later is neither saved nor restored until this scene starts again.
		abilities_name = flowchart.listVariables();


		//Get first position variables
		flowchart = GameObject.Find("Flowchart 888").GetComponent<Flowchart>();
		items_name = flowchart.listVariables();

		//Get third position variables
		flowchart = GameObject.Find("Flowchart 777").GetComponent<Flowchart>();
		elements = flowchart.listVariables();


		// loadState 2 restores slot 1, 1 restores slot 0, and 0 starts a new character; any other
		// value does none of these.
		int loadPlayerD = GameObject.Find("playerDB").GetComponent<playerData>().loadState;

		//Load saved game
		if (loadPlayerD ==2)
        {
			// The flowchart to resume is found by the name stored at save time; if that object is
			// missing from the scene, Find returns null and GetComponent throws.
			flowchart2 = GameObject.Find(PlayerPrefs.GetString(preFix + "actualFlowChart_1")).GetComponent<Flowchart>();
			Load1();
			// Load1 already calls printChanges, so the alert is printed a second time here.
			GameObject.Find("Camera").GetComponent<abilityChangeAlert>().printChanges();
			flowchart = GameObject.Find("Flowchart 000").GetComponent<Flowchart>();
			flowchart.SetIntegerVariable("isLoaded", 1);

			StartCoroutine(sBlokk2());
		}
		if (loadPlayerD == 1)
		{
			flowchart2 = GameObject.Find(PlayerPrefs.GetString(preFix + "actualFlowChart_0")).GetComponent<Flowchart>();
			Load0();
			GameObject.Find("Camera").GetComponent<abilityChangeAlert>().printChanges();
			flowchart = GameObject.Find("Flowchart 000").GetComponent<Flowchart>();
			flowchart.SetIntegerVariable("isLoaded", 1);

			StartCoroutine(sBlokk());
		}
		// A new game only takes the default character name kept by the main menu; no slot variables are restored.
		if (loadPlayerD ==0)
		{
			flowchart = GameObject.Find("Flowchart 000").GetComponent<Flowchart>();
			flowchart.SetStringVariable("cName", PlayerPrefs.GetString("charName"));

			StartCoroutine(sBlokk_0());
		}

	}

	void Update()
	{

    }

	/// <summary>
	/// Waits one second before starting block "1" of the character creation flowchart, so that
	/// other scripts in the scene have started first.
	/// </summary>
	public IEnumerator sBlokk_0()
    {
		yield return new WaitForSeconds(1.0f);
		// Flowchart for character creation named Flowchart 001 - could be changed with unity editor
		flowchart2 = GameObject.Find("Flowchart 001").GetComponent<Flowchart>();
		flowchart2.ExecuteBlock("1");
		GameObject.Find("Camera").GetComponent<abilityChangeAlert>().printChanges();
	}

	/// <summary>
	/// Resumes slot 0 at its saved block after one second; flowchart2 must already be set by Start.
	/// </summary>
	public IEnumerator sBlokk()
	{
		yield return new WaitForSeconds(1.0f);
		//Restore variables in the first flowchart of the quest
		flowchart = GameObject.Find("Flowchart 000").GetComponent<Flowchart>();
		//Create an isLoaded variable to prevend flobals to change the restored save game
		flowchart.SetIntegerVariable("isLoaded", 1);
		//Execute savepoint block defined in File menu of fungus graph
		flowchart2.ExecuteBlock(PlayerPrefs.GetString(preFix + "actualBlock_0"));


	}

	/// <summary>
	/// Same as sBlokk, but resumes the block stored for slot 1.
	/// </summary>
	public IEnumerator sBlokk2()
	{
		yield return new WaitForSeconds(1.0f);
		//Restore variables in the first flowchart of the quest
		flowchart = GameObject.Find("Flowchart 000").GetComponent<Flowchart>();
		//Create an isLoaded variable to prevend flobals to change the restored save game
		flowchart.SetIntegerVariable("isLoaded", 1);
		//Execute savepoint block defined in File menu of fungus graph
		flowchart2.ExecuteBlock(PlayerPrefs.GetString(preFix + "actualBlock_1"));


    }


    /// <summary>
    /// Writes slot 0 only while the ending popup is hidden, so a finished run cannot overwrite the
    /// slot.
    /// </summary>
    public void Save0()
    {
		if (!endingPop.activeInHierarchy)
		{
			//Get zero position variables
			flowchart = GameObject.Find("Flowchart 000").GetComponent<Flowchart>();
			foreach (string flkName in abilities_name)
			{
				string prfKey = preFix + flkName + "_0";
				PlayerPrefs.SetInt(prfKey, flowchart.GetIntegerVariable(flkName));
			}
			// charName has no slot suffix, so both slots share one name and the last save of
			// either slot wins.
			PlayerPrefs.SetString(preFix + "charName", flowchart.GetStringVariable("cName"));

			//Get first position variables
			flowchart = GameObject.Find("Flowchart 888").GetComponent<Flowchart>();
			foreach (string flkName in items_name)
			{
				string prfKey = preFix + flkName + "_0";
				PlayerPrefs.SetInt(prfKey, flowchart.GetIntegerVariable(flkName));
			}

			//Get third position variables
			flowchart = GameObject.Find("Flowchart 777").GetComponent<Flowchart>();
			foreach (string flkName in elements)
			{
				string prfKey = preFix + flkName + "_0";
				PlayerPrefs.SetInt(prfKey, flowchart.GetIntegerVariable(flkName));
			}

			//This is to save the actual block and show it in the continue game
			flowchart = GameObject.Find("Flowchart 000").GetComponent<Flowchart>();
			// The block and flowchart names are what Start uses to resume, so they must be saved
			// in the same call as the variables.
			PlayerPrefs.SetString(preFix + "actualBlock_0", flowchart.GetStringVariable("actualBlock"));
			PlayerPrefs.SetString(preFix + "actualFlowChart_0", flowchart.GetStringVariable("actualFlowChart"));
		}
	}

	/// <summary>
	/// Keys that were never saved read back as 0 or an empty string, which resets those variables
	/// rather than keeping their current values.
	/// </summary>
	public void Load0()
    {
		//Get zero position variables
		flowchart = GameObject.Find("Flowchart 000").GetComponent<Flowchart>();
	
		flowchart.SetStringVariable("actualBlock", PlayerPrefs.GetString(preFix + "actualBlock_0"));
		flowchart.SetStringVariable("actualFlowChart", PlayerPrefs.GetString(preFix + "actualFlowChart_0"));
		foreach (string flkName in abilities_name)
		{
			string prfKey = preFix + flkName + "_0";
			flowchart.SetIntegerVariable(flkName, PlayerPrefs.GetInt(prfKey));
		}

		flowchart.SetStringVariable("cName", PlayerPrefs.GetString(preFix + "charName"));

		//Get first position variables
		flowchart = GameObject.Find("Flowchart 888").GetComponent<Flowchart>();
		foreach (string flkName in items_name)
		{
			string prfKey = preFix + flkName + "_0";
			flowchart.SetIntegerVariable(flkName, PlayerPrefs.GetInt(prfKey));
		}

		//Get third position variables
		flowchart = GameObject.Find("Flowchart 777").GetComponent<Flowchart>();
		foreach (string flkName in elements)
		{
			string prfKey = preFix + flkName + "_0";
			flowchart.SetIntegerVariable(flkName, PlayerPrefs.GetInt(prfKey));
		}
		GameObject.Find("Camera").GetComponent<abilityChangeAlert>().printChanges();
	}   

	/// <summary>
	/// Unlike Save0, this does not check endingPop, so slot 1 can be written after the ending popup
	/// appears.
	/// </summary>
	public void Save1()
	{
		//Get zero position variables
		flowchart = GameObject.Find("Flowchart 000").GetComponent<Flowchart>();
		foreach (string flkName in abilities_name)
		{
			string prfKey = preFix + flkName + "_1";
			PlayerPrefs.SetInt(prfKey, flowchart.GetIntegerVariable(flkName));
		}
		PlayerPrefs.SetString(preFix + "charName", flowchart.GetStringVariable("cName"));

		//Get first position variables
		flowchart = GameObject.Find("Flowchart 888").GetComponent<Flowchart>();
		foreach (string flkName in items_name)
		{
			string prfKey = preFix + flkName + "_1";
			PlayerPrefs.SetInt(prfKey, flowchart.GetIntegerVariable(flkName));
		}

		//Get third position variables
		flowchart = GameObject.Find("Flowchart 777").GetComponent<Flowchart>();
		foreach (string flkName in elements)
		{
			string prfKey = preFix + flkName + "_1";
			PlayerPrefs.SetInt(prfKey, flowchart.GetIntegerVariable(flkName));
		}

		//This is to save the actual block and show it in the continue game
		flowchart = GameObject.Find("Flowchart 000").GetComponent<Flowchart>();
		PlayerPrefs.SetString(preFix + "actualBlock_1", flowchart.GetStringVariable("actualBlock"));
		PlayerPrefs.SetString(preFix + "actualFlowChart_1", flowchart.GetStringVariable("actualFlowChart"));
	}

	public void Load1()
	{
		//Get zero position variables
		flowchart = GameObject.Find("Flowchart 000").GetComponent<Flowchart>();

		flowchart.SetStringVariable("actualBlock", PlayerPrefs.GetString(preFix + "actualBlock_1"));
		flowchart.SetStringVariable("actualFlowChart", PlayerPrefs.GetString(preFix + "actualFlowChart_1"));
		foreach (string flkName in abilities_name)
		{
			string prfKey = preFix + flkName + "_1";
			flowchart.SetIntegerVariable(flkName, PlayerPrefs.GetInt(prfKey));
		}

		flowchart.SetStringVariable("cName", PlayerPrefs.GetString(preFix + "charName"));

		//Get first position variables
		flowchart = GameObject.Find("Flowchart 888").GetComponent<Flowchart>();
		foreach (string flkName in items_name)
		{
			string prfKey = preFix + flkName + "_1";
			flowchart.SetIntegerVariable(flkName, PlayerPrefs.GetInt(prfKey));
		}

		//Get third position variables
		flowchart = GameObject.Find("Flowchart 777").GetComponent<Flowchart>();
		foreach (string flkName in elements)
		{
			string prfKey = preFix + flkName + "_1";
			flowchart.SetIntegerVariable(flkName, PlayerPrefs.GetInt(prfKey));
		}
		GameObject.Find("Camera").GetComponent<abilityChangeAlert>().printChanges();
	}
}
