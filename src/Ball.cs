using UnityEngine;

/// <summary>
/// Tapping the pet makes it jump, raising health and lowering energy and hunger, and grants XP and
/// coins.
/// </summary>
public class Ball : MonoBehaviour
{
	public Rigidbody rb;
	private Camera cam;
	public GameObject defautBoo;
	public GameObject jumpingBoo;
	public GameObject healthParticle;
	public GameObject energyParticleMinus;
	public GameObject HungerParticleMinus;
	private bool isJumping;


	void Start ()
	{
		cam = FindObjectOfType<Camera>();   //Finding the current camera
		isJumping = false;
	}
	
	void Update ()
	{
	}
	
	public void OnClickBall ()
	{
		// isJumping stays set until DeactiveDefaultBoo runs one second later, so taps during a
		// jump do nothing.
		if (!isJumping) {
			SoundManager.Instance.PlayBooGigglingSound ();
			SoundManager.Instance.PlayBooJumpSound ();
			isJumping = true;
			
			defautBoo.SetActive (false);
			
			// Increasing health when user touch the Boo
			if (GamePlay.booHealth < 100) {  
				// Capped at 100, so from 96 health goes to 100.
				GamePlay.booHealth = Mathf.Min (GamePlay.booHealth + 5f, 100);
			} else {
				GamePlay.booHealth = 100;
			}
			
			// Decreasing energy when user touch the boo
			if (GamePlay.booEnergy > 0) {
				GamePlay.booEnergy = GamePlay.booEnergy - 1;
			} else {
				GamePlay.booEnergy = 0;
			}
			
			// Decreasing hunger when user touch the boo
			if (GamePlay.booHunger > 0) {
				GamePlay.booHunger = GamePlay.booHunger - 1;
			} else {
				GamePlay.booHunger = 0;
			}
			
			GamePlay.Instance.SpawnCoins ();
			
			// Deactive particles after a delay
			Invoke ("DeactiveHeartParticle", 1f);
			
			GamePlay.currentXp++;  // Increasing XP
			GamePlay.Instance.IncreaseXp ();
			healthParticle.SetActive (true);
			energyParticleMinus.SetActive (true);
			HungerParticleMinus.SetActive (true);
			jumpingBoo.SetActive (true);
			jumpingBoo.gameObject.GetComponent<Animator>().Play ("JumpingAnimation");
			
			// The boo Jump
			Vector3 diff = cam.ScreenToWorldPoint (Input.mousePosition) - transform.position;
			diff.Normalize ();
			// Adding 180 degrees aims the push away from the tap point.
			float rot_z = Mathf.Atan2 (diff.y, diff.x) * Mathf.Rad2Deg + 180;
			Vector3 v = new Vector3 (Mathf.Cos (Mathf.Deg2Rad * rot_z), Mathf.Sin (Mathf.Deg2Rad * rot_z) * 300);
			// The y component is replaced with a fixed 20, so the 300 multiplier above has no
			// effect; x is at most 1.
			v = new Vector3 (v.x, 20f, v.z);
			rb.AddForce ( (v) );
			
			//  Deactive Boo Jump action and Active it default action
			Invoke ("DeactiveDefaultBoo", 1f);
		}
	}
	
	void DeactiveDefaultBoo ()
	{
		isJumping = false;
		healthParticle.SetActive (false);
		defautBoo.SetActive (true);
		jumpingBoo.SetActive (false);
	}
	
	void DeactiveHeartParticle ()
	{
		HungerParticleMinus.SetActive (false);
		healthParticle.SetActive (false);
		energyParticleMinus.SetActive (false);
	}
}
