/*
 * Makes a draggable fruit that the character eats when it touches a collider tagged "mouth". It
 * raises hunger, health and XP within their caps, decrements the stock counter on EatingScene that
 * matches the texture name, and plays the eating effects. It also asks EatingScene for a new
 * fruit. Half a second later it saves all nine counters to PlayerPrefs and destroys itself.
 */
using UnityEngine;
public class EatingFruit : MonoBehaviour {
	/// <summary>
	/// Set by the parent's press and release callbacks.
	/// </summary>
	public  bool pressed;

	public GameObject gesture;
	public ParticleEmitter foodParticle;
    public GameObject eatingAnimation;
    public GameObject BooHungerParticle;
    public GameObject BooHealthParticle;
    int fruitNumber;
	// Use this for initialization
	void Start () {
		pressed = false;
	}
	public void OnParentPressed ()
	{
		pressed = true;
        // The drag hint is hidden on the first press and never shown again by this script.
        gesture.SetActive(false);
	}
	public void OnParentRelease ()
	{
		pressed = false;
	}
	void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "mouth")
		{
            SoundManager.Instance.PlayBooEatingSound();
            // The texture name must be an integer from 1 to 9 to count against a stock; any other
            // number still feeds the character but decrements nothing.
            fruitNumber = int.Parse(gameObject.GetComponent<UITexture>().mainTexture.name);
            // Health rises only when hunger does. For example, hunger 100 and health 50 leaves
            // both unchanged and gives no XP here.
            if (GamePlay.booHunger < 100f)
            {
                GamePlay.booHunger++;
                GamePlay.currentXp++;
                GamePlay.Instance.IncreaseXp();
                BooHungerParticle.SetActive(true);
                if (GamePlay.booHealth < 100f)
                {
                    GamePlay.booHealth++;
                    BooHealthParticle.SetActive(true);
                }
            }
            if (fruitNumber == 1)
            {
                EatingScene.numberOfBanana--;
            }
            else if (fruitNumber == 2)
            {
                EatingScene.numberOfPear--;
            }
            else if(fruitNumber == 3)
            {
                EatingScene.numberOfPineapple--;
            }
            else if (fruitNumber == 4)
            {
                EatingScene.numberOfgrapes--;
            }
            else if (fruitNumber == 5)
            {
                EatingScene.numberOfPeach--;
            }
            else if (fruitNumber == 6)
            {
                EatingScene.numberOfWaterMelon--;
            }
            else if (fruitNumber == 7)
            {
                EatingScene.numberOfApple--;
            }
            else if (fruitNumber == 8)
            {
                EatingScene.numberOfStrawbery--;
            }
            else if (fruitNumber == 9)
            {
                EatingScene.numberOfOranges--;
            }

            eatingAnimation.SetActive(true);
            // Disabling the collider stops a second trigger while the fruit tweens into the mouth,
            // and disabling ToolController stops further dragging.
            gameObject.GetComponent<BoxCollider>().enabled = false;
            gameObject.GetComponent<ToolController>().enabled = false;
			// The 0.5 s tween matches the 0.5 s delay before DeactiveThis, so the fruit is
			// destroyed once it arrives.
			TweenPosition.Begin(gameObject, 0.5f, other.transform.position, true);
			gameObject.GetComponent<TweenScale>().PlayForward();
			foodParticle.gameObject.SetActive(true);
            foodParticle.emit = true;
			// The replacement is spawned now rather than after destruction.
			EatingScene.Instance.SpawnNewFruit();
			Invoke("DeactiveThis",0.5f);
		} 
	}
	void DeactiveThis()
	{
        // XP is raised again here, after the delay, even when the trigger's hunger cap skipped the
        // earlier call.
        GamePlay.Instance.IncreaseXp();
        GamePlay.Instance.SpawnCoins();
        // All nine counters are saved, not just the one that changed.
        PlayerPrefs.SetInt("NumberOFBanana", EatingScene.numberOfBanana);
        PlayerPrefs.SetInt("NumberOFPear", EatingScene.numberOfPear);
        PlayerPrefs.SetInt("NumberOFPineapple", EatingScene.numberOfPineapple);
        PlayerPrefs.SetInt("NumberOFGrapes", EatingScene.numberOfgrapes);
        PlayerPrefs.SetInt("NumberOFPeach", EatingScene.numberOfPeach);
        PlayerPrefs.SetInt("NumberOFWaterMelon", EatingScene.numberOfWaterMelon);
        PlayerPrefs.SetInt("NumberOFApple", EatingScene.numberOfApple);
        PlayerPrefs.SetInt("NumberOFStrawbery", EatingScene.numberOfStrawbery);
        PlayerPrefs.SetInt("NumberOFOrange", EatingScene.numberOfOranges);
        BooHealthParticle.SetActive(false);
        BooHungerParticle.SetActive(false);
		eatingAnimation.SetActive(false);
		foodParticle.emit = false;
		foodParticle.gameObject.SetActive(false);
		Destroy(gameObject);
	}
}
