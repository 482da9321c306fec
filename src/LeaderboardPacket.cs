/*
 * Fills one leaderboard row with a player name and a score converted to a display format.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using Facebook.Unity;

public class LeaderboardPacket : MonoBehaviour
{
    [SerializeField]
    private Image playerimage;
    [SerializeField]
    private Text playername;
    [SerializeField]
    private Text scoretext;

    public void Leaderboard(int index, string playername , string scoretext , int avatarid , string fbid,string guestid)
    {
        this.playername.text = playername;

        // decimal.Parse needs numeric text, so an empty or non-numeric score throws
        // FormatException after the name has already been set.
        this.scoretext.text = TeenPattiUtils.AddCommasOrConvertToLAndCr(decimal.Parse(scoretext));
    }
}
