/*
 * A Bullet entering this trigger is destroyed along with this object's PickableObj.
 */
using UnityEngine;

public class Mine : MonoBehaviour 
{
	void OnTriggerEnter2D(Collider2D other)
	{

		var bullet = other.GetComponent<Bullet> ();
		if (bullet) {
			Destroy(other.gameObject);
			GetComponent<PickableObj>().DestroyPO();
		}
	}
}
