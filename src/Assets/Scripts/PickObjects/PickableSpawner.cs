/*
 * Scatters pickups at random positions taken from Balancer.RandomPos and spawns a replacement when
 * one is destroyed, keeping counts roughly steady. Init sets the static Instance and creates the
 * parent transform that RandomBall uses, so it must run before any OnDestroy handler. Weapons and
 * balls are tracked in listPickObjPos and health boxes in listHealthBox; barrels and bonuses are
 * not tracked.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class PickablePos{
	public GameObject obj;
	public Vector3 pos;
	public PickablePos(GameObject go){
		obj = go;
		pos = go.transform.position;
	}
}

public class PickableSpawner : MonoBehaviour {

	public GameObject[] pickWeapons;

	public GameObject pickBall;

	public Sprite[] ballsSpr;

	public GameObject[] pickBonus;

	public GameObject pickBarrel;

	public GameObject pickHealthBox;

	private Transform m_ParentBall;

	public static PickableSpawner Instance;

	[HideInInspector]
	public List<GameObject> listHealthBox = new List<GameObject>();

	public List<PickablePos> listPickObjPos = new List<PickablePos>();

	/// <summary>
	/// Tag set on balls spawned by GenerateBall(count, pos).
	/// </summary>
	private string staticTag = "NoRegen";
	
	public void Init(){
		Instance = this;
		m_ParentBall = new GameObject("ParentBall").transform;

		GenerateWeapons ();

		GenerateBall ();

		GenerateBonus ();

		GenerateBarrel ();

		GenerateHealthBox ();
	}

	/// <summary>
	/// Returns the first weapon prefab whose PickableObj has this ball type, or null if none
	/// matches; every prefab must carry a PickableObj.
	/// </summary>
	public PickableObj GetWeaponPref(BallType ballType){
		PickableObj obj = null;
		for(int i = 0; i < pickWeapons.Length;i++){
			obj = pickWeapons[i].GetComponent<PickableObj>();
			if(obj.ballType == ballType){
				return obj;
			}
		}
		return null;
	}

	private void GenerateWeapons(){
		GameObject go = null;
		// The integer Random.Range excludes its upper bound, so each index of pickWeapons can be
		// picked.
		for(int i = 0; i < 25; i++){
			go = Instantiate(pickWeapons[Random.Range(0,pickWeapons.Length)]);
			go.transform.position = Balancer.RandomPos;
			listPickObjPos.Add(new PickablePos(go));
		}
	}

	public void OnDestroyWeapon(GameObject pickObj){
		RemovePickPos(pickObj);
		GameObject go = null;
		go = Instantiate(pickWeapons[Random.Range(0,pickWeapons.Length)]);
		go.transform.position = Balancer.RandomPos;
		listPickObjPos.Add(new PickablePos(go));
	}

	private void GenerateBarrel(){
		GameObject go = null;
		for(int i = 0; i < 20; i++){
			go = Instantiate(pickBarrel);
			go.transform.position = Balancer.RandomPos;
		}
	}

	public void OnDestroyBarrel(){
		GameObject go = null;
		go = Instantiate(pickBarrel);
		go.transform.position = Balancer.RandomPos;
	}

	private void GenerateBonus(){
		GameObject go = null;
		for(int i = 0; i < 20; i++){
			go = Instantiate(pickBonus[Random.Range(0,pickBonus.Length)]);
			go.transform.position = Balancer.RandomPos;
		}
	}

	public void OnDestroyBonus(){
		GameObject go = null;
		go = Instantiate(pickBonus[Random.Range(0,pickBonus.Length)]);
		go.transform.position = Balancer.RandomPos;
	}

	private void GenerateHealthBox(){
		GameObject go = null;
		for(int i = 0; i < 20; i++){
			go = Instantiate(pickHealthBox);
			go.transform.position = Balancer.RandomPos;
			listHealthBox.Add(go);
		}
	}

	public void OnDestroyHealthBox(GameObject pickObj){
		listHealthBox.Remove(pickObj);
		GameObject go = null;
		go = Instantiate(pickHealthBox);
		go.transform.position = Balancer.RandomPos;
		listHealthBox.Add(go);
	}

	private void GenerateBall(){
		GameObject go = null;
		for(int i = 0; i < 100; i++){
			go = Instantiate(pickBall);
			go.transform.position = Balancer.RandomPos;
			RandomBall(go);
			listPickObjPos.Add(new PickablePos(go));
		}
	}

	public void GenerateBall(int count,Vector3 pos){
		GameObject go = null;
		Vector3 v3 = Vector2.zero;
		for(int i = 0; i < count; i++){
			// Offsets each ball by up to 5 units on x and y, so pos (10,0,0) may give
			// (13.2,-4.1,0).
			v3 = new Vector3(Random.Range(-5f,5f),Random.Range(-5f,5f),0);
			go = Instantiate(pickBall,Vector3.one * 300f,Quaternion.identity);
			go.tag = staticTag;
			go.transform.position = pos + v3;
			RandomBall(go);
			listPickObjPos.Add(new PickablePos(go));
		}
	}

	public void RandomBall(GameObject obj){
		obj.GetComponent<SpriteRenderer>().sprite = ballsSpr[Random.Range(0,ballsSpr.Length)];
		obj.transform.parent = m_ParentBall;
	}

	public void OnDestroyBall(GameObject pickObj){
		RemovePickPos(pickObj);
		// With the initial 25 weapons and 100 balls, removing one leaves 124 and a ball respawns;
		// once extra dropped balls push the count past 125, removed balls are not replaced.
		if(listPickObjPos.Count > 125){
			return;
		}
		GameObject go = null;
		go = Instantiate(pickBall);
		go.transform.position = Balancer.RandomPos;
		RandomBall(go);
		listPickObjPos.Add(new PickablePos(go));
	}

	private void RemovePickPos(GameObject go){
		PickablePos pickObj = null;
		// Stops at the first match, so only one entry is removed; an object that is not listed is
		// ignored.
		for(int i = 0; i < listPickObjPos.Count; i ++){
			pickObj = listPickObjPos[i];
			if(go == pickObj.obj){
				listPickObjPos.Remove(pickObj);
				return;
			}
		}
	}


}
