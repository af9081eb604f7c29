/*
 * Asks PickableSpawner to spawn count balls at this position, then destroys itself.
 */
using UnityEngine;

public class Coins : MonoBehaviour 
{
	public GameObject coinPref;

	public void SetCoins (int count)
	{
		PickableSpawner.Instance.GenerateBall (count, transform.position);
		Destroy (gameObject);

	}
}
