/*
 * Settings singleton. With dontDestroy set, the first instance survives scene loads and any later
 * one destroys its own object. It forwards ad requests to AdMob only when an AdMob instance
 * exists, and can switch off a given object's collider.
 */
using UnityEngine;

public class GameSettings : MonoBehaviour 
{
	public static GameSettings Instance;
	public string bestScoreSaveKey = "BestTime";
	public bool dontDestroy = true;

	// Use this for initialization
	void Awake () 
	{
		if(dontDestroy)
		{
			if(Instance != null)
			{
				Destroy(gameObject);
			}
			else
			{
				Instance = this;
				DontDestroyOnLoad(this);
			}
		}
		else
		{
			Instance = this;
		}
	}
	
	void Start () 
	{
	
	}

	void Update () 
	{
	
	}

	public void ReloadNormalBanner()
	{
		if(AdMob.Instance)
		{
			AdMob.Instance.ReloadNormalBanner();
		}
	}

	public void ShowInterstitialBanner()
	{
		if(AdMob.Instance)
		{
			AdMob.Instance.ShowInterstitialBanner();
		}
	}

	public void DeactivateCollider(GameObject go)
	{
		go.collider.enabled = false;
	}


}
