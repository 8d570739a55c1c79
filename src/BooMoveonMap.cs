using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class BooMoveonMap : MonoBehaviour
{

	int Levelno;
	int Positionno;
	int mov;

	public UIPanel Mapscr;
	public Vector3[] newpos;
	public GameObject boo;
	public GameObject BACKBUTTON;
	public GameObject[] placments;
	private bool gameload = true;
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		Levelno = PlayerPrefs.GetInt ("PrexpLevel");
		int xp = PlayerPrefs.GetInt ("xpLevel");

		// Runs once, on the first frame with a saved level: places Boo and scrolls the map to the
		// section for the current xp.
		if (gameload) {
			if (Levelno > 0) {
				if ((xp >= 4) && (xp <= 48)) {
					// Each map section spans 4 levels; xp 10 gives s=2, newpos[1], and the next
					// scroll at xp 12. xp 44 to 48 share the last section, newpos[10].
					int s = Mathf.Min (xp / 4, 11);
					mov = (s - 1);
					Positionno = s * 4;
					Positionno = Positionno + 4;
					Mapscr.transform.localPosition = newpos[mov];
					mov +=1;
				} else {
					Positionno = 4;
					mov = 0;
				}
				TweenPosition.Begin (boo.gameObject, 0f, placments [Levelno-1].transform.position, true);
				gameload = false;
			}
		}
		// When xp moves past the saved level, save the new level and tween Boo to it after one
		// second.
		if (Levelno != xp) {

			if (xp == Positionno) {
				if (Positionno <= 44) {
					Invoke ("moveScreen", 3f);
				}
			}

			PlayerPrefs.SetInt ("PrexpLevel", xp);
			Levelno = xp;
			Invoke ("NextLevel", 1f);
		}
	}

	void NextLevel ()
	{
		// Guards the placments index; levels 1 to 48 are valid.
		if ((Levelno > 0) && (Levelno < 49)) {
			TweenPosition.Begin (boo.gameObject, 0.7f, placments [Levelno-1].transform.position, true);
		}
	}

	void moveScreen ()
	{
		Positionno = Positionno + 4;
		Mapscr.transform.localPosition = newpos[mov];
		mov = mov + 1;
	}

	// for back button  
	public void Backbutton ()
	{
		SoundManager.Instance.PlayButtonSound ();
		SceneManager.LoadScene ("MainScene");
	}

}
