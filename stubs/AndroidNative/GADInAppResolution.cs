// Stand-in for the Android Native plugin's Google Mobile Ads part (Stan's Assets): how an in-app
// purchase offered by an ad ended.
public enum GADInAppResolution
{
    RESOLUTION_SUCCESS = 0
}
