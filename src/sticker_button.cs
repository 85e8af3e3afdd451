/*
 * A shop button for one sticker. Init copies the sticker's sprite, lock flag and price category,
 * shows the lock overlay and the price, and subscribes to GlassAndStickersPopup's selection result
 * to show a selected mark. Clicking a locked sticker opens the popupInitText confirmation at the
 * tier for its price category if Scores covers the price, or the not-enough popup if it does not.
 * Clicking an unlocked sticker selects it. Confirming the purchase calls SetUpLockStatus(false),
 * which clears the flag on the Stickers object and hides the overlay.
 */
using GlobalStatsLib;
using UnityEngine;
using UnityEngine.UI;

public class sticker_button : MonoBehaviour
{
    public GameObject lockObject;
    public GameObject SelectedObject;
    [HideInInspector]
    public Stickers SickerInfo;
    public coastType coastType;
    public Text coastText;
    public bool isLock = true;

    /// <summary>
    /// Recomputed from GlobalStats on every read, using the category copied in Init.
    /// </summary>
    public double price
    {
        get { return GlobalStats.GetPrceForType(coastType); }
    }

    public void Init(Stickers inStickers)
    {
        GetComponent<Image>().sprite = inStickers.buttonSprite;
        SickerInfo = inStickers;
        // Copied once; the click handler reads SickerInfo.isLock, which SetUpLockStatus updates,
        // not this field.
        isLock = inStickers.isLock;
        coastType = inStickers.coastType;
        Unlock();
        coastText.text = price.ToString();
        SelectedObject.SetActive(false);
        GlassAndStickersPopup.Instance.SelectStickerResult += (Stickers value, bool status) =>
        {
            // Every button receives every result, so only the button whose sticker matches shows
            // the mark, and only when status is true.
            SelectedObject.SetActive(value == SickerInfo && status);
        };
        GetComponent<Button>().onClick.AddListener(() =>
        {
            SoundPlayer.PlayClick();            
            if (SickerInfo.isLock)
            {
                // For example, Scores 50 with a price of 50 gives 0, which still counts as
                // affordable.
                if (GlobalStats.Scores - price >= 0)
                {            
                    // Stickers use the glass price categories, and each category maps to its
                    // sticker popup tier; none opens no popup.
                    switch (SickerInfo.coastType)
                    {
                            
                        case coastType.glass_s_c:
                            popupInitText.Instance.Init(popupType.stick_s);
                            break;
                        case coastType.glass_m_c:
                            popupInitText.Instance.Init(popupType.stick_m);
                            break;
                        case coastType.glass_h_c:
                            popupInitText.Instance.Init(popupType.stick_h);
                            break;
                        case coastType.none:
                            break;
                        default:
                            throw new System.ArgumentOutOfRangeException();
                    }
                    // Storing the button after Init still works, because the popup reads it only
                    // when Yes is pressed.
                    popupInitText.Instance.stickInit(this);
                    
                }
                else
                {
                    popupInitText.Instance.Init(popupType.main_need);
                }
            }
            else
            {
                GlassAndStickersPopup.Instance.OnSelectSticer(SickerInfo);
            }
            
        
        });
    }

    void Unlock()
    {
        // The overlay mirrors the sticker's own flag, not the isLock field.
        lockObject.SetActive(SickerInfo.isLock);
    }

    public void SetUpLockStatus(bool value)
    {
        SickerInfo.isLock = value;
        Unlock();
    }
}
