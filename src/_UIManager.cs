using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the hand category TeenPattiRules finds for each of its five slots. A scene without one
/// gets one made on first use, so a showdown never stops for want of its labels.
/// </summary>
public class _UIManager : MonoBehaviour
{
	static _UIManager _instance;
	public static _UIManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new GameObject ("_UIManager").AddComponent<_UIManager> ();
			}
			return _instance;
		}
	}

	public Text[] winConditionTexts;

	void Awake ()
	{
		_instance = this;
	}

	/// <summary>
	/// Writes slot i's category, e.g. PAIR; slots with no label in the scene are skipped.
	/// </summary>
	public void setWinConditionText (int i, string winCondition)
	{
		if (winConditionTexts != null && i < winConditionTexts.Length && winConditionTexts [i] != null)
		{
			winConditionTexts [i].text = winCondition;
		}
	}
}
