using UnityEngine;

/// <summary>
/// Shown while the lobby connects to the server or a room; its loader turns while it is shown.
/// </summary>
public class ConnectingPage : TargetBaseViewer<ConnectingPage>
{
	[SerializeField]
	private Transform loader;

	public float turnspeed = 180f;

	private void Update()
	{
		if (hidedobject.activeSelf)
		{
			loader.Rotate(0f, 0f, -turnspeed * Time.deltaTime);
		}
	}
}
