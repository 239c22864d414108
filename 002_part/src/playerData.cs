/*
 * Keeps the first playerData object alive across scene loads and destroys any later copies.
 */
using UnityEngine;

public class playerData : MonoBehaviour {
	public int loadState;
	private static GameObject _instance;
	
	void Awake() {
		// Share the instance across scenes
		if (!_instance) {
			_instance = gameObject;
		} else {
			Destroy(gameObject);
		}
		DontDestroyOnLoad(gameObject);
	}
	
}
