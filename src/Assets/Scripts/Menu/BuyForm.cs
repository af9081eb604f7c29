/*
 * Confirmation dialog for upgrading one car parameter. Init fills the cost line and the parameter
 * and level line in Russian or English, then keeps the BuyInfo. Yes passes that stored info to
 * PlayerData.ConfirmUpParam and hides the dialog, and No only hides it, so Init must run before
 * Yes.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuyForm : MonoBehaviour {

	public Text textInfo;
	public Text textCost;

	/// <summary>
	/// Hidden from the Inspector because Init sets it at runtime.
	/// </summary>
	[HideInInspector]
	public BuyInfo buyInfo;

	public void Init(BuyInfo info)
	{
		buyInfo = info;


		if (LangController.Instance.isRu) {

			textCost.text = "Стоимость улучшения: ";
			textCost.text += info.cost;
			textCost.text += " монет";

			// A paramsUp value that matches no case leaves textInfo with its previous text.
			switch (info.paramsUp) {
			case "attack":
				textInfo.text = "Урон, уровень: " + info.level;
				break;
			case "hp":
				textInfo.text = "Прочность, уровень: " + info.level;
				break;
			case "speed":
				textInfo.text = "Скорость, уровень: " + info.level;
				break;
			case "timeWeapon":
				textInfo.text = "Длительность стрельбы, уровень: " + info.level;
				break;
			case "rotationSpeed":
				textInfo.text = "Скорость вращения, уровень: " + info.level;
				break;

			}
		} else {

			textCost.text = "Upgrade cost: ";
			textCost.text += info.cost;
			textCost.text += " coins";

			// This is the same key-to-label mapping as the Russian branch, so a new parameter
			// needs a case in both switches.
			switch (info.paramsUp) {
			case "attack":
				textInfo.text = "Damage, level: " + info.level;
				break;
			case "hp":
				textInfo.text = "Toughness, level: " + info.level;
				break;
			case "speed":
				textInfo.text = "Speed, level: " + info.level;
				break;
			case "timeWeapon":
				textInfo.text = "Fire duration, level: " + info.level;
				break;
			case "rotationSpeed":
				textInfo.text = "Rotation speed, level: " + info.level;
				break;

			}

		}

	}

	public void Yes()
	{

		SoundController.Instance.Play ("Button");
		PlayerData.Instance.ConfirmUpParam (buyInfo);
		this.gameObject.SetActive (false);
	
	}

	public void No()
	{

		SoundController.Instance.Play ("Button");
		this.gameObject.SetActive (false);
	
	}

}
