/*
 * Draws a small red sphere in the editor at this object's position.
 */
using UnityEngine;

public class ShootPointGizm : MonoBehaviour {
	public void OnDrawGizmos(){
		Gizmos.color = Color.red;
		Gizmos.DrawSphere(transform.position,0.1f);
	}
}
