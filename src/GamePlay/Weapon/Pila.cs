/*
 * Marks a saw hazard holding its damage, 2 by default; GameScene places two as triggers.
 */
using UnityEngine;

public class Pila : MonoBehaviour
{
	public float damage = 2;
}
