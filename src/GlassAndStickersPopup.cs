/*
 * Builds a popup where the player picks one glass and at most one sticker to show on it. On Start
 * it chooses which stickers to offer from the current cocktail type, sizes the layout, spawns a
 * button per glass and rows of five sticker buttons, then attaches the handlers that react to
 * selections. Selections come in through OnSelectGlass and OnSelectSticer. The handlers update
 * glassImage and initedObject, the sticker object on screen, and report each change through the
 * result events. Instance is set in Awake so other code can reach the popup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class GlassAndStickersPopup : MonoBehaviour
{
    /// <summary>
    /// Signature of a selection request. The result variants add a status, which the handlers in
    /// Start set to true when the item was applied and false when it was removed.
    /// </summary>
    public delegate void SelectedGlassesEvent( GlobalStatsLib.Glasses value );


    public delegate void SelectedGlassesResultEvent( GlobalStatsLib.Glasses value, bool status );


    public delegate void SelectedStickersEvent( GlobalStatsLib.Stickers value );


    public delegate void SelectedStickersResultEvent( GlobalStatsLib.Stickers value, bool status );

    /// <summary>
    /// Holds the last popup to run Awake; it is overwritten, not checked, when another instance
    /// wakes.
    /// </summary>
    public static GlassAndStickersPopup Instance;
    /// <summary>
    /// Base height of the popup. Start adds two sticker rows and 60 to it when ten or fewer
    /// stickers are offered.
    /// </summary>
    public float sizeEmpty;
    public float sizeFull;


    public Image glassImage;
    /// <summary>
    /// The handlers destroy the old sticker object before creating a new one, so they keep at most
    /// one on the glass.
    /// </summary>
    public GameObject initedObject; //спарированный объект

    //Prefabs
    public GameObject glassesCallPrefab;
    public GameObject stickerCallPrefab;
    public GameObject stickersLineryPrefab;

    /// <summary>
    /// Start shrinks its RectTransform height when the sticker list is short.
    /// </summary>
    public GameObject ScrollRectOBJ;
    public RectTransform GlassesTransform;
    public RectTransform StickersTransform;


    private void Awake()
    {
        Instance = this;
    }


    public event SelectedGlassesEvent SelectGlass;

    public event SelectedStickersEvent SelectSticer;

    public event SelectedGlassesResultEvent SelectGlassResult;


    public event SelectedStickersResultEvent SelectStickerResult;

    public void OnSelectGlass( GlobalStatsLib.Glasses value )
    {
        // Copying the delegate first keeps the null check and the call on the same invocation
        // list, even if a handler unsubscribes in between.
        SelectedGlassesEvent handler = SelectGlass;
        if( handler != null )
        {
            handler( value );
        }
    }

    public void OnSelectSticer( GlobalStatsLib.Stickers value )
    {
        SelectedStickersEvent handler = SelectSticer;
        if( handler != null )
        {
            handler( value );
        }
    }

    public void OnSelectGlassResult( GlobalStatsLib.Glasses value, bool status )
    {
        SelectedGlassesResultEvent handler = SelectGlassResult;
        if( handler != null )
        {
            handler( value, status );
        }
    }

    public void OnSelectStickerResult( GlobalStatsLib.Stickers value, bool status )
    {
        SelectedStickersResultEvent handler = SelectStickerResult;
        if( handler != null )
        {
            handler( value, status );
        }
    }

    // Use this for initialization
    private void Start()
    {
        // The current item's type decides how many stickers are offered: ten random ones for free,
        // fifteen for coins and the full list for ads; any other value throws.
        GlobalStatsLib.coctailType thisTyppe = Fruits.Instance.This_List[Game.itemIndex].thisTypeToStickers;

        // Candidates for the random draws leave out stickers flagged DontneedSticker.
        List<GlobalStatsLib.Stickers> StickerInit = Fruits.Instance.stickersList
                                                          .Where( s => !s.DontneedSticker ).ToList();
        var listNeedSpawn = new List<GlobalStatsLib.Stickers>();
        switch( thisTyppe )
        {
        case GlobalStatsLib.coctailType.free:
            // Each pick is removed from StickerInit, so no sticker is offered twice; if fewer than
            // ten remain, all of them are offered.
            for( var i = 0; i < 10 && StickerInit.Count > 0; i++ )
            {
                GlobalStatsLib.Stickers sp = StickerInit.RandomElement();
                listNeedSpawn.Add( sp );
                StickerInit.Remove( sp );
            }
            break;
        case GlobalStatsLib.coctailType.ads:
            // The ads case takes the whole list, flagged entries included; the filter in the spawn
            // loop below drops them.
            listNeedSpawn = Fruits.Instance.stickersList;
            break;
        case GlobalStatsLib.coctailType.coins:
            // This is the same draw as the free case, capped at fifteen, so the size change below
            // only applies when ten or fewer candidates exist.
            for( var i = 0; i < 15 && StickerInit.Count > 0; i++ )
            {
                GlobalStatsLib.Stickers sp = StickerInit.RandomElement();
                listNeedSpawn.Add( sp );
                StickerInit.Remove( sp );
            }
            break;
        default:
            throw new ArgumentOutOfRangeException();
        }

        // Ten or fewer stickers fit in two rows of the liner prefab, so the scroll area shrinks
        // to two rows plus 20 of padding and the popup to sizeEmpty plus two rows plus 60.
        if( listNeedSpawn.Count <= 10 )
        {
            ScrollRectOBJ.GetComponent<RectTransform>().sizeDelta = new Vector2(
                ScrollRectOBJ.GetComponent<RectTransform>().rect.width,
                stickersLineryPrefab.GetComponent<RectTransform>().rect.height * 2f + 20f );

            GetComponent<RectTransform>().sizeDelta = new Vector2(
                GetComponent<RectTransform>().rect.width,
                sizeEmpty + stickersLineryPrefab.GetComponent<RectTransform>().rect.height * 2f + 60f );
        }

        // One button per glass, in list order, all placed under GlassesTransform.
        foreach( GlobalStatsLib.Glasses thisGlass in Fruits.Instance.glassesList )
        {
            GameObject go = Instantiate( glassesCallPrefab, GlassesTransform );
            go.GetComponent<glass_button>().Init( thisGlass );
        }

        // Counts the stickers in the current liner, which holds five. With 12 stickers the rows
        // hold 5, 5 and 2, so three liners exist.
        var linerCount = 0;

        // The first liner is created before the loop, so an empty list still leaves one empty row.
        GameObject thisLiner = Instantiate( stickersLineryPrefab, StickersTransform );

        foreach( GlobalStatsLib.Stickers thisSp in listNeedSpawn.Where( t => !t.DontneedSticker ) )
        {
            if( linerCount < 5 )
            {
                linerCount++;
                GameObject stickerObj = Instantiate( stickerCallPrefab, thisLiner.GetComponent<RectTransform>() );
                stickerObj.GetComponent<sticker_button>().Init( thisSp );
            }
            else
            {
                // The sixth sticker of a row starts a new liner and becomes its first item, so the
                // count restarts at one.
                thisLiner = Instantiate( stickersLineryPrefab, StickersTransform );
                linerCount = 0;
                linerCount++;
                GameObject stickerObj = Instantiate( stickerCallPrefab, thisLiner.GetComponent<RectTransform>() );
                stickerObj.GetComponent<sticker_button>().Init( thisSp );
            }
        }

        // Choosing the glass already shown (judged by sprite equality) clears it. The image goes
        // transparent, a false result is raised, and any sticker on it is destroyed with a null,
        // false sticker result. Choosing another glass only swaps the sprite, so an existing
        // sticker stays.
        SelectGlass += value =>
            {
                if( glassImage.sprite == value.spriteInScene )
                {
                    glassImage.sprite = null;
                    glassImage.color = new Color( 1f, 1f, 1f, 0f );
                    OnSelectGlassResult( value, false );
                    if( initedObject != null ) //если есть созданный спарированный объект
                    {
                        Destroy( initedObject ); // уничтожаем объект
                        OnSelectStickerResult( null, false );
                    }
                }
                else
                {
                    glassImage.sprite = value.spriteInScene;
                    glassImage.color = Color.white;
                    OnSelectGlassResult( value, true );
                }
            };
        SelectSticer += value =>
            {
                // A sticker needs a glass. With no sprite shown, a localized error toast appears
                // and nothing else changes.
                if( glassImage.sprite == null )
                {
                    NativeFeatues.inst.ShowLongToast( Localization.inst.GetString( "stickerErr" ) );
                    return;
                }

                if( initedObject == null ) //если нет созданного стика
                {
                    // InstObj parents the sticker to the glass image and also records the object
                    // on the sticker data, which the next branch compares against.
                    initedObject = value.InstObj(
                        glassImage.GetComponent<RectTransform>() );
                    OnSelectStickerResult( value, true );
                }
                else if( value.initedObject != null &&
                         initedObject == value.initedObject )
//если стик создавался именно этой кнопкой
                {
                    Destroy( initedObject ); //уничтожаем
                    OnSelectStickerResult( value, false );
                }
                else
                {
                    Destroy( initedObject );
                    initedObject = value.InstObj( glassImage.GetComponent<RectTransform>() );
                    OnSelectStickerResult( value, true );
                }
            };
        // This runs after both handlers are attached, so if the click raises a glass selection,
        // the handler above receives it. It preselects the glass whose NumericKey is 1, if one
        // exists.
        glass_button target =
            FindObjectsOfType<glass_button>().FirstOrDefault( t => t.GlassInfo.NumericKey == 1 );
        if( target != null )
        {
            target.Click();
        }
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
