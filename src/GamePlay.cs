/*
 * Holds scene references for gameplay UI, effects and car physics behind a static Instance, and
 * opens the lose menu.
 */
using UnityEngine;

public class GamePlay : MonoBehaviour 
{
	public RectTransform gameCanvas;
	public GameObject aiUIPref;
	public GameObject loseMenu;
	public GameObject coinsCar;

	public GameObject fxSmall;
	public GameObject fxBig;
	public GameObject fxHit;
	public PhysicsMaterial2D carPhysMat;

	public static GamePlay Instance;

	void Awake()
	{
		Instance = this;
	}

	public void OpenLose ()
	{
		// Shows an interstitial ad first, then activates the lose menu and calls Init on its
		// LoseMenu.
		AdManager.Instance.ShowInterstitial();
		loseMenu.SetActive (true);
		loseMenu.GetComponent<LoseMenu> ().Init ();
	}
}
