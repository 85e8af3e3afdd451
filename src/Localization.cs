/*
 * Provides shared extension helpers and the dictionary-based text lookup used by the popups.
 * MyUtils picks random elements, finds audio sources by clip or playing state, blends Image colors
 * and stores booleans in PlayerPrefs as 1 or 0. Localization is a single static instance whose
 * constructor builds every string at once, inserting the current prices from GlobalStats. Its
 * GetString chooses English or Russian from the system language.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using UnityEngine;
using Random = UnityEngine.Random;

public static class MyUtils
{
    /// <summary>
    /// Random.Range with int bounds excludes the upper bound, so for Count 3 the index is 0, 1 or
    /// 2. An empty collection gives default(T), which is null for reference types.
    /// </summary>
    public static T RandomElement<T>(this ICollection<T> list)
    {
        if (list.Count < 1)
        {
            return default(T);
        }

        return list.ElementAt(Random.Range(0, list.Count));
    }

    /// <summary>
    /// Returns the first source whose clip has the given name, or null when none matches or the
    /// collection is empty; sources without a clip are skipped.
    /// </summary>
    public static AudioSource GetElementAtName(this ICollection<AudioSource> list, string name)
    {
        if (list.Count < 1)
        {
            return null;
        }

        return list.FirstOrDefault(s => s.clip != null && s.clip.name == name);
    }

    /// <summary>
    /// Returns the first source with no clip assigned, or null.
    /// </summary>
    public static AudioSource GetEmptySrc(this ICollection<AudioSource> list)
    {
        if (list.Count < 1)
        {
            return null;
        }

        return list.FirstOrDefault(s => s.clip == null);
    }

    /// <summary>
    /// Returns the first source that is not playing, or null.
    /// </summary>
    public static AudioSource GetNotPlaying(this ICollection<AudioSource> list)
    {
        if (list.Count < 1)
        {
            return null;
        }

        return list.FirstOrDefault(s => !s.isPlaying);
    }
    /// <summary>
    /// Lerps from gray toward the current color by time. Time 1 keeps the color and 0 sets pure
    /// gray, while 0.9 moves it 10% toward gray, so repeated calls approach gray.
    /// </summary>
    public static void ToGray(this UnityEngine.UI.Image img,float time)
    {
        img.color = Color.Lerp(Color.gray,img.color,time);
    }
    public static void ToWhite(this UnityEngine.UI.Image img,float time)
    {
        img.color = Color.Lerp(Color.white,img.color,time);
    }
    public static void ToColor(this UnityEngine.UI.Image img, Color color,float time)
    {
        img.color = Color.Lerp(color,img.color,time);
    }
    /// <summary>
    /// Stores the flag as int 1 or 0, unlike the string flags used for glasses, stickers and fruit
    /// buttons.
    /// </summary>
    public static void SaveBool(string name,bool  value)
    {
        //Сохраняем
        PlayerPrefs.SetInt(name, value ? 1 : 0);
    }
    //LOAD
    public static bool LoadBool(string name)
    {
        //Если первый раз запускаем
        if (!PlayerPrefs.HasKey(name))
        {
            // A missing key is saved as false on first load, so later reads find it.
            SaveBool(name,  false);
            return false;
        }
        return PlayerPrefs.GetInt(name) == 1;
    }

}
public class Localization
{
    /// <summary>
    /// Built during static initialization, so message prices are the GlobalStats values at that
    /// moment.
    /// </summary>
    public static Localization inst = new Localization();

    public class StrFormat
    {
        public string EngBody;
        public string RuBody;
    }

    /// <summary>
    /// Maps a key to its English and Russian texts. GetString reads it, and keys missing here come
    /// back as "parse error".
    /// </summary>
    public Dictionary<string, StrFormat> LocalizationDict;


    public Localization()
    {
        // Price messages concatenate doubles, so a price of 50 appears as "50".
        LocalizationDict = new Dictionary<string, StrFormat>
        {
            {
                "ShowAdDesc", new StrFormat
                {
                    EngBody = "Open new element for viewing ads?",
                    RuBody  = "Открыть новый элемент после просмотра рекламы?"
                }
            },
            {
                "do", new StrFormat
                {
                    EngBody = "Yes",
                    RuBody  = "Да"
                }
            },
            {
                "ErrAds", new StrFormat
                {
                    EngBody = "Failed to load the video. Check internet connection",
                    RuBody  = "Ошибка при загрузке видео. Проверьте интернет соединение"
                }
            }, {
                "PrivPolice", new StrFormat
                {
                    EngBody = "Privacy Policy",
                    RuBody  = "Политика Конфеденциальности"
                }
            }, {
                "share", new StrFormat
                {
                    EngBody = "Share",
                    RuBody  = "Поделиться"
                }
            },
            {
                "appName", new StrFormat
                {
                    EngBody = "Drink Cocktail Real Sim ",
                    RuBody  = "Drink Cocktail Real Sim "
                }
            }, {
                "shake", new StrFormat
                {
                    EngBody = "Shake!!!",
                    RuBody  =  "Потряси!!!"
                }
            }, {
                "main_add", new StrFormat
                {
                    EngBody = "Viewing ads for " + GlobalStatsLib.GlobalStats.popMoneyCoins + " coins?",
                    RuBody  =  "Посмотреть рекламу за "+ GlobalStatsLib.GlobalStats.popMoneyCoins + " монет?"
                }
            }, {
                "main_need", new StrFormat
                {
                    EngBody = "You don't have enough coins. Viewing ads for "+ GlobalStatsLib.GlobalStats.popMoneyCoins + " coins?",
                    RuBody  =  "Не хватает монет. Посмотреть рекламу за "+ GlobalStatsLib.GlobalStats.popMoneyCoins + " монет?"
                }
            }, {
                "selector_buy", new StrFormat
                {
                    EngBody = "The drink cost "+ GlobalStatsLib.GlobalStats.DrinkCoast + " coins. Buy?",
                    RuBody  =  "Напиток стоит " + GlobalStatsLib.GlobalStats.DrinkCoast + " монет. Купить?"
                }
            },
            {
                "game_bay", new StrFormat
                {
                    EngBody = "The additive cost " + GlobalStatsLib.GlobalStats.fruitCoast + " coins. Buy?",
                    RuBody  = "Добавка стоит " + GlobalStatsLib.GlobalStats.fruitCoast + " монет. Купить?"
                }
            },
            {
                "game_bay_m", new StrFormat
                {
                    EngBody = "The additive cost " + GlobalStatsLib.GlobalStats.fruitCoastMedium + " coins. Buy?",
                    RuBody  = "Добавка стоит " +  GlobalStatsLib.GlobalStats.fruitCoastMedium + " монет. Купить?"
                }
            },
            {
                "game_bay_h", new StrFormat
                {
                    EngBody = "The additive cost " + GlobalStatsLib.GlobalStats.fruitCoastHard+ " coins. Buy?",
                    RuBody  = "Добавка стоит " + GlobalStatsLib.GlobalStats.fruitCoastHard+ " монет. Купить?"
                }
            },
            {
                "glass_s", new StrFormat
                {
                    EngBody = "The glass cost " + GlobalStatsLib.GlobalStats.glass_s_coast + " coins. Buy?",
                    RuBody  = "Бокал стоит " + GlobalStatsLib.GlobalStats.glass_s_coast + " монет. Купить?"
                }
            },
            {
                "glass_m", new StrFormat
                {
                    EngBody ="The glass cost " +  GlobalStatsLib.GlobalStats.glass_m_cost + " coins. Buy?",
                    RuBody  = "Бокал стоит "+  GlobalStatsLib.GlobalStats.glass_m_cost + " монет. Купить?"
                }
            },
            {
                "glass_h", new StrFormat
                {
                    EngBody ="The glass cost " +  GlobalStatsLib.GlobalStats.glass_h_coast + " coins. Buy?",
                    RuBody  = "Бокал стоит "+  GlobalStatsLib.GlobalStats.glass_h_coast + " монет. Купить?"
                }
            },
            {
                "stick_s", new StrFormat
                {
                    EngBody = "The sticker cost " + GlobalStatsLib.GlobalStats.glass_s_coast + " coins. Buy?",
                    RuBody  = "Стикер стоит " + GlobalStatsLib.GlobalStats.glass_s_coast + " монет. Купить?"
                }
            },
            {
                "stick_m", new StrFormat
                {
                    EngBody ="The sticker cost " +  GlobalStatsLib.GlobalStats.glass_m_cost + " coins. Buy?",
                    RuBody  = "Стикер стоит "+  GlobalStatsLib.GlobalStats.glass_m_cost + " монет. Купить?"
                }
            },
            {
                "stick_h", new StrFormat
                {
                    EngBody ="The sticker cost " +  GlobalStatsLib.GlobalStats.glass_h_coast + " coins. Buy?",
                    RuBody  = "Стикер стоит "+  GlobalStatsLib.GlobalStats.glass_h_coast + " монет. Купить?"
                }
            },
            {
                "stickerErr", new StrFormat {
                    EngBody = "You can not add sticker, the glass is not selected!",
                    RuBody = "Нельзя добавить стикер, не выбран стакан!"
                }
            },
            {
                "errFruits", new StrFormat {
                    EngBody = "Maximum fruit reached!",
                    RuBody = "Больше фруктов не влезет!"
                }
            },
        };
    }

    /// <summary>
    ///     Определяем текущий язык пользователя
    /// </summary>
    /// <returns></returns>
    public stringFormatLang GetLanguage()
    {
        // Russian and Ukrainian both map to Russian text; every other language gets English.
        SystemLanguage newLang = Application.systemLanguage;
        if (newLang == SystemLanguage.Russian || newLang == SystemLanguage.Ukrainian)
        {
            return stringFormatLang.Russian;
        }

        return stringFormatLang.English;
    }

    /// <summary>
    ///     Вызывайте функцию GetString которая возвращает строку на текущем языке, передавая процедуре параметром ключ строки
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public string GetString(string key)
    {
        // This value is returned unchanged when the key is absent.
        string retStr = "parse error";

        if (LocalizationDict.ContainsKey(key))
        {
            // Any language other than English reads RuBody; GetLanguage only yields these two
            // values.
            if (GetLanguage() == stringFormatLang.English)
            {
                retStr = LocalizationDict[key].EngBody;
            }
            else
            {
                retStr = LocalizationDict[key].RuBody;
            }
        }

        return retStr;
    }
}
