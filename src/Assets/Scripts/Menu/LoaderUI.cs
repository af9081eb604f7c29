/*
 * Shows a loading panel and starts loading a scene asynchronously, and Update copies the load
 * progress into the bar's fill.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoaderUI : MonoBehaviour {

	public GameObject loader;
	public Image loadBar;
	public Text textLoad;

	AsyncOperation asyncLoad;

	public void Init(string sceneName)
	{

		loader.SetActive (true);

		if (LangController.Instance.isRu)
			textLoad.text = "Загрузка...";
		else
			textLoad.text = "Loading...";

		asyncLoad = SceneManager.LoadSceneAsync (sceneName);
	}

	void Update()
	{
	
		// This stays null until Init runs, so the bar is left alone before then.
		if (asyncLoad != null) {
		
			loadBar.fillAmount = asyncLoad.progress;

		}
	
	}

}
