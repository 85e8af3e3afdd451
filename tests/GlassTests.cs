/*
 * Opens a drink, taps GlassButton and checks the glass and sticker cells it builds, choosing and
 * clearing a glass and its stickers, the changing sticker sprite, and purchases with coins or an
 * ad. The helpers read the chosen glass image, the sprite names of the stickers placed as its
 * children, the sticker cells per row and the SelectedObject marks of the cells; All matches only
 * names ending in "(Clone)", so only spawned cells count.
 */
using System.Linq;
using GlobalStatsLib;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The glass panel, choosing glasses and stickers, and buying them.
/// </summary>
public class GlassTests : Play
{
    private static int[] StickerRows()
    {
        RectTransform rows = GlassAndStickersPopup.Instance.StickersTransform;
        return Enumerable.Range(0, rows.childCount).Select(i => rows.GetChild(i).childCount).ToArray();
    }

    private static Image Glass
    {
        get { return GlassAndStickersPopup.Instance.glassImage; }
    }

    private static string[] StickersOnGlass()
    {
        return Enumerable.Range(0, Glass.transform.childCount)
                         .Select(i => Glass.transform.GetChild(i).GetComponent<Image>().sprite.name).ToArray();
    }

    private static bool[] GlassMarks()
    {
        return All<glass_button>("GlassCell").Select(g => g.SelectedObject.activeSelf).ToArray();
    }

    private static bool[] StickerMarks()
    {
        return All<sticker_button>("StickerCell").Select(s => s.SelectedObject.activeSelf).ToArray();
    }

    [Fact]
    public void TheGlassPanelOffersEveryGlassAndStickerOfAnAdsDrinkWithGlassOneChosen()
    {
        Open("AdsDrink");
        Do("tap GlassButton");
        // The ads drink offers every glass and 16 stickers in rows of 5, 5, 5 and 1, none flagged
        // DontneedSticker; glass_1 is chosen and alone marked, and the scroll area is 400 high.
        Assert.Equal(Scenes.Glasses, All<glass_button>("GlassCell").Length);
        Assert.Equal(new[] { 5, 5, 5, 1 }, StickerRows());
        Assert.DoesNotContain(All<sticker_button>("StickerCell"), s => s.SickerInfo.DontneedSticker);
        Assert.Equal("glass_1", Glass.sprite.name);
        Assert.Equal(new[] { true, false, false, false }, GlassMarks());
        Assert.Equal(400f, GlassAndStickersPopup.Instance.ScrollRectOBJ.GetComponent<RectTransform>().rect.height);
    }

    [Fact]
    public void AFreeDrinkOffersTenStickersInAShorterPanel()
    {
        // The free drink offers ten distinct stickers in two rows, with a 260 scroll area inside a
        // 550 panel.
        Open("FreeDrink");
        Do("tap GlassButton");
        Assert.Equal(new[] { 5, 5 }, StickerRows());
        Assert.Equal(10, All<sticker_button>("StickerCell").Select(s => s.SickerInfo).Distinct().Count());
        Assert.Equal(260f, GlassAndStickersPopup.Instance.ScrollRectOBJ.GetComponent<RectTransform>().rect.height);
        Assert.Equal(550f, GlassAndStickersPopup.Instance.GetComponent<RectTransform>().rect.height);
    }

    [Fact]
    public void AFreeDrinkOffersEveryStickerWhenFewerThanTenExist()
    {
        Open("FreeDrink");
        // Keeping only the first six stickers before the panel opens gives rows of 5 and 1, so
        // with fewer than ten all are offered.
        Fruits.Instance.stickersList.RemoveRange(6, Scenes.Stickers - 6);
        Do("tap GlassButton");
        Assert.Equal(new[] { 5, 1 }, StickerRows());
    }

    [Fact]
    public void ACoinsDrinkOffersFifteenStickers()
    {
        Open("CoinsDrink");
        Do("tap GlassButton");
        // The coins drink offers fifteen stickers in three rows, none flagged DontneedSticker.
        Assert.Equal(new[] { 5, 5, 5 }, StickerRows());
        Assert.DoesNotContain(All<sticker_button>("StickerCell"), s => s.SickerInfo.DontneedSticker);
    }

