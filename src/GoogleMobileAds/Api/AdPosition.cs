using UnityEngine;

namespace GoogleMobileAds.Api
{
    // Screen locations for banner ads.
    public enum AdPosition
    {
        // Banner placed at the top of the screen.
        Top,

        // Banner placed at the bottom of the screen.
        Bottom,

        // Banner placed in the upper left corner of the screen.
        TopLeft,

        // Banner placed in the upper right corner of the screen.
        TopRight,

        // Banner placed in the bottom left corner of the screen.
        BottomLeft,

        // Banner placed in the bottom right corner of the screen.
        BottomRight
    }
}
