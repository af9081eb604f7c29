/*
 * Switchboard for the menu panels. The Show methods change which panels are active, and the Open
 * methods activate a dialog and pass it data through its component's Init. The leaderboard buttons
 * open the Google Play leaderboard UI only when the user is signed in.
 */
using UnityEngine;
using GooglePlayGames;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;

public class MenuController : MonoBehaviour {

	public GameObject mainMenu;
	public GameObject selectCarMenu;
	public GameObject settingsMenu;
	public GameObject menuBuy;
	public GameObject menuGetMoneyAd;
	public GameObject buyCarForm;
	public static MenuController Instance;

	void Awake()
	{

		// Set in Awake so Start methods in other scripts, such as MainMenu's, can use it; a second
		// instance would overwrite it.
		Instance = this;

	}

	public void ShowMainMenu()
	{

		ShowSelectCarMenu ();

		SoundController.Instance.Play ("Button");
	
	}

	public void ShowSelectCarMenu()
	{
	
		selectCarMenu.SetActive (true);
		mainMenu.SetActive (false);
		selectCarMenu.GetComponent<SelectCarMenu> ().Init ();
	
	}

	public void ShowSettings()
	{
		
		selectCarMenu.SetActive (false);
		mainMenu.SetActive (false);
		settingsMenu.SetActive (true);
		SoundController.Instance.Play ("Button");

	}

	public void OpenBuy(BuyInfo info)
	{

		menuBuy.SetActive (true);
		menuBuy.GetComponent<BuyForm> ().Init (info);

	}

	public void OpenMoneyAd(int cost)
	{

		menuGetMoneyAd.SetActive (true);
		menuGetMoneyAd.GetComponent<AdForm> ().Init (cost);

	}

	public void OpenBuyCar(CarData buyCarInfo)
	{
	
		buyCarForm.SetActive (true);
		buyCarForm.GetComponent<BuyCarForm> ().Init (buyCarInfo);
	
	}

	public void ShowMLeaderAll()
	{
	
		SoundController.Instance.Play ("Button");

		if (Social.localUser.authenticated) {
			GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI ("LEADERBOARD_ALL_ID");
		}
	
	}

	public void ShowMLeaderRecord()
	{
	
		SoundController.Instance.Play ("Button");
		if (Social.localUser.authenticated) {
			GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI ("LEADERBOARD_RECORD_ID");
		}

	}
}