    [Fact]
    public void GlassesAndStickersAreChosenToggledAndCleared()
    {
        Open("AdsDrink");
        Do("tap GlassButton", "tap StickerCell 1");
        // Remove(9) keeps the first nine characters, "sticker_1", dropping the frame part that
        // follows.
        Assert.Equal(new[] { "sticker_1" }, StickersOnGlass().Select(s => s.Remove(9)));
        // Another sticker replaces the first and takes the mark; tapping the chosen one again
        // removes it and clears every mark.
        Do("tap StickerCell 2");
        Assert.Equal(new[] { "sticker_2" }, StickersOnGlass().Select(s => s.Remove(9)));
        Assert.Equal(new[] { false, true }, StickerMarks().Take(2));
        Do("tap StickerCell 2");
        Assert.Empty(StickersOnGlass());
        Assert.DoesNotContain(true, StickerMarks());

        // Tapping the chosen glass unselects it: the image loses its sprite and turns fully
        // transparent, and its stickers and all marks are cleared.
        Do("tap StickerCell 1", "tap GlassCell 1");
        Assert.Null(Glass.sprite);
        Assert.Equal(0f, Glass.color.a);
        Assert.Empty(StickersOnGlass());
        Assert.DoesNotContain(true, GlassMarks());
        Assert.DoesNotContain(true, StickerMarks());
        Said();
        // Without a glass a sticker is refused with a long toast and nothing is placed; choosing
        // the glass again makes it opaque.
        Do("tap StickerCell 1");
        Assert.Contains("ShowToast(You can not add sticker, the glass is not selected!, True)", Said());
        Assert.Empty(StickersOnGlass());
        Do("tap GlassCell 1");
        Assert.Equal(1f, Glass.color.a);
    }

    [Fact]
    public void APlacedStickerChangesItsSpriteOverTime()
    {
        Open("AdsDrink");
        Do("tap GlassButton", "tap StickerCell 1");
        // Twelve samples 0.7 seconds apart cover 8.4 seconds; the sprite must change at least once
        // while every name keeps the sticker_1_ prefix.
        var seen = Enumerable.Range(0, 12).Select(_ =>
        {
            Do("wait 0.7");
            return StickersOnGlass().Single();
        }).ToList();
        Assert.True(seen.Distinct().Count() > 1);
        Assert.All(seen, s => Assert.StartsWith("sticker_1_", s));
    }

    [Fact]
    public void AGlassAndAStickerAreBoughtAndTooFewCoinsOfferAnAd()
    {
        Open("AdsDrink");
        Do("tap GlassButton");
        // Worked purchase: 60 coins, glass 3 costs 30, leaving 30; the first tap opens the dialog,
        // the tap after Yes chooses glass_3.
        GlobalStats.Scores = 60;
        Do("tap GlassCell 3");
        Assert.Equal("The glass cost 30 coins. Buy?", Dialog);
        Do("tap Yes", "tap GlassCell 3");
        Assert.Equal(30, GlobalStats.Scores);
        Assert.False(All<glass_button>("GlassCell")[2].lockObject.activeSelf);
        Assert.Equal("glass_3", Glass.sprite.name);

        // Sticker 3 also costs 30, leaving 0; stickersList index 2 is that third sticker, now
        // unlocked and placed on the glass.
        Do("tap StickerCell 3");
        Assert.Equal("The sticker cost 30 coins. Buy?", Dialog);
        Do("tap Yes", "tap StickerCell 3");
        Assert.Equal(0, GlobalStats.Scores);
        Assert.False(Fruits.Instance.stickersList[2].isLock);
        Assert.Single(StickersOnGlass());

        // With no coins left, both sticker 4 and glass 2 open the dialog offering coins for an ad.
        Do("tap StickerCell 4");
        Assert.Equal(Localization.inst.GetString("main_need"), Dialog);
        Do("tap Close", "tap GlassCell 2");
        Assert.Equal(Localization.inst.GetString("main_need"), Dialog);
    }

    [Fact]
    public void EachTierOpensItsOwnPriceDialog()
    {
        Open("AdsDrink");
        Do("tap FruitButton");
        GlobalStats.Scores = 100;
        // No dialog is closed between taps inside the loops; each tap's dialog text is checked
        // against that item's price.
        foreach (string fruit in new[] { "orange", "cherry", "strawberry" })
        {
            var button = Find<InstFruitButton>(fruit);
            Do("tap " + fruit);
            Assert.Equal("The additive cost " + button.price + " coins. Buy?", Dialog);
        }

        Do("tap Close", "tap GlassButton");
        for (int n = 2; n <= 4; n++)
        {
            Do("tap GlassCell " + n);
            Assert.Equal("The glass cost " + All<glass_button>("GlassCell")[n - 1].price + " coins. Buy?", Dialog);
        }

        for (int n = 3; n <= 5; n++)
        {
            Do("tap StickerCell " + n);
            Assert.Equal("The sticker cost " + All<sticker_button>("StickerCell")[n - 1].price + " coins. Buy?", Dialog);
        }

        // Glass prices 25, 30, 20 and sticker prices 30, 20, 25 use only the three values 20, 25
        // and 30.
        Assert.Equal(new[] { 25.0, 30, 20 }, All<glass_button>("GlassCell").Skip(1).Select(g => g.price));
        Assert.Equal(new[] { 30.0, 20, 25 }, All<sticker_button>("StickerCell").Skip(2).Take(3).Select(s => s.price));
    }
}
