/*
 * Drives the player character: a tap sends it walking toward the tapped point, plays the jump
 * animation, shows an energy particle and spends one energy. Start dresses it in saved hair or cap
 * and muffler items read from PlayerPrefs. Running into the pool or a tree halts it and disables
 * its collider until the next tap, and trees also play their own animation.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Boocontroller : MonoBehaviour
{
   
	public float speed;
	public bool iscolide = false;
	public Vector3 target;
	public TreeAnim treeanim;
	public BooAnim _jump;
	public GameObject energypartical;
	public CircleCollider2D circleCollider;
    //  Boohairs
    public SpriteRenderer boohairsandcap;
    public SpriteRenderer boobackhairsandcap;
    public SpriteRenderer booMufflers, booMufflersback;


    public Vector2[] hairspos, mufflersPos;

    void Awake()
    {
        // Awake runs before any Start, so the orientation is set before the ad and the saved items
        // are loaded.
        Screen.orientation = ScreenOrientation.LandscapeLeft;
    }

    // Use this for initialization
    void Start ()
	{
/// Show interstitial ads On start
		AdvertisementManager._instance.showInterstitial ();


        // PlayerPrefs.GetString returns an empty string for a missing key, and the checks below
        // then leave the default look in place.
        string hairsCap = PlayerPrefs.GetString("boohairsCaps");
        string handandMufflers = PlayerPrefs.GetString("boohandsAndMufflers");
        if (hairsCap != null && hairsCap != string.Empty && hairsCap != " " && hairsCap != null)
        {
            boohairsandcap.sprite=Resources.Load<Sprite>("ScreenITems/hairsCaps/" + hairsCap);
            // The saved name is also an index: "15" loads sprite 15 and takes hairspos[15], so it
            // must be a whole number within hairspos, or int.Parse or the array lookup throws.
            boohairsandcap.transform.localPosition = hairspos[int.Parse(hairsCap)];
            boobackhairsandcap.enabled = false;
            if (hairsCap != null && hairsCap == "15" )
            {
                boobackhairsandcap.enabled = true;
                boobackhairsandcap.sprite = Resources.Load<Sprite>("ScreenITems/hairsCaps/14-1");
            }
            // Item "2" draws at sorting order 0, behind the layers drawn at 3.
            if (hairsCap == "2") {
                boohairsandcap.sortingOrder = 0;
            }
            else {
                boohairsandcap.sortingOrder = 3;
            }
         }
        // Item "33" skips this branch and goes to the else branch, which gives it a wider x scale
        // of 1.458768 instead of 1.032699.
        if (handandMufflers != null && handandMufflers != "33")
        {
            if (handandMufflers != null && handandMufflers != string.Empty && handandMufflers != " ")
            {
                booMufflers.sprite = Resources.Load<Sprite>("ScreenITems/handsmufflers/"+ handandMufflers);
                booMufflers.transform.localPosition = mufflersPos[int.Parse(handandMufflers)];
                booMufflers.transform.localScale = new Vector2(1.032699f, 0.7874326f);
                // Items 17 and 18 sit at sorting order 0 and the rest at 3.
                if (handandMufflers=="18" || handandMufflers == "17")
                {
                    booMufflers.sortingOrder = 0;
                }
                else
                {
                    booMufflers.sortingOrder = 3;
                }
                // Only items 1 and 3 have a back layer, and it is hidden for every other item.
                if (handandMufflers == "1" || handandMufflers == "3")
                {
                    booMufflersback.sprite = Resources.Load<Sprite>("ScreenITems/handsmufflers/Back/" + handandMufflers);
                    booMufflersback.enabled = true;
                }
                else
                {
                    booMufflersback.enabled = false;
                }
            }
        }
        else
        {
            booMufflers.sprite = Resources.Load<Sprite>("ScreenITems/handsmufflers/" + handandMufflers);
            // This still indexes mufflersPos by the parsed name, so the array needs at least 34
            // entries for "33".
            booMufflers.transform.localPosition = mufflersPos[int.Parse(handandMufflers)];
            booMufflers.transform.localScale = new Vector2(1.458768f, 0.7874326f);
        }

    }
	
	// Update is called once per frame
	void Update ()
	{
		if (Input.GetMouseButtonDown (0))
		{
			// While Coinanim.isdestroyed is true, taps are ignored.
			if (!Coinanim.isdestroyed)
			{
			target = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			// Keeping the character's own z keeps the motion on its plane, so the position can
			// later equal target exactly and the stop check can fire.
			target.z = transform.position.z;
			// Clearing the flag turns the collider back on and lets the character walk away from
			// the obstacle.
			iscolide = false;
			 _jump.jump ();
			energypartical.SetActive (true);
			// A new tap replaces the pending call, so the particle stays 1.5 s after the last tap.
			CancelInvoke ("Deactiveenergyparticels");
			Invoke ("Deactiveenergyparticels", 1.5f);
			// Energy goes down by one per tap and never below zero.
			if (GamePlay.booEnergy > 0)
			{
				GamePlay.booEnergy--;

			} else
			{
				GamePlay.booEnergy = 0;
			}
            }
		}
		transform.position = Vector3.MoveTowards (transform.position, target, speed * Time.deltaTime);


		/// If the boo stopped
		if (transform.position == target || iscolide == true)
		{
			_jump.stop ();
			_jump.scale();



		}
		// Every frame without a pending collision, speed is forced to 1, so any Inspector value
		// applies only until the first such frame.
		if (!iscolide)
		{
			circleCollider.enabled = true;
			speed = 1f;
		} else if (iscolide == true)
		{
			circleCollider.enabled = false;
		}
	}


	void Deactiveenergyparticels ()
	{
		energypartical.SetActive (false);


	}

	/// <summary>
	/// Setting target to the current position makes MoveTowards hold still until a new tap sets a
	/// new target.
	/// </summary>
	void oncollide ()
	{
		target = transform.position;
		iscolide = true;
	
	}

	/// <summary>
	/// Only the pool and the six tree tags stop the character, and each tree tag starts its own
	/// TreeAnim method.
	/// </summary>
	void OnCollisionEnter2D (Collision2D col)
	{
		//if Collison with Pool Stop
		if (col.gameObject.tag == "Pool")
		{
			oncollide ();
		}
		//if Collison with Tree Stop and Start Tree Animation
		else if (col.gameObject.tag == "Tree")
		{
			oncollide ();
			treeanim.starttreeanim ();
		}
		//if Collison with Tree1 Stop and Start Tree1 Animation
		else if (col.gameObject.tag == "Tree1")
		{
			oncollide ();
			treeanim.starttree1anim ();
		}

		//if Collison with Tree2 Stop and Start Tree2 Animation
		else if (col.gameObject.tag == "Tree2")
		{
			oncollide ();
			treeanim.starttree2anim ();

		}
		//if Collison with Tree3 Stop and Start Tree3 Animation
		else if (col.gameObject.tag == "Tree3")
		{
			oncollide ();
			treeanim.starttree3anim ();

		}

		//if Collison with Tree4 Stop and Start Tree4 Animation
		else if (col.gameObject.tag == "Tree4")
		{
			oncollide ();
			treeanim.starttree4anim ();

		}

		//if Collison with Tree5 Stop and Start Tree5 Animation
		else if (col.gameObject.tag == "Tree5")
		{
			oncollide ();
			treeanim.starttree5anim ();

		}

	}


}
