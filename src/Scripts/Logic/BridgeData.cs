using UnityEngine;

public class BridgeData : MonoBehaviour {

	public static BridgeData Instance;

	public int press;
	public int rel;

	public bool restart;

	public int lastMoneyLevel;

	public int money;
	public int record;

	void Awake () {
		DontDestroyOnLoad (transform.gameObject);
		Instance = this;
	}

}
