/*
 * Lets the player page through the cars in CarContainer, shows the selected car's icon, lock state
 * and parameters, and starts the game. Init sets the shared instance and reads the saved selection
 * from PlayerData, and paging writes each new index back there.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SelectCarMenu : MonoBehaviour {

	public Image carIcon;
	public Text textMoney;
	public GameObject[] carParams;
	public GameObject buttonNext;
	public GameObject buttonPrev;
	public GameObject carLocker;
	Color m_ColorWhite = Color.white;
	Color m_ColorGray = Color.gray;
	public int indexCar;

	public static SelectCarMenu Instance;

	public void Init()
	{

		Instance = this;

		UpdateCarData ();

	}

	public void UpdateCarData()
	{
		indexCar = PlayerData.Instance.GetSelectedIndex ();

		buttonNext.SetActive (true);
		buttonPrev.SetActive (true);

		// With fewer than two cars both arrows are hidden; otherwise only the arrow that would
		// step past an end is hidden.
		if (CarContainer.Instance.carsData.Length < 2) {

			buttonNext.SetActive (false);
			buttonPrev.SetActive (false);

		} else {

			if (indexCar == CarContainer.Instance.carsData.Length - 1) {

				buttonNext.SetActive (false);

			}

			if (indexCar == 0) {

				buttonPrev.SetActive (false);

			}

		}

		ShowCarByIndex ();
		UpdateMoney ();

	}

	public void UpdateMoney()
	{

		textMoney.text = PlayerData.Instance.money.ToString();

	}

	public void ChangeIndex(int i)
	{

		SoundController.Instance.Play ("Button");
		buttonNext.SetActive (true);
		buttonPrev.SetActive (true);

		indexCar += i;

		// Clamps to the list, e.g. with 3 cars, index 2 plus 1 stays 2; the change is saved even
		// when the car is locked.
		if (indexCar > CarContainer.Instance.carsData.Length - 1) {
		
			indexCar = CarContainer.Instance.carsData.Length - 1;
			
		}

		if (indexCar < 0) {
		
			indexCar = 0;
			
		}

		if (indexCar == CarContainer.Instance.carsData.Length - 1) {

			buttonNext.SetActive (false);

		}

		if (indexCar == 0) {

			buttonPrev.SetActive (false);

		}

		PlayerData.Instance.ChangeCar (indexCar);

		ShowCarByIndex();

	}

	public void ShowCarByIndex()
	{

		CarData info = CarContainer.Instance.carsData [indexCar];

		carIcon.sprite = info.iconSide;

		bool isBuy = PlayerData.Instance.IsBuyCar (info.nameCar);

		if (!isBuy) {

			carLocker.SetActive (true);

			// Which locker setup runs depends on whether the current money covers the car's cost.
			if (PlayerData.Instance.money >= info.cost) {

				carLocker.GetComponent<LockerCar> ().Init (info);

			} else {

				carLocker.GetComponent<LockerCar> ().InitButtonLock (info);

			}

			for (int i = 0; i < carParams.Length; i++) {

				carParams [i].GetComponent<CarParametrUI> ().InitLock ();

			}

		} else {
		
			carLocker.SetActive (false);

			for (int i = 0; i < carParams.Length; i++) {

				carParams [i].GetComponent<CarParametrUI> ().Init ();

			}

		}


	}

	public CarParametrUI GetParamUI(string paramName)
	{
	
		// Scans every CarParametrUI in the scene and returns the first whose param matches, or
		// null if none does.
		CarParametrUI[] mUI = FindObjectsOfType<CarParametrUI> ();

		for (int i = 0; i < mUI.Length; i++) {

			if (mUI [i].param == paramName) {
			
				return mUI [i];
			
			}

		}

		return null;
	
	}

	public void Game()
	{

		

		BridgeData.Instance.Prepare ();
		AdManager.Instance.HideBanner ();
		SoundController.Instance.Play ("Start");
		StartCoroutine (DelayStartGame ());
	
	}

	IEnumerator DelayStartGame()
	{
	
		// Waits 0.4 seconds after the start sound is played, then asks the first LoaderUI found in
		// the scene to load "Game".
		yield return new WaitForSeconds (0.4f);
		FindObjectOfType<LoaderUI> ().Init ("Game");

	}

}
