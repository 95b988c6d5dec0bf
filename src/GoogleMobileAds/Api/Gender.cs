using UnityEngine;

namespace GoogleMobileAds.Api
{
    // Different supported user genders.
    public enum Gender
    {
        // Gender is unknown.
        Unknown,

        // User is male.
        Male,

        // User is female.
        Female
    }
}
