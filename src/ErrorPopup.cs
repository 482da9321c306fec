using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Message popup with an OK button and, when the popup has a cancel action, a cancel button. Shown
/// through Displayer.Display(new ErrorPopup.Popup(...)); each button hides the popup and runs its
/// action.
/// </summary>
public class ErrorPopup : TargetBaseViewer<ErrorPopup.Popup>
{
	/// <summary>
	/// What the popup shows: the message, the OK action and an optional cancel action.
	/// </summary>
	public class Popup
	{
		public string message;
		public Action okaction;
		public Action cancelaction;
		public Action onclose;

		public Popup(string message, Action okaction, Action cancelaction = null)
		{
			this.message = message;
			this.okaction = okaction;
			this.cancelaction = cancelaction;
		}
	}

	public TextMeshProUGUI messagetext;
	public Button okbtn;
	public Button cancelbtn;

	private Popup current;

	private void Start()
	{
		okbtn.onClick.AddListener(OkOperation);
		cancelbtn.onClick.AddListener(CancelOperation);
	}

	protected override void Show(Popup popup)
	{
		base.Show(popup);
		current = popup;
		messagetext.SetText(popup.message);
		cancelbtn.gameObject.SetActive(popup.cancelaction != null);
		Debug.Log("Popup: " + popup.message);
	}

	public void OkOperation()
	{
		Close(current == null ? null : current.okaction);
	}

	public void CancelOperation()
	{
		Close(current == null ? null : current.cancelaction);
	}

	private void Close(Action action)
	{
		Popup closing = current;
		current = null;
		Hide();
		if (action != null)
		{
			action();
		}
		if (closing != null && closing.onclose != null)
		{
			closing.onclose();
		}
	}
}
