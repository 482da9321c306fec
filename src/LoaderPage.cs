using UnityEngine;

/// <summary>
/// A page shown while something is waited for; its loader turns while it is shown.
/// </summary>
public class LoaderPage<T> : TargetBaseViewer<T>
{
	[SerializeField]
	private Transform loader;

	private void Update()
	{
		if (hidedobject.activeSelf)
		{
			loader.Rotate(0f, 0f, -180f * Time.deltaTime);
		}
	}
}
