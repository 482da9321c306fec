using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps every page (ITargetViewer) that registered itself and shows or hides them by type. A page
/// is shown when its hidedobject is active. Popups with an OK and an optional cancel action go to
/// the ErrorPopup page.
/// </summary>
public class Displayer : Singleton<Displayer>
{
	[SerializeField]
	private ErrorPopup errorpopup;

	private List<ITargetViewer> viewers = new List<ITargetViewer>();

	/// <summary>
	/// Called by each page when it wakes up; a page registers once.
	/// </summary>
	public void Register(ITargetViewer viewer)
	{
		if (viewer != null && !viewers.Contains(viewer))
		{
			viewers.Add(viewer);
		}
	}

	/// <summary>
	/// The registered page of this type, or null for a type no page registered (or a null type, as
	/// Type.GetType gives for an unknown name).
	/// </summary>
	public ITargetViewer GetTargetViewer(Type type)
	{
		if (type == null)
		{
			return null;
		}
		// Pages destroyed with their scene are dropped.
		viewers.RemoveAll(x => x == null || (x is UnityEngine.Object && (UnityEngine.Object)x == null));
		ITargetViewer viewer = viewers.Find(x => x.GetType == type);
		if (viewer == null)
		{
			// A page whose own Awake does not call the base one has not registered yet: it is
			// looked up among the live components and registered now.
			foreach (MonoBehaviour behaviour in FindObjectsOfType<MonoBehaviour>())
			{
				ITargetViewer candidate = behaviour as ITargetViewer;
				if (candidate != null && candidate.GetType == type)
				{
					Register(candidate);
					viewer = candidate;
					break;
				}
			}
		}
		return viewer;
	}

	public void Display(Type type)
	{
		ITargetViewer viewer = GetTargetViewer(type);
		if (viewer == null)
		{
			Debug.Log("Displayer: no page registered for " + (type == null ? "null" : type.Name));
			return;
		}
		// A page is its own target.
		viewer.Show(viewer);
	}

	public void Hide(Type type)
	{
		ITargetViewer viewer = GetTargetViewer(type);
		if (viewer != null)
		{
			viewer.Hide();
		}
	}

	/// <summary>
	/// Shows the popup's message on the ErrorPopup page with its OK (and cancel) action; onclose
	/// runs after the popup's own action once the player closes it.
	/// </summary>
	public void Display(ErrorPopup.Popup popup, Action onclose = null)
	{
		ITargetViewer viewer = GetTargetViewer(typeof(ErrorPopup));
		if (viewer == null && errorpopup != null)
		{
			Register(errorpopup);
			viewer = errorpopup;
		}
		if (viewer == null)
		{
			Debug.Log("Displayer: no ErrorPopup for " + popup.message);
			return;
		}
		popup.onclose = onclose;
		viewer.Show(popup);
	}
}
