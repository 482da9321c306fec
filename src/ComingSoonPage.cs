/// <summary>
/// Tells the player a feature is coming soon; only closes, with the click sound.
/// </summary>
public class ComingSoonPage : ClosablePage<ComingSoonPage>
{
}
