/*
 * Declares a page viewer that adds no members of its own to TargetBaseViewer.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class WinnerPage : TargetBaseViewer<WinnerPage>
{
}
