// Stand-in for the Android Native plugin (Stan's Assets): a product of the Google Play store.
public class GoogleProductTemplate
{
}
