using UnityEngine;

public class LevelFailAds : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {
		// Fires on every activation, so each fail panel showing requests an ad.
		AdsManager.Instance.ShowUnityAdd ();
	}

	void OnDisable () {
	}
}
