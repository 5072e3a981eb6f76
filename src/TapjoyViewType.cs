/// <summary>
/// Kinds of Tapjoy view that can be shown.
/// </summary>
public enum TapjoyViewType
{
	OFFERWALL = 0,
	FULL_SCREEN_AD = 1,
	VIDEO_AD = 2,
}
