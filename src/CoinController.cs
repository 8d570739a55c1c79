using UnityEngine;

public class CoinController : MonoBehaviour {

	private Vector3 coinPos;

	public int coinno;
	public Coinanim coinanim;
	public GameObject[] coins;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Spawns one random coin prefab slightly to the left of the given tree.
	/// </summary>
	public void setposition(Vector3 treePos){
		coinPos = treePos + Vector3.left*0.52f;
		// With the int overload, indices run 0 to 8, so coins needs at least nine prefabs.
		coinno = Random.Range(0, 9);
		Instantiate(coins[coinno], coinPos, transform.rotation);
	}
}
