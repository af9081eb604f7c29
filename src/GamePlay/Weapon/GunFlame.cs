/*
 * Marks a flame hazard holding its damage, 3 by default; GameScene places two as triggers.
 */
using UnityEngine;

public class GunFlame : MonoBehaviour
{
	public float damage = 3;
}
