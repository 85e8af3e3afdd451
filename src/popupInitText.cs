/*
 * Drives one shared confirmation popup for purchases and ad offers. A caller stores the target
 * with selectorInit, gameInit, glassInit or stickInit, then calls Init with a popupType. Init
 * records the type, shows a localized description keyed by the type's name, and activates the
 * body. Pressing Yes switches on the stored type: buy types subtract the stored item's price from
 * GlobalStats.Scores and unlock the item, ad types hand off to ShowUnityAd, and the body is then
 * hidden. Target references persist between openings, so the matching setter must run before Yes
 * is pressed, or the previously stored item is charged.
 */
using System;
using GlobalStatsLib;
using UnityEngine;
using UnityEngine.UI;

public enum open_elemet
{
        fruit,
        glass,
}
/// <summary>
/// Each member name doubles as the localization key that Init looks up, so renaming a member
/// changes which text is shown.
/// </summary>
public enum popupType
{
    selector_buy,
    main_add,
    main_need,
    game_bay,
    ShowAdDesc,
    game_bay_m,
    game_bay_h,
    glass_s,
    glass_m,
    glass_h,
    stick_s,
    stick_m,
    stick_h
    
}

public class popupInitText : MonoBehaviour {
    /// <summary>
    /// Set only by the first instance to wake, and that instance is kept across scene loads.
    /// </summary>
    public static popupInitText Instance;
    public Text description;
    public Text DoText;
    public GameObject bodyObject;
    public Button do_, close_;
    public GameObject LicensePopUpObjects;
    /// <summary>
    /// The type from the last Init, read when Yes is pressed.
    /// </summary>
    popupType actualType;
    /// <summary>
    /// Item index used by selector_buy and ShowAdDesc; it keeps its value until selectorInit is
    /// called again.
    /// </summary>
    int selectorIndex;
    public InstFruitButton fruit_object;
    public glass_button glass_object;
    public sticker_button stick_object;


    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }

    public void OpenLicensePopUp()
    {
        LicensePopUpObjects.SetActive(true);
    }

    // Use this for initialization
	void Start ()
    {
        // Only a system language of Russian gets the Russian label; every other language gets
        // "Yes".
        DoText.text = Application.systemLanguage.ToString() == "Russian" ? "Да" : "Yes";
        do_.onClick.AddListener( () =>
        {
            SoundController.Instance.Play("click");
            switch (actualType)
            {
                case popupType.selector_buy:
                    SelectUI selectUi = FindObjectOfType<SelectUI>();
                    // A missing target returns before charging and before the body is hidden, so
                    // the popup stays open.
                    if (selectUi == null) return;
                    // Selector purchases are charged the flat GlobalStats.DrinkCoast, not a
                    // per-item price.
                    GlobalStatsLib.GlobalStats.Scores -= GlobalStatsLib.GlobalStats.DrinkCoast;
                    selectUi.UnlockItem(selectorIndex);
                    break;
                case popupType.main_add:
                    ShowUnityAd.inst.ShowAd();
                    break;
                case popupType.main_need:
                    ShowUnityAd.inst.ShowAd();
                    break;
                case popupType.game_bay:
                    if (fruit_object == null) return;
                    // No balance check happens here, because callers check it before opening. For
                    // example, Scores 100 with a price of 30 leaves 70, and then the fruit is
                    // unlocked.
                    GlobalStatsLib.GlobalStats.Scores -= fruit_object.price;
                    fruit_object.SetUpLockStatus(false);
                    break;
                case popupType.ShowAdDesc:
                    // Passes the index stored by selectorInit.
                    ShowUnityAd.inst.ShowAdUnlock(selectorIndex);
                    break;
                case popupType.game_bay_m:
                    if (fruit_object == null) return;
                    GlobalStatsLib.GlobalStats.Scores -= fruit_object.price;
                    fruit_object.SetUpLockStatus(false);
                    break;
                case popupType.game_bay_h:
                    if (fruit_object == null) return;
                    GlobalStatsLib.GlobalStats.Scores -= fruit_object.price;
                    fruit_object.SetUpLockStatus(false);
                    break;
                case popupType.glass_s:
                    if (glass_object == null) return;
                    GlobalStatsLib.GlobalStats.Scores -= glass_object.price;
                    glass_object.SetUpLockStatus(false);
                    break;
                case popupType.glass_m:
                    if (glass_object == null) return;
                    GlobalStatsLib.GlobalStats.Scores -= glass_object.price;
                    glass_object.SetUpLockStatus(false);
                    break;
                case popupType.glass_h:
                    if (glass_object == null) return;
                    GlobalStatsLib.GlobalStats.Scores -= glass_object.price;
                    glass_object.SetUpLockStatus(false);
                    break;
                case popupType.stick_s:
                    if (stick_object == null) return;
                    GlobalStatsLib.GlobalStats.Scores -= stick_object.price;
                    stick_object.SetUpLockStatus(false);
                    break;
                case popupType.stick_m:
                    if (stick_object == null) return;
                    GlobalStatsLib.GlobalStats.Scores -= stick_object.price;
                    stick_object.SetUpLockStatus(false);
                    break;
                case popupType.stick_h:
                    if (stick_object == null) return;
                    GlobalStatsLib.GlobalStats.Scores -= stick_object.price;
                    stick_object.SetUpLockStatus(false);
                    break;
                default:
                    // Any type value not listed above throws, so the popup is not hidden.
                    throw new ArgumentOutOfRangeException();
            }
            
            // Reached only after a case ends with break.
            bodyObject.SetActive(false);
        });
        
        close_.onClick.AddListener(() =>
        {
            // Closing plays the click and hides the body, leaving scores and stored targets
            // untouched.
            thisClose();
        });
        
	}
	public void thisClose()
	{
            SoundController.Instance.Play("click");
            bodyObject.SetActive(false);
	}

	public void Init(popupType type)
	{
            actualType = type;
            description.text = Localization.inst.GetString(type.ToString());
            bodyObject.SetActive(true);
	}

	public void selectorInit(int itemIndex)
	{
	    selectorIndex = itemIndex;
	}
	
	public void gameInit(InstFruitButton fruitObject)
	{
	    fruit_object = fruitObject;
	}

    public void glassInit(glass_button glassObject)
    {
        glass_object = glassObject;
    }

    public void stickInit(sticker_button stickerObject)
    {
        stick_object = stickerObject;
    }


	// Update is called once per frame
	void Update () {
		
	}

    
}
