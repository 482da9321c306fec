/*
 * Connects admin panel buttons to TeenPattiServer requests. Start registers one click handler per
 * button, and each handler sends a request, then reacts in its callback. The three VIP handlers
 * all act on the referral ID held by mpage, and report through either a popup or viptext. The
 * three board searches first activate boardobject, then hand whatever the server returns to
 * board.PassObject.
 */
using UnityEngine;
using UnityEngine.UI;
using PlayerIOClient;

public class PanelBoard : MonoBehaviour
{
    public Button leaderboard;

    public InputField nameinput;
    public Button namesearchbtn;

    public InputField refinput;
    public Button refidbtn;
    public GameObject boardobject;
    public Board board;
    public Button makevip;
    public Button notmakevip;
    public Button checkvip;

    public MenuPage mpage;

    public Text viptext;
    private void Start()
    {
        leaderboard.onClick.AddListener(LeaderboardOperation);
        namesearchbtn.onClick.AddListener(NameSearchOperation);
        refidbtn.onClick.AddListener(RefIDOperation);
        makevip.onClick.AddListener(MakeVipOperation);
        notmakevip.onClick.AddListener(NotMakeVipOperation);
        checkvip.onClick.AddListener(CheckVipOperation);
    }

    void MakeVipOperation()
    {
        // The VIP target comes from mpage.referalid, not from refinput. Passing true asks the
        // server to grant VIP. The popup appears only when the callback reports true, and a false
        // result shows nothing.
        TeenPattiServer.instance.MakeCheckVip(mpage.referalid.text, true, (x) =>
        {
            if (x)
            {
                Singleton<Displayer>.Instance.Display(new ErrorPopup.Popup(("Successfull Operation... "), () => { }));
            }
        });
    }

    void NotMakeVipOperation()
    {
        // Same call with false, which asks the server to remove VIP; again only a true callback
        // gives feedback.
        TeenPattiServer.instance.MakeCheckVip(mpage.referalid.text, false, (x) =>
        {
            if (x)
            {
                Singleton<Displayer>.Instance.Display(new ErrorPopup.Popup(("Successfull Operation... "), () => { }));
            }
        });
    }

    void CheckVipOperation()
    {
        // viptext is overwritten on every reply, so it always reflects the latest check, whatever
        // the result.
        TeenPattiServer.instance.CheckVip(mpage.referalid.text, (x) =>
        {
            if (x)
            {
                viptext.text = "Vip User";
            }
            else
            {
                viptext.text = "No Vip User";
            }
        });
    }

    void LeaderboardOperation()
    {
        // The panel is activated before the request, so it is already visible while the reply is
        // pending.
        boardobject.gameObject.SetActive(true);
        TeenPattiServer.instance.BoardLeaderboardOperation((x) =>
        {
            board.PassObject(x);
        }); 
    }

    void NameSearchOperation()
    {
        boardobject.gameObject.SetActive(true);
        TeenPattiServer.instance.BoardNameSearch(nameinput.text, (x) =>
        {
            board.PassObject(x);
        });
    }

    void RefIDOperation()
    {
        boardobject.gameObject.SetActive(true);
        TeenPattiServer.instance.BoardReferalSearch(refinput.text, (x) =>
        {
            board.PassObject(x);
        });
    }

}
