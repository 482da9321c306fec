/// <summary>
/// About the game, opened from the settings; only closes, with the click sound.
/// </summary>
public class AboutPage : ClosablePage<AboutPage>
{
}
