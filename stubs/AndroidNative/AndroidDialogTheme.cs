// Stand-in for the Android Native plugin (Stan's Assets): the theme of a native popup (the game
// only passes the default one).
public enum AndroidDialogTheme
{
}
