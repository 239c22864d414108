/*
 * Button handlers that copy label text into string variables of the Fungus flowchart object named
 * "Flowchart 000": a character name, a second name and three puzzle answers. A further handler
 * re-lays out the main table and scroll view.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class txtThiefInput : MonoBehaviour 
{
	public UILabel uL;
	public UILabel uL2;
	public UILabel uL3;
	public UILabel uL4;
	private Fungus.Flowchart flowchart;

	void Start () 
	{


	}

	void Update () 
	{

		
	}
	
    public void addCharName() 
	{
		// The flowchart is looked up by name on every call rather than once in Start.
		flowchart = GameObject.Find("Flowchart 000").GetComponent<Fungus.Flowchart>();
		flowchart.SetStringVariable("cName", uL.text ); 
	}
	
    public void nameMagicBlade() 
	{
		flowchart = GameObject.Find("Flowchart 000").GetComponent<Fungus.Flowchart>();
		flowchart.SetStringVariable("vkard",uL2.text );
	}
    public void addAnswer() 
	{
		flowchart = GameObject.Find("Flowchart 000").GetComponent<Fungus.Flowchart>();
		// Reads the same label as addCharName, so puzzle gets whatever uL holds when the button is
		// pressed.
		flowchart.SetStringVariable("puzzle", uL.text ); 
	}
	
    public void addAnswer2() 
	{
		flowchart = GameObject.Find("Flowchart 000").GetComponent<Fungus.Flowchart>();
		flowchart.SetStringVariable("puzzle2", uL3.text ); 
	}
	
    public void addAnswer3() 
	{
		flowchart = GameObject.Find("Flowchart 000").GetComponent<Fungus.Flowchart>();
		flowchart.SetStringVariable("puzzle3", uL4.text ); 
	}
	
	public void reFresh() {
        // Flags the table to reposition its children, then resets the scroll view's position to
        // match the new layout.
        GameObject.Find("theMainTable").GetComponent<UITable>().repositionNow = true;
        GameObject.Find("theMainScrollView").GetComponent<UIScrollView>().ResetPosition();
	}
}
