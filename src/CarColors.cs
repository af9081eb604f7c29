/*
 * Stores sprite lists per car name and returns a random sprite for a named car, reached through
 * the static Instance set in Awake.
 */
using UnityEngine;

public class CarColors : MonoBehaviour 
{
	public CarColor[] carColors;

	public static CarColors Instance;

	void Awake()
	{
		Instance=this;
	}


	public Sprite GetRandomColor(string carName)
	{
		for (int i = 0; i < carColors.Length; i++) {
			if (carName == carColors[i].carName) {
				// The integer Random.Range excludes its max, so three sprites give index 0, 1 or
				// 2.
				return carColors [i].carColors [Random.Range (0, carColors [i].carColors.Length)];
			}
		}
		return null;
	}
	}
