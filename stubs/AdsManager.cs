// Stand-in for the game's ad service: it shows no ad and only prints that an interstitial was asked for.
public class AdsManager
{
	public static AdsManager Instance = new AdsManager();

	public void showInterstatial()
	{
		System.Console.WriteLine("Ads: interstitial asked for");
	}
}
