/*
 * Describes a pickable item by type, and DestroyPO tells PickableSpawner which kind was removed
 * before destroying the object.
 */
using UnityEngine;

public class PickableObj : MonoBehaviour 
{
	public PickObjType type;
	public BallType ballType;
	public GameBonusType gameBonusType;
	public string nameObj;
	public bool noRegen;
	public Sprite buttonIcon;

	public void DestroyPO ()
	{
		// The ball, weapon and health box callbacks get the GameObject, but the bonus callback
		// takes none; a type outside these four is left in place.
		if (type == PickObjType.BallEat) {
			PickableSpawner.Instance.OnDestroyBall (gameObject);
			Destroy (gameObject);
		}
		if (type == PickObjType.Bonus) {
			PickableSpawner.Instance.OnDestroyBonus ();
			Destroy (gameObject);
		}
		if (type == PickObjType.BallWeapon) {
			PickableSpawner.Instance.OnDestroyWeapon (gameObject);
			Destroy (gameObject);
		} 
		if (type == PickObjType.HealthBox) {
			PickableSpawner.Instance.OnDestroyHealthBox (gameObject);
			Destroy (gameObject);
		}
	}
}
