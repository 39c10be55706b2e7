/*
 * Connects a finished rewarded video to the reward the player asked for. watchVideoWithPurpose
 * stores a reason code in a static field and shows an ad if one is ready. When ConsoliAds raises
 * its completion event, rewardUser switches on that code and raises the matching static event for
 * game scripts. It only listens while this component is enabled.
 */
using UnityEngine;

public class RewardedVideoHelper : MonoBehaviour 
{
	public enum RewardedVideoForReason
	{ 
		rewardCoins = 1, 
		rewardExtraTime = 2,
		rewardHealth  = 3,
		ExtraGernades = 4,
		ClearLevel = 5,
		ReplayCurrentLevel = 6,
		RespawnPlayer = 7,
		DoublePlayerHealth = 8

	}

	public delegate void RewardCoinsEvent();
	public delegate void RewardExtraTime();
	public delegate void RewardHealth();
    public delegate void ExtraGernades();
    public delegate void ClearLevel();
    public delegate void ReplayCurrentLevel();
    public delegate void RespawnPlayer();
    public delegate void DoublePlayerHealth();

	public static event RewardCoinsEvent onRewardCoinsEvent;
	public static event RewardExtraTime onRewardExtraTime;
	public static event RewardHealth onRewardHealth;
	public static event ExtraGernades onExtraGernades;
	public static event ClearLevel onClearLevel;
	public static event ReplayCurrentLevel onReplayCurrentLevel;
	public static event RespawnPlayer onRespawnPlayer;
	public static event DoublePlayerHealth onDoublePlayerHealth;

	/// <summary>
	/// Both fields are static, so every instance shares them, and buttonactive reads the same
	/// index. reason starts at 1, the coin reward.
	/// </summary>
	public static int reason =1 , rewardedVideoAd;

	void OnEnable()
	{
		ConsoliAds.onRewardedVideoAdCompletedEvent += rewardUser;
	}
	void OnDisable()
	{
		ConsoliAds.onRewardedVideoAdCompletedEvent -= rewardUser;
	}

	public void watchVideoWithPurpose(int ReasonForWatchVideoByIndex)
	{
		reason = ReasonForWatchVideoByIndex;

		Debug.Log ("rewarded video ad count "+rewardedVideoAd);
		if (ConsoliAds.Instance.IsRewardedVideoAvailable(rewardedVideoAd))
		{

			ConsoliAds.Instance.ShowRewardedVideo(rewardedVideoAd);
		} 
		else
		{
			Debug.Log ("no ad avaible ");
		}
		// The index advances and wraps whether or not an ad was shown; with three sceneList
		// entries it cycles 0, 1, 2, 0.
		rewardedVideoAd++;
		if (rewardedVideoAd >= ConsoliAds.Instance.sceneList.Length)
		{
			rewardedVideoAd = 0;
		}

	}

	public void rewardUser()
	{
		// Codes 1 to 8 match RewardedVideoForReason; any other value only logs. Each event is
		// null-checked because it has no handler until some script subscribes.
		switch (reason)
		{
		case 1:
			Debug.Log ("Reward coins to user ");
			if(onRewardCoinsEvent != null)
			{
				onRewardCoinsEvent();
			}
			break;
		case 2:
			Debug.Log ("Reward extra time  to user ");
			if(onRewardExtraTime != null)
			{
				onRewardExtraTime();
			}
			break;
		case 3:
			Debug.Log ("Reward extra health to user ");
			if(onRewardHealth != null)
			{
				onRewardHealth();
			}
			break;
		case 4:
			Debug.Log ("Reward extra gernades to user ");
			if(onExtraGernades != null)
			{
				onExtraGernades();
			}
			break;
		case 5:
			Debug.Log ("skip current level and unlock next level ");
			if(onClearLevel != null)
			{
				onClearLevel();
			}
			break;
		case 6:
			Debug.Log ("replay this level ");
			if(onReplayCurrentLevel != null)
			{
				onReplayCurrentLevel();
			}
			break;
		case 7:
			Debug.Log ("respawn player to last check point ");
			if(onRespawnPlayer != null)
			{
				onRespawnPlayer();
			}
			break;
		case 8:
			Debug.Log ("doubled the player health ");
			if(onDoublePlayerHealth != null)
			{
				onDoublePlayerHealth();
			}
			break;

		default:
			Debug.Log ("Please select the number within range ");
			break;
		}
	}

	
}
