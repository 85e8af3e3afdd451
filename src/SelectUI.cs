/*
 * Runs the drink selection screen: Start stores each drink's lock in PlayerPrefs if it is missing,
 * shows its overlay and wires its button to Choose. An unlocked drink stores its index in
 * Game.itemIndex, loads Game and asks for an interstitial; a locked one opens popupInitText for
 * that index, with the popup picked by drink type and coins. UnlockItem clears a lock.
 */
using GlobalStatsLib;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The drink selection screen: one button and lock overlay per drink of Fruits.This_List.
/// </summary>
public class SelectUI : MonoBehaviour
{
    public Button[] drinkButtons;
    public GameObject[] lockObjects;

    private void Start()
    {
        for (int i = 0; i < drinkButtons.Length; i++)
        {
            // Free drinks start unlocked; the lock is stored as "True" or "False" like the other items.
            if (!PlayerPrefs.HasKey(Key(i)))
            {
                PlayerPrefs.SetString(Key(i), (Type(i) != coctailType.free).ToString());
            }

            lockObjects[i].SetActive(IsLocked(i));
            // The loop variable is copied so that each listener captures its own index, not the
            // final value of i.
            int index = i;
            drinkButtons[i].onClick.AddListener(() => Choose(index));
        }
    }

    private void Choose(int index)
    {
        SoundPlayer.PlayClick();
        if (!IsLocked(index))
        {
            Game.itemIndex = index;
            SceneManager.LoadScene("Game");
            AdmobController.Instance.SceneLoading();
            return;
        }

        popupInitText.Instance.selectorInit(index);
        if (Type(index) == coctailType.ads)
        {
            popupInitText.Instance.Init(popupType.ShowAdDesc);
        }
        else if (GlobalStats.Scores - GlobalStats.DrinkCoast >= 0)
        {
            popupInitText.Instance.Init(popupType.selector_buy);
        }
        else
        {
            popupInitText.Instance.Init(popupType.main_need);
        }
    }

    public void UnlockItem(int index)
    {
        PlayerPrefs.SetString(Key(index), false.ToString());
        lockObjects[index].SetActive(false);
    }

    private static string Key(int index)
    {
        // Drink 2 gives "drink2_itsdrinkCall".
        return "drink" + index + "_itsdrinkCall";
    }

    private static bool IsLocked(int index)
    {
        return bool.Parse(PlayerPrefs.GetString(Key(index)));
    }

    private static coctailType Type(int index)
    {
        return Fruits.Instance.This_List[index].thisTypeToStickers;
    }
}
