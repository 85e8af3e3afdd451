// Stand-in for the Google Mobile Ads SDK's types that src/GoogleMobileAds/Common/AdClients.cs names,
// as empty classes. Compiled into the game's assembly (src/Game.csproj).
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdSize
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
