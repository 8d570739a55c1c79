/*
 * Each starttree method plays one tree's animator state and passes that tree's position to
 * CoinController.setposition, which spawns a coin near it; index N picks both anim[N] and tree[N],
 * so both arrays need six entries.
 */
using UnityEngine;

public class TreeAnim : MonoBehaviour {

	public GameObject[] tree;
	
	
	
	public Animator[] anim;
	private Vector3 treepos;
	
	public CoinController coinController;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void starttreeanim(){
		// Only this first tree starts its state at normalized time 2.0; the others start at 0.0.
		anim[0].Play("TreeAnim", -1, 2.0f);
		treeposition(0);
	}
	
	public void starttree1anim(){
		anim[1].Play("Tree1Anim", -1, 0.0f);
		treeposition(1);
	}
	
	public void starttree2anim(){
		anim[2].Play("Tree2Anim", -1, 0.0f);
		treeposition(2);
	}
	
	public void starttree3anim(){
		anim[3].Play("Tree3Anim", -1, 0.0f);
		treeposition(3);
	}
	
	public void starttree4anim(){
		anim[4].Play("Tree4Anim", -1, 0.0f);
		treeposition(4);
	}
	
	public void starttree5anim(){
		anim[5].Play("Tree5Anim", -1, 0.0f);
		treeposition(5);
	}



	void treeposition(int treeno){
		treepos= tree[treeno].gameObject.transform.position;
		coinController.setposition(treepos);

	}
}
