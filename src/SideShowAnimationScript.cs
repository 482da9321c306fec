using UnityEngine;

/// <summary>
/// Slides the side-show board from where it starts to destiny over travelTime seconds.
/// IsDestinyReach turns true on arrival; GamePlayController then disables the script for a moment,
/// and enabling it again slides the board back the other way.
/// </summary>
public class SideShowAnimationScript : MonoBehaviour
{
	public Transform destiny;
	public float travelTime = 0.5f;
	public bool IsDestinyReach;

	Vector3 startPosition;
	Vector3 from;
	bool isStarted;
	bool isGoingBack;
	float dt;

	void OnEnable ()
	{
		if (!isStarted)
		{
			isStarted = true;
			startPosition = transform.localPosition;
		}
		else if (IsDestinyReach)
		{
			isGoingBack = !isGoingBack;
		}
		from = transform.localPosition;
		dt = 0f;
		IsDestinyReach = false;
	}

	void Update ()
	{
		if (IsDestinyReach)
		{
			return;
		}
		dt += Time.deltaTime;
		Vector3 target = isGoingBack ? startPosition : destiny.localPosition;
		transform.localPosition = Vector3.Lerp (from, target, dt >= travelTime ? 1f : dt / travelTime);
		IsDestinyReach = dt >= travelTime;
	}
}
