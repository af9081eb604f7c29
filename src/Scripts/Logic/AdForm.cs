/*
 * Shows a localized not-enough-money prompt offering coins for a rewarded video, with a 300-second
 * cooldown stored in PlayerPrefs under TimeLockAd as an invariant-culture date string. Init
 * computes the remaining cooldown and sets the button, and Update counts down the label until the
 * cooldown ends.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class AdForm : MonoBehaviour {

	public Text textInfo;
	public Button buttonOk;
	public Text textTime;

	private DateTime m_TargetT;
	
	private DateTime m_TimeNow;

	private TimeSpan time = new TimeSpan();

	public void Init (int cost) {
		// needMoney is the shortfall, so cost 250 with 100 money gives 150; adMoney defaults to
		// 100 when MoneyAds is unset.
		int needMoney = cost - PlayerData.Instance.money;
		int adMoney = PlayerPrefs.GetInt("MoneyAds",100);

		string strRu = "Недостаточно денег.\nНужно : "+needMoney+" монет.\nПолучить " + adMoney + " монет за просмотр видео?";
		string strEng = "Not enough money.\nYou need : "+needMoney+" coins.\nWatch video and get "+adMoney+" coins?";

		textInfo.text = LangController.Instance.isRu?strRu:strEng;

		string  lastT = PlayerPrefs.GetString("TimeLockAd",string.Empty);

		// On first use the current time is stored, so the cooldown has already ended and the
		// button is enabled.
		if(string.IsNullOrEmpty(lastT)){
			m_TargetT = System.DateTime.Now;
			PlayerPrefs.SetString("TimeLockAd",m_TargetT.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}else{
			m_TargetT = DateTime.Parse(lastT, System.Globalization.CultureInfo.InvariantCulture);
		}

		m_TimeNow = System.DateTime.Now;

		time = m_TargetT - m_TimeNow;

		if(time.TotalSeconds <= 0){
			ChangeButton(true);
		}else{
			ChangeButton(false);
		}

	}
	
	// Update is called once per frame
	void Update () {

		// Once time reaches zero it is not recomputed, so the button stays enabled until Init
		// recomputes it.
		if(time.TotalSeconds <= 0){
			ChangeButton(true);
			return;
		}

		m_TimeNow = System.DateTime.Now;
		
		time = m_TargetT - m_TimeNow;

		textTime.text = time.TotalSeconds.ToString("F0") + " s";
	}

	private void ChangeButton(bool ready){
		buttonOk.interactable = ready;
		textTime.enabled = !ready;
	}

	public void Yes(){
		SoundController.Instance.Play("Button");

		gameObject.SetActive(false);
		m_TargetT = System.DateTime.Now.AddSeconds(300);
		PlayerPrefs.SetString("TimeLockAd",m_TargetT.ToString(System.Globalization.CultureInfo.InvariantCulture));
		ChangeButton(false);

		AdManager.Instance.ShowRewardedVideo();

	}

	public void No(){
		SoundController.Instance.Play("Button");
		gameObject.SetActive(false);
	}

}
