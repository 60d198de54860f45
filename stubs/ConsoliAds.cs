// Stand-in for ConsoliAds, an ad mediation service: it prints what it would show.
using UnityEngine;

public class ConsoliAds : MonoBehaviour
{
	public static ConsoliAds Instance;

	void Awake ()
	{
		Instance = this;
		DontDestroyOnLoad (gameObject);
	}

	public void ShowAd (int sceneIndex)
	{
		Debug.Log ("ConsoliAds: ad " + sceneIndex);
	}

	public void HideBanner ()
	{
		Debug.Log ("ConsoliAds: banner hidden");
	}

	public void showAdmobBanner ()
	{
		Debug.Log ("ConsoliAds: banner shown");
	}
}
