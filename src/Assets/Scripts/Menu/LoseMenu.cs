/*
 * End-of-run screen. Init only displays totals built from the saved Money and the run's earnings
 * in BridgeData. ReStart writes those earnings to PlayerPrefs, updates the best-run record and the
 * Google Play leaderboards, then reloads the current scene. LoadMenu switches to the menu without
 * writing any of these values.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.SceneManagement;

public class LoseMenu : MonoBehaviour {

	public Text textMoney;
	public Text textMoneyLevel;
	public Text textMoneyRecord;
	public Text textKill;

	public GameObject buttonFeed;
	public Text textButton;
	public Text textButtMenu;
	public Text textCollected;
	public Text textRecord;

	public void Init()
	{
	
		int moneyGame = PlayerPrefs.GetInt ("Money", 100);

		// Shows the balance as it will be after banking, so a saved 100 plus 30 earned displays
		// 130.
		textMoney.text = (moneyGame+BridgeData.Instance.lastMoneyLevel).ToString();
		textMoneyLevel.text = BridgeData.Instance.lastMoneyLevel.ToString();
		textMoneyRecord.text = BridgeData.Instance.record.ToString();

		// The rating button appears only after a run that earned at least 50 coins.
		if (BridgeData.Instance.lastMoneyLevel >= 50) {

			buttonFeed.SetActive (true);

		}

		if (PlayerPrefs.GetString ("Lang", "Eng") == "Ru") {

			textButton.text = "Хотите оценить игру и оставить отзыв?";
			textCollected.text = "Заработано";
			textRecord.text = "Рекорд";
			textButtMenu.text = "Меню";

			textKill.text = "Уничтожено " + BridgeData.Instance.countKill+" спиннеров";

		} else {
		
			textButton.text = "Want to rate the game?";
			textCollected.text = "Collected";
			textRecord.text = "Record";
			textButtMenu.text = "Menu";

			textKill.text = "Destroyed " + BridgeData.Instance.countKill+" spinners";

		}

	}

	public void LoadMenu()
	{

		SoundController.Instance.Play ("Button");
		SceneManager.LoadScene("MainMenu");
	
	}

	public void Feed()
	{
		SoundController.Instance.Play ("Button");
		Application.OpenURL("market://details?id=YOUR_APP_PACKAGE_ID");
	
	}

	public void ReStart()
	{

		int moneyGame = PlayerPrefs.GetInt ("Money", 100);
		int recordGame = PlayerPrefs.GetInt ("RecordMoney", 0);
		int moneyLevel = BridgeData.Instance.lastMoneyLevel;

		// The run's earnings are added both to the spendable balance and to the lifetime total
		// AllMoney.
		moneyGame += BridgeData.Instance.lastMoneyLevel;

		int moneyAll = PlayerPrefs.GetInt ("AllMoney", 0);

		moneyAll += moneyLevel;

		PlayerPrefs.SetInt ("AllMoney", moneyAll);
		PlayerPrefs.SetInt ("Money", moneyGame);

		// The comparison is strict, so a run that ties the record leaves it unchanged and reports
		// no record score.
		if (recordGame < moneyLevel) {
		
			PlayerPrefs.SetInt ("RecordMoney", moneyLevel);			
			BridgeData.Instance.record = moneyLevel;

			if (Social.localUser.authenticated) {

				Social.ReportScore (moneyLevel, "LEADERBOARD_RECORD_ID", (bool success) => {
					// handle success or failure
					if (success) {
					} else {
						Debug.Log("ReportScore Error");
					}
				});

			}

		
		} else {

			// Copies the stored record into BridgeData so it holds the current best.
			BridgeData.Instance.record = recordGame;

		}

		BridgeData.Instance.money = moneyGame;
		// Cleared after banking and before the scene reload.
		BridgeData.Instance.lastMoneyLevel = 0;

		// The lifetime total is reported on every restart, not only when a record is set.
		if (Social.localUser.authenticated) {

			Social.ReportScore (moneyAll, "LEADERBOARD_ALL_ID", (bool success) => {
				// handle success or failure
				if (success) {
				} else {
					Debug.Log("ReportScore Error");
				}
			});

		}

		SceneManager.LoadScene(SceneManager.GetActiveScene().name);

	}

}
