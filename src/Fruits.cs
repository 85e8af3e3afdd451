using System.Collections.Generic;
using GlobalStatsLib;
using UnityEngine;

/// <summary>
/// The inspector data: the drinks, and the prefabs of the fruits, toppings, glasses and stickers.
/// </summary>
public class Fruits : MonoBehaviour
{
    public static Fruits Instance;
    public List<FruitType> This_List;
    public List<GameObject> FruitsList;
    public List<GameObject> UpFruitAndToople;
    public List<Glasses> glassesList;
    public List<Stickers> stickersList;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }
}
