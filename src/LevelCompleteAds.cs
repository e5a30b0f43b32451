/*
 * Makes an AdsManager ad call each time this object becomes active.
 */
using UnityEngine;

public class LevelCompleteAds : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {
		AdsManager.Instance.ShowUnityAddAndAdmob ();
		Debug.Log ("OnEnable Calls");
	}

	void OnDisable () {
		
	}
}
