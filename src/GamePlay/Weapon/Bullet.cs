/*
 * A shot: Init places it at a shoot point, copies the car's damage and ball type, and sends it
 * away from the car's centre at speed. It is destroyed after lifeTime; its Rigidbody2D must
 * already exist.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
	public bool isInit;
	public Car carShoot;
	public float damage;
	public BallType ballType;
	public float speed = 25;
	public float lifeTime = 1.5f;

	public void Init (Car car, Transform point)
	{
		carShoot = car;
		damage = car.m_Damage;
		ballType = car.m_BallType;
		transform.position = point.position;
		Vector3 dir = (point.position - car.transform.position).normalized;
		GetComponent<Rigidbody2D> ().velocity = dir * speed;
		isInit = true;
		Destroy (gameObject, lifeTime);
	}
}
