// Stand-in for the ad and rate service, not the service: RateUs only says that the rate page was
// asked for.
public static class TsAdsManager
{
	public static void RateUs () => System.Console.WriteLine("TsAdsManager.RateUs: the rate page was asked for");
}
