using UnityEngine;

public class fadeOut : MonoBehaviour {
	public UIWidget bg;
	private int x=0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Once fadeOut2 sets x to 1, alpha rises by 0.1 every frame.
		if (x == 1){
			bg.alpha+=0.1f;
		}
	}

	public void fadeOut2(){
		x=1;
	}
}
