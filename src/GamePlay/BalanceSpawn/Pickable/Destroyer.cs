/*
 * Removes its game object delayDestroy seconds after Start, or at once through HandDestroy.
 */
using UnityEngine;

public class Destroyer : MonoBehaviour
{

    public float delayDestroy = 1;
    // Use this for initialization
    public void Start()
    {
        Destroy(gameObject, delayDestroy);
    }

    public void HandDestroy()
    {
        Destroy(gameObject);
    }
}
