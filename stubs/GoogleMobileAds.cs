// Stand-ins for the Google Mobile Ads SDK types that src/GoogleMobileAds/Common/ClientInterfaces.cs
// names; the SDK can't be had here and nothing in the game calls it, so they are empty.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
