/*
 * Exercises the gameplay scene end to end. Each test starts from a fresh install through GameTest,
 * seeds saved values in PlayerPrefs where it needs them, and reaches a level through the menu. It
 * then drives play with command strings such as tap, enter, leave, hit, wait and back, and checks
 * the printed screen, the console log, saved values and Time.timeScale. Level 1's figures recur
 * throughout: five coins and a 45-second limit. The base constructor zeroes the ad counters, and
 * one test puts back the placement list it empties, so the ad checks start alike.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void LevelStartsWithTheSavedCarAtItsStartPositionFrozenBehindTheStartPanel()
    {
        // An unlock of 5 opens Level6, since selection opens levels up to unlock + 1. The purchase
        // flag lets Go appear for car 2, which two Right taps reach from car 0.
        PlayerPrefs.SetInt("unlock", 5);
        PlayerPrefs.SetInt("carpurchased2", 1);
        Do("wait 4", "tap Play", "tap Right", "tap Right", "tap Go", "tap Level6");
        GameManagerGP manager = Find<GameManagerGP>();
        Assert.True(Shows("car: Car 2"));
        // Both arrays are zero-based: index 5 is level 6's start and index 2 is car 2.
        Assert.Equal(manager.StartingPositions[5].position, manager.PlayersArray[2].transform.position);
        Assert.True(manager.Levels[5].activeSelf);
        Assert.True(Shows("Mission: Collect 10 coins and park the car at the specific location in a limited time."));
        Assert.True(Shows("Coins: 0 / 10"));
        // Level 6 allows 120 seconds, against 45 for level 1.
        Assert.Equal(120, manager.MyTimer);
        // The start panel freezes time, so two seconds later the clock still reads 0 and timeScale
        // stays 0 until Start is tapped.
        Do("wait 2");
        Assert.True(Shows("Seconds: 0"));
        Assert.Equal(0, Time.timeScale);
        Do("tap Start");
        Assert.False(Shows("StartPanel"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void HudCountsCoinsAndSecondsAndTheRewardIsFiftyPlusCoinsPlusSparedSeconds()
    {
        PlayLevel(1);
        Do("tap Start", "enter coin", "enter coin", "wait 2");
        Assert.True(Shows("Coins: 2 / 5"));
        Assert.True(Shows("Seconds: 2"));
        Do("enter LevelComplete", "wait 4");
        // The time bonus is what is left of level 1's 45 seconds when the clock stops. For
        // example, stopping at 2 seconds spares 43, so the reward is 50 + 2 + 43 = 95.
        float spared = 45 - PlayerManager.TimeStopVariableOnLevelComplete;
        Assert.True(Shows("CoinBonus: 2"));
        Assert.True(Shows("TimeBonus: " + spared.ToString("f0")));
        Assert.True(Shows("TotalReward: " + (50 + 2 + spared).ToString("f0")));
        // The saved coins take the total truncated to int, while the panel text rounds it with f0.
        Assert.Equal((int)(50 + 2 + spared), PlayerPrefs.GetInt("coins"));
    }

    [Fact]
    public void PauseAndResumeByTheButtonsAndByBack()
    {
        PlayLevel(1);
        Do("tap Start", "tap Pause");
        Assert.True(Shows("PausePanel"));
        Assert.Equal(0, Time.timeScale);
        Do("tap Resume");
        Assert.False(Shows("PausePanel"));
        Assert.Equal(1, Time.timeScale);
        Do("back");
        Assert.True(Shows("PausePanel"));
        Assert.Equal(0, Time.timeScale);
        Do("back");
        Assert.False(Shows("PausePanel"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void TouchingACoinPlaysItsSoundRemovesItAndCountsIt()
    {
        PlayLevel(1);
        Do("tap Start");
        Printed();
        Do("enter coin");
        Assert.Contains("Sound: coin", Printed());
        // One of level 1's five coins is gone, leaving four colliders tagged coin.
        Assert.Equal(4, Object.FindObjectsOfType<Collider>().Count(c => c.gameObject.tag == "coin"));
        Assert.True(Shows("Coins: 1 / 5"));
    }

    [Fact]
    public void CollectingParkingAndNextPlayAWholeLevel()
    {
        PlayLevel(1);
        Do("tap Start", "enter coin", "enter coin", "enter coin", "enter coin", "enter coin", "enter parking", "enter completiontrigger", "wait 10");
        Assert.True(Shows("CompletePanel"));
        Assert.True(Shows("Gold2Star"));
        Assert.True(Shows("Gold3Star"));
        Assert.Equal(3, PlayerPrefs.GetInt("Level1Stars"));
        int reward = PlayerPrefs.GetInt("coins");
        Assert.True(reward > 50);
        Printed();
        Do("tap Next");
        // Next leaves through an interstitial to level selection rather than straight into level
        // 2. Unlock rises from 0 to 1.
        Assert.Contains("Ad: interstitial at placement 2", Printed());
        Assert.True(Shows("LevelSelectionPanel"));
        Assert.True(Shows("Level2"));
        Assert.True(Shows("Coins: " + reward));
        Assert.Equal(1, PlayerPrefs.GetInt("unlock"));
    }

    [Fact]
    public void StayingInTheSpotForFiveSecondsCompletesInSlowMotionWithTheCarCamera()
    {
        PlayLevel(1);
        // The completion bar drains over five seconds in the spot, so at 4.9 seconds it is below
        // 0.1 and time still runs at full speed.
        Do("tap Start", "enter parking", "enter completiontrigger", "wait 4.9");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Find<PlayerManager>().completionParking.fillAmount < 0.1f);
        // Crossing five seconds slows time to 0.33 and switches from RCCCarCamera to
        // CarChildCamera.
        Do("wait 0.2");
        PlayerManager player = Find<PlayerManager>();
        Assert.Equal(0.33f, Time.timeScale);
        Assert.True(player.CarChildCamera.activeSelf);
        Assert.False(player.RCCCarCamera.activeSelf);
        Do("wait 10");
        Assert.True(Shows("CompletePanel"));
        // Only levels 2 and 5 show the love panel.
        Assert.False(Shows("LovePanel"));
    }

    [Fact]
    public void LeavingTheSpotRefillsTheBarAndLeavingTheZoneStopsIt()
    {
        PlayLevel(1);
        // Leaving the spot after three seconds refills the bar to 1 and hides it. Once the zone is
        // left as well, six more seconds bring no completion.
        Do("tap Start", "enter parking", "enter completiontrigger", "wait 3", "leave completiontrigger");
        Assert.Equal(1, Find<PlayerManager>().completionParking.fillAmount);
        Assert.False(Shows("ParkingBar"));
        Do("leave parking", "wait 6");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Shows("CompletePanel"));
    }

    [Fact]
    public void LevelsTwoAndFiveShowTheLovePanelUntilClosed()
    {
        PlayerPrefs.SetInt("unlock", 4);
        PlayLevel(2);
        Do("tap Start", "enter LevelComplete");
        Assert.Equal(0.33f, Time.timeScale);
        // Four seconds after completion the love panel is not up yet; by ten seconds it is.
        Do("wait 4");
        Assert.False(Shows("LovePanel"));
        Do("wait 6");
        Assert.True(Shows("LovePanel"));
        Do("tap Close");
        Assert.False(Shows("LovePanel"));
        Do("tap Next", "tap Level5", "tap Start", "enter LevelComplete", "wait 10");
        Assert.True(Shows("LovePanel"));
    }

    [Fact]
    public void TheTimeStarAloneDoesNotLowerABetterResultNorUnlockFromAReplay()
    {
        PlayerPrefs.SetInt("unlock", 3);
        PlayerPrefs.SetInt("Level1Stars", 3);
        PlayLevel(1);
        // Finishing at once with no coins earns the time star (Gold2Star) but not the coin star
        // (Silver3Star). The resulting two stars must not overwrite the saved 3, and unlock stays
        // 3 because level 1 lies behind it.
        Do("tap Start", "enter LevelComplete", "wait 4");
        Assert.True(Shows("Gold2Star"));
        Assert.True(Shows("Silver3Star"));
        Assert.False(Shows("Gold3Star"));
        Assert.Equal(3, PlayerPrefs.GetInt("Level1Stars"));
        Assert.Equal(3, PlayerPrefs.GetInt("unlock"));
    }

    [Fact]
    public void TheCoinStarAloneIsEarnedWithAllCoinsPastTheTimeLimit()
    {
        PlayLevel(1);
        // At 45.2 seconds the limit has passed, but the fail panel only follows about 1.5 seconds
        // later. Completing now gives the coin star without the time star, so two stars are saved.
        Do("tap Start", "enter coin", "enter coin", "enter coin", "enter coin", "enter coin", "wait 45.2", "enter LevelComplete", "wait 4");
        Assert.True(Shows("Gold3Star"));
        Assert.True(Shows("Silver2Star"));
        Assert.False(Shows("Gold2Star"));
        Assert.Equal(2, PlayerPrefs.GetInt("Level1Stars"));
    }

    [Fact]
    public void DoubleRewardIsEnabledWhileAVideoIsAvailableAndAddsTheRewardAgain()
    {
        PlayLevel(1);
        Do("tap Start", "enter LevelComplete", "wait 4");
        int reward = PlayerPrefs.GetInt("coins");
        Assert.True(Shows("DoubleReward"));
        // One tap plays a rewarded video and adds the level reward once more, which doubles the
        // saved coins.
        Do("tap DoubleReward");
        Assert.Contains("Ad: rewarded video at placement 0, watched to the end", Printed());
        Assert.Equal(2 * reward, PlayerPrefs.GetInt("coins"));
        // With no placements no video is available, and after one frame the button turns
        // non-interactable. The list is put back before the assert, leaving the shared ConsoliAds
        // instance as it was.
        string[] placements = ConsoliAds.Instance.sceneList;
        ConsoliAds.Instance.sceneList = new string[0];
        Do("wait 0.1");
        ConsoliAds.Instance.sceneList = placements;
        Assert.True(Shows("DoubleReward (not interactable)"));
    }

    [Fact]
    public void RewardedVideosCycleThePlacementsAndRewardOnlyCoinsForTheCoinReason()
    {
        PlayLevel(1);
        Do("tap Start", "enter LevelComplete", "wait 4");
        int reward = PlayerPrefs.GetInt("coins");
        // Purpose 2 rewards extra time and leaves coins alone. This first video uses placement 0.
        Find<RewardedVideoHelper>().watchVideoWithPurpose(2);
        Assert.Contains("Reward extra time", Printed());
        Assert.Equal(reward, PlayerPrefs.GetInt("coins"));
        // The next two videos take placements 1 and 2, each adding the reward once, for 3 × reward
        // in total. After placement 2 the counter wraps to 0.
        Do("tap DoubleReward", "tap DoubleReward");
        Assert.Contains("rewarded video at placement 2", Printed());
        Assert.Equal(3 * reward, PlayerPrefs.GetInt("coins"));
        Assert.Equal(0, RewardedVideoHelper.rewardedVideoAd);
    }

    [Fact]
    public void CrashingIntoAGameoverObjectEndsOnTheFailPanel()
    {
        PlayLevel(1);
        // A crash replaces the gas control with Crash. The fail panel follows 2.4 to 2.6 seconds
        // later, freezing time, and the fail animator plays belbelia.
        Do("tap Start", "hit gameover");
        Assert.True(Shows("Crash"));
        Assert.False(Shows("Gas"));
        Do("wait 2.4");
        Assert.False(Shows("FailPanel"));
        Do("wait 0.2");
        Assert.True(Shows("FailPanel"));
        Assert.False(Shows("Crash"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("belbelia", Find<animationEnable>().GetComponentsInChildren<Animator>().Single().playing);
    }

    [Fact]
    public void ParkingTheWrongWayEndsOnTheFailPanelAndCannotComplete()
    {
        PlayLevel(1);
        // Parking the wrong way removes PlayerManager, so entering the spot afterwards completes
        // nothing; the fail panel comes up instead.
        Do("tap Start", "enter wrongway");
        Assert.True(Shows("WrongParking"));
        Assert.False(Shows("Gas"));
        Assert.Empty(Object.FindObjectsOfType<PlayerManager>());
        Do("enter parking", "enter completiontrigger", "wait 3");
        Assert.True(Shows("FailPanel"));
        Assert.False(Shows("WrongParking"));
        Do("wait 5");
        Assert.False(Shows("CompletePanel"));
    }

    [Fact]
    public void RunningOutOfTimeHidesTheTimerAndEndsOnTheFailPanel()
    {
        PlayLevel(1);
        // Past the limit the timer line disappears, and the fail panel follows about 1.5 seconds
        // later.
        Do("tap Start", "wait 44.9");
        Assert.True(Shows("Seconds: 45"));
        Do("wait 0.2");
        Assert.DoesNotContain("Seconds", screen);
        Assert.False(Shows("FailPanel"));
        Do("wait 1.5");
        Assert.True(Shows("FailPanel"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void ACompletedLevelNeverTimesOut()
    {
        PlayLevel(1);
        // After completion the timer keeps counting past 45, but the fail panel never appears.
        Do("tap Start", "enter LevelComplete", "wait 150");
        Assert.True(Find<GameManagerGP>().RunningTimer > 45);
        Assert.True(Shows("CompletePanel"));
        Assert.False(Shows("FailPanel"));
    }

    [Fact]
    public void NextRestartAndMainMenuLeaveThroughAnInterstitial()
    {
        PlayLevel(1);
        Do("tap Start", "hit gameover", "wait 3");
        Printed();
        // Restart, like MainMenu from the pause panel, leaves through an interstitial at placement
        // 2. Restart lands on level selection.
        Do("tap Restart");
        Assert.Contains("Ad: interstitial at placement 2", Printed());
        Assert.True(Shows("LevelSelectionPanel"));
        Do("tap Level1", "tap Pause", "tap MainMenu");
        Assert.Contains("Ad: interstitial at placement 2", Printed());
        Assert.True(Shows("MainMenuPanel"));
        Assert.False(Shows("LevelSelectionPanel"));
    }

    [Fact]
    public void MarkerSpritesCycleWheelsTurnAndStarsAnimate()
    {
        PlayLevel(1);
        SpriteRenderer[] sprites = Find<SpriteChanger>().GetComponentsInChildren<SpriteRenderer>();
        // Only indexes 0, 1 and 3 are checked before Start. Half a second in, the first three
        // colours have moved one place along.
        Assert.Equal(new[] { Color.green, Color.blue, Color.red }, new[] { sprites[0].color, sprites[1].color, sprites[3].color });
        float turned = Find<TyreRotate>().transform.rotation.eulerAngles.x;
        Do("tap Start", "wait 0.5");
        Assert.Equal(new[] { Color.red, Color.green, Color.blue }, sprites.Take(3).Select(s => s.color));
        // The tyre angle must be exactly 31 × 3 degrees past its value before Start. The stub
        // keeps Euler angles unwrapped, so the sum compares as is.
        Assert.Equal(turned + 31 * 3, Find<TyreRotate>().transform.rotation.eulerAngles.x);
        Do("enter LevelComplete", "wait 4");
        // The star animators play Belbelia with a capital B, unlike the fail animator's belbelia.
        Assert.All(Find<PointsUpdation>().GetComponentsInChildren<Animator>(), a => Assert.Equal("Belbelia", a.playing));
    }
}
