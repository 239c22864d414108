/*
 * Loads mainMenu in the background with activation held back, then allows activation once the
 * Inspector-set time runs out in Update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class splashScreen : MonoBehaviour
{

	AsyncOperation async;
	AsyncOperation async2;
	public float time;
	float t2;
	public Text txt;


    // Use this for initialization
    void Start()
	{
		StartCoroutine(load());
	}

	IEnumerator load0()
    {
		Debug.LogWarning("ASYNC LOAD STARTED - DO NOT EXIT PLAY MODE UNTIL SCENE LOADS... UNITY WILL CRASH");

		async2 = SceneManager.LoadSceneAsync("languageSelector");
		async2.allowSceneActivation = false;

		yield return async2;
	}
	IEnumerator load()
    {
		Debug.LogWarning("ASYNC LOAD STARTED - DO NOT EXIT PLAY MODE UNTIL SCENE LOADS... UNITY WILL CRASH");

		async2 = SceneManager.LoadSceneAsync("mainMenu");
		async2.allowSceneActivation = false;

		while (!async2.isDone)
		{
			// Progress halts at 0.9 while activation is held back, so dividing by 0.9 maps it to
			// 0–1; for example 0.45 logs 50%.
			float progress = Mathf.Clamp01(async2.progress / 0.9f);
			Debug.Log("Loading progress: " + (progress * 100) + "%");
			yield return null;
		}
		yield return async2;
	}


	void Update()
	{
		time -= Time.deltaTime;
		if (time <= 0)
		{
			// StartCoroutine runs load up to its first yield within Start, so async2 is already
			// set before any Update reaches this line.
			async2.allowSceneActivation=true;
		}
	}
}
