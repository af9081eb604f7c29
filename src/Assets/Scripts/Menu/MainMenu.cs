/*
 * Fills the main menu's name, coin and car-icon fields from PlayerData and CarContainer, opens the
 * car selection view and notifies AdManager that the menu has loaded.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;

public class MainMenu : MonoBehaviour {

	public InputField textName;
	public Text textMoney;
	public Image iconCar;

	// Use this for initialization
	void Start () {

		Init ();
		MenuController.Instance.ShowSelectCarMenu();

		AdManager.Instance.OnMenuLoad ();

	}

	public void Init()
	{
	
		textName.text = PlayerData.Instance.playerName;
		textMoney.text = PlayerData.Instance.money.ToString();

		int carIndex = PlayerData.Instance.GetSelectedIndex ();
		CarData carInfo = CarContainer.Instance.carsData [carIndex];

		iconCar.sprite = carInfo.iconSide;
	
	}

	/// <summary>
	/// Refreshes only the coin label and leaves the name and icon as Init set them.
	/// </summary>
	public void UpdateMoney()
	{
	
		textMoney.text = PlayerData.Instance.money.ToString();
	
	}

}
