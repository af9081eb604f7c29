/*
 * Runs a timed reward case in the menu as a four-state cycle. Start loads the stored open time
 * from PlayerPrefs, or stores the current time so a first run can open at once. While waiting,
 * Update recomputes the remaining time every 0.3 seconds and switches to PreOpen at zero. OpenCase
 * starts the frame animation, and its end shows the coins and moves to Open. GetMoney pays the
 * reward, saves a new target 21600 seconds (six hours) ahead and returns to Wait.
 */
using UnityEngine;
using UnityEngine.UI;

public class CaseUI : MonoBehaviour {

	public Text textTimer;
	public Image caseImage;
	public Sprite[] caseSprites;
	public Image coinsImage;
	public State state;

	string sec = string.Empty;
	string min = string.Empty;
	string hour = string.Empty;

	System.DateTime m_TargetT;
	System.DateTime m_TimeNow;

	public SpriteAnimation animation;

	float timeUpdate;
	int addSec = 21600;
	float timerAnim;
	int countFrame;

	float indexFrame;

	int randCoins = 50;

	public enum State
	{

		Wait, PreOpen, OpenAnim, Open

	};

	System.TimeSpan time = new System.TimeSpan();

	// Use this for initialization
	void Start () {

		string lastTimeStr = PlayerPrefs.GetString ("TimeTarget", string.Empty);

		if (string.IsNullOrEmpty (lastTimeStr)) {
			m_TargetT = System.DateTime.Now ;
			// The time is stored with the invariant culture so that the Parse in the other branch
			// reads it back the same way whatever the device locale.
			PlayerPrefs.SetString ("TimeTarget", m_TargetT.ToString(System.Globalization.CultureInfo.InvariantCulture));
		} else {
			m_TargetT = System.DateTime.Parse (lastTimeStr, System.Globalization.CultureInfo.InvariantCulture);
		}

		m_TimeNow = System.DateTime.Now;

		randCoins = 100;

		time = m_TargetT - m_TimeNow;

		CheckOpen (time);

		countFrame = animation.frames.Length - 1;

	}

	public void CheckOpen(System.TimeSpan time)
	{

		int sec = time.Seconds;
		int min = time.Minutes;
		int hour = time.Hours;

		// A past target gives a negative span whose parts are all negative or zero, so an overdue
		// case also counts as ready.
		if (hour <= 0 && min <= 0 && sec <= 0) {
		
			state = State.PreOpen;

			sec = 0;
			min = 0;
			hour = 0;

			if (LangController.Instance.isRu)
				textTimer.text = "Открыть!";
			else
				textTimer.text = "Open!";

			return;

		}

		// Pads single digits, so 5 hours shows as "05".
		this.hour = hour > 9 ? hour.ToString() : "0"+hour.ToString();
		this.min = min > 9 ? min.ToString() : "0"+min.ToString();
		this.sec = sec > 9 ? sec.ToString() : "0"+sec.ToString();

		textTimer.text = this.hour + ":" + this.min + ":" + this.sec;
	
	}

	/// <summary>
	/// Relabels the text only in PreOpen and Open; in Wait the countdown rewrites it on its next
	/// refresh.
	/// </summary>
	public void OnChangeLang()
	{

		if (state == State.PreOpen)
		{
			if (LangController.Instance.isRu)
				textTimer.text = "Открыть!";
			else
				textTimer.text = "Open!";
		}

		if (state == State.Open)
		{
			if(LangController.Instance.isRu)
				textTimer.text = "Получи "+randCoins+" монет";
			else
				textTimer.text = "Get "+randCoins+" coins";
		}

	}

	public void OpenCase()
	{

		if (state == State.PreOpen) {
		
			SoundController.Instance.Play ("Safe");
			state = State.OpenAnim;
		
		}
	
	}

	public void GetMoney()
	{
	
		if (state == State.Open) {
		
			caseImage.enabled = true;
			caseImage.sprite = caseSprites [0];
			coinsImage.enabled = false;

			PlayerData.Instance.UpdateMoney (randCoins);
			m_TargetT = System.DateTime.Now.AddSeconds (addSec);

			PlayerPrefs.SetString ("TimeTarget", m_TargetT.ToString(System.Globalization.CultureInfo.InvariantCulture));
			state = State.Wait;
		
		}
	
	}

	// Update is called once per frame
	void Update () {
		
		if (state == State.OpenAnim)
		{

			// Advances ten frames per second, so with 11 frames countFrame is 10 and the animation
			// lasts one second; the clamp keeps the index inside the array.
			indexFrame += Time.deltaTime * 10f;
			caseImage.sprite = animation.frames [(int)Mathf.Clamp (indexFrame, 0, countFrame)];

			if (indexFrame >= countFrame) {

				indexFrame = 0;
				caseImage.sprite = caseSprites [1];
				coinsImage.enabled = true;

				if(LangController.Instance.isRu)
					textTimer.text = "Получи "+randCoins+" монет";
				else
					textTimer.text = "Get "+randCoins+" coins";

				state = State.Open;

			}

		}

		if (state != State.Wait)
			return;

		timeUpdate += Time.deltaTime;

		if (timeUpdate > .3f) {
		
			timeUpdate = 0f;

			m_TimeNow = System.DateTime.Now;

			time = m_TargetT - m_TimeNow;

			int sec = time.Seconds;
			int min = time.Minutes;
			int hour = time.Hours;

			this.hour = hour > 9 ? hour.ToString() : "0"+hour.ToString();
			this.min = min > 9 ? min.ToString() : "0"+min.ToString();
			this.sec = sec > 9 ? sec.ToString() : "0"+sec.ToString();

			textTimer.text = this.hour + ":" + this.min + ":" + this.sec;

			if (hour <= 0 && min <= 0 && sec <= 0) {
			
				state = State.PreOpen;

				if (LangController.Instance.isRu)
					textTimer.text = "Открыть!";
				else
					textTimer.text = "Open!";
			
			}
		
		}

	}

	public void OnDestroy()
	{

	}

}
