/// <summary>
/// Shown while chips are saved or a purchase is processed; its loader turns while it is shown.
/// </summary>
public class ChipsProcessPage : LoaderPage<ChipsProcessPage>
{
}
