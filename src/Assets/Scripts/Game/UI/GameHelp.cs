/*
 * Shows a turn hint in the language saved under "Lang" (English by default), then destroys itself
 * after five seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameHelp : MonoBehaviour {

	public Text textHelp;

	// Use this for initialization
	void Start () {

		if (PlayerPrefs.GetString ("Lang", "Eng") == "Ru") {
		
			textHelp.text = "Нажми для поворота";			
		} else {
			textHelp.text = "Press to turn";
		
		}

		Destroy (gameObject, 5f);

	}
	
}
