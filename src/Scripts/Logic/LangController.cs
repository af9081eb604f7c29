/*
 * Switches UI text between Russian and English. The saved language code (default "Eng") is read on
 * wake, and each change saves it, updates every listed text, and notifies the case and network
 * status panels.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class TranslateText{

	public string langRu;
	public string langEng;

	public Text text;

	public void SetLang(bool isRu){
		if(isRu){
			text.text = langRu;
		}else{
			text.text = langEng;
		}
	}

}

public class LangController : MonoBehaviour {

	public NetStat netStat;
	public CaseUI caseUI;
	public TranslateText[] translates;

	public bool isRu;

	public static LangController Instance;

	void Awake(){
		Instance = this;
		ChangeLang(PlayerPrefs.GetString("Lang","Eng"));

		if(netStat){
			netStat.UpdateState(isRu);
		}
	}

	public void ChangeLang(string lang){
		// Any code other than "Ru" selects English.
		if(lang == "Ru"){
			isRu = true;
		}else{
			isRu = false;
		}
		PlayerPrefs.SetString("Lang",lang);
		for(int i = 0; i < translates.Length; i++){
			translates[i].SetLang(isRu);
		}
		caseUI.OnChangeLang();
		netStat.UpdateState(isRu);
	}

}
