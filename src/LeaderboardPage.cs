/*
 * Leaderboard page that shows the local player's name, chips and picture on Show, and adds one
 * LeaderboardPacket row for each LeaderboardPack passed to ShowLeaderboard. Rows are parented
 * under parentobject, and then parentobject and childleaders are passed to
 * TeenPattiUtils.BuildTransformList. Closing the page destroys the GameObject of every Image in
 * childleaders, empties the list and hides the page. LeaderboardPack carries the data for one row.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class LeaderboardPage : TargetBaseViewer<LeaderboardPage>
{
    [SerializeField]
    private Button closebtn;

    [SerializeField]
    private GameObject leaderboardprefab;

    [SerializeField]
    private GameObject parentobject;

    [SerializeField]
    private TextMeshProUGUI profilename;
    [SerializeField]
    private TextMeshProUGUI chips;
    [SerializeField]
    private Image profileimage;

    public GameObject parentalobject;

    /// <summary>
    /// Passed to BuildTransformList in ShowLeaderboard; on close, every entry's GameObject is
    /// destroyed.
    /// </summary>
    public List<Image> childleaders = new List<Image>();
	// Use this for initialization
	void Start ()
	{
        closebtn.onClick.AddListener(CloseOperation);
	}

    private void CloseOperation()
    {
        SoundPage soundpage = Displayer.Instance.GetTargetViewer(typeof(SoundPage)) as SoundPage;
        EventSender.SendEvent<string>(soundpage.playsoundbystate, "button");

        foreach (Image image in childleaders)
        {
            Destroy(image.gameObject);
        }
        // Cleared after destroying so the next ShowLeaderboard starts from an empty list.
        childleaders.Clear();

        Hide();
    }

    /// <summary>
    /// ContextMenu exposes this in the component's inspector menu; it spawns 100 rows without
    /// calling Leaderboard, so they keep the prefab's default text.
    /// </summary>
    [ContextMenu("Generateist")]
    private void SpawnList()
    {
        for (int i = 0; i < 100; i++)
        {
            GameObject row = Instantiate(leaderboardprefab, Vector3.zero, Quaternion.identity);
            row.transform.SetParent(parentobject.transform);
            row.transform.localPosition = Vector3.zero;
            row.transform.localScale = Vector3.one;        
        }
    }

    protected override void Show(LeaderboardPage lpage)
    {
        base.Show(this);

        profilename.SetText(Singleton<PlayerProfile>.Instance.teenpattiserverplayer.playername);
        chips.SetText(TeenPattiUtils.convertToLacsAndCrores(Singleton<PlayerProfile>.Instance.teenpattiserverplayer.chips));

        var load = Displayer.Instance.GetTargetViewer(typeof (LoadResources)) as LoadResources;

        // A player logged in to Facebook gets the stored profile picture; anyone else gets the
        // default avatar from LoadResources.
        if (Facebook.Unity.FB.IsLoggedIn)
        {
            profileimage.sprite = Singleton<PlayerProfile>.Instance.playerdb.PlayerPic;
        }
        else
        {
            profileimage.sprite = load.avatar;
        }
    }

    /// <summary>
    /// Rows are appended, never replaced, so calling this twice without closing the page adds a
    /// second set.
    /// </summary>
    public void ShowLeaderboard(List<LeaderboardPack> lpacks)
    {
        for (int i = 0; i < lpacks.Count; i++)
        {
            GameObject row = Instantiate(leaderboardprefab, Vector3.zero, Quaternion.identity);
            row.transform.SetParent(parentobject.transform);
            row.transform.localPosition = Vector3.zero;
            row.transform.localScale = Vector3.one;

            var lpack = row.gameObject.GetComponent<LeaderboardPacket>();

            lpack.Leaderboard(lpacks[i].index,lpacks[i].playername, lpacks[i].chips, lpacks[i].avatarid, lpacks[i].fbid, lpacks[i].guestid);
        }

        // Runs once, after all rows have been created.
        TeenPattiUtils.BuildTransformList(parentobject, childleaders);
    }
}

/// <summary>
/// Data for one leaderboard entry; avatarid defaults to -1 and chips to an empty string, which
/// LeaderboardPacket cannot parse as a score.
/// </summary>
public class LeaderboardPack
{
    public int index;
    public string playername = string.Empty;
    public string playeruniqueid = string.Empty;
    public string chips = string.Empty;
    public string guestid = string.Empty;
    public string fbid = string.Empty;
    public int avatarid = -1;
}
