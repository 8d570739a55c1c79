/*
 * Shop panel where six package handlers each play the button sound and then ask the InAppPurchases
 * singleton to buy one coin pack; back plays the sound and pops the current menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class SHOP : BasePanel {
	
	

	void Start () {
	
	}
	
	void Update () {
	
	}

	public void package1 (){

		SoundManager.Instance.PlayButtonSound();

		InAppPurchases.Instance.purchasecoinpack1();
	}

	public void package2 (){
		
		SoundManager.Instance.PlayButtonSound();

		InAppPurchases.Instance.purchasecoinpack2();
		
	}
	
	public void package3(){

		SoundManager.Instance.PlayButtonSound();

		InAppPurchases.Instance.purchasecoinpack3();
		
		
	}
	
	public void package4 (){
		
		SoundManager.Instance.PlayButtonSound();

		InAppPurchases.Instance.purchasecoinpack4();
		
		
	}
	
	public void package5 (){
		
		SoundManager.Instance.PlayButtonSound();

		InAppPurchases.Instance.purchasecoinpack5();
		
		
	}
	
	public void package6 (){
		
		SoundManager.Instance.PlayButtonSound();

		InAppPurchases.Instance.purchasecoinpack6();

	}
	
	/// <summary>
	/// Back returns by popping the current menu, not by pushing a named state.
	/// </summary>
	public void back(){
		
		SoundManager.Instance.PlayButtonSound();

		GameNavigationController.Instance.PopMenu();
	}
}
