/*
 * Builds a drink-ingredient screen and spawns chosen ingredients into the drink. Start reads the
 * current item's coctailType to pick fruit prefabs: 4–6 random ones for free, all of them for ads,
 * 16–21 random ones for coins. It sizes the panel for zero, one or two rows of fruit and fills the
 * topping area. It then lays the fruit out in rows of five. Inst, reached through the static inst
 * field, clones an ingredient at a random point inside the drink's borders, gives it a score,
 * registers it with GameUI and plays a sound that depends on whether the drink was empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class popFruitHanddler : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so callers must not use it before this object has awoken.
    /// </summary>
    public static popFruitHanddler inst;
    public RectTransform PerentTransformToFruit;
    public RectTransform PerentTransformToToople;
    public GameObject horizontalCall;
    public GameObject ScrollRectDown;
    public float sizeEmpty;
    public float sizeFull;
    /// <summary>
    /// Upper bound on registered things checked in Inst.
    /// </summary>
    public int MaxFruitCount = 10;

    private void Awake()
    {
        inst = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        GlobalStatsLib.coctailType type = Fruits.Instance.This_List[Game.itemIndex].thisTypeToStickers;
        // Picks come from this copy and are removed after each draw, so no fruit is chosen twice.
        var candidates = Fruits.Instance.FruitsList.Where(t => t != null).ToList();
        var outList = new List<GameObject>();
        GameObject picked;

        switch (type)
        {
            case GlobalStatsLib.coctailType.free:
                // (int)Random.Range(3f, 5.1f) is 3, 4 or 5, and the inclusive loop runs one more
                // time, giving 4 to 6 fruits.
                for (var i = 0; i <= (int)Random.Range(3f, 5.1f); i++)
                {
                    picked = MyUtils.RandomElement(candidates);
                    outList.Add(picked);
                    candidates.Remove(picked);
                }

                break;
            case GlobalStatsLib.coctailType.ads:
                // Ads takes every non-null fruit, unshuffled and in list order.
                outList = Fruits.Instance.FruitsList.Where(t => t != null).ToList();
                break;
            case GlobalStatsLib.coctailType.coins:
                // Here n is 15 to 20, so 16 to 21 fruits are drawn.
                for (var i = 0; i <= (int)Random.Range(15f, 20.1f); i++)
                {
                    picked = MyUtils.RandomElement(candidates);
                    outList.Add(picked);
                    candidates.Remove(picked);
                }

                break;
            default:
                throw new ArgumentOutOfRangeException();
        }

        // Ends equal to outList.Count and picks the panel layout below.
        int TotalCount = 0;

        foreach (var fruit in outList)
        {
            TotalCount++;
        }

        // Empty list: the scroll area is hidden and the panel height becomes sizeEmpty at its
        // current width.
        if (TotalCount == 0)
        {
            ScrollRectDown.SetActive(false);
            var thisRect = GetComponent<RectTransform>().rect;
            thisRect.height = sizeEmpty;
            GetComponent<RectTransform>().sizeDelta = new Vector2(thisRect.width, thisRect.height);
        }
        else if(TotalCount <= 5)
        {
            
            // One to five fruits fit one row, so the scroll area is one row high and the panel
            // grows by that plus 20; with sizeEmpty 200 and a row of 100, the panel becomes 320.
            ScrollRectDown.SetActive(true);
            ScrollRectDown.GetComponent<RectTransform>().sizeDelta = new Vector2(ScrollRectDown.GetComponent<RectTransform>().rect.width, horizontalCall.GetComponent<RectTransform>().rect.height);
            
                GetComponent<RectTransform>().sizeDelta =
                    new Vector2(GetComponent<RectTransform>().rect.width,
                        sizeEmpty + horizontalCall.GetComponent<RectTransform>().rect.height + 20);
            
        }
        else if (TotalCount <= 10)
        {
            ScrollRectDown.SetActive(true);
            // Six to ten fruits need two rows plus a 20 gap, and the panel gains 40; with the same
            // numbers it becomes 440.
            ScrollRectDown.GetComponent<RectTransform>().sizeDelta = new Vector2(ScrollRectDown.GetComponent<RectTransform>().rect.width, horizontalCall.GetComponent<RectTransform>().rect.height*2+20);
            GetComponent<RectTransform>().sizeDelta =
                new Vector2(GetComponent<RectTransform>().rect.width,
                    sizeEmpty + horizontalCall.GetComponent<RectTransform>().rect.height * 2 + 40);
        }
        else
        {
            // Above ten fruits only the scroll area is shown, and the panel keeps its current
            // size.
            ScrollRectDown.SetActive(true);
        }

        // Free drinks get three toppings: the one named "fruit3" and two others at random, with no
        // repeats.
        if (Fruits.Instance.This_List[Game.itemIndex].thisTypeToStickers == GlobalStatsLib.coctailType.free)
        {
            var toppings = new List<GameObject>();

            foreach (var prefab in Fruits.Instance.UpFruitAndToople)
            {
                toppings.Add(prefab);
            }

            // The list must hold an object named "fruit3", since a null here would reach
            // Instantiate.
            var topping = toppings.FirstOrDefault(t => t.name == "fruit3");
            var clone = Instantiate(topping, PerentTransformToToople);
            clone.GetComponent<RectTransform>().localScale = Vector3.one;
            toppings.Remove(topping);
            // Each pick is removed, so the list needs at least two toppings besides "fruit3".
            for (int i = 0; i < 2; i++)
            {
                topping = MyUtils.RandomElement(toppings);
                clone = Instantiate(topping, PerentTransformToToople);
                clone.GetComponent<RectTransform>().localScale = Vector3.one;
                toppings.Remove(topping);
            }
        }
        else
        {
            // Other drink types get every non-null topping.
            foreach (var o in Fruits
                .Instance
                .UpFruitAndToople
                .Where(t => t != null)
            )
            {
                var clone = Instantiate(o, PerentTransformToToople);
                // Resets scale to one after parenting, so the parent's scale does not resize the
                // clone.
                clone.GetComponent<RectTransform>().localScale = Vector3.one;
            }
        }


        int iconsInRow = 0;

        // A first row exists even when no fruit was chosen.
        var row = Instantiate(horizontalCall, PerentTransformToFruit);
        foreach (var fruit in outList)
        {
            if (iconsInRow < 5)
            {
                iconsInRow++;
                Instantiate(fruit, row.GetComponent<RectTransform>());
            }
            else
            {
                // The sixth, eleventh and later fruits start a new row with the count reset to
                // one; seven fruits give rows of 5 and 2.
                row = Instantiate(horizontalCall, PerentTransformToFruit);
                iconsInRow = 0;
                iconsInRow++;
                Instantiate(fruit, row.GetComponent<RectTransform>());
            }
        }
    }


    public void Inst(GameObject instObject, TipeAddingScores scoresType, double stockScores, bool isIce = false)
    {
        // Rejects once the list already holds MaxFruitCount things, so the drink takes at most
        // MaxFruitCount.
        if (GameUI.Instance.ReturnList.Count >= MaxFruitCount)
        {
            NativeFeatues.inst.ShowLongToast(Localization.inst.GetString("errFruits"));
            return;
        }

        // The clone has no parent and is placed in world space below.
        GameObject clone = Instantiate(instObject);
        var drink = FindObjectOfType<Drink>();
        // x and y are each random between the left and right border points; z comes from the
        // prefab.
        clone.transform.position = new Vector3(
            Random.Range(drink.LeftBordToCreate.position.x, drink.RightBordToCreate.position.x),
            Random.Range(drink.LeftBordToCreate.position.y, drink.RightBordToCreate.position.y),
            instObject.transform.position.z);
        // The score stored in the clone depends on scoresType; for example stockScores 3 gives 0,
        // 3 or 4. Unknown values throw.
        switch (scoresType)
        {
            case TipeAddingScores.none:
                clone.GetComponent<Thing>().SetUpScores(0, drink.isEmpty);
                break;
            case TipeAddingScores.one:
                clone.GetComponent<Thing>().SetUpScores(stockScores, drink.isEmpty);
                break;
            case TipeAddingScores.two:
                clone.GetComponent<Thing>().SetUpScores(stockScores + 1, drink.isEmpty);
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(scoresType), scoresType, null);
        }

        // Registers the clone with GameUI; the limit check above reads GameUI's ReturnList.
        GameUI.Instance.SetSteck(clone);

        // Empty drinks get an ice or plain pour sound, and filled drinks get a splash.
        if (drink.isEmpty)
        {
            if (isIce)
                SoundController.Instance.Play("empty_ice", false);
            else
                SoundController.Instance.Play("coctail_empty", false);
        }
        else
        {
            SoundController.Instance.Play("coktail_splash", false);
        }
    }


    // Update is called once per frame
    void Update()
    {
    }
}
