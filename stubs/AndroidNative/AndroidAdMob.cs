// Stand-in for the Android Native plugin's Google Mobile Ads part (Stan's Assets): AndroidAdMob,
// the entry point whose Client is the AdMob controller.
public static class AndroidAdMob
{
    public static AndroidAdMobController Client
    {
        get { return AndroidAdMobController.Instance; }
    }
}
