/*
 * Drives the in-game HUD for the player's car. GameUI.Instance is set in Awake, and Init must then
 * receive the player car, because the serializable helper classes read the car, its transform and
 * the camera through that instance. After Init, LateUpdate refreshes the health panel, the top
 * counters and the bonus message each frame, and feeds reload progress to the weapon buttons. The
 * car's shoot, reload, ready and pickup events are passed on to both weapon buttons, and
 * SwitchInput picks the left or right control layout.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class PlayerCenterInfo
{

	public RectTransform uiData;
	public Image healthBar;
	public Text textName;
	public Text textHealth;
	public Vector3 iconOffset;

	public GameObject bonusFreez;
	public GameObject bonusShoot;
	public GameObject bonusShield;

	public void Init()
	{
	
		textName.text = PlayerPrefs.GetString ("PlayerName", "Name");
	
	}

	public void UpdateC()
	{

		// Projects the player position plus iconOffset into screen space so the panel follows the
		// car.
		uiData.position = GameUI.Instance.mCamera.WorldToScreenPoint (GameUI.Instance.player.position + iconOffset);
		textHealth.text = GameUI.Instance.playerCar.GetHPStr();
		healthBar.fillAmount = GameUI.Instance.playerCar.GetHealthNorm ();

		bonusFreez.SetActive (GameUI.Instance.playerCar.b_Freez.active);
		bonusShoot.SetActive (GameUI.Instance.playerCar.b_ShootSpeed.active);
		bonusShield.SetActive (GameUI.Instance.playerCar.b_Shield.active);

	}
}

[System.Serializable]
public class ButtonWeapons
{

	public ButtonWeapon buttonLeft;
	public ButtonWeapon buttonRight;

	public void Init()
	{
	
		buttonLeft.Init (GameUI.Instance.playerCar);
		buttonRight.Init (GameUI.Instance.playerCar);
	
	}

	public void Hide()
	{
	
		buttonLeft.HideButton ();
		buttonRight.HideButton ();
	
	}

	public void ShowReload()
	{

		buttonLeft.ShowReload ();
		buttonRight.ShowReload ();
	
	}

	public void ReadyToShoot()
	{

		buttonLeft.Ready ();
		buttonRight.Ready ();
	
	}

	public void UpdateFill(float fill)
	{

		buttonLeft.FillUpdate (fill);
		buttonRight.FillUpdate (fill);
	
	}

	public void NewBall(PickableObj pick)
	{

		buttonLeft.ShowButton (pick);
		buttonRight.ShowButton (pick);
	
	}
}

[System.Serializable]
public class Inputs
{

	public GameObject Input;
	public GameObject switcher;

	public void Show()
	{

		Input.SetActive (true);
		switcher.SetActive (true);
	
	}

	public void Hide()
	{

		Input.SetActive (false);
		switcher.SetActive (false);

	}

}

[System.Serializable]
public class UpInfo
{

	public Text balls;
	public Text rpm;

	public void UpdateC()
	{

		balls.text = GameUI.Instance.playerCar.GetBallsCount ().ToString ();
		rpm.text = GameUI.Instance.playerCar.GetRPM ().ToString ("F0");

	}

}

[System.Serializable]
public class BonusInformer
{

	public Text textInfo;

	float timer;

	public string frozen = "You are frozen";
	public string shield = "Shield";
	public string speedFire = "Speed fire";

	public void OnNewBonus(string bonus)
	{
	
		// Shows the message for three seconds; a bonus name other than the three known ones keeps
		// the previous text visible.
		timer = 3f;
		textInfo.enabled = true;

		if (bonus == "Freez")
			textInfo.text = frozen;

		if (bonus == "Shield")
			textInfo.text = shield;

		if (bonus == "FireSpeed")
			textInfo.text = speedFire;


	}

	public void CallUpdate()
	{
	
		if (timer > 0) {
		
			timer -= Time.deltaTime;

			// Hiding happens once, on the frame the timer first drops below zero; later calls skip
			// it because the timer is no longer positive.
			if (timer < 0) {
			
				textInfo.enabled = false;
			
			}
		
		}
	
	}

}

public class GameUI : MonoBehaviour {

	public PlayerCenterInfo pci;
	public UpInfo upInfo;
	public ButtonWeapons buttons;
	public BonusInformer bonusInfo;
	public Inputs[] inputs;

	[HideInInspector]
	public Camera mCamera;
	[HideInInspector]
	public Transform player;
	public Car playerCar;

	public static GameUI Instance;

	void Awake()
	{

		Instance = this;
	
	}

	public void Init(Car plCar)
	{

		playerCar = plCar;
		player = plCar.transform;
		mCamera = Camera.main;
		buttons.Init ();
		pci.Init ();

		SwitchInput ();
	
	}

	public void SwitchInput(string s = "")
	{

		string side = s;

		// An empty or null argument restores the saved side, defaulting to "L", while any other
		// value is saved. Every value other than "L" shows inputs[1], so the array needs at least
		// two entries.
		if (string.IsNullOrEmpty (side)) {
			
			side = PlayerPrefs.GetString ("InputSyde", "L");
		
		} else {
		
			PlayerPrefs.SetString ("InputSyde", s);
		
		}

		if (side == "L") {
		
			inputs [0].Show ();
			inputs [1].Hide ();
		
		} else {
		
			inputs [1].Show ();
			inputs [0].Hide ();
		
		}

		playerCar.GetJoy ();
	
	}

	public void OnPlayerShoot()
	{

		buttons.Hide ();
	
	}

	public void OnPlayerReload()
	{

		buttons.ShowReload ();

	}

	public void OnPlayerReadyShoot()
	{

		buttons.ReadyToShoot ();
	
	}

	public void OnNewBall(PickableObj pick)
	{

		buttons.NewBall (pick);
	
	}

	void LateUpdate()
	{
		if(player)
		{
			pci.UpdateC ();
			upInfo.UpdateC ();
			bonusInfo.CallUpdate ();

			// The reload timer divided by 5 gives the fill, e.g. 2.5 becomes 0.5.
			if (playerCar.shootState == Car.ShootState.Reload) {
			
				buttons.UpdateFill (playerCar.m_ReloadTimer/5f);
			
			}

		}

	}

}
