/*
 * Shows the price for ThisType on this object's Text once at Start; types without a price show 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class LockedCoastText : MonoBehaviour
{
    public GlobalStatsLib.coastType ThisType;
    private void Start()
    {
        GetComponent<Text>().text = GlobalStatsLib.GlobalStats.GetPrceForType(ThisType).ToString();
    }

    // Update is called once per frame
    private void Update()
    {
    }
}
