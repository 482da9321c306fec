/*
 * Invite page that writes the player's referral id from PlayerProfile into its label each time it
 * is shown; its share button plays the button sound and opens ComingSoonPage.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class InvitePage : TargetBaseViewer<InvitePage>
{
    public TextMeshProUGUI referalcodetext;

    public Button sharebtn;

    public string referalcode = string.Empty;

	// Use this for initialization
	void Start ()
	{
        sharebtn.onClick.AddListener(ShareOperation);
	}

    protected override void Show(InvitePage page)
    {
        base.Show(this);

        // Refreshed on every Show, so a changed referalid appears the next time the page opens.
        referalcodetext.SetText(" Referal Code : " + Singleton<PlayerProfile>.Instance.teenpattiserverplayer.referalid);
    }

    private void ShareOperation()
    {
        SoundPage soundpage = Displayer.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
        EventSender.SendEvent<string>(soundpage.playsoundbystate, "button");

        Displayer.Instance.Display(typeof (ComingSoonPage));
    }
}
