/*
 * Passes the publisher id, test device and refresh rate (30 by default) to
 * AdBannerObserver.Initialize once, when the component starts.
 */
using UnityEngine;

public class AdmobBanner : MonoBehaviour
{
	public string publisherId;
	public float refreshRate;
	public string testDevice;

	public AdmobBanner()
	{
		this.publisherId = "YOUR_ADMOB_AD_UNIT_ID";
		this.refreshRate = 30f;
		this.testDevice = "test_device_code_here";
	}

	public virtual void Start()
	{
		AdBannerObserver.Initialize(publisherId, testDevice, refreshRate);
	}
}
