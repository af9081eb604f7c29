/*
 * Keeps the player's money, name, selected car and owned-car upgrade levels, loading them from
 * PlayerPrefs on wake and writing them back as they change. Awake adds the money earned in the
 * last level, held in BridgeData, to the balance, the running total and the record, and reports
 * scores to the social leaderboards when the user is signed in. Upgrades and car purchases take
 * two steps: a check of funds opens a confirm dialog through MenuController, and ConfirmUpParam or
 * ConfirmBuyCar then charge the money and save. Owned cars persist as a list of '|'-separated
 * records, each ended by '#'.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// One owned car and its five upgrade levels, stored as the name followed by the attack, hp, speed,
/// time and rotation levels joined with '|', e.g. "Spinner1|0|0|0|0|0".
/// </summary>
[System.Serializable]
public class S_Car{
	public string nameCar;
	public int attackLevel;
	public int hpLevel;
	public int speedLevel;
	public int timeLevel;
	public int rotationLevel;
	
	public	string	Ser(){
		string s = nameCar + "|" + attackLevel + "|" + hpLevel + "|" + speedLevel+"|" + timeLevel + "|" + rotationLevel;
		return s;
	}
	
	/// <summary>
	/// Expects exactly the Ser field order; a record with fewer than six parts or with non-numeric
	/// levels throws.
	/// </summary>
	public	void	DeSer(string s){
		Debug.Log(s);
		string[] ss = s.Split('|');
		nameCar = ss[0] ;
		attackLevel = Convert.ToInt32(ss[1]);
		hpLevel = Convert.ToInt32(ss[2]);
		speedLevel = Convert.ToInt32(ss[3]);
		timeLevel = Convert.ToInt32(ss[4]);
		rotationLevel = Convert.ToInt32(ss[5]);
	}
	
	public	void	Copy(S_Car car){
		nameCar = string.Copy(car.nameCar);
		attackLevel = car.attackLevel;
		hpLevel = car.hpLevel;
		speedLevel = car.speedLevel;
		timeLevel = car.timeLevel;
		rotationLevel = car.rotationLevel;
	}
}

[System.Serializable]
public class BuyInfo{
	public string paramsUp;
	public int level;
	public int cost;
	public BuyInfo(string p,int l,int c){
		paramsUp = p;
		level = l;
		cost = c;
	}
}

public class PlayerData : MonoBehaviour {

	public static PlayerData Instance;

	public int money = 2000;

	public string playerName = "Player";

	public string selectCar = "Spinner1";
	
	public	List<S_Car>	listCars = new List<S_Car>();

	private string verCode = "0.0.1001";

	void Awake(){
		Instance = this;

		// A stored version string that differs from verCode wipes all saved prefs, so every value
		// read below falls back to its default.
		if(verCode != PlayerPrefs.GetString("VerCode","0.0")){
			PlayerPrefs.DeleteAll();
			PlayerPrefs.SetString("VerCode",verCode);
		}

		playerName = PlayerPrefs.GetString("PlayerName",string.Empty);
		selectCar = PlayerPrefs.GetString("SelectCar","Spinner1");
		money = PlayerPrefs.GetInt("Money",200);

		// lastML is the money earned in the last level; it is added once here and reset to 0 at
		// the end of Awake, so it is not counted again on the next wake. E.g. saved money 200 and
		// lastML 50 give 250.
		int record = PlayerPrefs.GetInt("RecordMoney",0);
		int lastML = BridgeData.Instance.lastMoneyLevel;
		money += lastML;
		int allMoney = PlayerPrefs.GetInt("AllMoney",0);
		allMoney += lastML;


		PlayerPrefs.SetInt("AllMoney",allMoney);

		SaveMoney();

		// The record only rises: with a record of 300, a lastML of 450 is stored and reported,
		// while a lastML of 100 keeps 300.
		if(record < lastML){
			PlayerPrefs.SetInt("RecordMoney",lastML);
			BridgeData.Instance.record = lastML;
			if(Social.localUser.authenticated){
				Social.ReportScore(lastML, "LEADERBOARD_RECORD_ID", (bool success) => {
					if(success){

					}else{
						Debug.Log("ReportScore Error");
					}
				});
			}
		}else{
			BridgeData.Instance.record = record;
		}

		BridgeData.Instance.money = money;
		BridgeData.Instance.lastMoneyLevel = 0;

		ReadCars();

		if(Social.localUser.authenticated){
			Social.ReportScore(allMoney, "LEADERBOARD_ALL_ID", (bool success) => {
				if(success){
					
				}else{
					Debug.Log("ReportScore Error");
				}
			});
		}
		
	}

	public void ChangeName(){
		playerName = FindObjectOfType<MainMenu>().textName.text;
		if(string.IsNullOrEmpty(playerName)){
			playerName = "Player";
		}
		PlayerPrefs.SetString("PlayerName",playerName);
	}


	public	void	SaveMoney(){
		PlayerPrefs.SetInt("Money",money);
	}
	
	public	void	UpdateMoney(int val){
		money += val;
		
		MainMenu mm = FindObjectOfType<MainMenu>();
		if(mm){
			mm.UpdateMoney();
		}
		
		if(SelectCarMenu.Instance){
			SelectCarMenu.Instance.UpdateMoney();
		}
		SaveMoney();
	}
	
	/// <summary>
	/// index points into CarContainer's car list; if that car is not owned, the stored selection
	/// becomes "Spinner1" while the field takes the first owned car.
	/// </summary>
	public	void	ChangeCar(int index){
		for(int i = 0; i < listCars.Count; i++){
			if(listCars[i].nameCar == CarContainer.Instance.carsData[index].nameCar){
				selectCar = listCars[i].nameCar;
				PlayerPrefs.SetString("SelectCar",selectCar);
				return;
			}
		}

		PlayerPrefs.SetString("SelectCar","Spinner1");
		selectCar = listCars[0].nameCar;
	}

	public int[] costParams = new int[0];
	
	/// <summary>
	/// Cost is the car's base costUpgrade times costParams at the next level: base 100 at level 2
	/// uses costParams[3], and if that is 4 the cost is 400. Levels stop at 5, so costParams needs
	/// at least six entries. Nothing is charged here.
	/// </summary>
	public	void	ChangeCarParametr(string param){
		S_Car	car = GetSCar();
		int defCost = CarContainer.Instance.GetData(car.nameCar).costUpgrade;
		int cost = 0;
		
		if(param == "attack"){
			if(car.attackLevel < 5){
				cost = defCost * costParams[car.attackLevel + 1];
				if(money >= cost){
					BuyInfo bi = new BuyInfo(param,car.attackLevel + 1,cost);
					MenuController.Instance.OpenBuy(bi);
				}else{
					MenuController.Instance.OpenMoneyAd(cost);
				}
			}
		}else if(param == "hp"){
			if(car.hpLevel < 5){
				cost = defCost * costParams[car.hpLevel + 1];
				if(money >= cost){
					BuyInfo bi = new BuyInfo(param,car.hpLevel + 1,cost);
					MenuController.Instance.OpenBuy(bi);
				}else{
					MenuController.Instance.OpenMoneyAd(cost);
				}
			}
		}else if(param == "speed"){
			if(car.speedLevel < 5){
				cost = defCost * costParams[car.speedLevel + 1];
				if(money >= cost){
					BuyInfo bi = new BuyInfo(param,car.speedLevel + 1,cost);
					MenuController.Instance.OpenBuy(bi);
				}else{
					MenuController.Instance.OpenMoneyAd(cost);
				}
			}
		}else if(param == "timeWeapon"){
			if(car.timeLevel < 5){
				cost = defCost * costParams[car.timeLevel + 1];
				if(money >= cost){
					BuyInfo bi = new BuyInfo(param,car.timeLevel + 1,cost);
					MenuController.Instance.OpenBuy(bi);
				}else{
					MenuController.Instance.OpenMoneyAd(cost);
				}
			}
		}else if(param == "rotationSpeed"){
			if(car.rotationLevel < 5){
				cost = defCost * costParams[car.rotationLevel + 1];
				if(money >= cost){
					BuyInfo bi = new BuyInfo(param,car.rotationLevel + 1,cost);
					MenuController.Instance.OpenBuy(bi);
				}else{
					MenuController.Instance.OpenMoneyAd(cost);
				}
			}
		}
	}

	/// <summary>
	/// Charges the price fixed when the dialog opened and raises the selected car's matching level
	/// by one; SelectCarMenu must exist, because its money display and parameter UI are refreshed.
	/// </summary>
	public	void	ConfirmUpParam(BuyInfo info){
		S_Car	car = GetSCar();
		CarParametrUI parUI = SelectCarMenu.Instance.GetParamUI(info.paramsUp);
		
		money -= info.cost;
		SelectCarMenu.Instance.UpdateMoney();
		SaveMoney();
		if(info.paramsUp == "attack"){
			car.attackLevel++;
			parUI.Init();
			info = null;
			SaveCars();
		}else if(info.paramsUp == "hp"){
			car.hpLevel ++;
			parUI.Init();
			info = null;
			SaveCars();
		}else if(info.paramsUp == "speed"){
			car.speedLevel ++;
			parUI.Init();
			info = null;
			SaveCars();
		}else if(info.paramsUp == "timeWeapon"){
			car.timeLevel ++;
			parUI.Init();
			SaveCars();
			info = null;
		}else if(info.paramsUp == "rotationSpeed"){
			car.rotationLevel ++;
			parUI.Init();
			SaveCars();
			info = null;
		}
	}
	
	/// <summary>
	/// An unknown selection logs an error and falls back to index 0.
	/// </summary>
	public	int	GetSelectedIndex(){
		for(int i = 0; i < CarContainer.Instance.carsData.Length;i++){
			if(CarContainer.Instance.carsData[i].nameCar == selectCar){
				return i;
			}
		}
		Debug.LogError("Car not find["+selectCar+"]");
		return 0;
	}
	
	/// <summary>
	/// Falls back to the first owned car, so listCars must not be empty.
	/// </summary>
	public	S_Car	GetSCar(){
		for(int i = 0; i < listCars.Count; i++){
			if(listCars[i].nameCar == selectCar){
				return listCars[i];
			}
		}
		Debug.LogError("Car not find["+selectCar+"]");
		return listCars[0];
	}
	
	public	bool	IsBuyCar(string nameCar){
		for(int i = 0; i < listCars.Count; i++){
			if(listCars[i].nameCar == nameCar){
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// The new car starts with every level at 0 and becomes the selection; SaveCars persists the
	/// list after the menu shows it.
	/// </summary>
	public	void	ConfirmBuyCar(CarData buyCarInfo){
		money -= buyCarInfo.cost;
		SelectCarMenu.Instance.UpdateMoney();
		SaveMoney();
		
		AddCar(CarContainer.Instance.GetData(buyCarInfo.nameCar));
		
		selectCar = buyCarInfo.nameCar;
		PlayerPrefs.SetString("SelectCar",selectCar);
		
		SelectCarMenu.Instance.ShowCarByIndex();
		SaveCars();
		buyCarInfo = null;
	}
	
	public	void	AddCar(CarData car){
		S_Car	nCar = new S_Car();
		nCar.nameCar = car.nameCar;
		nCar.attackLevel = 0;
		nCar.hpLevel = 0;
		nCar.speedLevel = 0;
		nCar.timeLevel = 0;
		nCar.rotationLevel = 0;
		listCars.Add(nCar);
	}
	
	/// <summary>
	/// Splitting on '#' leaves an empty piece after the final separator, which the loop skips by
	/// stopping at Length - 1. Cars are appended to listCars without clearing it first.
	/// </summary>
	public	void	ReadCars(){
		string	def = "Spinner1|0|0|0|0|0#";
		string s = PlayerPrefs.GetString("Cars",def);
		string[] ss = s.Split('#');
		for(int i = 0; i < ss.Length - 1; i++){
			S_Car carItem = new S_Car();
			carItem.DeSer(ss[i]);
			
			listCars.Add(carItem);
		}
	}
	
	/// <summary>
	/// Writes every record followed by '#', the format ReadCars expects; this also runs on destroy.
	/// </summary>
	public	void	SaveCars(){
		string s = string.Empty;
		for(int i = 0; i < listCars.Count;i++){
			s += listCars[i].Ser() + "#";
		}
		PlayerPrefs.SetString("Cars",s);
	}

	void	OnDestroy(){
		SaveCars();
	}

}
