using UnityEngine;

/// <summary>
/// Copies the Text component's text into the UILabel on the same object every frame, leaving out
/// the transparent colour tag.
/// </summary>
public class txtThief : MonoBehaviour
{
   
	// Use this for initialization
	void Start ()
	{	
		

	}
	
	// Update is called once per frame
	void Update ()
	{
		// The label is assigned only when the text differs, so an unchanged text is not written
		// again each frame.
		if (GetComponent<UILabel>().text != GetComponent<UnityEngine.UI.Text>().text.Replace("<color=#FFFFFF00>",string.Empty))
        {
			GetComponent<UILabel>().text = GetComponent<UnityEngine.UI.Text>().text.Replace("<color=#FFFFFF00>", string.Empty);
		}
	}
}
