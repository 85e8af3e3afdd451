using System.Collections.Generic;
using UnityEngine;

public class GameUI : MonoBehaviour
{
    public static GameUI Instance;
    /// <summary>
    /// The things added to the drink, in order.
    /// </summary>
    public List<GameObject> ReturnList = new List<GameObject>();

    private void Awake()
    {
        Instance = this;
    }

    public void SetSteck(GameObject thing)
    {
        ReturnList.Add(thing);
    }
}
