using UnityEngine;

/// <summary>
/// Shown while chips are saved or a purchase is processed; its loader turns while it is shown.
/// </summary>
public class ChipsProcessPage : TargetBaseViewer<ChipsProcessPage>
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
