/// <summary>
/// Shows ConsoliAds ads once every AdLimit calls; GameManager keeps the counts across scenes.
/// </summary>
public class AdManager
{
	/// <summary>
	/// Interstitial at the level's placement, counted by AdsCount.
	/// </summary>
	public static void Ads()
	{
		GameManager.Instance.AdsCount++;
		if (GameManager.Instance.AdsCount >= GameManager.Instance.AdLimit)
		{
			ConsoliAds.Instance.ShowInterstitial(2);
			GameManager.Instance.AdsCount = 0;
		}
	}

	/// <summary>
	/// Video ad at the menu's placement, counted by VideoAds_Count.
	/// </summary>
	public static void VideoAds()
	{
		GameManager.Instance.VideoAds_Count++;
		if (GameManager.Instance.VideoAds_Count >= GameManager.Instance.AdLimit)
		{
			ConsoliAds.Instance.ShowVideoAd(1);
			GameManager.Instance.VideoAds_Count = 0;
		}
	}
}
