/*
 * Tests the splash and main-menu scene from a fresh install. They cover the splash timing, the
 * menu's panels and store links, and the sound and control settings saved in PlayerPrefs. They
 * also cover the garage's nine cars and prices, level selection with unlocks and stars, and how
 * often the ad manager shows each kind of ad. Saved values are seeded before the first wait.
 * Results are read from the printed screen, the console log and PlayerPrefs.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void SplashOpensTheMainMenuAfterThreeSeconds()
    {
        // The splash lasts three seconds: it is still up at 2.9 and gone by 3.1.
        Do("wait 2.9");
        Assert.StartsWith("== Splash ==", screen);
        Do("wait 0.2");
        Assert.StartsWith("== MainMenu ==", screen);
        Assert.True(Shows("MainMenuPanel"));
    }

    [Fact]
    public void MainMenuShowsItsBannerTheCoinsTheQuitDialogAndTheStorePages()
    {
        PlayerPrefs.SetInt("coins", 300);
        Do("wait 4");
        Assert.Contains("Ad: banner at placement 1", Printed());
        Assert.True(Shows("Coins: 300"));
        // Back toggles the quit dialog over the main menu.
        Do("back");
        Assert.True(Shows("QuitPanel"));
        Assert.False(Shows("MainMenuPanel"));
        Do("back");
        Assert.True(Shows("MainMenuPanel"));
        Do("tap RateUs", "tap MoreGames");
        string printed = Printed();
        Assert.Contains("Opened https://play.google.com/store/apps/details?id=com.example.cityparking", printed);
        Assert.Contains("Opened https://play.google.com/store/apps/developer?id=Example+Studio", printed);
        // No keeps the game running; only Yes sets Host.quit.
        Do("tap Quit", "tap No");
        Assert.True(Shows("MainMenuPanel"));
        Assert.False(Host.quit);
        Do("tap Quit", "tap Yes");
        Assert.True(Host.quit);
    }

    [Fact]
    public void SoundButtonFlipsTheSettingMutesAndSwapsItsIcon()
    {
        // A saved Sound of 1 means off: the source is muted, the icon swaps, and tapping Play
        // makes no click.
        Do("wait 4", "tap Sound");
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
        Assert.True(Shows("Sound [sound off]"));
        Assert.True(Find<GameManagerMM>().Asource.mute);
        Printed();
        Do("tap Play");
        Assert.DoesNotContain("Sound: click", Printed());
        Do("tap Back", "tap Sound");
        Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
        Assert.True(Shows("Sound [sound on]"));
        Assert.False(Find<GameManagerMM>().Asource.mute);
    }

    [Fact]
    public void SavedSoundOffIsAppliedAtEachSceneStart()
    {
        // Sound off is applied again when the level scene starts, so the coin still counts but
        // nothing plays.
        PlayerPrefs.SetInt("Sound", 1);
        PlayLevel(1);
        Do("tap Start", "enter coin");
        Assert.Equal("1 / 5", Find<GameManagerGP>().CoinText.text);
        Assert.DoesNotContain("Sound:", Printed());
    }

    [Fact]
    public void ControlsAreSavedInTheMenuAppliedByTheLevelAndSwitchedThere()
    {
        // The control saved in the menu sets the level's controller. Switching it from the level's
        // settings also closes that panel.
        Do("wait 4", "tap Settings", "tap Tilt");
        Assert.Equal(1, PlayerPrefs.GetInt("control"));
        Do("tap Back", "tap Play", "tap Go", "tap Level1");
        Assert.True(Shows("controller: tilt"));
        Do("tap Start", "tap Settings", "tap Steering");
        Assert.True(Shows("controller: steering wheel"));
        Assert.False(Shows("SettingsPanel"));
        Do("tap Settings", "tap Arrows");
        Assert.True(Shows("controller: arrows"));
    }

    [Fact]
    public void ResetErasesEverySavedValue()
    {
        PlayerPrefs.SetInt("coins", 500);
        PlayerPrefs.SetInt("unlock", 3);
        // Reset deletes all saved values, so coins, control and unlock all read 0 afterwards.
        Do("wait 4", "tap Settings", "tap Steering", "tap Reset", "tap Back");
        Assert.True(Shows("Coins: 0"));
        Assert.Equal(0, PlayerPrefs.GetInt("control"));
        Assert.Equal(0, PlayerPrefs.GetInt("unlock"));
    }

    [Fact]
    public void BackWalksOnePanelUpInOrderWithAVideoAdEachTime()
    {
        // Five Back taps follow: level selection to garage, garage to main menu, the
        // not-enough-coins panel (from Buy1 with no coins) to garage, garage to main menu, and
        // settings to main menu. Each shows a video ad at placement 1, which makes five.
        Do("wait 4", "tap Play", "tap Go");
        Printed();
        Do("tap Back");
        Assert.True(Shows("GaragePanel"));
        Assert.True(Shows("car: Car 0"));
        Do("tap Back");
        Assert.True(Shows("MainMenuPanel"));
        Assert.True(Shows("car: none"));
        Do("tap Play", "tap Right", "tap Buy1", "tap Back");
        Assert.True(Shows("GaragePanel"));
        Assert.True(Shows("car: Car 0"));
        Do("tap Back", "tap Settings", "tap Back");
        Assert.True(Shows("MainMenuPanel"));
        Assert.Equal(5, Regex.Matches(Printed(), "Ad: video at placement 1").Count);
    }

    [Fact]
    public void AdManagerCountsEachAdKindToAdLimitOnItsOwn()
    {
        // With AdLimit 2, each kind of ad keeps its own count and shows on every second request.
        // The first round shows nothing, the second shows one video and one interstitial, and the
        // third shows no video.
        GameManager.Instance.AdLimit = 2;
        Do("wait 4", "tap Settings", "tap Back", "tap Play", "tap Go", "tap Level1", "tap Pause", "tap MainMenu");
        string printed = Printed();
        Assert.DoesNotContain("Ad: video", printed);
        Assert.DoesNotContain("Ad: interstitial", printed);
        Do("tap Settings", "tap Back", "tap Play", "tap Go", "tap Level1", "tap Pause", "tap MainMenu");
        printed = Printed();
        Assert.Contains("Ad: video at placement 1", printed);
        Assert.Contains("Ad: interstitial at placement 2", printed);
        Do("tap Settings", "tap Back");
        Assert.DoesNotContain("Ad: video", Printed());
    }

    [Fact]
    public void GarageStepsThroughNineCarsShowingLocksAndPricesAtBothEnds()
    {
        // Cars run from 0 to 8, and the arrow at each end is hidden. Car 1 is locked and priced,
        // which hides Go. Car 8 is marked bought, so it shows Go and no lock.
        PlayerPrefs.SetInt("carpurchased8", 1);
        Do("wait 4", "tap Play");
        Assert.False(Shows("Left"));
        Assert.True(Shows("Go"));
        Do("tap Right");
        Assert.True(Shows("car: Car 1"));
        Assert.True(Shows("Lock"));
        Assert.True(Shows("Buy1"));
        Assert.False(Shows("Go"));
        for (int car = 2; car <= 8; car++)
        {
            Do("tap Right");
        }
        Assert.True(Shows("car: Car 8"));
        Assert.False(Shows("Right"));
        Assert.True(Shows("Go"));
        Assert.False(Shows("Lock"));
        Do("tap Left");
        Assert.True(Shows("car: Car 7"));
        // Car 7 is not bought, so exactly one price button, its own, shows; car 0 shows none.
        Assert.Equal(new[] { "Buy7" }, PriceButtons());
        for (int car = 6; car >= 0; car--)
        {
            Do("tap Left");
        }
        Assert.True(Shows("car: Car 0"));
        Assert.False(Shows("Left"));
        Assert.Empty(PriceButtons());
        Assert.True(Shows("Go"));
    }

    string[] PriceButtons()
    {
        // Lists the screen's price buttons, whose names start with Buy.
        return screen.Split('\n').Select(l => l.Trim()).Where(l => l.StartsWith("Buy")).ToArray();
    }

    [Fact]
    public void BuyingTakesExactlyThePriceAndOneCoinShortOpensTheNotEnoughCoinsPanel()
    {
        // Car 2 costs 400. With 399 coins the not-enough-coins panel opens and nothing is spent;
        // with 400 the coins drop to exactly 0 and car 2 is marked bought.
        PlayerPrefs.SetInt("coins", 399);
        Do("wait 4", "tap Play", "tap Right", "tap Right", "tap Buy2");
        Assert.True(Shows("NotEnoughCoinsPanel"));
        Assert.False(Shows("GaragePanel"));
        Assert.True(Shows("car: none"));
        Assert.Equal(399, PlayerPrefs.GetInt("coins"));
        PlayerPrefs.SetInt("coins", 400);
        Do("tap Back", "tap Right", "tap Right", "tap Buy2");
        Assert.Equal(0, PlayerPrefs.GetInt("coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("carpurchased2"));
        Assert.True(Shows("Go"));
        Assert.False(Shows("Lock"));
        Assert.False(Shows("Buy2"));
    }

    [Fact]
    public void GoSavesTheCarShownAndOpensLevelSelection()
    {
        // Go saves the shown car's index under car. Level selection shows no car, and the level
        // loads the saved one.
        PlayerPrefs.SetInt("carpurchased3", 1);
        Do("wait 4", "tap Play", "tap Right", "tap Right", "tap Right", "tap Go");
        Assert.Equal(3, PlayerPrefs.GetInt("car"));
        Assert.True(Shows("LevelSelectionPanel"));
        Assert.True(Shows("car: none"));
        Do("tap Level1");
        Assert.True(Shows("car: Car 3"));
    }

    [Fact]
    public void LevelSelectionOpensLevelsUpToTheFurthestReachedAndShowsStars()
    {
        // An unlock of 2 opens Level1 to Level3 and leaves Level4 non-interactable.
        PlayerPrefs.SetInt("unlock", 2);
        int[] stars = { 3, 1, 2, 0, 2 };
        for (int level = 1; level <= 5; level++)
        {
            PlayerPrefs.SetInt("Level" + level + "Stars", stars[level - 1]);
        }
        Do("wait 4", "tap Play", "tap Go");
        Assert.True(Shows("Level3"));
        Assert.True(Shows("Level4 (not interactable)"));
        GameObject[] buttons = Find<LevelsUpdation>().levelButtons;
        for (int level = 1; level <= 5; level++)
        {
            // Each button's first three children show the stars: gold for each star earned, then
            // silver for the rest, so 2 stars give gold, gold, silver.
            string[] sprites = Enumerable.Range(0, 3).Select(s => buttons[level - 1].transform.GetChild(s).gameObject.GetComponent<Image>().sprite.name).ToArray();
            Assert.Equal(stars[level - 1], sprites.Count(s => s == "gold"));
            Assert.Equal(3 - stars[level - 1], sprites.Skip(stars[level - 1]).Count(s => s == "silver"));
        }
        Do("tap Level3");
        Assert.StartsWith("== Downtown 1 ==", screen);
        // Level 3 loads the Downtown 1 scene and saves unlocklevel as its zero-based index, 2.
        Assert.Equal(2, PlayerPrefs.GetInt("unlocklevel"));
    }
}
