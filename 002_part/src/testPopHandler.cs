/*
 * Each time this popup is enabled, it hides sLabel and restarts the animation on child 7. It shows
 * sLabel after 3.5 seconds and deactivates itself 0.5 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class testPopHandler : MonoBehaviour
{
	public GameObject sLabel;


	// Use this for initialization
	void Start ()
    {

	}
	
	void OnEnable()
    {
		sLabel.SetActive(false);
		StartCoroutine(showLabel());
    }

	IEnumerator showLabel()
    {


		transform.GetChild(7).gameObject.GetComponent<UI2DSpriteAnimation>().ResetToBeginning();


		yield return new WaitForSeconds(3.5f);
		sLabel.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		
		gameObject.SetActive(false);
    }

	// Update is called once per frame
	void Update ()
	{
		
}
}
