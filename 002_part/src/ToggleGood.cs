using UnityEngine;

/// <summary>
/// Shows the given object when it is hidden and hides it when it is shown.
/// </summary>
public class ToggleGood : MonoBehaviour {

	public void toggleGameObject(GameObject go){
		go.SetActive(!go.activeSelf);
	}
}
