// The game's scenes, built as the inspector wires them: just the objects and fields that the
// scripts use, with blank art.
using System;
using System.Collections.Generic;
using System.Linq;
using GlobalStatsLib;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Order matters: index 0 becomes the ice button, indices below UnlockedFruits start unlocked,
    /// and the index modulo 3 picks the price tier.
    /// </summary>
    public static readonly string[] FruitNames =
    {
        "ice", "lemon", "lime", "orange", "cherry", "strawberry", "mint", "raspberry", "blueberry", "kiwi", "pineapple",
        "mango", "peach", "apple", "pear", "grape", "melon", "banana", "plum", "coconut", "passionfruit"
    };

    /// <summary>
    /// The first three fruits start unlocked; the rest go over the three fruit tiers.
    /// </summary>
    public const int UnlockedFruits = 3;

    public static readonly string[] ToppingNames = { "straw", "umbrella", "fruit3", "cherry_top" };
    public const int Glasses = 4;
    public const int Stickers = 17;

    /// <summary>
    /// These are the names passed to SceneManager.LoadScene: Player.Boot loads "Start" and SelectUI
    /// loads "Game".
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene("Start", BuildStart);
        Engine.RegisterScene("Select", BuildSelect);
        Engine.RegisterScene("Game", BuildGame);
    }

    /// <summary>
    /// Besides the start screen, this builds the objects whose Awake keeps the first instance and
    /// calls DontDestroyOnLoad (Fruits and the ad and sound controllers), so they come with the
    /// first scene and live on through Select and Game.
    /// </summary>
    private static void BuildStart()
    {
        var ui = Make("StartUI", null).AddComponent<StartUI>();
        ui.playButton = NewButton("Play", ui.transform);
        // The label carries both texts: Text holds the English one, and LocalizeText.text_ru holds
        // the Russian one.
        var label = Make("PlayLabel", ui.playButton.transform, typeof(Text), typeof(LocalizeText));
        label.GetComponent<Text>().text = "Play";
        label.GetComponent<LocalizeText>().text_ru = "Играть";
        ui.moreGamesButton = NewButton("MoreGames", ui.transform);
        ui.policyButton = NewButton("Policy", ui.transform);
        ui.PoliceText = Label("PoliceText", ui.policyButton.transform, "Privacy Policy");
        ui.LicenseButton = NewButton("License", ui.transform);
        ui.LicenseButton.gameObject.AddComponent<Text>().text = "License";

        var popup = Make("Popup", null).AddComponent<popupInitText>();
        // The dialog and the license popup both start hidden, with the description and button
        // texts left empty.
        popup.bodyObject = Make("Dialog", popup.transform);
        popup.bodyObject.SetActive(false);
        popup.description = Label("Description", popup.bodyObject.transform, "");
        popup.do_ = NewButton("Yes", popup.bodyObject.transform);
        popup.DoText = Label("DoText", popup.do_.transform, "");
        popup.close_ = NewButton("Close", popup.bodyObject.transform);
        popup.LicensePopUpObjects = Make("LicensePopup", popup.transform);
        popup.LicensePopUpObjects.SetActive(false);
        Label("LicenseText", popup.LicensePopUpObjects.transform, "License terms");

        Make("NativeFeatues", null, typeof(NativeFeatues));
        // SoundController.Play looks clips up by name with First, so a name missing here throws
        // InvalidOperationException there; "click" is the clip SoundPlayer plays.
        Make("SoundController", null, typeof(SoundController)).GetComponent<SoundController>().clip = new[]
        {
            new AudioClip("click", 0.5f), new AudioClip("idle", 30f), new AudioClip("empty_ice", 1f),
            new AudioClip("coctail_empty", 1f), new AudioClip("coktail_splash", 1f)
        };
        // AdmobController.Start reads interstitialId later for CreateInterstitialAd.
        Make("AdmobController", null, typeof(AdmobController)).GetComponent<AdmobController>().interstitialId = "between-scenes";
        Make("ShowUnityAd", null, typeof(ShowUnityAd)).GetComponent<ShowUnityAd>().gameId = "game";
        BuildFruits();
    }

    private static void BuildFruits()
    {
        var fruits = Make("Fruits", null).AddComponent<Fruits>();
        // The drinks come in the fixed order free, ads, coins; SelectUI's button i stands for
        // This_List[i], so this order must match the FreeDrink, AdsDrink and CoinsDrink buttons.
        fruits.This_List = new[] { coctailType.free, coctailType.ads, coctailType.coins }
                           .Select(t => new FruitType { thisTypeToStickers = t }).ToList();
        coastType[] fruitTiers = { coastType.fruit, coastType.fruitMedium, coastType.fruitHard };
        // The tier is the index modulo 3, and only indices from UnlockedFruits up are locked:
        // "lemon" (1) is fruitMedium and open, "cherry" (4) is fruitMedium and locked, and "mango"
        // (11) is fruitHard and locked.
        fruits.FruitsList = FruitNames.Select((n, i) => FruitButton(n, fruitTiers[i % 3], i >= UnlockedFruits)).ToList();
        // Only the first fruit, "ice", is flagged as ice.
        fruits.FruitsList[0].GetComponent<InstFruitButton>().isIce = true;
        // Toppings reuse the fruit button; all of them are tier fruit and unlocked.
        fruits.UpFruitAndToople = ToppingNames.Select(n => FruitButton(n, coastType.fruit, false)).ToList();

        coastType[] glassTiers = { coastType.glass_s_c, coastType.glass_m_c, coastType.glass_h_c };
        // k starts at 1, and only glass 1 starts unlocked; the tier cycles by (k - 1) % 3, so
        // glass 4 is glass_s_c again.
        fruits.glassesList = Enumerable.Range(1, Glasses).Select(k => new Glasses
        {
            NumericKey = k,
            StartLOCKED = k != 1,
            coastType = glassTiers[(k - 1) % 3],
            SpriteButton = new Sprite("glass_" + k + "_button"),
            spriteInScene = new Sprite("glass_" + k)
        }).ToList();

        // One prefab is shared by every sticker, so stickers differ only in their data.
        GameObject stickerObject = Prefab("StickerObject", typeof(Image), typeof(animationStickers));
        // Stickers 1 and 2 start unlocked, and the last, 17, is marked DontneedSticker; sticker 5
        // gets tier glass_m_c ((5 - 1) % 3 = 1) and the sprites sticker_5_1 to sticker_5_3.
        fruits.stickersList = Enumerable.Range(1, Stickers).Select(k => new Stickers
        {
            NumericKey = k,
            keyLock = "sticker_",
            StartLOCKED = k > 2,
            coastType = glassTiers[(k - 1) % 3],
            DontneedSticker = k == Stickers,
            Name = "sticker " + k,
            buttonSprite = new Sprite("sticker_" + k + "_button"),
            spListToInstance = Enumerable.Range(1, 3).Select(f => new Sprite("sticker_" + k + "_" + f)).ToList(),
            prefabObjectToInstantiate = stickerObject
        }).ToList();
    }

    /// <summary>
    /// A fruit cell is a shop cell plus InstFruitButton, whose InstObjects holds one piece prefab
    /// carrying Thing, the component that stores a piece's scores in the drink.
    /// </summary>
    private static GameObject FruitButton(string name, coastType tier, bool locked)
    {
        GameObject cell = Cell(name, out GameObject lockObject, out Text price);
        var fruit = cell.AddComponent<InstFruitButton>();
        fruit.isLock = locked;
        fruit.coastType = tier;
        fruit.lockObject = lockObject;
        fruit.coastText = price;
        fruit.InstObjects = new List<GameObject> { Prefab(name + "_piece", typeof(Thing)) };
        return cell;
    }

    private static void BuildSelect()
    {
        var select = Make("SelectUI", null).AddComponent<SelectUI>();
        // Buttons are made in This_List order, and each gets one Lock overlay at the same index,
        // which SelectUI shows or hides by that index.
        select.drinkButtons = new[] { "FreeDrink", "AdsDrink", "CoinsDrink" }.Select(n => NewButton(n, select.transform)).ToArray();
        select.lockObjects = select.drinkButtons.Select(b => Make("Lock", b.transform)).ToArray();
        // The coins button is a root object of its own, with popupOpenInGame; BuildGame adds an
        // identical one.
        NewButton("Coins", null).gameObject.AddComponent<popupOpenInGame>();
    }

    private static void BuildGame()
    {
        // GameUI is made first because Drink.Update reads GameUI.Instance every frame, and
        // GameUI's Awake sets it.
        Make("GameUI", null, typeof(GameUI));
        var drink = Make("Drink", null).AddComponent<Drink>();
        drink.LeftBordToCreate = Make("LeftBord", drink.transform).transform;
        drink.LeftBordToCreate.position = new Vector3(-1f, -2f, 0f);
        drink.RightBordToCreate = Make("RightBord", drink.transform).transform;
        drink.RightBordToCreate.position = new Vector3(1f, 2f, 0f);
        // The glass image under Drink starts fully transparent (alpha 0); GlassPanel is handed
        // this same Image.
        var glass = Make("Glass", drink.transform, typeof(Image)).GetComponent<Image>();
        glass.color = new Color(1f, 1f, 1f, 0f);

        // checker_popup gets the two panel buttons, their idle and open sprites, the hidden glass
        // hint and the two panels built below.
        var panels = Make("Panels", null).AddComponent<checker_popup>();
        panels.f_button = NewButton("FruitButton", panels.transform);
        panels.g_butoon = NewButton("GlassButton", panels.transform);
        panels.f_idle = new Sprite("fruits_idle");
        panels.f_open = new Sprite("fruits_open");
        panels.g_idle = new Sprite("glasses_idle");
        panels.g_open = new Sprite("glasses_open");
        panels.startColorImage = Make("GlassHint", panels.g_butoon.transform, typeof(Image)).GetComponent<Image>();
        panels.startColorImage.color = new Color(1f, 1f, 1f, 0f);
        panels.startColorImage.gameObject.SetActive(false);
        panels.fruit_noda = FruitPanel(panels.transform);
        panels.glass_noda = GlassPanel(panels.transform, glass);

        NewButton("Coins", null).gameObject.AddComponent<popupOpenInGame>();
        var mute = NewButton("Mute", null).gameObject.AddComponent<soumdMuteButton>();
        mute.img = mute.GetComponent<Image>();
        mute.mute = new Sprite("sound_off");
        mute.notMute = new Sprite("sound_on");
        Make("PriceLabel", null, typeof(Text), typeof(LockedCoastText)).GetComponent<LockedCoastText>().ThisType = coastType.fruitHard;

        // The camera button's click goes straight to WebCamera.PlayStop through a listener added
        // here; UICameraButton gets the play and stop icons.
        var camera = Make("Camera", null, typeof(RawImage), typeof(AspectRatioFitter), typeof(WebCamera)).GetComponent<WebCamera>();
        Button cameraButton = NewButton("CameraButton", null);
        var cameraIcon = cameraButton.gameObject.AddComponent<UICameraButton>();
        cameraIcon.Play = new Sprite("camera_play");
        cameraIcon.Stop = new Sprite("camera_stop");
        cameraButton.onClick.AddListener(camera.PlayStop);
        // The camera panel starts hidden and is handed to popupOpenner as ObjPOPUP.
        GameObject cameraPanel = Make("CameraPanel", null);
        cameraPanel.SetActive(false);
        Make("CameraView", cameraPanel.transform, typeof(RawImage), typeof(AspectRatioFitter), typeof(rawBtn));
        NewButton("CameraPanelButton", null).gameObject.AddComponent<popupOpenner>().ObjPOPUP = cameraPanel;
    }

    private static GameObject FruitPanel(Transform parent)
    {
        // The panel is 600 by 600 and starts hidden; its 600 by 400 scroll area holds the rows,
        // and each row prefab is 600 by 120.
        GameObject panel = Make("FruitPanel", parent, 600f, 600f);
        panel.SetActive(false);
        var fruits = panel.AddComponent<popFruitHanddler>();
        fruits.ScrollRectDown = Make("FruitScroll", panel.transform, 600f, 400f);
        // The cast to RectTransform holds because Make always adds one first.
        fruits.PerentTransformToFruit = (RectTransform)Make("FruitRows", fruits.ScrollRectDown.transform).transform;
        fruits.PerentTransformToToople = (RectTransform)Make("Toppings", panel.transform).transform;
        fruits.horizontalCall = Prefab("FruitRow");
        ((RectTransform)fruits.horizontalCall.transform).sizeDelta = new Vector2(600f, 120f);
        // sizeEmpty and sizeFull, 300 and 700, are handed to popFruitHanddler as they stand.
        fruits.sizeEmpty = 300f;
        fruits.sizeFull = 700f;
        return panel;
    }

    private static GameObject GlassPanel(Transform parent, Image glass)
    {
        // Like FruitPanel, but 600 by 700, with a glass row, a sticker scroll area and two cell
        // prefabs, and it is given the drink's glass image.
        GameObject panel = Make("GlassPanel", parent, 600f, 700f);
        panel.SetActive(false);
        var popup = panel.AddComponent<GlassAndStickersPopup>();
        popup.glassImage = glass;
        popup.GlassesTransform = (RectTransform)Make("GlassRow", panel.transform).transform;
        popup.ScrollRectOBJ = Make("StickerScroll", panel.transform, 600f, 400f);
        popup.StickersTransform = (RectTransform)Make("StickerRows", popup.ScrollRectOBJ.transform).transform;
        popup.stickersLineryPrefab = Prefab("StickerRow");
        ((RectTransform)popup.stickersLineryPrefab.transform).sizeDelta = new Vector2(600f, 120f);
        popup.sizeEmpty = 250f;
        popup.sizeFull = 700f;

        // Glass and sticker cells share the layout from Cell; each adds its button script, the
        // Lock and Price from Cell, and a Selected child.
        popup.glassesCallPrefab = Cell("GlassCell", out GameObject glassLock, out Text glassPrice);
        var glassCell = popup.glassesCallPrefab.AddComponent<glass_button>();
        glassCell.lockObject = glassLock;
        glassCell.coastText = glassPrice;
        glassCell.SelectedObject = Make("Selected", popup.glassesCallPrefab.transform);

        popup.stickerCallPrefab = Cell("StickerCell", out GameObject stickerLock, out Text stickerPrice);
        var stickerCell = popup.stickerCallPrefab.AddComponent<sticker_button>();
        stickerCell.lockObject = stickerLock;
        stickerCell.coastText = stickerPrice;
        stickerCell.SelectedObject = Make("Selected", popup.stickerCallPrefab.transform);
        return panel;
    }

    /// <summary>
    /// A shop cell: a button with a lock overlay and a price label.
    /// </summary>
    private static GameObject Cell(string name, out GameObject lockObject, out Text price)
    {
        // This is made with Prefab rather than Make, so it is the template the panels are given;
        // Lock and Price are its children.
        GameObject cell = Prefab(name, typeof(Button), typeof(Image));
        lockObject = Make("Lock", cell.transform);
        price = Label("Price", cell.transform, "");
        return cell;
    }

    private static GameObject Prefab(string name, params Type[] types)
    {
        // RectTransform is put ahead of the requested types, so every prefab can be cast to
        // RectTransform and sized, as the row prefabs are.
        return Engine.Prefab(name, types.Prepend(typeof(RectTransform)).ToArray());
    }

    private static GameObject Make(string name, Transform parent, params Type[] types)
    {
        var go = new GameObject(name, types.Prepend(typeof(RectTransform)).ToArray());
        // With no parent the object stays a root, which the show command lists at depth 0.
        if (parent != null) go.transform.SetParent(parent);
        return go;
    }

    private static GameObject Make(string name, Transform parent, float width, float height)
    {
        GameObject go = Make(name, parent);
        ((RectTransform)go.transform).sizeDelta = new Vector2(width, height);
        return go;
    }

    private static Button NewButton(string name, Transform parent)
    {
        // Each button comes with an Image, which the mute button reads back with
        // GetComponent<Image>.
        return Make(name, parent, typeof(Button), typeof(Image)).GetComponent<Button>();
    }

    private static Text Label(string name, Transform parent, string text)
    {
        var label = Make(name, parent, typeof(Text)).GetComponent<Text>();
        label.text = text;
        return label;
    }
}
