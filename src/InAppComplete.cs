/*
 * Confirmation page that plays the button sound and hides itself when its close button is clicked;
 * Show displays this instance whatever argument it is given.
 */
using UnityEngine;
using UnityEngine.UI;

public class InAppComplete : TargetBaseViewer<InAppComplete>
{
    [SerializeField]
    private Button closebtn;

	// Use this for initialization
	void Start ()
	{
        closebtn.onClick.AddListener(CloseOperation);
	}

    private void CloseOperation()
    {
        SoundPage soundpage = Displayer.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
        EventSender.SendEvent<string>(soundpage.playsoundbystate, "button");

        Hide();
    }

    protected override void Show(InAppComplete inapp)
    {
        base.Show(this);
    }
}
