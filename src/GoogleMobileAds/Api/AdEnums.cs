/*
 * Enumerations for where an ad sits on screen, user gender for ad requests, and the one native ad
 * kind, a custom template.
 */
namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }

    public enum Gender
    {
        Unknown,
        Male,
        Female
    }

    public enum NativeAdType
    {
        CustomTemplate
    }
}
