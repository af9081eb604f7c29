/*
 * Confirmation dialog for buying a car: Init fills in the cost and a localized label, Yes charges
 * the player through PlayerData and hides the form, and No only hides it.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class BuyCarInfo{
	public string carName;
	public int cost;
	public string textSpecial;
	public BuyCarInfo(string p,string tS ,int c){
		carName = p;
		cost = c;
		textSpecial = tS;
	}
}

public class BuyCarForm : MonoBehaviour {

	public Text textInfo;
	public Text textCost;

	public CarData buyCarInfo;

	/// <summary>
	/// Reads the language flag at call time, so LangController.Instance must already be set.
	/// </summary>
	public void Init(CarData bci){
		buyCarInfo = bci;
		textCost.text = bci.cost.ToString();
		textInfo.text = LangController.Instance.isRu?"Стоимость покупки :" : "Purchase cost :";
	}

	public void Yes(){
		SoundController.Instance.Play("Button");
		PlayerData.Instance.ConfirmBuyCar(buyCarInfo);
		gameObject.SetActive(false);
	}

	public void No(){
		SoundController.Instance.Play("Button");
		gameObject.SetActive(false);
	}

}
