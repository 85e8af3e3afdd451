/*
 * Holds the serializable data for glasses and stickers, whose lock flags persist in PlayerPrefs,
 * plus static prices and the player's coin total. Each lock flag is stored as a "True" or "False"
 * string under a key built from keyLock and NumericKey. The first time a flag is read, it is
 * seeded from StartLOCKED. Stickers can also spawn their on-glass object, which the popup tracks
 * so it can toggle the sticker. GetPrceForType maps a cost type to its price for buttons and
 * labels.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace GlobalStatsLib
{
    [System.Serializable]
    public class Glasses
    {
        /// <summary>
        /// With keyLock "glass_" and NumericKey 3, the key is "glass_3_itsglassCall".
        /// </summary>
        private string keyString
        {
            get { return keyLock + NumericKey + "_itsglassCall"; }
        }

        public bool isLock
        {
            get
            {
                // Reading a missing key writes StartLOCKED first, so the default is fixed at first
                // read; later edits to StartLOCKED do not change a stored flag.
                if( !PlayerPrefs.HasKey( keyString ) )
                {
                    PlayerPrefs.SetString( keyString, StartLOCKED.ToString() );
                }

                return bool.Parse( PlayerPrefs.GetString( keyString ) );
            }

            set { PlayerPrefs.SetString( keyString, value.ToString() ); }
        }


        public Sprite SpriteButton;
        /// <summary>
        /// The popup shows this sprite on the glass and compares it to tell whether the current
        /// glass was chosen again.
        /// </summary>
        public Sprite spriteInScene;
        public bool StartLOCKED;
        public int NumericKey;
        public string keyLock = "glass_";
        public coastType coastType = coastType.glass_s_c;
    }

    [System.Serializable]
    public class Stickers
    {
        private string keyString
        {
            get { return keyLock + NumericKey + "_itsglassCall"; }
        }

        public bool isLock
        {
            get
            {
                if( !PlayerPrefs.HasKey( keyString ) )
                {
                    PlayerPrefs.SetString( keyString, StartLOCKED.ToString() );
                }

                return bool.Parse( PlayerPrefs.GetString( keyString ) );
            }

            set { PlayerPrefs.SetString( keyString, value.ToString() ); }
        }

        public GameObject prefabObjectToInstantiate;
        public Sprite buttonSprite;
        public List<Sprite> spListToInstance;

        /// <summary>
        /// InstObj sets this to the last object it created. The popup compares it with its own
        /// initedObject to detect a second press of the same sticker.
        /// </summary>
        public GameObject initedObject;

        public bool StartLOCKED;
        public int NumericKey;

        public bool isInst; //создан ли объект стори?

        public string Name;
        public bool DontneedSticker;

        public string keyLock = "glass_";
        public coastType coastType = coastType.glass_h_c;

        /// <summary>
        /// Instantiates the prefab under the given parent, sets its Image to a random sprite from
        /// spListToInstance (null if the list is empty) and passes the whole list to the animation
        /// component. The prefab needs both an Image and an animationStickers component.
        /// </summary>
        public GameObject InstObj( RectTransform parantTransform )
        {
            var go = Object.Instantiate( prefabObjectToInstantiate, parantTransform );
            go.GetComponent<Image>().sprite = spListToInstance.RandomElement();
            go.GetComponent<animationStickers>()
              .InitializeAnimation( spListToInstance );
            isInst = true;
            initedObject = go;

            return go;
        }
    }

    public static class GlobalStats
    {
        /// <summary>
        /// Prices in coins. Localization copies these into its message texts when it is built, so
        /// later changes do not reach those messages.
        /// </summary>
        public static double popMoneyCoins= 50f;
        public static double DrinkCoast = 50f;
        public static double fruitCoast = 20f;
        public static double fruitCoastMedium = 25f;
        public static double fruitCoastHard = 30f;
        public static double glass_s_coast = 20f;
        public static double glass_m_cost = 25f;
        public static double glass_h_coast = 30f;

        /// <summary>
        /// The coin total is stored as a string; the getter returns 0 until something has been
        /// saved.
        /// </summary>
        public static double Scores
        {
            get
            {
                if( PlayerPrefs.HasKey( "Scores" ) )
                {
                    return double.Parse(PlayerPrefs.GetString("Scores"));
                }

                return 0f;
            }
            set { PlayerPrefs.SetString( "Scores", value.ToString() ); }
        }

        /// <summary>
        /// The none type and any unlisted type cost 0. For example, glass_m_c returns 25.
        /// </summary>
        public static double GetPrceForType(coastType type)
        {
            switch(type)
            {
                case coastType.drink:
                    return DrinkCoast;
                case coastType.fruit:
                    return fruitCoast;
                case coastType.none:
                    return 0;
                case coastType.fruitMedium:
                    return fruitCoastMedium;
                    case coastType.fruitHard:
                    return fruitCoastHard;
                    case coastType.glass_s_c:
                    return glass_s_coast;
                    case coastType.glass_m_c:
                    return glass_m_cost;
                    case coastType.glass_h_c:
                    return glass_h_coast;
                default:
                    return 0;
            }
        }
    }
}
