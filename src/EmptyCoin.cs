using UnityEngine;

/// <summary>
/// Removes itself on its first frame, so it never shows for more than one frame.
/// </summary>
public class EmptyCoin : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		Destroy(gameObject);
	}
}
