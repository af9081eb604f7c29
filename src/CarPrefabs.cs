/*
 * Maps car names to prefab entries by linear search, reached through the static Instance assigned
 * in Awake.
 */
using UnityEngine;

public class CarPrefabs : MonoBehaviour 
{
	public CarPrefab[] carPrefabs;
public static CarPrefabs Instance;

void Awake()
{
	Instance=this;
}

	public CarPrefab GetCarPref(string nameCar)
	{
		for (int i = 0; i < carPrefabs.Length; i++) {
			if (nameCar == carPrefabs [i].carName) {
				// The first entry with a matching name wins; null is returned when none matches.
				return carPrefabs [i];
			}
		}
		return null;
	}

}

[System.Serializable]
public class CarPrefab
{
	public string carName;
	public GameObject pref;
}
