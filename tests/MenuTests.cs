/*
 * Boots at the start menu and checks its buttons: Play loading the Select scene after an
 * interstitial, the store and policy links, the license popup, quitting with back and Russian
 * labels; then, on the selection screen, opening, buying or ad-unlocking drinks and getting coins
 * for an ad.
 */
using GlobalStatsLib;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The start menu, the drink selection and coins for an ad.
/// </summary>
public class MenuTests : Play
{
    [Fact]
    public void PlayLoadsTheSelectionAndShowsTheInterstitial()
    {
        Boot();
        Do("tap Play");
        // The click, the interstitial and the scene load must appear in this order on consecutive
        // lines.
        Assert.Contains("[sound] click\n[ad] interstitial between-scenes\n[scene] Select", Said());
        Assert.NotNull(Find<SelectUI>("SelectUI"));
        Assert.Null(Find<StartUI>("StartUI"));
    }

    [Fact]
    public void MoreGamesOpensTheStoreAfterTheClickAndDropsTapsInItsWindow()
    {
        Boot();
        // Two quick taps print no link at once; a second later exactly one store link appears, so
        // the second tap fell within the first one's window.
        Do("tap MoreGames", "tap MoreGames");
        Assert.DoesNotContain("[url]", Said());
        Do("wait 1");
        Assert.Equal(1, Count(Said(), "[url] market://search?q=pub:SelteMex"));
        // Half a second later the window is over and a new tap opens the store again. Count gives
        // occurrences as the split pieces minus one.
        Do("wait 0.5", "tap MoreGames", "wait 1");
        Assert.Equal(1, Count(Said(), "[url] market://"));
    }

    [Fact]
    public void PolicyLicenseAndBack()
    {
        Boot();
        Do("tap Policy", "tap License");
        Assert.Contains("[url] https://policy.example/privacy", Said());
        Assert.True(popupInitText.Instance.LicensePopUpObjects.activeSelf);
        // Back quits, seen both in the output and in Engine.quit.
        Do("back");
        Assert.Contains("[quit]", Said());
        Assert.True(Engine.quit);
    }

    [Fact]
    public void ARussianDeviceRelabelsTheMenu()
    {
        Boot(SystemLanguage.Russian);
        Assert.Equal("Лицензия", Find<Text>("License").text);
        Assert.Equal("Политика конфиденциальности", Find<Text>("PoliceText").text);
        Assert.Equal("Играть", Find<Text>("PlayLabel").text);
        // Booting again in English restores the English labels.
        Boot();
        Assert.Equal("License", Find<Text>("License").text);
        Assert.Equal("Play", Find<Text>("PlayLabel").text);
    }

    [Fact]
    public void AnUnlockedDrinkOpensTheGameWithIt()
    {
        Boot();
        // The free drink is unlocked from the start, so one tap opens Game with item index 0.
        Do("tap Play", "tap FreeDrink");
        Assert.Contains("[scene] Game", Said());
        Assert.Equal(0, Game.itemIndex);
        Assert.NotNull(Find<Drink>("Drink"));
    }

    [Fact]
    public void ALockedCoinsDrinkIsBoughtWhenCoinsCoverIt()
    {
        Boot();
        // Worked purchase: with 0 coins the locked coins drink offers coins for an ad; with 60 the
        // buy dialog for 50 appears, and Yes closes it leaving 10.
        Do("tap Play", "tap CoinsDrink");
        Assert.Equal("You don't have enough coins. Viewing ads for 50 coins?", Dialog);
        Do("tap Close");
        GlobalStats.Scores = 60;
        Do("tap CoinsDrink");
        Assert.Equal("The drink cost 50 coins. Buy?", Dialog);
        Do("tap Yes");
        Assert.Null(Dialog);
        Assert.Equal(10, GlobalStats.Scores);
        Assert.False(Find<SelectUI>("SelectUI").lockObjects[2].activeSelf);
        // Once bought, a tap opens Game with index 2 and takes no more coins.
        Do("tap CoinsDrink");
        Assert.Equal(2, Game.itemIndex);
        Assert.Equal(10, GlobalStats.Scores);
    }

    [Fact]
    public void ALockedAdsDrinkIsUnlockedByAnAd()
    {
        Boot();
        Do("tap Play", "tap AdsDrink");
        Assert.Equal("Open new element for viewing ads?", Dialog);
        // The ads drink is unlocked by a rewarded video, with no coins spent.
        Do("tap Yes");
        Assert.Contains("[ad] rewardedVideo watched", Said());
        Assert.False(Find<SelectUI>("SelectUI").lockObjects[1].activeSelf);
        Assert.Equal(0, GlobalStats.Scores);
        Do("tap AdsDrink");
        Assert.Equal(1, Game.itemIndex);
    }

    [Fact]
    public void TheDrinkLocksStartByTypeAndAreKept()
    {
        Boot();
        Do("tap Play");
        // Locks start as free, ads and coins drink, in that order; after unlocking the ads drink
        // and reloading Select, two frames later it still shows unlocked.
        Assert.Equal(new[] { false, true, true }, System.Array.ConvertAll(Find<SelectUI>("SelectUI").lockObjects, l => l.activeSelf));
        Do("tap AdsDrink", "tap Yes");
        UnityEngine.SceneManagement.SceneManager.LoadScene("Select");
        Player.Frames(2);
        Assert.False(Find<SelectUI>("SelectUI").lockObjects[1].activeSelf);
    }

    [Fact]
    public void CoinsForAnAd()
    {
        Boot();
        Do("tap Play", "tap Coins");
        Assert.Equal("Viewing ads for 50 coins?", Dialog);
        // Yes adds popMoneyCoins; Close declines and adds nothing.
        Do("tap Yes");
        Assert.Null(Dialog);
        Assert.Equal(GlobalStats.popMoneyCoins, GlobalStats.Scores);
        Do("tap Coins", "tap Close");
        Assert.Equal(GlobalStats.popMoneyCoins, GlobalStats.Scores);
    }
}
