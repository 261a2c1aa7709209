/*
 * Tracks checkpoint progress in PlayerPrefs: a default checkpoint resets the stored level to zero,
 * and any other adds one when the bike body first touches it.
 */
using UnityEngine;

public class CheckPointController : MonoBehaviour {

	private bool isTrig = false;
	
	public bool setDefault = false;

	void Start () {
		// 체크포인트 0단계로 초기화
		if (setDefault) {
			PlayerPrefs.SetInt("CheckPointLevel", 0);
		}
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if (isTrig == false && other.tag == "bikebody") {
			// Set first so later contacts are not counted again.
			isTrig = true;
			if (setDefault) {
				PlayerPrefs.SetInt ("CheckPointLevel", 0);
			} else {
				// 체크포인트 현재 레벨 증가.
				PlayerPrefs.SetInt("CheckPointLevel", PlayerPrefs.GetInt("CheckPointLevel", 0) + 1);
			}
		
		}
	}
}
