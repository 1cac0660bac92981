/*
 * Gender values with explicit numbers, so Unknown is the zero default.
 */
namespace GoogleMobileAds.Api
{
    // The gender.
    public enum Gender
    {
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
