/*
 * Toggles the Animator's "jump" bool through jump and stop, and sets a fixed local scale.
 */
using UnityEngine;

public class BooAnim : MonoBehaviour {

	Animator anim;
	// Use this for initialization
	void Start () {
		// jump and stop rely on this having run first.
		anim = GetComponent<Animator>();
	}
	
	public void jump(){
		anim.SetBool("jump",true);

	}
	
	public void stop(){
		anim.SetBool("jump",false);
	}
	public void scale()
	{
		transform.localScale = new Vector3(0.2911071f,0.2767905f,0.3817799f);
	}
}
