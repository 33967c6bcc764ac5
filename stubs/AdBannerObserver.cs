// Stand-in for the AdMob banner plugin: keeps what the game hands it, so that a run can show it. No ad is
// fetched or shown and nothing goes over the network.
public static class AdBannerObserver
{
	public static string publisherId;
	public static string testDevice;
	public static float refreshRate;
	public static int requests;

	public static void Initialize(string publisherId, string testDevice, float refreshRate)
	{
		AdBannerObserver.publisherId = publisherId;
		AdBannerObserver.testDevice = testDevice;
		AdBannerObserver.refreshRate = refreshRate;
		requests++;
	}
}
