/*
 * Slides a coin one unit straight down over 1.5 seconds from where it spawned, then holds it
 * there; clicking it destroys it and adds 10 to the "TotalCoins" PlayerPrefs value.
 */
using UnityEngine;

public class Coinanim : MonoBehaviour {

	private Vector3 startPos;
	private Vector3 endPos;
	

	public static bool isdestroyed = false;
	private float distance = 1.0f;
	private float larptime = 1.5f;
	private float currentlarptime;
	private int coinNo;
	private bool destroyed;
	
	// Use this for initialization
	void Start () {
		startPos = gameObject.transform.position;
		endPos = startPos + Vector3.down * distance;

	}


	// Update is called once per frame
	void Update () {
		currentlarptime += Time.deltaTime;
		if(currentlarptime >= larptime){
			currentlarptime = larptime;
		}
		// The clamped time keeps perc in 0..1; at 0.75 seconds perc is 0.5, halfway down.
		float perc = currentlarptime/larptime;
		gameObject.transform.position = Vector3.Lerp(startPos, endPos, perc);
	}
	
	void OnMouseDown(){
		Destroy(gameObject);
		isdestroyed = true;
		GamePlay.coins = PlayerPrefs.GetInt("TotalCoins");
		GamePlay.coins += 10;
		PlayerPrefs.SetInt("TotalCoins", GamePlay.coins);
	}
	
	void OnDestroy(){
		isdestroyed = false;
	}
}
