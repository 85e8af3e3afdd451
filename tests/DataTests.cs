/*
 * Checks, through the Play helpers, the game's text and storage services: localized strings that
 * follow Application.systemLanguage, native plugin calls seen as printed "[android]" lines, coins
 * and lock flags kept in PlayerPrefs, the price of each coastType tier, and the colour and bool
 * helpers of MyUtils. Most tests call Boot first, so each starts from a freshly booted game.
 */
using System.Linq;
using GlobalStatsLib;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Texts, the native features, coins and locks.
/// </summary>
public class DataTests : Play
{
    [Fact]
    public void LocalizationFollowsTheDeviceLanguageWithPrices()
    {
        Boot();
        // The price is built into the text: the drink line reads 50 coins, the same figure as the
        // first coastType tier.
        Assert.Equal("The drink cost 50 coins. Buy?", Localization.inst.GetString("selector_buy"));
        // An unknown key gives "parse error" here, while LanguageController returns the key
        // itself.
        Assert.Equal("parse error", Localization.inst.GetString("nothing"));
        // The language changes after Boot without a new boot, so the Russian result shows that
        // Localization reads the device language on each call.
        Application.systemLanguage = SystemLanguage.Russian;
        Assert.Equal("Стикер стоит 25 монет. Купить?", Localization.inst.GetString("stick_m"));
        // Localization gives Ukrainian the Russian texts, unlike LanguageController, which answers
        // Ukrainian in English.
        Application.systemLanguage = SystemLanguage.Ukrainian;
        Assert.Equal("Добавка стоит 30 монет. Купить?", Localization.inst.GetString("game_bay_h"));
    }

    [Fact]
    public void LanguageControllerHasRussianAndEnglishOnly()
    {
        Boot(SystemLanguage.Russian);
        Assert.Equal("Да", LanguageController.GetString("yes"));
        Application.systemLanguage = SystemLanguage.Ukrainian;
        Assert.Equal("Yes", LanguageController.GetString("yes"));
        Assert.Equal("nothing", LanguageController.GetString("nothing"));
    }

    [Fact]
    public void TheDialogAndPriceLabelsFollowLanguageAndPrice()
    {
        Boot(SystemLanguage.Russian);
        Assert.Equal("Да", popupInitText.Instance.DoText.text);
        // Open boots again with the default English, so the label switches from "Да" to "Yes".
        Open("FreeDrink");
        Assert.Equal("Yes", popupInitText.Instance.DoText.text);
        Assert.Equal("30", Find<Text>("PriceLabel").text);
    }

    [Fact]
    public void NativeFeaturesReachTheJavaPlugin()
    {
        Boot();
        // Said returns everything printed since the last call, here the whole boot, which must
        // include the context call.
        Assert.Contains("[android] Native.SetContext(com.unity3d.player.UnityPlayer.currentActivity)", Said());
        NativeFeatues.inst.ShowShortToast("short");
        NativeFeatues.inst.ShowLongToast("long");
        NativeFeatues.inst.ShowAlertDialog();
        NativeFeatues.inst.Share();
        NativeFeatues.inst.OpenCamera();
        NativeFeatues.inst.SendNotification();
        // Each call prints one line, in call order; ShowToast's flag is False for the short toast
        // and True for the long one. RemoveEmptyEntries drops the empty piece after the last
        // newline.
        Assert.Equal(new[]
        {
            "[android] Native.ShowToast(short, False)",
            "[android] Native.ShowToast(long, True)",
            "[android] Native.ShowAlertDialog(This is alert dialog title., Sample message, Dismiss, True)",
            "[android] Native.Share(This is shared text., Example share intent)",
            "[android] Native.OpenCamera()",
            "[android] Native.SendNotification(Notification title, Notification content)"
        }, Said().Split('\n', System.StringSplitOptions.RemoveEmptyEntries));
    }

    [Fact]
    public void CoinsAndLocksAreKeptInPlayerPrefs()
    {
        Boot();
        Assert.Equal(0, GlobalStats.Scores);
        GlobalStats.Scores = 35;
        Assert.Equal("35", PlayerPrefs.GetString("Scores"));
        Assert.Equal(35, GlobalStats.Scores);

        // The lock is stored by NumericKey: StartLOCKED only gives a starting state, so clearing
        // it later leaves the glass locked, while setting isLock to false is kept and a new
        // Glasses with key 9 reads unlocked.
        var glass = new Glasses { NumericKey = 9, StartLOCKED = true };
        Assert.True(glass.isLock);
        glass.StartLOCKED = false;
        Assert.True(glass.isLock);
        glass.isLock = false;
        Assert.False(new Glasses { NumericKey = 9, StartLOCKED = true }.isLock);
        // A Stickers with key 9 and no keyLock also reads unlocked, but keyLock "sticker_" makes
        // it locked, so keyLock is part of the stored key.
        Assert.False(new Stickers { NumericKey = 9, StartLOCKED = true }.isLock);
        Assert.True(new Stickers { NumericKey = 9, StartLOCKED = true, keyLock = "sticker_" }.isLock);
    }

    [Fact]
    public void EachTierHasItsPrice()
    {
        // Prices follow the declaration order of coastType; 50.0 makes the expected array double,
        // like GetPrceForType.
        Assert.Equal(new[] { 50.0, 20, 25, 30, 20, 25, 30, 0 },
            System.Enum.GetValues<coastType>().Select(GlobalStats.GetPrceForType));
    }

    [Fact]
    public void MyUtilsBlendsColoursAndStoresBools()
    {
        Boot();
        var image = new GameObject("image", typeof(Image)).GetComponent<Image>();
        // Worked numbers: argument 0 gives gray (0.5); 0.5 toward white gives 0.75, halfway from
        // 0.5 to 1; 1 toward transparent black leaves 0.75 unchanged.
        image.ToGray(0f);
        Assert.Equal(Color.gray, image.color);
        image.ToWhite(0.5f);
        Assert.Equal(new Color(0.75f, 0.75f, 0.75f, 1f), image.color);
        image.ToColor(new Color(0f, 0f, 0f, 0f), 1f);
        Assert.Equal(new Color(0.75f, 0.75f, 0.75f, 1f), image.color);

        // Loading a missing bool gives false and also stores 0 under that key, so HasKey is true
        // afterwards.
        Assert.False(MyUtils.LoadBool("flag"));
        Assert.Equal(0, PlayerPrefs.GetInt("flag"));
        Assert.True(PlayerPrefs.HasKey("flag"));
        MyUtils.SaveBool("flag", true);
        Assert.True(MyUtils.LoadBool("flag"));
    }
}
