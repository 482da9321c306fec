using UnityEngine;

/// <summary>
/// Put on a card that flies from the dealer to a seat: if the deal animation has not removed the
/// card within checktime seconds (the deal was cut short), the card removes itself so no stray card
/// stays on the table.
/// </summary>
public class CardAnimateChecking : MonoBehaviour
{
	public float checktime = 5f;

	private float starttime;

	void OnEnable()
	{
		starttime = Time.time;
	}

	void Update()
	{
		if (Time.time - starttime > checktime)
		{
			Destroy(gameObject);
		}
	}
}
