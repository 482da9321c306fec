using UnityEngine;

/// <summary>
/// Base of every page the Displayer shows. The page registers itself with the Displayer when it
/// wakes up; it is shown when hidedobject is active. T is what Show receives: the page itself for
/// ordinary pages (they call base.Show(this)), the popup data for ErrorPopup.
/// </summary>
public class TargetBaseViewer<T> : MonoBehaviour, ITargetViewer
{
	public GameObject hidedobject;

	System.Type ITargetViewer.GetType
	{
		get
		{
			return GetType();
		}
	}

	public bool isHideObject
	{
		get
		{
			return hidedobject == null || !hidedobject.activeSelf;
		}
	}

	protected virtual void Awake()
	{
		Singleton<Displayer>.Instance.Register(this);
	}

	void ITargetViewer.Show(object target)
	{
		Show(target is T ? (T)target : default(T));
	}

	/// <summary>
	/// Shows the page, with a line in the log each time; hiding logs only a page that was up.
	/// </summary>
	protected virtual void Show(T target)
	{
		Debug.Log(GetType().Name + " shown");
		hidedobject.SetActive(true);
	}

	public virtual void Hide()
	{
		if (hidedobject.activeSelf)
		{
			Debug.Log(GetType().Name + " hidden");
		}
		hidedobject.SetActive(false);
	}
}
