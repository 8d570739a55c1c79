/*
 * Runs a shop fruit item. A click spends 100 coins and adds one to a static fruit counter, picked
 * by the item's texture name "1" to "9". It then refreshes the coin and fruit displays and
 * animates the item. With too few coins, it opens the coins shop instead. The animation is a chain
 * of timed calls: a 0.3 s hop with rotation, then a 0.7 s move to a random placement, then a
 * replacement spawn.
 */
using UnityEngine;

public class FruitInShop : MonoBehaviour 
{

	public GameObject[] placement;


	private string myFruitName;
	private GameObject gamePlay;
	private GameObject eatingScene;
	// Use this for initialization
	void Start () 
	{
	
		// The texture's asset name picks the counter below; a name outside "1" to "9" adds no
		// fruit.
		myFruitName = gameObject.GetComponent<UITexture>().mainTexture.name;
		gamePlay = GameObject.FindGameObjectWithTag ("GamePlay");
		eatingScene = GameObject.FindGameObjectWithTag ("EatingScene");
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void OnClickFruit()
	{



		if (GamePlay.coins >= 100) {

		
			int currentCoins = GamePlay.coins;
			
			currentCoins -= 100;
			
			if (currentCoins < 0) 
			{
				
				currentCoins = 0;
			}
			
			GamePlay.coins = currentCoins;
		
		
			gamePlay.SendMessageUpwards ("ShowCoins");
			

			if (myFruitName.Equals ("1")) 
			{
				EatingScene.numberOfBanana++;
			}

			if (myFruitName.Equals ("2")) 
			{
				EatingScene.numberOfPear++;
			}

			if (myFruitName.Equals ("3")) 
			{
				EatingScene.numberOfPineapple++;
			}
			if (myFruitName.Equals ("4")) 
			{
				EatingScene.numberOfgrapes++;
			}
			if (myFruitName.Equals ("5")) 
			{
				EatingScene.numberOfPeach++;
			}

			if (myFruitName.Equals ("6")) 
			{
				EatingScene.numberOfWaterMelon++;
			}
			if (myFruitName.Equals ("7")) 
			{
				EatingScene.numberOfApple++;
			}

			if (myFruitName.Equals ("8")) 
			{
				EatingScene.numberOfStrawbery++;
			}

			if (myFruitName.Equals ("9")) 
			{
				EatingScene.numberOfOranges++;
			}

			eatingScene.SendMessageUpwards ("ShowNumberOfFruits");
			// One step higher depth draws the moving fruit above its neighbours.
			gameObject.GetComponent<UITexture>().depth = gameObject.GetComponent<UITexture>().depth + 1;
			
			Vector3 newPos = new Vector3 (transform.position.x + 0.3f, transform.position.y + 0.2f, 0);
			
			// The last argument true makes the move use world space, offset by 0.3 right and 0.2
			// up.
			TweenPosition.Begin (gameObject, 0.3f, newPos, true);

			gameObject.GetComponent<TweenRotation>().PlayForward();



			// The 0.3 s delay matches the hop tween, so the next move starts when it ends.
			Invoke ("PlayOtherTween", 0.3f);
		} else 
		{
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.CoinsShop);
		}
	}

	private void PlayOtherTween()
	{


		// Random.Range with int arguments excludes the maximum, so the index runs from 0 to Length
		// - 1; placement must not be empty.
		TweenPosition.Begin (gameObject, 0.7f, placement [Random.Range (0, placement.Length)].transform.position, true);
		// The delay equals the 0.7 s tween, so rotation stops on arrival.
		Invoke ("stopRotation", 0.7f);
	}

	private void stopRotation()
	{
		// The tag tells the shop which fruit to respawn.
		FruitShop.Instance.SpawnNewClone (tag);
		gameObject.GetComponent<TweenRotation> ().enabled = false;
	}


}
