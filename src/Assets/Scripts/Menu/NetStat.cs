/*
 * Shows a network icon and a Russian or English multiplayer yes/no label, based on whether Google
 * Play Games reports the user as signed in.
 */
using UnityEngine;
using UnityEngine.UI;

public class NetStat : MonoBehaviour {

	public Image netIcon;
	public Sprite[] icons;
	public Text text;

	public void UpdateState(bool isRu)
	{

		bool isNet = false;

		// icons[1] is the default and is replaced by icons[0] when the user is signed in.
		netIcon.sprite = icons [1];

		if (GooglePlayGames.PlayGamesPlatform.Instance.IsAuthenticated()) {

			isNet = true;
			netIcon.sprite = icons [0];

		}


		if (isRu) {
		
			if (isNet) {
			
				text.text = "Мультиплеер: да";
			
			} else {
			
				text.text = "Мультиплеер: нет";
			
			}
		
		} else {
		
			if (isNet) {

				text.text = "Multiplayer: yes";

			} else {

				text.text = "Multiplayer: no";

			}

		}

	}

}
