/*
 * Declares the public int fields press and rel and the bool restart on BridgeData.
 */
using UnityEngine;

public partial class BridgeData : MonoBehaviour {

	public int press;
	public int rel;

	public bool restart;

}
