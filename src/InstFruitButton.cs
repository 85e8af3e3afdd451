/*
 * Drives a button that either sells an additive or spawns it. On Start it loads its persisted lock
 * flag, shows its price and wires the click. While locked, a click opens a purchase popup if the
 * player can afford it, or the not-enough-coins popup otherwise. Once unlocked, a click spawns a
 * random object from InstObjects through popFruitHanddler. SetUpLockStatus saves a new flag and
 * refreshes the lock overlay.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class InstFruitButton : MonoBehaviour
{
    public bool isLock = true;
    public GameObject lockObject;
    /// <summary>
    /// Set once in Start: two if the button started locked, one if not. It is not recomputed after
    /// unlocking.
    /// </summary>
    TipeAddingScores scoresType;
    public double stockScores = 1f;
    public bool isIce;

    popFruitHanddler initiater
    {
        get { return popFruitHanddler.inst; }
    }

    public GlobalStatsLib.coastType coastType;
    public Text coastText;
    public List<GameObject> InstObjects;

    /// <summary>
    /// Recomputed from coastType on every read.
    /// </summary>
    public double price{ get {

            return GlobalStatsLib.GlobalStats.GetPrceForType(coastType);

            
        } }

    // Use this for initialization
    private void Start()
    {
        Unlock();
        scoresType = isLock ? TipeAddingScores.two : TipeAddingScores.one;
        coastText.text = price.ToString();
        GetComponent<Button>().onClick.AddListener(() =>
        {
            SoundPlayer.PlayClick();
            if(isLock)
            {
                // The item is affordable when the total minus the price stays at zero or above, so
                // 20 coins buy a fruit costing 20. Only the fruit tiers and none are handled; any
                // other cost type throws.
                if(GlobalStatsLib.GlobalStats.Scores - price >= 0f)
                                {
                                    switch(coastType)
                                    {
                                        case GlobalStatsLib.coastType.fruit:
                                            popupInitText.Instance.Init(popupType.game_bay);
                                            break;
                                            case GlobalStatsLib.coastType.fruitMedium:
                                            popupInitText.Instance.Init(popupType.game_bay_m);
                                            break;
                                        case GlobalStatsLib.coastType.fruitHard:
                                            popupInitText.Instance.Init(popupType.game_bay_h);
                                            break;
                                        case GlobalStatsLib.coastType.none:
                                            break;
                                        default:
                                            throw new ArgumentOutOfRangeException();
                                    }
                                    
                                    // For none no text popup opens, but gameInit still runs with
                                    // this button.
                                    popupInitText.Instance.gameInit(this);
                                }
                                else
                                {
                                    popupInitText.Instance.Init(popupType.main_need);
                                }
            }else
            {
                var thisDrink = FindObjectOfType<Drink>();
                var cup = thisDrink.transform.eulerAngles.z > 110.0f &&
                          thisDrink.transform.eulerAngles.z < 250.0f;
                // Spawns a random prefab, passing the score mode, stock amount and ice flag.
                initiater.Inst(InstObjects.RandomElement(),
                    scoresType,
                    stockScores,
                    isIce);
            }
                
        
            
        });
    }

    private void Unlock()
    {
        // The key is the GameObject name plus "_itsfruitCall", for example "Cherry_itsfruitCall".
        // On first run the inspector value is saved as the default.
        if( PlayerPrefs.HasKey( name + "_itsfruitCall" ) )
        {
            isLock = bool.Parse( PlayerPrefs.GetString( name + "_itsfruitCall" ) );
        }
        else
        {
            PlayerPrefs.SetString( name + "_itsfruitCall", isLock.ToString() );
        }

        lockObject.SetActive( isLock );
    }

    /// <summary>
    /// Writes the new flag and reloads it so that isLock and the overlay match storage.
    /// </summary>
    public void SetUpLockStatus( bool value )
    {
        PlayerPrefs.SetString( name + "_itsfruitCall", value.ToString() );
        Unlock();
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
