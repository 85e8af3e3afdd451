/*
 * Opens each kind of drink, taps FruitButton and checks how the fruit panel is filled and sized,
 * how a tapped fruit becomes a Thing in GameUI.Instance.ReturnList with its sound, the cap of
 * MaxFruitCount fruits, and buying locked fruits with coins or an ad. Rows gives the number of
 * fruit cells in each row of the panel and Toppings the names of its topping objects.
 */
using System.Linq;
using GlobalStatsLib;
using UnityEngine;
using Xunit;

/// <summary>
/// The fruit panel, adding a fruit and buying one.
/// </summary>
public class FruitTests : Play
{
    private static int[] Rows()
    {
        RectTransform rows = popFruitHanddler.inst.PerentTransformToFruit;
        return Enumerable.Range(0, rows.childCount).Select(i => rows.GetChild(i).childCount).ToArray();
    }

    private static string[] Toppings()
    {
        RectTransform toppings = popFruitHanddler.inst.PerentTransformToToople;
        return Enumerable.Range(0, toppings.childCount).Select(i => toppings.GetChild(i).name).ToArray();
    }

    private static float Height(GameObject go)
    {
        return go.GetComponent<RectTransform>().rect.height;
    }

    [Fact]
    public void TheFruitPanelOfAnAdsDrinkHoldsEveryFruitInRowsOfFive()
    {
        Open("AdsDrink");
        Do("tap FruitButton");
        // The ads drink shows 21 fruits split 5, 5, 5, 5 and 1, every topping name in order, and a
        // panel 600 high.
        Assert.Equal(new[] { 5, 5, 5, 5, 1 }, Rows());
        Assert.Equal(Scenes.ToppingNames.Select(n => n + "(Clone)"), Toppings());
        Assert.Equal(600f, Height(popFruitHanddler.inst.gameObject));
    }

    [Fact]
    public void AFreeDrinkOffersAFewFruitsSizedByCountAndFruit3()
    {
        Open("FreeDrink");
        Do("tap FruitButton");
        int count = Rows().Sum();
        // The free drink offers 4 to 6 fruits. Worked sizes: up to five fit one row, giving a 440
        // panel and a 120 scroll area; six need a second row, adding 140 to each, 580 and 260.
        Assert.InRange(count, 4, 6);
        Assert.Equal(count <= 5 ? new[] { count } : new[] { 5, count - 5 }, Rows());
        Assert.Equal(count <= 5 ? 440f : 580f, Height(popFruitHanddler.inst.gameObject));
        Assert.Equal(count <= 5 ? 120f : 260f, Height(popFruitHanddler.inst.ScrollRectDown));
        // Three distinct toppings are offered, with fruit3 first.
        Assert.Equal(3, Toppings().Length);
        Assert.Equal("fruit3(Clone)", Toppings()[0]);
        Assert.Equal(3, Toppings().Distinct().Count());
    }

    [Fact]
    public void ACoinsDrinkOffersMostFruits()
    {
        Open("CoinsDrink");
        Do("tap FruitButton");
        // The coins drink offers 16 to 21 fruits and four toppings.
        Assert.InRange(Rows().Sum(), 16, 21);
        Assert.Equal(4, Toppings().Length);
    }

    [Fact]
    public void AnUnlockedFruitGoesIntoTheDrinkWithItsScoresAndSound()
    {
        Open("AdsDrink");
        Do("tap FruitButton");
        // Clears the output so the first fruit's sound is read alone.
        Said();
        Do("tap ice");
        Assert.Contains("[sound] empty_ice", Said());
        // The ice becomes the only entry of ReturnList: an ice_piece clone worth 1 point, marked
        // as added to an empty glass and placed within x -1..1 and y -2..2.
        var ice = GameUI.Instance.ReturnList.Single().GetComponent<Thing>();
        Assert.Equal("ice_piece(Clone)", ice.name);
        Assert.Equal(1, ice.scores);
        Assert.True(ice.addedToEmpty);
        Assert.InRange(ice.transform.position.x, -1f, 1f);
        Assert.InRange(ice.transform.position.y, -2f, 2f);
        // A second fruit plays coktail_splash instead and is not marked as added to an empty
        // glass.
        Do("tap lemon");
        Assert.Contains("[sound] coktail_splash", Said());
        Assert.False(GameUI.Instance.ReturnList[1].GetComponent<Thing>().addedToEmpty);
    }

    [Fact]
    public void AFruitThatIsNotIceSoundsItsOwnInAnEmptyGlass()
    {
        Open("AdsDrink");
        Do("tap FruitButton", "tap lemon");
        // A fruit other than ice in an empty glass plays coctail_empty rather than empty_ice.
        Assert.Contains("[sound] coctail_empty", Said());
    }

    [Fact]
    public void TheDrinkTakesMaxFruitCountThenToasts()
    {
        Open("AdsDrink");
        Do("tap FruitButton");
        // MaxFruitCount taps are taken without a toast; one more shows the long toast and
        // ReturnList stays at MaxFruitCount.
        for (int i = 0; i < popFruitHanddler.inst.MaxFruitCount; i++) Do("tap lemon");
        Assert.DoesNotContain("ShowToast", Said());
        Do("tap lemon");
        Assert.Contains("[android] Native.ShowToast(Maximum fruit reached!, True)", Said());
        Assert.Equal(popFruitHanddler.inst.MaxFruitCount, GameUI.Instance.ReturnList.Count);
    }

    [Fact]
    public void ALockedFruitIsBoughtForGood()
    {
        Open("AdsDrink");
        Do("tap FruitButton");
        // Worked purchase: 30 coins, orange costs 20, so Yes leaves 10; the first tap only opens
        // the dialog and adds nothing, the tap after Yes adds the fruit.
        GlobalStats.Scores = 30;
        Do("tap orange");
        Assert.Equal("The additive cost 20 coins. Buy?", Dialog);
        Assert.Empty(GameUI.Instance.ReturnList);
        Do("tap Yes");
        Assert.Equal(10, GlobalStats.Scores);
        Assert.False(Find<InstFruitButton>("orange").lockObject.activeSelf);
        Do("tap orange");
        Assert.Single(GameUI.Instance.ReturnList);

        // After Game reloads the bought orange is still unlocked and cherry stays locked, so the
        // purchase is kept per fruit.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Game");
        Do("wait 0.1", "tap FruitButton");
        Assert.False(Find<InstFruitButton>("orange").isLock);
        Assert.True(Find<InstFruitButton>("cherry").isLock);
    }

    [Fact]
    public void ALockedFruitWithTooFewCoinsOffersAnAd()
    {
        Open("AdsDrink");
        Do("tap FruitButton");
        // With 19 coins, one short of orange's 20, the dialog offers an ad; Yes adds 50, giving
        // 69, and the fruit stays locked.
        GlobalStats.Scores = 19;
        Do("tap orange");
        Assert.Equal(Localization.inst.GetString("main_need"), Dialog);
        Do("tap Yes");
        Assert.Equal(69, GlobalStats.Scores);
        Assert.True(Find<InstFruitButton>("orange").isLock);
    }
}
