using UnityEngine;
using UnityEngine.SceneManagement;

public class nextLevelCS : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Loads the scene by the asset's name, so that scene must be in the build settings.
	/// </summary>
	public void nextLevel(Object lvl){
		SceneManager.LoadScene(lvl.name);
	}

	public void showLoadPanel(){
		// Depth 10 draws the load panel above panels of lower depth.
		GameObject.Find ("loadObject").GetComponent<UIPanel>().depth=10;
	}
}
