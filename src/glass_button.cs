/*
 * Drives one glass choice button. Init copies a Glasses record into the button, shows its sprite,
 * cost and lock state, and attaches a selection listener and a click handler. Click sends a locked
 * glass into a purchase popup chosen by cost tier when the player has enough score, or a
 * not-enough popup when not. An unlocked glass is reported to GlassAndStickersPopup as the
 * selection. That popup's SelectGlassResult event then shows the highlight only on the button
 * whose glass was chosen.
 */
using System;
using GlobalStatsLib;
using UnityEngine;
using UnityEngine.UI;

public class glass_button : MonoBehaviour
{
    [HideInInspector] public Glasses GlassInfo;
    public coastType coastType;
    /// <summary>
    /// Read from GlobalStats on each access, so the shown and checked price follows the current
    /// coastType.
    /// </summary>
    public double price => GlobalStats.GetPrceForType(coastType);
    public Text coastText;

    public GameObject lockObject;
    public GameObject SelectedObject;
    public bool isLock = true;

    public void Init(Glasses inGlasses)
    {
        GlassInfo = inGlasses;
        GetComponent<Image>().sprite = inGlasses.SpriteButton;
        isLock = inGlasses.isLock;
        coastType = inGlasses.coastType;
        SelectedObject.SetActive(false);
        Unlock();
        coastText.text = price.ToString();

        // Each Init adds another handler and click listener, so Init is meant to run once per
        // button.
        GlassAndStickersPopup.Instance.SelectGlassResult += (value, status) =>
        {
            SelectedObject.SetActive(value == GlassInfo && status);
        };

        GetComponent<Button>().onClick.AddListener(Click);
    }

    public void Click()
    {
        SoundPlayer.PlayClick();
        if (GlassInfo.isLock)
        {
            // Equivalent to Scores >= price; for example 100 scores against a price of 100 is
            // enough.
            if (GlobalStats.Scores - price >= 0)
            {
                switch (GlassInfo.coastType)
                {
                    case coastType.glass_s_c:
                        popupInitText.Instance.Init(popupType.glass_s);
                        break;
                    case coastType.glass_m_c:
                        popupInitText.Instance.Init(popupType.glass_m);
                        break;
                    case coastType.glass_h_c:
                        popupInitText.Instance.Init(popupType.glass_h);
                        break;
                    // A none tier opens no text popup but still passes the button to glassInit
                    // below.
                    case coastType.none:
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                // Hands this button over so the popup can act on this glass once the purchase is
                // confirmed.
                popupInitText.Instance.glassInit(this);
            }
            else
            {
                popupInitText.Instance.Init(popupType.main_need);
            }
            
        }
        else
        {
            GlassAndStickersPopup.Instance.OnSelectGlass(GlassInfo);
        }
    }

    void Unlock()
    {
        // Shows the lock overlay exactly when GlassInfo is locked; Click also reads
        // GlassInfo.isLock, not the isLock field.
        lockObject.SetActive(GlassInfo.isLock);
    }

    public void SetUpLockStatus(bool value)
    {
        GlassInfo.isLock = value;
        Unlock();
    }
}
