using UnityEngine;

/// <summary>
/// Shows a random tip from messages, switching every 7 seconds.
/// </summary>
public class MessageText : MonoBehaviour {
	public float timer;
	public string[] messages;

	public TextMesh messageText;
	public int messageno = 1;

	// Use this for initialization
	void Start () {

		messageText = GetComponentInChildren<TextMesh>();
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		if(timer >= 7.0f){
			// Indices run 0 to 10, so messages needs at least eleven entries.
			messageno = Random.Range(0, 11);
			messageText.text = messages[messageno];
			timer = 0;
		}
		// Rewrites the text every frame so changes made elsewhere are overwritten right away.
		messageText.text = messages[messageno];
	}
}
