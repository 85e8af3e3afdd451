/*
 * Enumerations for price categories (drink, three fruit tiers, three glass tiers, none) and a
 * cocktail type of free, ads or coins.
 */
namespace GlobalStatsLib
{
    public enum coastType
    {
        drink,
        fruit,
        fruitMedium,
        fruitHard,
        glass_s_c,
        glass_m_c,
        glass_h_c,
        none
    }

    public enum coctailType
    {
        free,
        ads,
        coins
    }
}
