/*
 * Maps weapon names to prefabs through a static Instance set in Awake; GetWeaponPref returns the
 * first entry with an exactly equal name, or null.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class WeaponPrefab{
	public string weaponName;
	public GameObject pref;
}

public class WeaponPrefabs : MonoBehaviour {
	
	public WeaponPrefab[] weaponPrefabs;

	public static WeaponPrefabs Instance;

	public List<GameObject> listWeapons = new List<GameObject>();

	void Awake () {
		Instance = this;
	}
	
	public WeaponPrefab GetWeaponPref(string weaponName){
		for(int i = 0; i < weaponPrefabs.Length; i++){
			if(weaponName == weaponPrefabs[i].weaponName){
				return weaponPrefabs[i];
			}
		}
		return null;
	}
	
}
