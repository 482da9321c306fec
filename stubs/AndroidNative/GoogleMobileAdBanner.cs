// Stand-in for the Android Native plugin's Google Mobile Ads part (Stan's Assets): a banner ad.
// The game only declares fields of this type and never creates a banner.
public interface GoogleMobileAdBanner
{
}
