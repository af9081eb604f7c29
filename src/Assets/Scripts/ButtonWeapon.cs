/*
 * Drives the player's weapon button UI. ShowButton takes its icon and ball-type label from a
 * pickup, FillUpdate sets the reload bar's fill, and Ready hides the bar and re-enables the
 * button. Init must supply the car before SpawnWeapon forwards a press to its ShootStart.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonWeapon : MonoBehaviour {

	public Button button;

	public Image imageButton;

	public Image buttonBar;

	public Text textHelp;

	public Text textTypeBall;

	private Car m_CarPlayer;

	private bool showHelp;

	public void Init(Car car){
		m_CarPlayer = car;
	}

	public void ShowButton(PickableObj pick){
		imageButton.enabled = true;

		imageButton.sprite = pick.buttonIcon;
		buttonBar.sprite = pick.buttonIcon;
		// The label is cleared first, so a ball type other than these three shows no text.
		textTypeBall.text = string.Empty;
		if(pick.ballType == BallType.Fire){
			textTypeBall.text = "Fire balls";
		}
		if(pick.ballType == BallType.Ice){
			textTypeBall.text = "Freezing balls";
		}
		if(pick.ballType == BallType.Jump){
			textTypeBall.text = "Jumping balls";
		}

		if(!showHelp){
			showHelp = true;
		}

	}

	public void FillUpdate(float fill){
		buttonBar.fillAmount = fill;
	}

	public void SpawnWeapon(){
		m_CarPlayer.ShootStart();
	}

	public void HideButton(){
		button.interactable = false;
	}

	public void ShowReload(){
		buttonBar.enabled = true;
		imageButton.enabled = true;
	}

	public void Ready(){
		buttonBar.enabled = false;
		button.interactable = true;
	}
}
