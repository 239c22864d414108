using UnityEngine;

public class questData : MonoBehaviour {
	/// <summary>
	/// Quest prefix that questmenuHandler joins with a language prefix to form save keys.
	/// </summary>
	public string preFix;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
