/*
 * Pools pooledAmount inactive copies of the rock prefab, then every rocksTime seconds activates
 * one of them at this object's position and rotation.
 */
using UnityEngine;
using System.Collections.Generic;

public class RocksController : MonoBehaviour {

	public GameObject rock;
	public float rocksTime = 0.05f;
	public int pooledAmount = 20;
	private List<GameObject> rocks;
	

	// Use this for initialization
	void Start () {
		rocks = new List<GameObject>();
		for(int i=0;i<pooledAmount;i++){
			GameObject pooledRock = (GameObject)Instantiate(rock);
			pooledRock.SetActive(false);
			rocks.Add(pooledRock);
		}

		InvokeRepeating("RocksFunction",rocksTime,rocksTime);
	}
	

	void RocksFunction(){
		// Takes the first inactive rock; if all are active, nothing spawns this tick, so
		// pooledAmount caps how many rocks are live at once.
		for(int j=0;j<rocks.Count;j++){
			if(!rocks[j].activeInHierarchy)
			{
				rocks[j].transform.position = transform.position;
				rocks[j].transform.rotation = transform.rotation;
				rocks[j].SetActive(true);
				break;
			}
		}
		

	}
}
