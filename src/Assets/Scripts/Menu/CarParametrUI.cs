/*
 * Shows the upgrade level of one car parameter as a row of icons and sends plus-button presses to
 * PlayerData. The param string picks which level field of the selected car's S_Car Init reads,
 * while InitLock turns every icon off and shows the plus button.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarParametrUI : MonoBehaviour {

	public string param;
	public Sprite disable, enable;
	public Image[] iconsLevel;
	public GameObject buttonPlus;

	public void Init()
	{
	
		S_Car carInfo = PlayerData.Instance.GetSCar();

		switch (param) {

		case "attack":

			SetColorLevel (carInfo.attackLevel);

			break;
		case "hp":

			SetColorLevel (carInfo.hpLevel);

			break;
		case "speed":

			SetColorLevel (carInfo.speedLevel);

			break;
		case "timeWeapon":

			SetColorLevel (carInfo.timeLevel);

			break;
		case "rotationSpeed":

			SetColorLevel (carInfo.rotationLevel);

			break;
		
		}
	
	}

	public void InitLock()
	{
		buttonPlus.SetActive (true);
		ResetColor ();
	}

	void SetColorLevel(int level)
	{

		ResetColor ();
		buttonPlus.SetActive (true);

		for (int i = 0; i < iconsLevel.Length; i++) {
		
			// Icons 0 to level-1 are lit, so level 3 lights the first three, level 0 lights none,
			// and a level above the icon count lights them all.
			if (i <= level - 1) {
			
				iconsLevel [i].sprite = enable;
			
			}
		
		}

		// Level 5 and above hide the plus button.
		if (level >= 5) {
		
			buttonPlus.SetActive (false);
		
		}

	}

	void ResetColor()
	{

		for (int i = 0; i < iconsLevel.Length; i++) {

			iconsLevel [i].sprite = disable;

		}

	}

	public void PlusParametr()
	{
	
		SoundController.Instance.Play ("Button");
		PlayerData.Instance.ChangeCarParametr (param);
	
	}

}
