/*
 * Each time this object is enabled, it stays visible 1.5 seconds, then deactivates itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class savedFeedbackHandler : MonoBehaviour
{
		
	void OnEnable()
    {
		StartCoroutine(showLabel());
    }

	IEnumerator showLabel()
    {
		yield return new WaitForSeconds(1.5f);
		gameObject.SetActive(false);
    }
}
