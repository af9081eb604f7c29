/*
 * Locked car slot that shows the car's localized special text; its buy button opens the purchase
 * dialog if the player can afford the cost, or a money ad prompt otherwise.
 */
using UnityEngine;
using UnityEngine.UI;

public class LockerCar : MonoBehaviour {
	
	public	Button buttonBuy;
	public	Text textSpecial;
	
	public	CarData buyCarInfo;
	
	public	void	Init(CarData carData){
		buttonBuy.interactable = true;
		
		buyCarInfo = carData;
		
		textSpecial.text = LangController.Instance.isRu?carData.specialText.langRu:carData.specialText.langEng;
	}
	
	/// <summary>
	/// Unlike Init, leaves the button's interactable state as it is.
	/// </summary>
	public	void	InitButtonLock(CarData carData){
		buyCarInfo = carData;
		textSpecial.text = LangController.Instance.isRu?carData.specialText.langRu:carData.specialText.langEng;
	}
	
	public	void	Buy(){
		SoundController.Instance.Play("Button");
		
		if(PlayerData.Instance.money >= buyCarInfo.cost){
			MenuController.Instance.OpenBuyCar(buyCarInfo);
		}else{
			MenuController.Instance.OpenMoneyAd(buyCarInfo.cost);
		}
	}
}
