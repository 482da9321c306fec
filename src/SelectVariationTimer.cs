/*
 * Counts down by shrinking a bar image from 953 wide at fillspeed units per second, then hides the
 * parent object.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectVariationTimer : MonoBehaviour {
	public float fillspeed;
	public Image barimage;
	private float width = 953f;
	// Use this for initialization
	void Start () {
		width = 953f;
	}
	void OnEnable()
	{
		barimage.rectTransform.sizeDelta=new Vector2(953f,17f);
		width = 953f;
	}
	// Update is called once per frame
	void Update ()
	{
		if(width>1f)
		{
			width-=(Time.deltaTime * fillspeed);
			barimage.rectTransform.sizeDelta=new Vector2(width,17f);
		}
		else
		{
			// Hiding the parent also triggers OnDisable here, which refills the bar for the next
			// showing.
			gameObject.transform.parent.gameObject.SetActive(false);
		}
	}
	void OnDisable()
	{
		barimage.rectTransform.sizeDelta=new Vector2(953f,17f);
		width = 953f;
	}
}
