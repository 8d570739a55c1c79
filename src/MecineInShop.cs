/*
 * Sells one medicine in the shop. On Start it reads its own texture name as the medicine id and
 * finds the GamePlay and MedicineScene objects by tag. A click that can pay 100 coins updates the
 * coin and medicine counters and refreshes both displays with SendMessageUpwards. It then plays a
 * chained animation: a 0.3 s lift with rotation, a 0.7 s move to a random placement, and finally a
 * request to MedicineShop for a replacement clone. With fewer than 100 coins, the click opens the
 * coins shop instead.
 */
using UnityEngine;

public class MecineInShop : MonoBehaviour {

	public GameObject[] placement;
	GameObject gamePlay;
	GameObject medicineScene;
	public string medicineName;
	void Start () {

		// The texture name must be "1" to "9" to match a counter. Any other name still costs coins
		// but raises no counter.
		medicineName = transform.gameObject.GetComponent<UITexture> ().mainTexture.name;
		gamePlay = GameObject.FindGameObjectWithTag ("GamePlay");
		medicineScene = GameObject.FindGameObjectWithTag ("MedicineScene");
	}
	
	void Update () {
	
	}

	public void OnClickMedicine(){
		// Exactly 100 coins is enough; for example 100 becomes 0.
		if (GamePlay.coins >= 100) {

				GamePlay.coins -= 100;
				if (GamePlay.coins < 0) {
						GamePlay.coins = 0;
				}
				gamePlay.SendMessageUpwards ("ShowCoins");
			
				if (medicineName.Equals ("1")) {
						++MedicineScene.numberOfMedicine1;
				}
				if (medicineName.Equals ("2")) {
						++MedicineScene.numberOfMedicine2;
				}
				if (medicineName.Equals ("3")) {
						++MedicineScene.numberOfMedicine3;
				}
				if (medicineName.Equals ("4")) {
						++MedicineScene.numberOfMedicine4;
				}
				if (medicineName.Equals ("5")) {
						++MedicineScene.numberOfMedicine5;
				}
				if (medicineName.Equals ("6")) {
						++MedicineScene.numberOfMedicine6;
				}
				if (medicineName.Equals ("7")) {
						++MedicineScene.numberOfMedicine7;
				}
				if (medicineName.Equals ("8")) {
						++MedicineScene.numberOfMedicine8;
				}
				if (medicineName.Equals ("9")) {
						++MedicineScene.numberOfMedicine9;
				}
				medicineScene.SendMessageUpwards ("ShowNumberOfMedicines");
				// Raising the depth draws this item above its neighbours while it moves.
				this.gameObject.GetComponent<UITexture> ().depth = this.gameObject.GetComponent<UITexture> ().depth + 1;
				Vector3 newPos = new Vector3 (transform.position.x + 0.3f, transform.position.y + 0.2f, 0);
				TweenPosition.Begin (this.gameObject, 0.3f, newPos, true);
				this.gameObject.GetComponent<TweenRotation> ().PlayForward ();

				// The delay equals the first tween's 0.3 s, so the two moves run one after the
				// other instead of overlapping.
				Invoke ("PlayOtherTween", 0.3f);
		}else{
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.CoinsShop);
		}
	}

	void PlayOtherTween(){
		// Random.Range with ints excludes the maximum, so the index runs from 0 to Length - 1. The
		// placement array must not be empty.
		TweenPosition.Begin (this.gameObject, 0.7f, placement [Random.Range(0, placement.Length)].transform.position,true);
		Invoke ("stopRotation", 0.7f);
	}
	void stopRotation(){
		// The replacement is chosen by this object's tag, so each shop item needs a tag that
		// MedicineShop recognises.
		MedicineShop.Instance.SpawnNewClone(this.gameObject.tag);
		this.gameObject.GetComponent<TweenRotation> ().enabled = false;
	}


}
