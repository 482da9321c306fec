/// <summary>
/// Viewer page with no members; all its behaviour comes from TargetBaseViewer&lt;LanguagePage&gt;.
/// </summary>
public class LanguagePage : TargetBaseViewer<LanguagePage>
{
}
