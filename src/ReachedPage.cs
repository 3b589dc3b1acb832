/// <summary>
/// The pages that ask AdsManager for an interstitial.
/// </summary>
public enum ReachedPage
{
    Menu,
    LevelComplete
}
