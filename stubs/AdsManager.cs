// Stand-in for the game's ad service: no ad network; each call logs which ad was asked for.
using UnityEngine;

public class AdsManager
{
	public static AdsManager Instance = new AdsManager();

	public void HideBanner()
	{
		Debug.Log("Ad: HideBanner");
	}

	public void DestroyNativeLargeTopLeft()
	{
		Debug.Log("Ad: DestroyNativeLargeTopLeft");
	}

	public void ShownativeaddLargeTopLeft()
	{
		Debug.Log("Ad: ShownativeaddLargeTopLeft");
	}

	public void ShowUnityAdd()
	{
		Debug.Log("Ad: ShowUnityAdd");
	}

	public void ShowUnityAddAndAdmob()
	{
		Debug.Log("Ad: ShowUnityAddAndAdmob");
	}
}
